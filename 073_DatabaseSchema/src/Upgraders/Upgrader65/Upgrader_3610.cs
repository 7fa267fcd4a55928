/*
 * Adds an ExternalStoreDB setting, holding a fixed PostgreSQL connection string, to the
 * StatusTreeHost plugin factory in the status tree module file.
 */
using EPO.Framework;
using EPO.Interfaces.Server;
using System.Xml;
using System.IO;

namespace DatabaseSchema.Upgraders.Upgrader65
{
	public class Upgrader_3610 : UpgradeStep
	{
		public Upgrader_3610() : base(3610) { }

		public override void Upgrade()
		{
			string msTreeExtender = EPOApp.ExpandFileName("LORVATRO.Plugin.StatusTree.module");

			if (File.Exists(msTreeExtender))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(msTreeExtender);

				XmlElement lcRootElement = doc.DocumentElement.SelectSingleNode("Configuration") as XmlElement;

				if (lcRootElement != null)
				{
					XmlElement lcFactoryElem = lcRootElement.SelectSingleNode("item/PluginFactory[@type='LORVATRO.Plugin.StatusTreeHost']") as XmlElement;
					// The ?. operator yields null when no factory matched, so the check below
					// covers both a missing factory and an existing ExternalStoreDB. An existing
					// value is never overwritten, and the file is saved only after an append.
					XmlElement lcExternalStoreElem = lcFactoryElem?.SelectSingleNode("ExternalStoreDB") as XmlElement;

					if (lcFactoryElem != null && lcExternalStoreElem == null)
					{
						XmlNode lcNew = doc.CreateElement("ExternalStoreDB");
						lcNew.InnerText = "POSTGRESQL:Server=127.0.0.1;Port=5432;Database=WebView;User Id=lorvatro;Password=PASSWORD_PLACEHOLDER;";

						lcFactoryElem.AppendChild(lcNew);

						doc.Save(msTreeExtender);
					}
				}
			}
		}
	}
}
