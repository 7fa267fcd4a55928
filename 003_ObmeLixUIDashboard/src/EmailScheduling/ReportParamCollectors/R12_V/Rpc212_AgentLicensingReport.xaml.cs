/*
 * Collects the parameters for report 212, whose title and description come from the WPFDashboard
 * resources, and returns itself as its own view. Setting, reading and checking parameters are all
 * handed to the child control branchCollector through ICollectorControl.
 */
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_V
{
	public partial class Rpc212_AgentLicensingReport : UserControl, IReportParamCollector
	{
		public Rpc212_AgentLicensingReport()
		{
			this.InitializeComponent();
		}

		int IReportParamCollector.ReportId
		{
            get { return 212; }
		}

        string IReportParamCollector.ReportName
		{
            get { return WPFDashboard.ALR_Title; }
		}

        string IReportParamCollector.ReportDescription
		{
            get { return WPFDashboard.ALR_Description; }
		}

		UIElement IReportParamCollector.View
		{
			get
			{
				return this;
			}
		}

		void IReportParamCollector.SetParameters(IParamList paramList)
		{
			((ICollectorControl)this.branchCollector).SetParameters(paramList);
		}

		IParamList IReportParamCollector.GetParameters()
		{
			// Each call builds a new list, so the result holds only what the branch collector
			// writes into it.
			IParamList paramList = ParamStringFactory.CreateParamList();

			((ICollectorControl)this.branchCollector).GetParameters(paramList);

			return paramList;
		}

		bool IReportParamCollector.VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
		{
			// On failure the child's controlToFocus is passed back to the caller; on success the
			// focus target is reset to null.
			if (!((ICollectorControl)this.branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

			controlToFocus = null;
			return true;
		}
	}
}
