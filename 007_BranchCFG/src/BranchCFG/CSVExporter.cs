/*
 * Buffers CSV output in memory and writes it to a file the user picks. Callers add lines in order
 * (escaped column lists, raw strings, blank lines or DataTable references) and then call Save.
 * Save opens a save dialog, writes Title first and then each stored item in insertion order.
 * Tables are expanded only at save time, into a header line of column names and one line per row,
 * with every field escaped the same way as in AddRow.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;

namespace BranchCFG
{
    public class CSVExporter
    {
        /// <summary>
        /// Holds finished lines (string) and DataTable references together, in insertion order.
        /// Save writes only those two kinds, so a null row added here is silently skipped.
        /// </summary>
        private List<object> _content = new List<object>();

        public string FileName { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// A null collection adds nothing. Otherwise each field is escaped and the results are
        /// joined with commas: fields a b and c give the line "a b",c.
        /// </summary>
        public void AddRow(IEnumerable<string> columns)
        {
            if (columns == null)
                return;

            StringBuilder builder = new StringBuilder();
            foreach (String one in columns)
            {
                if (builder.Length != 0)
                    builder.Append(",");

                builder.Append(EscapeToCSV(one));
            }

            _content.Add(builder.ToString());
        }

        public void AddRow()
        {
            _content.Add(string.Empty);
        }

        /// <summary>
        /// The line is kept without escaping, so any commas or quotes in it must already be in CSV
        /// form.
        /// </summary>
        public void AddRow(string row)
        {
            _content.Add(row);
        }

        /// <summary>
        /// Only the reference is stored, so rows added to or changed in the table before Save still
        /// appear in the output.
        /// </summary>
        public void AddTable(DataTable table)
        {
            if (table == null)
                return;
            _content.Add(table);
        }

        /// <summary>
        /// If the user cancels, GetStreamWriter returns null and nothing is written. A null Title
        /// still produces an empty first line. Closing the writer also closes the file stream it
        /// wraps.
        /// </summary>
        public void Save()
        {
            StreamWriter writer = GetStreamWriter(FileName);

            if (writer == null)
            {
                return;
            }

            writer.WriteLine(Title);
            writer.Flush();

            foreach (object one in _content)
            {
                if (one is string)
                {
                    writer.WriteLine(one.ToString());
                    writer.Flush();
                }
                else if (one is DataTable)
                {
                    SaveTable(writer, one as DataTable);
                }
            }

            writer.Close();
        }

        /// <summary>
        /// Null or empty input becomes empty text. Embedded quotes are always doubled, but the
        /// field is wrapped in quotes only when it contains a space, newline or comma. So a"b
        /// becomes a""b unquoted, while 5" disk becomes "5"" disk".
        /// </summary>
        private string EscapeToCSV(string field)
        {
            if (string.IsNullOrEmpty(field))
                return string.Empty;

            StringBuilder builder = new StringBuilder();
            bool bContainsSpecial = field.Contains(" ") || field.Contains("\n") || field.Contains(",");
            if (bContainsSpecial)
            {
                builder.Append("\"");
            }

            builder.Append(Regex.Replace(field, "\"", "\"\""));
            if (bContainsSpecial)
            {
                builder.Append("\"");
            }

            return builder.ToString();
        }

        /// <summary>
        /// The header comes from the column names, trimmed of whitespace and then of leading and
        /// trailing colons, so " Name: " becomes Name. Each row then writes every value's ToString,
        /// escaped, and DBNull values give empty fields. A table with no columns writes neither a
        /// header nor row text.
        /// </summary>
        private void SaveTable(StreamWriter writer, DataTable table)
        {
            if (writer == null)
            {
                throw new ArgumentNullException();
            }

            if (table == null)
                return;

            for (int iFieldCount = 0; iFieldCount < table.Columns.Count; iFieldCount++)
            {
                string columnHeader = table.Columns[iFieldCount].ColumnName.Trim();

                columnHeader = columnHeader.Trim(':');

                writer.Write(EscapeToCSV(columnHeader));
                writer.Flush();

                if (iFieldCount == table.Columns.Count - 1)
                {
                    writer.WriteLine();
                }
                else
                {
                    writer.Write(",");
                }
                writer.Flush();
            }

            foreach (DataRow row in table.Rows)
            {
                object[] fields = row.ItemArray;

                for (int iOutputFieldCount = 0; iOutputFieldCount < fields.Length; iOutputFieldCount++)
                {
                    string output = EscapeToCSV(fields[iOutputFieldCount].ToString());
                    writer.Write(output);
                    writer.Flush();

                    if (iOutputFieldCount == fields.Length - 1)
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
            writer.Flush();
        }

        /// <summary>
        /// The suggested name is the given name, " - ", today's date in MMddyy form and ".csv".
        /// After a failed open, the dialog returns only if the user presses OK on the error box,
        /// and "-copy" is put before every ".csv" in the name: x.csv becomes x-copy.csv, then
        /// x-copy-copy.csv. Cancelling either box returns null.
        /// </summary>
        private StreamWriter GetStreamWriter(string fileName)
        {
            SaveFileDialog dlg = new SaveFileDialog();

            dlg.Filter = "CSV File|*.csv";
            dlg.DefaultExt = "csv";
            dlg.FileName = fileName + " - " + DateTime.Now.ToString("MMddyy") + ".csv";

            Stream stream = null;

            while (stream == null && dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    stream = dlg.OpenFile();
                }
                catch (Exception)
                {
                    DialogResult result = MessageBox.Show(Resources.CSVExporter_SaveFileError,
                                                                        Resources.Message_Caption_Error,
                                                                        MessageBoxButtons.OKCancel,
                                                                        MessageBoxIcon.Error);
                    if (DialogResult.OK == result)
                    {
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
                writer = new StreamWriter(stream);
            }

            return writer;
        }
    }
}
