/*
 * Describes one report by id, name and description, supplies its view, and moves its parameters in
 * and out of an IParamList. Unlike ICollectorControl, GetParameters returns a list instead of
 * filling a passed one.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors
{
    public interface IReportParamCollector
    {
        int ReportId
        {
            get;
        }

        string ReportName
        {
            get;
        }

        string ReportDescription
        {
            get;
        }

        UIElement View
        {
            get;
        }

        void SetParameters(IParamList paramList);

        IParamList GetParameters();

        bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus);
    }
}
