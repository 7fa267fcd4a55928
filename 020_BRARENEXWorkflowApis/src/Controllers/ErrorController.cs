using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using HC.Common;
using HC.Common.Enums;
using HC.Common.Meridian;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Meridian;
using BRARENEX.Workflow.Apis.Services.Meridian;
using BRARENEX.Workflow.Apis.Services.Meridian.Applicance;
using System;
using HC.Common.Extensions;
using BRARENEX.Workflow.Apis.Services.Virtualization.VirtualMachines.Computes;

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
            var isSuccess = Enum.TryParse(code, true, out statusCode);
            return new HttpResponseMessage(isSuccess ? statusCode : HttpStatusCode.BadRequest);
        }
    }
}
