/*
 * An answer of server actions that cannot change after it is built. The constructor or one of
 * three factories builds it: Success gives 200 with data, Error with only a message gives 500 and
 * no data, and the other Error takes any status and data.
 */
using System.Net;

namespace BRARENEX.Workflow.Apis.Models.Sites
{
    /// <summary>
    /// An answer of the server actions: its status, message and data.
    /// </summary>
    public class ApiResponse
    {
        public ApiResponse(HttpStatusCode status, string message, object data)
        {
            Status = status;
            Message = message;
            Data = data;
        }

        public HttpStatusCode Status { get; }
        public string Message { get; }
        public object Data { get; }

        public static ApiResponse Success(string message, object data) => new ApiResponse(HttpStatusCode.OK, message, data);

        public static ApiResponse Error(string message) => new ApiResponse(HttpStatusCode.InternalServerError, message, null);

        /// <summary>
        /// This overload passes any status through unchanged, OK included.
        /// </summary>
        public static ApiResponse Error(HttpStatusCode status, string message, object data) => new ApiResponse(status, message, data);
    }
}
