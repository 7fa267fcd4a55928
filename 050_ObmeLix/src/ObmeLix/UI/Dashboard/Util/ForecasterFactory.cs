/*
 * Builds forecasters for the dashboard's trend buffers, either by requested type or as a default
 * square-difference linear one.
 */
using System;

namespace ObmeLix.UI.Dashboard.Util
{
    public static class ForecasterFactory
    {
        public static IForecaster Create(ForecasterType type)
        {
            switch (type)
            {
                case ForecasterType.StartToEndLinear:
                    return new AverageGrowthForecaster();
                case ForecasterType.SquareDiffLinear:
                    return new SquareDiffLinearForecaster();
                default:
                    // Any type other than the two listed fails here rather than returning null.
                    throw new ArgumentException("Unsupported forecaster type");
            }
        }

        public static IForecaster CommonForecaster
        {
            get
            {
                // Each read creates a new instance.
                return new SquareDiffLinearForecaster();
            }
        }
    }
}
