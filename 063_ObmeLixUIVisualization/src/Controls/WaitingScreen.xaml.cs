/*
 * Shows and hides a waiting overlay whose text property defaults to a resource string. The
 * constructor fetches two storyboards from the control's resources. BeginWaiting makes the control
 * visible and then plays the first storyboard. StopWaiting plays the second, and the control is
 * collapsed only when that storyboard's Completed event fires.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Visualization.Controls
{
    /// <summary>
    /// Interaction logic for WaitingScreen.xaml
    /// </summary>
    public partial class WaitingScreen : UserControl
    {
        Storyboard m_beginWaitingStoryBoard;
        Storyboard m_stopWaitingStoryBoard;

        public static readonly DependencyProperty WaitingTextProperty =
            DependencyProperty.Register("WaitingText",
            typeof(string),
            typeof(WaitingScreen),
            new PropertyMetadata(WPFDashboard.Visualization_WaitingScreen_DefaultWaitingText));

        public string WaitingText
        {
            get { return (string)GetValue(WaitingTextProperty); }
            set { SetValue(WaitingTextProperty, value); }
        }

        public WaitingScreen()
        {
            this.InitializeComponent();
            // The resources can only be found after InitializeComponent has loaded the XAML, and
            // FindResource throws if either key is absent.
            m_beginWaitingStoryBoard = (Storyboard)this.FindResource("BeginWaitingStoryBoard");
            m_stopWaitingStoryBoard = (Storyboard)this.FindResource("StopWaitingStoryBoard");
            m_stopWaitingStoryBoard.Completed += new EventHandler(m_stopWaitingStoryBoard_Completed);
        }

        /// <summary>
        /// Start the waiting screen.
        /// </summary>
        public void BeginWaiting()
        {
            this.Visibility = Visibility.Visible;
            m_beginWaitingStoryBoard.Begin();
        }

        /// <summary>
        /// Stop the waiting screen.
        /// </summary>
        public void StopWaiting()
        {
            m_stopWaitingStoryBoard.Begin();
        }

        /// <summary>
        /// Collapsing here rather than in StopWaiting keeps the overlay on screen until the stop
        /// animation has finished.
        /// </summary>
        void m_stopWaitingStoryBoard_Completed(object sender, EventArgs e)
        {
            this.Visibility = Visibility.Collapsed;
        }
    }
}
