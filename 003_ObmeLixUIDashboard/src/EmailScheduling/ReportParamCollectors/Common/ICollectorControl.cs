/*
 * A control that loads its inputs from a parameter list, writes them into a given list, and
 * verifies them, reporting which control to focus.
 */
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using System.Windows;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    internal interface ICollectorControl
    {
        void SetParameters(IParamList paramList);

        void GetParameters(IParamList paramList);

        bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus);
    }
    
}
