/*
 * Appends an XML fragment, stored as an embedded resource of this assembly, to the Configuration
 * element of Reports.Core.module and saves the file. The file is changed only when it exists, has
 * a Configuration element and the resource is found.
 */
using System.IO;
using System.Xml;
using EPO.Framework;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader50 {
    public class Upgrader_1840 : UpgradeStep {
        public Upgrader_1840 ()
            : base(1840)
        {
        }

        public override void Upgrade()
        {
            // Modify 'Reports.Core.module'
            {
                // added report for SPS III (T4P-789)
                var moduleFileName = EPOApp.ExpandFileName( "Reports.Core.module" );
                if (File.Exists (moduleFileName)) {
                    var doc = new XmlDocument ();
                    doc.Load (moduleFileName);
                    if (doc.DocumentElement.SelectSingleNode ("Configuration") is XmlElement configurationNode) {
                        var assembly = GetType ().Assembly;
                        // The resource name has to match the assembly's manifest name exactly; a
                        // mismatch yields null and the step silently does nothing.
                        var stream = assembly.GetManifestResourceStream (
                            "DatabaseSchema.Upgraders.Upgrader50.Reports.Core.Module.xml");
                        if (stream != null) {
                            var manualResourceFile = new StreamReader (stream);
                            configurationNode.InnerXml += manualResourceFile.ReadToEnd ();
                            doc.Save (moduleFileName);
                        }
                    }
                }
            }
        }
    }
}
