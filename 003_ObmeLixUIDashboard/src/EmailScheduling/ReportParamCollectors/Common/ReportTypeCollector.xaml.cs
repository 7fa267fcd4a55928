/*
 * Maps the report-type parameter to two radio buttons, pie chart and table, in both directions. It
 * raises a separate event when either button becomes checked. Since WPF raises Checked whenever
 * IsChecked turns true, SetParameters can raise these events as well as user clicks can. If
 * neither button is checked, an empty report type is stored.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    /// <summary>
    /// Interaction logic for ReportTypeCollector.xaml
    /// </summary>
    public partial class ReportTypeCollector : UserControl, ICollectorControl
    {
        public delegate void TableViewSelected();
        public delegate void ChartViewSelected();

        /// <summary>
        /// Listeners can subscribe to these to switch between table and chart layouts. The events
        /// carry no arguments.
        /// </summary>
        public event TableViewSelected TableViewSelectedEvent;
        public event ChartViewSelected ChartViewSelectedEvent;

        public ReportTypeCollector()
        {
            InitializeComponent();

            // Handlers are attached only after InitializeComponent creates the buttons. A checked
            // state set in the XAML itself therefore raises neither event.
            this.radioButton_PieChart.Checked += new System.Windows.RoutedEventHandler(radioButton_PieChart_Checked);
            this.radioButton_Table.Checked += new RoutedEventHandler(radioButton_Table_Checked);
        }

        void radioButton_Table_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // The null test avoids calling an event that has no subscribers.
            if (this.TableViewSelectedEvent != null)
            {
                this.TableViewSelectedEvent();
            }
        }

        void radioButton_PieChart_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ChartViewSelectedEvent != null)
            {
                this.ChartViewSelectedEvent();
            }
        }

        public void SetParameters(IParamList paramList)
        {
            string reportType = paramList.GetValue(ReportParameters.ReportType, ReportParameterDefaultValues.ReportType);

            // Both sides are upper-cased, so matching ignores case. A value matching neither
            // option leaves both buttons as they were.
            if (reportType.ToUpper() == ReportParameterValues.PieChart.ToUpper())
            {
                this.radioButton_PieChart.IsChecked = true;
            }
            else if (reportType.ToUpper() == ReportParameterValues.Table.ToUpper())
            {
                this.radioButton_Table.IsChecked = true;
            }
        }

        public void GetParameters(IParamList paramList)
        {
            // Stays empty if neither button is checked, and the empty string is then stored as the
            // report type.
            string reportType = "";

            if (this.radioButton_PieChart.IsChecked == true)
            {
                reportType = ReportParameterValues.PieChart;
            }
            else if (this.radioButton_Table.IsChecked == true)
            {
                reportType = ReportParameterValues.Table;
            }

            paramList.Add(ReportParameters.ReportType, reportType);
        }

        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            // Any choice, including none, passes.
            controlToFocus = null;
            return true;
        }
    }
}
