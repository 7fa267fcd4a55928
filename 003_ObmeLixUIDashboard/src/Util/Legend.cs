/*
 * Plain data holder for one chart legend entry: label, value text, fill brush and tooltip.
 */
using System.Windows.Media;

namespace  ObmeLix.UI.Dashboard.Util
{
    public class Legend
    {
        public string Label { get; set; }
        public string Value { get; set; }
        public Brush Fill { get; set; }
        public string ToolTip { get; set; }
    }
}
