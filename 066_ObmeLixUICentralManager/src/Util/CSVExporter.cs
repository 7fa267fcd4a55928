/*
 * Collects CSV lines and whole data tables in call order, then writes them to a file the user
 * picks in a save dialog. The AddRow overloads queue text lines; given a column list, they escape
 * each cell and join the cells with commas. AddTable queues a table as it is. Save asks for the
 * file, writes Title as the first line, then writes each queued item in order, expanding each
 * table into a header row and data rows. Queued content is never cleared, so a second Save writes
 * everything again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Windows;
using ObmeLix.UI.CentralManager.Resource;

namespace ObmeLix.UI.CentralManager.Util
{
    public class CSVExporter
    {
        /// <summary>
        /// Holds only strings and DataTables; Save dispatches on the runtime type of each entry.
        /// </summary>
        private List<object> _content = new List<object>();
            
        public string FileName { get; set; }
        public string Title { get; set; }

        public void AddRow(IEnumerable<string> columns)
        {
            if (columns == null)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            foreach (string column in columns)
            {
                if (sb.Length != 0)
                {
                    sb.Append(",");
                }
                sb.Append(EscapeToCSV(column));
            }
            _content.Add(sb.ToString());
        }

        public void AddRow()
        {
            // Queues an empty string, which Save writes as a blank separator line.
            _content.Add(string.Empty);
        }

        public void AddRow(string row)
        {
            // The row is written as it is, without escaping; a null row matches neither branch in
            // Save and is dropped.
            _content.Add(row);
        }

        public void AddTable(DataTable table)
        {
            if (table != null)
            {
                _content.Add(table);
            }
        }

        public void Save()
        {
            // Null means the user cancelled the dialog, and nothing is written.
            StreamWriter sw = GetStreamWriter(FileName);

            if (sw == null)
            {
                return;
            }

            sw.WriteLine(Title);
            sw.Flush();
            foreach (object item in _content)
            {
                if (item is string)
                {
                    sw.WriteLine(item.ToString());
                    sw.Flush();
                }
                else if (item is DataTable)
                {
                    SaveTable(sw, item as DataTable);
                }
            }
            sw.Close();
        }

        string EscapeToCSV(string field)
        {
            // Null and empty fields both become an empty cell.
            if (string.IsNullOrEmpty(field))
            {
                return string.Empty;
            }

            StringBuilder csvStr = new StringBuilder();
            //Add Quotes: Field with Comma,Double Quote($"$) and CR, LF should Add Quotes
            bool hasSpecialField = field.Contains(" ") || field.Contains("\n") || field.Contains(",") || field.Contains("\"") || field.Contains("\r");

            // A space also triggers quoting. Example: a,"b becomes "a,""b" with outer quotes,
            // while abc stays unquoted.
            if (hasSpecialField)
            {
                csvStr.Append("\"");
            }
            
            csvStr.Append(System.Text.RegularExpressions.Regex.Replace(field, "\"", "\"\""));

            if (hasSpecialField)
            {
                csvStr.Append("\"");
            }

            return csvStr.ToString();
        }

        private void SaveTable(StreamWriter writer, DataTable table)
        {
            if (writer == null)
            {
                throw new ArgumentNullException();
            }

            if (table == null)
            {
                return;
            }

            int iColumnCount;
            for (iColumnCount = 0; iColumnCount < table.Columns.Count; iColumnCount++)
            {
                string columnName = table.Columns[iColumnCount].ColumnName;
                // Surrounding spaces and any leading or trailing colons are stripped from column
                // names, so a caption like 'Name:' heads the column as Name.
                columnName = columnName.Trim();
                columnName = columnName.Trim(':');
                writer.Write(EscapeToCSV(columnName));
                writer.Flush();
                if (iColumnCount == table.Columns.Count - 1)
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
                object[] rowItems = row.ItemArray;
                for (int index = 0; index < rowItems.Length; index++)
                {
                    // Each cell goes through ToString, so DBNull values come out as empty cells.
                    string csvStr = EscapeToCSV(rowItems[index].ToString());

                    writer.Write(csvStr);
                    writer.Flush();

                    //New Line or Separator
                    if (index == rowItems.Length - 1)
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

        private StreamWriter GetStreamWriter(string fileName)
        {
            Stream fileStream = null;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "CSV File|*.csv";
            dlg.DefaultExt = "csv";

            // The suggested name is the given base name, a space, the current date as six MMddyy
            // digits, and .csv.
            dlg.FileName = fileName + " " + DateTime.Now.ToString("MMddyy") + ".csv";

            // Loops until a stream opens or the user cancels the dialog. A failed open shows an
            // OK/Cancel box; OK suggests a '-copy' name and shows the dialog again.
            while (fileStream == null && DialogResult.OK == dlg.ShowDialog())
            {
                try
                {
                    fileStream = dlg.OpenFile();
                }
                catch (Exception)
                {
                    MessageBoxResult result = System.Windows.MessageBox.Show(String.Format(WPFCentralManager.CSVExporter_SaveFileError, dlg.FileName), WPFCentralManager.MessageBox_CaptionError, MessageBoxButton.OKCancel, MessageBoxImage.Stop);
                    if (MessageBoxResult.OK == result)
                    {
                        // Every .csv in the name is replaced, so Sites.csv becomes Sites-copy.csv,
                        // and a second failure gives Sites-copy-copy.csv.
                        dlg.FileName = dlg.FileName.Replace(".csv", "-copy.csv");
                    }
                    else
                    {
                        break;
                    }
                }
            }

            StreamWriter sw = null;
            if (fileStream != null)
            {
                // The writer wraps the dialog's stream, so Save's Close on the writer also closes
                // the file.
                sw = new StreamWriter(fileStream, Encoding.UTF8);
            }

            return sw;
        }
    }
}
