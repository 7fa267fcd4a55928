/*
 * Remote contract through which a client replaces the report list and reads running report names.
 */
namespace EPOReportingSvc
{
	public interface IReportingInterface
	{
        void SetReports(ReportInformation[] reportInformation);
        string[] GetRunningReportsByName();
	}
}
