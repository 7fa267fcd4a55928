/*
 * Builds and sends requests for the hardware resource, starting each one from the shared
 * SnipeITAPIBase request. Reads turn the JSON body into an SIHardwareList, and Add posts an
 * SIPostAsset and returns the raw response. Every call gets a fresh request from hardwareBase, so
 * path segments and query parameters from one call never carry into the next.
 */
namespace SnipeitAPI
{
    using Flurl.Http;
    using System;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    using SnipeitAPI.SIObjects;

    public class Hardware
    {
        private readonly SnipeITAPIBase settings;

        /// <summary>
        /// Settable, so changing it sends every later request from this instance to another
        /// resource path.
        /// </summary>
        public string PathSegment { get; set; } = "hardware";

        private readonly string byTagSegment = "bytag";
        private readonly string bySerialSegment = "byserial";

        public Hardware(SnipeITAPIBase settings)
        {
            this.settings = settings;
        }

        private IFlurlRequest hardwareBase()
        {
            return settings.RequestBase.AppendPathSegment(PathSegment);
        }

        /// <summary>
        /// The default id of -1 fetches the whole list; any other id is appended, so id 5 gives
        /// .../hardware/5. Query parameters apply in both cases, and even the single-item reply is
        /// read as an SIHardwareList.
        /// </summary>
        public async Task<SIHardwareList> Get(CancellationToken token, int id = -1, object queryParams = null)
        {
            IFlurlRequest preRequest = hardwareBase();

            if(queryParams != null)
            {
                preRequest = preRequest.SetQueryParams(queryParams);
            }

            if (id == -1)
            {
                return await preRequest
                    .GetJsonAsync<SIHardwareList>(token, HttpCompletionOption.ResponseContentRead);
            }

            return await preRequest
                .AppendPathSegment(id)
                .GetJsonAsync<SIHardwareList>(token, HttpCompletionOption.ResponseContentRead);

        }

        public async Task<SIHardwareList> GetByTag(CancellationToken token, string tag)
        {
            // AppendPathSegments adds each value as its own segment, giving
            // .../hardware/bytag/{tag}.
            return await hardwareBase()
                .AppendPathSegments(byTagSegment, tag)
                .GetJsonAsync<SIHardwareList>(token, HttpCompletionOption.ResponseContentRead);
        }

        public async Task<SIHardwareList> GetBySerialNumber(CancellationToken token, string serialNumber)
        {
            return await hardwareBase()
                .AppendPathSegments(bySerialSegment, serialNumber)
                .GetJsonAsync<SIHardwareList>(token, HttpCompletionOption.ResponseContentRead);
        }

        public async Task<HttpResponseMessage> Add(CancellationToken token, SIPostAsset asset)
        {
            // The response is returned without reading its body, so the caller interprets the
            // result.
            return await hardwareBase()
                .PostJsonAsync(asset, token, HttpCompletionOption.ResponseContentRead);
        }
    }
}
