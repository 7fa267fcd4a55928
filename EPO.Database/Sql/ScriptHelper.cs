/*
 * Splits a script into batches at lines that read GO, ignoring case and surrounding whitespace.
 * Each batch runs, in script order, as its own non-query command on the given connection and
 * transaction.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace EPO.Database.Sql
{
    /// <summary>
    /// Runs SQL scripts whose batches are separated by lines holding only "GO".
    /// </summary>
    public static class ScriptHelper
    {
        public static void ExecuteScript(IDbConnection connection, IDbTransaction transaction, string script)
        {
            ExecuteScript(connection, transaction, new StringReader(script));
        }

        public static void ExecuteScript(IDbConnection connection, IDbTransaction transaction, TextReader reader)
        {
            StringBuilder batch = new StringBuilder();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                // A line such as " go " also separates batches, and the GO line itself is never
                // sent.
                if (string.Equals(line.Trim(), "GO", StringComparison.OrdinalIgnoreCase))
                {
                    ExecuteBatch(connection, transaction, batch);
                }
                else
                {
                    batch.AppendLine(line);
                }
            }
            // Runs the text after the last GO, or the whole script when it has no GO line.
            ExecuteBatch(connection, transaction, batch);
        }

        private static void ExecuteBatch(IDbConnection connection, IDbTransaction transaction, StringBuilder batch)
        {
            string text = batch.ToString();
            // The builder is cleared before the emptiness check, so a blank batch, such as the one
            // between two GO lines, is dropped rather than carried into the next.
            batch.Length = 0;
            if (text.Trim().Length == 0)
            {
                return;
            }
            using (IDbCommand command = connection.CreateCommand())
            {
                command.Transaction = transaction;
                command.CommandText = text;
                command.ExecuteNonQuery();
            }
        }
    }
}
