/*
 * Builds a page that shows one error message: a gray background with a centered, light bordered
 * box holding a round blue gradient icon on the left and the wrapped message text on the right.
 * The message comes from the string constructor, or from the default connection-failure text when
 * the parameterless constructor is used. All controls are built once, during construction, from
 * the errorMessage field.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Controls;
using System.Windows.Shapes;
using ObmeLix.UI.Dashboard;
using Resource = ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.Common.Controls;

namespace PriroTo
{
    /// <summary>
    /// Page that used show error message
    /// </summary>
    class ErrorPage : Page
    {
        /// <summary>
        /// This default is what the parameterless constructor shows. The text block copies the
        /// field once while controls are built, so later changes to errorMessage do not update the
        /// page.
        /// </summary>
        String errorMessage = Resource.WPFDashboard.FailedConnToServer;
        /// <summary>
        /// Load controls
        /// </summary>
        private void LoadControls()
        {
            // Any failure while building is logged and swallowed, so construction does not throw
            // from here. The page then keeps whatever was attached before the failing step.
            try
            {
                this.Background = Brushes.Gray;
                Border wrapBorder = new Border();
                wrapBorder.Background = Brushes.AliceBlue;
                wrapBorder.Padding = new Thickness(30, 30, 30, 60);
                wrapBorder.HorizontalAlignment = HorizontalAlignment.Center;
                wrapBorder.VerticalAlignment = VerticalAlignment.Center;
                wrapBorder.BorderThickness = new Thickness(2);
                wrapBorder.BorderBrush = Brushes.LightGray;

                this.Content = wrapBorder;

                // Two auto-width columns hold the icon in column 0 and the message in column 1.
                // Auto widths let the centered border shrink to fit its content.
                Grid contentGrid = new Grid();
                ColumnDefinition icoCol = new ColumnDefinition();
                icoCol.Width = GridLength.Auto;
                contentGrid.ColumnDefinitions.Add(icoCol);
                ColumnDefinition textCol = new ColumnDefinition();
                textCol.Width = GridLength.Auto;
                contentGrid.ColumnDefinitions.Add(textCol);
                wrapBorder.Child = contentGrid;

                // A Grid is used so the ellipse and the glyph share one cell and overlap, with the
                // glyph centered on the circle. The right margin of 20 separates the icon from the
                // text.
                Grid errorIcon = new Grid();
                errorIcon.Margin = new Thickness(0, 0, 20, 0);
                Grid.SetColumn(errorIcon, 0);
                contentGrid.Children.Add(errorIcon);

                Ellipse circleIcon = new Ellipse();
                circleIcon.Width = 50;
                circleIcon.Height = 50;
                Color circleStrokColor = Color.FromRgb(54, 79, 135);
                circleIcon.Stroke = new SolidColorBrush(circleStrokColor);
                circleIcon.StrokeThickness = 1.5;

                // Start (0,0) and end (0,1) make the gradient vertical, running from the lighter
                // blue at the top to the darker blue at the bottom.
                LinearGradientBrush circleBackground = new LinearGradientBrush();
                circleBackground.StartPoint = new System.Windows.Point(0, 0);
                circleBackground.EndPoint = new System.Windows.Point(0, 1);
                GradientStop gradientStop1 = new GradientStop(Color.FromRgb(171, 205, 255), 0);
                GradientStop gradientStop2 = new GradientStop(Color.FromRgb(70, 106, 202), 1);
                circleBackground.GradientStops.Add(gradientStop1);
                circleBackground.GradientStops.Add(gradientStop2);

                circleIcon.Fill = circleBackground;

                errorIcon.Children.Add(circleIcon);

                TextBlock exclam = new TextBlock();
                exclam.Text = "i";
                exclam.Foreground = Brushes.White;
                exclam.FontWeight = FontWeights.Bold;
                exclam.FontFamily = FontUtil.DashboardFontFamily;
                exclam.FontSize = 44;
                exclam.HorizontalAlignment = HorizontalAlignment.Center;
                exclam.VerticalAlignment = VerticalAlignment.Center;

                OuterGlowBitmapEffect shadowEffect = new OuterGlowBitmapEffect();
                Color glowColor = Colors.Black;
                shadowEffect.GlowColor = glowColor;
                shadowEffect.GlowSize = 2;
                shadowEffect.Opacity = 0.8;

                exclam.BitmapEffect = shadowEffect;
                errorIcon.Children.Add(exclam);

                TextBlock error = new TextBlock();
                error.TextWrapping = TextWrapping.Wrap;
                error.MinWidth = 100;
                // With wrapping, these limits keep long messages in a column between 100 and 300
                // units wide instead of widening the box.
                error.MaxWidth = 300;
                error.Text = errorMessage;
                Grid.SetColumn(error, 1);
                contentGrid.Children.Add(error);
            }
            catch (Exception e)
            {
                ObmeLix.UI.Dashboard.Common.ExceptionLogger.LogException(e);
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="msg">Error message to be shown</param>
        public ErrorPage(String msg)
        {
            // Set before LoadControls because the message text block reads this field while the
            // controls are built.
            errorMessage = msg;
            LoadControls();
        }

        //used by the default constructor to show default error message.
        public ErrorPage()
        {
            LoadControls();
        }
    }
}
