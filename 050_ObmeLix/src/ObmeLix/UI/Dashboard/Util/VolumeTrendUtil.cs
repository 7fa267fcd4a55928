/*
 * Splits volume trend samples into used-space and free-space history buffers in gigabytes, and
 * attaches a forecaster when an end time is given.
 */
using System;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Util
{
    public static class VolumeTrendUtil
    {
        public static void FillBuffers(VolumeTrendData[] set, DateTime end, out IHistoryDataBuffer usedBuffer, out IHistoryDataBuffer freeBuffer)
        {
            // Both buffers are created before the input check, so callers always get non-null,
            // possibly empty buffers.
            usedBuffer = new HistoryDataBuffer();
            freeBuffer = new HistoryDataBuffer();
            if ((set == null) || (set.Length == 0))
            {
                return;
            }
			double usedGb;
			double freeGb;
            foreach (VolumeTrendData trendData in set)
            {
                usedGb = DataSizeUtil.ByteToPrecisionGb(trendData.UsedSpaceInByte);
                freeGb = DataSizeUtil.ByteToPrecisionGb(trendData.VolumeSizeInByte - trendData.UsedSpaceInByte);
                // Replace keeps the last sample when two share a time.
                usedBuffer.Add(trendData.Time, usedGb, HistoryDataBufferAddOptions.Replace);
                freeBuffer.Add(trendData.Time, freeGb, HistoryDataBufferAddOptions.Replace);
            }
			{
				IForecaster forecaster;
				// DateTime.MinValue as end skips the forecaster; otherwise one instance is handed
				// to both buffers with the same end.
				if (end != DateTime.MinValue)
				{
					forecaster = ForecasterFactory.CommonForecaster;
					ApplicationDataTrendUtil.SetForecaster(forecaster, usedBuffer, end);
					ApplicationDataTrendUtil.SetForecaster(forecaster, freeBuffer, end);
				}
			}
        }
    }
}
