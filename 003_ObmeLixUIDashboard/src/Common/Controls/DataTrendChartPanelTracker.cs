/*
 * Value holders: a forecast range, and a view mode with its custom unit and range.
 */
using System;
using System.Windows.Controls.Primitives;

namespace ObmeLix.UI.Dashboard.Common.Controls
{
    public struct ForecastItem
    {
        public int Range;
    }
    public struct ViewModeItem
    {
        public Util.DateViewMode ViewMode;
        public Util.CustomViewUnit CustomUnit;
        public int CustomRange;
    }
}
