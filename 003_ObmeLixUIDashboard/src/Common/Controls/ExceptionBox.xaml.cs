using System;
using System.Windows;

namespace ObmeLix.UI.Dashboard.Common.Controls
{
    /// <summary>
    /// Reports an unhandled exception; DialogResult is true when the user quits the dashboard and
    /// false when the user continues.
    /// </summary>
    public partial class ExceptionBox : Window
    {
        private Exception exception;

        public ExceptionBox()
        {
            InitializeComponent();
        }

        public Exception Exception
        {
            get { return exception; }
            set
            {
                exception = value;
                TextBox_Details.Text = value == null ? string.Empty : value.ToString();
            }
        }

        private void Continue_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void Quit_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
