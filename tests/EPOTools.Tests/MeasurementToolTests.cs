/*
 * Tests the measurement tool's commands by running them in-process through ToolRunner and checking
 * exit codes, captured console output and the files each command writes. Each test first writes a
 * small XML measurement file with MeasurementFile, then chains commands so that each one reads
 * what the one before it wrote: conversion between XML, binary and CSV, archive building and
 * extraction, index building, and data-key rewriting. Because the tool instance is new on every
 * call, files are the only state passed between steps. ChangeDataKey always writes to "outdit" in
 * the current folder, so those tests read that file back and delete it.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using static EPOTools.Tests.ToolRunner;

namespace EPOTools.Tests
{
    public class MeasurementToolTests
    {
        /// <summary>
        /// Writes two measurements that share one key and one day of March 2025: a value
        /// measurement (12.5 at 10:00) and a status measurement (Warning at 10:05). The status
        /// message contains a comma and double quotes, so CSV output has to quote it. The file path
        /// is returned.
        /// </summary>
        private static string MeasurementFile(string dir, string name, string day, string key)
        {
            string file = Path.Combine(dir, name);
            File.WriteAllText(file,
                "<Measurements>" +
                "<item type='EPO.Framework-ValueMeasurement'><TimeStamp>2025-03-" + day + "T10:00:00</TimeStamp><CompleteDataKey>" + key + "</CompleteDataKey><Value>12.5</Value></item>" +
                "<item type='EPO.Framework-StatusMeasurement'><TimeStamp>2025-03-" + day + "T10:05:00</TimeStamp><CompleteDataKey>" + key + "</CompleteDataKey><Status>Warning</Status><Message>slow, \"really\"</Message></item>" +
                "</Measurements>");
            return file;
        }

        private static int Tool(out string output, params string[] args)
        {
            // A new MeasurementTool on every call, so no state carries from one command to the
            // next except the files on disk.
            return Run(new MeasurementTool.MeasurementTool(), out output, args);
        }

        [Fact]
        public void ConversionsKeepTheMeasurements()
        {
            string dir = NewFolder();
            string src = MeasurementFile(dir, "a.edf", "07", "srv1/Ping");
            string output;

            Assert.Equal(0, Tool(out output, "ToBinary", src, Path.Combine(dir, "b.edf")));
            // The binary form is recognised by its first four ASCII bytes, "EDFB".
            Assert.Equal("EDFB", Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(dir, "b.edf")), 0, 4));
            Assert.Equal(0, Tool(out output, "ToXml", Path.Combine(dir, "b.edf"), Path.Combine(dir, "c.edf")));
            Assert.Equal(0, Tool(out output, "ToCsv", Path.Combine(dir, "c.edf"), Path.Combine(dir, "c.csv")));
            // Both measurements survive XML to binary to XML to CSV. Columns a measurement lacks
            // stay empty, and the message is wrapped in quotes with each inner quote doubled:
            // slow, "really" becomes "slow, ""really""".
            Assert.Equal(new[] {
                "TimeStamp,Type,DataKey,Value,Status,Message",
                "2025-03-07T10:00:00,EPO.Framework-ValueMeasurement,srv1/Ping,12.5,,",
                "2025-03-07T10:05:00,EPO.Framework-StatusMeasurement,srv1/Ping,,Warning,\"slow, \"\"really\"\"\"" }, File.ReadAllLines(Path.Combine(dir, "c.csv")));

            // Summary reads the binary file directly and prints a count for each measurement type.
            Assert.Equal(0, Tool(out output, "Summary", Path.Combine(dir, "b.edf")));
            Assert.Contains("EPO.Framework-StatusMeasurement: 1", output);
        }

        [Fact]
        public void ArchiveKeepsTheLastFileOfAKeyAndDayAndExtractsIntoMonthIndexes()
        {
            string dir = NewFolder();
            string ping = MeasurementFile(dir, "ping.edf", "07", "srv1/Ping");
            string disk = MeasurementFile(dir, "disk.edf", "08", "srv2/Disk");
            string archive = Path.Combine(dir, "a.eda");
            string output;

            Assert.Equal(0, Tool(out output, "BuildArchive", ping, archive));
            Assert.Equal(0, Tool(out output, "BuildArchive", disk, archive));
            // Adding ping's file a second time replaces the entry for the same key and day. That
            // leaves ping's second entry and disk's entry current (2) and ping's first entry
            // obsolete (1).
            Assert.Equal(0, Tool(out output, "BuildArchive", ping, archive));
            Assert.Contains("2 current entries", output);
            Assert.Contains("1 obsolete entries", output);

            string data = Path.Combine(dir, "data");
            Assert.Equal(0, Tool(out output, "ExtractArchive", archive, data));
            // Extraction writes one folder per month holding a Data.edi index. The index is
            // deleted so that BuildIndex has to rebuild it from the day files; it finds both keys.
            string index = Path.Combine(data, "2025-03", "Data.edi");
            File.Delete(index);
            Assert.Equal(0, Tool(out output, "BuildIndex", index));
            Assert.Contains("2 data keys found", output);

            // the key regex and the day list pick the day files: only ping's day 7 is left
            Assert.Equal(0, Tool(out output, "ToXml", index, "PING|disk", "3-5,9,7", Path.Combine(dir, "sel.edf")));
            // The list 3-5,9,7 names days 3, 4, 5, 9 and 7, so disk's day-8 file is outside it.
            string selected = File.ReadAllText(Path.Combine(dir, "sel.edf"));
            Assert.Contains("srv1/Ping", selected);
            Assert.DoesNotContain("srv2/Disk", selected);
        }

        [Fact]
        public void ChangeDataKey_WritesTheMeasurementsWithTheChangedKeys()
        {
            string src = MeasurementFile(NewFolder(), "a.edf", "07", "srv1/Ping");
            string output;

            // the tool writes to "outdit" in the current folder
            Assert.Equal(0, Tool(out output, "ChangeDataKey", src, "srv1", "host9"));
            // "outdit" is relative, so it is read from the current working directory and deleted
            // at once, before the assert, so no later test sees it. Both measurements had
            // srv1/Ping, so both come back as host9/Ping.
            string[] keys = new EPO.Framework.Probes.Storage.FileMeasurementReader("outdit").Read().Select(m => m.CompleteDataKey).ToArray();
            File.Delete("outdit");
            Assert.Equal(new[] { "host9/Ping", "host9/Ping" }, keys);
        }

        [Fact]
        public void ChangeDataKey_OverAMonthIndexWritesEveryDayFile()
        {
            string dir = NewFolder();
            string archive = Path.Combine(dir, "a.eda");
            string output;
            Assert.Equal(0, Tool(out output, "BuildArchive", MeasurementFile(dir, "ping.edf", "07", "srv1/Ping"), archive));
            Assert.Equal(0, Tool(out output, "BuildArchive", MeasurementFile(dir, "disk.edf", "08", "srv2/Disk"), archive));
            string data = Path.Combine(dir, "data");
            Assert.Equal(0, Tool(out output, "ExtractArchive", archive, data));

            // Given a month index instead of a file, the command rewrites the measurements of both
            // day files (days 7 and 8) into the one outdit file.
            Assert.Equal(0, Tool(out output, "ChangeDataKey", Path.Combine(data, "2025-03", "Data.edi"), "srv", "*", "srv", "host"));
            // Distinct and OrderBy because each day file yields its key twice and the order of the
            // files is not asserted.
            string[] keys = new EPO.Framework.Probes.Storage.FileMeasurementReader("outdit").Read().Select(m => m.CompleteDataKey).Distinct().OrderBy(k => k).ToArray();
            File.Delete("outdit");
            Directory.Delete(dir, true);
            Assert.Equal(new[] { "host1/Ping", "host2/Disk" }, keys);
        }

        [Fact]
        public void MissingFilesAndArgumentsEndWithOne()
        {
            string dir = NewFolder();
            string output;
            // A missing source gives exit code 1 and a message, and no destination file is
            // created.
            Assert.Equal(1, Tool(out output, "ToXml", Path.Combine(dir, "none.edf"), Path.Combine(dir, "x.edf")));
            Assert.Contains("Source file does not exist", output);
            Assert.False(File.Exists(Path.Combine(dir, "x.edf")));

            // ToBinary given only a source, without a destination, prints the usage text and also
            // ends with 1.
            Assert.Equal(1, Tool(out output, "ToBinary", Path.Combine(dir, "none.edf")));
            Assert.Contains("Usage:", output);
        }
    }
}
