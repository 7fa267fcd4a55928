/*
 * Fills display fields of NodeAppInfo records, and of their install histories, with localized
 * dashboard text. RefreshAppNames walks the array and recurses into each entry's InstallHistory,
 * stopping at null or empty arrays. It sets ApplicationName from the virtualization type or from
 * the category, using the SharePoint and Exchange helpers for version-specific names, then fills
 * empty Edition and ServicePack values. The two version helpers are public and can also be called
 * on their own.
 */
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace Common.Utilities
{
    public class SoftwaresNameMap
    {
        public static void RefreshAppNames(NodeAppInfo[] apps)
        {
            // Null or empty input ends the recursion started at the InstallHistory call below.
            if (apps == null || apps.Length == 0)
            {
                return ;
            }
            // Refresh each app's real name according the majorversion and minor version number.
            foreach (NodeAppInfo info in apps)
            {
                // When a virtualization type is present, it takes priority over the application
                // category. Any type other than EvteTo is labelled as Hyper-V.
                if (info.EvteToType != null)
                {
                    if(info.EvteToType == VMType.EVTETO)
                    {
                        info.ApplicationName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_ESXServer;//"ESX Server";
                    }
                    else
                    {
                        info.ApplicationName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.AppName_HyperV;//"Hyper-V";
                    }
                }
                else
                {
                    // Categories without a case keep whatever ApplicationName they already had.
                    switch (info.AppType)
                    {
                        case SoftwareCategory.MicrosoftSQLServer:
                            {
                                info.ApplicationName = ApplicationUtil.GetSqlServerDisplayName(info.MajorVersion, info.MinorVersion);
                            }
                            break;
                        case SoftwareCategory.MicrosoftExchange:
                            {
                                info.ApplicationName = GetExchangeServerNameByVersion(info.MajorVersion, info.MinorVersion);
                            }
                            break;
                        case SoftwareCategory.MicrosoftSharePoint:
                            {
                                // Goes through a helper because the SharePoint name depends on
                                // Edition, which is then replaced with the not-available text.
                                RefreshSharePointInfo(info);
                            }
                            break;
                        case SoftwareCategory.Sybase:
                            {
                                info.ApplicationName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.AppName_Sybase;//"Sybase Server";
                            }
                            break;
                        case SoftwareCategory.Oracle:
                            {
                                info.ApplicationName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.AppName_Oracle;//"Oracle Server";
                            }
                            break;
                        case SoftwareCategory.Lotus:
                            {
                                info.ApplicationName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.AppName_Lotus;//"Lotus Server";
                            }
                            break;
                        case SoftwareCategory.Informix:
                            {
                                info.ApplicationName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.AppName_Informix;//"Informix Server";
                            }
                            break;
                        default:
                            break;
                    }
                }
                // Runs after the category step, so a SharePoint entry always ends up with the
                // not-available edition.
                if (string.IsNullOrEmpty(info.Edition))
                {
                    info.Edition = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAvailable;
                }
                if (string.IsNullOrEmpty(info.ServicePack))
                {
                    // An empty ServicePack is built from SPLevel, e.g. SPLevel 2 gives the
                    // service-pack text followed by " 2"; levels of 0 or below show not available.
                    if (info.SPLevel > 0)
                    {
                        info.ServicePack = ObmeLix.UI.Dashboard.Resource.WPFDashboard.String_ServicePack + " " + info.SPLevel.ToString();
                    }
                    else
                    {
                        info.ServicePack = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAvailable;
                    }
                }
                // Applies the same rules to every older installation record of this app.
                RefreshAppNames(info.InstallHistory);
            }
        }

        private static void RefreshSharePointInfo(NodeAppInfo app)
        {
            // The name is computed before Edition is overwritten on the next line, since the name
            // depends on it.
            app.ApplicationName = GetSharePointNameByVersion(app.MajorVersion, app.MinorVersion, app.Edition);
            app.Edition = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAvailable;
        }

        public static string GetSharePointNameByVersion(int majorVersion, int minorVersion, string edition)           
        {
            string _sharepointName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.AppName_SharePoint; //"SharePoint";
            // A missing edition or "Server" in any letter case counts as the full product; any
            // other edition is named with the WSS text.
            if (string.IsNullOrEmpty(edition) || string.Compare(edition, "Server", true) == 0)
            {
                if (majorVersion == 11)
                {
                    // Version 11 starts from the AppFilter_SharePoint text rather than
                    // AppName_SharePoint, then adds " 2003"; unlisted major versions keep the bare
                    // name.
                    _sharepointName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.AppFilter_SharePoint +" 2003";
                }
                else if (majorVersion == 12)
                {
                    _sharepointName += " 2007";
                }
                else if (majorVersion == 14)
                {
                    _sharepointName += " 2010";
                }
                else if (majorVersion == 15)
                {
                    _sharepointName += " 2013";
                }
            }
            else
            {
                _sharepointName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.AppName_SharePointWSS;
                // Only versions 12 and 14 get a suffix here; others keep the bare WSS name.
                if (majorVersion == 12)
                {
                    _sharepointName += " 3.0";
                }
                else if (majorVersion == 14)
                {
                    _sharepointName += " 4.0";
                }
            }
            return _sharepointName;
        }

        public static string GetExchangeServerNameByVersion(int majorVersion, int minorVersion)
        {
            // Starts from the generic Exchange name and appends a release year or number;
            // unmatched versions return it unchanged.
            string _exchangeName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.AppName_Exchange;

            // Both parts must match here, so 5.0 falls through to the bare name.
            if (majorVersion == 5 && minorVersion == 5)
            {
                _exchangeName += " 5.5";
            }
            else if (majorVersion == 6)
            {
                // 6.0 swaps in a separate Exchange 2000 resource instead of appending; 6.5 appends
                // " 2003"; any other 6.x keeps the bare name.
                if (minorVersion == 0)
                {
                    _exchangeName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.AppName_Exchange2000;//"Exchange 2000";
                }
                else if (minorVersion == 5)
                {
                    _exchangeName += " 2003";
                }
            }
            else if (majorVersion == 8)
            {
                // Major versions 8, 14 and 15 match on the major version alone.
                _exchangeName += " 2007";
            }
            else if (majorVersion == 14)
            {
                _exchangeName += " 2010";
            }
            else if (majorVersion == 15)
            {
                _exchangeName += " 2013";
            }
            return _exchangeName;
        }
    }
}
