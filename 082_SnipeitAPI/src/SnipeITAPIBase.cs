namespace SnipeitAPI
{
    using Flurl;
    using Flurl.Http;
    using Flurl.Http.Configuration;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;

    public class SnipeITAPIBase
    {
        public string Host { get; set; } = "127.0.0.1";
        public string Port { get; set; } = "61480";
        public string VersionSegment { get; set; } = "v1";
        public string APIKey { get; set; }

        private string apiSegment = "api";
        private string Accept = "application/json";
        private string Content_Type = "application/json";

        private string fullBase()
        {
            return $"https://{Host}:{Port}".AppendPathSegments(apiSegment, VersionSegment);
        }

        public bool IsUrlValid => Url.IsValid(this.fullBase());

        /// <summary>
        /// A new request is built on every read, so callers can append segments without altering a
        /// shared request.
        /// </summary>
        public IFlurlRequest RequestBase
            => fullBase()
                .WithHeaders(new { Accept }, replaceUnderscoreWithHyphen: true)
                .WithOAuthBearerToken(APIKey);
    }
}
