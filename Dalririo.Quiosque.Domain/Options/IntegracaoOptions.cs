/*
 * Integracao section settings read by IntegracaoService: the native DLL folder, the log switch and
 * the log folder.
 */
namespace Dalririo.Quiosque.Domain.Options
{
    public class IntegracaoOptions
    {
        public const string Integracao = "Integracao";

        public string LocalInstalacao { get; set; }

        public bool GravarLog { get; set; }

        public string LocalGravacaoLog { get; set; }

        public bool DalririoCloud { get; set; }
    }
}
