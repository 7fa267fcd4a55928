/*
 * Builds the recovery point report as an HTML file. It reads three report parameters (a day
 * window, a recovery point count and a comparison relation) and asks dbService for per-node
 * recovery point data, passing NodeFilter and BranchParameters along. Each node becomes one row of
 * a five-column DataTable. The table goes out with a filter line that restates the parameters. The
 * two GetRelation overloads work as a pair: the int overload turns the stored parameter into a
 * Relation, and the Relation overload turns that back into a localized label. cols, the column
 * adds and each row array must stay in the same order.
 */
using System;
using System.ServiceModel;
using System.Data;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_V
{
    /// <summary>
    /// Recovery point report
    /// </summary>
    internal class Report202_RecoveryPointReport : DefaultReport
    {
        /// <summary>
        /// Get report name
        /// </summary>
        /// <returns></returns>
        protected override string GetReportName()
        {
            return WPFDashboard.RecoveryPoints_Title;
        }

        /// <summary>
        /// Get relation
        /// </summary>
        /// <returns></returns>
        private Relation GetRelation(int relation)
        {
            // Enum.IsDefined screens out stored codes that match no Relation member. For example,
            // a stored 99 falls through to LessThan instead of being cast to an undefined enum
            // value.
            if (Enum.IsDefined(typeof(Relation), relation))
            {
                return (Relation)relation;
            }

            // default value
            return Relation.LessThan;
        }

        /// <summary>
        /// Generates report contents
        /// </summary>
        /// <returns></returns>
        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            RecoveryPointNode[] data;

            // int.Parse throws on non-numeric parameter text, and these parses sit outside the try
            // below, so such failures reach the caller unchanged rather than as DBErrorException.
            int lastDays = int.Parse(paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));

            int rpNum = int.Parse(paramList.GetValue(ReportParameters.RecoveryPointNumber, ReportParameterDefaultValues.RecoveryPointNumber));

            // The raw code is normalized here, so the query and the filter label both see the same
            // valid Relation.
            Relation relation = GetRelation(int.Parse(paramList.GetValue(ReportParameters.Relation, ReportParameterDefaultValues.RelationValue)));

            try
            {
                data = dbService.QueryRecoveryPoints(rpNum, lastDays, relation, NodeFilter, BranchParameters);
            }
            catch
            {
                // Any exception from the query, whatever its type, is replaced by
                // DBErrorException, which carries no inner exception.
                throw new DBErrorException();
            }

            // The column types must match the row arrays below. Only the second column is int, so
            // the recovery point count stays numeric, while the time and the two flags are stored
            // as display strings.
            DataTable dt = new DataTable();
            dt.Columns.Add(cols[0], typeof(String));
            dt.Columns.Add(cols[1], typeof(int));
            dt.Columns.Add(cols[2], typeof(String));
            dt.Columns.Add(cols[3], typeof(String));
            dt.Columns.Add(cols[4], typeof(String));

            foreach (var item in data)
            {
                // Rows.Add(object[]) fills columns by position, so the array order must match
                // cols[0..4]. Only Conpleted integrality shows as full, and every other value
                // shows as partial.
                dt.Rows.Add(new object[] {
                    item.NodeName,
                    item.RecoveryPointNumber,
                    item.MostRecentRecoveryPointTime.ToString(),
                    // full or partial
                    item.MostRecentRecoveryPointIntegrality == RecoveryPointIntegrality.Conpleted ? WPFDashboard.RP_Full : WPFDashboard.RP_Partial,
                    item.MostRecentRecoveryPointDRAvailable ? WPFDashboard.RecoveryPoints_Yes : WPFDashboard.RecoveryPoints_No
                    }
                );
            }
            
            // Contents are emitted in the order added. The filter paragraph comes first, with its
            // three parts separated by four non-breaking spaces, then the table.
            HtmlGenerator huren = new HtmlGenerator();
            huren.ReportName = GetReportName();
            huren.ReportDescription = WPFDashboard.RecoveryPoints_Description;
            huren.ReportTime = DateTime.Now;
            huren.Contents.Add("<p>");
            huren.Contents.Add(PrintTemplateUtil.GetLastDays(lastDays));
            huren.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            huren.Contents.Add(PrintTemplateUtil.GetFilter(
                string.Format("{0} {1} {2}", WPFDashboard.RP_RPNum, GetRelation(relation), rpNum)));
            huren.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            huren.Contents.Add(PrintTemplateUtil.GetNodeFilter(NodeFilter));
            huren.Contents.Add("</p>");
            huren.Contents.Add(huren.GenerateTableContent(columnDefList, dt));
            // The output path is built by joining the folder and file name with a backslash.
            huren.GenrateToFile(destFolder + @"\" + mainFilename);
        }

        string GetRelation(Relation order)
        {
            // Maps each of the five Relation members to its localized label.
            switch (order)
            {
                case Relation.LessThan:
                    return WPFDashboard.RP_Relation_LessThan;
                case Relation.LessThanOrEqualTo:
                    return WPFDashboard.RP_Relation_LessThanOrEqualTo;
                case Relation.EqualTo:
                    return WPFDashboard.RP_Relation_EqualTo;
                case Relation.GreatThanOrEqualTo:
                    return WPFDashboard.RP_Relation_GreatThanOrEqualTo;
                case Relation.GreatThan:
                    return WPFDashboard.RP_Relation_GreatThan;
            }
            // Reached only for a Relation value outside the five cases above, and it shows the
            // less-than label.
            return WPFDashboard.RP_Relation_LessThan;

        }

        /// <summary>
        /// Define
        /// </summary>
        static readonly String[] cols = {"NodeName", "RecPointNum", "MostRecentRecPoint","FullOrPartial", "DRAvailable"};

        /// <summary>
        /// Define output columns
        /// </summary>
        static TableColumnDefinition[] columnDefList = {
                                                      new TableColumnDefinition()
                                                      {
                                                          // columnDefList reads cols by index. Static field
                                                          // initializers run in textual order, so cols is
                                                          // already assigned when this array is built. Moving
                                                          // cols below it would leave it null here.
                                                          DataColumnName = cols[0],
                                                          DisplayName = WPFDashboard.NodeName,
                                                          Alignment=TableColumnDefinition.TAlignment.Left
                                                      },
                                                      new TableColumnDefinition()
                                                      {
                                                          DataColumnName = cols[1],
                                                          DisplayName = WPFDashboard.RecoveryPoints_NumOfRecoveryPoints,
                                                          Alignment=TableColumnDefinition.TAlignment.Right
                                                      },
                                                      new TableColumnDefinition()
                                                      {
                                                          DataColumnName = cols[2],
                                                          DisplayName = WPFDashboard.RecoveryPoints_MostRecentRecoveryPoint,
                                                          Alignment=TableColumnDefinition.TAlignment.Left
                                                      },
                                                      new TableColumnDefinition()
                                                      {
                                                          DataColumnName = cols[3],
                                                          DisplayName = WPFDashboard.RecoveryPoints_FullOrPatialProtected,
                                                          Alignment=TableColumnDefinition.TAlignment.Left
                                                      },
                                                      new TableColumnDefinition()
                                                      {
                                                          DataColumnName = cols[4],
                                                          DisplayName = WPFDashboard.RecoveryPoints_DRAvailable,
                                                          Alignment=TableColumnDefinition.TAlignment.Left
                                                      },
                                                  };
    }
}
