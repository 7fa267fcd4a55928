using System;
using System.Linq;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// Forecasts by least-squares linear regression over the history, with OLE Automation dates as
    /// X.
    /// </summary>
    internal class SquareDiffLinearForecaster : ForecasterBase
    {
        protected override double GetForecastedValue(IHistoryDataBuffer history, DateTime future)
        {
            double lastValue = history[history.LastDate.Value];

            // A history whose values all lie within Delta of the last one is treated as flat and
            // returns the last value.
            if (history.AllValue.All(item => Math.Abs(item.Value - lastValue) < Delta))
            {
                return lastValue;
            }

            //--- The application of LINEST to the univariate case of Y = m*X + b:

            //--- In order for LINEST to calculate the values for m and b, provide this array formula:

            //--- =LINEST(C2:C7, B2:B7)
            
            //--- C2:C7 contains values of Y.
            //--- B2:B7 contains values of X.

            //--- Calculate slope m and intercept b of linear forecast
            //--- Source code based on
            //--- http://support.microsoft.com/kb/828533

            double sumX = 0;             // sum of X
            double sumY = 0;             // sum of Y
            double sumXY = 0;            // sum of X * Y
            double sumX2 = 0;            // sum of X ^ 2
            double sumY2 = 0;            // sum of Y ^ 2
            double minX = Double.MaxValue;
            double maxX = Double.MinValue;

            foreach (var pair in history.AllValue)
            {
                double x = pair.Key.ToOADate();
                sumX += x;
                sumX2 += Math.Pow(x, 2);

                double y = pair.Value;
                sumY += y;
                sumY2 += Math.Pow(y, 2);

                sumXY += x * y;

                minX = Math.Min(minX, x);
                maxX = Math.Max(maxX, x);
            }

            //--- Counting of given values
            int count = history.Count;

            //--- Zero Divide means that y values are all same.
            //--- Linear forecast might fail in this case.
            //--- e.g. 10,10,10,10...
            if (Math.Abs(sumY2 - sumY * sumY / count) < Delta)
            {
                return lastValue;
            }

            //--- Calculate middle x value
            double x0 = sumX / count;

            //--- Calculate middle y value
            double y0 = sumY / count;

            //--- Calculate diffrence from middle of x
            double sumXDiffSquare = 0;

            //--- Calculate diffrence from middle of y
            double sumYDiffSquare = 0;

            foreach (var pair in history.AllValue)
            {
                double x1 = pair.Key.ToOADate();
                double y1 = pair.Value;
                
                sumXDiffSquare += Math.Pow(x1 - x0, 2);
                sumYDiffSquare += Math.Pow(y1 - y0, 2);
            }

            //--- Calculate correlation coefficient r
            double coef = (sumXY - sumX * sumY / count ) / Math.Sqrt( ( sumX2 - sumX * sumX/ count) * ( sumY2 - sumY * sumY / count ) );

            //--- Calculate mean square error
            double msX = Math.Sqrt( sumXDiffSquare / count );
            double msY = Math.Sqrt( sumYDiffSquare / count );

            //--- Calculate slope
            double slope = coef * msY / msX;

            //--- Calculate y intercept
            double yIntercept = y0 - slope * x0;

            TimeSpan timeScale = history.LastDate.Value - history.FirstDate.Value;
            long historyScale = timeScale.Ticks;
            // Tick counts are used for both spans so the ratio below is unitless.
            long futureScale = (future - history.LastDate.Value).Ticks;

            //--- Calculate last point of forecast
            double leftValue = minX * slope + yIntercept;
            double rightValue = maxX * slope + yIntercept;

            // Extends the fitted line past its right end in proportion to the future span. For
            // example left 10, right 20 over 10 days gives 25 five days out. A single-point
            // history makes historyScale zero.
            return rightValue + (rightValue - leftValue) / historyScale * futureScale;
        }
    }
}
