namespace Dalririo.Quiosque.Domain.Entidades
{
    /// <summary>
    /// One payroll amount split into its salary and thirteenth-salary parts.
    /// </summary>
    public class SalarioDecimoTerceiro
    {
        public decimal Salario { get; }
        public decimal DecimoTerceiro { get; }
    }
}
