using System;
using System.Net;
using EPO.Framework.Objects;
using EPO.Framework.Probes;

namespace EPO.Probes.Common.Settings
{
    /// <summary>
    /// An ICMP ping probe: the devices it pings.
    /// </summary>
    [Serializable]
    [ShortTypeName("IcmpPingProbeSettings")]
    public class IcmpPingProbeSettings : ProbeSettings
    {
        [Field]
        public IcmpPingDevice[] Devices { get; set; } = new IcmpPingDevice[0];
    }

    /// <summary>
    /// A device an ICMP ping probe pings; FromExternalObject marks devices taken from an external
    /// inventory (their data keys read ".../FromExternalObject/Name").
    /// </summary>
    [Serializable]
    [ShortTypeName("IcmpPingDevice")]
    public class IcmpPingDevice
    {
        private IcmpPingDevice()
        {
        }

        public IcmpPingDevice(string name, IPAddress address, bool fromExternalObject)
        {
            Name = name;
            Address = address.ToString();
            FromExternalObject = fromExternalObject;
        }

        [Field]
        public string Name { get; set; }

        [Field]
        public string Address { get; set; }

        [Field]
        public bool FromExternalObject { get; set; }

        public IPAddress IPAddress
        {
            get { return IPAddress.Parse(Address); }
        }
    }
}
