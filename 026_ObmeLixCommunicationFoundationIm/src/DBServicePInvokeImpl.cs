/*
 * Declares one part of the database service class: SQL text fragments for host and job queries,
 * registry paths and value names, and native entry points in system and product libraries that the
 * class's methods use.
 */
namespace ObmeLix.CommunicationFoundation.Impl
{
    using System;
    using System.Runtime.InteropServices;
    using System.ServiceModel;
    using ObmeLix.CommunicationFoundation.Contract;

    public partial class DBServicePInvokeImpl : IDBService
    {
        private const string invalidNodeOsType = "71, 542, 720, 8194, 1001";
        /// <summary>
        /// Visible hosts keep their id and hidden hosts are negated, so MAX prefers any visible
        /// host; the sign is then flipped back. For example, hidden-only ids 3 and 7 give -3 and
        /// -7, MAX is -3, and the result is 3.
        /// </summary>
        private const string rhostidStr = "(case when max(case ashost.IsVisible when 1 then ashost.rhostid else -1 * ashost.rhostid end) < 0\r\n                                        then -1 * max(case ashost.IsVisible when 1 then ashost.rhostid else -1 * ashost.rhostid end)\r\n                                        else max(case ashost.IsVisible when 1 then ashost.rhostid else -1 * ashost.rhostid end)\r\n                                    end)";
        /// <summary>
        /// Visible build numbers are scaled by 100000 so they outrank hidden ones, then divided
        /// back. For example, visible 5 and hidden 9 give 500000 and 9, MAX is 500000, and the
        /// result is 5.
        /// </summary>
        private const string buildNoStr = "(case when max(case ashost.IsVisible when 1 then ashost.BuildNumber * 100000 else ashost.BuildNumber end) >= 100000\r\n                                        then max(case ashost.IsVisible when 1 then ashost.BuildNumber * 100000 else ashost.BuildNumber end) / 100000\r\n                                        else max(case ashost.IsVisible when 1 then ashost.BuildNumber * 100000 else ashost.BuildNumber end)\r\n                                     end)";
        private const string jobTypeStr = "asjob.type IN (0, 1, 2, 3, 4, 5, 8, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 48)";
        /// <summary>
        /// The two positional parameters bound a half-open time range: start inclusive, end
        /// exclusive.
        /// </summary>
        private const string jobTypeAndTimeStr = "asjob.type IN (0, 1, 2, 3, 4, 5, 8, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 48) AND asjob.starttime >=? AND asjob.endtime <?";
        private const string jobTypeAndTimeAndNoInterSessionStr = "asjob.type IN (0, 1, 2, 3, 4, 5, 8, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 48) AND asjob.starttime >=? AND asjob.endtime <? AND astpses.type <> 110";
        private const string PellaRaInstallProductCodex86RegKey = @"SOFTWARE\EvbeRex\ALROREN PellaRa Backup\Base";
        private const string PellaRarInstallDateRegKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
        /// <summary>
        /// This is the 32-bit registry view on 64-bit Windows.
        /// </summary>
        private const string PellaRaInstallDateWow6432RegKey = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\";
        private const string PellaRaInstallDateRegValue = "InstallDate";

        [DllImport("srmserver.dll", EntryPoint = "GetUnchangeFilesTimeCfg")]
        public static extern uint GetUnchangeFilesTimeCfg(ref long secondsCount, ref int year, ref int month, ref int day);

        /// <summary>
        /// Returns the system's default UI language as a Windows language identifier.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetSystemDefaultUILanguage")]
        private static extern uint GetSystemDefaultUILanguage();

        /// <summary>
        /// CharSet.Unicode passes the server name as UTF-16, which the W entry point expects.
        /// </summary>
        [DllImport("auth.dll", EntryPoint = "AuthGetLoginUserIDByServerW", CharSet = CharSet.Unicode)]
        private static extern uint AuthGetLoginUserIDByServerW(string strPrimaryServer);
    }
}
