/*
 * Adds one role entry to the RoleTypes list in a plugin module XML file. Nothing happens when the
 * file or its RoleTypes element is missing. Otherwise every child is compared by exact inner text,
 * and a new item is appended and the file saved only when none matches, so a second run leaves the
 * file as it is.
 */
using EPO.Interfaces.Server;
using System.IO;
using System.Xml;
using EPO.Framework;

namespace DatabaseSchema.Upgraders.Upgrader100
{
    public class Upgrader_5020 : UpgradeStep
    {
        public Upgrader_5020() : base(5020)
        {

        }

        public override void Upgrade()
        {
            string fileName = EPOApp.ExpandFileName("LORVATRO.Plugin.Gui.Notifications.Module");
            if (File.Exists(fileName))
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(fileName);

                XmlElement ndRoleTypes = xDoc.DocumentElement.SelectSingleNode("RoleTypes") as XmlElement;

                if (ndRoleTypes != null)
                {
                    XmlNodeList nl = ndRoleTypes.ChildNodes;

                    bool found = false;
                    foreach (XmlNode nd in nl)
                    {
                        // The match is exact and case-sensitive, so an entry that differs only in
                        // case or in surrounding whitespace is not found.
                        if (nd.InnerText == "LORVATRO.Interfaces-RemoveNotificationsRole")
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        XmlNode ndNew = xDoc.CreateElement("item");
                        ndNew.InnerText = "LORVATRO.Interfaces-RemoveNotificationsRole";
                        ndRoleTypes.AppendChild(ndNew);

                        xDoc.Save(fileName);
                    }
                }
            }
        }
    }
}
