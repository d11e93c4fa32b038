/*
 * Approval record for an employee's period document, plus the timestamped messages exchanged about
 * it. AprovacaoDocumento holds the employee, the period, the movement and document types, and a
 * status that AlterarStatus guards. Each AprovacaoDocumentoInteracao points back to its document
 * when built with the three-argument constructor. Both types stamp their own date and hour from
 * the clock at construction, and both keep a private parameterless constructor.
 */
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Resources;
using System;
using System.Collections.Generic;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class AprovacaoDocumento
    {
        public const string NomeTabela = "APO225";
        #region Propriedades
        /// <summary>
        /// Primary Key - CRD_APR
        /// </summary>
        public long Id { get; }

        /// <summary>
        /// CRD_EMP - CRD_NUM_INS - CRD_FUN
        /// </summary>
        public Funcionario Funcionario { get; }

        /// <summary>
        /// FK - CRD_PER
        /// </summary>
        public Periodo Periodo { get; }

        /// <summary>
        /// CRD_TIP_MVT
        /// </summary>
        public TipoMovimento TipoMovimento { get; }

        /// <summary>
        /// CRD_TIP_DOC
        /// </summary>
        public TipoDocumento TipoDocumento { get; }

        /// <summary>
        /// CRD_DAT_EFT
        /// </summary>
        public DateTime Data { get; }

        /// <summary>
        /// CRD_HRA_EFT
        /// </summary>
        public TimeSpan Hora { get; }

        /// <summary>
        /// CRD_STA_APV
        /// </summary>
        public StatusAprovacaoDocumento Status { get; private set; }

        /// <summary>
        /// Interações sobre o cartão ponto
        /// </summary>
        public List<AprovacaoDocumentoInteracao> Interacoes { get; set; } = new();

        #endregion
        #region Construtores
        /// <summary>
        /// Data keeps the full current timestamp, not just the date, and Hora is read from that
        /// same value, so the two always agree; a record built at 14:30:05 gets Hora 14:30:05.
        /// </summary>
        public AprovacaoDocumento(Funcionario funcionario, Periodo periodo, TipoMovimento tipoMovimento, TipoDocumento tipoDocumento, StatusAprovacaoDocumento status)
        {
            Funcionario = funcionario;
            Periodo = periodo;
            TipoMovimento = tipoMovimento;
            TipoDocumento = tipoDocumento;
            Status = status;
            Data = DateTime.Now;
            Hora = Data.TimeOfDay;
        }

        /// <summary>
        /// Private, so outside code can only create a record through the public constructor above.
        /// </summary>
        AprovacaoDocumento() { }
        #endregion

        #region Métodos
        /// <summary>
        /// Once the status is Aprovado, every further call throws, even one that passes Aprovado
        /// again; any other status can be replaced freely, including a return to an earlier value.
        /// </summary>
        public void AlterarStatus(StatusAprovacaoDocumento status)
        {
            if (this.Status == StatusAprovacaoDocumento.Aprovado)
                throw new InvalidOperationException(Strings.CartaoPontoJaEstaAprovado);

            this.Status = status;
        }
        #endregion
    }

    public class AprovacaoDocumentoInteracao
    {
        public const string NomeTabela = "APO226";
        #region Propriedades
        /// <summary>
        /// Primary Key - APO226.INT_APV
        /// </summary>
        public long Id { get; set; }

        public string? NomeUsuario { get; set; }

        /// <summary>
        /// APO226.INT_COD_USR
        /// </summary>
        public OrigemInteracao OrigemInteracao { get; }

        /// <summary>
        /// APO226.INT_DTA_INT
        /// </summary>
        public DateTime Data { get; }

        /// <summary>
        /// APO226.INT_HRA_INT
        /// </summary>
        public TimeSpan Hora { get; }

        /// <summary>
        /// APO226.INT_TEX_INT
        /// </summary>
        public string Texto { get; }

        public AprovacaoDocumento AprovacaoDocumento { get;}

        #endregion
        #region Construtores

        /// <summary>
        /// Leaves AprovacaoDocumento null; use the three-argument overload when the parent is
        /// known.
        /// </summary>
        public AprovacaoDocumentoInteracao(OrigemInteracao origemInteracao, string texto)
        {
            OrigemInteracao = origemInteracao;
            Texto = texto;
            Data = DateTime.Now;
            Hora = Data.TimeOfDay;
        }

        /// <summary>
        /// Sets only the parent reference; it does not add this interaction to the parent's
        /// Interacoes list, so callers must do that themselves.
        /// </summary>
        public AprovacaoDocumentoInteracao(OrigemInteracao origemInteracao, string texto, AprovacaoDocumento aprovacaoDocumento) : this(origemInteracao, texto)
        {
            AprovacaoDocumento = aprovacaoDocumento;
        }

        AprovacaoDocumentoInteracao()
        {

        }
        #endregion
    }
}
