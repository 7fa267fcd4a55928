using System.Net;
using System.Net.Http;
using System.Web.Http;
using HC.Common;
using BRARENEX.Workflow.Apis.Attributes.Controllers;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Services.Shared.HostingServices;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using AutoMapper;
using HC.Common.Extensions;
using HC.Common.Enums;
using HC.Common.Helpers;
using System.Security.Cryptography;
using BRARENEX.Workflow.Apis.Models.Microsoft.ActiveDirectories;
using BRARENEX.Workflow.Apis.Models.OperatingSystems.VirtualMachines;
using BRARENEX.Workflow.Apis.Models.Shared.HostingServices;
using BRARENEX.Workflow.Apis.Services.IO.Antivirus;
using BRARENEX.Workflow.Apis.Services.IO.Configuration;
using BRARENEX.Workflow.Apis.Services.IO.Defender;
using BRARENEX.Workflow.Apis.Services.Microsoft.ActiveDirectories.Commands;
using BRARENEX.Workflow.Apis.Services.OperatingSystems.Firewalls;
using BRARENEX.Workflow.Apis.Services.OperatingSystems.PowerShells;
using BRARENEX.Workflow.Apis.Services.OperatingSystems.Security;
using BRARENEX.Workflow.Apis.Services.OperatingSystems.VirtualMachines;
using BRARENEX.Workflow.Apis.Services.OperatingSystems.VirtualMachines.CloudBase;
using BRARENEX.Workflow.Apis.Services.OperatingSystems.VirtualMachines.UserLogons;
using BRARENEX.Workflow.Apis.Services.Virtualization.VirtualMachines.Computes;

namespace BRARENEX.Workflow.Apis.Controllers
{
    ///<summary>
    ///To Provide Hosting Services Management Endpoints.
    ///</summary>
    [RoutePrefix("hosting-services")]
    [ValidateRights]
    public class HostingServicesController : BaseController
    {
        private readonly IHostingServiceTransaction _hostingServiceTransaction;
        public HostingServicesController(IHostingServiceTransaction hostingServiceTransaction)
        {
            _hostingServiceTransaction = hostingServiceTransaction;
        }

        ///<summary>
        /// Gets All Hosting Services/Service Types.
        ///</summary>
        ///<returns></returns>
        [HttpGet]
        [Route("~/composite-resources/categories")]
        public HttpResponseMessage GetAllHostingServices()
        {
            var result = _hostingServiceTransaction.GetAllHostingServices();

            return Negotiate(HttpStatusCode.OK, result);
        }
    }
}
