// Stand-in for the Telerik.Reporting InstanceReportSource, which can't be had here: wraps an in-memory report.
namespace Telerik.Reporting
{
    public class InstanceReportSource : ReportSource
    {
        public IReportDocument ReportDocument { get; set; }
    }
}
