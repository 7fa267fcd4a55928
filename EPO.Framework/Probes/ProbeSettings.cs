using System;
using EPO.Framework.Objects;

namespace EPO.Framework.Probes
{
    /// <summary>
    /// The settings of one probe of a device's probe service; the Comment tells probes of one type
    /// apart.
    /// </summary>
    [Serializable]
    public abstract class ProbeSettings
    {
        [Field]
        public string Comment { get; set; }
    }

    /// <summary>
    /// A device's probe service settings file (service and file "LORVATROProbeSvc"): its probes.
    /// </summary>
    [Serializable]
    [ShortTypeName("ProbeServiceSettings")]
    public class ProbeServiceSettings
    {
        [Field]
        public ProbeSettings[] Probes { get; set; } = new ProbeSettings[0];

        /// <summary>
        /// The file's text; its root names the type, so the file reads back to this object.
        /// </summary>
        public string GetSettingsAsString()
        {
            return XmlExporter.ExportToXmlString("Settings", this);
        }
    }
}
