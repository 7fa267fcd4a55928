/*
 * Tests how HistoryDataBuffer returns stored values and forecasts dates after its last point,
 * using two forecaster types, and checks that PrintTemplateUtil HTML-escapes a group caption. All
 * three tests share one three-point series built by Series.
 */
using System;
using ObmeLix.UI.Dashboard.Util;
using Xunit;

namespace ObmeLixShared.Tests
{
    public class ForecastTests
    {
        private static readonly DateTime Day0 = new DateTime(2020, 1, 1);

        private static HistoryDataBuffer Series()
        {
            var buffer = new HistoryDataBuffer();
            // Replace and Add store day 0 = 100 and day 5 = 200. Sum then adds 30 to the 100
            // already at day 10, giving 130.
            buffer.Add(Day0, 100, HistoryDataBufferAddOptions.Replace);
            buffer.Add(Day0.AddDays(5), 200, HistoryDataBufferAddOptions.Add);
            buffer.Add(Day0.AddDays(10), 100, HistoryDataBufferAddOptions.Add);
            buffer.Add(Day0.AddDays(10), 30, HistoryDataBufferAddOptions.Sum);
            return buffer;
        }

        [Fact]
        public void BufferForecastsPastItsLastDateWithTheLeastSquaresLine()
        {
            HistoryDataBuffer buffer = Series();
            buffer.Forecaster = ForecasterFactory.CommonForecaster;

            // Asks for days 0 to 20 in 5-day steps. Days 0, 5 and 10 are stored; days 15 and 20
            // come from the forecaster.
            var values = buffer.GetValue(Day0, Day0.AddDays(20), TimeSpan.FromDays(5));

            Assert.Equal(new[] { 100.0, 200.0, 130.0 }, new[] { values[Day0], values[Day0.AddDays(5)], values[Day0.AddDays(10)] });
            // Least squares over (0,100), (5,200) and (10,130): the means are x 5 and y 143.333,
            // and the slope is (216.667 - 66.667) / 50 = 3 per day. Day 15 is 143.333 + 30 =
            // 173.333 and day 20 is 188.333.
            Assert.Equal(173.333, values[Day0.AddDays(15)], 3);
            Assert.Equal(188.333, values[Day0.AddDays(20)], 3);
        }

        [Fact]
        public void StartToEndForecasterUsesOnlyTheFirstAndLastPoints()
        {
            HistoryDataBuffer buffer = Series();
            IForecaster forecaster = ForecasterFactory.Create(ForecasterType.StartToEndLinear);

            // At day 10, the last stored date, CanForecast answers false.
            Assert.False(forecaster.CanForecast(buffer, Day0.AddDays(10)));
            // The line through the first point (0,100) and the last (10,130) rises 3 per day, so
            // day 15 is 145. The 200 at day 5 is ignored.
            Assert.Equal(145.0, forecaster.Forecast(buffer, Day0.AddDays(15)), 6);
        }

        [Fact]
        public void GroupDataTableEscapesTheGroupCaption()
        {
            var table = new System.Data.DataTable();
            table.Columns.Add("Node");
            table.Rows.Add("R&D <lab>");

            string html = PrintTemplateUtil.GetGroupDataTable(table, "Node");

            // &, < and > become entities in the caption cell, which spans the table's single
            // column and ends with the group's row count, 1.
            Assert.Contains("<td colspan=\"1\">ListView_GroupTextFormat R&amp;D &lt;lab&gt; 1</td>", html);
        }
    }
}
