/*
 * Writes tabular data as comma-separated text. Each Save overload writes one header line and then
 * one line per row, from a DataTable, several tables, a DataView with chosen column names,
 * explicit columns and rows, any sequence of objects, or named groups of rows. Header and cell
 * text go through EscapeToCSV in every overload except the grouped one. Overloads taking a Stream
 * wrap it in a new UTF-8 StreamWriter that is never disposed, so the caller keeps ownership of the
 * stream. GetCSVStreamWriter gets a file from a save dialog and returns a writer for it, or null,
 * for use with the StreamWriter overloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    public static class CSVGenerator
    {
        /// <summary>
        /// Writer handed out by GetCSVStreamWriter; its Write and WriteLine overrides only pass the
        /// text on to StreamWriter unchanged.
        /// </summary>
        private class CsvWriter : StreamWriter
        {
            public CsvWriter(Stream stream) : base(stream)
            {
            }

            public override void Write(string value)
            {
             base.Write(value);
            }

            public override void WriteLine(string value)
            {
               base.WriteLine(value);
            }
        }

         
        /// <summary>
        /// Writes each table in turn through the DataTable overload, then writes an empty line
        /// after it, so tables in one stream are separated by a blank line.
        /// </summary>
        public static void Save(Stream stream, DataTable[] tables)
        {
            if (tables == null) throw new ArgumentNullException("tables");
            if (stream == null) throw new ArgumentNullException("stream");
            
            foreach (var table in tables)
            {
                CSVGenerator.Save(stream, table);
                // A separate writer is needed here because the DataTable overload keeps its own
                // writer private; flushing it pushes the blank line into the stream before the
                // next table starts.
                StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
                writer.WriteLine();
                writer.Flush();
            }
        }
           

        /// <summary>
        /// Header fields come from the column names and each row from ItemArray, which holds one
        /// value per column in column order, so every line has the same field count.
        /// </summary>
        public static void Save(Stream stream, DataTable table)
        {
            if (stream == null) throw new ArgumentNullException("stream");
            if (table == null) throw new ArgumentNullException("table");
            StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
            for (int i = 0; i < table.Columns.Count; i++)
            {
                string value = CSVGenerator.EscapeToCSV(table.Columns[i].ColumnName);
                writer.Write(value);
                if (i == table.Columns.Count - 1)
                {
                    writer.WriteLine();
                }
                else
                {
                    writer.Write(",");
                }
                // The writer is never disposed, so without these flushes text still in its buffer
                // would never reach the stream.
                writer.Flush();
            }

            foreach (DataRow r in table.Rows)
            {
                var items = r.ItemArray;
                for (int i = 0; i < items.Length; i++)
                {
                    string value = CSVGenerator.EscapeToCSV(items[i].ToString());
                    writer.Write(value);
                    if (i == items.Length - 1)
                    {
                        writer.WriteLine();
                    }
                    else
                    {
                        writer.Write(",");
                    }
                }
                writer.Flush();
            }
        }

        /// <summary>
        /// Only the named columns are written, in the order given, and rows follow the view's
        /// current order and filter; a name not in the underlying table makes the row indexer
        /// throw.
        /// </summary>
        public static void Save(Stream stream, DataView view, IList<string> columns)
        {
            if (stream == null) throw new ArgumentNullException("stream");
             if (view == null) throw new ArgumentNullException("table");
            if (columns == null) throw new ArgumentNullException("columns");
            StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
            for (int i = 0; i < columns.Count; i++)
            {
                string value = CSVGenerator.EscapeToCSV(columns[i]);
                writer.Write(value);
                if (i == columns.Count - 1)
                {
                    writer.WriteLine();
                }
                else
                {
                    writer.Write(",");
                }
                writer.Flush();
            }

            foreach (DataRowView r in view)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    string value = CSVGenerator.EscapeToCSV(r.Row[columns[i]].ToString());
                    writer.Write(value);
                    if (i == columns.Count - 1)
                    {
                        writer.WriteLine();
                    }
                    else
                    {
                        writer.Write(",");
                    }
                }
                writer.Flush();
            }
        }

        /// <summary>
        /// Header names come from the passed columns, but each row is written from its full
        /// ItemArray rather than from those columns.
        /// </summary>
        public static void Save(Stream stream, DataColumn[] columns, DataRow[] rows)
        {
            if (stream == null) throw new ArgumentNullException("stream");
            if (columns == null) throw new ArgumentNullException("columns");
            if (rows == null) throw new ArgumentNullException("rows");
            StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
            foreach (var column in columns)
            {
                string value = CSVGenerator.EscapeToCSV(column.ColumnName);
                writer.Write(value);
                // A comma follows every column except one equal to the array's last element.
                if (column == columns[columns.Length - 1])
                {
                    writer.WriteLine();
                }
                else
                {
                    writer.Write(",");
                }
                writer.Flush();
            }

            foreach (DataRow r in rows)
            {
                var items = r.ItemArray;
                for (int i = 0; i < items.Length; i++)
                {
                    string value = CSVGenerator.EscapeToCSV(items[i].ToString());
                    writer.Write(value);
                    if (i == items.Length - 1)
                    {
                        writer.WriteLine();
                    }
                    else
                    {
                        writer.Write(",");
                    }
                }
                writer.Flush();
            }
        }

        /// <summary>
        /// The property list is read from the first item's runtime type and reused for every later
        /// item; an empty sequence writes nothing, not even a header.
        /// </summary>
        public static void Save(Stream stream, System.Collections.IEnumerable dataContainer)
        {
            if (stream == null) throw new ArgumentNullException("stream");
            if (dataContainer == null) throw new ArgumentNullException("dataContainer");
            StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
            System.Reflection.PropertyInfo[] properties = null;
            var enumerator = dataContainer.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var data = enumerator.Current;
                // The header is written only once, when the first item is seen.
                if (properties == null)
                {
                    Type t = data.GetType();
                    properties = t.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty);
                    for (int i = 0; i < properties.Length; i++)
                    {
                        string value = CSVGenerator.EscapeToCSV(properties[i].Name);
                        writer.Write(value);
                        if (i == properties.Length - 1)
                        {
                            writer.WriteLine();
                        }
                        else
                        {
                            writer.Write(",");
                        }
                        writer.Flush();
                    }
                }
                for (int i = 0; i < properties.Length; i++)
                {
                    var v = properties[i].GetValue(data, null);
                    // A null property value becomes an empty field.
                    string value = CSVGenerator.EscapeToCSV(v == null ? String.Empty : v.ToString());
                    writer.Write(value);
                    if (i == properties.Length - 1)
                    {
                        writer.WriteLine();
                    }
                    else
                    {
                        writer.Write(",");
                    }
                }
                writer.Flush();
            }
        }

        /// <summary>
        /// Returns an empty string for null or empty input. Wraps the field in double quotes when
        /// it contains a space, newline, comma or double quote, and doubles each embedded quote: He
        /// said "hi" becomes "He said ""hi""", while abc stays abc.
        /// </summary>
        public static string EscapeToCSV(string field)
        {
            if (String.IsNullOrEmpty(field))
            {
                return String.Empty;
            }
            StringBuilder builder = new StringBuilder();
            var quot = field.Contains(" ") || field.Contains("\n") || field.Contains(",") || field.Contains("\"");
            if (quot)
            {
                builder.Append("\"");
            }
            builder.Append(Regex.Replace(field, "\"", "\"\""));
            if (quot)
            {
                builder.Append("\"");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Formats any value through ToString and then applies the string escaping rules.
        /// </summary>
        public static string EscapeToCSV(object field)
        {
            return EscapeToCSV(field.ToString());
        }

        /// <summary>
        /// Same layout as the Stream overload for a DataTable, but it writes into the caller's
        /// writer, so several tables or other text can share one writer.
        /// </summary>
        public static void Save(StreamWriter writer, DataTable table)
        {
            if (writer == null) throw new ArgumentNullException("writer");
            if (table == null) throw new ArgumentNullException("table");

            for (int i = 0; i < table.Columns.Count; i++)
            {
                string value = CSVGenerator.EscapeToCSV(table.Columns[i].ColumnName);
                writer.Write(value);
                if (i == table.Columns.Count - 1)
                {
                    writer.WriteLine();
                }
                else
                {
                    writer.Write(",");
                }
                writer.Flush();
            }

            foreach (DataRow r in table.Rows)
            {
                var items = r.ItemArray;
                for (int i = 0; i < items.Length; i++)
                {
                    string value = CSVGenerator.EscapeToCSV(items[i].ToString());
                    writer.Write(value);
                    if (i == items.Length - 1)
                    {
                        writer.WriteLine();
                    }
                    else
                    {
                        writer.Write(",");
                    }
                }
                writer.Flush();
            }
        }

        /// <summary>
        /// Same layout as the Stream overload for a DataView; only the named columns are written.
        /// </summary>
        public static void Save(StreamWriter writer, DataView view, IList<string> columns)
        {
            if (writer == null) throw new ArgumentNullException("writer");
            if (view == null) throw new ArgumentNullException("table");
            if (columns == null) throw new ArgumentNullException("columns");
            for (int i = 0; i < columns.Count; i++)
            {
                string value = CSVGenerator.EscapeToCSV(columns[i]);
                writer.Write(value);
                if (i == columns.Count - 1)
                {
                    writer.WriteLine();
                }
                else
                {
                    writer.Write(",");
                }
                writer.Flush();
            }

            foreach (DataRowView r in view)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    string value = CSVGenerator.EscapeToCSV(r.Row[columns[i]].ToString());
                    writer.Write(value);
                    if (i == columns.Count - 1)
                    {
                        writer.WriteLine();
                    }
                    else
                    {
                        writer.Write(",");
                    }
                }
                writer.Flush();
            }
        }

        /// <summary>
        /// Writes the header once, then for each dictionary entry a line holding only the key,
        /// followed by that table's rows restricted to the given columns. Keys and cell values go
        /// straight to the writer without EscapeToCSV.
        /// </summary>
        public static void Save(StreamWriter writer, string[] columns, Dictionary<string, DataTable> groupData)
        {
            if (writer == null) throw new ArgumentNullException("writer");
            if (columns == null) throw new ArgumentNullException("columns");
            if (groupData == null) throw new ArgumentNullException("groups");
            for (int i = 0; i < columns.Length; i++)
            {
                string value = CSVGenerator.EscapeToCSV(columns[i]);
                writer.Write(value);
                if (i == columns.Length - 1)
                {
                    writer.WriteLine();
                }
                else
                {
                    writer.Write(",");
                }
                writer.Flush();
            }

            var groupEnumerator = groupData.GetEnumerator();
            while (groupEnumerator.MoveNext())
            {
                writer.Write(groupEnumerator.Current.Key);
                writer.WriteLine();
                foreach (DataRow r in groupEnumerator.Current.Value.Rows)
                {
                    for (int i = 0; i < columns.Length; i++)
                    {
                        // Each value is written through writer.Write(object), which formats it
                        // with ToString.
                        writer.Write(r[columns[i]]);
                        if (i == columns.Length - 1)
                        {
                            writer.WriteLine();
                        }
                        else
                        {
                            writer.Write(",");
                        }
                    }
                    writer.Flush();
                }
            }
        }

        /// <summary>
        /// The suggested file name is the report name, a dash, and the current month, day and
        /// two-digit year, with a .csv extension. Returns null if the user cancels the dialog;
        /// otherwise the caller owns the returned writer and its file.
        /// </summary>
        public static StreamWriter GetCSVStreamWriter(string reportName)
        {
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Filter = "CSV File|*.csv";
            dlg.DefaultExt = "csv";
            dlg.FileName = reportName + "-" + DateTime.Now.ToString("MMddyy") + ".csv";

            Stream stream = null;

            // Keeps showing the dialog until a file opens or the user cancels.
            while (stream == null && dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    stream = dlg.OpenFile();
                }
                catch (Exception)
                {
                    // OK retries with a changed name, and Cancel stops the loop with no stream.
                    MessageBoxResult errorHandle = MessageBox.Show(String.Format(WPFDashboard.SavaFile_ErrorMsg, dlg.FileName), WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Hand);

                    if (MessageBoxResult.OK == errorHandle)
                    {
                        // Replace affects every ".csv" in the name, so report.csv becomes
                        // report-copy.csv, and a second failure gives report-copy-copy.csv.
                        dlg.FileName = dlg.FileName.Replace(".csv", "-copy.csv");
                    }
                    else
                    {
                        break;
                    }
                }
            }
            
            StreamWriter writer = null; 
            if (stream != null)
            {
                writer = new CsvWriter(stream);
            }
            return writer;
        }
    }

    /// <summary>
    /// Plain holder pairing a branch name with a duration, both kept as text.
    /// </summary>
    public class BranchUnchangedFileDuration
    {
        public string BranchName { get; set; }

        public string Duration { get; set; }
    }
}
