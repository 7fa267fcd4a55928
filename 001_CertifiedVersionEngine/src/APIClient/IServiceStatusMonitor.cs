/*
 * Receives a success or failure signal for each API request outcome.
 */
namespace CertifiedVersionEngine.APIClient
{
    public interface IServiceStatusMonitor
    {
        void ServiceError();
        void ServiceOk();
    }
}
