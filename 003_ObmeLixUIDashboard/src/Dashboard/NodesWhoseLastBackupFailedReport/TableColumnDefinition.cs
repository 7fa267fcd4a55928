using System.Windows.Controls;

namespace ObmeLix.UI.Dashboard.Dashboard.NodesWhoseLastBackupFailedReport
{
    /// <summary>
    /// This class defines the binding relation the data and the column header
    /// </summary>
    public class TableColumnDefinition
    {
        /// <summary>
        /// Each value picks where a column's content is placed: Left, Center or Right.
        /// </summary>
        public enum HorizontalAlignment
        {
            Left,
            Center,
            Right
        }

        /// <summary>
        /// The data binding string
        /// </summary>
        public string columnName;

        /// <summary>
        /// the display string
        /// </summary>
        public string displayName;

        /// <summary>
        /// the column alignment (Left, Center, Right)
        /// </summary>
        public HorizontalAlignment alignment;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="displayName"></param>
        public TableColumnDefinition(string columnName, string displayName)
        {
            this.columnName = columnName;
            this.displayName = displayName;
            // The two-argument constructor always gives Left alignment.
            this.alignment = HorizontalAlignment.Left;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="displayName"></param>
        /// <param name="alignment"></param>
        public TableColumnDefinition(string columnName, string displayName, HorizontalAlignment alignment)
        {
            this.columnName = columnName;
            this.displayName = displayName;
            this.alignment = alignment;
        }
    }
}
