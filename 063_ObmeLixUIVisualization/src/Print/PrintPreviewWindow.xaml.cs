/*
 * A print preview window that draws a paper-sized border with a content area placed by the page
 * settings' paper size and margins. The user picks either the whole graph or the currently viewed
 * visual, can change the page setup, and prints border_Paper through the WPF PrintDialog. The page
 * settings live in a static field, so a new window starts from the last confirmed setup.
 * PageSettings sizes are in hundredths of an inch and are converted to 96-per-inch WPF units.
 * CurrentlyViewed must be set before Loaded, because Loaded sizes the frame from it and selects
 * that option.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Printing;
using System.Windows.Forms;
using System.Drawing.Printing;

using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Visualization.Print
{
    public partial class PrintPreviewWindow : Window
    {
        #region Members

        /// <summary>
        /// Shared by all instances of the window. The first window to initialize creates a default
        /// PageSettings and stores it here.
        /// </summary>
        private static PageSettings ms_lastPageSettings = null;
        private double m_scaleRate = 1;

        private PageSettings m_pageSettings;
        private PrinterSettings m_printerSettings;

        #endregion

        #region Constructor

        public PrintPreviewWindow()
        {
            InitializeComponent();
        }

        #endregion


        #region Visual To Print

        /// <summary>
        /// Registered as a dependency property so that bindings see the value change when the radio
        /// buttons switch it.
        /// </summary>
        public static readonly DependencyProperty VisualToPrintProperty = DependencyProperty.Register("VisualToPrint", typeof(Visual), typeof(PrintPreviewWindow));

        public Visual WholeGraph
        {
            get;
            set;
        }

        public Visual CurrentlyViewed
        {
            get;
            set;
        }

        public Visual VisualToPrint
        {
            get { return (Visual)GetValue(VisualToPrintProperty); }
            set { SetValue(VisualToPrintProperty, value); }
        }

        #endregion

        #region Events

        private void This_Initialized(object sender, EventArgs e)
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            // Lets the WinForms PageSetupDialog used below draw with visual styles.
            System.Windows.Forms.Application.EnableVisualStyles();
            ObmeLix.CommunicationFoundation.Client.ServiceManager.SetVisualizationDialogBoxOwner(this);

            m_pageSettings = ms_lastPageSettings;
            if (m_pageSettings == null)
            {
                m_pageSettings = new PageSettings();
                // This window's settings object and the static field now refer to the same
                // instance. A confirmed page setup later replaces the static field with a clone.
                ms_lastPageSettings = m_pageSettings;
            }

            m_printerSettings = new PrinterSettings();
            UpdatePageAccordingToPageSettings();

            Mouse.OverrideCursor = null;
        }

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            AdjustGraphBorder();

            radioButton_CurrentlyViewed.IsChecked = true;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Sizes the preview paper and the content area from the page settings. In landscape, width
        /// and height are swapped, while the margins are used as given. For example, Letter is 850
        /// x 1100 hundredths of an inch; in landscape it becomes 1100 x 850, which gives a paper of
        /// 1056 x 816. With 100 margins on each side, the content is 864 x 624, placed at 96, 96.
        /// </summary>
        private void UpdatePageAccordingToPageSettings()
        {
            PaperSize paperSize = null;
            Margins margins = null;

            if (!m_pageSettings.Landscape)
            {
                paperSize = m_pageSettings.PaperSize; 
                margins = m_pageSettings.Margins;
            }
            else
            {
                paperSize = new PaperSize();
                paperSize.Width = m_pageSettings.PaperSize.Height;
                paperSize.Height = m_pageSettings.PaperSize.Width;
                margins = m_pageSettings.Margins;
            }

            border_Paper.Width = PageSettingsSizeToPixel(paperSize.Width);
            border_Paper.Height = PageSettingsSizeToPixel(paperSize.Height);

            Canvas.SetLeft(border_Content, PageSettingsSizeToPixel(margins.Left));
            Canvas.SetTop(border_Content, PageSettingsSizeToPixel(margins.Top));
            border_Content.Width = PageSettingsSizeToPixel(paperSize.Width - margins.Left - margins.Right);
            border_Content.Height = PageSettingsSizeToPixel(paperSize.Height - margins.Top - margins.Bottom);

            // The label always shows the unswapped size, whichever orientation is chosen.
            textBlock_Paper.Text = string.Format("{0} ({1})", m_pageSettings.PaperSize.PaperName,
                PageSizeToText(m_pageSettings.PaperSize.Width, m_pageSettings.PaperSize.Height));

            textBlock_Orientation.Text = m_pageSettings.Landscape ?
                WPFDashboard.Visualization_PrintPreviewWindow_Orientation_Landscape :
                WPFDashboard.Visualization_PrintPreviewWindow_Orientation_Portrait;
        }

        /// <summary>
        /// Leaves 20 units of padding in the scroll viewer and takes the smaller of the two ratios,
        /// capped at 1 so the preview never enlarges. For example, a 620 x 420 viewer and an 816 x
        /// 1056 paper give min(600/816, 400/1056), which is about 0.379.
        /// </summary>
        private double ComputeScaleRateForFitAll(double paperWidth, double paperHeight)
        {
            double actualWidth = scrollViewer_Preview.ActualWidth - 20;
            double actualHeight = scrollViewer_Preview.ActualHeight - 20;

            double rateX = actualWidth / paperWidth;
            double rateY = actualHeight / paperHeight;

            double rate = Math.Min(rateX, rateY);
            rate = Math.Min(rate, 1.0); // No more than original size.

            return rate;
        }

        #endregion

        #region Events

        private void button_Print_Click(object sender, RoutedEventArgs e)
        {
            // Constructing an Application makes it Application.Current. This ensures Current is
            // never null below, even when no WPF application object exists yet.
            if (System.Windows.Application.Current == null)
            {
                new System.Windows.Application();
            }
            Window mainWindow = System.Windows.Application.Current.MainWindow;
            System.Windows.Application.Current.MainWindow = this;
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
            bool? result = printDialog.ShowDialog();
            // MainWindow is restored before the result is checked, so it is put back even when the
            // dialog is cancelled.
            System.Windows.Application.Current.MainWindow = mainWindow;
            // A null result is treated the same as a cancel.
            if ((result == false) || (result == null))
            {
                return;
            }

            try
            {
                // PageMediaSize takes 1/96-inch units, which PageSettingsSizeToPixel produces. The
                // unswapped size is passed and the orientation is set separately.
                printDialog.PrintTicket.PageMediaSize = new PageMediaSize(
                    PageSettingsSizeToPixel(m_pageSettings.PaperSize.Width),
                    PageSettingsSizeToPixel(m_pageSettings.PaperSize.Height));

                printDialog.PrintTicket.PageOrientation = m_pageSettings.Landscape ?
                    System.Printing.PageOrientation.Landscape :
                    System.Printing.PageOrientation.Portrait;

                printDialog.PrintTicket.Stapling = System.Printing.Stapling.None;
                printDialog.PrintTicket.TrueTypeFontMode = TrueTypeFontMode.Automatic;

                // Prints border_Paper, the preview paper itself, so the output includes the
                // margins and the layout as shown.
                printDialog.PrintVisual(border_Paper, WPFDashboard.Visualization_PrintPreviewWindow_PrintTaskDescription);
            }
            catch
            {
                // Ignore exceptions.
            }

            // Reached after a print attempt whether or not it threw, because exceptions are
            // swallowed above.
            this.Close();
        }

        private void button_PageSetup_Click(object sender, RoutedEventArgs e)
        {
            // With no installed printer, only a warning is shown and the page setup dialog is not
            // opened.
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                System.Windows.MessageBox.Show(WPFDashboard.Visualization_Print_ErrMsg_NoPrinterInstalled,
                    WPFDashboard.Visualization_Print_MsgBoxTitle, MessageBoxButton.OK, MessageBoxImage.Warning);

                return;
            }

            PageSetupDialog dlg = new PageSetupDialog();
            // The dialog edits m_pageSettings in place. After OK, the preview layout and the graph
            // frame are recomputed from it.
            dlg.PageSettings = m_pageSettings;
            dlg.PrinterSettings = m_printerSettings;
            dlg.EnableMetric = true;

            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            UpdatePageAccordingToPageSettings();
            AdjustGraphBorder();

            // A clone is stored, so later windows start from this confirmed setup without sharing
            // this window's object.
            ms_lastPageSettings = (PageSettings)m_pageSettings.Clone();
        }
        
        #endregion

        #region Size Conversion

        /// <summary>
        /// Converts hundredths of an inch to WPF units at 96 per inch. For example, 850 becomes
        /// 816.
        /// </summary>
        private double PageSettingsSizeToPixel(double size)
        {
            return size * 96 / 100;
        }

        #endregion

        #region Scale Rate Update According To Panel Size

        private void scrollViewer_Preview_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
        }

        #endregion

        #region Help Functions

        /// <summary>
        /// Formats the paper size for display. In metric regions, Display units (hundredths of an
        /// inch) are converted to tenths of a millimetre and divided by 100 to give centimetres, so
        /// 850 becomes 21.59 cm. Elsewhere the value is divided by 100 to give inches, 8.50 in.
        /// </summary>
        private string PageSizeToText(double width, double height)
        {
            System.Globalization.RegionInfo region = new System.Globalization.RegionInfo(
                System.Globalization.CultureInfo.CurrentUICulture.LCID);

            if (region.IsMetric)
            {
                return string.Format("{0:F2} x {1:F2} {2}",
                    PrinterUnitConvert.Convert(width, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / 100.0,
                    PrinterUnitConvert.Convert(height, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / 100.0,
                    WPFDashboard.Visualization_PrintPreviewWindow_Unit_CM);
            }
            else
            {
                return string.Format("{0:F2} x {1:F2} {2}",
                    width / 100.0,
                    height / 100.0,
                    WPFDashboard.Visualization_PrintPreviewWindow_Unit_IN);
            }
        }

        #endregion

        private void radioButton_TheWholeGraph_Checked(object sender, RoutedEventArgs e)
        {
            VisualToPrint = WholeGraph;
            // The whole-graph choice hides the frame that marks the currently viewed area.
            border_GraphBorder.Visibility = Visibility.Hidden;
        }

        private void radioButton_CurrentlyViewed_Checked(object sender, RoutedEventArgs e)
        {
            VisualToPrint = CurrentlyViewed;
            border_GraphBorder.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Fits a frame with the currently viewed element's aspect ratio inside border_GraphArea.
        /// It first tries the full width and falls back to the full height if that is too tall. For
        /// example, in a 400 x 300 area, an 800 x 400 element gives 400 x 200, while a 400 x 800
        /// element would need 800 high, so it becomes 150 x 300.
        /// </summary>
        private void AdjustGraphBorder()
        {
            FrameworkElement frameworkElement = CurrentlyViewed as FrameworkElement;
            if (frameworkElement == null)
            {
                return;
            }

            // Forces a layout pass so the ActualWidth and ActualHeight values read below reflect
            // any page size just applied.
            UpdateLayout();
            
            double graphWidth = border_GraphArea.ActualWidth;
            double graphHeight = frameworkElement.ActualHeight * graphWidth / frameworkElement.ActualWidth;
            if (graphHeight > border_GraphArea.ActualHeight)
            {
                graphHeight = border_GraphArea.ActualHeight;
                graphWidth = frameworkElement.ActualWidth * graphHeight / frameworkElement.ActualHeight;
            }

            border_GraphBorder.Width = graphWidth;
            border_GraphBorder.Height = graphHeight;
        }
    }
}
