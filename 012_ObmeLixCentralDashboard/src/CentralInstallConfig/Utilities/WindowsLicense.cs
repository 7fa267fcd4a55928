using System;

//
// This file is assumed to be shared by PellaRa and Central installers.
// Please DO NOT modify it unless consultation is conducted among teammates.
//
namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    class WindowsLicense
   {
       public int Type;
       public int Version;
       public int VersionMajor;
       public int VersionMinor;
       public int ServicePackMajor;
       public int ServicePackMinor;
       public int Platform;
       public bool Server;
       public bool Datacenter;
       public bool DomainController;
       public string OSFlavorRemarks;

        /// <summary>
        /// Both checks compare against the platform constant, so they are only meaningful once
        /// Platform has been filled in.
        /// </summary>
        public bool IsWindowsNT()
        {
            return Platform == OSPlatformConst.WINDOWS_NT;
        }

        public bool IsWindowsNT4()
        {
            // Any NT platform with a major version below 5 counts as NT4, for example 4.0.
            return IsWindowsNT() && (VersionMajor < 5);
        }
    }

}
