using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// This class provides the SPSO12 SPSO12EnvironmentCheck class implementation
    /// </summary>
    internal class SPSO12EnvironmentCheck
    {
        /// <summary>
        /// Constructor of SPSO12EnvironmentCheck class.
        /// </summary>
        internal SPSO12EnvironmentCheck()
        {
            SPSO12Log.Verbose("SPSO12EnvironmentCheck.SPSO12EnvironmentCheck() Entered");
            SPSO12Log.Verbose("SPSO12EnvironmentCheck.SPSO12EnvironmentCheck() Exited");

            // The constructor sets up no state; the checks run only when CheckSPSO12Environment is
            // called.
            return;
        }

        /// <summary>
        /// Get the build version of the local SharePoint farm and log the farm entries.
        /// </summary>
        internal void CheckSPSO12Environment(ref System.Version buildVersion) 
        {
            SPSO12Log.Verbose("SPSO12EnvironmentCheck.CheckSPSO12Environment() Entered");

            // Get SPFarm Object anyway
            SPFarm oSPFarmLocal = SPFarm.Local;

            SPSO12Log.Debug("SPSO12EnvironmentCheck.CheckSPSO12Environment() SPFarm.Local = {0}", oSPFarmLocal);
            // SPFarm.Joined is logged apart from the farm object so the log still shows whether
            // this machine has joined a farm.
            SPSO12Log.Debug("SPSO12EnvironmentCheck.CheckSPSO12Environment() SPFarm.Joined = {0}", SPFarm.Joined);

            // SPFarm.Local is null when this machine has not joined a farm; that is reported as
            // "not a farm" once the farm state is logged, and no build version is handed back.
            if (oSPFarmLocal == null)
            {
                throw new SPSO12Exception(SPSO12MessageId.NotSharePoint2007Farm, SPSO12LocalizedMessageCatalog.NotSharePoint2007Farm);
            }
            buildVersion = oSPFarmLocal.BuildVersion;

            SPSO12Log.Verbose("SPSO12EnvironmentCheck.CheckSPSO12Environment() Exited"); 
        }
    }
}
