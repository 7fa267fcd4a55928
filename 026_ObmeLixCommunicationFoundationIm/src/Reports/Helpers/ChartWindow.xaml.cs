/*
 * Hosts an Infragistics XamChart with its axis labels and legends in a window and renders that
 * chart area to PNG files. Callers fill the chart through Chart and Legend, set labels and legend
 * style through the write-only setters or SetCustomLegendData, then call a SaveChartToFile
 * overload, which sizes the bitmap from grid_Chart's current layout, so the window must already be
 * laid out. Closing detaches bindings, item sources and series from the controls.
 */
namespace ObmeLix.CommunicationFoundation.Impl.Reports.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Infragistics.Windows.Chart;

    /// <summary>
    /// Interaction logic for ChartWindow.xaml
    /// </summary>
    public partial class ChartWindow : Window
    {
        public ChartWindow()
        {
            this.InitializeComponent();

            // Moves the window left and up by its own width and height, so its area ends at the
            // screen origin.
            this.Left = -this.Width;
            this.Top = -this.Height;

            this.Closing += new System.ComponentModel.CancelEventHandler(this.ChartWindow_Closing);
        }

        /// <summary>
        /// Clears bindings, legend item sources and chart series as the window closes, so these
        /// controls no longer hold references to the caller's data.
        /// </summary>
        private void ChartWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BindingOperations.ClearAllBindings(this.itemControl_Legend);
            BindingOperations.ClearAllBindings(this.itemControl_Legend1);
            BindingOperations.ClearAllBindings(this.itemControl_Legend2);
            BindingOperations.ClearAllBindings(this.xamChart_Chart);
            BindingOperations.ClearAllBindings(this.border_ComposedLegend);
            BindingOperations.ClearAllBindings(this.grid_Chart);

            this.itemControl_Legend.ItemsSource = null;
            this.itemControl_Legend1.ItemsSource = null;
            this.itemControl_Legend2.ItemsSource = null;
            this.xamChart_Chart.Series.Clear();
        }

        public XamChart Chart
        {
            get { return this.xamChart_Chart; }
        }

        /// <summary>
        /// The DataTable overload of SaveChartToFile copies this control's ItemsSource into the
        /// first composed legend, so items set here also appear there.
        /// </summary>
        public System.Windows.Controls.ItemsControl Legend
        {
            get { return this.itemControl_Legend; }
        }

        /// <summary>
        /// One row of the composed legend: a name plus three text cells, used both for the header
        /// row built from column names and for each data row.
        /// </summary>
        private class LegendObjectWithTwoCount
        {
            public string Name
            {
                get;
                set;
            }

            public string Count1
            {
                get;
                set;
            }

            public string Count2
            {
                get;
                set;
            }

            public string Count3
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Write-only; picks the standard legend's item template by resource key, and FindResource
        /// throws if the key is not found in the window's resource lookup.
        /// </summary>
        public bool IsLegendHasCount
        {
            set
            {
                string dataTemplateName = value ? "LegandItemWithCountTemplate" : "LegandItemWithoutCountTemplate";

                this.itemControl_Legend.ItemTemplate = (DataTemplate)this.FindResource(dataTemplateName);
            }
        }

        /// <summary>
        /// Null or empty collapses the label so it takes no layout space; the previous Text stays
        /// but is not shown. VerticalAxisLabel follows the same rule.
        /// </summary>
        public string HorizontalAxisLabel
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.textBlock_HorizontalAxisLabel.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    this.textBlock_HorizontalAxisLabel.Visibility = System.Windows.Visibility.Visible;
                    this.textBlock_HorizontalAxisLabel.Text = value;
                }
            }
        }

        public string VerticalAxisLabel
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.textBlock_VerticalAxisLabel.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    this.textBlock_VerticalAxisLabel.Visibility = System.Windows.Visibility.Visible;
                    this.textBlock_VerticalAxisLabel.Text = value;
                }
            }
        }

        /// <summary>
        /// Hidden, unlike Collapsed, keeps the hidden legend's layout space, so switching between
        /// the standard and custom legend does not resize the chart area.
        /// </summary>
        public bool UseCustomLegend
        {
            set
            {
                if (value)
                {
                    this.itemControl_Legend.Visibility = System.Windows.Visibility.Hidden;
                    this.border_CustomLegend.Visibility = Visibility.Visible;
                }
                else
                {
                    this.itemControl_Legend.Visibility = System.Windows.Visibility.Visible;
                    this.border_CustomLegend.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Rebuilds grid_CustomLegend as one row per item: column 0 holds a 10x10 colour swatch and
        /// column j+1 holds the item's j-th text. The grid gets one more column than the longest
        /// ColumnTexts, e.g. items with 2 and 3 texts give 4 columns and the shorter row leaves the
        /// last one empty.
        /// </summary>
        public void SetCustomLegendData(CustomLegendItem[] legendItems, List<Brush> fillList)
        {
            if (legendItems == null)
            {
                throw new ArgumentNullException("legendItems");
            }

            if (fillList == null)
            {
                throw new ArgumentNullException("fillList");
            }

            // Existing definitions and child elements are cleared first so a repeat call replaces
            // the legend.
            this.grid_CustomLegend.Children.Clear();
            this.grid_CustomLegend.RowDefinitions.Clear();
            this.grid_CustomLegend.ColumnDefinitions.Clear();

            if (legendItems.Length == 0)
            {
                return;
            }

            // add row definitions
            for (int i = 0; i < legendItems.Length; i++)
            {
                RowDefinition rowDefinition = new RowDefinition();
                this.grid_CustomLegend.RowDefinitions.Add(rowDefinition);
            }

            // get the max columns
            int maxColumns = 0;
            // Every item and its ColumnTexts must be non-null, or this loop throws a
            // NullReferenceException.
            foreach (CustomLegendItem d in legendItems)
            {
                if (d.ColumnTexts.Length > maxColumns)
                {
                    maxColumns = d.ColumnTexts.Length;
                }
            }

            // add columns definitions
            for (int j = 0; j < maxColumns + 1; j++)
            {
                ColumnDefinition columnDefinition = new ColumnDefinition();
                // Columns with the same SharedSizeGroup name share one width across grids inside a
                // common shared-size scope, keeping legend columns aligned.
                columnDefinition.SharedSizeGroup = "CustomLegend_Column_" + j;

                this.grid_CustomLegend.ColumnDefinitions.Add(columnDefinition);
            }

            //// add column element
            for (int i = 0; i < legendItems.Length; i++)
            {
                CustomLegendItem item = legendItems[i];
                // Fills pair with items by index; items beyond the end of fillList get a
                // transparent swatch instead of throwing.
                Brush fill = i < fillList.Count ? fillList[i] : Brushes.Transparent;

                Border columnElement = new Border();
                columnElement.Background = fill;
                columnElement.Width = 10;
                columnElement.Height = 10;
                columnElement.Margin = new Thickness(5);

                this.grid_CustomLegend.Children.Add(columnElement);

                Grid.SetRow(columnElement, i);
                Grid.SetColumn(columnElement, 0);

                for (int j = 0; j < item.ColumnTexts.Length; j++)
                {
                    TextBlock textElement = new TextBlock();
                    textElement.Text = item.ColumnTexts[j];
                    textElement.Margin = new Thickness(5);
                    textElement.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                    this.grid_CustomLegend.Children.Add(textElement);

                    Grid.SetRow(textElement, i);
                    Grid.SetColumn(textElement, j + 1);
                }
            }
        }

        /// <summary>
        /// A whitespace-only path is rejected like an empty one. The image covers only grid_Chart,
        /// so anything outside that grid is not saved.
        /// </summary>
        public void SaveChartToFile(string filePath)
        {
            if (filePath == null)
            {
                throw new ArgumentNullException("filePath");
            }

            if (filePath.Trim().Length == 0)
            {
                throw new ArgumentException("The specified path is not valid.", "filePath");
            }

            System.Windows.Rect chartBounds = LayoutInformation.GetLayoutSlot(this.grid_Chart);
            // The bitmap takes grid_Chart's current layout slot size; at 96 dpi one
            // device-independent unit is one pixel, and the int casts truncate, e.g. a 400.7 by
            // 300.2 slot gives a 400 by 300 image.
            RenderTargetBitmap renderBitmap =new RenderTargetBitmap((int)chartBounds.Width, (int)chartBounds.Height, 96d, 96d, PixelFormats.Pbgra32);

            renderBitmap.Render(this.grid_Chart);

            BitmapEncoder pngEncoder = new PngBitmapEncoder();
            pngEncoder.Frames.Add(BitmapFrame.Create(renderBitmap));

            // FileMode.Create overwrites an existing file at that path.
            FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write);

            pngEncoder.Save(fileStream);
            fileStream.Flush();
            fileStream.Close();

            renderBitmap.Clear();
        }

        /// <summary>
        /// With a table of at least four columns, the other two legends are collapsed and the
        /// composed legend is filled before rendering; with null or fewer columns it renders like
        /// the one-argument overload. border_ComposedLegend stays visible afterwards, and the
        /// standard and custom legends stay collapsed until UseCustomLegend sets them again.
        /// </summary>
        public void SaveChartToFile(string filePath, DataTable data)
        {
            if (filePath == null)
            {
                throw new ArgumentNullException("filePath");
            }

            if (filePath.Trim().Length == 0)
            {
                throw new ArgumentException("The specified path is not valid.", "filePath");
            }

            if (data != null && (data.Columns.Count >= 4))
            {
                this.itemControl_Legend.Visibility = System.Windows.Visibility.Collapsed;
                this.border_CustomLegend.Visibility = System.Windows.Visibility.Collapsed;
                this.border_ComposedLegend.Visibility = Visibility.Visible;

                this.itemControl_Legend1.ItemTemplate = (DataTemplate)this.FindResource("LegandItemWithoutCountTemplate");
                this.itemControl_Legend2.ItemTemplate = (DataTemplate)this.FindResource("ChartLegendDataTemplateWithTwoCount");

                this.itemControl_Legend1.ItemsSource = this.itemControl_Legend.ItemsSource;

                List<LegendObjectWithTwoCount> legendObject2CountList = new List<LegendObjectWithTwoCount>();

                // The first row is a header made from the first four column names; columns past
                // the fourth are ignored.
                legendObject2CountList.Add(new LegendObjectWithTwoCount()
                {
                    Name = data.Columns[0].ColumnName,
                    Count1 = data.Columns[1].ColumnName,
                    Count2 = data.Columns[2].ColumnName,
                    Count3 = data.Columns[3].ColumnName
                });

                foreach (DataRow dataRow in data.Rows)
                {
                    // DBNull cells turn into empty strings through ToString.
                    legendObject2CountList.Add(new LegendObjectWithTwoCount()
                    {
                        Name = dataRow[0].ToString(),
                        Count1 = dataRow[1].ToString(),
                        Count2 = dataRow[2].ToString(),
                        Count3 = dataRow[3].ToString()
                    });
                }

                this.itemControl_Legend2.ItemsSource = legendObject2CountList;
                
                // re-layout before saving images
                this.border_ComposedLegend.UpdateLayout();
                this.grid_Chart.UpdateLayout();
            }

            // Read after the forced layout, so the slot includes the composed legend's new size.
            Rect chartBounds = LayoutInformation.GetLayoutSlot(this.grid_Chart);
            RenderTargetBitmap renderBitmap = new RenderTargetBitmap((int)chartBounds.Width, (int)chartBounds.Height, 96d, 96d, PixelFormats.Pbgra32);

            renderBitmap.Render(this.grid_Chart);

            BitmapEncoder pngEncoder = new PngBitmapEncoder();
            pngEncoder.Frames.Add(BitmapFrame.Create(renderBitmap));

            FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write);

            pngEncoder.Save(fileStream);
            fileStream.Flush();
            fileStream.Close();

            renderBitmap.Clear();
        }
    }
}
