/*
 * Code-behind for a user control whose content comes entirely from its XAML; the constructor only
 * loads that markup.
 */
namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    using ObmeLix.CommunicationFoundation.TransferObject;
    using ObmeLix.UI.Visualization.Util;

    /// <summary>
    /// Interaction logic for HyperVServerControl.xaml
    /// </summary>
    public partial class HyperVServerControl : UserControl
    {
        public HyperVServerControl()
        {
            InitializeComponent();
        }
    }
}
