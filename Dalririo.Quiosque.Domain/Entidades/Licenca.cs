/*
 * License record: licensee name, serial number and registration number.
 */
namespace Dalririo.Quiosque.Domain.Entidades
{
    public class Licenca
    {
        public const string NomeTabela = "APO902";
        public string LicenciadoPara { get; set; }
        public int NumeroSerie { get; set; }
        public long NumeroInscricao { get; set; }
    }
}
