/*
 * Exposes HTTP endpoints under the gateways prefix that list, read, create, edit and delete
 * gateway settings, list per-user gateways, and manage gateway config variables and per-user
 * currency settings. Each action reads the caller's numeric id from the authenticated principal's
 * name and passes the request data to the injected gateway transaction. It then wraps the result
 * in a GenericResponse with Status and Message filled in. The billing config transaction adds
 * currency data to some results after the gateway call. Every action catches any exception, writes
 * it to the file logger and answers with a fixed error message.
 */
using System;
using System.Web.Http;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Net.Http.Formatting;
using AutoMapper;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Helpers;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models;
using BRARENEX.Workflow.Apis.Models.Users;
using BRARENEX.Workflow.Apis.Models.Gateway;
using BRARENEX.Workflow.Apis.Services;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System.Net.Http.Headers;
using static BRARENEX.Workflow.Apis.Constants.Enums.Operator;
using static BRARENEX.Workflow.Apis.Constants.Enums.Streams;
using static BRARENEX.DAL.Constant.Constants.Enum.BillingConfigEnum;
using static BRARENEX.Workflow.Apis.Constants.Enums.Stream;
using BRARENEX.Provisioning.Endpoints;
using Newtonsoft.Json;
using System.Web.Http.Results;
using BRARENEX.Workflow.Apis.Models.Common;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Gateway controller
    /// </summary>
    [RoutePrefix("gateways")]
    [ValidateRights]
    public class GatewayController : BaseController
    {
        /// <summary>
        /// Performs every gateway read and write that the actions below make; the controller itself
        /// holds no gateway state.
        /// </summary>
        private readonly IGatewayTransaction _gatewayTransaction;
        /// <summary>
        /// Supplies the currency profile and currency code lookups used to add currency fields to
        /// gateway responses.
        /// </summary>
        private readonly IBillingConfigTransaction _billingConfigTransaction;
        private readonly IUserPermissionsTransaction _userPermissionTransaction;
        private readonly IUserTransaction _userTransaction;
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gatewayTransaction"></param>
        public GatewayController(IGatewayTransaction gatewayTransaction, IUserPermissionsTransaction userPermTransaction, IUserTransaction userTransaction, IBillingConfigTransaction billlConfigTransaction)
        {
            _gatewayTransaction = gatewayTransaction;
            _userPermissionTransaction = userPermTransaction;
            _userTransaction = userTransaction;
            _billingConfigTransaction = billlConfigTransaction;
        }
        #endregion
        /// <summary>
        /// Returns the gateways matching the query-string search object, scoped by the UserId
        /// carried in that object.
        /// </summary>
        [ValidateModel]
        [AllowDefaulter]
        [HttpGet]
        [Route("")]
        public HttpResponseMessage GetAllGateways([FromUri] GatewaySearchDto searchDto)
        {
            var response = new GenericResponse<List<GatewayDto>>();
            try
            {
                // ValidateRequest comes from the base controller; a non-null result is already a
                // complete response and is returned as is, so an invalid request never reaches the
                // transaction.
                var validationResult = ValidateRequest(searchDto);
                if (validationResult != null) return validationResult;
                // The principal's name holds the numeric user id: Convert.ToInt32 gives 0 for a
                // null name and throws FormatException for non-numeric text, which the catch below
                // turns into a 500.
                var ownerId = Convert.ToInt32(RequestContext.Principal.Identity.Name);
                // The transaction is given the search's UserId, converted the same way: "17" gives
                // 17 and a null gives 0.
                var apiUserId = Convert.ToInt32(searchDto.UserId);
                response.Data = _gatewayTransaction.GetAllGateways(searchDto, apiUserId);
                response.Status = true;
                response.Message = EMessages.Success.ToString();
                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception exc)
            {
                // The log line joins a fixed prefix, the action's error text and the exception
                // message; the client only gets the generic text set next, never the exception
                // details.
                new Logger(LogDestination.File).Log("APIS| " + ErrorMessages.GetAllGatewaysError + exc.Message, Category.Exception, Priority.None);
                response.Message = ErrorMessages.GetAllGatewaysException;
                return Request.CreateResponse(HttpStatusCode.InternalServerError, response);
            }
        }

        /// <summary>
        /// The int:min(1) route constraint keeps ids below 1 from reaching this action; the lookup
        /// is given both the gateway id and the caller's id.
        /// </summary>
        [ValidateModel]
        [AllowDefaulter]
        [HttpGet]
        [Route("{gatewayId:int:min(1)}")]
        public HttpResponseMessage GetGatewaySettings(int gatewayId)
        {
            var response = new GenericResponse<GatewayDto>();
            try
            {
                var ownerId = Convert.ToInt32(RequestContext.Principal.Identity.Name);
                response.Status = true;
                response.Message = EMessages.Success.ToString();
                response.Data = _gatewayTransaction.GetGatewaySettings(gatewayId, ownerId);
                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception exc)
            {
                new Logger(LogDestination.File).Log("APIS| " + ErrorMessages.GetGatewaySettingsError + exc.Message, Category.Exception, Priority.None);
                response.Message = ErrorMessages.GetGatewaySettingsException;
                return Request.CreateResponse(HttpStatusCode.InternalServerError, response);
            }
        }
        /// <summary>
        /// Creates a gateway from the body and reports the outcome as an EGatewayResponse value
        /// plus the caller's currency formatting.
        /// </summary>
        [ValidateModel]
        [Audit("Gateways", "AddGatewaySettings", "", "input.VariableName")]
        [HttpPost]
        [Route("")]
        public HttpResponseMessage AddGatewaySettings(GatewayDto input)
        {
            var response = new GenericResponse<EGatewayResponse>();
            try
            {
                var validationResult = ValidateRequest(input);
                if (validationResult != null) return validationResult;
                var ownerId = Convert.ToInt32(RequestContext.Principal.Identity.Name);
                response.Data = _gatewayTransaction.AddGatewaySettings(input, ownerId);
                // Only the Added outcome counts as success; any other EGatewayResponse value still
                // returns 200, with Status false and that value's name as the Message.
                response.Status = (response.Data == EGatewayResponse.Added) ? true : false;

                response.Message = response.Data == EGatewayResponse.Added ? EMessages.Success.ToString() : response.Data.ToString();
                // The currency profile is read after the add, whatever its outcome, so the
                // response carries the caller's currency factor, format and view; if this lookup
                // throws, the catch returns a 500 even though the add has already run.
                var currencyProfile = _billingConfigTransaction.GetCurrencyProfile(ownerId);
                response.CurrencyFactor = currencyProfile.CurrencyFactor;
                response.CurrencyFormat = currencyProfile.CurrencyFormat;
                response.CurrencyView = currencyProfile.CurrencyView;
                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception exc)
            {
                new Logger(LogDestination.File).Log("APIS| " + ErrorMessages.AddGatewaySettingsError + exc.Message, Category.Exception, Priority.None);
                response.Message = ErrorMessages.AddGatewaySettingsException;
                return Request.CreateResponse(HttpStatusCode.InternalServerError, response);
            }
        }
        [ValidateModel]
        [Audit("Gateways", "EditGatewaySettings", "", "input.VariableName")]
        [HttpPut]
        [Route("{gatewayId:int:min(1)}")]
        public HttpResponseMessage EditGatewaySettings(GatewayDto input)
        {
            var response = new GenericResponse<bool>();
            try
            {
                var validationResult = ValidateRequest(input);
                if (validationResult != null) return validationResult;
                var ownerId = Convert.ToInt32(RequestContext.Principal.Identity.Name);
                // The transaction's boolean becomes both Status and the Success or Failure
                // message; a false result is still sent with 200.
                response.Status = _gatewayTransaction.EditGatewaySettings(input, ownerId);
                response.Message = response.Status ? EMessages.Success.ToString() : EMessages.Failure.ToString();
                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception exc)
            {
                new Logger(LogDestination.File).Log("APIS| " + ErrorMessages.EditGatewaySettingsError + exc.Message, Category.Exception, Priority.None);
                response.Message = ErrorMessages.EditGatewaySettingsException;
                return Request.CreateResponse(HttpStatusCode.InternalServerError, response);
            }
        }
        [Audit("Gateways", "DeleteGateway", "gatewayId", "")]
        [Route("{gatewayId:int:min(1)}")]
        [HttpDelete]
        public HttpResponseMessage DeleteGateway(int gatewayId)
        {
            var response = new GenericResponse<int>();
            try
            {
                var ownerId = Convert.ToInt32(RequestContext.Principal.Identity.Name);
                // The transaction returns an int code; Status is true only when it equals the
                // Deleted member of EGatewayResponse, while Message is Success for any code, so
                // callers tell outcomes apart through Status or Data.
                response.Data = _gatewayTransaction.DeleteGateway(gatewayId, ownerId);
                response.Status = response.Data == (int)EGatewayResponse.Deleted ? true : false;
                response.Message = EMessages.Success.ToString();
                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception exc)
            {
                new Logger(LogDestination.File).Log("APIS| " + ErrorMessages.DeleteGatewayError + exc.Message, Category.Exception, Priority.None);
                response.Message = ErrorMessages.DeleteGatewayException;
                return Request.CreateResponse(HttpStatusCode.InternalServerError, response);
            }
        }

        [AllowDefaulter]
        [Route("user-gateways")]
        [HttpGet]
        public HttpResponseMessage GetUserGateways([FromUri] UserGatewaySearchDto searchDto)
        {
            var response = new GenericResponse<List<UserGatewayDto>>();
            try
            {
                var ownerId = Convert.ToInt32(RequestContext.Principal.Identity.Name);
                var data = _gatewayTransaction.GetUserGateways(searchDto, ownerId);
                // Each entry makes its own currency lookup by its LoginGatewayCode, so a list of n
                // entries means n billing calls, and the out values overwrite the entry's
                // CurrencyCode and Currency; a null list from the transaction throws here and ends
                // in a 500.
                data.ForEach(i =>
                {
                    _billingConfigTransaction.GetCurrencyCode(i.LoginGatewayCode, out string currencyCode, out string currency);
                    i.CurrencyCode = currencyCode;
                    i.Currency = currency;

                });
                response.Data = data;
                response.Status = true;
                response.Message = EMessages.Success.ToString();
                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception exc)
            {
                new Logger(LogDestination.File).Log("APIS| " + ErrorMessages.GetGatewayTypesError + exc.Message, Category.Exception, Priority.None);
                response.Message = ErrorMessages.GetGatewayTypesException;
                return Request.CreateResponse(HttpStatusCode.InternalServerError, response);
            }
        }

        /// <summary>
        /// The route segment is spelled gatewayID and the parameter gatewayId; Web API matches
        /// route values case-insensitively, so the id still binds.
        /// </summary>
        [AllowDefaulter]
        [Route("{gatewayID:int:min(1)}/gateway-config-variables")]
        [HttpGet]
        public HttpResponseMessage GetGatewayConfigVariables(int gatewayId)
        {
            var response = new GenericResponse<List<GatewayConfigVariablesDto>>();
            try
            {
                var ownerId = Convert.ToInt32(RequestContext.Principal.Identity.Name);
                var data = _gatewayTransaction.GetGatewayConfigVariables(gatewayId, ownerId);
                response.Data = data;
                response.Status = true;
                response.Message = EMessages.Success.ToString();
                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception exc)
            {
                new Logger(LogDestination.File).Log("APIS| " + ErrorMessages.GetGatewayConfigVariablesTypesError + exc.Message, Category.Exception, Priority.None);
                response.Message = ErrorMessages.GetGatewayConfigVariablesTypesException;
                return Request.CreateResponse(HttpStatusCode.InternalServerError, response);
            }
        }

        /// <summary>
        /// Unlike the other gateway routes, this one allows an id of 0 through min(0); the id is
        /// not a method parameter, so the transaction works only from the body and the caller's id.
        /// </summary>
        [ValidateModel]
        [Audit("Gateways", "AddGatewayConfigVariables", "", "input.VariableName")]
        [HttpPost]
        [Route("{gatewayID:int:min(0)}/gateway-config-variables")]
        public HttpResponseMessage AddGatewayConfigVariables(GatewayConfigVariablesDto input)
        {
            var response = new GenericResponse<bool>();
            try
            {
                var validationResult = ValidateRequest(input);
                if (validationResult != null) return validationResult;
                var ownerId = Convert.ToInt32(RequestContext.Principal.Identity.Name);
                response.Status = _gatewayTransaction.AddGatewayConfigVariables(input, ownerId);
                response.Message = response.Status ? EMessages.Success.ToString() : EMessages.Failure.ToString();
                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception exc)
            {
                new Logger(LogDestination.File).Log("APIS| " + ErrorMessages.AddGatewayConfigVariablesError + exc.Message, Category.Exception, Priority.None);
                response.Message = ErrorMessages.AddGatewayConfigVariablesException;
                return Request.CreateResponse(HttpStatusCode.InternalServerError, response);
            }
        }

        [ValidateModel]
        [Audit("Gateways", "AddUserGatewayConfig", "", "input.VariableName")]
        [HttpPost]
        [Route("user-gateways/{userId:int:min(1)}")]
        public HttpResponseMessage AddUserGatewayConfig(GatewayConfigVariablesDto input, int userId)
        {
            var response = new GenericResponse<bool>();
            try
            {
                var validationResult = ValidateRequest(input);
                if (validationResult != null) return validationResult;
                var ownerId = Convert.ToInt32(RequestContext.Principal.Identity.Name);
                // userId comes from the route and ownerId from the principal; the final argument
                // is a fixed false flag passed to the transaction.
                response.Status = _gatewayTransaction.AddUserGatewayConfig(input, ownerId, userId, false);
                response.Message = response.Status ? EMessages.Success.ToString() : EMessages.Failure.ToString();
                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception exc)
            {
                new Logger(LogDestination.File).Log("APIS| " + ErrorMessages.AddGatewayConfigVariablesError + exc.Message, Category.Exception, Priority.None);
                response.Message = ErrorMessages.AddGatewayConfigVariablesException;
                // This catch answers with 200 rather than 500, so a client sees the failure only
                // through Status false and the error message.
                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
        }
        [ValidateModel]
        [Audit("Gateways", "AddUserGatewayCurrencySetting", "", "input.GatewayId")]
        [HttpPost]
        [Route("{gatewayId:int:min(1)}/user-gateways/{userId:int:min(1)}")]
        public HttpResponseMessage AddUpdateUserGatewayCurrencySetting(GatewayCurrencySettingDto input, int gatewayId, int userId)
        {
            var response = new GenericResponse<bool>();
            try
            {
                var ownerId = Convert.ToInt32(RequestContext.Principal.Identity.Name);
                // Only the ValidateModel filter checks the body here, since there is no
                // ValidateRequest call; the transaction gets the body, the route userId and the
                // caller's id.
                response.Status = _gatewayTransaction.AddUpdateUserGatewayCurrencySetting(input, userId, ownerId);
                response.Message = response.Status ? EMessages.Success.ToString() : EMessages.Failure.ToString();
                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception exc)
            {
                new Logger(LogDestination.File).Log("APIS| " + ErrorMessages.AddUpdateUserGatewayCurrencySettingError + exc.Message, Category.Exception, Priority.None);
                response.Message = ErrorMessages.AddUpdateUserGatewayCurrencySettingException;
                return Request.CreateResponse(HttpStatusCode.InternalServerError, response);
            }
        }
    }


}
