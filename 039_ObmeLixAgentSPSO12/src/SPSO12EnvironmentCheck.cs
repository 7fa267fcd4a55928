using System;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Logs the local farm and its join state and hands back the farm build version; it reports
    /// "not a farm" only when there is no local farm.
    /// </summary>
    class SPSO12EnvironmentCheck
    {
        internal SPSO12EnvironmentCheck()
        {
            SPSO12Log.Verbose("SPSO12EnvironmentCheck.SPSO12EnvironmentCheck() Entered");
            SPSO12Log.Verbose("SPSO12EnvironmentCheck.SPSO12EnvironmentCheck() Exited");
        }
        internal void CheckSPSO12Environment(ref Version buildVersion)
        {
            SPSO12Log.Verbose("SPSO12EnvironmentCheck.CheckSPSO12Environment() Entered");

            SPFarm spFarm = SPFarm.Local;

            // Check for Local
            SPSO12Log.Debug("SPSO12EnvironmentCheck.CheckSPSO12Environment() SPFarm.Local = {0}", spFarm);

            // Check for Joined
            SPSO12Log.Debug("SPSO12EnvironmentCheck.CheckSPSO12Environment() SPFarm.Joined = {0}", SPFarm.Joined);

            // SPFarm.Local is null when this machine is not joined to a farm; that is reported as
            // "not a farm" once the farm state is logged.
            if (spFarm == null)
            {
                throw new SPSO12Exception(SPSO12MessageId.NotSharePoint2007Farm, SPSO12LocalizedMessageCatalog.NotSharePoint2007Farm);
            }

            // Return Build Version
            buildVersion = spFarm.BuildVersion;

            SPSO12Log.Verbose("SPSO12EnvironmentCheck.CheckSPSO12Environment() Exited");
        }
    }

}
