/*
 * Builds a report comparing the tape capacity needed with and without deduplication for each
 * retention group. It reads tape cost, tape capacity and saving-rate parameters, turns each
 * media-info record into one column-chart row, and draws the chart to chart.png. It then writes an
 * HTML page with the parameter line, the media and cost totals, and the chart image into the same
 * destFolder.
 */
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Media;
using ObmeLix.UI.Dashboard.Resource;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_V
{
    class Report208_DedupePromotionReport : DefaultReport
    {
        protected override string GetReportName()
        {
            return WPFDashboard.DedupePromotionReport_Title;
        }

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            double tapeCost = Convert.ToDouble(paramList.GetValue("TapeCost", "100"));
            double tapeCapacity = Convert.ToDouble(paramList.GetValue("TapeCapacity", "100"));
            // The percentage becomes a fraction here: 50 becomes 0.5, which the summary line later
            // prints back as 50% through the % format.
            double dedupeSavingRate = Convert.ToDouble(paramList.GetValue("DedupeSavingRate", "50")) / 100;

            DedupePromotionNode[] mediasInfoDataArray = null;
            try
            {
                mediasInfoDataArray = dbService.GetMediaInfo();
            }
            catch
            {
                // Any failure of the query, whatever its type, surfaces as DBErrorException, and
                // the original exception is not kept.
                throw new DBErrorException();
            }

            List<ChartSeries> chartSeriesList = new List<ChartSeries>(2);
            chartSeriesList.Add(new ChartSeries(WPFDashboard.DedupePromotion_NoDedupe, Brushes.Purple));
            chartSeriesList.Add(new ChartSeries(WPFDashboard.DedupePromotion_Deduped, Brushes.Chartreuse));

            DataTable chartData = new DataTable();
            chartData.Columns.Add("Label", typeof(string));
            // The Label column comes first and the series columns follow in list order, and
            // Rows.Add below must supply values in that order.
            for (int i = 0; i < chartSeriesList.Count; i++)
            {
                chartData.Columns.Add(chartSeriesList[i].Name, typeof(double));
            }
            int totalMedia = 0;
            foreach (DedupePromotionNode mediaInfo in mediasInfoDataArray)
            {
                double noDedupe = mediaInfo.MediaCount * tapeCapacity;
                // Formatting to two decimals and parsing back rounds the value; for example, 3
                // media at capacity 100 with a 0.5 rate give noDedupe 300 and deduped 300 / 0.5 =
                // 600.00.
                double deduped = Convert.ToDouble(string.Format("{0:0.00}", noDedupe / (1 - dedupeSavingRate)));
                chartData.Rows.Add(mediaInfo.Retention, noDedupe, deduped);
                totalMedia += mediaInfo.MediaCount;
            }

            ChartGenerator chartGenerator = new ChartGenerator();
            chartGenerator.ChartType = ChartType.Column;
            chartGenerator.Series = chartSeriesList;
            chartGenerator.Data = chartData;
            chartGenerator.VerticalAxisLabel = WPFDashboard.DedupePromotion_MaxCapacity;
            chartGenerator.HorizontalAxisLabel = WPFDashboard.DedupePromotion_RetentionDays;
            chartGenerator.GenrateToFile(destFolder + "\\chart.png");

            HtmlGenerator generator = new HtmlGenerator();
            generator.ReportName = GetReportName();
            generator.ReportTime = DateTime.Now;
            generator.ReportDescription = WPFDashboard.DedupePromotionReport_Desc;
            StringBuilder strBuilder = new StringBuilder(string.Empty);


            strBuilder.Append(WPFDashboard.DedupePromotion_TapeCost + tapeCost).Append("    ");
            strBuilder.Append(WPFDashboard.DedupePromotion_TapeCapacity + tapeCapacity).Append("    ");
            strBuilder.AppendFormat(WPFDashboard.DedupePromotion_DedupeSaving +"{0:0.##%}", dedupeSavingRate);

            generator.Contents.Add(generator.GeneratePlainTextContent(strBuilder.ToString()));

            StringBuilder text = new StringBuilder(string.Empty);
            text.Append(WPFDashboard.DedupePromotion_TotalMedia + ":" + totalMedia).Append("    ");
            // Total cost is tape cost times the media count summed over all records, for example
            // 100 × 3 = 300.
            text.AppendFormat(WPFDashboard.DedupePromotion_TotalCost + ":{0:0.##}", tapeCost * totalMedia);
            generator.Contents.Add(generator.GeneratePlainTextContent(text.ToString()));
            // The image is referenced by the bare name chart.png, which resolves only because the
            // chart was written into the same destFolder as the main file.
            generator.Contents.Add(generator.GenerateImageContent("chart.png"));
            generator.GenrateToFile(destFolder + "\\" + mainFilename);
        }   
    }
}
