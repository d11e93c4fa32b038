/*
 * Every property is init-only, so values can be set only during object initialization.
 */
namespace Dalririo.Quiosque.Domain.DTO.Licenca
{
    public class LicencaViewModel
    {
        public string LicenciadoPara { get; init; }
        public int NumeroSerie { get; init; }
        public long NumeroInscricao { get; init; }
    }
}
