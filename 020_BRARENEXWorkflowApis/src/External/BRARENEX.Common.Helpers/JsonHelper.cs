using Newtonsoft.Json;

namespace BRARENEX.Common.Helpers
{
    public static class JsonHelper
    {
        /// <summary>The object a JSON text describes; the default when the text is empty.</summary>
        public static T JsonDeserialize<T>(string json) => string.IsNullOrWhiteSpace(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);
    }
}
