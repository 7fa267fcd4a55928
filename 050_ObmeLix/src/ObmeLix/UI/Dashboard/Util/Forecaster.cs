/*
 * Predicts a future value from dated history. Forecast checks through CanForecast that the buffer
 * is non-null, holds at least two entries and has a last date before the target date. It throws
 * ArgumentException otherwise and only then calls the subclass's GetForecastedValue.
 * AverageGrowthForecaster extends the straight line through the earliest and latest points and
 * ignores any points in between.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObmeLix.UI.Dashboard.Util
{
    abstract class ForecasterBase : IForecaster
    {
        protected static readonly double Delta = 0.0000001; // No practical meaning

        protected abstract double GetForecastedValue(IHistoryDataBuffer history, DateTime future);

        public virtual bool IsValidBuffer( IHistoryDataBuffer buffer )
        {
            return ( buffer != null && buffer.Count > 1);
        }

        public virtual bool CanForecast(IHistoryDataBuffer history, DateTime future)
        {
            if (!this.IsValidBuffer(history))
            {
                return false;
            }

            if (!history.LastDate.HasValue)
            {
                return false;
            }

            return history.LastDate.Value < future;
        }

        public double Forecast(IHistoryDataBuffer history, DateTime future)
        {
            if (!this.CanForecast(history, future))
            {
                throw new ArgumentException("Cannot forecast");
            }

            return this.GetForecastedValue(history, future);
        }
    }

    class AverageGrowthForecaster : ForecasterBase
    {
        protected override double GetForecastedValue(IHistoryDataBuffer history, DateTime future)
        {
            SortedDictionary<DateTime, double> historyValue = history.AllValue;

            DateTime firstDate = historyValue.Keys.Min();
            DateTime endDate = historyValue.Keys.Max();

            long hisTimeSpan = endDate.Ticks - firstDate.Ticks;
            long futureTimeSpan = future.Ticks - endDate.Ticks;

            // Tick units cancel in slope times span: day 0 at 10 and day 10 at 30 give a growth of
            // 2 per day, so day 15 forecasts 30 + 2 × 5 = 40.
            double result = historyValue[endDate]
                + ((historyValue[endDate] - historyValue[firstDate]) / hisTimeSpan) * futureTimeSpan;

            return result;
        }
    }
}
