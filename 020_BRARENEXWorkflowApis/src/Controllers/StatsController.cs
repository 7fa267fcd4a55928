using System.Net.Http;
using System.Web.Http;
using System.Net.Http.Headers;
using AutoMapper;
using BRARENEX.Workflow.Apis.Transactions.Helper;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Ticket;
using System.Web.Http.Description;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;


namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// A controller belonged to Status resource which defined all action methods for this resource
    /// </summary>
    public class StatsController : ApiController
    {
        #region Constructor
       
        #endregion

        #region Methods
        #endregion
    }
}
