/*
 * Shared state for charts that show a sliding time window. It keeps StartTime no later than
 * EndTime and sizes a RangeBase slider so each slider step moves the window by one view unit.
 * Update must run after the times, ViewModeItem and, when forecasting is on, ForecastItem are set.
 * Subclasses supply DayInterval and turn StartInterval and EndInterval into AxisStartTime and
 * AxisEndTime.
 */
using System;
using System.Windows.Controls.Primitives;
using ObmeLix.UI.Dashboard.Common.Controls;

namespace ObmeLix.UI.Dashboard.Util
{        
    public abstract class DataTrendTrackerBase : IDataTrendTracker
    {
        private DateTime _startTime;

        private DateTime _endTime;

        public RangeBase Range { get; protected set; }

        public virtual  DateTime StartTime
        {
            get
            {
                return _startTime;
            }
            // Moving the start past the end drags the end along, so start never exceeds end.
            set
            {
                if (this._startTime == value)
                {
                    return;
                }
                this._startTime = value;
                if (_startTime > _endTime)
                {
                    _endTime = _startTime;
                }
            }
        }

        public virtual DateTime EndTime
        {
            get
            {
                return _endTime;
            }
            // Moving the end before the start pulls the start back with it.
            set
            {
                if (this._endTime == value)
                {
                    return;
                }
                this._endTime = value;
                if (_endTime < _startTime)
                {
                    _startTime = _endTime;
                }
            }
        }

        public bool SupportForecast { get; set; }

        public ForecastItem ForecastItem { get; set; }

        public ViewModeItem ViewModeItem { get; set; }

        public bool IsUpdateRange { get; private set; }

        /// <summary>
        /// Slider offset from its minimum, zero or more; subclasses add it to the start time.
        /// </summary>
        protected int StartInterval
        {
            get
            {
                return (int)Range.Value - (int)Range.Minimum;
            }
        }

        /// <summary>
        /// Slider offset from its maximum, zero or less; subclasses add it to the end time.
        /// </summary>
        protected int EndInterval
        {
            get
            {
                return (int)Range.Value - (int)Range.Maximum;
            }
        }

        public DateTime ForecastEndTime
        {
            get
            {
                // Extends the end by ForecastItem.Range days only when forecasting is on and the
                // span is not empty.
                if (this.SupportForecast && this.StartTime != this.EndTime)
                {
                    return this.EndTime.AddDays(this.ForecastItem.Range);
                }
                return this.EndTime;
            }
        }

        /// <summary>
        /// Sets Maximum to Minimum, leaving the slider no room to move.
        /// </summary>
        public void Reset()
        {
            if (this.Range != null)
            {
                this.Range.Maximum = this.Range.Minimum;
            }
        }

        /// <summary>
        /// Sets the slider's travel to the span length in view units minus the window size: 24
        /// hours, 7 days, 30 days, 12 months or the custom range. For example, 10 days in Week view
        /// gives range 3. A span that fits inside the window gives no travel, and an unmatched
        /// custom unit leaves range 0.
        /// </summary>
        public void Update()
        {
            if (this.Range == null)
            {
                return;
            }
            int range = 0;
            switch (ViewModeItem.ViewMode)
            {
                case DateViewMode.Day:
                    range = this.HourInterval - 24;
                    break;
                case DateViewMode.Week:
                    range = this.DayInterval - 7;
                    break;
                case DateViewMode.Month:
                    range = this.DayInterval - 30;
                    break;
                case DateViewMode.Year:
                    range = this.MonthInterval - 12;
                    break;
                case DateViewMode.Custom:
                    switch (ViewModeItem.CustomUnit)
                    {
                        case CustomViewUnit.Day:
                            range = this.DayInterval - ViewModeItem.CustomRange;
                            break;
                        case CustomViewUnit.Month:
                            range = this.MonthInterval - ViewModeItem.CustomRange;
                            break;
                        case CustomViewUnit.Year:
                            range = this.YearInterval - ViewModeItem.CustomRange;
                            break;
                    }
                    break;
            }

            // IsUpdateRange is true only while this method is setting Maximum and Value.
            this.IsUpdateRange = true;
            this.Range.Maximum = range > 0 ? this.Range.Minimum + range : this.Range.Minimum;
            // The window starts at the right end of the span.
            this.Range.Value = this.Range.Maximum;
            if (this.SupportForecast && this.ForecastItem.Range > 0)
            {
                if (this.Range.Value > 0)
                {
                    // With a forecast, the slider steps left until the axis end is no longer past
                    // the real EndTime, then one step back, so the forecast tail stays in view. In
                    // Month view with Minimum 0, EndTime at day 40 and 5 forecast days, Value goes
                    // from 15 to 10 and back to 11, giving an axis from day 11 to day 41.
                    while (this.AxisEndTime > this.EndTime && this.Range.Value > 0)
                    {
                        this.Range.Value -= 1;
                    }
                    this.Range.Value += 1;
                }
            }
            this.IsUpdateRange = false;
        }

        protected DateTime GetDayTime(DateTime time)
        {
            return new DateTime(time.Year, time.Month, time.Day);
        }

        protected DateTime GetHourTime(DateTime time)
        {
            return new DateTime(time.Year, time.Month, time.Day, time.Hour, 0, 0);
        }

        protected virtual int HourInterval
        {
            get
            {
                return (int)(this.ForecastEndTime - this.StartTime).TotalHours;
            }
        }

        /// <summary>
        /// Days divided by 30 and rounded up, for example 45 days gives 2.
        /// </summary>
        protected virtual int MonthInterval
        {
            get
            {
                int days = this.DayInterval;
                int val = (int)(days / 30.0);
                if (days % 30 != 0)
                {
                    val += 1;
                }
                return val;
            }
        }

        /// <summary>
        /// Days divided by 365 and rounded up, for example 400 days gives 2.
        /// </summary>
        protected virtual int YearInterval
        {
            get
            {
                int days = this.DayInterval;
                int val = (int)(days / 365.0);
                if (days % 365 != 0)
                {
                    val += 1;
                }
                return val;
            }
        }  

        public abstract DateTime AxisStartTime { get; }

        public abstract DateTime AxisEndTime { get; }

        public abstract double AutoAxisUnit { get; }

        protected abstract int DayInterval { get; }
    }
}
