// Stand-in for the Telerik.Reporting ReportSource, which can't be had here.
namespace Telerik.Reporting
{
    public abstract class ReportSource
    {
    }
}
