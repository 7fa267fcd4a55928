using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using BRARENEX.Common.Helpers;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.CloudVirtualization;
using BRARENEX.Workflow.Apis.Models.General;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Every action here is gated by ValidateRights at class level, so a new action added to this
    /// controller inherits the rights check without its own attribute.
    /// </summary>
    [ValidateRights]
    [RoutePrefix("amazon/os-templates")]
    public class AmazonOsTemplatesController : BaseController
    {
        #region Fields
        private readonly ICloudOsTemplatesTransaction _cloudOsTemplatesTransaction;
        private readonly IUserPermissionsTransaction _userPermTransaction;
        #endregion

        #region Constructors
        #region AmazonOsTemplatesController ...
        /// <summary>
        ///     AmazonOsTemplatesController ...
        /// </summary>
        public AmazonOsTemplatesController(ICloudOsTemplatesTransaction cloudOsTemplatesTransaction, IUserPermissionsTransaction userPermTransaction)
        {
            _cloudOsTemplatesTransaction = cloudOsTemplatesTransaction;
            _userPermTransaction = userPermTransaction;
        }
        #endregion

        #endregion

        #region Public Methods
        #region ListAmazonOsTemplates ...
        /// <summary>
        ///     This endpoint list amazon cloud os templates.
        /// </summary>
        /// <param name="input">Search parameter</param>
        /// <returns>
        ///     Returns the filter list of amazon cloud os template.
        ///     For InputModel, Click <a href="#models/CloudOsTemplateSearchDto">here</a>
        /// </returns>
        [Route("")]
        [HttpGet]
        public HttpResponseMessage ListAmazonOsTemplates([FromUri] CloudOsTemplateSearchDto input)
        {
            return ExecuteFunction(() =>
            {
                // The caller's id is passed so the transaction can scope or filter the listing;
                // the result carries both the page of templates and the total count for paging.
                var salesforceProvisioningStatusDtos = _cloudOsTemplatesTransaction.GetAmazonCloudOsTemplates(input, CurrentApiUserId);

                // The anonymous wrapper exposes Data and TotalRecords as separate fields; clients
                // paging through templates read TotalRecords, so both must stay in the response.
                return ReturnOkResponse(new
                {
                    Data = AutoMapper.Mapper.Map<List<CloudOsTemplateDto>>(salesforceProvisioningStatusDtos.CloudOsTemplates),
                    TotalRecords = salesforceProvisioningStatusDtos.TotalRecords
                });
            });
        }
        #endregion

        #region AddAmazonOsTemplate ...
        /// <summary>
        ///     This endpoint Add amazon os template.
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
        [Audit(nameof(CloudType.Amazon), nameof(AddAmazonOsTemplate), "", "input.DisplayName")]
        [Route("")]
        [HttpPost]
        public HttpResponseMessage AddAmazonOsTemplate(CloudOsTemplateDto input)
        {
            // ValidateModel runs before this body, so the transaction only sees a model that
            // passed validation; the Audit attribute records the DisplayName taken from the input.
            return ExecuteFunction(() => ReturnOkResponse(_cloudOsTemplatesTransaction.CreateAmazonOsTemplate(input)));
        }
        #endregion

        #region UpdateAmazonOsTemplate ...
        /// <summary>
        ///     This endpoint Update amazon os template.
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
        [Audit(nameof(CloudType.Amazon), nameof(UpdateAmazonOsTemplate), "", "input.DisplayName")]
        [Route("{cloudOsTemplateId:int:min(1)}")]
        [HttpPut]
        public HttpResponseMessage UpdateAmazonOsTemplate(int cloudOsTemplateId, CloudOsTemplateDto input)
        {
            // The id comes from the route and min(1) rejects zero or negative ids before this
            // runs; any id inside the body is ignored here, the route id is what reaches the
            // transaction.
            return ExecuteFunction(() => ReturnOkResponse(_cloudOsTemplatesTransaction.UpdateAmazonOsTemplate(cloudOsTemplateId, input)));
        }
        #endregion

        #region GetAmazonOsTemplateDetails ...
        /// <summary>
        ///     This endpoint gets amazon os template details.
        /// </summary>
        /// <param name="cloudOsTemplateId">Template id.</param>
        /// <returns>
        ///     Returns os template details.
        ///     For Response Model, Click <a href="#models/CloudOsTemplateDto">here</a>
        /// </returns>
        [Route("{cloudOsTemplateId:int:min(1)}", Name = nameof(GetAmazonOsTemplateDetails))]
        [HttpGet]
        public HttpResponseMessage GetAmazonOsTemplateDetails(int cloudOsTemplateId)
        {
            return ExecuteFunction(
                () =>
                {
                    // Unlike the list and delete actions, no user id is passed, so details are
                    // fetched by template id alone.
                    var amazonService = _cloudOsTemplatesTransaction.GetAmazonOsTemplateDetails(cloudOsTemplateId);

                    // Details are wrapped in BaseResponseDto with HasSucceeded set, while add,
                    // update, delete and inspect return the transaction result directly; clients
                    // see two response shapes.
                    return ReturnOkResponse(new BaseResponseDto
                    {
                        HasSucceeded = true,
                        Data = amazonService
                    });
                });
        }
        #endregion

        #region DeleteAmazonOsTemplate ...
        /// <summary>
        ///     This endpoint Delete amazon os template.
        /// </summary>
        /// <param name="cloudOsTemplateId">Template Id.</param>
        /// <returns>
        ///     Returns deletion status
        ///     For Response Model, Click <a href="#models/Boolean">here</a>
        /// </returns>
        [Route("{cloudOsTemplateId:int:min(1)}")]
        [Audit(nameof(CloudType.Amazon), nameof(DeleteAmazonOsTemplate), "cloudOsTemplateId", "")]
        [HttpDelete]
        public HttpResponseMessage DeleteAmazonOsTemplate(int cloudOsTemplateId)
        {
            // The deleting user's id is passed along with the template id; the Audit attribute
            // records the route id since there is no body to name the template.
            return ExecuteFunction(
                () => ReturnOkResponse(_cloudOsTemplatesTransaction.DeleteAmazonOsTemplate(cloudOsTemplateId, CurrentApiUserId)));
        }
        #endregion

        #region AmazonInspectDisk ...
        /// <summary>
        ///     This endpoint inspects amazon os template disk size.
        /// </summary>
        /// <param name="cloudOsTemplateId">Template id.</param>
        /// <returns>
        ///     Returns inspected disk size of Amazon os templates.
        ///     For Response Model, Click <a href="#models/Int32">here</a>
        /// </returns>
        [HttpGet]
        [Route("{cloudOsTemplateId:int:min(1)}/inpect-disk", Name = nameof(AmazonInspectDisk))]
        public HttpResponseMessage AmazonInspectDisk(int cloudOsTemplateId)
        {
            // The route segment is spelled "inpect-disk"; clients call it by that exact path, so
            // renaming it changes the public URL. The user id is passed as for listing and delete.
            return ExecuteFunction(() => ReturnOkResponse(_cloudOsTemplatesTransaction.AmazonInspectDisk(cloudOsTemplateId, CurrentApiUserId)));
        }
        #endregion
        #endregion
    }
}
