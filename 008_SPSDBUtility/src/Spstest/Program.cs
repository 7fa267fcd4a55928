/*
 * Command-line entry point with two modes. "-getconfig" runs the full SPSInfo inventory, with an
 * optional "-dsn" connection string. "-testconnection" only opens and closes a SQL connection with
 * the string given. Any other input prints the usage line.
 */
using System;
using System.Data.SqlClient;

using SPS_DBUtility;
using CommandLine.Utility;

namespace Spstest
{
    class Program
    {
        static void Main(string[] args)
        {
            Arguments arguments = new Arguments(args);
            if (arguments["getconfig"] != null)
            {
                try
                {
                    SPSInfo spsInfo = new SPSInfo();
                    // An empty string makes GetDsn look the connection string up in the registry.
                    string dsn = "";
                    if (arguments["dsn"] != null)
                    {
                        dsn = arguments["dsn"];
                        Console.WriteLine("\n DSN from command line : \"" + dsn + "\"");
                    }
                    spsInfo.GetSPSInfo(dsn);
                }
                catch (Exception e)
                {
                    Console.WriteLine("\n!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                    Console.WriteLine("SPSInfo.GetSPSInfo ... ");
                    Console.WriteLine(e);
                }
            }
            else if (arguments["testconnection"] != null)
            {
                // This branch has no try block, so a failed Open ends the program with an
                // unhandled exception.
                SqlConnection myConnection = new SqlConnection(@arguments["testconnection"]);
                Console.WriteLine("Connection string: " + myConnection.ConnectionString);
                myConnection.Open();
                myConnection.Close();
            }
            else
            {
                Console.WriteLine("Usage:  spsprebkup -getconfig");
            }
        }
    }
}
