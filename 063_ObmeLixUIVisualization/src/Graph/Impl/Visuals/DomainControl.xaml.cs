using System.Windows.Controls;

namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    /// <summary>
    /// Visual for the domain node; the controller fills DomainNameTB.
    /// </summary>
    public partial class DomainControl : UserControl
    {
        public DomainControl()
        {
            InitializeComponent();
        }
    }
}
