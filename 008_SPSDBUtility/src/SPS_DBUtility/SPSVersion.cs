/*
 * Classifies the product version of the database behind a SqlConnection. It runs a single T-SQL
 * batch that inspects system tables and maps the text result onto SharePointVersion. Any query
 * error, missing result or unrecognised text yields SharePointVersion.Unknown instead of an
 * exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SPS_DBUtility
{
    public class SPSVersion
    {
        public static SharePointVersion GetSharePointVersion(SqlConnection sqlConnection)
        {
            SqlDataAdapter dataAdapter = new SqlDataAdapter();
            // If a Globals table exists, a row count of 0 gives SPS2007 and any other count gives
            // SPS2003. Otherwise, if a Versions table exists, the highest major number (the text
            // before the first ".", cast to int) decides the result. Major "12" gives SPS2007 and
            // anything else gives SPS2010. For example, the rows "12.0.1" and "14.0.2" give 14,
            // which maps to SPS2010.
            StringBuilder queryString = new StringBuilder("IF EXISTS (SELECT * FROM SYSOBJECTS WHERE ID = OBJECT_ID(N'[DBO].[GLOBALS]') AND TYPE IN (N'U'))");

            queryString.Append(" BEGIN");
            queryString.Append(" DECLARE @CNT AS INT");
            queryString.Append(" SELECT @CNT = COUNT(*)FROM [DBO].[Globals]");
            queryString.Append(" SELECT SPSVERSION = ");
            queryString.Append(" CASE @CNT");
            queryString.Append(" WHEN 0");
            queryString.Append(" THEN 'SPS2007'");
            queryString.Append(" ELSE");
            queryString.Append(" 'SPS2003'");
            queryString.Append(" END;");
            queryString.Append(" END");
            queryString.Append(" ELSE");
            queryString.Append(" IF EXISTS (SELECT * FROM SYSOBJECTS WHERE ID = OBJECT_ID(N'[DBO].[VERSIONS]') AND TYPE IN (N'U'))");
            queryString.Append(" BEGIN");
            queryString.Append(" DECLARE @SPSVERSION AS NVARCHAR(64);");
            queryString.Append(" SELECT TOP 1 @SPSVERSION = SUBSTRING(VERSION, 1, (CHARINDEX('.', VERSION) - 1)) FROM Versions ORDER BY CAST(SUBSTRING(VERSION, 1, (CHARINDEX('.', VERSION) -1)) AS INT) DESC;");
            queryString.Append(" SELECT SPSVERSION = ");
            queryString.Append(" CASE @SPSVERSION");
            queryString.Append(" WHEN '12'");
            queryString.Append(" THEN 'SPS2007'");
            queryString.Append(" ELSE");
            queryString.Append(" 'SPS2010'");
            queryString.Append(" END;");
            queryString.Append(" END");

            // The adapter opens a closed connection for the fill and closes it again. It leaves an
            // already open connection open.
            SqlCommand driverDBCheckVersionCmd = new SqlCommand(queryString.ToString(), sqlConnection);
            driverDBCheckVersionCmd.CommandType = CommandType.Text;
            dataAdapter.SelectCommand = driverDBCheckVersionCmd;

            DataSet dataSet = new DataSet();

            // When neither table exists the batch returns no result set, so Tables[0] throws. This
            // is caught here and ends as Unknown.
            try
            {
                dataAdapter.Fill(dataSet);

                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    string currentSharePointVersion = dataSet.Tables[0].Rows[0][0].ToString();

                    if (!String.IsNullOrEmpty(currentSharePointVersion))
                    {
                        switch (currentSharePointVersion)
                        {
                            case "SPS2003":
                                return SharePointVersion.SP2003;

                            case "SPS2007":
                                return SharePointVersion.SP2007;

                            case "SPS2010":
                                return SharePointVersion.SP2010;

                            // Unmatched text falls through to the Unknown return.
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine("SPSVersion::GetSharePointVersion() Failed with error: {0}", exc.Message);
            }

            return SharePointVersion.Unknown;
        }
    }
}
