using System;
using System.Windows.Controls.Primitives;
using ObmeLix.UI.Dashboard.Common.Controls;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// Unit of ViewModeItem.CustomRange when the view mode is Custom.
    /// </summary>
    public enum CustomViewUnit
    {
        Day,
        Month,
        Year
    }

    /// <summary>
    /// Custom is the only mode that uses ViewModeItem.CustomUnit and CustomRange.
    /// </summary>
    public enum DateViewMode
    {
        Day,
        Week,
        Month,
        Year,
        All,
        Custom
    }
    
    /// <summary>
    /// Interface specification for DataTrendTracker
    /// </summary>
    public interface IDataTrendTracker
    {
        /// <summary>
        /// PropertyName: Range
        /// data trend bar range
        /// </summary>
        RangeBase Range { get; }
        /// <summary>
        /// PropertyName: StartTime
        /// start time for current data trend
        /// </summary>
        DateTime StartTime { get; set; }
        /// <summary>
        /// PropertyName: EndTime
        /// end time for current data trend
        /// </summary>
        DateTime EndTime { get; set; }
        /// <summary>
        /// PropertyName: SupportForecast
        /// a flag indicates whether the data trend chart of the report
        /// support forecast.
        /// </summary>
        Boolean SupportForecast { get; set; }
        /// <summary>
        /// PropertyName: ForecastItem
        /// store the information for forecast if it is supported
        /// </summary>
        ForecastItem ForecastItem { get; set; }
        /// <summary>
        /// PropertyName: ViewModeItem
        /// store the information of data view mode
        /// </summary>
        ViewModeItem ViewModeItem { get; set; }
        /// <summary>
        /// PropertyName: IsUpdateRange
        /// flag determine whether the range need to be updated
        /// </summary>
        Boolean IsUpdateRange { get; }
        /// <summary>
        /// PropertyName: ForecastEndTime
        /// end time set for forecast processing
        /// </summary>
        DateTime ForecastEndTime { get; }
        /// <summary>
        /// PropertyName: AxisStartTime
        /// start time for the axis of the data chart
        /// </summary>
        DateTime AxisStartTime { get; }
        /// <summary>
        /// PropertyName: AxisEndTime
        /// end time for the axis of the data chart
        /// </summary>
        DateTime AxisEndTime { get; }
        /// <summary>
        /// PropertyName: AutoAxisUnit
        /// axis unit of the data chart, may changing 
        /// according to view mode  
        /// </summary>
        Double AutoAxisUnit { get; }
        /// <summary>
        /// Reset the tracker, after initilization state
        /// </summary>
        void Reset();
        /// <summary>
        /// Update methode, will update all the needed data
        /// for widget implementation
        /// </summary>
        void Update();  
    }
}
