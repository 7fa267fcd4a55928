using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using HC.Common;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using System;

namespace BRARENEX.Workflow.Apis.Controllers
{
    ///<summary>
    ///To Provide Custom Error Endpoint.
    ///</summary>
    [RoutePrefix("error")]
    [ValidateRights]
    public class ErrorController : ApiController
    {
        ///<summary>
        /// Returns Custom Error.
        ///</summary>
        ///<param name="code">Status code to base the response of the API Call.</param>
        ///<returns></returns>
        [HttpGet]
        [Route("custom-error")]
        public HttpResponseMessage Index(string code)
        {
            HttpStatusCode statusCode;
            // Parsing ignores case and accepts either a name or a number, e.g. "notfound" and
            // "404" both give 404. A null or unparsable code gives 400.
            var isSuccess = Enum.TryParse(code, true, out statusCode);
            return new HttpResponseMessage(isSuccess ? statusCode : HttpStatusCode.BadRequest);
        }
    }
}
