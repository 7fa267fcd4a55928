namespace SnipeitAPI
{
    using System;
    using System.Net.Http;
    using Flurl.Http;
    using Flurl.Http.Configuration;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;

    public class SIAPIManager
    {
        private readonly string apiKeyTest = "YOUR_API_KEY";

        private SnipeITAPIBase apiBase;

        public SIAPIManager()
        {
            this.setup("v1", "127.0.0.1", 61480, this.apiKeyTest);
        }

        public SIAPIManager(string apiVersion, string host, int port)
        {
            this.setup(apiVersion, host, port, this.apiKeyTest);
        }

        public SIAPIManager(string apiVersion, string host, int port, string apiKey)
        {
            this.setup(apiVersion, host, port, apiKey);
        }

        private void setup(string apiVersion, string host, int port, string apiKey)
        {
            // FlurlHttp.Configure changes process-wide settings, so every Flurl call uses
            // snake_case names and omits null properties; for example, AssetTag is sent as
            // asset_tag.
            FlurlHttp.Configure(settings =>
            {
                JsonSerializerSettings jsonSettings = new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    ObjectCreationHandling = ObjectCreationHandling.Replace,
                    ContractResolver = new DefaultContractResolver
                    {
                        NamingStrategy = new SnakeCaseNamingStrategy(),
                    },
                };

                settings.JsonSerializer = new NewtonsoftJsonSerializer(jsonSettings);
            });

            this.apiBase = new SnipeITAPIBase()
            {
                VersionSegment = apiVersion,
                Host = host,
                Port = port.ToString(),
                APIKey = apiKey,
            };

            // With an invalid URL the constructor throws before Hardware is ever assigned.
            if (!this.apiBase.IsUrlValid)
            {
                throw new ApplicationException(string.Format("{0} is not a valid url", this.apiBase.RequestBase));
            }

            this.Hardware = new Hardware(this.apiBase);
        }

        public Hardware Hardware { get; set; }
    }
}
