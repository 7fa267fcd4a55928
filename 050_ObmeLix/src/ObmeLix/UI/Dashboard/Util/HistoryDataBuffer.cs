/*
 * Keeps time-stamped values sorted by time and answers range queries over them, optionally
 * extended by a pluggable forecaster. Callers fill it through Add, then read a range with
 * GetValue. GetValue copies the stored points, adds forecast points past the last stored time, and
 * makes sure both range ends have a value. The end values come from stored data, from linear
 * interpolation between neighbouring points found by GetPreviousTime and GetNextTime, or, for the
 * upper end, from the forecaster.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObmeLix.UI.Dashboard.Util
{
    // 管理数据集合
    public class HistoryDataBuffer : IHistoryDataBuffer
    {
        /// <summary>
        /// SortedDictionary keeps keys in time order, which First, Last and the neighbour lookups
        /// rely on.
        /// </summary>
        protected SortedDictionary<DateTime, double> _dataBuffer;
        public HistoryDataBuffer()
        {
            _dataBuffer = new SortedDictionary<DateTime, double>();
        }
        public IForecaster Forecaster
        {
            get;
            set;
        }
        public bool HasData
        {
            get
            {
                return _dataBuffer.Count > 0;
            }
        }
        public int Count
        {
            get
            {
                return _dataBuffer.Count;
            }
        }
        public DateTime? FirstDate
        {
            get
            {
                if (_dataBuffer.Count == 0)
                {
                    return null;
                }
                return _dataBuffer.Keys.First();
            }
        }
        public DateTime? LastDate
        {
            get
            {
                if (_dataBuffer.Count == 0)
                {
                    return null;
                }
                return _dataBuffer.Keys.Last();
            }
        }
        /// <summary>
        /// A new time is first seeded with 0, so Add on a new time stores the value and a later Add
        /// accumulates: adding 5 then 3 at the same time leaves 8. Replace overwrites.
        /// </summary>
        public void Add(DateTime time, double value, HistoryDataBufferAddOptions type)
        {
            if (!_dataBuffer.ContainsKey(time))
            {
                _dataBuffer.Add(time, 0);
            }
            switch (type)
            {
                case HistoryDataBufferAddOptions.Replace:
                    _dataBuffer[time] = value;
                    break;
                case HistoryDataBufferAddOptions.Add:
                    _dataBuffer[time] += value;
                    break;
            }
        }
        /// <summary>
        /// Throws ArgumentException instead of KeyNotFoundException for a missing time.
        /// </summary>
        public double this[DateTime time]
        {
            get
            {
                if (!_dataBuffer.ContainsKey(time))
                {
                    throw new ArgumentException("Buffer has no data for the specified date");
                }
                return _dataBuffer[time];
            }
        }

        public SortedDictionary<DateTime, double> GetValue(DateTime from, DateTime to)
        {
            return GetValue(from, to, TimeSpan.Zero);
        }

        public SortedDictionary<DateTime, double> GetValue(DateTime from, DateTime to, TimeSpan forecastInterval)
        {
            var result = new SortedDictionary<DateTime, double>();
            var timesInRange = _dataBuffer.Keys.Where(item => { return item >= from && item <= to; });
            foreach (var time in timesInRange)
            {
                result.Add(time, _dataBuffer[time]);
            }
            // 预测
            if (forecastInterval != TimeSpan.Zero && Forecaster != null && Forecaster.IsValidBuffer(this))
            {
                // Forecasting only fills times after the last stored point; ranges that end before
                // it get no forecast points.
                if (LastDate.Value < to)
                {
                    // Steps from the later of the last stored time and from, so with data up to
                    // day 10, from day 5, to day 20 and a 5-day interval it tries days 10, 15 and
                    // 20; day 10 is skipped because it is already stored.
                    for (DateTime time = LastDate.Value < from ? from : LastDate.Value; time <= to; time += forecastInterval)
                    {
                        if (!result.ContainsKey(time) && Forecaster.CanForecast(this, time))
                        {
                            result.Add(time, Forecaster.Forecast(this, time));
                        }
                    }
                }
            }

            // A missing range start gets a stored or interpolated value but never a forecast one.
            if (!result.ContainsKey(from))
            {
                var value = GetAverageValue(from);
                if (value != null)
                {
                    result.Add(from, value.Value);
                }
            }
            if (!result.ContainsKey(to))
            {
                var value = GetAverageValue(to);
                if (value != null)
                {
                    result.Add(to, value.Value);
                }
                else
                {
                    // Only the range end falls back to the forecaster when interpolation has no
                    // neighbour after it.
                    if (Forecaster != null && Forecaster.CanForecast(this, to))
                    {
                        result.Add(to, Forecaster.Forecast(this, to));
                    }
                }
            }
            return result;
        }

        public SortedDictionary<DateTime, double> AllValue
        {
            get
            {
                // Returns a copy, so callers cannot change the buffer through it.
                return new SortedDictionary<DateTime, double>(_dataBuffer);
            }

        }

        public bool ContainsTime(DateTime time)
        {
            return _dataBuffer.ContainsKey(time);
        }

        public DateTime? GetPreviousTime(DateTime time)
        {
            // LastOrDefault yields default(DateTime) when no earlier key exists, which is mapped
            // to null.
            var result = _dataBuffer.Keys.LastOrDefault(item => { return item < time; });
            if (result == default(DateTime))
            {
                return null;
            }
            return result;
        }

        public DateTime? GetNextTime(DateTime time)
        {
            var result = _dataBuffer.Keys.FirstOrDefault(item => { return item > time; });
            if (result == default(DateTime))
            {
                return null;
            }
            return result;
        }

        // 获取平均值
        private double? GetAverageValue(DateTime time)
        {
            // 如果时间点数据存在，就为time点数据；否则，若time前后都有数据，用前后的数据按线性插值计算；否则返回null
            if (_dataBuffer.ContainsKey(time))
            {
                return _dataBuffer[time];
            }
            var next = GetNextTime(time);
            if (next != null)
            {
                var pre = GetPreviousTime(time);
                if (pre != null)
                {
                    var yleft = _dataBuffer[pre.Value];
                    var yright = _dataBuffer[next.Value];
                    var total = (next.Value - pre.Value).Ticks;
                    var current = (time - pre.Value).Ticks;
                    // Linear interpolation by ticks: with 10 at day 0 and 30 at day 10, day 4
                    // gives 10 + 20 / 10 days * 4 days = 18.
                    return yleft + (yright - yleft) / total * current;
                }
            }
            return null;
        }
    }
}
