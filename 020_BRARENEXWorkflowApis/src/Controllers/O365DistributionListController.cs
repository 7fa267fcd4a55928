using System.Net.Http;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
	/// <summary>
	/// Every action's route begins with this prefix, and the class-level ValidateRights filter runs
	/// for every action, reads included.
	/// </summary>
	[RoutePrefix("office365/distribution-lists")]
	[ValidateRights]
	public class O365DistributionListController : BaseController
	{
		private readonly IUserPermissionsTransaction userPermissionsTransaction;

		private readonly IO365DistributionListTransaction distributionListTransaction;

		private readonly IOrganizationTransaction organizationTransaction;

		/// <summary>
		/// Autofac supplies the three transaction services through this constructor.
		/// </summary>
		public O365DistributionListController(IO365DistributionListTransaction exchangeDistributionListTransaction, IUserPermissionsTransaction userPermTransaction, IOrganizationTransaction orgTransaction)
		{
		}

		/// <summary>
		/// Unlike the other audits, this entry has no list id yet and takes "input.DisplayName"
		/// instead. The string reaches into the DTO, so renaming that property or the parameter
		/// means changing it here too.
		/// </summary>
		[Audit("O365DistributionList", "AddExchangeDistributionList", "", "input.DisplayName")]
		[ValidateModel]
		[HttpPost]
		[Route("")]
		public HttpResponseMessage AddExchangeDistributionList(ExchangeDistributionListDto input)
		{
			return default(HttpResponseMessage);
		}

		/// <summary>
		/// ValidateModel rejects a bad query before the action runs. The complex DTO binds from the
		/// query string because of [FromUri].
		/// </summary>
		[ValidateModel]
		[Route("")]
		[HttpGet]
		public HttpResponseMessage GetAllExchangeDistributionLists([FromUri] ExchangeDistributionListSearchDto searchDto)
		{
			return default(HttpResponseMessage);
		}

		/// <summary>
		/// The third Audit argument repeats the parameter name exactly, including the plural
		/// "distributionlistsId". Renaming one without the other leaves the pair out of step.
		/// </summary>
		[Audit("O365DistributionList", "UpdateExchangeDLAdministrator", "distributionlistsId", "")]
		[Route("{distributionlistsId:int:min(1)}/administrator")]
		[HttpPut]
		[ValidateModel]
		public HttpResponseMessage UpdateExchangeDLAdministrator(int distributionlistsId, UpdateExchangeDLAdminDto input)
		{
			return default(HttpResponseMessage);
		}

		/// <summary>
		/// The {distributionlistId} placeholder must match the parameter name for Web API to bind
		/// it. min(1) means an id of zero or below matches no route and never reaches the action.
		/// Other code can build links from the route name, so it should stay stable.
		/// </summary>
		[Route("{distributionlistId:int:min(1)}", Name = "GetOffice365DLDetails")]
		[HttpGet]
		public HttpResponseMessage GetOffice365DLDetails(int distributionlistId)
		{
			return default(HttpResponseMessage);
		}

		/// <summary>
		/// This action shares its template with the details GET, and only the HTTP verb attribute
		/// decides which one runs.
		/// </summary>
		[Audit("O365DistributionList", "DeleteExchangeDistributionList", "distributionlistId", "")]
		[Route("{distributionlistId:int:min(1)}")]
		[HttpDelete]
		public HttpResponseMessage DeleteExchangeDistributionList(int distributionlistId)
		{
			return default(HttpResponseMessage);
		}

		/// <summary>
		/// This named route spells its placeholder "distributionlistsId", unlike the details route.
		/// The parameter name must keep that spelling.
		/// </summary>
		[HttpGet]
		[Route("{distributionlistsId:int:min(1)}/members", Name = "GetOffice365ListMembers")]
		public HttpResponseMessage GetOffice365ListMembers(int distributionlistsId)
		{
			return default(HttpResponseMessage);
		}

		/// <summary>
		/// Members, senders and permissions each use one template with several verbs: GET reads,
		/// PUT adds or replaces, DELETE removes. Only the changing verbs carry Audit.
		/// </summary>
		[Route("{distributionlistsId:int:min(1)}/members")]
		[ValidateModel]
		[HttpPut]
		[Audit("O365DistributionList", "UpdateExchangeListMembers", "distributionlistsId", "")]
		public HttpResponseMessage UpdateExchangeListMembers(int distributionlistsId, ExchangeDistributionListMembersDto membersDto)
		{
			return default(HttpResponseMessage);
		}

		/// <summary>
		/// Web API reads the recipient list from a DELETE body here because of the explicit
		/// [FromBody].
		/// </summary>
		[Audit("O365DistributionList", "RemoveListExchangeListMembers", "distributionlistsId", "")]
		[Route("{distributionlistsId:int:min(1)}/members")]
		[ValidateModel]
		[HttpDelete]
		public HttpResponseMessage RemoveListExchangeListMembers(int distributionlistsId, [FromBody] ExchangeRecipientListDto listDet)
		{
			return default(HttpResponseMessage);
		}

		[ValidateModel]
		[Route("{distributionlistsId:int:min(1)}/accepted-senders")]
		[HttpGet]
		public HttpResponseMessage GetListAcceptedSenders(int distributionlistsId)
		{
			return default(HttpResponseMessage);
		}

		[HttpPut]
		[Route("{distributionlistsId:int:min(1)}/accepted-senders")]
		[Audit("O365DistributionList", "AddListAcceptedSenders", "distributionlistsId", "")]
		[ValidateModel]
		public HttpResponseMessage AddListAcceptedSenders(int distributionlistsId, ExchangeRecipientListDto listDet)
		{
			return default(HttpResponseMessage);
		}

		[Route("{distributionlistsId:int:min(1)}/accepted-senders")]
		[ValidateModel]
		[HttpDelete]
		[Audit("O365DistributionList", "RemoveListAcceptedSenders", "distributionlistsId", "")]
		public HttpResponseMessage RemoveListAcceptedSenders(int distributionlistsId, [FromBody] ExchangeRecipientListDto listDet)
		{
			return default(HttpResponseMessage);
		}

		/// <summary>
		/// This GET has no ValidateModel, unlike the other sender reads. Its only input is the
		/// route id, which the route constraint already checks.
		/// </summary>
		[Route("{distributionlistsId:int:min(1)}/rejected-senders")]
		[HttpGet]
		public HttpResponseMessage GetListRejectedSenders(int distributionlistsId)
		{
			return default(HttpResponseMessage);
		}

		[HttpPut]
		[Route("{distributionlistsId:int:min(1)}/rejected-senders")]
		[ValidateModel]
		[Audit("O365DistributionList", "AddListRejectedSenders", "distributionlistsId", "")]
		public HttpResponseMessage AddListRejectedSenders(int distributionlistsId, ExchangeRecipientListDto listDet)
		{
			return default(HttpResponseMessage);
		}

		[Audit("O365DistributionList", "RemoveListRejectedSenders", "distributionlistsId", "")]
		[Route("{distributionlistsId:int:min(1)}/rejected-senders")]
		[HttpDelete]
		[ValidateModel]
		public HttpResponseMessage RemoveListRejectedSenders(int distributionlistsId, [FromBody] ExchangeRecipientListDto listDet)
		{
			return default(HttpResponseMessage);
		}

		[HttpGet]
		[Route("{distributionlistsId:int:min(1)}/send-on-behalf")]
		[ValidateModel]
		public HttpResponseMessage GetListSendOnBehalfUsers(int distributionlistsId)
		{
			return default(HttpResponseMessage);
		}

		[ValidateModel]
		[HttpPut]
		[Route("{distributionlistsId:int:min(1)}/send-on-behalf")]
		[Audit("O365DistributionList", "AddListSendOnBehalfUsers", "distributionlistsId", "")]
		public HttpResponseMessage AddListSendOnBehalfUsers(int distributionlistsId, ExchangeRecipientListDto listDet)
		{
			return default(HttpResponseMessage);
		}

		[Audit("O365DistributionList", "RemoveListSendOnBehalfUsers", "distributionlistsId", "")]
		[Route("{distributionlistsId:int:min(1)}/send-on-behalf")]
		[ValidateModel]
		[HttpDelete]
		public HttpResponseMessage RemoveListSendOnBehalfUsers(int distributionlistsId, [FromBody] ExchangeRecipientListDto listDet)
		{
			return default(HttpResponseMessage);
		}

		[Audit("O365DistributionList", "AddListSendAsPermission", "distributionlistsId", "")]
		[ValidateModel]
		[HttpPut]
		[Route("{distributionlistsId:int:min(1)}/send-as-permission")]
		public HttpResponseMessage AddListSendAsPermission(int distributionlistsId, ExchangeRecipientListDto listDet)
		{
			return default(HttpResponseMessage);
		}

		[ValidateModel]
		[Route("{distributionlistsId:int:min(1)}/send-as-permission")]
		[Audit("O365DistributionList", "RemoveListSendAsPermission", "distributionlistsId", "")]
		[HttpDelete]
		public HttpResponseMessage RemoveListSendAsPermission(int distributionlistsId, [FromBody] ExchangeRecipientListDto listDet)
		{
			return default(HttpResponseMessage);
		}

		[Route("{distributionlistsId:int:min(1)}/send-as-permission")]
		[HttpGet]
		[ValidateModel]
		public HttpResponseMessage GetListSendAsPermission(int distributionlistsId)
		{
			return default(HttpResponseMessage);
		}

		[Route("{distributionlistsId:int:min(1)}/email-addresses")]
		[HttpGet]
		[ValidateModel]
		public HttpResponseMessage GetListEmailAddresses(int distributionlistsId)
		{
			return default(HttpResponseMessage);
		}

		/// <summary>
		/// POST adds an address, DELETE removes one and PUT sets the primary. All three share this
		/// template and are told apart only by verb.
		/// </summary>
		[ValidateModel]
		[Route("{distributionlistsId:int:min(1)}/email-addresses")]
		[HttpPost]
		[Audit("O365DistributionList", "AddListEmailAddress", "distributionlistsId", "")]
		public HttpResponseMessage AddListEmailAddress(int distributionlistsId, AddRecipientEmailAddressDto listDet)
		{
			return default(HttpResponseMessage);
		}

		/// <summary>
		/// Unlike the other DELETE actions, this one binds its DTO from the query string through
		/// [FromUri], so callers send the address as query parameters rather than in a body.
		/// </summary>
		[ValidateModel]
		[Route("{distributionlistsId:int:min(1)}/email-addresses")]
		[HttpDelete]
		[Audit("O365DistributionList", "DeleteListEmailAddress", "distributionlistsId", "")]
		public HttpResponseMessage DeleteListEmailAddress(int distributionlistsId, [FromUri] DeleteRecipientEmailAddressDto listDet)
		{
			return default(HttpResponseMessage);
		}

		[ValidateModel]
		[Route("{distributionlistsId:int:min(1)}/email-addresses")]
		[HttpPut]
		[Audit("O365DistributionList", "SetListPrimaryEmailAddress", "distributionlistsId", "")]
		public HttpResponseMessage SetListPrimaryEmailAddress(int distributionlistsId, SetRecipientPrimaryEmailAddressDto listDet)
		{
			return default(HttpResponseMessage);
		}

		[Route("{distributionlistsId:int:min(1)}/properties")]
		[ValidateModel]
		[HttpGet]
		public HttpResponseMessage GetListProperties(int distributionlistsId)
		{
			return default(HttpResponseMessage);
		}

		/// <summary>
		/// A PUT replaces the list's properties as a whole through the DTO. The GET on the same
		/// template reads them without an audit entry.
		/// </summary>
		[ValidateModel]
		[HttpPut]
		[Audit("O365DistributionList", "UpdateListSettings", "distributionlistsId", "")]
		[Route("{distributionlistsId:int:min(1)}/properties")]
		public HttpResponseMessage UpdateListSettings(int distributionlistsId, ExchangeDistributionListAdvancePropertiesDto listDet)
		{
			return default(HttpResponseMessage);
		}
	}
}
