namespace BRARENEX.Common.Provisioning.Dtos.DnsServer
{
    /// <summary>
    /// A zone or record request; ZoneText is the zone file text (CreateZoneFromText, GetDnsZoneStructure).
    /// </summary>
    public class DnsServerPDto
    {
        public string DnsServerType { get; set; }
        public string ZoneName { get; set; }
        public string RecordName { get; set; }
        public string RecordType { get; set; }
        public string RecordValue { get; set; }
        public string ZoneText { get; set; }
    }

    public class DnsResultPDto
    {
        public bool Result { get; set; }
        public string Message { get; set; }
    }
}
