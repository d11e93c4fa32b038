// Stand-in for the Telerik.Reporting report document interface, which can't be had here: exposes a name and the text lines to print.
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public interface IReportDocument
    {
        string DocumentName { get; }

        IReadOnlyList<string> GetLines();
    }
}
