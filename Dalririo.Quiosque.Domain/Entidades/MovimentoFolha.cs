/*
 * Payroll movement of an employee for a period and movement type. It holds salary and income-tax
 * figures, INSS, FGTS and IRRF rubric values, a status row and an optional approval.
 */
using Dalririo.Quiosque.Domain.Enumerators;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public sealed class MovimentoFolha
    {
        public const string NomeTabela = "FOL221";
        public long EmpresaId { get; }
        public long EstabelecimentoId { get; }
        public long FuncionarioId { get; }
        public long PeriodoId { get; }
        public Funcionario Funcionario { get; }
        public Periodo Periodo { get; }
        public TipoMovimento TipoMovimento { get; }
        #region MFO_ - Folha
        public decimal SalarioFuncionario { get; }
        public decimal FaixaIrrf { get;  }
        public decimal BaseIrfe { get;  }
        /// <summary>
        /// These columns keep their raw names and, unlike the properties above, have public
        /// setters.
        /// </summary>
        public decimal MFO_SAL_FAM { get; set; }
        public decimal MFO_NUM_FIL { get; set; }
        public decimal MFO_VAL_IRFE { get; set; }
        public decimal MFO_FXA_IR13 { get; set; }
        public decimal MFO_FXA_IRFE { get; set; }
        public decimal MFO_FXA_IRSA { get; set; }
        #endregion

        #region MRF - Rubrica Folha
        public SalarioDecimoTerceiro ValorInss { get;  }
        public SalarioDecimoTerceiro AliquotaInss { get;  }
        public SalarioDecimoTerceiro BaseInss { get;  }
        public SalarioDecimoTerceiro BaseFgts { get;  }
        public SalarioDecimoTerceiro ValorFgts { get;  }
        public SalarioDecimoTerceiro BaseIrrf { get;  }
        public SalarioDecimoTerceiro ValorIrrf { get;  }
        #endregion
        /// <summary>
        /// Status row that shares this movement's keys; it points back here through MovimentoFolha.
        /// </summary>
        public MovimentoFolhaStatus Status { get; }

        /// <summary>
        /// Settable link to the AprovacaoDocumento that tracks approval of this movement.
        /// </summary>
        public AprovacaoDocumento Aprovacao { get; set; }
    }
}
