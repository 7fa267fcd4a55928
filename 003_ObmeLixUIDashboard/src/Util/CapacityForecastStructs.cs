/*
 * Plain value structs grouping a date view mode with a custom unit and range, and a forecast
 * range.
 */
using ObmeLix.UI.Dashboard.Resource;
using System;
using System.Xml.Serialization;

namespace ObmeLix.UI.Dashboard.Util
{
    public struct ViewModeItem
    {
        public DateViewMode ViewMode;
        public CustomViewUnit CustomUnit;
        public int CustomRange;
    }

    public struct ForecastItem
    {
        public int Range;
    }
}
