// Stand-in for the Telerik.Reporting Report base class, which can't be had here: subclasses supply the text lines.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public abstract class Report : IReportDocument
    {
        public virtual string DocumentName => GetType().Name;

        public virtual IReadOnlyList<string> GetLines() => Array.Empty<string>();
    }
}
