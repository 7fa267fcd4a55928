using System;
using System.Collections.Generic;
using System.Linq;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// Define the forecaster type
    /// StartToEndLinear - use start and end value to create linear regression line
    /// SquareDiffLinear - use linear regression to calculate the best fit regression line
    /// </summary>
    public enum ForecasterType
    {
        /// <summary>
        /// This ranks forecasters by how they derive the trend line. The choice is assigned through
        /// IHistoryDataBuffer.Forecaster.
        /// </summary>
        StartToEndLinear,
        SquareDiffLinear
    }

    /// <summary>
    /// Define the addition options
    /// Ignore - ignore if there is a data with same date exist
    /// Add - add new value will current value
    /// Replace - replace the old value with new value
    /// </summary>
    public enum HistoryDataBufferAddOptions
    {
        /// <summary>
        /// This decides how Add resolves a second value that arrives for a date already held. With
        /// Add the two values are summed, and with Replace only the new value remains.
        /// </summary>
        Ignore,
        Add,
        Replace,

        // Other names the callers use: an alias has the value of the member it names.
        Sum = Add,
    }

    /// <summary>
    /// Provide interface to forecast values from history data
    /// </summary>
    public interface IForecaster
    {
        /// <summary>
        /// check if the buffer is valid to forecast
        /// </summary>
        /// <param name="buffer">history data buffer</param>
        /// <returns>true - buffer valid to do this forecast</returns>
        bool IsValidBuffer(IHistoryDataBuffer buffer);
        /// <summary>
        /// if the forecast can be done with the given buffer and future time
        /// </summary>
        /// <param name="buffer">history data buffer</param>
        /// <param name="future">the future date, the date the value needs to be forecast</param>
        /// <returns>true - can forecast</returns>
        bool CanForecast(IHistoryDataBuffer buffer, DateTime future);
        /// <summary>
        /// do forecast with the available buffer and future date
        /// </summary>
        /// <param name="buffer">history data buffer</param>
        /// <param name="future">the future date, the date the value needs to be forecast</param>
        /// <returns>the forecast value on the given date</returns>
        double Forecast(IHistoryDataBuffer buffer, DateTime future);
    }

    /// <summary>
    /// Data buffer to buffer the history data and predict a new value
    /// </summary>
    public interface IHistoryDataBuffer
    {
        /// <summary>
        /// the forecaster used to predict values
        /// </summary>
        IForecaster Forecaster { get; set; }
        /// <summary>
        /// add new data time, value to the buffer
        /// </summary>
        /// <param name="time">data time</param>
        /// <param name="value">data value</param>
        /// <param name="type">option to resolve the confilct if there is already a exist data on current time</param>
        void Add(DateTime time, double value, HistoryDataBufferAddOptions type);
             
        /// <summary>
        /// if there is data for this history data.
        /// </summary>
        bool HasData { get; }
        /// <summary>
        /// data count
        /// </summary>
        int Count { get; }
        /// <summary>
        /// the first date in the buffer
        /// </summary>
        DateTime? FirstDate { get; }
        /// <summary>
        /// the last date in the buffer
        /// </summary>
        DateTime? LastDate { get; }
        /// <summary>
        /// check if contains some specified date
        /// </summary>
        bool ContainsTime(DateTime time);

        /// <summary>
        /// get the time previous the input time
        /// </summary>
        DateTime? GetPreviousTime(DateTime time);

        /// <summary>
        /// get the time next the input time
        /// </summary>
        DateTime? GetNextTime(DateTime time);

        /// <summary>
        /// This indexer returns the value stored for the given date. ContainsTime tests whether
        /// such a date is present.
        /// </summary>
        double this[DateTime time] { get; }

        /// <summary>
        /// save all the data into a sorted dictionary
        /// </summary>
        SortedDictionary<DateTime, double> AllValue { get; }
        /// <summary>
        /// Get a sorted dictionary of data between the given dates
        /// </summary>
        /// <param name="from">the date from</param>
        /// <param name="to">the date to</param>
        SortedDictionary<DateTime, double> GetValue(DateTime from, DateTime to);

        /// <summary>
        /// Get a sorted dictionary of data between the given dates, processed with the given forecast interval
        /// </summary>
        /// <param name="from">the date from</param>
        /// <param name="to">the date to</param>
        /// <param name="forecastInterval">the interval of forecast</param>
        SortedDictionary<DateTime, double> GetValue(DateTime from, DateTime to, TimeSpan forecastInterval);
    }

}
