/*
 * Tracks when an unbroken run of failed API calls began. ServiceError stamps the UTC time only on
 * the first failure, and later failures leave it unchanged. ServiceOk resets the stamp to
 * default(DateTime), which also serves as the "no errors" marker.
 */
using System;

namespace CertifiedVersionEngine.APIClient
{
    public class ServiceStatus
    {
        public DateTime ErrorsPersistSinceTimeStamp { get; set; }
    }
    public class ServiceStatusMonitor : IServiceStatusMonitor
    {
        public readonly ServiceStatus ServiceStatus;

        public ServiceStatusMonitor()
        {
            ServiceStatus = new ServiceStatus() {  };
        }

        public void ServiceError()
        {
            if(ServiceStatus.ErrorsPersistSinceTimeStamp != default(DateTime))
            {
                return;
            }

            ServiceStatus.ErrorsPersistSinceTimeStamp = DateTime.UtcNow;
        }

        public void ServiceOk()
        {
            if(ServiceStatus.ErrorsPersistSinceTimeStamp == default(DateTime))
            {
                return;
            }

            ServiceStatus.ErrorsPersistSinceTimeStamp = default(DateTime);
        }
    }
}
