/*
 * Exposes HTTP endpoints under office365/distribution-lists for creating, listing, deleting and
 * configuring distribution lists. The settings they cover are administrators, members, accepted
 * and rejected senders, send-on-behalf and send-as rights, email addresses and advanced
 * properties. Each action passes its route id and body values to one method of the injected
 * distribution-list transaction and wraps the result in an HttpResponseMessage. Reads and most
 * adds or updates return 200 with the transaction's result, creation returns 201, and removals of
 * recipients and addresses return 204 with no body. Failures arrive as exceptions: an
 * ExchangeDistributionListException, and in the email-address and property actions also an
 * ExchangeServerException, becomes a 500 response, usually carrying the exception message.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Services.ExceptionService.Exceptions;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
	/// <summary>
	/// Every action below inherits this prefix and the ValidateRights filter. The id segments use
	/// the int:min(1) constraint, so an id of 0 or below matches none of these routes and never
	/// reaches a transaction call.
	/// </summary>
	[RoutePrefix("office365/distribution-lists")]
	[ValidateRights]
	public class O365DistributionListController : BaseController
	{
		private readonly IUserPermissionsTransaction userPermissionsTransaction;

		/// <summary>
		/// Carries out every distribution-list operation the actions request. Its
		/// ExchangeDistributionListException is the failure signal that each action turns into a
		/// 500.
		/// </summary>
		private readonly IO365DistributionListTransaction distributionListTransaction;

		private readonly IOrganizationTransaction organizationTransaction;

		/// <summary>
		/// Stores the injected transactions as given, with no null checks; the parameter names
		/// differ from the fields they fill.
		/// </summary>
		public O365DistributionListController(IO365DistributionListTransaction exchangeDistributionListTransaction, IUserPermissionsTransaction userPermTransaction, IOrganizationTransaction orgTransaction)
		{
			distributionListTransaction = exchangeDistributionListTransaction;
			userPermissionsTransaction = userPermTransaction;
			organizationTransaction = orgTransaction;
		}

		/// <summary>
		/// The fourth Audit argument refers to input.DisplayName, which matches this action's
		/// parameter name. Keep the string in step if the parameter or its property is renamed.
		/// </summary>
		[Audit("O365DistributionList", "AddExchangeDistributionList", "", "input.DisplayName")]
		[ValidateModel]
		[HttpPost]
		[Route("")]
		public HttpResponseMessage AddExchangeDistributionList(ExchangeDistributionListDto input)
		{
			try
			{
				// The creating user is passed in from CurrentUser rather than read from the
				// request body.
				var distributionList = distributionListTransaction.CreateExchangeDistributionList(input, CurrentUser);

				// Replies 201 Created with whatever object the transaction returns for the new
				// list.
				return Request.CreateResponse(System.Net.HttpStatusCode.Created, distributionList);
			}
			catch (ExchangeDistributionListException)
			{
				// Unlike most actions here, the failure response carries no message body, so the
				// client only sees the status code.
				return Request.CreateResponse(HttpStatusCode.InternalServerError);
			}
		}

		[ValidateModel]
		[Route("")]
		[HttpGet]
		public HttpResponseMessage GetAllExchangeDistributionLists([FromUri] ExchangeDistributionListSearchDto searchDto)
		{
			try
			{
				// Guards against binding producing no search object, so the OwnerId default below
				// always has an instance to write to.
				if (searchDto == null)
				{
					searchDto = new ExchangeDistributionListSearchDto();
				}

				// Without an explicit OwnerId, the filter falls back to the caller's own id. For
				// example, a request with no query string is searched as OwnerId = CurrentUser.Id.
				if (searchDto.OwnerId == null)
				{
					searchDto.OwnerId = CurrentUser.Id;
				}

				// The organization and caller ids come from CurrentUser, not from the query
				// string, so the client cannot supply them through searchDto.
				var exchangeDistributionList = distributionListTransaction.GetAllExchangededDistributionLists(CurrentUser.OrganizationId, CurrentUser.Id, searchDto);

				return Request.CreateResponse(HttpStatusCode.OK, exchangeDistributionList);
			}
			catch (ExchangeDistributionListException)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError);
			}
		}

		/// <summary>
		/// The third Audit argument repeats the parameter name distributionlistsId exactly. The
		/// same holds for the other audited actions below, so a rename must change both.
		/// </summary>
		[Audit("O365DistributionList", "UpdateExchangeDLAdministrator", "distributionlistsId", "")]
		[Route("{distributionlistsId:int:min(1)}/administrator")]
		[HttpPut]
		[ValidateModel]
		public HttpResponseMessage UpdateExchangeDLAdministrator(int distributionlistsId, UpdateExchangeDLAdminDto input)
		{
			try
			{
				// The transaction's result is returned as the body directly. On failure the
				// exception message becomes the 500 body.
				return Request.CreateResponse(HttpStatusCode.OK, distributionListTransaction.UpdateExchangeListAdministrators(distributionlistsId, input));
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
			}
		}

		/// <summary>
		/// The route name lets other code generate a link to a single list's details by name rather
		/// than by building the URL by hand.
		/// </summary>
		[Route("{distributionlistId:int:min(1)}", Name = "GetOffice365DLDetails")]
		[HttpGet]
		public HttpResponseMessage GetOffice365DLDetails(int distributionlistId)
		{
			try
			{
				var data = distributionListTransaction.GetExchangeDLDetails(distributionlistId);
				return Request.CreateResponse(HttpStatusCode.OK, data);

			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

			}
		}

		[Audit("O365DistributionList", "DeleteExchangeDistributionList", "distributionlistId", "")]
		[Route("{distributionlistId:int:min(1)}")]
		[HttpDelete]
		public HttpResponseMessage DeleteExchangeDistributionList(int distributionlistId)
		{
			try
			{
				// Deleting the whole list replies 200 with no content, whereas the recipient
				// removals below reply 204.
				distributionListTransaction.DeleteExchangeDistributionList(distributionlistId);
				return Request.CreateResponse(HttpStatusCode.OK);

			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

			}
		}

		/// <summary>
		/// Named so that links to a list's member collection can be generated by route name.
		/// </summary>
		[HttpGet]
		[Route("{distributionlistsId:int:min(1)}/members", Name = "GetOffice365ListMembers")]
		public HttpResponseMessage GetOffice365ListMembers(int distributionlistsId)
		{
			try
			{
				var mailbox = distributionListTransaction.GetExchangeDistributionListMembers(distributionlistsId);
				return Request.CreateResponse(HttpStatusCode.OK, mailbox);

			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

			}
		}

		[Route("{distributionlistsId:int:min(1)}/members")]
		[ValidateModel]
		[HttpPut]
		[Audit("O365DistributionList", "UpdateExchangeListMembers", "distributionlistsId", "")]
		public HttpResponseMessage UpdateExchangeListMembers(int distributionlistsId, ExchangeDistributionListMembersDto membersDto)
		{
			try
			{
				// Members are updated through PUT with the body DTO as a whole, and the
				// transaction's response is echoed back with 200.
				var resp = distributionListTransaction.UpdateExchangeDistributionListMembers(distributionlistsId, membersDto);
				return Request.CreateResponse(HttpStatusCode.OK, resp);

			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

			}
		}

		[Audit("O365DistributionList", "RemoveListExchangeListMembers", "distributionlistsId", "")]
		[Route("{distributionlistsId:int:min(1)}/members")]
		[ValidateModel]
		[HttpDelete]
		public HttpResponseMessage RemoveListExchangeListMembers(int distributionlistsId, [FromBody] ExchangeRecipientListDto listDet)
		{
			try
			{
				var dataset = distributionListTransaction.RemoveExchangeListMembers(distributionlistsId, listDet.RecipientId);
				// The transaction's return value is not sent back; success is reported only as 204
				// No Content.
				return Request.CreateResponse(HttpStatusCode.NoContent);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

			}
		}

		[ValidateModel]
		[Route("{distributionlistsId:int:min(1)}/accepted-senders")]
		[HttpGet]
		public HttpResponseMessage GetListAcceptedSenders(int distributionlistsId)
		{
			try
			{
				// Reads the list's accepted senders; nothing is checked here beyond the route
				// constraint on the id.
				var resp = distributionListTransaction.GetExchangeDistributionListAcceptedSenders(distributionlistsId);
				return Request.CreateResponse(HttpStatusCode.OK, resp);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

			}
		}

		[HttpPut]
		[Route("{distributionlistsId:int:min(1)}/accepted-senders")]
		[Audit("O365DistributionList", "AddListAcceptedSenders", "distributionlistsId", "")]
		[ValidateModel]
		public HttpResponseMessage AddListAcceptedSenders(int distributionlistsId, ExchangeRecipientListDto listDet)
		{
			try
			{
				// PUT on accepted-senders calls the Add transaction with the recipient ids from
				// the body and returns its result with 200.
				var resp = distributionListTransaction.AddExchangeDistributionListAcceptedSenders(distributionlistsId, listDet.RecipientId);
				return Request.CreateResponse(HttpStatusCode.OK, resp);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

			}
		}

		[Route("{distributionlistsId:int:min(1)}/accepted-senders")]
		[ValidateModel]
		[HttpDelete]
		[Audit("O365DistributionList", "RemoveListAcceptedSenders", "distributionlistsId", "")]
		public HttpResponseMessage RemoveListAcceptedSenders(int distributionlistsId, [FromBody] ExchangeRecipientListDto listDet)
		{
			try
			{
				// Like the other recipient removals, this reads ids from the DELETE body and
				// answers 204 without returning data.
				distributionListTransaction.RemoveExchangeDistributionListAcceptedSenders(distributionlistsId, listDet.RecipientId);
				return Request.CreateResponse(HttpStatusCode.NoContent);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

			}
		}

		[Route("{distributionlistsId:int:min(1)}/rejected-senders")]
		[HttpGet]
		public HttpResponseMessage GetListRejectedSenders(int distributionlistsId)
		{
			try
			{
				var resp = distributionListTransaction.GetExchangeDistributionListRejectedSenders(distributionlistsId);
				return Request.CreateResponse(HttpStatusCode.OK, resp);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

			}
		}

		[HttpPut]
		[Route("{distributionlistsId:int:min(1)}/rejected-senders")]
		[ValidateModel]
		[Audit("O365DistributionList", "AddListRejectedSenders", "distributionlistsId", "")]
		public HttpResponseMessage AddListRejectedSenders(int distributionlistsId, ExchangeRecipientListDto listDet)
		{
			try
			{
				// Mirrors the accepted-senders add, but for the rejected-senders collection of the
				// same list.
				var resp = distributionListTransaction.AddExchangeDistributionListRejectedSenders(distributionlistsId, listDet.RecipientId);
				return Request.CreateResponse(HttpStatusCode.OK, resp);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

			}
		}

		[Audit("O365DistributionList", "RemoveListRejectedSenders", "distributionlistsId", "")]
		[Route("{distributionlistsId:int:min(1)}/rejected-senders")]
		[HttpDelete]
		[ValidateModel]
		public HttpResponseMessage RemoveListRejectedSenders(int distributionlistsId, [FromBody] ExchangeRecipientListDto listDet)
		{
			try
			{
				// Removes rejected senders using the recipient ids from the body; any result is
				// discarded in favour of 204.
				distributionListTransaction.RemoveExchangeDistributionListRejectedSenders(distributionlistsId, listDet.RecipientId);
				return Request.CreateResponse(HttpStatusCode.NoContent);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

			}
		}

		[HttpGet]
		[Route("{distributionlistsId:int:min(1)}/send-on-behalf")]
		[ValidateModel]
		public HttpResponseMessage GetListSendOnBehalfUsers(int distributionlistsId)
		{
			try
			{
				var resp = distributionListTransaction.GetExchangeDistributionListSendOnBehalfUsers(distributionlistsId);
				return Request.CreateResponse(HttpStatusCode.OK, resp);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

			}
		}

		[ValidateModel]
		[HttpPut]
		[Route("{distributionlistsId:int:min(1)}/send-on-behalf")]
		[Audit("O365DistributionList", "AddListSendOnBehalfUsers", "distributionlistsId", "")]
		public HttpResponseMessage AddListSendOnBehalfUsers(int distributionlistsId, ExchangeRecipientListDto listDet)
		{
			try
			{
				// Grants send-on-behalf to the recipient ids in the body and returns the
				// transaction's result.
				var resp = distributionListTransaction.AddExchangeDistributionListSendOnBehalfUsers(distributionlistsId, listDet.RecipientId);
				return Request.CreateResponse(HttpStatusCode.OK, resp);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

			}
		}

		[Audit("O365DistributionList", "RemoveListSendOnBehalfUsers", "distributionlistsId", "")]
		[Route("{distributionlistsId:int:min(1)}/send-on-behalf")]
		[ValidateModel]
		[HttpDelete]
		public HttpResponseMessage RemoveListSendOnBehalfUsers(int distributionlistsId, [FromBody] ExchangeRecipientListDto listDet)
		{
			try
			{
				// Revokes send-on-behalf for the body's recipient ids and replies 204.
				distributionListTransaction.RemoveExchangeDistributionListSendOnBehalfUsers(distributionlistsId, listDet.RecipientId);
				return Request.CreateResponse(HttpStatusCode.NoContent);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);

			}
		}

		[Audit("O365DistributionList", "AddListSendAsPermission", "distributionlistsId", "")]
		[ValidateModel]
		[HttpPut]
		[Route("{distributionlistsId:int:min(1)}/send-as-permission")]
		public HttpResponseMessage AddListSendAsPermission(int distributionlistsId, ExchangeRecipientListDto listDet)
		{
			try
			{
				// Unlike the other recipient collections, send-as has its add, remove and read
				// actions declared in that order. Here the result is passed straight into the
				// response.
				return Request.CreateResponse(HttpStatusCode.OK, distributionListTransaction.AddExchangeDistributionListSendAsPermission(distributionlistsId, listDet.RecipientId));
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
			}
		}

		[ValidateModel]
		[Route("{distributionlistsId:int:min(1)}/send-as-permission")]
		[Audit("O365DistributionList", "RemoveListSendAsPermission", "distributionlistsId", "")]
		[HttpDelete]
		public HttpResponseMessage RemoveListSendAsPermission(int distributionlistsId, [FromBody] ExchangeRecipientListDto listDet)
		{
			try
			{
				// Removes send-as rights for the body's recipient ids and replies 204 with no
				// body.
				distributionListTransaction.RemoveExchangeDistributionListSendAsPermission(distributionlistsId, listDet.RecipientId);
				return Request.CreateResponse(HttpStatusCode.NoContent);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
			}
		}

		[Route("{distributionlistsId:int:min(1)}/send-as-permission")]
		[HttpGet]
		[ValidateModel]
		public HttpResponseMessage GetListSendAsPermission(int distributionlistsId)
		{
			try
			{
				return Request.CreateResponse(HttpStatusCode.OK, distributionListTransaction.GetExchangeDistributionListSendAsPermission(distributionlistsId));
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
			}
		}

		[Route("{distributionlistsId:int:min(1)}/email-addresses")]
		[HttpGet]
		[ValidateModel]
		public HttpResponseMessage GetListEmailAddresses(int distributionlistsId)
		{
			try
			{
				// The email-address and property actions identify the caller by
				// CurrentUser.ApiUserId, while create and list use CurrentUser itself or
				// CurrentUser.Id.
				var resp = distributionListTransaction.GetListEmailAddresses(CurrentUser.ApiUserId, distributionlistsId);
				return Request.CreateResponse(HttpStatusCode.OK, resp);
			}
			catch (ExchangeServerException ese)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, ese.Message);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
			}
		}

		[ValidateModel]
		[Route("{distributionlistsId:int:min(1)}/email-addresses")]
		[HttpPost]
		[Audit("O365DistributionList", "AddListEmailAddress", "distributionlistsId", "")]
		public HttpResponseMessage AddListEmailAddress(int distributionlistsId, AddRecipientEmailAddressDto listDet)
		{
			try
			{
				// Adds one address from the body and replies 200 with no content.
				distributionListTransaction.AddListEmailAddress(CurrentUser.ApiUserId, distributionlistsId, listDet.EmailAddress);
				return Request.CreateResponse(HttpStatusCode.OK);
			}
			catch (ExchangeServerException ese)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, ese.Message);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
			}
		}

		[ValidateModel]
		[Route("{distributionlistsId:int:min(1)}/email-addresses")]
		[HttpDelete]
		[Audit("O365DistributionList", "DeleteListEmailAddress", "distributionlistsId", "")]
		public HttpResponseMessage DeleteListEmailAddress(int distributionlistsId, [FromUri] DeleteRecipientEmailAddressDto listDet)
		{
			try
			{
				distributionListTransaction.DeleteListEmailAddress(CurrentUser.ApiUserId, distributionlistsId, listDet.EmailAddresses);
				return Request.CreateResponse(HttpStatusCode.NoContent);
			}
			catch (ExchangeServerException ese)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, ese.Message);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
			}
		}

		/// <summary>
		/// PUT on email-addresses does not replace the collection; it sets the body's single
		/// address as the primary one.
		/// </summary>
		[ValidateModel]
		[Route("{distributionlistsId:int:min(1)}/email-addresses")]
		[HttpPut]
		[Audit("O365DistributionList", "SetListPrimaryEmailAddress", "distributionlistsId", "")]
		public HttpResponseMessage SetListPrimaryEmailAddress(int distributionlistsId, SetRecipientPrimaryEmailAddressDto listDet)
		{
			try
			{
				distributionListTransaction.SetListPrimaryEmailAddress(CurrentUser.ApiUserId, distributionlistsId, listDet.EmailAddress);
				return Request.CreateResponse(HttpStatusCode.OK);
			}
			catch (ExchangeServerException ese)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, ese.Message);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
			}
		}

		[Route("{distributionlistsId:int:min(1)}/properties")]
		[ValidateModel]
		[HttpGet]
		public HttpResponseMessage GetListProperties(int distributionlistsId)
		{
			try
			{
				// Reads the list's advanced properties on behalf of the caller's API user id.
				var resp = distributionListTransaction.GetListProperties(CurrentUser.ApiUserId, distributionlistsId);
				return Request.CreateResponse(HttpStatusCode.OK, resp);
			}
			catch (ExchangeServerException ese)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, ese.Message);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
			}
		}

		[ValidateModel]
		[HttpPut]
		[Audit("O365DistributionList", "UpdateListSettings", "distributionlistsId", "")]
		[Route("{distributionlistsId:int:min(1)}/properties")]
		public HttpResponseMessage UpdateListSettings(int distributionlistsId, ExchangeDistributionListAdvancePropertiesDto listDet)
		{
			try
			{

				// Size limits are checked here before any transaction call. A null size is left
				// alone, so the field is accepted when omitted.
				if (listDet.MaxReceiveSize != null)
				{
					// Only values from 1 to 1999 are rejected. For example, 1500 satisfies 1500 >
					// 0 and 1500 < 2000 and throws, while 0 and 2000 both pass.
					if (listDet.MaxReceiveSize > 0 && listDet.MaxReceiveSize < 2000)
					{
						// The exception is thrown inside this try, so the catch below turns it
						// into a 500 whose body is the error message, and UpdateListSettings is
						// never called.
						throw new ExchangeDistributionListException(ExceptionCodes.ExchangeDistributionListExceptionCodes.MaxReceiveSizeSholudBe0OrBetween2_1024, Error.ExchangeDistributionList.UpdateListSettings.MaxReceiveSizeSholudBe0OrBetween2_1024);
					}
				}

				// The same rule applies to MaxSendSize: null, 0 and values of 2000 or more pass,
				// and values from 1 to 1999 throw before the update.
				if (listDet.MaxSendSize != null)
				{
					if (listDet.MaxSendSize > 0 && listDet.MaxSendSize < 2000)
					{
						throw new ExchangeDistributionListException(ExceptionCodes.ExchangeDistributionListExceptionCodes.MaxReceiveSizeSholudBe0OrBetween2_1024, Error.ExchangeDistributionList.UpdateListSettings.MaxSendSizeSholudBe0OrBetween2_1024);
					}
				}

				// Reached only when neither size falls in the range from 1 to 1999. The whole DTO
				// is then handed to the transaction along with the caller's API user id.
				var resp = distributionListTransaction.UpdateListSettings(CurrentUser.ApiUserId, distributionlistsId, listDet);

				return Request.CreateResponse(HttpStatusCode.OK, resp);
			}
			catch (ExchangeServerException ese)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, ese.Message);
			}
			catch (ExchangeDistributionListException e)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, e.Message);
			}
		}
	}
}
