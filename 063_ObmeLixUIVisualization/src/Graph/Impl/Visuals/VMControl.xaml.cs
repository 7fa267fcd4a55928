using System.Windows.Controls;

namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    /// <summary>
    /// Visual for a virtual machine node: the VM icon above a trimmed name label.
    /// </summary>
    public partial class VMControl : UserControl
    {
        public VMControl()
        {
            InitializeComponent();
        }
    }
}
