/*
 * Tests the hardware calls of the asset API client under Flurl's HttpTest. HttpTest records every
 * request and answers with queued responses in order. Three calls get the same two-desktop list
 * and the add call gets an empty object with status 200. The asserts check how the JSON maps onto
 * the objects, and the exact URLs, bearer token, Accept header and request body that the client
 * built.
 */
using System.Net;
using System.Net.Http;
using System.Threading;
using Flurl.Http.Testing;
using SnipeitAPI;
using SnipeitAPI.SIObjects;
using Xunit;

namespace EPOPlugins.Tests
{
    public class SnipeitTests
    {
        /// <summary>
        /// The first row's custom field carries field and format values, while the second carries
        /// only a value. GetIPAddress is checked on the second, sparser row.
        /// </summary>
        public const string Desktops = "{\"total\":2,\"rows\":[" +
            "{\"id\":7,\"name\":\"pc7\",\"asset_tag\":\"A7\",\"category\":{\"id\":3,\"name\":\"Desktops\"},\"custom_fields\":{\"IP-adres1\":{\"field\":\"_snipeit_ip_1\",\"value\":\"10.0.0.7\",\"field_format\":\"IP\"}}}," +
            "{\"id\":9,\"name\":\"pc9\",\"asset_tag\":\"A9\",\"category\":{\"id\":3,\"name\":\"Desktops\"},\"custom_fields\":{\"IP-adres1\":{\"value\":\"10.0.0.9\"}}}]}";

        [Fact]
        public void Hardware_IsReadListedByQueryTagAndSerial_AndAddedAsSnakeCaseJson()
        {
            using (HttpTest http = new HttpTest())
            {
                // Queued responses are used one per request, so the four RespondWith calls line up
                // with the four API calls in order.
                http.RespondWith(Desktops).RespondWith(Desktops).RespondWith(Desktops).RespondWith("{}", 200);
                SIAPIManager api = new SIAPIManager("v1", "snipe.test", 8443, "key1");

                SIHardwareList list = api.Hardware.Get(CancellationToken.None, -1, new { category_id = 3 }).Result;
                api.Hardware.GetByTag(CancellationToken.None, "A7").Wait();
                api.Hardware.GetBySerialNumber(CancellationToken.None, "SN 1").Wait();
                HttpResponseMessage added = api.Hardware.Add(CancellationToken.None, new SIPostAsset { AssetTag = "A8", StatusId = 2, ModelId = 5, Name = "pc8" }).Result;

                Assert.Equal(2, list.Total);
                Assert.Equal("A7", list.Rows[0].AssetTag);
                Assert.Equal("Desktops", list.Rows[0].Category.Name);
                // The IP address is read from the second row's custom field value.
                Assert.Equal(IPAddress.Parse("10.0.0.9"), list.Rows[1].GetIPAddress());
                Assert.Equal(HttpStatusCode.OK, added.StatusCode);
                http.ShouldHaveCalled("https://snipe.test:8443/api/v1/hardware?category_id=3").WithVerb(HttpMethod.Get)
                    .WithOAuthBearerToken("key1").WithHeader("Accept", "application/json");
                http.ShouldHaveCalled("https://snipe.test:8443/api/v1/hardware/bytag/A7");
                // The space in the serial number is percent-encoded as %20 in the path.
                http.ShouldHaveCalled("https://snipe.test:8443/api/v1/hardware/byserial/SN%201");
                // The post body uses snake_case names and holds exactly the four properties that
                // were set.
                http.ShouldHaveCalled("https://snipe.test:8443/api/v1/hardware").WithVerb(HttpMethod.Post)
                    .WithRequestBody("{\"asset_tag\":\"A8\",\"status_id\":2,\"model_id\":5,\"name\":\"pc8\"}");
            }
        }
    }
}
