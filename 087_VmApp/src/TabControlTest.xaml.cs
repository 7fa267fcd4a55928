using System.Windows;
using System.Windows.Controls;

namespace VmApp
{
    /// <summary>
    /// Interaction logic for TabControlTest.xaml
    /// </summary>
    public partial class TabControlTest : UserControl
    {
        public TabControlTest()
        {
            // Loads TabControlTest.xaml; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
