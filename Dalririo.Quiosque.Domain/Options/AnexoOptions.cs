/*
 * Attachment storage path whose getter refuses an unset value with InvalidOperationException and
 * anchors a leading backslash to drive C.
 */
using Dalririo.Quiosque.Domain.Resources;
using System;

namespace Dalririo.Quiosque.Domain.Options
{
    public class AnexoOptions
    {
        private string _caminho;

        public string Caminho
        {
            get
            {
                if (_caminho == null) throw new InvalidOperationException(Strings.AplicacaoNaoConfigurada, new ArgumentNullException(nameof(Caminho)));

                // For example \anexos becomes C:\anexos.
                if (_caminho.StartsWith("\\")) return "C:" + _caminho;

                return _caminho;
            }
            set { _caminho = value; }
        }
    }
}
