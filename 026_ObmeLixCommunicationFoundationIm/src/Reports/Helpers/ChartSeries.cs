/*
 * ChartSeries pairs a series name with the brush used to fill it, and the constructor rejects a
 * null for either, so both getters never return null. CustomLegendItem holds one text per legend
 * column.
 */
using System;
using System.Windows.Media;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.Helpers
{
    public class ChartSeries
    {
        private string name;

        private Brush fill;

        public ChartSeries(string name, Brush fill)
        {
            if (name == null)
                throw new ArgumentNullException("name");

            if (fill == null)
                throw new ArgumentNullException("fill");

            this.name = name;
            this.fill = fill;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public Brush Fill
        {
            get
            {
                return fill;
            }
        }
    }

    public class CustomLegendItem
    {
        /// <summary>
        /// ColumnTexts starts as columnCount null entries, and the setter can later replace the
        /// whole array with one of any length. A negative count makes the array allocation throw
        /// OverflowException.
        /// </summary>
        public CustomLegendItem(int columnCount)
        {
            this.ColumnTexts = new string[columnCount];
        }

        public string[] ColumnTexts { set; get; }
    }
}
