/*
 * Builds an HTML report that lists operating system details for each node. DoGenerate reads the OS
 * name and service pack patterns from the parameter list and shows them with the node filters as a
 * description paragraph. It then asks GenerateTable for the table markup. GenerateTable turns a
 * lone "*" pattern into an empty string, queries the database service, and copies the records into
 * a DataTable, turning language codes into readable names. It then renders the columns listed in
 * columnDefList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.SRM
{
    class Report307_OSReport:DefaultReport
    {
        /// <summary>
        /// Each DataColumnName here must match a column added in OSR_NodeOSInfoArrayToDataTable.
        /// That table also carries OSLongName, which is not listed here.
        /// </summary>
        private static TableColumnDefinition[] columnDefList = new TableColumnDefinition[]
        {
            new TableColumnDefinition() { DataColumnName = "NodeName", DisplayName = WPFDashboard.TableColumn_NodeName, Alignment = TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition() { DataColumnName = "OSName", DisplayName = WPFDashboard.TableColumn_OS, Alignment = TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition() { DataColumnName = "OSVersion", DisplayName = WPFDashboard.TableColumn_OSVersion, Alignment = TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = "OSLanguage", DisplayName = WPFDashboard.TableColumn_OSLanguage, Alignment = TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition() { DataColumnName = "ServicePackVersion", DisplayName = WPFDashboard.TableColumn_ServicePackVersion, Alignment = TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = "SystemDirectory", DisplayName = WPFDashboard.TableColumn_SystemDirectory, Alignment = TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition() { DataColumnName = "SystemDevice", DisplayName = WPFDashboard.TableColumn_SystemDevice, Alignment = TableColumnDefinition.TAlignment.Left }
        };

        protected override string GetReportName()
        {
            return WPFDashboard.ReportName_OSReport;
        }

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            // paramter process
            string osNameFilter = paramList.GetValue(ReportParameters.OSNamePattern, ReportParameterDefaultValues.OSNamePattern);
            // Both patterns are kept as strings and passed to GenerateTable, which makes the
            // wildcard mapping itself.
            string spFilter = paramList.GetValue(ReportParameters.SPNamePattern, ReportParameterDefaultValues.SPNamePattern);

            // paramter description display
            List<string> filterDescList = new List<string>();
            // Each filter is shown as its label followed by the raw pattern, so a wildcard shows
            // as "*" even though the query receives an empty string.
            filterDescList.Add(string.Format("{0} {1}", WPFDashboard.Label_OSName, osNameFilter));
            filterDescList.Add(string.Format("{0} {1}", WPFDashboard.Label_SPVersion, spFilter));
            filterDescList.AddRange(DashboardFilterUtil.GetNodeFilters(NodeFilter));


            // parpare HtmlGenerator
            HtmlGenerator gen = new HtmlGenerator();
            gen.ReportName = GetReportName();
            gen.ReportDescription = WPFDashboard.ReportDesc_OSReport;
            gen.ReportTime = System.DateTime.Now;

            gen.Contents.Add("<p>" + gen.GenerateFilterDescription(filterDescList) + "</p>");
            gen.Contents.Add(GenerateTable(osNameFilter, spFilter));

            // The path is joined with a single backslash, so destFolder is expected without a
            // trailing separator.
            gen.GenrateToFile(destFolder +"\\"+ mainFilename);
        }
        private string GenerateTable(string osNameFilter, string spFilter)
        {    
            OSR_NodeOSInfo[] nodeOSInfoArray = null;
            try
            {
                // Only an exact "*" is mapped to an empty string. A pattern such as "Win*" is
                // passed to the query unchanged.
                if (osNameFilter == "*")
                {
                    osNameFilter = "";
                }
                if (spFilter == "*")
                {
                    spFilter = "";
                }
                nodeOSInfoArray = dbService.OSR_QueryNodeOSInfo(osNameFilter, spFilter, NodeFilter, BranchParameters);
            }
            catch (Exception)
            {
                // Any failure in the query, whatever its type, is reported as a DBErrorException,
                // and the original exception is not kept.
                throw new DBErrorException();
            }
            DataTable dt = OSR_NodeOSInfoArrayToDataTable(nodeOSInfoArray);

            HtmlGenerator gen = new HtmlGenerator();
            return gen.GenerateTableContent(columnDefList, dt);
        }
        private DataTable OSR_NodeOSInfoArrayToDataTable(OSR_NodeOSInfo[] nodeArray)
        {
            DataTable table = new DataTable();

            table.Columns.Add("NodeName", typeof(string));
            table.Columns.Add("OSLongName", typeof(string));
            table.Columns.Add("OSName", typeof(string));
            table.Columns.Add("OSVersion", typeof(string));
            table.Columns.Add("OSLanguage", typeof(string));
            table.Columns.Add("ServicePackVersion", typeof(string));
            table.Columns.Add("SystemDirectory", typeof(string));
            table.Columns.Add("SystemDevice", typeof(string));

            // Rows follow the order of the query result. The array comes straight from the query,
            // so it must not be null here.
            foreach (OSR_NodeOSInfo node in nodeArray)
            {
                DataRow row = table.NewRow();
                row["NodeName"] = node.NodeName;
                row["OSLongName"] = node.OSLongName;
                row["OSName"] = node.OSName;
                row["OSVersion"] = node.OSVersion;
                // Only the language field is transformed. Every other field is copied as returned.
                row["OSLanguage"] = GetOSLanguageString(node.OSLanguage);
                row["ServicePackVersion"] = node.ServicePackVersion;
                row["SystemDirectory"] = node.SystemDirectory;
                row["SystemDevice"] = node.SystemDevice;
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Treats the string as a numeric culture identifier. Example: "1033" parses to 1033,
        /// CultureInfo gives two-letter name "en", and the English resource string is returned.
        /// </summary>
        private string GetOSLanguageString(string strLang)
        {
            try
            {
                // A non-integer or null string, or an identifier no culture has, throws here. The
                // catch below then returns the input unchanged.
                int lang = int.Parse(strLang);
                CultureInfo cul = new CultureInfo(lang);

                switch (cul.TwoLetterISOLanguageName)
                {
                    case "de":  //German
                        return WPFDashboard.Language_DE;
                    case "en":  //English
                        return WPFDashboard.Language_EN;
                    case "es":  //Spanish
                        return WPFDashboard.Language_ES;
                    case "fr":
                        return WPFDashboard.Language_FR;
                    case "it":
                        return WPFDashboard.Language_IT;  //Italian
                    case "ja":
                        return WPFDashboard.Language_JA;  //Japanese
                    case "pt":
                        return WPFDashboard.Language_PT;  //Portuguese
                    case "zh":
                        // Chinese is split on the Windows three-letter name: "CHS" gets the
                        // simplified label and every other Chinese culture gets the traditional
                        // one.
                        if (cul.ThreeLetterWindowsLanguageName == "CHS")
                        {
                            return WPFDashboard.Language_ZH_CHS;
                        }
                        else
                        {
                            return WPFDashboard.Language_ZH_CHT;
                        }
                    default:
                        // Languages without a resource string fall back to the culture's own
                        // DisplayName.
                        return cul.DisplayName;
                }
            }
            catch (Exception)
            {
                return strLang;
            }
        }

    }
}
