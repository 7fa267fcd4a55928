// Stand-in for the SRE API COM server (the native recovery-environment library whose interop is
// SreAPICom): the local recovery (LOR) configuration of this computer. There is no COM here; it
// keeps in memory, per process, the recovery environment it is asked to install, and this
// computer does not run from a virtual disk.
using System;
using SreAPICom;

namespace SreAPI
{
    public static class SreApiServer
    {
        /// <summary>Whether the running system boots from a virtual hard disk.</summary>
        public static bool IsInsideSVHD { get { return false; } }

        internal static uint LorVersion;
        internal static string LorSource;
    }

    public class LORConfigInfo : ILORConfigInfo
    {
        public void Populate(object pIData)
        {
            throw new NotSupportedException("The stand-in keeps no data objects.");
        }

        /// <summary>Installs the recovery environment from the folder (bCopySrdOnly: copy its files only).</summary>
        public void Install(string sSrdSrcPath, int bCopySrdOnly)
        {
            if (string.IsNullOrEmpty(sSrdSrcPath))
                throw new ArgumentException("No recovery disk folder given.", "sSrdSrcPath");
            SreApiServer.LorSource = sSrdSrcPath;
            SreApiServer.LorVersion = bCopySrdOnly != 0 ? SreApiServer.LorVersion : 1;
        }

        public void UnInstall()
        {
            SreApiServer.LorVersion = 0;
            SreApiServer.LorSource = null;
        }

        /// <summary>0 when no local recovery environment is installed.</summary>
        public void GetLORVersion(out uint pVer)
        {
            pVer = SreApiServer.LorVersion;
        }

        public void DeleteFolder(string sPath)
        {
            if (System.IO.Directory.Exists(sPath))
                System.IO.Directory.Delete(sPath, true);
        }
    }
}
