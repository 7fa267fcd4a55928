/*
 * Exercises the dashboard's non-visual helpers directly: the parameter string factory,
 * NumberString ordering, two HTML report templates, NodeFilters selection, CSV export and default
 * file names, PreferUtil saving and restoring, and the exception logger. Most tests build their
 * inputs in memory. The preference, log and CSV name tests also rely on state outside the test:
 * stored preferences, the trace file in the output folder and today's date.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Util;
using Xunit;

namespace Dashboard.Tests
{
    /// <summary>
    /// The dashboard logic beneath its WPF views: the report parameter strings of the e-mail
    /// schedules, the typed number sorting of the lists, the node filters, the CSV export and the
    /// preferences the portlets save and restore.
    /// </summary>
    public class DashboardUtilTests
    {
        [Fact]
        public void ParamStringRoundTripsQuotesBackslashesAndCommas()
        {
            IParamList list = ParamStringFactory.CreateParamList();
            list.Add("NodeNamePattern", "a,b \"c\" d:\\x\\");
            list.Add("LastDays", "7");
            list.Add("Empty", "");

            string text = ParamStringFactory.CreateParamStringGenerator().Generate(list);
            // Inside the quotes backslashes are doubled and double quotes escaped, while the comma
            // needs no escape; the value's final backslash becomes \\ just before the closing
            // quote.
            Assert.Equal("NodeNamePattern=\"a,b \\\"c\\\" d:\\\\x\\\\\", LastDays=\"7\", Empty=\"\"", text);

            IParamList parsed = ParamStringFactory.CreateParamStringParser().Parse(text);
            Assert.Equal(new[] { "NodeNamePattern", "LastDays", "Empty" }, parsed.ParamNames);
            Assert.Equal("a,b \"c\" d:\\x\\", parsed.GetValue("NodeNamePattern", null));
            Assert.Equal("", parsed.GetValue("Empty", null));
            // A name not in the list returns the default passed in.
            Assert.Equal("dflt", parsed.GetValue("TopCount", "dflt"));
        }

        [Fact]
        public void ParamStringParsesHandWrittenForms()
        {
            // The bare flag is skipped rather than stored, the single-quoted value loses its
            // escape, and c= gives an empty string.
            IParamList parsed = ParamStringFactory.CreateParamStringParser().Parse(" a = x y , flag, b='it\\'s', c=");
            Assert.Equal(new[] { "a", "b", "c" }, parsed.ParamNames);
            Assert.Equal("x y", parsed.GetValue("a", null));
            Assert.Equal("it's", parsed.GetValue("b", null));
            Assert.Equal("", parsed.GetValue("c", null));

            IParamList list = ParamStringFactory.CreateParamList();
            list.Add("a", "1");
            // Adding a name twice to a list throws, as a repeated name in parsed text does.
            Assert.Throws<ArgumentException>(() => list.Add("a", "2"));
            Assert.Throws<ArgumentNullException>(() => ParamStringFactory.CreateParamStringParser().Parse(null));
        }

        [Fact]
        public void NumberStringsSortByTheirKind()
        {
            // Only the sign is kept, since CompareTo may return any magnitude.
            Func<string, string, NumberString.NumberType, char, int> compare = (a, b, type, sep) =>
                Math.Sign(new NumberString(a, type, sep).CompareTo(new NumberString(b, type, sep)));

            // Versions compare part by part as numbers: in the last part 10 beats 9, though as
            // text "10" sorts before "9".
            Assert.Equal(1, compare("75555.0.1.10", "75555.0.1.9", NumberString.NumberType.Version, '.'));
            // An IP that is a prefix of a longer one sorts first.
            Assert.Equal(-1, compare("10.0.0.2", "10.0.0.2.1", NumberString.NumberType.IP, '.'));
            Assert.Equal(1, compare("25.00 %", "9.00 %", NumberString.NumberType.Percentage, '\0'));
            // As a percentage N/A sorts below 0.00 %; as an integer n/a compares equal to -1.
            Assert.Equal(-1, compare("N/A", "0.00 %", NumberString.NumberType.Percentage, '\0'));
            Assert.Equal(0, compare("n/a", "-1", NumberString.NumberType.Integer, '\0'));
            Assert.Equal(-1, compare("9", "10", NumberString.NumberType.Integer, '\0'));

            // Comparing different kinds throws, and so does comparing Versions built without a
            // separator.
            Assert.Throws<NumberString.InvalidNumbereTypeException>(() => new NumberString("1").CompareTo(new NumberString("1", NumberString.NumberType.Float)));
            Assert.Throws<NumberString.InvalidNumbereTypeException>(() => new NumberString("1.2", NumberString.NumberType.Version).CompareTo(new NumberString("1.3", NumberString.NumberType.Version)));
        }

        [Fact]
        public void HexNumberStringsSortWithTheirPrefix()
        {
            // 0x0400 sorts above 0xFF, so values are compared rather than text, and a value
            // without the prefix is still read as hex: 9 is below a, which is 10.
            Assert.True(new NumberString("0x0400", NumberString.NumberType.Hex).CompareTo(new NumberString("0xFF", NumberString.NumberType.Hex)) > 0);
            Assert.True(new NumberString("0x9", NumberString.NumberType.Hex).CompareTo(new NumberString("a", NumberString.NumberType.Hex)) < 0);
        }

        [Fact]
        public void UnchangedFileReportPrintsNodeValuesAsText()
        {
            var rows = new DataTable();
            rows.Columns.Add("Node");
            rows.Columns.Add("Volume");
            // Values carrying &, < and > must come out encoded in the cells.
            rows.Rows.Add("R&D <b>", "C:\\a&b");
            var patterns = new DataTable();
            patterns.Columns.Add("Branch");
            patterns.Columns.Add("Pattern");
            patterns.Rows.Add("Sales & Ops", "*.<tmp>");

            string html = new ObmeLix.UI.Dashboard.Dashboard.TopNodesWithLargestUnchangedFileReport.TopNodesWithLargestUnchangedFileReportTemplate
            {
                TopCount = 10,
                DataContext = rows,
                ColumnOrder = new[] { "Node", "Volume" },
                ExcludePatterns = patterns
            }.ToString();
            // Cells and exclude patterns are HTML-encoded: & as &amp;, < and > as &lt; and &gt;.
            Assert.Contains("<td>R&amp;D &lt;b&gt;</td>", html);
            Assert.Contains("<td>C:\\a&amp;b</td>", html);
            Assert.Contains("Sales &amp; Ops", html);
            Assert.Contains("*.&lt;tmp&gt;", html);
        }

        [Fact]
        public void NodeFiltersKeepTriStateSelection()
        {
            // A new filter set has every node and item selected.
            var filters = new NodeFilters<string>();
            Assert.True(filters.IsNodeSelected("srv1"));
            Assert.True(filters.IsItemSelected("srv1", "C:"));
            // The second Add of the same key does not override the first: D: stays unselected, so
            // srv1 and the whole set are mixed and return null.
            filters.Add("srv1", "D:", false);
            filters.Add("srv1", "D:", true);
            Assert.Null(filters.IsNodeSelected("srv1"));
            Assert.Null(filters.IsAllSelected);
            Assert.Equal(new[] { "D:" }, filters.GetUnselectedKeys().Select(pair => pair.Value));

            // Selecting the node clears its unselected items, so all is selected again.
            filters.SelectNode("srv1");
            Assert.True(filters.IsAllSelected);
            // An item can be unselected on a node never added; after srv1 is unselected as a
            // whole, three unselected entries are expected in all.
            filters.UnselectItem("srv2", "E:");
            filters.UnselectNode("srv1");
            Assert.False(filters.IsNodeSelected("srv1"));
            Assert.False(filters.IsAllSelected);
            Assert.Equal(3, filters.GetUnselectedKeys().Count());
        }

        [Fact]
        public void CsvExportFollowsTheViewAndEscapesFields()
        {
            var table = new DataTable();
            table.Columns.Add("Node");
            table.Columns.Add("Size", typeof(int));
            table.Rows.Add("b,2", 5);
            table.Rows.Add("say \"hi\"", 7);
            table.Rows.Add("", 1);
            // Sorted by Size descending, so the CSV is expected in the view's order, not the
            // table's.
            var view = new DataView(table, null, "Size DESC", DataViewRowState.CurrentRows);

            var stream = new MemoryStream();
            // Columns are written in the order given, Size before Node.
            CSVGenerator.Save(stream, view, new[] { "Size", "Node" });
            // Strips a UTF-8 byte order mark if the writer put one first.
            string csv = Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF');
            // Fields with a comma or a quote are quoted with inner quotes doubled, an empty field
            // stays empty, and line ends are normalised before comparing.
            Assert.Equal("Size,Node\r\n7,\"say \"\"hi\"\"\"\r\n5,\"b,2\"\r\n1,\r\n", csv.Replace("\r\n", "\n").Replace("\n", "\r\n"));

            // The default name is the report's name with today's date as MMddyy.
            Assert.Equal("OSReport-" + DateTime.Now.ToString("MMddyy") + ".csv", DefaultCSVNames.GetName(DefaultCSVNames.Report307_OSReport));
        }

        [Fact]
        public void PreferencesSavedByOnePortletRestoreIntoTheNext()
        {
            // Ignored has no [Preference] attribute, so its 3 is not expected back.
            var saved = new PreferencePortlet { LastDays = 14, Pattern = "srv*", Mode = DateViewMode.Week, Ignored = 3 };
            PreferUtil.InitPreference(saved);
            PreferUtil.SavePreference(saved);

            var restored = new PreferencePortlet();
            // A fresh object gets the three marked properties from what was saved, while Ignored
            // stays at 0.
            PreferUtil.InitPreference(restored);
            Assert.Equal(14, restored.LastDays);
            Assert.Equal("srv*", restored.Pattern);
            Assert.Equal(DateViewMode.Week, restored.Mode);
            Assert.Equal(0, restored.Ignored);
        }

        [Fact]
        public void NodeTierPrintShowsNodeCellTextAsText()
        {
            var table = new DataTable();
            table.Columns.Add("Node");
            table.Columns.Add("Application");
            table.Rows.Add("srv<b>1</b>", "SQL & Exchange" + Environment.NewLine + "<Oracle>");

            var template = new ObmeLix.UI.Dashboard.Dashboard.NodeTierReport.NodeTierReportHtmlTemplate();
            // Print mode; node cells are expected encoded, with each line break of the text turned
            // into <br>.
            template.IsPrint = true;
            template.TierLevel = "Tier 1";
            template.NodeCount = 1;
            template.DrillinDataSrc = table;
            template.DrillinColSeq = new[] { "Node", "Application" };
            string html = template.ToString();

            Assert.Contains("srv&lt;b&gt;1&lt;/b&gt;", html);
            // The newline becomes <br> while the text's own angle brackets are encoded, so the raw
            // <Oracle> never appears.
            Assert.Contains("SQL &amp; Exchange<br>&lt;Oracle&gt;", html);
            Assert.DoesNotContain("<Oracle>", html);
        }

        [Fact]
        public void ExceptionLogTracesTheWholeChainEvenWithBraces()
        {
            // Both messages hold braces that string.Format would reject as format items; the log
            // must show outer and inner messages as written.
            var error = new InvalidOperationException("outer {0}", new FormatException("inner {json}"));
            ObmeLix.UI.Dashboard.Common.ExceptionLogger.LogException(error);

            string log;
            // ReadWrite sharing lets the trace file be read while the logger may still hold it
            // open.
            using (var reader = new StreamReader(new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dashboard.Tests.trace.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                log = reader.ReadToEnd();
            }
            Assert.Contains("Dashboard Exception Log", log);
            Assert.Contains("outer {0}", log);
            Assert.Contains("inner {json}", log);
        }
    }

    /// <summary>
    /// Fixture for PreferUtil: three marked properties of int, string and enum type, and one
    /// unmarked int.
    /// </summary>
    public class PreferencePortlet
    {
        [Preference]
        public int LastDays { get; set; }

        [Preference]
        public string Pattern { get; set; }

        [Preference]
        public DateViewMode Mode { get; set; }

        public int Ignored { get; set; }
    }
}
