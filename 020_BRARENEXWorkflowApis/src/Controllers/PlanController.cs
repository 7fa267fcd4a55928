/*
 * Exposes HTTP endpoints under "plans" for adding, updating, reading, listing, deleting, copying
 * and importing packages, plus sold-plan counts and recurring durations. Each action sets
 * CurrentAction, then passes a lambda to the base GetHttpResponseMessage and hands data work to
 * the injected transaction services. Write actions check the caller's permissions: callers without
 * ManageAllValues have a set of plan flags forced to false, and delete depends on
 * ManageAllForDelete. A duplicate name or a refused delete comes back as 200 with a Failure body.
 * A missing record gives 404, and some actions map IsSuccess to 400 or 204. Reads use the caller's
 * PlanFilterFlag, falling back to OriginalPlan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Web.Http;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Logging;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Plan;
using BRARENEX.Workflow.Apis.Models.Shared;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Declared on the class, so ValidateRights covers every action below.
    /// </summary>
    [ValidateRights]
    [RoutePrefix("plans")] //api/Plans
    public class PlanController : BaseController
    {
        /// <summary>
        /// Answers permission questions such as ManageAllValues and ManageAllForDelete for the
        /// current ApiUserId.
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermTransaction;
        /// <summary>
        /// Does most of the package work: name checks, add, update, details, delete, copy and
        /// import.
        /// </summary>
        private readonly IPlanTransaction _planTransaction;
        /// <summary>
        /// Used only by the stats endpoints for counts.
        /// </summary>
        private readonly ISoldPlanTransaction _soldPlanTransaction;
        /// <summary>
        /// Looked up by user name to read the caller's PlanFilterFlag.
        /// </summary>
        private readonly IUserTransaction _userTransaction;
        /// <summary>
        /// Reads recurring durations for a package, and deletes them when the package is deleted.
        /// </summary>
        private readonly IItemRecurringDurationsTransaction _itemRecurringDurationsTransaction;
        
        /// <summary>
        /// All five services come in through the constructor, and none is checked for null here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PlanController(IPlanTransaction planTransaction,
                              IUserPermissionsTransaction userPermTransaction,
                              IUserTransaction userTransaction,
                              ISoldPlanTransaction soldPlanTransaction,
                              IItemRecurringDurationsTransaction itemRecurringDurationsTransaction)
        {
            _userPermTransaction = userPermTransaction;
            _planTransaction = planTransaction;
            _userTransaction = userTransaction;
            _soldPlanTransaction = soldPlanTransaction;
            _itemRecurringDurationsTransaction = itemRecurringDurationsTransaction;
        }

        /// <summary>
        /// Add package for a provider
        /// </summary>
        /// <param name="input">Details for a package</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Audit("Plans", "AddPlan", "", "input.DisplayName")]
        [ValidateModel]
        [HttpPost, Route("")]
        public HttpResponseMessage AddPlan(PlanDto input)
        {
            // Set before the lambda runs; GetAllPlans and both stats actions reuse the value
            // "GetPlanDetails".
            CurrentAction = "AddPlan";
            return GetHttpResponseMessage(() =>
                                              {
                                                  if (input.Plan == null)
                                                      return Request.CreateResponse(HttpStatusCode.BadRequest);

                                                  // Read before the preset is applied; it is used only
                                                  // to decide whether the flags below are cleared.
                                                  var manageAll = _userPermTransaction.IsUserPermissionAvailable(ApiUserId,
                                                                                             UserPermissionConstants.
                                                                                                 ManageAllValues);
                                                  
                                                  // The single input is wrapped in a list because
                                                  // OwnerToUser and ApplyUserPreset work on lists;
                                                  // First() then takes the plan back out.
                                                  var planDto = new List<PlanDto> { input }.OwnerToUser();

                                                  var models = planDto.ApplyUserPreset(ApiUserId, UserPermissionConstants.ManageAllValues, UserPermissionConstants.ManagePackages);

                                                  // plan is the object held inside models, so clearing
                                                  // flags on it changes what AddPlan later receives.
                                                  var plan = models.First().Plan;

                                                  // Example: a caller without ManageAllValues who
                                                  // sends IsPrepaid=true and IsKit=true has the
                                                  // package stored with both set to false.
                                                  if (!manageAll)
                                                  {

                                                      plan.IsManageCharges = false;
                                                      plan.IsAddNew = false;
                                                      plan.IsCopy = false;
                                                      plan.IsKit = false;
                                                      plan.IsCustomApplicationCredit = false;
                                                      plan.IsPrepaid = false;
                                                      plan.IsRoleOfAustraliaWaver = false;
                                                      plan.IsNonPreferredProvider = false;
                                                      plan.IsFixedRate = false;
                                                      plan.IsPackageManual = false;
                                                      plan.IsFreeFormCatalogue = false;
                                                  }

                                                  // A taken name is reported as 200 with a Failure
                                                  // message rather than an error status, and nothing
                                                  // is saved.
                                                  if (_planTransaction.IsPlanNameExist(plan.DisplayName))
                                                  {
                                                      return Request.CreateResponse(HttpStatusCode.OK, Failure("The package name that you entered already exists. Please enter a different package name."));
                                                  }

                                                  // A failed result is returned unchanged with status
                                                  // 200, so callers must read IsSuccess.
                                                  var retVal = _planTransaction.AddPlan(models);

                                                  if (!retVal.IsSuccess)
                                                      return Request.CreateResponse(HttpStatusCode.OK, retVal);

                                                  // If the stored plan cannot be read back, an empty
                                                  // Plan is used so that setting IsEditable does not
                                                  // fail and a Success body is still sent.
                                                  var response = _planTransaction.GetPlanDetails(retVal.Item.Id, ApiUserId) ?? new Plan();

                                                  // IsEditable is worked out for this caller and the
                                                  // new id, not taken from the stored record.
                                                  response.IsEditable = _planTransaction.IsItemBeingEditable(ApiUserId, retVal.Item.Id);

                                                  return Request.CreateResponse(HttpStatusCode.OK, Success(response));

                                              });
        }

        /// <summary>
        /// Update a package details
        /// </summary>
        /// <param name="planId">Id of package that need to update</param>
        /// <param name="input">Package details</param>
        /// <param name="updateType">Type of update that requires</param>
        [RouteAttribute("{planId:int:min(1)}")]
        [ValidateModel]
        [HttpPut, Route("")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Audit("Plans", "UpdatePlan", "", "input.DisplayName")]
        public HttpResponseMessage UpdatePlan(int planId, PlanDto input, string updateType = "")
        {
            // This runs before the lambda, so when the update type qualifies the display name is
            // overwritten first, and the name check further down sees that value.
            if (IsNonTransactionUpdate(updateType))
                input.Plan.DisplayName = NonTransactionUpdateType;

            CurrentAction = "UpdatePlan";
            return GetHttpResponseMessage(() =>
                                              {
                                                  if (input.Plan == null)
                                                      return Request.CreateResponse(HttpStatusCode.BadRequest);

                                                  // Flags are cleared on input.Plan before OwnerToUser
                                                  // and the preset run. Unlike AddPlan,
                                                  // IsManageCharges is left as sent and LineItemsCount
                                                  // is set to 0.
                                                  var manageAll = _userPermTransaction.IsUserPermissionAvailable(ApiUserId, UserPermissionConstants.ManageAllValues);

                                                  if (!manageAll)
                                                  {
                                                      input.Plan.IsAddNew = false;
                                                      input.Plan.IsCopy = false;
                                                      input.Plan.IsKit = false;
                                                      input.Plan.IsCustomApplicationCredit = false;
                                                      input.Plan.IsPrepaid = false;
                                                      input.Plan.IsRoleOfAustraliaWaver = false;
                                                      input.Plan.IsNonPreferredProvider = false;
                                                      input.Plan.IsFixedRate = false;
                                                      input.Plan.IsPackageManual = false;
                                                      input.Plan.IsFreeFormCatalogue = false;
                                                      input.Plan.LineItemsCount = 0;
                                                  }

                                                  var planDto = new List<PlanDto> { input }.OwnerToUser();

                                                  var models = planDto.ApplyUserPreset(ApiUserId, UserPermissionConstants.ManageAllValues, UserPermissionConstants.ManagePackages);

                                                  var plan = models.First().Plan;

                                                  // The plan's own id is passed with the name, which
                                                  // AddPlan does not do.
                                                  if (_planTransaction.IsPlanNameExist(plan.DisplayName, planId))
                                                  {
                                                      return Request.CreateResponse(HttpStatusCode.OK, Failure("The package name that you entered already exists. Please enter a different package name."));
                                                  }

                                                  // A failed result is returned as-is with 200. On
                                                  // success, the item from UpdatePlan is returned,
                                                  // with no read-back and no IsEditable.
                                                  var retVal = _planTransaction.UpdatePlan(planId, models);

                                                  if (!retVal.IsSuccess)
                                                      return Request.CreateResponse(HttpStatusCode.OK, retVal);



                                                  return Request.CreateResponse(HttpStatusCode.OK, Success(retVal.Item));

                                              });
        }

        /// <summary>
        /// Returns one package's details, or 404 if it cannot be read or belongs to someone else
        /// while the caller is limited to UserOnly.
        /// </summary>
        [HttpGet]
        [Route("{planId:int:min(1)}", Name = "GetPlanDetails")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage GetPlanDetails(int planId)
        {
            CurrentAction = "GetPlanDetails";
            return GetHttpResponseMessage(() =>
            {

                // The null-conditional gives a null filter when no user matches the name, and the
                // next line then uses OriginalPlan.
                var filter = _userTransaction.GetByUsername(CurrentUser.UserName)?.PlanFilterFlag;
                var planDetails = _planTransaction.GetPlanDetails(planId, ApiUserId, int.MaxValue, filter ?? PlanFilterFlags.OriginalPlan);

                // Example: with the UserOnly scope, ApiUserId 5 asking for a plan whose OwnerId is
                // 7 gets 404, the same as for a missing plan.
                if (planDetails == null || (CurrentScopes.Contains(UserPermissionConstants.UserOnly) && planDetails.OwnerId != ApiUserId)) return Request.CreateResponse(HttpStatusCode.NotFound);

                // IsEditable and UsedInList are set on every returned plan, after the ownership
                // check.
                planDetails.IsEditable = _planTransaction.IsItemBeingEditable(ApiUserId, planId);

                planDetails.UsedInList = _planTransaction.IsInUsed(planId);

                // The user preset is applied to the details before they are wrapped in Success.
                return Request.CreateResponse(HttpStatusCode.OK, Success(planDetails.ApplyUserPreset(ApiUserId)));

            });
        }

        /// <summary>
        /// Delete a package
        /// </summary>
        /// <param name="planId">Id of the package that need to delete</param>
        [HttpDelete]
        [Route("{planId:int:min(1)}")]
        [Audit("Plans", "DeletePlan", "planId", "")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage DeletePlan(int planId)
        {
            CurrentAction = "DeletePlan";
            return GetHttpResponseMessage(() =>
            {
                // The same permission decides both how existence is checked and whether the delete
                // may go ahead.
                var allowToUpdate = _userPermTransaction.IsUserPermissionAvailable(ApiUserId, UserPermissionConstants.ManageAllForDelete);

                // Without the permission the existence check gets true as its second argument
                // along with ApiUserId; a plan that fails the check gives 404.
                if (_planTransaction.IsPlanExists(planId, !allowToUpdate, ApiUserId))
                {
                    // A plan that exists but that the caller may not delete gives 200 with
                    // RecordUnableToDelete, not 403.
                    if (!allowToUpdate)
                        return Request.CreateResponse(HttpStatusCode.OK, Failure(MessageConstants.RecordUnableToDelete));


                    // The usage and consolidation checks run in this order, and either one stops
                    // the delete before anything is removed.
                    if (_planTransaction.IsInUsed(planId))
                        return Request.CreateResponse(HttpStatusCode.OK, Failure(MessageConstants.RecordUnableToDelete));

                    if (_planTransaction.IsItemAssignedToUserForConsolidation(planId, ApiUserId))
                        return Request.CreateResponse(HttpStatusCode.OK, Failure(MessageConstants.UnableToDeleteAssignedRecord));

                    // The recurring duration is read before DeleteRecord runs and removed by its
                    // Id afterwards. Get gets true as its second argument here, unlike
                    // GetItemRecurringDurations.
                    var itemRecurringDuration = _itemRecurringDurationsTransaction.Get(planId, true);

                    // The request carries only the plan Id, together with the caller's id and
                    // scopes.
                    var deleteResponse = _planTransaction.DeleteRecord(new RequestBaseDto<PlanDto>()
                    {
                        ConditionalApiUserId = ApiUserId,
                        UserScopes = CurrentScopes,
                        UserId = ApiUserId,
                        EntityModel = new PlanDto() { Plan = new Models.Plan.Plan() { Id = planId } }
                    });

                    // deleting only if there is some record Id Mentioned.
                    if (itemRecurringDuration?.Id > 0)
                    {
                        // Runs only when a duration with a positive Id was found; a null result or
                        // Id 0 skips it.
                        _itemRecurringDurationsTransaction.DeleteById(itemRecurringDuration.Id);
                    }

                    // Success holds an empty string, and deleteResponse is not part of the reply.
                    return Request.CreateResponse(HttpStatusCode.OK, Success(string.Empty));
                }
                return Request.CreateResponse(HttpStatusCode.NotFound);
            });
        }

        /// <summary>
        /// Get all Packages
        /// </summary>
        /// <param name="searchDto">Search criteria for packages</param>
        [HttpGet]
        [Route("")]
        [ValidateModel]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage GetAllPlans([FromUri] PlanSearchDto searchDto)
        {
            // A null search object is replaced with a default, so the property writes below always
            // have a target.
            searchDto = searchDto ?? new PlanSearchDto();
            CurrentAction = "GetPlanDetails";

            return GetHttpResponseMessage(() =>
            {
                // Both caller ids are taken from the authenticated user and overwrite any values
                // sent in the query.
                searchDto.ApiUserId = ApiUserId;

                searchDto.ConditionalApiUserId = ApiUserId;

                // Example: OwnerId 12 from a caller without ManagePackages gives 200 with "No
                // permission to view packages."; OwnerId 0 skips the check.
                if (searchDto.OwnerId > 0)
                {
                    if (!_userPermTransaction.IsUserPermissionAvailable(searchDto.ConditionalApiUserId, UserPermissionConstants.ManagePackages))
                        return Request.CreateResponse(HttpStatusCode.OK, Failure("No permission to view packages."));
                }

                var filter = _userTransaction.GetByUsername(CurrentUser.UserName)?.PlanFilterFlag;
                // Select is deferred, so ApplyUserPreset runs for each plan only when the sequence
                // is enumerated.
                var plans = _planTransaction.GetPlansList(searchDto, filter ?? PlanFilterFlags.OriginalPlan).Select(a => a.ApplyUserPreset(ApiUserId));
                return Request.CreateResponse(HttpStatusCode.OK, Success(plans));

            });

        }

        /// <summary>
        /// Get all page stats
        /// </summary>
        
        [HttpGet]
        [Route("stats")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ValidateModel]
        public HttpResponseMessage GetAllStats()
        {
            CurrentAction = "GetPlanDetails";

            return GetHttpResponseMessage(() =>
            {
                var filter = _userTransaction.GetByUsername(CurrentUser.UserName)?.PlanFilterFlag;
                // Counts come from the sold-plan service and are queried with the OriginalPlan
                // flag.
                var plans = _soldPlanTransaction.GetCount(PlanFilterFlags.OriginalPlan) ;
                return Request.CreateResponse(HttpStatusCode.OK, Success(plans));
            });
        }

        /// <summary>
        /// Get page stats by user id and search dto
        /// </summary>
        /// <param name="ownerId">Package owner id</param>
        /// <param name="statsUserSearchDto">Search criteria</param>
        
        [HttpGet]
        [Route("stats/{ownerId:int:min(1)}")]
        [ValidateModel]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage GetAllStatsUserList(int ownerId, [FromUri] StatsUserSearchDto statsUserSearchDto)
        {
            CurrentAction = "GetPlanDetails";

            return GetHttpResponseMessage(() =>
            {
                // The route's ownerId overwrites any OwnerId sent in the query before the count is
                // requested.
                statsUserSearchDto.OwnerId = ownerId;
                var plans = _soldPlanTransaction.GetCountByOwnerId(statsUserSearchDto);
                return Request.CreateResponse(HttpStatusCode.OK, Success(plans));
            });
        }

        /// <summary>
        /// Check Plan Name availability
        /// </summary>
        /// <param name="planName">Package name to check for availability</param>
        [Route("plan-names/{planName}")]
        [HttpGet]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseMessage IsPlanNameAvailable(string planName)
        {
            // The payload is the result of IsPlanNameExist, so true means the name is already
            // taken.
            CurrentAction = "GetAllPlans";
            return GetHttpResponseMessage(() =>
            {
                return Request.CreateResponse(HttpStatusCode.OK, Success(_planTransaction.IsPlanNameExist(planName)));
            });
        }

        /// <summary>
        /// Save (Import) Draft Plan
        /// </summary>
        /// <param name="selectedPlans">Plans to import with -sep</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Audit("Plans", "SaveImportPlan","", "selectedPlans")]
        [ValidateModel]
        [Route("import/{selectedPlans}")]
        [HttpPost]
        public HttpResponseMessage SaveImportPlan(string selectedPlans)
        {
            CurrentAction = nameof(SaveImportPlan);
            return GetHttpResponseMessage(() =>
            {
                // selectedPlans is passed through as the raw route string; splitting it is left to
                // UpdatePlanForImport.
                var updateVal = _planTransaction.UpdatePlanForImport(selectedPlans, ApiUserId);

                // Unlike add and update, a failed import is answered with 400, with the result
                // still as the body.
                return Request.CreateResponse(updateVal.IsSuccess ? HttpStatusCode.OK : HttpStatusCode.BadRequest, updateVal);
            });
        }
        /// <summary>
        /// Copy (Import) an existing Plan
        /// </summary>
        /// <param name="planId">id of the rec to import</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Route("{planId:int:min(1)}/copy")]
        [HttpPost]
        public HttpResponseMessage CopyPlan(int planId)
        {
            CurrentAction = nameof(CopyPlan);
            return GetHttpResponseMessage(() =>
            {
                // The copy is made for the current ApiUserId, and a failed result gives 400.
                var imported = _planTransaction.CopyPlan(planId, ApiUserId);

                return Request.CreateResponse(imported.IsSuccess ? HttpStatusCode.OK : HttpStatusCode.BadRequest, imported);
            });
        }

        /// <summary>
        /// Get the recurring durations of a package
        /// </summary>
        /// <param name="sourceItemId">id of the package</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Route("{sourceItemId:int:min(1)}/recurring-durations")]
        [HttpGet]
        public HttpResponseMessage GetItemRecurringDurations(int sourceItemId)
        {
            CurrentAction = nameof(GetItemRecurringDurations);
            return GetHttpResponseMessage(() =>
            {
                // Only sourceItemId is passed here, without the true flag used when deleting.
                var durations = _itemRecurringDurationsTransaction.Get(sourceItemId);

                // A failed lookup is answered with 204 NoContent, with the result object still
                // passed as content.
                return Request.CreateResponse(durations.IsSuccess ? HttpStatusCode.OK : HttpStatusCode.NoContent, durations);
            });
        }

    }
}
