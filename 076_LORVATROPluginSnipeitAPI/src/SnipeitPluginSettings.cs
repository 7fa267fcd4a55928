using System;
using EPO.Framework.Objects;

namespace EPO.Plugin.SnipeitAPI
{
    /// <summary>
    /// The plugin's settings (its plug-in file): the asset server (host, port, API version and
    /// key), the asset categories to read, the device and ping probe (by Comment) that gets their
    /// IP addresses, and the label name that marks nodes made for assets.
    /// </summary>
    [Serializable]
    [ShortTypeName("SnipeitPluginSettings")]
    public class SnipeitPluginSettings
    {
        [Field]
        public string APIVersion { get; set; }

        [Field]
        public string APIHost { get; set; }

        [Field]
        public int APIPort { get; set; }

        [Field]
        public string APIKey { get; set; }

        [Field]
        public int[] CategoryIds { get; set; }

        [Field]
        public string ProbeTargetDevice { get; set; }

        [Field]
        public string TargetICMPPingProbeIdentifier { get; set; }

        [Field]
        public string LabelName { get; set; }
    }
}
