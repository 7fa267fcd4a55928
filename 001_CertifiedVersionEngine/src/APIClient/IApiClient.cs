/*
 * Contract for downloading the response body of a request URL into a local file.
 */
namespace CertifiedVersionEngine.APIClient
{
    public interface IApiClient
    {
        System.Threading.Tasks.Task DownloadAsync(string query, string downloadFileName, System.Threading.CancellationToken stoppingToken = default);
    }
}
