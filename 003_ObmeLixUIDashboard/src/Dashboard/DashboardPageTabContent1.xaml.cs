/*
 * Code-behind for a tab-content user control of the dashboard; the constructor only loads the
 * control's XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ObmeLix.UI.Dashboard.Dashboard
{
    /// <summary>
    /// Interaction logic for DashboardPageTabContent1.xaml
    /// </summary>
    public partial class DashboardPageTabContent1 : UserControl
    {
        #region Construct and Destruct

        public DashboardPageTabContent1()
        {
            InitializeComponent();
        }

        #endregion

    }
}
