/*
 * Hour-granular trend tracker without forecasting, so ForecastEndTime always equals EndTime. Times
 * are truncated to the hour. In Day view the axis moves in hours. Other views snap the axis start
 * down and its end up to midnight, then move it in days using 30-day months and 365-day years.
 */
using System;
using System.Windows.Controls.Primitives;

namespace ObmeLix.UI.Dashboard.Util
{
    public class HourlyDataTrendTracker : DataTrendTrackerBase
    {
        public HourlyDataTrendTracker(RangeBase rb)
        {
            if (rb == null)
            {
                throw new ArgumentNullException();
            }
            this.Range = rb;
            this.SupportForecast = false;
        }

        public override DateTime StartTime
        {
            get
            {
                return base.StartTime;
            }
            set
            {
                base.StartTime = GetHourTime(value);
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
                base.EndTime = GetHourTime(value);
            }
        }

        /// <summary>
        /// Backward snaps to midnight of the same day; forward snaps to the next midnight unless
        /// the time already is midnight. 14:00 gives that day's 00:00 going back and the next day's
        /// 00:00 going forward.
        /// </summary>
        private DateTime AdjustToDayTime(DateTime time, bool isForward)
        {
            DateTime dayTime = GetDayTime(time);
            if (time == dayTime || !isForward)
            {
                return dayTime;
            }
            return dayTime.AddDays(1);
        }

        private DateTime GetAxisTime(DateTime baseTime, int interval, bool isForward)
        {
            switch (this.ViewModeItem.ViewMode)
            {
                case DateViewMode.Day:
                    return baseTime.AddHours(interval);
                case DateViewMode.Week:
                case DateViewMode.Month:
                    DateTime dayMonthTime = AdjustToDayTime(baseTime, isForward);
                    return dayMonthTime.AddDays(interval);
                case DateViewMode.Year:
                    DateTime dayYearTime = AdjustToDayTime(baseTime, isForward);
                    return dayYearTime.AddDays(interval * 30);
                case DateViewMode.Custom:
                    switch (this.ViewModeItem.CustomUnit)
                    {
                        case CustomViewUnit.Day:
                            DateTime dayTime = AdjustToDayTime(baseTime, isForward);
                            return dayTime.AddDays(interval);
                        case CustomViewUnit.Month:
                            DateTime monthTime = AdjustToDayTime(baseTime, isForward);
                            return monthTime.AddDays(interval * 30);
                        case CustomViewUnit.Year:
                        default:
                            DateTime yearTime = AdjustToDayTime(baseTime, isForward);
                            return yearTime.AddDays(interval * 365);
                    }
            }
            // For a view mode not listed above, the hour time is kept when the auto axis unit is
            // below one day and otherwise snapped to a day.
            return this.AutoAxisUnit < 1 ? baseTime : AdjustToDayTime(baseTime, isForward);
        }

        /// <summary>
        /// The start is snapped backward and the end forward, so partial days at both edges stay
        /// fully on the axis.
        /// </summary>
        public override DateTime AxisStartTime
        {
            get
            {
                DateTime time = GetAxisTime(this.StartTime, StartInterval, false);
                if (time == this.AxisEndTime)
                {
                    // hack for chart UI
                    time = this.ViewModeItem.ViewMode == DateViewMode.Day ? time.AddHours(-1) : time.AddDays(-1);
                }
                return time;
            }
        }

        public override DateTime AxisEndTime
        {
            get
            {
                return GetAxisTime(this.ForecastEndTime, EndInterval, true);
            }
        }

        public override double AutoAxisUnit
        {
            get
            {
                return AxisDateUtil.GetAutoHourlyUnit(this.StartTime, this.ForecastEndTime);
            }
        }

        /// <summary>
        /// Days covered after snapping both ends outward. From 10:00 on the first day to 02:00 on
        /// the third day this gives 3 days, which then sizes the slider in Update.
        /// </summary>
        protected override int DayInterval
        {
            get
            {
                DateTime end = AdjustToDayTime(this.ForecastEndTime, true);
                DateTime start = AdjustToDayTime(this.StartTime, false);
                return (end - start).Days;
            }
        } 
    }
}
