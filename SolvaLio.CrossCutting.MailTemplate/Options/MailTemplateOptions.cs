/*
 * Base for option classes bound to a mail template type that turn the public instance properties
 * of the concrete subclass into a name-to-text map.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SolvaLio.CrossCutting.MailTemplate.Options
{
    /// <summary>
    /// Representation of generic mail template options.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class MailTemplateOptions<T> where T : IMailTemplate
    {
        #region Methods

        public abstract string GetTemplateName();

        public virtual Dictionary<string, string> GetProperties()
        {
            // GetType() yields the runtime subclass, so its declared properties are included; a
            // null property value maps to a null entry rather than being skipped.
            return GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .ToDictionary(p => p.Name, p => p.GetValue(this)?.ToString());
        }

        #endregion       
    }
}
