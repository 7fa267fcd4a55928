/*
 * Holds a UIBranchParameter as a class in the recovery point objective report; its single public
 * field is the only member.
 */
#region Using Directives

using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using System.Windows;

#endregion

namespace ObmeLix.UI.Dashboard.Dashboard.RecoveryPointObjectiveReport
{
    class WorkerParam
    {
        public UIBranchParameter branchParameter;
    }
}
