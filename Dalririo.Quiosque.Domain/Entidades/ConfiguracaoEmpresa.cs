/*
 * Per-company configuration holding three start and end date ranges, named Ponto, Quiosque and
 * Supervisor; the constructor is private, so instances can only be created from inside the class.
 */
using System;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class ConfiguracaoEmpresa
    {
        public const string NomeTabela = "APO101";
        public long EmpresaId { get; set; }
        public Empresa Empresa { get; }
        public PeriodoConfiguracao Ponto { get; }
        public PeriodoConfiguracao Quiosque { get;}
        public PeriodoConfiguracao Supervisor { get;}

        ConfiguracaoEmpresa()
        {
        }

        public class PeriodoConfiguracao
        {
            public DateTime DataInicio { get; }
            public DateTime DataFim { get; }
        }
    }
}
