/*
 * Checks the Algebra library's results on small hand-computable data. Line builds five samples on
 * y = 2x, which the PCA, plot and percentage tests share. The Mahalanobis test uses two series
 * whose covariance is zero. Other tests cover the PCA storage file and XML round trip, outlier
 * cleaning and a settings control on a form that is never shown. Tolerance lets whole arrays of
 * doubles be compared within 1e-6.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using EPO.Framework.Objects;
using Algebra.Collections;
using Algebra.PCA;
using Algebra.Statistics;
using Algebra.WinForms;
using System.Windows.Forms;
using ZedGraph;
using Xunit;

namespace EPOPlugins.Tests
{
    public class AlgebraTests
    {
        /// <summary>
        /// Gives the samples p1 to p5 in group "g", with values (x, 2x) for x = 1 to 5. The
        /// percentage is passed through so each test can choose how much variance the kept
        /// components must hold.
        /// </summary>
        private static PCADataCollection Line(double percentage)
        {
            // y = 2x: all variance lies on the direction (1, 2) / sqrt(5).
            PCADataCollection data = new PCADataCollection { Percentage = percentage, CenterData = true };
            for (int x = 1; x <= 5; x++)
            {
                data.Add(new PCAData("g", "p" + x, new double[] { x, 2 * x }, "m"));
            }
            return data;
        }

        [Fact]
        public void Pca_KeepsTheComponentsHoldingThePercentage_WithTheSamplesScores()
        {
            PCACalculationResult result = PCACalculationResult.Calculate(Line(99));
            PCACalculationResult all = PCACalculationResult.CalculateAll(Line(99));

            // Only one dimension should be kept, since the line has no variance off its direction.
            Assert.Equal(100, result.Dimensions.Single().EigenValue, 6);
            // The centred points are (-2,-4), (-1,-2), (0,0), (1,2) and (2,4). Projected on
            // (1,2)/√5, (-2,-4) gives -10/√5 = -√20 and (-1,-2) gives -√5. Abs removes the
            // component's sign, which can come out either way.
            double[] scores = result.Components.OrderBy(c => c.Label).Select(c => Math.Abs(c.Values.Single())).ToArray();
            Assert.Equal(new[] { Math.Sqrt(20), Math.Sqrt(5), 0, Math.Sqrt(5), Math.Sqrt(20) }, scores, new Tolerance());
            // CalculateAll keeps every component, and the second one must score every sample 0.
            Assert.All(all.Components, c => Assert.Equal(0, c.Values[1], 6));
        }

        [Fact]
        public void MahalanobisDistance_CountsStandardDeviationsAlongUncorrelatedAxes()
        {
            NumberCollection x = new NumberCollection(new double[] { 1, 2, 3, 4, 5 });
            NumberCollection y = new NumberCollection(new double[] { 2, 1, 0, 1, 2 });

            // x has mean 3 and y has mean 1.2. The products of their deviations sum to -1.6 + 0.2
            // + 0 - 0.2 + 1.6 = 0, so the axes are uncorrelated. One standard deviation along x is
            // distance 1, and one along each axis is √(1 + 1) = √2.
            Assert.Equal(1, MahalanobilisDistance.Calculate(new[] { x, y }, new[] { x.Avg + x.Std, y.Avg }), 6);
            Assert.Equal(Math.Sqrt(2), MahalanobilisDistance.Calculate(new[] { x, y }, new[] { x.Avg - x.Std, y.Avg + y.Std }), 6);
        }

        [Fact]
        public void PcaPlot_DrawsOneCurveOfScoresPerGroup_AndTheEigenvalues()
        {
            PCADataCollection data = Line(99);
            // The extra off-line sample in group "h" gives two curves and six points in all, five
            // of them from Line.
            data.Add(new PCAData("h", "q", new double[] { 3, 7 }, "m"));
            using (PCAPlot plot = new PCAPlot(new PCACollectionControlSettings { Centered = true }, data))
            {
                plot.Show();
                // Collects the ZedGraph controls among the plot's children and grandchildren. The
                // test takes the first as the score graph and the second as the eigenvalue graph,
                // which has one point per dimension.
                ZedGraphControl[] graphs = plot.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Concat(new[] { c })).OfType<ZedGraphControl>().ToArray();

                Assert.Equal(new[] { "g", "h" }, graphs[0].GraphPane.CurveList.Select(c => c.Label.Text).OrderBy(l => l));
                Assert.Equal(6, graphs[0].GraphPane.CurveList.Sum(c => c.Points.Count));
                Assert.Equal(data.Result.Dimensions.Length, graphs[1].GraphPane.CurveList.Single().Points.Count);
            }
        }

        [Fact]
        public void PcaStorage_SavedAndLoaded_GivesTheSamplesBack_AndDictionariesReadBack()
        {
            PCADataCollection data = new PCADataCollection();
            data.Add(new PCAData("g", "a", new double[] { 1, 2 }, "m"));
            data.Add(new PCAData("g", "b", new double[] { 3, 5 }, "m"));
            string file = Path.GetTempFileName();
            new PCAStorage(new PCACollectionControlSettings { Scaled = true }, data).Save(file);

            PCAStorage loaded = PCAStorage.Load(file);
            File.Delete(file);
            Assert.True(loaded.Settings.Scaled);
            // Each label and its values must come back in order from the saved file.
            Assert.Equal(new[] { "a:1,2", "b:3,5" }, loaded.Data.Select(d => d.Label + ":" + string.Join(",", d.Values)));
            Assert.Equal(2, loaded.Data.Clone().Count);

            // as the migrate steps hand their key names on (MigrateInformation's Save and Load)
            Dictionary<Guid, string> keys = new Dictionary<Guid, string> { { Guid.NewGuid(), "x" } };
            XmlDocument written = new XmlDocument();
            written.LoadXml(XmlExporter.ExportToXmlString("keys", keys));
            // The dictionary is written to XML and rebuilt by type, and xUnit compares the two
            // entry by entry.
            Assert.Equal(keys, (Dictionary<Guid, string>)XmlBuilder.BuildFromXml(typeof(Dictionary<Guid, string>), written["keys"]));
        }

        [Fact]
        public void CleanedCollection_OfEqualValues_HasNoOutliers()
        {
            // Every value is 5, so the spread is zero. The test expects all four values to be kept
            // and none flagged, so a zero spread must not make every value an outlier.
            CleanedNumberCollection cleaned = new CleanedNumberCollection(new NumberCollection(new double[] { 5, 5, 5, 5 }), 2);

            Assert.Equal(4, cleaned.Cleaned.Count);
            Assert.Equal(0, cleaned.Outliers.Count);
        }

        [Fact]
        public void PcaCollectionControl_OnAHiddenForm_KeepsTheSensorItsSettingsSelect()
        {
            // A form that is never shown gives the control a parent window.
            using (Form hidden = new Form())
            {
                PCACollectionControl control = new PCACollectionControl();
                hidden.Controls.Add(control);
                // Turns S1 off and then back on; the last value set must be the one that stays.
                control.Settings.S1 = false;
                control.Settings.S1 = true;

                Assert.True(control.Settings.S1);
            }
        }

        /// <summary>
        /// Compares doubles within 1e-6. GetHashCode returns a constant so that values counted as
        /// equal by Equals also hash alike.
        /// </summary>
        private class Tolerance : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double a, double b)
            {
                return Math.Abs(a - b) < 1e-6;
            }

            public int GetHashCode(double d)
            {
                return 0;
            }
        }
    }
}
