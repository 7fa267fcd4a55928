using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace BRARENEX.Workflow.Apis.Attributes.Filters
{
    /// <summary>
    /// Refuses a request whose bound model failed validation (a missing required value, a value of
    /// the wrong type, malformed JSON) with 400 and the model state's errors.
    /// </summary>
    public class ValidateModelAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            if (!actionContext.ModelState.IsValid)
                actionContext.Response = actionContext.Request.CreateErrorResponse(HttpStatusCode.BadRequest, actionContext.ModelState);
        }
    }
}
