/*
 * Collects and checks the scheduling parameters for report 205 through three child collectors from
 * the XAML: branch, last days and list drill-in data. SetParameters hands one list to every child,
 * and GetParameters has each child append its values to a new list. VerifyParameters checks the
 * children in that same order and returns the first failure. There is no node group collector
 * here, so nothing in this control reacts to branch changes.
 */
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common.ParamString;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_V
{
    /// <summary>
    /// Interaction logic for Rpc205_TapesEncryptionStatus.xaml
    /// </summary>
    public partial class Rpc205_TapesEncryptionStatus : UserControl, IReportParamCollector
    {
        #region Construct/Destruct
        /// <summary>
        /// Construct
        /// </summary>
        public Rpc205_TapesEncryptionStatus()
        {
            // Builds the three child collectors that every interface member below casts and calls.
            InitializeComponent();
        }
        #endregion

        #region IReportParamCollector Members
        /// <summary>
        /// Fixed id for this collector's report; as an explicit implementation it is hidden from
        /// callers holding the concrete type.
        /// </summary>
        int IReportParamCollector.ReportId
        {
            get
            {
                return 205;
            }
        }

        string IReportParamCollector.ReportName
        {
            get
            {
                return WPFDashboard.TapesEncryptionStatusReport_Title;
            }
        }

        string IReportParamCollector.ReportDescription
        {
            get
            {
                return WPFDashboard.TapesEncryptionStatusReport_Description;
            }
        }

        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        void IReportParamCollector.SetParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList)
        {
            ((Common.ICollectorControl)this.branchCollector).SetParameters(paramList);
            ((Common.ICollectorControl)this.lastDaysCollector).SetParameters(paramList);
            ((Common.ICollectorControl)this.listDrillInDataCollector).SetParameters(paramList);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // New list on each call; the three children append to it in branch, last days,
            // drill-in order.
            IParamList paramList = ObmeLix.UI.Dashboard.Common.ParamString.ParamStringFactory.CreateParamList();

            ((Common.ICollectorControl)this.branchCollector).GetParameters(paramList);
            ((Common.ICollectorControl)this.lastDaysCollector).GetParameters(paramList);
            ((Common.ICollectorControl)this.listDrillInDataCollector).GetParameters(paramList);

            return paramList;
        }

        /// <summary>
        /// Stops at the first child that rejects its input and returns false with that child's
        /// controlToFocus; the remaining children are not checked.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            if (!((Common.ICollectorControl)this.branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (!((Common.ICollectorControl)this.lastDaysCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (!((Common.ICollectorControl)this.listDrillInDataCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            // Success clears any focus target that the last child may have set.
            controlToFocus = null;
            return true;
        }
        #endregion
    }
}
