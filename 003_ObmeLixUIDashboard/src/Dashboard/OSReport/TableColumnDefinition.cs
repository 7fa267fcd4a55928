/*
 * Describes one column of a report table: the data column it reads, the header text shown for it,
 * and whether its cells are aligned left, centred or right.
 */
namespace ObmeLix.UI.Dashboard.Dashboard.OSReport
{
    using System;

    public struct TableColumnDefinition
    {
        public enum HorizontalAlignment
        {
            Left,
            Center,
            Right
        }
        public String columnName;
        public String displayName;
        public HorizontalAlignment alignment;

        public TableColumnDefinition(String columnName, String displayName, HorizontalAlignment alignment)
        {
            this.columnName = columnName;
            this.displayName = displayName;
            this.alignment = alignment;
        }
    }
}
