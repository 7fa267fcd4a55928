/*
 * Captures where an element sits in a Grid (its row, column, spans, margin and parent Grid) so it
 * can later be put back in the same place. Instances come only from SaveGridPositionData through
 * the private constructor. The two restore methods write the saved values back, and one of them
 * also adds the element to the saved Grid again.
 */
using System.Windows;
using System.Windows.Controls;

namespace ObmeLix.UI.Dashboard
{
    class GridPositionData
    {
        int _row;
        int _rowSpan;
        int _column;
        int _columnSpan;
        Thickness _margin;
        Grid _parent;

        public int Row
        {
            get { return this._row; }
        }
        public int RowSpan
        {
            get { return this._rowSpan; }
        }
        public int Column
        {
            get { return this._column; }
        }
        public int ColumnSpan
        {
            get { return this._columnSpan; }
        }
        public Thickness Margin
        {
            get { return this._margin; }
        }
        public Grid Parent
        {
            get { return this._parent; }
        }

        private GridPositionData() { }

        public static GridPositionData SaveGridPositionData(FrameworkElement p)
        {
            GridPositionData data = new GridPositionData();
            data._row = Grid.GetRow(p);
            data._rowSpan = Grid.GetRowSpan(p);
            data._column = Grid.GetColumn(p);
            data._columnSpan = Grid.GetColumnSpan(p);
            data._margin = p.Margin;

            // The parent is kept only when it is a Grid; otherwise it stays null.
            if (p.Parent is Grid)
                data._parent = (Grid)p.Parent;

            return data;
        }

        /// <summary>
        /// Position values are set before the element joins the Grid's children. The saved parent
        /// must be a Grid, and the element must already be removed from any other parent, since a
        /// WPF element can have only one logical parent.
        /// </summary>
        public static void RestoreGridPositionAndAttachToParent(FrameworkElement p, GridPositionData data)
        {
            RestoreGridPositionOnly(p, data);
            data._parent.Children.Add(p);
        }
        
        /// <summary>
        /// Only the attached grid values and the margin change; the element's parent is left as it
        /// is.
        /// </summary>
        public static void RestoreGridPositionOnly(FrameworkElement p, GridPositionData data)
        {
            Grid.SetRow(p, data.Row);
            Grid.SetRowSpan(p, data.RowSpan);
            Grid.SetColumn(p, data.Column);
            Grid.SetColumnSpan(p, data.ColumnSpan);
            p.Margin = data.Margin;
        }

    }
}
