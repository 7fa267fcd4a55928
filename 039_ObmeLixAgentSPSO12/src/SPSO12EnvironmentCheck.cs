using System;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Logs the local farm and its join state and hands back the farm build version; it decides
    /// nothing and throws no check failure itself.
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

            // SPFarm.Local is null when this machine is not joined to a farm, so reading
            // BuildVersion below would then throw.
            SPFarm spFarm = SPFarm.Local;

            // Return Build Version
            buildVersion = spFarm.BuildVersion;

            // Check for Local
            SPSO12Log.Debug("SPSO12EnvironmentCheck.CheckSPSO12Environment() SPFarm.Local = {0}", spFarm);

            // Check for Joined
            SPSO12Log.Debug("SPSO12EnvironmentCheck.CheckSPSO12Environment() SPFarm.Joined = {0}", SPFarm.Joined);

            SPSO12Log.Verbose("SPSO12EnvironmentCheck.CheckSPSO12Environment() Exited");
        }
    }

}
