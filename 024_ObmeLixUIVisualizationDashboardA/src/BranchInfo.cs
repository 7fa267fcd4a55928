/*
 * Serializable record pairing a long branch id with a branch name and a server name.
 * IDataAgent.GetAllBranches returns arrays of it.
 */
using System;

namespace ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data
{
    [Serializable]
    public class BranchInfo
    {
        public long BranchId
        {
            get;
            set;
        }

        public string BranchName
        {
            get;
            set;
        }

        public string ServerName
        {
            get;
            set;
        }
    }
}
