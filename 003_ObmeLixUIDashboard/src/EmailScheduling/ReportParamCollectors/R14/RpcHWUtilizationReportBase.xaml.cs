/*
 * Provides the parameter collector shared by hardware utilization reports. Subclasses supply only
 * the report ID, name and description, and this class handles the view and the parameters. It
 * hands the work to six child collectors: branch, node group, node name pattern, node tier, view
 * mode and drill-in data list. It calls them in that fixed order when loading, saving and checking
 * a parameter list. Its interface members are public rather than explicit implementations.
 */
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R14
{
    abstract public partial class Rpc_HWUtilizationReportBase : UserControl, IReportParamCollector
    {
        #region IReportParamCollector Members
        /// <summary>
        /// Each concrete report supplies these; for example, the CPU report returns 405.
        /// </summary>
        abstract public int ReportId { get; }
        abstract public string ReportName { get; }
        abstract public string ReportDescription { get; }

        public UIElement View
        { 
            get 
            { 
                return this;
            }
        }

        public void SetParameters(IParamList paramList)
        {
            ((ICollectorControl)branchCollector).SetParameters(paramList);
            ((ICollectorControl)nodeGroupCollector).SetParameters(paramList);
            ((ICollectorControl)nodeNamePatternCollector).SetParameters(paramList);
            ((ICollectorControl)nodeTierCollector).SetParameters(paramList);

            ((ICollectorControl)viewModeCollector).SetParameters(paramList);
            ((ICollectorControl)listDrillInDataCollector).SetParameters(paramList);
        }
        /// <summary>
        /// Builds a new list on each call and lets each child add its current values.
        /// </summary>
        public IParamList GetParameters()
        {
            IParamList paramList = ParamStringFactory.CreateParamList();

            ((ICollectorControl)branchCollector).GetParameters(paramList);
            ((ICollectorControl)nodeGroupCollector).GetParameters(paramList);
            ((ICollectorControl)nodeNamePatternCollector).GetParameters(paramList);
            ((ICollectorControl)nodeTierCollector).GetParameters(paramList);

            ((ICollectorControl)viewModeCollector).GetParameters(paramList);
            ((ICollectorControl)listDrillInDataCollector).GetParameters(paramList);

            return paramList;
        }

        /// <summary>
        /// Returns false at the first child that fails and keeps that child's controlToFocus.
        /// Children after it are not checked, so node filter problems are reported before view mode
        /// problems.
        /// </summary>
        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            if (!((ICollectorControl)branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)nodeGroupCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)nodeNamePatternCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)nodeTierCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (!((ICollectorControl)viewModeCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)listDrillInDataCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            controlToFocus = null;
            return true;
        }
        #endregion

        /// <summary>
        /// InitializeComponent loads the layout that contains the child collectors every parameter
        /// method uses.
        /// </summary>
        public Rpc_HWUtilizationReportBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reloads the node groups for the chosen branch, passing whether a branch exists along
        /// with it.
        /// </summary>
        private void OnBranchChanged()
        {
            nodeGroupCollector.LoadGroups(branchCollector.IsBranchExist, branchCollector.Branch);
        }
    }
}
