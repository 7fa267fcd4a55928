using System;
using System.Collections.Generic;
using System.Linq;

namespace EPOReportingSvc
{
	/// <summary>
	/// A MarshalByRefObject implementation that allows to communicate with
	/// the Reportingmanager.
	/// It is needed because the server and the client are part of the same process.
	/// </summary>
	public class ReportingManager : MarshalByRefObject, IReportingInterface
	{
		/// <summary>
		/// The report list and its flag lock on this, while the running names lock on lockObject,
		/// so the two never block each other.
		/// </summary>
		private bool reportsChanged = false;
		private ReportInformation[] reportInformation = new ReportInformation[0];
		private string[] runningReportsByName = new string[0];
		private object lockObject = new object();

		public ReportingManager()
		{

		}

		/// <summary>
		/// A null lease keeps the remoted singleton alive for the whole process instead of letting
		/// it expire after the default idle lease.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// Let the specified client set the list of reports to use.
		/// </summary>
		/// <param name="reportInformation"></param>
		public void SetReports(ReportInformation[] reportInformation)
		{
			lock (this)
			{
				this.reportInformation = reportInformation;
				reportsChanged = true;
			}
		}

		/// <summary>
		/// Did the client change/update the reports?
		/// </summary>
		public bool ReportsChanged
		{
			get
			{
				lock (this)
				{
					return reportsChanged;
				}
			}
		}

		/// <summary>
		/// Let the client retrieve the latest list of reports.
		/// </summary>
		/// <returns></returns>
		public ReportInformation[] GetReports()
		{
			lock (this)
			{
				// Reading clears the flag. A SetReports that arrives after this read sets it again
				// for the next poll.
				reportsChanged = false;
				return reportInformation;
			}
		}

        /// <summary>
        /// Lijst van namen opvragen
        /// </summary>
        public string[] GetRunningReportsByName()
        {
            lock (lockObject)
                return runningReportsByName;
        }

        /// <summary>
        /// Voeg naam toe
        /// </summary>
        public void AddRunningReport(string name)
        {
            lock (lockObject)
            {
                // Copy on write: a new array replaces the old one, so an array already returned by
                // GetRunningReportsByName never changes.
                List<string> rl = new List<string>(runningReportsByName);
                rl.Add(name);
                runningReportsByName = rl.ToArray();
            }
        }

        /// <summary>
        /// Verwijder naam
        /// </summary>
        public void RemoveRunningReport(string name)
        {
            lock (lockObject)
            {
                List<string> rl = new List<string>(runningReportsByName);
                // Removes only the first match; a name that is not present leaves the list
                // unchanged.
                rl.Remove(name);
                runningReportsByName = rl.ToArray();
            }
        }
	}
}
