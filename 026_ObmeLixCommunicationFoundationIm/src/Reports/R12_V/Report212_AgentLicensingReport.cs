/*
 * Produces the agent licensing report. It fetches licensing rows per component and version, keeps
 * rows with at least one positive count and a known component name, and maps each row to a display
 * record. For component ids in suiteids, the usage counts are replaced with -1. The records are
 * grouped by component name, and each count becomes a multi-line cell: a total line followed by
 * one line per version. The result is written as HTML with a fixed "all" filter description. The
 * COLNAME constants link the DataTable columns to columnDefList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Data;
using Common.Utilities;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_V
{
    public class Report212_AgentLicensingReport : DefaultReport
    {
        /// <summary>
        /// Any total or unused count at or above this value, whether summed or per version, is
        /// shown as WPFDashboard.Unlimited instead of a number.
        /// </summary>
        static int UnlimitedLicenceCount = 99999;

        // NOTE: we cannot get the number of licences for server suites
        static int[] suiteids = {
                                512, 4608, 8704,
                                513, 4609, 8705,
                                514, 4610, 8706,
                                515, 4611, 8707,
                                516, 4612, 8708,
                                517, 4613, 8709,
                                518, 4614, 8710,
                                519, 4615, 8711 };


        /// <summary>
        /// Get report name
        /// </summary>
        /// <returns></returns>
        protected override string GetReportName()
        {
            return WPFDashboard.ALR_Title;
        }

        /// <summary>
        /// Generate report html files
        /// </summary>
        /// <param name="destFolder"></param>
        /// <param name="mainFilename"></param>
        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            AgentLicensingData[] data;

            try
            {
                // remove invalid items
                data = dbService.GetAgentLicesingData(BranchParameters).Where(i => i.TotalCount > 0 || i.UsedCount > 0 || i.UnusedCount > 0 || i.MinNeededCount > 0).ToArray();
                // Remove unknow Components
                data = data.Where(item => AgentLicensingUtil.GetComponentNameById(item.ComponentId).Length > 0).ToArray();
            }
            catch
            {
                // Both the query and the name lookups run inside the try, so a failure in either
                // surfaces as DBErrorException.
                throw new DBErrorException();
            }

            // Every column is a string because each cell holds formatted multi-line text rather
            // than a number.
            DataTable dt = new DataTable();
            dt.Columns.Add(COLNAME_COMPONENTNAME, typeof(string));
            dt.Columns.Add(COLNAME_TOTALCOUNT, typeof(string));
            dt.Columns.Add(COLNAME_USEDCOUNT, typeof(string));
            dt.Columns.Add(COLNAME_UNUSEDCOUNT, typeof(string));
            dt.Columns.Add(COLNAME_MINNEEDEDCOUNT, typeof(string));

            var mapped = from item in data
                         select new
                         {
                             // The same lookup as in the filter above, so each surviving row gets
                             // a non-empty name here.
                             ComponentName = AgentLicensingUtil.GetComponentNameById(item.ComponentId),
                             TotalCount = item.TotalCount,
                             UsedCount = (suiteids.Contains(item.ComponentId) ? -1 : item.UsedCount),
                             UnusedCount = (suiteids.Contains(item.ComponentId) ? -1 : item.UnusedCount),
                             MinNeededCount = (suiteids.Contains(item.ComponentId) ? -1 : item.MinNeededCount),
                             Version = string.Format("{2} {0}.{1}: ", item.MajorVersion, item.MinorVersion, WPFDashboard.LicenseReport_Version)
                         };

            // Ordering by name before grouping makes the groups, and so the table rows, come out
            // alphabetically, because grouping in LINQ to Objects keeps first-seen order.
            var groups = from item in mapped.OrderBy(item => item.ComponentName)
                         group item by item.ComponentName into g
                         select new
                         {
                             // Example: two rows for one component, version 5.1 with total 10 and
                             // version 6.0 with total 3. TotalCountStr becomes the total label
                             // followed by 13, then the line for 5.1 ending in 10 and the line for
                             // 6.0 ending in 3, separated by Environment.NewLine. A sum of 99999
                             // or more shows Unlimited. Unused counts follow the same rule, but
                             // used and minimum-needed counts are always printed as numbers.
                             ComponentName = g.Key,
                             TotalCount = g.Sum(i => i.TotalCount),
                             UsedCount = g.Sum(i => i.UsedCount),
                             UnusedCount = g.Sum(i => i.UnusedCount),
                             MinNeededCount = g.Sum(i => i.MinNeededCount),
                             TotalCountStr = string.Format("{0}{1}{2}{3}",
 WPFDashboard.LicenseReport_Total,
                                                            (g.Sum(i => i.TotalCount) >= UnlimitedLicenceCount ? WPFDashboard.Unlimited : g.Sum(i => i.TotalCount).ToString()),
                                                            Environment.NewLine,
                                                             string.Join(Environment.NewLine, g.Select(i => i.Version + (i.TotalCount >= UnlimitedLicenceCount ? WPFDashboard.Unlimited : i.TotalCount.ToString())).ToArray())
                                  ),
                             UsedCountStr = (g.Sum(i => i.UsedCount) < 0 ? WPFDashboard.NotApplicable
                                                                            : string.Format("{0}{1}{2}{3}",
                                                            WPFDashboard.LicenseReport_Total,
                                                                                g.Sum(i => i.UsedCount),
                                                                                Environment.NewLine,
                                                            string.Join(Environment.NewLine, g.Select(i => i.Version + i.UsedCount).ToArray()))),
                             UnusedCountStr = (g.Sum(i => i.UnusedCount) < 0 ? WPFDashboard.NotApplicable
                                                                            : string.Format("{0}{1}{2}{3}",
 WPFDashboard.LicenseReport_Total,
                                                             (g.Sum(i => i.UnusedCount) >= UnlimitedLicenceCount ? WPFDashboard.Unlimited : g.Sum(i => i.UnusedCount).ToString()),
                                                              Environment.NewLine,
                                                             string.Join(Environment.NewLine, g.Select(i => i.Version + (i.UnusedCount >= UnlimitedLicenceCount ? WPFDashboard.Unlimited : i.UnusedCount.ToString())).ToArray())
                                                )),
                             MinNeededCountStr = (g.Sum(i => i.MinNeededCount) < 0 ? WPFDashboard.NotApplicable
                                                                            : string.Format("{0}{1}{2}{3}",
                                                            WPFDashboard.LicenseReport_Total,
                                                                                g.Sum(i => i.MinNeededCount),
                                                                                Environment.NewLine,
                                                            string.Join(Environment.NewLine, g.Select(i => i.Version + i.MinNeededCount).ToArray())))
                         };

            // Each group yields one row. Only the formatted Str fields are written, and the
            // numeric sums in the group record are not used here.
            foreach (var item in groups)
            {
                DataRow row = dt.NewRow();
                row[COLNAME_COMPONENTNAME] = item.ComponentName;
                row[COLNAME_TOTALCOUNT] = item.TotalCountStr;
                row[COLNAME_USEDCOUNT] = item.UsedCountStr;
                row[COLNAME_UNUSEDCOUNT] = item.UnusedCountStr;
                row[COLNAME_MINNEEDEDCOUNT] = item.MinNeededCountStr;

                dt.Rows.Add(row);
            }

            // The filter description is fixed text naming all component types, names and versions.
            // It is not built from report parameters.
            var filterTextListOfDuration = new List<string>();
            filterTextListOfDuration.Add(string.Format("{0}: {1}", WPFDashboard.ALR_ComponentType, WPFDashboard.ALR_AllComponentType));
            filterTextListOfDuration.Add(string.Format("{0}: {1}", WPFDashboard.ALR_ComponentName, WPFDashboard.ALR_AllComponent));
            filterTextListOfDuration.Add(string.Format("{0}: {1}", WPFDashboard.ALR_Version, WPFDashboard.ALR_AllVersion));

            HtmlGenerator huren = new HtmlGenerator();
            // This sets the same title that GetReportName returns.
            huren.ReportName = WPFDashboard.ALR_Title;
            huren.ReportDescription = WPFDashboard.ALR_Description;
            huren.ReportTime = DateTime.Now;
            huren.Contents.Add("<p>" + huren.GenerateFilterDescription(filterTextListOfDuration) + "</p>");
            huren.Contents.Add(huren.GenerateTableContent(columnDefList, dt));
            // The output path is the folder and file name joined with a backslash.
            huren.GenrateToFile(destFolder + @"\" + mainFilename);
        }

        /// <summary>
        /// Each constant serves as both a DataTable column name and a DataColumnName in
        /// columnDefList, so renaming one keeps the two in step.
        /// </summary>
        const string COLNAME_COMPONENTNAME = "ComponentName";
        const string COLNAME_TOTALCOUNT = "TotalCountStr";
        const string COLNAME_USEDCOUNT = "UsedCountStr";
        const string COLNAME_UNUSEDCOUNT = "UnusedCountStr";
        const string COLNAME_MINNEEDEDCOUNT = "MinNeededCountStr";

        /// <summary>
        /// Define output columns
        /// </summary>
        static TableColumnDefinition[] columnDefList = {
                                                      new TableColumnDefinition()
                                                      {
                                                          // The COLNAME values are compile-time constants, so
                                                          // unlike static fields they are usable here
                                                          // regardless of declaration order.
                                                          DataColumnName = COLNAME_COMPONENTNAME,
                                                          DisplayName = WPFDashboard.ALR_ComponentName,
                                                          Alignment = TableColumnDefinition.TAlignment.Left
                                                      },
                                                      new TableColumnDefinition()
                                                      {
                                                          DataColumnName = COLNAME_TOTALCOUNT,
                                                          DisplayName = WPFDashboard.ALR_TotalLC,
                                                          Alignment = TableColumnDefinition.TAlignment.Right
                                                      },
                                                      new TableColumnDefinition()
                                                      {
                                                          DataColumnName = COLNAME_USEDCOUNT,
                                                          DisplayName = WPFDashboard.ALR_UsedLC,
                                                          Alignment = TableColumnDefinition.TAlignment.Right
                                                      },
                                                      new TableColumnDefinition()
                                                      {
                                                          DataColumnName = COLNAME_UNUSEDCOUNT,
                                                          DisplayName = WPFDashboard.ALR_UnusedLC,
                                                          Alignment = TableColumnDefinition.TAlignment.Right
                                                      },
                                                      new TableColumnDefinition()
                                                      {
                                                          DataColumnName = COLNAME_MINNEEDEDCOUNT,
                                                          DisplayName = WPFDashboard.ALR_MinNeededLC,
                                                          Alignment = TableColumnDefinition.TAlignment.Right
                                                      }
                                                  };
    }
}
