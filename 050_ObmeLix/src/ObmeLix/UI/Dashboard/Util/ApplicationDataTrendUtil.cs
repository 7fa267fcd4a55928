/*
 * Builds per-application-type data-size series for a trend chart, picks history and forecast line
 * colors, and formats drill-in titles and detail rows. FillBuffers turns each record's megabytes
 * into gigabytes rounded to two decimals and stores them in a buffer for that record's type. When
 * the input holds more than one type, it also accumulates every record into a Total buffer. It
 * then passes every buffer to SetForecaster, which attaches the shared forecaster only when the
 * buffer passes validation and its last date reaches the interval end. The color table is filled
 * once by the static constructor, and the brush getters read it, falling back to the Total colors.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    public static class ApplicationDataTrendUtil
    {
        #region trend line color
        /// <summary>
        /// Key is the history-line color and Value is the forecast-line color. The Total entry must
        /// always exist, because both brush getters index it directly as their fallback.
        /// </summary>
        private static readonly Dictionary<ApplicationType, KeyValuePair<System.Windows.Media.Color, System.Windows.Media.Color>> _appTrendLineColors
            = new Dictionary<ApplicationType, KeyValuePair<System.Windows.Media.Color, System.Windows.Media.Color>>();
        #endregion

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each type can be added only once here. A
        /// throw would fail the type initializer, and every later use of the class would then fail.
        /// </summary>
        static ApplicationDataTrendUtil()
        {
            // total line
            _appTrendLineColors.Add(ApplicationType.Total,
                new KeyValuePair<System.Windows.Media.Color, System.Windows.Media.Color>(System.Windows.Media.Color.FromRgb(241, 112, 34), System.Windows.Media.Color.FromRgb(253, 184, 19)));

            // service line
            _appTrendLineColors.Add(ApplicationType.Service,
                new KeyValuePair<System.Windows.Media.Color, System.Windows.Media.Color>(System.Windows.Media.Color.FromRgb(25, 78, 132), System.Windows.Media.Color.FromRgb(76, 136, 190)));

            // application line
            _appTrendLineColors.Add(ApplicationType.Application,
                new KeyValuePair<System.Windows.Media.Color, System.Windows.Media.Color>(System.Windows.Media.Color.FromRgb(117, 113, 22), System.Windows.Media.Color.FromRgb(174, 188, 33)));

            // db line
            _appTrendLineColors.Add(ApplicationType.Database,
                new KeyValuePair<System.Windows.Media.Color, System.Windows.Media.Color>(System.Windows.Media.Color.FromRgb(185, 106, 154), System.Windows.Media.Color.FromRgb(216, 137, 184)));

            // bes line
            _appTrendLineColors.Add(ApplicationType.BackupExecStore,
                new KeyValuePair<System.Windows.Media.Color, System.Windows.Media.Color>(System.Windows.Media.Color.FromRgb(147, 34, 22), System.Windows.Media.Color.FromRgb(172, 85, 42)));

            // sql line
            _appTrendLineColors.Add(ApplicationType.MsSql,
                new KeyValuePair<System.Windows.Media.Color, System.Windows.Media.Color>(System.Windows.Media.Color.FromRgb(149, 0, 179), System.Windows.Media.Color.FromRgb(205, 141, 218)));

            // ex line
            _appTrendLineColors.Add(ApplicationType.MsExchange,
                new KeyValuePair<System.Windows.Media.Color, System.Windows.Media.Color>(System.Windows.Media.Color.FromRgb(75, 145, 58), System.Windows.Media.Color.FromRgb(131, 173, 120)));

            // osdp line
            _appTrendLineColors.Add(ApplicationType.OracleDataProtection,
                new KeyValuePair<System.Windows.Media.Color, System.Windows.Media.Color>(System.Windows.Media.Color.FromRgb(94, 28, 54), System.Windows.Media.Color.FromRgb(184, 87, 132)));

            // sp line
            _appTrendLineColors.Add(ApplicationType.SharePoint,
                new KeyValuePair<System.Windows.Media.Color, System.Windows.Media.Color>(System.Windows.Media.Color.FromRgb(86, 106, 115), System.Windows.Media.Color.FromRgb(136, 172, 188)));

            // od line
            _appTrendLineColors.Add(ApplicationType.OracleDatabase,
                new KeyValuePair<System.Windows.Media.Color, System.Windows.Media.Color>(System.Windows.Media.Color.FromRgb(46, 0, 143), System.Windows.Media.Color.FromRgb(194, 176, 229)));

            // asr line
            _appTrendLineColors.Add(ApplicationType.ASR,
                new KeyValuePair<System.Windows.Media.Color, System.Windows.Media.Color>(System.Windows.Media.Color.FromRgb(0, 62, 109), System.Windows.Media.Color.FromRgb(104, 164, 197)));
        }

        #region LineBrush

        /// <summary>
        /// get history trend line color 
        /// </summary>
        public static System.Windows.Media.Brush GetLineHistoryFill(ApplicationType type)
        {
            // A type with no entry here, for example one added to ApplicationType without a color,
            // gets Total's history color. Each call builds a new brush.
            if (_appTrendLineColors.ContainsKey(type))
            {
                KeyValuePair<System.Windows.Media.Color, System.Windows.Media.Color> color = _appTrendLineColors[type];
                return new System.Windows.Media.SolidColorBrush(color.Key);
            }

            return new System.Windows.Media.SolidColorBrush(_appTrendLineColors[ApplicationType.Total].Key);
        }

        /// <summary>
        /// get forecast trend color
        /// </summary>
        public static System.Windows.Media.Brush GetLineForecastFill(ApplicationType type)
        {
            // This mirrors GetLineHistoryFill but reads the pair's Value, the lighter forecast
            // color. Unknown types fall back to Total's forecast color.
            if (_appTrendLineColors.ContainsKey(type))
            {
                KeyValuePair<System.Windows.Media.Color, System.Windows.Media.Color> color = _appTrendLineColors[type];
                return new System.Windows.Media.SolidColorBrush(color.Value);
            }

            return new System.Windows.Media.SolidColorBrush(_appTrendLineColors[ApplicationType.Total].Value);
        }

        /// <summary>
        /// get  selected history trend line color 
        /// </summary>
        public static System.Windows.Media.Brush SelectedLineHistoryFill
        {
            get
            {
                return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
            }
        }

        /// <summary>
        /// selected forecast trend color
        /// </summary>
        public static System.Windows.Media.Brush SelectedLineForecastFill
        {
            get
            {
                return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Tomato);
            }
        }
        #endregion

        #region fill buffer

        /// <summary>
        /// fill buffers from dashboard web service data
        /// </summary>
        /// <param name="data">dashboard web service data</param>
        /// <param name="end">the trend interval end date time</param>
        /// <returns>application type and buffer dictionary</returns>
        public static Dictionary<ApplicationType, IHistoryDataBuffer> FillBuffers(ApplicationData[] data, DateTime end)
        {
            Dictionary<ApplicationType, IHistoryDataBuffer> buffers = new Dictionary<ApplicationType, IHistoryDataBuffer>();

            // Null or empty input yields an empty dictionary rather than null, so callers can
            // enumerate the result without a check.
            if (data == null || data.Length == 0)
            {
                return buffers;
            }

            // Total is created only when at least two distinct types appear. For example, Service
            // and Database records give three buffers (Total, Service, Database), while records
            // that are all Database give a single Database buffer and no Total.
            if (data.Select(item => item.ApplicationType).Distinct().Count() > 1)      // if having more than one type, add Total type
            {
                buffers.Add(ApplicationType.Total, new HistoryDataBuffer());
            }

            foreach (ApplicationData item in data)
            {
                if (!buffers.ContainsKey(item.ApplicationType))
                {
                    buffers.Add(item.ApplicationType, new HistoryDataBuffer());
                }

                // For example, 1536 MB becomes 1536 / 1024 = 1.5 and is stored as 1.50 GB. Because
                // rounding happens before the sums, Total is built from the already-rounded
                // per-record values.
                double size = DataSizeUtil.MbToPrecisionGb(item.SizeInMb);
                // The per-type buffer is written with the Replace option and the Total buffer with
                // the Add option. Each record goes to its own type's buffer first, then to Total.
                buffers[item.ApplicationType].Add(item.Time, size, HistoryDataBufferAddOptions.Replace);

                if (buffers.ContainsKey(ApplicationType.Total))
                {
                    buffers[ApplicationType.Total].Add(item.Time, size, HistoryDataBufferAddOptions.Add);
                }
            }

            // Passing DateTime.MinValue as end skips the forecasting step entirely, so
            // SetForecaster is never called on these buffers.
            if (end != DateTime.MinValue)
            {
                // A single forecaster instance is fetched once and shared by every buffer in the
                // loop, Total included.
                IForecaster forecaster = ForecasterFactory.CommonForecaster;

                foreach (KeyValuePair<ApplicationType, IHistoryDataBuffer> item in buffers)
                {
                    SetForecaster(forecaster, item.Value, end);
                }
            }

            return buffers;
        }
        #endregion

        #region drill in

        /// <summary>
        /// get drill in title
        /// </summary>
        /// <param name="time">drill in time</param>
        /// <param name="details">detail array which been drilled in</param>
        /// <param name="type">application type which been drilled in</param>
        public static string GetDrillinTitle(DateTime time, ApplicationDetails[] details, ApplicationType type)
        {
            // A null details array leaves the total at 0. Each size is rounded to two decimals
            // before summing, and the sum is rounded again by Precision when it is formatted.
            double total = 0;

            if (details != null)
            {
                total = details.Sum(item => DataSizeUtil.MbToPrecisionGb(item.SizeInMb));
            }

            // The format receives, in order, the tooltip form of the time, the type's display name
            // and the rounded total in GB.
            return string.Format(WPFDashboard.AppDataTrend_DrillinTitleFormat,
                                 DateTimeUtil.ToToolTipString(time),
                                 ApplicationUtil.TypeToString(type),
                                 DataSizeUtil.Precision(total));
        }

        /// <summary>
        /// convert dashboard web service data to UI data
        /// </summary>
        /// <param name="details">array which need to convert</param>
        public static IEnumerable<UiAppDetail> GetUiDetails(ApplicationDetails[] details)
        {
            if (details == null || details.Length == 0)
            {
                // Null or empty input returns null, not an empty sequence, so callers must check
                // for null. Otherwise the result is a lazy Select, so new UiAppDetail rows are
                // built each time it is enumerated.
                return null;
            }

            return details.Select(data => new UiAppDetail
            {
                BranchID = data.BranchID,
                BranchName = data.BranchName,
                NodeName = data.NodeName,
                Application = ApplicationUtil.GetDisplayName(data),
                SizeInGB = DataSizeUtil.MbToPrecisionGb(data.SizeInMb),
                OriginalData = data
            });
        }
        #endregion

        /// <summary>
        /// determine forecast valid or set invalid
        /// </summary>
        public static void SetForecaster(IForecaster forecaster, IHistoryDataBuffer buffer, DateTime end)
        {
            // A null buffer is ignored. A null forecaster actively clears any forecaster already
            // attached to the buffer.
            if (buffer == null)
            {
                return;
            }

            if (forecaster == null)
            {
                buffer.Forecaster = null;
                return;
            }

            // If validation fails or the last date falls before end, the buffer's current
            // Forecaster is left as it was rather than cleared. For example, with end on the 5th,
            // a last date of the 10th attaches the forecaster and a last date of the 1st does not.
            if (forecaster.IsValidBuffer(buffer))
            {
                if (buffer.LastDate.Value >= end)
                {
                    buffer.Forecaster = forecaster;
                }
            }
        }
    }
}
