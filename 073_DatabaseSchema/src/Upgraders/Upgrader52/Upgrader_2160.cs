/*
 * Deletes two tree-extender plugin entries from TreeExtenders.module, one per plugin type, through
 * a shared helper that loads, edits and saves the XML file. Each call reloads the file, so the
 * second removal sees the first one's saved result.
 */
using System.IO;
using System.Xml;
using EPO.Framework;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader52 {
    public class Upgrader_2160 : UpgradeStep {
        public Upgrader_2160 ()
            : base(2160)
        {
        }

        private void RemoveTreeExtender( string moduleFileName, string treeExtenderType )
        {
            string moduleFileExpanded = EPOApp.ExpandFileName( moduleFileName );
            if( File.Exists( moduleFileExpanded ))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load( moduleFileExpanded );

                // Finds the first item under Configuration whose PluginFactory has the given type;
                // only that one item is removed per call.
                var itemNode = doc.DocumentElement.SelectSingleNode(
                    "Configuration/item[PluginFactory[@type='" + treeExtenderType + "']]") as XmlElement;

                if( itemNode != null )
                {
                    itemNode.ParentNode.RemoveChild( itemNode );
                    doc.Save( moduleFileExpanded );
                }
            }
        }

        public override void Upgrade()
        {
            RemoveTreeExtender( "TreeExtenders.module", "EPO.Probes.RBU.TreeExtenders" );
            RemoveTreeExtender( "TreeExtenders.module", "EPO.Probes.AIDIDO.TreeExtenders" );
        }
    }
}
