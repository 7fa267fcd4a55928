/*
 * Exposes one log-rotation resource per caller's owner through create, read, update and delete
 * actions on the bare log-rotation route, told apart only by HTTP method. Each action first turns
 * the API user id into an owner through the permissions transaction. It then hands that owner to
 * the log-rotation transaction and wraps the result with the inherited ProcessResponse. No id
 * appears in any route, so the owner derived from the caller is what selects the record.
 */
using System;
using System.Net.Http;
using System.Web.Http;

using AutoMapper;

using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.LogRotation;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Workflow.Apis.Models.TransferedDomain;

namespace BRARENEX.Workflow.Apis.Controllers
{
    [RoutePrefix("log-rotation")]
    [ValidateRights]
    public class LogRotationsController : BaseController
    {
        private readonly ILogRotationTransaction _logRotationTransaction;
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly IUserTransaction _userTransaction;

        /// <summary>
        /// Dependencies arrive through the constructor, so the hosting container must be able to
        /// resolve all three interfaces before the controller can be built.
        /// </summary>
        public LogRotationsController(ILogRotationTransaction logRotationTransaction, IUserPermissionsTransaction userPermTransaction, IUserTransaction userTransaction)
        {
            _logRotationTransaction = logRotationTransaction;
            _userPermTransaction = userPermTransaction;
            _userTransaction = userTransaction;
        }

        /// <param name="input">object of <see cref="LogRotationDto"/> Type</param>
        /// <returns>
        /// Adds Log rotations into Database
        /// </returns>
        [Route("")]
        [HttpPost]
        [Audit("LogRotations", "AddLogRotation", "", "input.DisplayName")]
        [ValidateModel]
        public HttpResponseMessage AddLogRotation(LogRotationDto input)
        {
            // GetOwner runs before AddLogRotation because its result is an argument, so the new
            // record is tied to the owner resolved from the caller and not to anything in the
            // input.
            return ProcessResponse(_logRotationTransaction.AddLogRotation(_userPermTransaction.GetOwner(ApiUserId), input));
        }

        [Route("")]
        [HttpGet]
        [Audit("LogRotation", "GetLogRotationDetail", "ownerId", "")]
        public HttpResponseMessage GetLogRotationDetail()
        {
            return ProcessResponse(_logRotationTransaction.GetLogRotation(_userPermTransaction.GetOwner(ApiUserId)));
        }

        /// <param name="input">object of <see cref="LogRotationDto"/> Type</param>
        /// <returns>
        /// Updates Log rotations 
        /// </returns>
        [Route("")]
        [HttpPut]
        [Audit("LogRotation", "UpdateLogRotation", "", "")]
        [ValidateModel]
        public HttpResponseMessage UpdateLogRotation(LogRotationDto input)
        {
            // As with the add, the owner passed to the update is resolved from the caller rather
            // than read from the request body, and the validated DTO carries only the new
            // settings.
            return ProcessResponse(_logRotationTransaction.UpdateLogRotation(_userPermTransaction.GetOwner(ApiUserId), input));
        }

        /// <returns>
        /// Remove Log rotation 
        /// </returns>
        [Route("")]
        [HttpDelete]
        [Audit("LogRotation", "DeleteLogRotation", "ownerId", "")]
        public HttpResponseMessage DeleteLogRotation()
        {
            return ProcessResponse(_logRotationTransaction.DeleteLogRotation(_userPermTransaction.GetOwner(ApiUserId)));
        }
    }
}
