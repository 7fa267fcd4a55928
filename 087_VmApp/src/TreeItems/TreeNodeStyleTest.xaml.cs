using System.Windows;
using System.Windows.Controls;

namespace VmApp.TreeItems
{
    /// <summary>
    /// Interaction logic for TreeNodeStyleTest.xaml
    /// </summary>
    public partial class TreeNodeStyleTest : UserControl
    {
        public TreeNodeStyleTest()
        {
            // Loads TreeNodeStyleTest.xaml; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
