/*
 * Code-behind for a splash window that exposes a Text dependency property for its markup to bind;
 * the constructor only loads the markup.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.CentralManager.Util;

namespace ObmeLix.UI.CentralManager.Windows
{
    /// <summary>
    /// Interaction logic for WndSplash.xaml
    /// </summary>
    public partial class WndSplash : Window
    {
        public WndSplash()
        {
            InitializeComponent();
        }

        #region Text Property, used to show processing status
        /// <summary>
        /// Registered without metadata, so Text is null until it is set; like any dependency
        /// property, it must be set on the window's own thread.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(WndSplash));
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        #endregion
    }
}
