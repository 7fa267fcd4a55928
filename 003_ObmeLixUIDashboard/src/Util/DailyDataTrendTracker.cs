/*
 * Day-granular trend tracker. It truncates start and end times to midnight, enables forecasting,
 * and turns the base class's slider offsets into axis bounds counted in days, with 30 days per
 * month step and 365 per year step. These units match the interval sizes the base class uses to
 * size the slider.
 */
using System;
using System.Windows.Controls.Primitives;
using ObmeLix.UI.Dashboard.Common.Controls;

namespace ObmeLix.UI.Dashboard.Util
{
    public class DailyDataTrendTracker : DataTrendTrackerBase
    {
        public DailyDataTrendTracker(RangeBase rb)
        {
            if (rb == null)
            {
                throw new ArgumentNullException();
            }
            // Forecasting is on here, so ForecastItem must be set before ForecastEndTime or Update
            // is used.
            this.Range = rb;
            this.SupportForecast = true;
        }

        public override DateTime StartTime
        {
            get
            {
                return base.StartTime;
            }
            set
            {
                base.StartTime = GetDayTime(value);
            }
        }

        public override DateTime EndTime
        {
            get
            {
                return base.EndTime;
            }
            set
            {
                base.EndTime = GetDayTime(value);
            }
        }

        /// <summary>
        /// Hour view is not supported at day granularity and throws. A Year view or Month custom
        /// unit moves 30 days per step, which matches the 30-day months used by MonthInterval, so
        /// one slider step equals one axis unit.
        /// </summary>
        private DateTime GetAxisTime(DateTime baseTime, int interval)
        {
            switch (this.ViewModeItem.ViewMode)
            {
                case DateViewMode.Day:
                    throw new NotSupportedException();
                case DateViewMode.Week:
                case DateViewMode.Month:
                    return baseTime.AddDays(interval);
                case DateViewMode.Year:
                    return baseTime.AddDays(interval * 30);
                case DateViewMode.Custom:
                    switch (this.ViewModeItem.CustomUnit)
                    {
                        case CustomViewUnit.Day:
                            return baseTime.AddDays(interval);
                        case CustomViewUnit.Month:
                            return baseTime.AddDays(interval * 30);
                        case CustomViewUnit.Year:
                        default:
                            return baseTime.AddDays(interval * 365);
                    }
            }
            // Reached only for a view mode not handled above; the base time is returned unchanged.
            return baseTime;
        }

        public override DateTime AxisStartTime
        {
            get
            {
                if (this.StartTime == this.EndTime)
                {
                    //  hack for chart UI,set start time = --2009-5-25 00:00:00 ,end time = 2009-5-26 00:00:00
                    return this.StartTime.AddDays(-1);
                }
                else
                {
                    // StartInterval is zero or more, so the axis start moves forward from
                    // StartTime as the slider moves right.
                    return GetAxisTime(this.StartTime, StartInterval);
                }
            }
        }

        public override DateTime AxisEndTime
        {
            get
            {
                if (this.StartTime == this.EndTime)
                {
                    //  hack for chart UI,set start time = --2009-5-25 00:00:00 ,end time = 2009-5-26 00:00:00
                    return this.EndTime.AddDays(1);
                }
                else
                {
                    // EndInterval is zero or less, so the axis end moves back from
                    // ForecastEndTime. Example in Month view, Minimum 0, with 45 days to
                    // ForecastEndTime: Maximum is 15, and at Value 15 the axis spans days 15 to
                    // 45.
                    return GetAxisTime(this.ForecastEndTime, EndInterval);
                }
            }
        }

        /// <summary>
        /// The axis unit is delegated to AxisDateUtil and based on the span from StartTime to
        /// ForecastEndTime.
        /// </summary>
        public override double AutoAxisUnit
        {
            get
            {
                return AxisDateUtil.GetAutoDailyUnit(this.StartTime, this.ForecastEndTime);
            }
        }

        /// <summary>
        /// Whole days from StartTime to ForecastEndTime, forecast days included; both ends are
        /// already at midnight.
        /// </summary>
        protected override int DayInterval
        {
            get
            {
                return (this.ForecastEndTime - this.StartTime).Days;
            }
        }
    }
}
