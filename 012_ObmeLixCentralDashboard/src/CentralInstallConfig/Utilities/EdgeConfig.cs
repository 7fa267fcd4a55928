/*
 * Holds, in one shared lazily created instance, whether this machine is tied to a central
 * management server and that server's name, both read from an XML file under the PellaRa home
 * folder. Refresh must run before IsManageByEdge or GetEdgeServerName return anything but their
 * empty defaults. RemoveConfig deletes the file, so a later Refresh reports the machine as
 * unmanaged.
 */
using System;
using System.Xml;
using System.IO;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    /// <summary>
    /// Reads the file naming the central management server under the PellaRa home folder and
    /// remembers whether this machine is managed by it.
    /// </summary>
    class EdgeConfig
    {
        private const string postFixConfigFile = "\\config\\ProtectionManagerConfig.xml";
        private static EdgeConfig instance;

        public EdgeConfig()
        {
        }


        /// <summary>
        /// Creates the instance on first call and returns that same object afterwards; the public
        /// constructor still allows separate instances.
        /// </summary>
        public static EdgeConfig GetEdgeConfigInstance()
        {
            if (instance == null)
            {
                instance = new EdgeConfig();
            }

            return instance;
        }

        public bool IsManageByEdge()
        {
            return bIsManagered;
        }

        public string GetEdgeServerName()
        {
            return edgeServerName;
        }

        public void RemoveConfig()
        {
            // The suffix starts with a backslash, so PellaRaHome has to end without one or the
            // path gets a doubled separator.
            string edgeConfigPath = BranchConfig.Instance.PellaRaHome + postFixConfigFile;
            if (File.Exists(edgeConfigPath))
            {
                File.Delete(edgeConfigPath);
            }
        }

        // Search file [CA_PELLARA_SERVER_ROOT]config\ProtectionManagerConfig.xml
        // then refresh the edge information
        public void Refresh()
        {
            string edgeConfigPath = BranchConfig.Instance.PellaRaHome + postFixConfigFile;
            // A missing file means unmanaged, with the name empty and the flag false.
            if (File.Exists(edgeConfigPath))
            {
                try
                {
                    XmlDocument configXmlDoc = new XmlDocument();
                    configXmlDoc.Load(edgeConfigPath);
                    XmlNodeList serverNodeList = configXmlDoc.GetElementsByTagName("EdgeServer");
                    // With several EdgeServer elements the name ends as the text of the last one,
                    // while the flag turns true as soon as any one has non-empty text and is not
                    // turned back inside the loop.
                    foreach (XmlNode node in serverNodeList)
                    {
                        XmlElement element = node as XmlElement;
                        if (element != null)
                        {
                            edgeServerName = element.InnerText;

                            if (edgeServerName != null && edgeServerName != string.Empty)
                            {
                                bIsManagered = true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A file that cannot be loaded or parsed is treated like a missing one once
                    // the error is logged.
                    Logger.Current.WriteLog("EdgeConfig.Refresh(): " + ex.Message, LogLevel.ERROR);
                    edgeServerName = string.Empty;
                    bIsManagered = false;
                }
            }
            else
            {
                edgeServerName = string.Empty;
                bIsManagered = false;
            }
        }

        string edgeServerName = string.Empty;
        bool bIsManagered = false;

    }
}
