/*
 * Adds a role entry to the RoleTypes list of the status tree module XML file when the file and
 * that list exist and the entry is missing, saving the file only after adding it.
 */
using EPO.Interfaces.Server;
using System.IO;
using System.Xml;
using EPO.Framework;

namespace DatabaseSchema.Upgraders.Upgrader50
{
    public class Upgrader_1633 : UpgradeStep
    {
        public Upgrader_1633() : base(1633)
        {

        }

        public override void Upgrade()
        {
            string fileName = EPOApp.ExpandFileName("LORVATRO.Plugin.StatusTree.module");
            if (File.Exists(fileName))
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(fileName);

                XmlElement ndRoleTypes = xDoc.DocumentElement.SelectSingleNode("RoleTypes") as XmlElement;

                if (ndRoleTypes != null)
                {
                    // The XPath matches an item child whose text equals the role exactly; finding
                    // one leaves the file unmodified.
                    if (ndRoleTypes.SelectSingleNode("item[text()='LORVATRO.Interfaces-SetNewStatusRole']") == null)
                    {
                        XmlElement ndNew = xDoc.CreateElement("item");
                        ndNew.InnerText = "LORVATRO.Interfaces-SetNewStatusRole";
                        ndRoleTypes.AppendChild(ndNew);

                        xDoc.Save(fileName);
                    }
                }
            }
        }
    }
}
