/*
 * A waiting screen whose PromptText property reads and writes its prompt text block directly, with
 * no backing field, so new text shows at once.
 */
using System.Windows;
using System.Windows.Controls;

namespace ObmeLix.UI.Dashboard.EmailScheduling.Controls
{
    /// <summary>
    /// Interaction logic for WaitingScreen.xaml
    /// </summary>
    public partial class WaitingScreen : UserControl
    {
        public string PromptText
        {
            get { return this.textBlock_PromptText.Text; }
            set { this.textBlock_PromptText.Text = value; }
        }

        public WaitingScreen()
        {
            InitializeComponent();
        }
    }
}
