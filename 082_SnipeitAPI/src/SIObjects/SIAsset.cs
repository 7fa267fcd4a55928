/*
 * Asset row read from the hardware endpoint, with a helper that pulls an IP address from its
 * custom field.
 */
namespace SnipeitAPI.SIObjects
{
    using System.Net;
    using Flurl.Http;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;

    public class SIAsset
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string AssetTag { get; set; }

        public Category Category { get; set; }

        public CustomFieldSet CustomFields { get; set; }

        /// <summary>
        /// Returns null when the custom fields, the field or its value are missing, or when the
        /// text does not parse as an IP address.
        /// </summary>
        public IPAddress GetIPAddress()
        {
            if(IPAddress.TryParse(this.CustomFields?.IPadres1?.Value, out IPAddress address))
            {
                return address;
            }

            return null;
        }
    }
}
