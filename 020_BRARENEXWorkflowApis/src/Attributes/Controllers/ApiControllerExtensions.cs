using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace BRARENEX.Workflow.Apis.Attributes.Controllers
{
    /// <summary>
    /// Answers and the caller's identity for controllers that do not derive from BaseController.
    /// </summary>
    public static class ApiControllerExtensions
    {
        /// <summary>The value in the form the request accepts, with the status given.</summary>
        public static HttpResponseMessage Negotiate<T>(this ApiController controller, HttpStatusCode status, T value) =>
            controller.Request.CreateResponse(status, value);

        /// <summary>The caller's name identity (the api user id ValidateRights put on the request).</summary>
        public static string GetNameIdentityId(this ApiController controller) => controller.User?.Identity?.Name;

        /// <summary>The singular of an English noun ("IpAddresses" gives "IpAddress", "Policies" "Policy").</summary>
        public static string Singularize(this string word)
        {
            if (string.IsNullOrEmpty(word) || !word.EndsWith("s") || word.EndsWith("ss"))
                return word;
            if (word.EndsWith("ies"))
                return word.Substring(0, word.Length - 3) + "y";
            if (word.EndsWith("sses") || word.EndsWith("xes") || word.EndsWith("ches") || word.EndsWith("shes"))
                return word.Substring(0, word.Length - 2);
            return word.Substring(0, word.Length - 1);
        }
    }
}
