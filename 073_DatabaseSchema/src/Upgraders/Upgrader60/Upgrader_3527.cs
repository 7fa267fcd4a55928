/*
 * Adds a RemoveNotificationsRole entry to the RoleTypes list of the notifications GUI module file,
 * but only when the file exists, RoleTypes is present and the entry is not there yet.
 */
using EPO.Framework;
using EPO.Interfaces.Server;
using System.Xml;
using System.IO;

namespace DatabaseSchema.Upgraders.Upgrader60
{
	public class Upgrader_3527 : UpgradeStep
	{
		public Upgrader_3527() : base(3527) { }

		public override void Upgrade()
		{
			string msTreeExtender = EPOApp.ExpandFileName("LORVATRO.Plugin.Gui.Notifications.module");

			if (File.Exists(msTreeExtender))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(msTreeExtender);

				XmlElement lcRootElement = doc.DocumentElement.SelectSingleNode("RoleTypes") as XmlElement;

				if (lcRootElement != null)
				{
					XmlNodeList lcRootList = lcRootElement.ChildNodes;
					bool lcIsContained = false;
					// Compares the inner text of every child of RoleTypes, including non-item
					// nodes, and stops at the first match. The file is saved only after a new item
					// is appended, so repeat runs leave it unchanged.
					foreach (XmlNode lcNode in lcRootList)
					{
						if (lcNode.InnerText == "LORVATRO.Interfaces-RemoveNotificationsRole")
						{
							lcIsContained = true;
							break;
						}
					}


					if (lcIsContained == false)
					{
						XmlNode lcNew = doc.CreateElement("item");
						lcNew.InnerText = "LORVATRO.Interfaces-RemoveNotificationsRole";

						lcRootElement.AppendChild(lcNew);

						doc.Save(msTreeExtender);
					}
				}

			}
		}
	}
}
