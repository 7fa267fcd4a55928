/*
 * Collects the scheduling parameters for report 103 by delegating to eight child collector
 * controls declared in the XAML. SetParameters and GetParameters pass one shared parameter list to
 * every collector in the same fixed order, and each collector reads or writes its own entries.
 * VerifyParameters checks the collectors in that same order and stops at the first failure.
 * OnBranchChanged refreshes the node group collector from the branch collector's current state.
 */
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_0
{
	/// <summary>
	/// Interaction logic for Rpc103_NodeBackupStatus.xaml
	/// </summary>
	public partial class Rpc103_NodeBackupStatus : UserControl, IReportParamCollector
	{
		public Rpc103_NodeBackupStatus()
		{
			InitializeComponent();
		}
		#region IReportParamCollector Members

		/// <summary>
		/// The fixed id 103 identifies this collector's report, while the name and description come
		/// from localized resources.
		/// </summary>
		int IReportParamCollector.ReportId
		{
			get { return 103; }
		}

		string IReportParamCollector.ReportName
		{
			get { return WPFDashboard.BackupStatusTitle; }
		}

		string IReportParamCollector.ReportDescription
		{
			get { return WPFDashboard.BackupStatusDesc; }
		}

		System.Windows.UIElement IReportParamCollector.View
		{
			get { return this; }
		}

		void IReportParamCollector.SetParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList)
		{
			((ICollectorControl)branchCollector).SetParameters(paramList);
			((ICollectorControl)lastDaysCollector).SetParameters(paramList);
			((ICollectorControl)chartTypeCollector).SetParameters(paramList);
			((ICollectorControl)backupTypeCollector).SetParameters(paramList);
			((ICollectorControl)nodeGroupCollector).SetParameters(paramList);
			((ICollectorControl)nodeNamePatternCollector).SetParameters(paramList);
			((ICollectorControl)nodeTierCollector).SetParameters(paramList);		
			((ICollectorControl)listDrillInDataCollector).SetParameters(paramList);
		}

		/// <summary>
		/// A new list is created on every call, so nothing from earlier calls carries over. The
		/// collectors fill it in the same order that SetParameters reads it.
		/// </summary>
		ObmeLix.UI.Dashboard.Common.ParamString.IParamList IReportParamCollector.GetParameters()
		{
			ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList = ObmeLix.UI.Dashboard.Common.ParamString.ParamStringFactory.CreateParamList();
			
			((ICollectorControl)branchCollector).GetParameters(paramList);
			((ICollectorControl)lastDaysCollector).GetParameters(paramList);
			((ICollectorControl)chartTypeCollector).GetParameters(paramList);
			((ICollectorControl)backupTypeCollector).GetParameters(paramList);
			((ICollectorControl)nodeGroupCollector).GetParameters(paramList);
			((ICollectorControl)nodeNamePatternCollector).GetParameters(paramList);
			((ICollectorControl)nodeTierCollector).GetParameters(paramList);	
			((ICollectorControl)listDrillInDataCollector).GetParameters(paramList);

			return paramList;
		}

		bool IReportParamCollector.VerifyParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList, System.Windows.Window ownerForMessage, string titleForMessage, out System.Windows.Controls.Control controlToFocus)
		{
			// Each collector assigns controlToFocus through its out parameter. On an early return
			// the caller therefore receives the control from the first collector that rejected its
			// input, and the collectors after it are not checked.
			if (!((ICollectorControl)branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) { return false; }
			if (!((ICollectorControl)lastDaysCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) { return false; }
			if (!((ICollectorControl)chartTypeCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) { return false; }
			if (!((ICollectorControl)backupTypeCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) { return false; }
			if (!((ICollectorControl)nodeGroupCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) { return false; }
			if (!((ICollectorControl)nodeNamePatternCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) { return false; }
			if (!((ICollectorControl)nodeTierCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) { return false; }
			if (!((ICollectorControl)listDrillInDataCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) { return false; }

			// This point is reached only when all eight collectors pass. The out value left by the
			// last collector is replaced with null, so the caller has no control to focus.
			controlToFocus = null;
			return true;
		}

		#endregion

		private void OnBranchChanged()
		{
			// Reads the branch collector's IsBranchExist flag and Branch value at call time and
			// hands both to LoadGroups. The group list therefore follows whatever branch state
			// exists at the moment this runs.
			nodeGroupCollector.LoadGroups(branchCollector.IsBranchExist, branchCollector.Branch);
		}
	}
}
