/*
 * Builds a chart tooltip that shows a date heading above one row per record of a DataTable. Each
 * row is a two-cell grid with a name on the left and an amount right-aligned. The row template is
 * created once, cached in a static field under a lock, and shared by all tooltips. Each tooltip
 * binds its items to the table it is given as its data context.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard
{
    internal class ColumChartDataPointTooltip : ToolTip
    {
        /// <summary>
        /// Built lazily by GetToolTipRowTemplate and never rebuilt once set.
        /// </summary>
        private static DataTemplate columnChartDatatPointToolTipRowTemplate = null;
        
        DateTime date;

        private static readonly object lck = new object();

        internal static string[] ColumnName
        {
            get { return ColumChartDataPointTooltip.columnName; }
            set { ColumChartDataPointTooltip.columnName = value; }
        }
        /// <summary>
        /// These are the data column names the row cells bind to. They are read only when the
        /// template is first built, so changing them afterwards leaves the cached template
        /// unchanged.
        /// </summary>
        private static string[] columnName = { "Name", "Amount" };

        /// <summary>
        /// The lock keeps two callers from building separate templates at the same time; later
        /// calls return the cached one.
        /// </summary>
        internal static DataTemplate GetToolTipRowTemplate()
        {
            lock (lck)
            {
                if (columnChartDatatPointToolTipRowTemplate == null)
                {
                    FrameworkElementFactory grid = new FrameworkElementFactory(typeof(Grid));

                    // Two equal star widths split the row in half: name on the left, amount
                    // right-aligned. They are added to each row grid when it loads.
                    grid.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(OnRowGridLoaded));

                    FrameworkElementFactory textbox1 = new FrameworkElementFactory(typeof(TextBlock));
                    FrameworkElementFactory textbox2 = new FrameworkElementFactory(typeof(TextBlock));

                    textbox1.SetValue(Grid.ColumnProperty, 0);
                    textbox1.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding(columnName[0]));
                    // Font weight is bound to a Bold value on each row, alongside the name and
                    // amount text.
                    textbox1.SetBinding(TextBlock.FontWeightProperty, new System.Windows.Data.Binding("Bold"));

                    textbox2.SetValue(Grid.ColumnProperty, 1);
                    textbox2.SetValue(TextBlock.TextAlignmentProperty, TextAlignment.Right);
                    textbox2.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding(columnName[1]));
                    textbox2.SetBinding(TextBlock.FontWeightProperty, new System.Windows.Data.Binding("Bold"));

                    grid.AppendChild(textbox1);
                    grid.AppendChild(textbox2);

                    columnChartDatatPointToolTipRowTemplate = new DataTemplate();
                    columnChartDatatPointToolTipRowTemplate.VisualTree = grid;
                }
            }
            return columnChartDatatPointToolTipRowTemplate;
        }

        private static void OnRowGridLoaded(object sender, RoutedEventArgs e)
        {
            Grid rowGrid = sender as Grid;
            // Loaded can fire more than once, for example when a tooltip opens again, so columns
            // are added only to a grid that has none yet.
            if (rowGrid == null || rowGrid.ColumnDefinitions.Count > 0)
                return;
            rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        }

        internal ColumChartDataPointTooltip(DateTime date, DataTable dataSource)
        {
            this.date = date;
            // The table becomes the data context so that the path-less binding in GetTooltipPanel
            // picks it up as the items source.
            this.DataContext = dataSource;
            this.Content = GetTooltipPanel();
        }

        private Panel GetTooltipPanel()
        {
            Grid grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition());

            TextBlock tb = new TextBlock();
            tb.Text = DateTimeUtil.ToToolTipString(date);
            tb.SetValue(Grid.RowProperty, 0);

            ItemsControl itemsControl = new ItemsControl();
            // A binding with no path binds to the data context itself, here the DataTable passed
            // to the constructor, which gives one templated row per table row.
            itemsControl.SetBinding(ItemsControl.ItemsSourceProperty, new System.Windows.Data.Binding());
            itemsControl.SetValue(ItemsControl.ItemTemplateProperty, GetToolTipRowTemplate());
            itemsControl.SetValue(Grid.RowProperty, 1);

            grid.Children.Add(tb);
            grid.Children.Add(itemsControl);

            return grid;
        }
    }
}
