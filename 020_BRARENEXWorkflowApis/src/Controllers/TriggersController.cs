/*
 * Serves trigger definitions under exchange/triggers, plus the lookup data used to build them:
 * trigger entities, and the tags and actions for each entity. Every action passes straight through
 * to the triggers transaction and returns its result in the response body, with no try/catch in
 * this controller. Adding a trigger passes ApiUserId while the list, detail, update and delete
 * calls pass ConditionalApiUserId. The entity, tag and action lookups take no user id at all.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;

using AutoMapper;

using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Trigges;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

using Newtonsoft.Json;

namespace BRARENEX.Workflow.Apis.Controllers
{
    [RoutePrefix("exchange/triggers")]
    [ValidateRights]
    public class TriggersController : BaseController
    {
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly ITriggersTransaction _triggersTransaction;
        
        public TriggersController(ITriggersTransaction triggersTransaction, IUserPermissionsTransaction userPermTransaction)
        {
            _triggersTransaction = triggersTransaction;
            _userPermTransaction = userPermTransaction;
        }

        [HttpGet]
        [Route("")]
        public HttpResponseMessage GetAllTriggers([FromUri] TriggerSearchDto searchDto)
        {
            // A null search DTO is replaced by an empty one, so the transaction never receives
            // null criteria.
            return Request.CreateResponse(HttpStatusCode.OK, _triggersTransaction.GetAllTriggers(ConditionalApiUserId, searchDto ?? new TriggerSearchDto()));
        }

        [HttpPost]
        [Route("")]
        [ValidateModel]
        [Audit("Triggers", "AddTrigger", "input.TriggerName", "")]
        public HttpResponseMessage AddTrigger(TriggerDto input)
        {
            return Request.CreateResponse(HttpStatusCode.Created, _triggersTransaction.AddTrigger(ApiUserId, input));
        }

        [HttpPut]
        [Route("{triggerId:int:min(1)}")]
        [ValidateModel]
        [Audit("Triggers", "UpdateTrigger", "input.TriggerId","")]
        public HttpResponseMessage UpdateTrigger(int triggerId, TriggerDto input)
        {
            // The route id overwrites any TriggerId in the body before the update, so the URL
            // decides which trigger changes; a PUT to triggers/7 whose body says 3 updates trigger
            // 7.
            input.TriggerId = triggerId;
            return Request.CreateResponse(HttpStatusCode.OK, _triggersTransaction.UpdateTrigger(ConditionalApiUserId, input));
        }

        [HttpGet]
        [Route("{triggerId:int:min(1)}", Name = "GetTriggerDetails")]
        public HttpResponseMessage GetTriggerDetails(int triggerId)
        {
            return Request.CreateResponse(HttpStatusCode.OK, _triggersTransaction.GetTriggerDetails(ConditionalApiUserId, triggerId));
        }

        [HttpDelete]        
        [Route("{triggerId:int:min(1)}")]
        [Audit("Triggers", "DeleteTrigger", "triggerId", "")]
        public HttpResponseMessage DeleteTrigger(int triggerId)
        {
            _triggersTransaction.DeleteTrigger(ConditionalApiUserId, triggerId);
            // The delete answers 200 with an empty body rather than 204.
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpGet]
        [Route("entities")]
        public HttpResponseMessage GetAllTriggerEntities()
        {
            // The literal entities segment cannot be mistaken for a trigger id, since it fails the
            // int constraint on the id routes.
            return Request.CreateResponse(HttpStatusCode.OK, _triggersTransaction.GetAllTriggerEntities());
        }

        [HttpGet]
        [Route("tags/{triggerEntityId:int:min(1)}")]
        public HttpResponseMessage GetTriggerTags(int triggerEntityId, [FromUri] TriggerTagsSearchDto searchDto)
        {
            return Request.CreateResponse(HttpStatusCode.OK, _triggersTransaction.GetTriggerTags(triggerEntityId, searchDto ?? new TriggerTagsSearchDto()));
        }

        [Route("actions/{triggerEntityId:int:min(1)}")]
        [HttpGet]
        public HttpResponseMessage GetTriggerActions(int triggerEntityId, [FromUri] TriggerSearchDto searchDto)
        {
            // Actions reuse TriggerSearchDto for filtering, unlike tags, which have their own
            // search type; a null value again becomes an empty DTO.
            return Request.CreateResponse(HttpStatusCode.OK, _triggersTransaction.GetTriggerActions(triggerEntityId, searchDto ?? new TriggerSearchDto()));
        }
    }
}
