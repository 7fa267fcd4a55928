using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Common.Helpers;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.CloudVirtualization;
using BRARENEX.Workflow.Apis.Models.General;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// The ValidateRights check on the class covers every action, including ones added later.
    /// </summary>
    [ValidateRights]
    [RoutePrefix("msazure/os-templates")]
    public class AzureOsTemplatesController : BaseController
    {
        #region Fields

        /// <summary>
        /// The user permissions transaction is injected and stored but no action in this controller
        /// calls it.
        /// </summary>
        private readonly ICloudOsTemplatesTransaction _cloudOsTemplatesTransaction;
        private readonly IUserPermissionsTransaction _userPermTransaction;
        #endregion

        #region Constructors
        #region AzureOsTemplatesController ...
        /// <summary>
        ///     AzureOsTemplatesController ...
        /// </summary>
        public AzureOsTemplatesController(ICloudOsTemplatesTransaction cloudOsTemplatesTransaction, IUserPermissionsTransaction userPermTransaction)
        {
            _cloudOsTemplatesTransaction = cloudOsTemplatesTransaction;
            _userPermTransaction = userPermTransaction;
        }
        #endregion

        #endregion

        #region Public Methods
        #region ListAzureOsTemplates ...
        /// <summary>
        ///     This endpoint list azure cloud os templates.
        /// </summary>
        /// <param name="input">Search parameter</param>
        /// <returns>
        ///     Returns the filter list of azure cloud os template.
        ///     For InputModel, Click <a href="#models/CloudOsTemplateSearchDto">here</a>
        /// </returns>
        [Route("")]
        [HttpGet]
        public HttpResponseMessage ListAzureOsTemplates([FromUri] CloudOsTemplateSearchDto input)
        {
            return ExecuteFunction(() =>
            {
                // Listing passes the caller's id, as the Amazon listing does, and gets back
                // templates plus a total count.
                var salesforceProvisioningStatusDtos = _cloudOsTemplatesTransaction.GetAzureCloudOsTemplates(input, CurrentApiUserId);

                // Data and TotalRecords are kept separate so clients can page; the templates are
                // mapped to CloudOsTemplateDto before being sent.
                return ReturnOkResponse(new
                {
                    Data = AutoMapper.Mapper.Map<List<CloudOsTemplateDto>>(salesforceProvisioningStatusDtos.CloudOsTemplates),
                    TotalRecords = salesforceProvisioningStatusDtos.TotalRecords
                });
            });
        }
        #endregion

        #region AddAzureOsTemplate ...
        /// <summary>
        ///     This endpoint Add azure os template.
        /// </summary>
        /// <param name="input">
        ///     Template parameters.
        ///     For InputModel, Click <a href="#models/CloudOsTemplateDto">here</a>
        /// </param>
        /// <returns>
        ///     Returns added os templates.
        ///     For Response Model, Click <a href="#models/CloudOsTemplateDto">here</a>
        /// </returns>
        [ValidateModel]
        [Audit(nameof(CloudType.Azure), nameof(AddAzureOsTemplate), "", "input.DisplayName")]
        [Route("")]
        [HttpPost]
        public HttpResponseMessage AddAzureOsTemplate(CloudOsTemplateDto input)
        {
            // Runs only after ValidateModel accepts the body; the audit entry names the template
            // by input.DisplayName.
            return ExecuteFunction(() => ReturnOkResponse(_cloudOsTemplatesTransaction.CreateAzureOsTemplate(input)));
        }
        #endregion

        #region UpdateAzureOsTemplate ...
        /// <summary>
        ///     This endpoint Update azure os template.
        /// </summary>
        /// <param name="cloudOsTemplateId">Template id.</param>
        /// <param name="input">
        ///     Template parameters.
        ///     For InputModel, Click <a href="#models/CloudOsTemplateDto">here</a>
        /// </param>
        /// <returns>
        ///     Returns updated os templates.
        ///     For Response Model, Click <a href="#models/CloudOsTemplateDto">here</a>
        /// </returns>
        [ValidateModel]
        [Audit(nameof(CloudType.Azure), nameof(UpdateAzureOsTemplate), "", "input.DisplayName")]
        [Route("{cloudOsTemplateId:int:min(1)}")]
        [HttpPut]
        public HttpResponseMessage UpdateAzureOsTemplate(int cloudOsTemplateId, CloudOsTemplateDto input)
        {
            // The int:min(1) route constraint keeps ids below 1 from ever reaching this action;
            // the route id, not the body, picks the template to update.
            return ExecuteFunction(() => ReturnOkResponse(_cloudOsTemplatesTransaction.UpdateAzureOsTemplate(cloudOsTemplateId, input)));
        }
        #endregion

        #region GetAzureOsTemplateDetails ...
        /// <summary>
        ///     This endpoint gets azure os template details.
        /// </summary>
        /// <param name="cloudOsTemplateId">Template id.</param>
        /// <returns>
        ///     Returns os template details.
        ///     For Response Model, Click <a href="#models/CloudOsTemplateDto">here</a>
        /// </returns>
        [Route("{cloudOsTemplateId:int:min(1)}", Name = nameof(GetAzureOsTemplateDetails))]
        [HttpGet]
        public HttpResponseMessage GetAzureOsTemplateDetails(int cloudOsTemplateId)
        {
            // This controller has no disk inspection action; only the Amazon controller offers
            // one.
            return ExecuteFunction(
                () =>
                {
                    var azureService = _cloudOsTemplatesTransaction.GetAzureOsTemplateDetails(cloudOsTemplateId);

                    // Details use the BaseResponseDto envelope, unlike add, update and delete,
                    // which return the raw transaction result.
                    return ReturnOkResponse(new BaseResponseDto
                    {
                        HasSucceeded = true,
                        Data = azureService
                    });
                });
        }
        #endregion

        #region DeleteAzureOsTemplate ...
        /// <summary>
        ///     This endpoint Delete azure os template.
        /// </summary>
        /// <param name="cloudOsTemplateId">Template Id.</param>
        /// <returns>
        ///     Returns deletion status
        ///     For Response Model, Click <a href="#models/Boolean">here</a>
        /// </returns>
        [Route("{cloudOsTemplateId:int:min(1)}")]
        [Audit(nameof(CloudType.Azure), nameof(DeleteAzureOsTemplate), "cloudOsTemplateId", "")]
        [HttpDelete]
        public HttpResponseMessage DeleteAzureOsTemplate(int cloudOsTemplateId)
        {
            // The audit records the route id because a delete has no body with a display name.
            return ExecuteFunction(
                () => ReturnOkResponse(_cloudOsTemplatesTransaction.DeleteAzureOsTemplate(cloudOsTemplateId, CurrentApiUserId)));
        }
        #endregion
        #endregion
    }
}
