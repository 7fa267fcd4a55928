/*
 * Two report presentation kinds: pie chart (0) and table (1).
 */
using System.Windows;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Dashboard.MediaAssuranceReport
{
    public enum TReportType
    {
        PieChart,
        Table,
    }
}
