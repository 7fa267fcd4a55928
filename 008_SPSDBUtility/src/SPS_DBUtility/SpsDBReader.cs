/*
 * Builds SQL Express connection strings and sysfiles queries. It also opens and closes a shared
 * SqlConnection only when its state calls for it. _sqlConn must be assigned before Connect or
 * Disconnect is called. XmlIgnore keeps it out of serialized output.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SPS_DBUtility
{
    public class SpsDBReader
    {
        [System.Xml.Serialization.XmlIgnore]
        public SqlConnection _sqlConn;

        /// <summary>
        /// Only Closed or Broken triggers Open, and an already open connection is left alone. The
        /// result is always true, and failures surface as exceptions from Open.
        /// </summary>
        public Boolean Connect()
        {
            ConnectionState connState = _sqlConn.State;

            switch (connState)
            {
                case ConnectionState.Closed:
                case ConnectionState.Broken:
                    Console.WriteLine("        *** Open SQL Connection - \"{0}\"", _sqlConn.ConnectionString);
                    _sqlConn.Open();
                    break;

                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Returns early when the connection is already closed, so repeated calls are harmless.
        /// </summary>
        public void Disconnect()
        {
            ConnectionState connState = _sqlConn.State;

            switch (connState)
            {
                case ConnectionState.Closed:

                    return;

                default:
                    break;
            }

            _sqlConn.Close();

            Console.WriteLine("        *** Close SQL Connection - \"{0}\"", _sqlConn.ConnectionString);
        }

        public static string GetConnectionString(string df)
        {
            // Only works with Microsoft SQL Express 
            string AttachDBFileName = df;
            // Trusted_Connection=Yes makes the login use Windows authentication.
            return @"Server=.\SQLExpress;AttachDbFilename=" + AttachDBFileName + ";Trusted_Connection=Yes;";
        }

        public static string LDFSQLCommand(string databaseName)
        {
            // For the name "Content1", this matches the logical file 'Content1_log'.
            return @"select * from sysfiles where name = '" + EscapeSqlLiteral(databaseName) + @"_log'";
        }

        public static string MDFSQLCommand(string databaseName)
        {
            return @"select * from sysfiles where name = '" + EscapeSqlLiteral(databaseName) + @"'";
        }

        /// <summary>
        /// Doubles each single quote, so "a'b" becomes "a''b". A null value stays null and
        /// concatenates as empty.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
