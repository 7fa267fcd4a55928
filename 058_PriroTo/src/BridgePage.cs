using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Navigation;

using ObmeLix.UI.Dashboard;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common;
using ObmeLix.UI.Dashboard.Dashboard;

namespace PriroTo
{
    /// <summary>
    /// BridgePage is the main page used for host dashboard, which may include both normal dashboard
    /// and central dashboard.
    /// </summary>
    class BridgePage : Page
    {
        //Switch panel is used to switch between normal dashboard and central dashboard
        private StackPanel switchPanel = null;

        //PageFrame is used to host the current dashboard
        private Frame pageFrame = null;

        //The button to switchPanel to normal dashboard
        private RadioButton normalDashButton = null;

        //The button to switchPanel to central dashboard
        private RadioButton centralDashButton = null;

        //The event to be fired when switching to normal dash
        public EventHandler NormalDashboardSelected;

        //The event to be fired when switching to central dash
        public EventHandler CentralDashboardSelected;

        /// <summary>
        /// Load controls
        /// </summary>
        private void LoadControls()
        {
            Grid rootPanel = new Grid();
            this.Content = rootPanel;

            RowDefinition menuRow = new RowDefinition();
            menuRow.Height = GridLength.Auto;
            rootPanel.RowDefinitions.Add(menuRow);

            RowDefinition dashboardRow = new RowDefinition();
            dashboardRow.Height = new GridLength(1, GridUnitType.Star);
            rootPanel.RowDefinitions.Add(dashboardRow);

            switchPanel = new StackPanel();
            switchPanel.Orientation = Orientation.Horizontal;
            switchPanel.Margin = new Thickness(2, 0, 0, 0);
            Grid.SetRow(switchPanel, 0);

            double fontSize = FontUtil.DashboardTextFontSize;
            FontFamily fontFamily = FontUtil.DashboardFontFamily;

            Label dashSwitch = new Label();
            dashSwitch.Content = Util.GetResource("Bridge_Label_Switch");
            dashSwitch.FontSize = fontSize;
            dashSwitch.FontFamily = fontFamily;
            switchPanel.Children.Add(dashSwitch);

            //Normal Dashboard
            normalDashButton = new RadioButton();
            normalDashButton.Content = Util.GetResource("Bridge_SingleMode");
            normalDashButton.Checked += new RoutedEventHandler(this.OnNormalDashChecked);
            normalDashButton.FontSize = fontSize;
            normalDashButton.FontFamily = fontFamily;
            normalDashButton.VerticalAlignment = VerticalAlignment.Center;
            switchPanel.Children.Add(normalDashButton);

            //Central Dashboard
            centralDashButton = new RadioButton();
            // The central button starts checked and its Checked handler is attached just after, so
            // no handler runs at construction; the frame content for central mode is set directly
            // below instead.
            centralDashButton.IsChecked = true;
            centralDashButton.Margin = new Thickness(6, 0, 0, 0);
            centralDashButton.Content = Util.GetResource("Bridge_CentralMode");
            centralDashButton.Checked += new RoutedEventHandler(this.OnCentralDashChecked);
            centralDashButton.FontSize = fontSize;
            centralDashButton.FontFamily = fontFamily;
            centralDashButton.VerticalAlignment = VerticalAlignment.Center;
            switchPanel.Children.Add(centralDashButton);

            rootPanel.Children.Add(switchPanel);

            pageFrame = new Frame();
            pageFrame.NavigationUIVisibility = NavigationUIVisibility.Hidden;
            Grid.SetRow(pageFrame, 1);
            rootPanel.Children.Add(pageFrame);

            // Width and height are passed as zero; the size is only stored by the host and the
            // frame lays it out. A null result leaves the frame empty rather than showing an error
            // page.
            pageFrame.Content = DashboardBridgeFacade.GetCentralDashboard(0, 0);

            pageFrame.SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
            // Using the parent journal keeps frame navigations out of a separate back stack, which
            // matters because the navigation UI is hidden.
            this.pageFrame.JournalOwnership = System.Windows.Navigation.JournalOwnership.UsesParentJournal;
        }

        private void OnNormalDashChecked(Object sender, RoutedEventArgs e)
        {
            // The normal dashboard is created once and cached by the facade, so switching back
            // reuses the same page and its state.
            UIElement normalDashboard = DashboardBridgeFacade.GetNormalDashboard();
            // A null result means construction failed and was logged by the facade; an error page
            // is shown instead of leaving the previous dashboard in place.
            if (normalDashboard == null)
            {           
                SetPageContent(new ErrorPage(ObmeLix.UI.Dashboard.Resource.WPFDashboard.ErrorMessage_FailedToOpenDashboard));
            }
            else
            {
                SetPageContent(normalDashboard);
            }
        }

        private void OnCentralDashChecked(Object sender, RoutedEventArgs e)
        {
            // A null result here also covers the case where the central service is off, not only a
            // construction failure.
            UIElement centralDashboard = DashboardBridgeFacade.GetCentralDashboard(0, 0);
            if (centralDashboard == null)
            {
                SetPageContent(new ErrorPage(ObmeLix.UI.Dashboard.Resource.WPFDashboard.ErrorMessage_FailedToOpenDashboard));
            }
            else
            {
                SetPageContent(centralDashboard);
            }
        }

        private void OnSizeChanged(Object sender, SizeChangedEventArgs e)
        {
            // Before the page is loaded the visibility toggle would be pointless and could disturb
            // the first layout pass.
            if (this.IsLoaded)
            {
                // Host occasion sometimes doesn't repaint the contents of this page after it is resized. 
                this.Visibility = System.Windows.Visibility.Collapsed;
                this.Visibility = System.Windows.Visibility.Visible;
            }
        }

        public BridgePage()
        {
            // Construction never throws; on failure the page may be left partly built and
            // pageFrame can stay null, which SetPageContent and SetCentralMode tolerate.
            try
            {
                LoadControls();
            }
            catch (Exception e)
            {
                ExceptionLogger.LogException(e);
            }
        }

        /// <summary>
        /// Set the given object as the content of the page frame.
        /// </summary>
        /// <param name="obj">The obj to be set as the new pageFrame content</param>
        public void SetPageContent(Object obj)
        {
            // Guards against a constructor that failed before the frame was created.
            if (pageFrame != null)
                pageFrame.Content = obj;
        }

        /// <summary>
        /// Select the central dashboard radio button based on the value of the parameter.
        /// </summary>
        /// <param name="isCentral">Whether app is central</param>
        public void SetCentralMode(bool isCentral)
        {
            if (isCentral)
            {
                // Only a change of IsChecked raises Checked, so setting it when already true would
                // not reload the dashboard; the test avoids a redundant set. A null IsChecked
                // counts as unchecked.
                if ((centralDashButton != null) && ((centralDashButton.IsChecked == null) || (!(bool)centralDashButton.IsChecked)))
                {
                    centralDashButton.IsChecked = true;
                }
            }
            else
            {
                if ((normalDashButton != null) && ((normalDashButton.IsChecked == null) || (!(bool)normalDashButton.IsChecked)))
                {
                    normalDashButton.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// Return whether current is central. If it is central return true. Otherwise return false.
        /// </summary>
        public bool IsCentralMode()
        {
            // Unlike SetCentralMode this does not check for a null button, so it throws if
            // LoadControls failed before the central button was created.
            return (centralDashButton.IsChecked != null && (bool)centralDashButton.IsChecked) ? true : false;
        }
    }
}
