using System.Net;

namespace BRARENEX.Common.Helpers.Extensions
{
    /// <summary>
    /// A service call's status with what it answered (the record, or the reason it failed).
    /// </summary>
    public class ServiceResponse<T>
    {
        public HttpStatusCode Status { get; set; }
        public T Message { get; set; }
    }
}
