/*
 * Custom fields of an asset, with only one field mapped; each field holds its name, value and
 * format.
 */
namespace SnipeitAPI.SIObjects
{
    using Newtonsoft.Json;

    public class CustomFieldSet
    {
        /// <summary>
        /// An explicit name is kept as written rather than converted to snake_case.
        /// </summary>
        [JsonProperty("IP-adres1")]
        public CustomField IPadres1 { get; set; }
    }

    public class CustomField
    {
        public string Field { get; set; }
        public string Value { get; set; }
        public string FieldFormat { get; set; }
    }
}
