using System;
using System.Text;
using System.Runtime.InteropServices;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace Common.Utilities
{
    public static class VersionUtil
    {
        // APIFUNC DWORD WINAPI AsvGetVersion(char *buf)
        // get module version string, "x.y.z", i.e. "16.0.5199".
        [DllImport("asvctl.dll", EntryPoint = "AsvGetVersion")]
        private static extern uint AsvGetVersion(StringBuilder sb);

        // APIFUNC DWORD WINAPI AsvGetBuildNumber(char *buf)
        // get module build number.
        [DllImport("asvctl.dll", EntryPoint = "AsvGetBuildNumber")]
        private static extern uint AsvGetBuildNumber(StringBuilder sb);

        /// <summary>
        /// Builds the server version from the native module. The major and minor parts come from
        /// the "x.y.z" version string, and the build number comes from a separate call.
        /// </summary>
        public static VersionInfo GetServerVersion()
        {
            VersionInfo vInfo = new VersionInfo();

            //
            // get version and build number.
            //
            StringBuilder sb = new StringBuilder();
            // The returned status code is not checked, so a failed call is only seen through the
            // parsing below.
            uint result = AsvGetVersion(sb);
            // With "16.0.5199" this gives major 16 and minor 0; the third part is ignored. A
            // string with fewer than two parts, or with non-numeric parts, throws here.
            string[] strVersions = sb.ToString().Split(new char[] { '.' });
            vInfo.MajorVersion = int.Parse(strVersions[0]);
            vInfo.MinorVersion = int.Parse(strVersions[1]);

            StringBuilder bn = new StringBuilder();
            result = AsvGetBuildNumber(bn);
            // int.Parse throws if the buffer is empty or holds anything other than digits.
            vInfo.BuildNumber = int.Parse(bn.ToString());
            return vInfo;
        }    
    }
}
