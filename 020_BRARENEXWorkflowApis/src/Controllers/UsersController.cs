/*
 * Serves the "panel-users" HTTP endpoints that create, update, enable, disable and delete panel
 * users and that manage their profiles, billing profiles, billing settings, summary counts and
 * password recovery. Each action takes the caller's id from Rbac.UserId and passes it, with route
 * and body values, to one of the injected transaction services. It then turns the returned result
 * (IsSucceeded, Record, Messages) into a response: success wraps Record in an OperationResult, and
 * failure becomes a 400 from CreateErrorResponse or ValidationExceptionHandler. Every action runs
 * inside a StopWatchHelper using block that receives a log method and, in most actions, a numeric
 * threshold. Password recovery spans two anonymous requests: the first emails a confirmation hash,
 * and the second resolves that hash and emails again.
 */
namespace BRARENEX.Workflow.Apis.Controllers
{
	using System;
	using System.Collections.Generic;
	using System.Net;
	using System.Net.Http;
	using System.Web.Http;
	using Attributes.Filters;
	using Models.BillingConfig;
	using Models.Report;
	using Models.User;
	using Transactions.Interfaces;

	/// <summary>
	/// Routes below are relative to panel-users, so Route("") answers at panel-users itself and
	/// "{userId}" at panel-users/{userId}; the int:min constraints reject negative ids, or zero
	/// where min(1) is used, before an action runs.
	/// </summary>
	[RoutePrefix("panel-users")]
	[ValidateRights]
	public class UsersController : BaseController
	{
		/// <summary>
		/// Services set once in the constructor and only read afterwards; the controller keeps no
		/// other per-request state of its own.
		/// </summary>
		private readonly IEmailHelperTransaction _emailHelperTransaction;
		private readonly IUserPermissionsTransaction _userPermTransaction;
		private readonly IUserTransaction _userTransaction;
		private readonly IQueuedOperationTransaction _queuedOperationTransaction;
		private readonly ITokenTransaction _tokenTransaction;
		private readonly IBillingConfigTransaction _billingConfigTransaction;
		private readonly IQuotaReportTransaction _quotaReportTransaction;
		private readonly IUserRoleTransaction _userRoleTransaction;
		private readonly IBillingServicesTransaction _billingServicesTransaction;
		private readonly IOrganizationTransaction _organizationTransaction;
		private readonly IServersTransaction _serversTransaction;
		private readonly IDatabasesTransaction _databaseTransaction;

		/// <summary>
		/// Stores each injected service in its matching field and does nothing else.
		/// </summary>
		public UsersController(IUserTransaction userTransaction, IUserPermissionsTransaction userPermTransaction,
			IEmailHelperTransaction emailHelperTransaction, IQueuedOperationTransaction queuedOperationTransaction,
			ITokenTransaction tokenTransaction, IBillingConfigTransaction billingConfigTransaction,
			IQuotaReportTransaction quotaReportTransaction,
			IUserRoleTransaction userRoleTransaction, IBillingServicesTransaction billingServicesTransaction,
			IOrganizationTransaction organizationTransaction, IServersTransaction serversTransaction,
			IDatabasesTransaction databaseTransaction)
		{
			_userTransaction = userTransaction;
			_userPermTransaction = userPermTransaction;
			_emailHelperTransaction = emailHelperTransaction;
			_queuedOperationTransaction = queuedOperationTransaction;
			_tokenTransaction = tokenTransaction;
			_billingConfigTransaction = billingConfigTransaction;
			_quotaReportTransaction = quotaReportTransaction;
			_userRoleTransaction = userRoleTransaction;
			_billingServicesTransaction = billingServicesTransaction;
			_organizationTransaction = organizationTransaction;
			_serversTransaction = serversTransaction;
			_databaseTransaction = databaseTransaction;
		}

		[Route("")]
		[HttpPost]
		[ValidateModel]
		[Audit("Users", "AddUser", "", "input.UserName")]
		public HttpResponseMessage AddUser(AddUserDto input)
		{
			using (new StopWatchHelper(Log.Info, 2000))
			{
				var apiUserId = Rbac.UserId;

				// When the new user's parent is not the caller, GetUserPermission (with
				// checkConfig false) must find that parent under the caller; a null result stops
				// the request with 400 before anything is created. For example, caller 10 adding
				// under parent 10 skips the lookup, while parent 25 requires GetUserPermission(10,
				// 25) to return a value.
				if (input.ParentId != apiUserId)
				{
					var parentUser = _userPermTransaction.GetUserPermission(apiUserId, input.ParentId, checkConfig: false);
					if (parentUser == null)
					{
						return new ValidationExceptionHandler().CreateResponse(HttpStatusCode.BadRequest, "The current parent user ID is not within permitted parents");
					}
				}

				// Passes when the caller is an IIS user or an agent; any other caller passes only
				// as a CMP manager with input.IsCascadless true. A CMP manager sending
				// IsCascadless false gets "Invalid Caller."; because the parent check runs first,
				// a bad parent is reported before this check.
				if ((Rbac.User.IsIISUser || Rbac.User.IsAgent) == false && (!Rbac.User.IsCMPManager || input.IsCascadless == false))
					return new ValidationExceptionHandler().CreateResponse(HttpStatusCode.BadRequest, "Invalid Caller.");


				// Creation and permission rules beyond the two checks above are handled inside
				// AddNewUser; its Messages become the 400 body on failure.
				var result = _userPermTransaction.AddNewUser(apiUserId, input);
				bool emailSent = false;

				// The login-details email is only attempted after a successful create, and its
				// outcome never changes the status: a failed send still returns 201, with Email
				// false next to the created User.
				if (result.IsSucceeded)
				{
					emailSent = _emailHelperTransaction.SendUserLoginDetailsToNewlyCreatedUser(result.Record);
				}
				else
				{
					return CreateErrorResponse(HttpStatusCode.BadRequest, result.Messages);
				}

				return CreateResponse(HttpStatusCode.Created, new OperationResult(true, new
				{
					User = result.Record,
					Email = emailSent
				}));
			}
		}
		
		[Route("{userId:int:min(0)}")]
		[HttpPut]
		[ValidateModel]
		[Audit("Users", "UpdateUser", "userId", "")]
		public HttpResponseMessage UpdateUser(int userId, UserUpdateDto user)
		{
			using (new StopWatchHelper(Log.Info))
			{
				int apiUserId = Rbac.UserId;

				// The target user must sit in the caller's permitted tree and also be allowed on
				// the current IIS server; both checks return the same message, so the client
				// cannot tell which one failed.
				if (!_userPermTransaction.IsUserAvailableInPermittedTree(apiUserId, userId))
				{
					return new ValidationExceptionHandler().CreateResponse(HttpStatusCode.BadRequest, "User, you are trying to update, is not available in your permitted tree.");
				}


				if (!_userPermTransaction.IsUserPermittedForCurrentIISServer(userId, Identity.CurrentIISServerType,
					Identity.CurrentIISServer))
				{
					return new ValidationExceptionHandler().CreateResponse(HttpStatusCode.BadRequest, "User, you are trying to update, is not available in your permitted tree.");
				}


				// Billing dates are filtered by cycle type, so the transaction never receives both
				// kinds at once.
				DateTime? EffectiveDate = null,EffectiveFrom=null;
				int? MonthlyBillingDate = null;

				// For "StartupDate" only MonthlyBillingDate is forwarded and both effective dates
				// stay null; for any other value, including null, EffectiveFrom and EffectiveDate
				// are forwarded and MonthlyBillingDate stays null.
				if (user.BillingCycleType != "StartupDate")
				{
					EffectiveFrom = user.EffectiveFrom;
					EffectiveDate = user.EffectiveDate;
				}
				else
					MonthlyBillingDate = user.MonthlyBillingDate;

				// Arguments are positional, with EffectiveDate placed before EffectiveFrom;
				// swapping them would compile and silently exchange the two dates.
				var result = _userTransaction.UpdateUser(apiUserId, userId, user.Email, 
					user.ParentUserId, user.OrgId, user.SetupDate,EffectiveDate,EffectiveFrom, 
					user.GeneralToken, MonthlyBillingDate, user.BillingCycleType,
					user.UserIPAllowedList, user.UserIPLockedList,user.UseOrgDefaultLimits,user.PBX);
				
				if (result.IsSucceeded)
				{
					return CreateResponse(HttpStatusCode.OK, new OperationResult(true, result.Record));
				}
				else
				{
					return CreateErrorResponse(HttpStatusCode.BadRequest, result.Messages);
				}
			}
		}

		[Route("{userId:int:min(1)}/disable")]
		[HttpPut]
		[Audit("Users", "DisableUser", "userId", "")]
		public HttpResponseMessage DisableUser(int userId, UserDisableOptionDto disableOptionDto)
		{
			using (new StopWatchHelper(Log.DebugFormat, 2000))
			{
				int apiUserId = Rbac.UserId;

				// A caller disabling their own account is rejected here, before DisableUser is
				// called.
				if (apiUserId == userId)
				{
					return new ValidationExceptionHandler().CreateResponse(HttpStatusCode.BadRequest, "You can't disable yourself");
				}

				var result = _userPermTransaction.DisableUser(apiUserId, userId, disableOptionDto);
				if (!result.IsSucceeded)
				{
					return CreateErrorResponse(HttpStatusCode.BadRequest, result.Messages);
				}
			}
            // Reached only on success; the response is built after the using block has ended, so
            // it is not timed.
            return CreateResponse(HttpStatusCode.OK,
                new OperationResult(true, "User has been successfully disabled."));
		}

		[Route("{userId:int:min(1)}/enable")]
		[HttpPut]
		[ValidateModel]
		[Audit("Users", "EnableUser", "userId", "")]
		public HttpResponseMessage EnableUser(int userId)
		{
			using (new StopWatchHelper(Log.DebugFormat, 2000))
			{
				int apiUserId = Rbac.UserId;

				// Success returns 201 Created, unlike the 200 that DisableUser returns.
				var enable = _userPermTransaction.EnableUser(apiUserId, userId);

				if (!enable.IsSucceeded)
				{
					return CreateErrorResponse(HttpStatusCode.BadRequest, enable.Messages);
				}
			}
            return CreateResponse(HttpStatusCode.Created,
                new OperationResult(true, "User has been enabled successfully."));
		}

		[Route("{userId:int:min(0)}/change-password")]
		[HttpPut]
		[ValidateModel]
		[Audit("Users", "ChangePassword", "userId", "")]
		public HttpResponseMessage ChangePassword(int userId, UserChangePasswordDto userPasswordDto)
		{
			using (new StopWatchHelper(Log.Info, 150))
			{
				var apiUserId = Rbac.UserId;

				// This call's result is not inspected; the response below depends only on
				// ChangePassword's result. Route min(0) also admits userId 0.
				_userPermTransaction.ValidParentUser(userId, apiUserId);

				// Both password fields are passed through so that ChangePassword compares them;
				// this action does not check that they match.
				var result = _userPermTransaction.ChangePassword(apiUserId, userId, userPasswordDto.NewPassword,
					userPasswordDto.ConfirmPassword);
				if (result.IsSucceeded)
				{
					return CreateResponse(HttpStatusCode.OK, new OperationResult(true, result.Record));
				}
				else
				{
					return CreateErrorResponse(HttpStatusCode.BadRequest, result.Messages);
				}
			}
		}

		[Route("{userId:int:min(1)}/change-ownership")]
		[HttpPut]
		public HttpResponseMessage ChangeOwnership(int userId)
		{
			using (new StopWatchHelper(Log.Info, 150))
			{

				var validationMessages = new List<string>();
				var apiUserId = Rbac.UserId;

				// The caller acts as the prospective owner, so the IIS-server eligibility check
				// runs on the caller's id, not on userId.
				var ownerId = apiUserId;

				var isParentEligible = false;

				if (validationMessages.Count == 0)
				{
					isParentEligible = _userPermTransaction.IsUserPermittedForCurrentIISServer(ownerId, Identity.CurrentIISServerType,
						Identity.CurrentIISServer);
				}

				// ChangeUserOwnership receives the eligibility flag and the message list and
				// decides the outcome; this action has no Audit attribute, unlike the other write
				// actions.
				var result = _userTransaction.ChangeUserOwnership(apiUserId, userId, isParentEligible, validationMessages);

				if (result.IsSucceeded)
				{
					return CreateResponse(HttpStatusCode.OK, new OperationResult(true, result.Record));
				}
				else
				{
					return CreateErrorResponse(HttpStatusCode.BadRequest, result.Messages);
				}
			}
		}

		/// <summary>
		/// Two routes lead to this action; the first is named so that other code can build a link
		/// to it by name.
		/// </summary>
		[Route("{userId:int:min(0)}", Name = "GetUserDetails")]
		[Route("{userId:int:min(0)}/{addRole}")]
		[HttpGet]
		[AllowDefaulter]
		public HttpResponseMessage GetUserDetails(int userId, bool addRole = false)
		{
			using (new StopWatchHelper(Log.Info, 700))
			{
				var apiUserId = Rbac.UserId;

				var user = _userPermTransaction.GetUserDetailsWithRole(apiUserId, userId);
				// A null result means the caller may not see this user, and it is reported as 400
				// rather than 404.
				if (user == null)
				{
					return new ValidationExceptionHandler().CreateResponse(HttpStatusCode.BadRequest, "User not permitted");
				}

				return CreateResponse(HttpStatusCode.OK, new { User = user });
			}
		}



		[Route("{userId:int:min(1)}")]
		[HttpDelete]
		[Audit("Users", "DeleteUser", "userId", "")]
		public HttpResponseMessage DeleteUser(int userId, bool advanceDelete = false)
		{
			using (new StopWatchHelper(Log.Info, GeneralConstants.ALLOWED_LOG_TIME))
			{
				int deletedBy = Rbac.UserId;

				// Unlike most calls here, the target id comes first and the caller id second.
				var result = _userPermTransaction.DeleteUser(userId, deletedBy);
				if (!result.IsSucceeded)
				{
					return CreateErrorResponse(HttpStatusCode.BadRequest, result.Messages);
				}

				// The success text depends only on whether the current identity's source is an
				// admin or an agent; the deletion call is the same for both.
				return CreateResponse(HttpStatusCode.OK, new OperationResult(true,
					CurrentIdentity.User.Source.IsAdmin || CurrentIdentity.User.Source.IsAgent
						? "User priority has been deleted successfully for the current user"
						: "User has been deleted successfully for the current user"));
			}
		}

		[Route("user-names/{userName}")]
		[HttpGet]
		public HttpResponseMessage IsLoginNameAvailable(string userName)
		{
			using (new StopWatchHelper(Log.Info, 800))
			{
				// Both outcomes return HTTP 200: an available name gives OperationResult(true,
				// true), while a taken name gives a validation body carrying
				// nameValidationResult.Record, so clients must read the body rather than the
				// status.
				var nameValidationResult = _userPermTransaction.ValidNewUserName(Rbac.UserId, userName);
				if (nameValidationResult.IsSucceeded)
				{
					return CreateResponse(HttpStatusCode.OK, new OperationResult(true, true));
				}

				var invalidNameExceptionMessage = "User name was not available, could not add this new user";
				return new ValidationExceptionHandler().CreateResponse(HttpStatusCode.OK, invalidNameExceptionMessage, nameValidationResult.Record);
			}
		}

		[Route("")]
		[HttpGet]
		[ValidateModel]

		public HttpResponseMessage GetAllUsers([FromUri] UsersSearchDto searchDto)
		{
			// Without query parameters the bound model can be null; replacing it with a fresh
			// UsersSearchDto lets the property reads below use default filter values.
			searchDto = searchDto ?? new UsersSearchDto();
			using (new StopWatchHelper(Log.Info, 800))
			{
                var userId = Rbac.UserId;
				int totalCount;



				// totalCount is filled through the out parameter and returned in PagedListOption,
				// so clients get the full match count alongside the current page.
				var users = _userPermTransaction.GetAllUsers(userId, searchDto.SearchText, searchDto.RoleId, searchDto.StartUserId,
					searchDto.ConditionalApiUserId,
					searchDto.AssociationUserId, out totalCount,  searchDto.UserStatus,searchDto.VoiceServerId,searchDto.HasServers,searchDto.HasDatabases);


				return CreateResponse(HttpStatusCode.OK, new {users}, new PagedListOption(totalCount));
			}
		}

		[Route("{userId:int:min(0)}/purchase-limit", Name = "GetUserPurchaseLimit")]
		[HttpGet]
		public HttpResponseMessage GetUserPurchaseLimit(int userId)
		{
			using (new StopWatchHelper(Log.Info))
			{
				var billingServices = _billingServicesTransaction.GetBillingServicesForUser(Rbac.UserId, userId);
				// Only CMPLimit from the caller-scoped billing services is exposed, under the
				// PurchaseLimit key.
				return CreateResponse(HttpStatusCode.OK, new OperationResult(true, new { PurchaseLimit = billingServices.CMPLimit }));
			}
		}

		[Route("{userId:int:min(0)}/user-billing-config", Name = "UpdateUserBillingConfig")]
		[HttpPut]
		[Audit("Users", "UpdateUserBillingConfig", "userId", "")]

		public HttpResponseMessage UpdateUserBillingConfig(int userId, UserBillingCreditDto userBillingConfig)
		{
			using (new StopWatchHelper(Log.Info))
			{
				// Rejects a minimum above the maximum and allows equal values: min 100 with max 50
				// gives 400, while 50 with 50 passes.
				if (userBillingConfig.MinimumBalance > userBillingConfig.MaximumBalance)
				{
					return CreateErrorResponse(HttpStatusCode.BadRequest, "Maximum balance can not be less then minimum balance");
				}
				// The response is 200 with whatever Record the transaction returned; IsSucceeded
				// is not consulted here.
				var result = _billingConfigTransaction.UpdateUserBillingConfig(Rbac.UserId, userId, userBillingConfig);
				return CreateResponse(HttpStatusCode.OK, new OperationResult(true, result.Record));
			}
		}

		#region Profile

		[Route("{userId:int:min(0)}/general-profile")]
		[HttpPut]
		[ValidateModel]
		[Audit("Users", "UpdateUserProfile", "userId", "")]
		public HttpResponseMessage UpdateUserProfile(int userId, UserProfileDto input)
		{
			using (new StopWatchHelper(Log.Info, 200))
			{
				int apiUserId = Rbac.UserId;

				// The caller id is passed along so that UpdateUserProfile can scope the update;
				// its Messages become the 400 body on failure.
				var result = _userPermTransaction.UpdateUserProfile(apiUserId, userId, input);

				if (result.IsSucceeded)
				{
					return CreateResponse(HttpStatusCode.OK, new OperationResult(true, result.Record));
				}
				else
				{
					return CreateErrorResponse(HttpStatusCode.BadRequest, result.Messages);
				}
			}
		}

		[Route("{userId:int:min(0)}/general-profile")]
		[HttpGet]
		[AllowDefaulter]
		public HttpResponseMessage GetUserProfileDetails(int userId)
		{
			using (new StopWatchHelper(Log.Info, 700))
			{
				var apiUserId = Rbac.UserId;

				var user = _userPermTransaction.GetUserProfile(apiUserId, userId);
				// A null profile means the caller may not see this user and returns 400 "User not
				// permitted".
				if (user == null)
				{
					return new ValidationExceptionHandler().CreateResponse(HttpStatusCode.BadRequest, "User not permitted");
				}

				return CreateResponse(HttpStatusCode.OK, new { User = user });
			}
		}

		[Route("{userId:int:min(0)}/microsoft-profile")]
		[HttpPut]
		[ValidateModel]
		[Audit("Users", "UpdateUserMicrosoftProfile", "userId", "")]
		public HttpResponseMessage UpdateUserMicrosoftProfile(int userId, UserMicrosoftProfileDto input)
		{
			using (new StopWatchHelper(Log.Info, 1000))
			{
				int apiUserId = Rbac.UserId;
				// Handles the same way as the general profile, but through
				// UpdateUserMicrosoftProfile with its own DTO.
				var result = _userPermTransaction.UpdateUserMicrosoftProfile(apiUserId, userId, input);
				if (result.IsSucceeded)
				{
					return CreateResponse(HttpStatusCode.OK, new OperationResult(true, result.Record));
				}
				else
				{
					return CreateErrorResponse(HttpStatusCode.BadRequest, result.Messages);
				}
			}
		}

		#endregion

		#region Billing Profile 
		[Route("billing-profiles")]
		[HttpPost]
		[ValidateModel]
		[Audit("Users", "AddBillingProfile", "", "userId")]
		public HttpResponseMessage AddBillingProfile(BillingProfileDto input)
		{
			using (new StopWatchHelper(Log.Info))
			{
				var apiUserId = Rbac.UserId;

				// Always answers 201 with result.Record; IsSucceeded is not checked.
				var result = _userPermTransaction.AddBillingProfile(apiUserId, input);
				return CreateResponse(HttpStatusCode.Created, new OperationResult(true, result.Record));
			}
		}

		[Route("billing-profiles/{billingProfileId:int:min(1)}")]
		[HttpPut]
		[ValidateModel]
		[Audit("Users", "UpdateBillingProfile", "input.UserId", "")]
		public HttpResponseMessage UpdateBillingProfile(int billingProfileId, BillingProfileDto input)
		{
			using (new StopWatchHelper(Log.Info, 150))
			{
				var apiUserId = Rbac.UserId;

				// OrgId in the body is overwritten with the caller's id before the update, so any
				// client-sent value is ignored.
				input.OrgId = apiUserId;
				var result = _userPermTransaction.UpdateBillingProfile(apiUserId, input);
				return CreateResponse(HttpStatusCode.OK, new OperationResult(true, result.Record));

			}
		}

		[Route("billing-profiles/{billingProfileId:int:min(1)}/activate")]
		[HttpPut]
		[Audit("Users", "ActivateBillingProfile", "billingProfileId", "")]
		public HttpResponseMessage ActivateBillingProfile(int billingProfileId)
		{
			using (new StopWatchHelper(Log.Info))
			{
				var apiUserId = Rbac.UserId;
				// Activation and deactivation share UpdateStatusOfBillingProfile and differ only
				// in the true/false flag; note the argument order of profile id, flag, then caller
				// id.
				var result = _userPermTransaction.UpdateStatusOfBillingProfile(billingProfileId, true, apiUserId);
				if (result.IsSucceeded)
					return CreateResponse(HttpStatusCode.OK, new OperationResult(true, "Profile activated successfully."));
				else
					return CreateErrorResponse(HttpStatusCode.BadRequest, result.Messages);
			}
		}

		[Route("billing-profiles/{billingProfileId:int:min(1)}/deactivate")]
		[HttpPut]
		[Audit("Users", "DeactivateBillingProfile", "billingProfileId", "")]
		public HttpResponseMessage DeactivateBillingProfile(int billingProfileId)
		{
			using (new StopWatchHelper(Log.Info))
			{
				var apiUserId = Rbac.UserId;
				// Same call as activation but with false.
				var result = _userPermTransaction.UpdateStatusOfBillingProfile(billingProfileId, false, apiUserId);
				if (result.IsSucceeded)
					return CreateResponse(HttpStatusCode.OK, new OperationResult(true, "Profile deactivated successfully."));
				else
					return CreateErrorResponse(HttpStatusCode.BadRequest, result.Messages);
			}
		}

		[Route("billing-profiles/{billingProfileId:int:min(1)}/default")]
		[HttpPut]
		[Audit("Users", "SetDefaultBillingProfile", "billingProfileId", "")]
		public HttpResponseMessage SetDefaultBillingProfile(int billingProfileId)
		{
			using (new StopWatchHelper(Log.Info))
			{
				var apiUserId = Rbac.UserId;
				// Here the caller id comes first and the profile id second, which is the reverse
				// of the status call above.
				var result = _userPermTransaction.SetDefaultBillingPrfile(apiUserId, billingProfileId);
				if (result.IsSucceeded)
					return CreateResponse(HttpStatusCode.OK, new OperationResult(true, "Profile set as default successfully."));
				else
					return CreateErrorResponse(HttpStatusCode.BadRequest, result.Messages);
			}
		}

		[Route("billing-profiles/{billingProfileId:int:min(1)}", Name = "GetBillingProfileDetails")]
		[HttpGet]
		[AllowDefaulter]
		public HttpResponseMessage GetBillingProfileDetails(int billingProfileId)
		{
			using (new StopWatchHelper(Log.Info))
			{
				var apiUserId = Rbac.UserId;

				// The profile is returned under BillingProfile exactly as the transaction gives
				// it, with no null check.
				var profile = _userPermTransaction.GetUserBillingProfileDetails(apiUserId, billingProfileId);
				return CreateResponse(HttpStatusCode.OK, new { BillingProfile = profile });
			}
		}

		[Route("billing-profiles")]
		[HttpGet]
		[ValidateModel]
		[AllowDefaulter]
		public HttpResponseMessage GetAllBillingProfiles([FromUri] BillingProfileSearchDto searchDto)
		{
			// Without query parameters a default BillingProfileSearchDto is used, so paging starts
			// from its default StartRowId.
			searchDto = searchDto ?? new BillingProfileSearchDto();
			using (new StopWatchHelper(Log.Info))
			{
				var apiUserId = Rbac.UserId;

				var profiles = _userPermTransaction.GetAllBillingProfilesDetails(apiUserId,
					searchDto.SearchText,
					searchDto.StartRowId,
					searchDto.UserId,
					searchDto.CustomerId,
					searchDto.ConditionalApiUserId,
					searchDto.AssociationUserId,
					searchDto.ProfileIdFilter,
					out int totalCount);
				
				return CreateResponse(HttpStatusCode.OK, new { profiles }, new PagedListOption(totalCount));
			}
		}

		[Route("billing-profiles/{billingProfileId:int:min(1)}")]
		[HttpDelete]
		[Audit("Users", "DeleteBillingProfile", "billingProfileId", "")]
		public HttpResponseMessage DeleteBillingProfile(int billingProfileId)
		{
			using (new StopWatchHelper(Log.Info))
			{
				int deletedBy = Rbac.UserId;

				// The result's Record is returned with 200 whatever IsSucceeded holds.
				var result = _userPermTransaction.DeleteBillingProfile(deletedBy, billingProfileId);
				return CreateResponse(HttpStatusCode.OK, new OperationResult(true, result.Record));
			}
		}

		#endregion

		#region Stats

		[Route("summary/{statstype}")]
		[HttpGet]
		public HttpResponseMessage GetAllStats(string statstype = "Users-Customers")
		{
			using (new StopWatchHelper(Log.Info))
			{
				var apiUserId = Rbac.UserId;
				// statstype is passed through unchanged; the shape of counts is whatever
				// GetAllUsersCounts returns.
				var counts = _userPermTransaction.GetAllUsersCounts(apiUserId, statstype);
				return CreateResponse(HttpStatusCode.OK, counts);
			}
		}

		#endregion

		#region Passwords

		[AllowAnonymous]
		[Route("passwords/{userName}/request")]
		[HttpGet]
		public HttpResponseMessage ReterievePassword(string userName)
		{
			using (new StopWatchHelper(Log.Info, 150))
			{
				// Success with a null Record means no matching user was found, which is reported
				// separately as 400 "User not found."
				var result = _userTransaction.GeneratePasswordConfirmation(userName);

				if (result.IsSucceeded)
				{
					if (result.Record == null) return new ValidationExceptionHandler().CreateResponse(HttpStatusCode.BadRequest, "User not found.");

					// Emails the confirmation hash together with its expiry; the hash is what the
					// confirm endpoint later receives in its route.
					var sended = _emailHelperTransaction.SendPasswordRetrievalUrlToOneUser(result.Record.UserId,
						result.Record.FirstName, result.Record.Email,
						result.Record.ConfirmationHash, result.Record.ConfirmationHashExpireDate);

					// IsSucceeded is already true in this branch, so the outcome depends only on
					// whether the email was sent.
					return sended && result.IsSucceeded ? CreateResponse(HttpStatusCode.OK, new OperationResult(true,
						"First step of password retrieval was sent to your email, check it please")) :
						new ValidationExceptionHandler().CreateResponse(HttpStatusCode.BadRequest, "Sorry, we couldn't process your request. Please try again.");

				}
				else
				{
					return CreateErrorResponse(HttpStatusCode.BadRequest, result.Messages);
				}
			}
		}

		[AllowAnonymous]
		[Route("passwords/{confirmationHash}/confirm")]
		[HttpGet]
		[Audit("Users", "SendPasswordConfirm", "confirmationHash", "")]
		public HttpResponseMessage SendPasswordConfirm(string confirmationHash)
		{
			using (new StopWatchHelper(Log.Info, 2000))
			{
				// Resolves the emailed hash; Record supplies ResetPassword, which is sent in the
				// second email.
				var result = _userTransaction.HandleEmailedConfirmation(confirmationHash);

				if (result.IsSucceeded)
				{
					if (result.Record == null)
					{
						return new ValidationExceptionHandler().CreateResponse(HttpStatusCode.BadRequest, "Can't find user");
					}

					var sended = _emailHelperTransaction.SendConfirmationPasswordRetrievalToOneUser(result.Record.UserId,
						result.Record.FirstName, result.Record.Email, result.Record.ResetPassword);
					// If failed to send email, there is not point going any further
					if (!sended)
					{
						return CreateErrorResponse(HttpStatusCode.BadRequest, "Failed to send email!");
					}

					return CreateResponse(HttpStatusCode.OK, new OperationResult(true,
						"Second step of password retrieval was sent to your email, check it please"));

				}
				else
				{
					return CreateErrorResponse(HttpStatusCode.BadRequest, result.Messages);
				}
			}
		}

		[Route("passwords/{userName}")]
		[HttpPost]
		public HttpResponseMessage SendPasswordToUser(string userName)
		{
			using (new StopWatchHelper(Log.Info))
			{
				var apiUserId = Rbac.UserId;

				// A null user stops the request before any password is generated.
				var userToResave = _userTransaction.CheckEisenhower(apiUserId);
				if (userToResave == null)
				{
					return new ValidationExceptionHandler().CreateResponse(HttpStatusCode.BadRequest, "User passport was not confirmed, to generate a new one.");
				}

				var generateResult = _userTransaction.GeneratePasswordForOneUser(userToResave);
				if (!generateResult.IsSucceeded)
				{
					return CreateErrorResponse(HttpStatusCode.BadRequest, generateResult.Messages);
				}

				// The generated value is emailed before anything is saved.
				var sended = _emailHelperTransaction.SendPasswordRetrievalWithPasswordToOneUser(userToResave.UserId,
					userToResave.FirstName, userToResave.Email, generateResult.Record);

				if (!sended)
				{
					return CreateErrorResponse(HttpStatusCode.BadRequest, "New password was not sent to user");
				}
				else
				{
					// Saving happens only after a successful send, so a failed send leaves the
					// stored password as it was. The values saved are the Password and Salt held
					// on userToResave, not generateResult.Record.
					var saveResult =
						_userTransaction.SaveNewlyGeneratedUserPassword(userToResave.UserId, apiUserId, userToResave.Password, userToResave.Salt);
					if (saveResult.IsSucceeded)
					{
						return CreateResponse(HttpStatusCode.OK,
							new OperationResult(true,
								"Password passport was sent to your email, check it please and use the following passport to login to following system."));
					}
				}

				// Reached when saving fails after the email has already gone out.
				return new ValidationExceptionHandler().CreateResponse(HttpStatusCode.BadRequest, "There was an error with saving new password.");
			}
		}

		#endregion

		#region Used Quota

		[Route("{userId:int:min(1)}/resumebillingcycle")]
		[HttpPost]
		[ValidateModel]
		[AllowDefaulter]
		[Audit("billingConfig", "ResumeBillingCycle", "userId", "")]
		public HttpResponseMessage ResumeBillingCycle(int userId)
		{
			using (new StopWatchHelper(Log.InfoFormat))
			{
				var apiUserId = Rbac.UserId;
				// The resume result is not inspected, so the action answers 200 unless the call
				// throws.
				_userTransaction.ResumeBillingCycle(apiUserId, userId);
				return CreateResponse(HttpStatusCode.OK, new OperationResult(true, "Billing cycle resumed."));
			}
		}

		#endregion

		#region Billing Config

		[Route("{userId:int:min(0)}/billing-detail", Name = "GetUserBillingDetails")]
		[HttpGet]
		[AllowDefaulter]
		public HttpResponseMessage GetUserBillingDetails(int userId)
		{
			using (new StopWatchHelper(Log.Info))
			{
				var apiUserId = Rbac.UserId;
				// The details are returned as the transaction gives them, with no null check,
				// unlike the billing config and billing settings reads below.
				var user = _userPermTransaction.GetUserBillingDetails(apiUserId, userId);
				return CreateResponse(HttpStatusCode.OK, new { UserBillingDetail = user });
			}
		}

		[Route("{userId:int:min(0)}/user-billing-config", Name = "GetUserBillingConfig")]
		[HttpGet]
		[AllowDefaulter]
		public HttpResponseMessage GetUserBillingConfig(int userId)
		{
			using (new StopWatchHelper(Log.Info))
			{
				var apiUserId = Rbac.UserId;
				var billingConfig = _billingConfigTransaction.GetUserBillingConfig(apiUserId, userId);
				// A null config means the caller may not see this user and returns 400.
				if (billingConfig == null)
				{
					return new ValidationExceptionHandler().CreateResponse(HttpStatusCode.BadRequest, "User not permitted");
				}

				return CreateResponse(HttpStatusCode.OK, new { UserBillingConfig = billingConfig });
			}
		}

		[Route("{userId:int:min(0)}/billing-settings", Name = "GetUserBillingSettings")]
		[HttpGet]
		[AllowDefaulter]
		public HttpResponseMessage GetUserBillingSettings(int userId)
		{
			using (new StopWatchHelper(Log.Info, 150))
			{
				// Same null rule; the data is returned under the lower-case key billingDetail.
				var user = _userPermTransaction.GetUserBillingSetting(Rbac.UserId, userId);
				if (user == null)
					return new ValidationExceptionHandler().CreateResponse(HttpStatusCode.BadRequest, "User not permitted");
				return CreateResponse(HttpStatusCode.OK, new { billingDetail = user });
			}
		}

		#endregion

	}
}
