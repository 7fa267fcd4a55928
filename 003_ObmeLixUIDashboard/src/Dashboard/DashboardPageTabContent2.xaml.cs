/*
 * A WPF user control whose code-behind only builds its visual tree from its paired XAML markup
 * when constructed, so its layout and child elements are defined in that markup rather than here.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UIControl;
using System.Windows.Media.Animation;
using System.Resources;
using System.Windows.Threading;
using ObmeLix.UI.Dashboard.Dashboard.RecoveryPointReport;
using ObmeLix.UI.Dashboard.Dashboard.RecoveryPointObjectiveReport;
using ObmeLix.UI.Dashboard.Dashboard.NodesWhoseLastBackupFailedReport;
using ObmeLix.UI.Dashboard.Dashboard.TapesEncryptionStatusReport;
using ObmeLix.UI.Dashboard.Dashboard.NodesEncryptionStatusReport;
using ObmeLix.UI.Dashboard.Dashboard.NodesDRStatusReport;


namespace ObmeLix.UI.Dashboard.Dashboard
{
    /// <summary>
    /// Dashboard page tab hosting several report portlets.
    /// </summary>
    public partial class DashboardPageTabContent2 : System.Windows.Controls.UserControl
    {
        public DashboardPageTabContent2()
        {
            // Loads and connects the XAML-defined elements. It must run before any named element
            // is touched, and without it the control renders empty.
            InitializeComponent();
        }
    }
}
