/*
 * Collects the scheduling parameters for report 302 from six child collector controls and a combo
 * box that picks the data the chart is built from. The combo box is filled once in the constructor
 * from a static list of value-and-label pairs. Its selection is saved and restored as the
 * ChartData parameter after the children have written or read theirs. The report-type collector
 * raises table-view and chart-view events, which hide or show the drill-in list collector. As in
 * the node tier collector, a branch change reloads the node-group collector from the branch
 * collector.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Resources;
using System.Windows.Shell;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
using ObmeLix.UI.Dashboard.Resource;

using ObmeLix.UI.Dashboard.Util;


namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.SRM
{
    /// <summary>
    /// Interaction logic for Rpc302_CpuReport.xaml
    /// </summary>
    public partial class Rpc302_CpuReport : UserControl, IReportParamCollector
    {
        /// <summary>
        /// Shared by every instance: each pair maps a value stored under ChartData to its localized
        /// label. The combo box holds these same objects, which is why SetParameters can pick an
        /// entry by comparing Data strings.
        /// </summary>
        private static UIDataItem[] chartDataDataItems = new UIDataItem[] {
            new UIDataItem(ReportParameterValues.PhysicalCPUs, WPFDashboard.NodeCPU_NumberCPUs),
            new UIDataItem(ReportParameterValues.Manufacturer, WPFDashboard.NodeCPU_Manufacturer),
            new UIDataItem(ReportParameterValues.Architecture, WPFDashboard.NodeCPU_Architecture),
        };

        public Rpc302_CpuReport()
        {
            InitializeComponent();

            // Items are added in array order, so the combo lists CPU count, manufacturer and
            // architecture in that order.
            foreach (UIDataItem item in chartDataDataItems)
            {
                this.comboBox_ChartData.Items.Add(item);
            }

            // Subscribed after InitializeComponent, because the named child collectors only exist
            // once the XAML has been loaded.
            this.reportTypeCollector.TableViewSelectedEvent += new ReportTypeCollector.TableViewSelected(reportTypeCollector_TableViewSelectedEvent);
            this.reportTypeCollector.ChartViewSelectedEvent += new ReportTypeCollector.ChartViewSelected(reportTypeCollector_ChartViewSelectedEvent);
        }

        /// <summary>
        /// The chart view makes the drill-in collector visible again.
        /// </summary>
        void reportTypeCollector_ChartViewSelectedEvent()
        {
            this.listDrillInDataCollector.Visibility = Visibility.Visible;
        }

        void reportTypeCollector_TableViewSelectedEvent()
        {
            // Hidden, not Collapsed, so the control keeps its place in the layout; GetParameters
            // and VerifyParameters still read it while it is hidden.
            this.listDrillInDataCollector.Visibility = Visibility.Hidden;
        }

        #region IReportParamCollector Members

        int IReportParamCollector.ReportId
        {
            get { return 302; }
        }

        string IReportParamCollector.ReportName
        {
            get { return WPFDashboard.ReportName_NodeCPU; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return WPFDashboard.ReportDesc_NodeCPU; }
        }

        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            ((ICollectorControl)this.branchCollector).SetParameters(paramList);
            ((ICollectorControl)this.reportTypeCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeGroupCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).SetParameters(paramList);
            ((ICollectorControl)this.listDrillInDataCollector).SetParameters(paramList);

            // Falls back to the default ChartData value when the list has none. For example, if
            // the list holds the Manufacturer value, the loop selects the Manufacturer item; if
            // the value matches no item, the combo keeps whatever it already had selected.
            string valueToSet = paramList.GetValue(ReportParameters.ChartData, ReportParameterDefaultValues.ChartData);
            foreach (UIDataItem item in chartDataDataItems)
            {
                if ((string)item.Data == valueToSet)
                {
                    this.comboBox_ChartData.SelectedItem = item;
                }
            }
        }

        IParamList IReportParamCollector.GetParameters()
        {
            IParamList paramList = ParamStringFactory.CreateParamList();
            ((ICollectorControl)this.branchCollector).GetParameters(paramList);
            ((ICollectorControl)this.reportTypeCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeGroupCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).GetParameters(paramList);
            ((ICollectorControl)this.listDrillInDataCollector).GetParameters(paramList);

            // ChartData is added after all the children, so it comes last in the list, and the
            // value stored is the item's Data rather than its label.
            UIDataItem item = this.comboBox_ChartData.SelectedItem as UIDataItem;
            paramList.Add(ReportParameters.ChartData, (string)item.Data);
            
            return paramList;
        }

        /// <summary>
        /// Uses the same first-failure rule as the node tier collector; the chart-data combo is not
        /// checked here.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList, Window ownerForMessage, string titleForMessage, out System.Windows.Controls.Control controlToFocus)
        {
            if (!((ICollectorControl)this.branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)this.reportTypeCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)this.nodeGroupCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)this.nodeNamePatternCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)this.nodeTierCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)this.listDrillInDataCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }


            controlToFocus = null;
            return true;
        }

        #endregion


        /// <summary>
        /// Reloads node groups from the branch collector's current branch and its existence flag.
        /// </summary>
        private void OnBranchChanged()
        {
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }

    }
}
