/*
 * Exposes HTTP endpoints under the virtualization prefix for listing, creating, reading, updating
 * and deleting OS templates. Every action authenticates the caller with AuthorizeUser, resolves
 * the owner through the permissions transaction and passes that owner id to the OS-template
 * transaction. Only the list endpoint additionally requires the caller to be their own owner. Add
 * and update also pass the acting user's id, while details and delete pass only the owner id.
 * Errors are caught and turned into responses: a QueryException with a non-zero Code becomes 400
 * with message and code, while Code 0 and any other exception become 500, and each is logged.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Exceptions;
using BRARENEX.Workflow.Apis.Models.Virtualization;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using NLog;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Os Templates controller
    /// </summary>
    [RoutePrefix("virtualization")]
    [ValidateRights]
    public class OsTemplatesController : BaseController
    {
        #region Constructor

        /// <summary>
        /// Does the OS-template queries and changes; each call receives the owner id resolved from
        /// the caller.
        /// </summary>
        private readonly IOsTemplatesTransaction _osTemplatesTransaction;
        /// <summary>
        /// Maps the authenticated user id to an owner id; the list endpoint uses equality of the
        /// two as its access rule.
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly IVirtualizationServerTransaction _virtualizationServerTransaction;
        /// <summary>
        /// Constructor method
        /// </summary>
        public OsTemplatesController(IOsTemplatesTransaction osTemplatesTransaction, IUserPermissionsTransaction userPermTransaction, IVirtualizationServerTransaction virtualizationServerTransaction)
        {
            _osTemplatesTransaction = osTemplatesTransaction;
            _userPermTransaction = userPermTransaction;
            _virtualizationServerTransaction = virtualizationServerTransaction;
        }

        #endregion

        #region OS Template Methods

        /// <summary>
        /// Gets OS Templates list
        /// </summary>
        [Route("os-templates")]
        [HttpGet]
        public HttpResponseMessage GetAllOsTemplates([FromUri] VmOsTemplateSearchDto searchDto)
        {
            HttpResponseMessage response;
            try
            {
                // Mapping configuration is set up before the transaction runs; DeleteOsTemplate is
                // the only action here that skips it.
                AutoMapperConfig.CreateMap();
                var apiUserId = AuthorizeUser();

                var ownerId = _userPermTransaction.GetOwner(apiUserId);
                // Only a caller who is their own owner may list templates: if GetOwner(5) returns
                // 5 the list is returned, if it returns 9 the response is 403 with no body.
                if (ownerId == apiUserId)
                {
                    // The null guard sits inside the owner branch, so a forbidden caller never
                    // reaches it; an empty DTO lets the paging, name and isWindow filters be read
                    // without null checks.
                    searchDto = searchDto ?? new VmOsTemplateSearchDto();
                    var scripts =
                        _osTemplatesTransaction.GetAllOsTemplates(searchDto.perPage, searchDto.pageNo,
                            searchDto.displayName, searchDto.isWindow);

                    // Whatever the transaction returns is sent with 200; unlike the menu-item
                    // list, there is no separate branch for a null result.
                    response = Request.CreateResponse(HttpStatusCode.OK, scripts);
                }
                else
                {
                    response = Request.CreateResponse(HttpStatusCode.Forbidden);
                }

            }
            catch (Exception exception)
            {
                // QueryException Code 0 gives a bare 500, while for example Code 4 gives 400 with
                // the message and code 4; the log entry is written after the response is chosen,
                // for both branches.
                if (exception is QueryException)
                {
                    response = (((QueryException)exception).Code == 0)
                        ? Request.CreateResponse(HttpStatusCode.InternalServerError)
                        : Request.CreateResponse(HttpStatusCode.BadRequest, new { message = exception.Message, code = ((QueryException)exception).Code });
                }
                else
                {
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError);
                }
                LogManager.GetCurrentClassLogger().Error(exception);
            }
            return response;
        }




        /// <summary>
        /// Add OS Template
        /// </summary>
        /// <param name="input">VmOsTemplate object</param>
        [Route("os-templates")]
        [HttpPost]
        [Audit("Virtualization", "AddUpdateOsTemplate", "", "input.DisplayName")]
        [ValidateModel]
        public HttpResponseMessage AddOsTemplate(VmOsTemplateDto input)
        {
            HttpResponseMessage response;
            try
            {
                AutoMapperConfig.CreateMap();
                var apiUserId = AuthorizeUser();

                var ownerId = _userPermTransaction.GetOwner(apiUserId);

                // The id returned by the transaction is wrapped in an anonymous object whose
                // property is named Id, with a capital I, unlike the lowercase id key from the
                // custom-menu add endpoint.
                response = Request.CreateResponse(HttpStatusCode.OK, new { Id = _osTemplatesTransaction.AddOsTemplate(input, ownerId, apiUserId) });

            }
            catch (Exception exception)
            {
                if (exception is QueryException)
                {
                    response = (((QueryException)exception).Code == 0)
                        ? Request.CreateResponse(HttpStatusCode.InternalServerError)
                        : Request.CreateResponse(HttpStatusCode.BadRequest, new { message = exception.Message, code = ((QueryException)exception).Code });
                }
                else
                {
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError);
                }
                LogManager.GetCurrentClassLogger().Error(exception);
            }

            return response;
        }

        /// <summary>
        /// Updates an existing OS Template
        /// </summary>
        /// <param name="osTemplateId">OS Template Id</param>
        /// <param name="input">VmOsTemplate Object</param>
        [ValidateModel]
        [HttpPut]
        [Route("os-templates/{osTemplateId:int:min(1)}")]
        [Audit("Virtualization", "AddUpdateOsTemplate", "", "input.DisplayName")]

        public HttpResponseMessage UpdateOsTemplate(int osTemplateId, VmOsTemplateDto input)
        {
            HttpResponseMessage response;
            try
            {
                AutoMapperConfig.CreateMap();
                var apiUserId = AuthorizeUser();

                var ownerId = _userPermTransaction.GetOwner(apiUserId);

                // The controller does no existence or ownership check of its own; osTemplateId is
                // at least 1 by the route constraint, and any QueryException from the transaction
                // is mapped to 400 or 500 below.
                _osTemplatesTransaction.UpdateOsTemplate(osTemplateId, input, ownerId, apiUserId);

                // Success returns 200 with no body.
                response = Request.CreateResponse(HttpStatusCode.OK);



            }
            catch (Exception exception)
            {
                if (exception is QueryException)
                {
                    response = (((QueryException)exception).Code == 0)
                        ? Request.CreateResponse(HttpStatusCode.InternalServerError)
                        : Request.CreateResponse(HttpStatusCode.BadRequest, new { message = exception.Message, code = ((QueryException)exception).Code });
                }
                else
                {
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError);
                }
                LogManager.GetCurrentClassLogger().Error(exception);
            }
            return response;
        }

        /// <summary>
        /// Gets OS Template Details
        /// </summary>
        /// <param name="osTemplateId">Os Template Id</param>
        [HttpGet]
        [Route("os-templates/{osTemplateId:int:min(1)}", Name = "GetOsTemplateDetails")]
        public HttpResponseMessage GetOsTemplateDetails(int osTemplateId)
        {
            HttpResponseMessage response;
            try
            {
                AutoMapperConfig.CreateMap();
                var apiUserId = AuthorizeUser();

                var ownerId = _userPermTransaction.GetOwner(apiUserId);
                // Only the owner id, not the caller's id, is handed to the transaction; the route
                // name GetOsTemplateDetails lets links to this action be generated by name.
                var osTemplate = _osTemplatesTransaction.GetOsTemplateDetails(osTemplateId, ownerId);

                response = Request.CreateResponse(HttpStatusCode.OK, osTemplate);
            }
            catch (Exception exception)
            {
                if (exception is QueryException)
                {
                    response = (((QueryException)exception).Code == 0)
                        ? Request.CreateResponse(HttpStatusCode.InternalServerError)
                        : Request.CreateResponse(HttpStatusCode.BadRequest, new { message = exception.Message, code = ((QueryException)exception).Code });
                }
                else
                {
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError);
                }
                LogManager.GetCurrentClassLogger().Error(exception);
            }
            return response;
        }

        /// <summary>
        /// Deletes OS Template
        /// </summary>
        /// <param name="osTemplateId">OS Template Id</param>
        [HttpDelete]
        [Audit("Virtualization", "DeleteOsTemplate", "osTemplateId", "")]

        [Route("os-templates/{osTemplateId:int:min(1)}")]
        public HttpResponseMessage DeleteOsTemplate(int osTemplateId)
        {
            HttpResponseMessage response;
            try
            {
                // Deletion skips the mapping setup and, like the details action, hands the
                // transaction only the owner id.
                var apiUserId = AuthorizeUser();

                var ownerId = _userPermTransaction.GetOwner(apiUserId);
                _osTemplatesTransaction.DeleteOsTemplate(osTemplateId, ownerId);


                response = Request.CreateResponse(HttpStatusCode.OK);
            }
            catch (QueryException exception)
            {
                // QueryException is caught before the general clause so its Code can pick between
                // a bare 500 (Code 0) and 400 with message and code; it is logged before the
                // response is built.
                LogManager.GetCurrentClassLogger().Error(exception);
                response = exception.Code == 0
                    ? Request.CreateResponse(HttpStatusCode.InternalServerError)
                    : Request.CreateResponse(HttpStatusCode.BadRequest, new
                    {
                        message = exception.Message,
                        code = exception.Code
                    });
            }
            catch (Exception exception)
            {
                // Any other failure is logged and returned as 500 with no exception details in the
                // body.
                LogManager.GetCurrentClassLogger().Error(exception);
                response = Request.CreateResponse(HttpStatusCode.InternalServerError);
            }
            return response;
        }


        #endregion
    }
}
