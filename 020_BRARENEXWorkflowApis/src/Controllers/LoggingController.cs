/*
 * Serves debug-log endpoints under the debug-logs prefix that read and update logging settings and
 * read or delete a named log file, all through the injected logging transaction. Both file actions
 * run the name through IsPlainFileName before any file call, so only a bare name, never a path,
 * reaches the transaction, and a rejected name gets a 400. Failures are written to the file logger
 * and answered with a 500 and a fixed message.
 */
using System;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Common.Logging;
using BRARENEX.Workflow.Apis.Models;
using BRARENEX.Workflow.Apis.Models.Logging;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    [ValidateRights]
    [RoutePrefix("debug-logs")]
    public class LoggingController : ApiController
    {
        private readonly ILoggingTransaction _loggingTransaction;

        public LoggingController(ILoggingTransaction loggingTransaction)
        {
            _loggingTransaction = loggingTransaction;
        }

        [HttpGet]
        [Route("")]
        [Route("{serverIp}")]
        public HttpResponseMessage GetLoggingValues(string serverIp = "")
        {
            var response = new GenericResponse<LoggingValuesDto>();
            try
            {
                response.Status = true;
                response.Message = EMessages.Success.ToString();
                response.Data = _loggingTransaction.GetLoggingValues();

                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception exc)
            {
                new Logger(LogDestination.File).Log("APIS| " + ErrorMessages.GetLoggingValues + exc.Message, Category.General, Priority.None);
                response.Message = ErrorMessages.GetLoggingValues;
                return Request.CreateResponse(HttpStatusCode.InternalServerError, response);
            }
        }

        [HttpPut]
        [Route("")]
        [Route("{serverIp}")]
        public HttpResponseMessage SetLoggingValues(LoggingValuesDto loggingDto)
        {
            var response = new GenericResponse<string>();
            try
            {
                // The string that the transaction returns is sent back as the Message, with Status
                // true whenever no exception occurs.
                var verifyPerm =
                        _loggingTransaction.SetLoggingValues(loggingDto);
                response.Status = true;
                response.Message = verifyPerm;
                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception exc)
            {
                new Logger(LogDestination.File).Log("APIS| " + ErrorMessages.SetLoggingValues + exc.Message, Category.General, Priority.None);
                response.Message = ErrorMessages.SetLoggingValues;
                return Request.CreateResponse(HttpStatusCode.InternalServerError, response);
            }
        }

        [HttpGet]
        [Route("{logFileName}/logfile")]
        [Route("{logFileName}/logfile/{serverIp}")]
        public HttpResponseMessage GetLogFileContent(string logFileName, string serverIp = "")
        {
            var response = new GenericResponse<List<ReadDatesDto>>();
            try
            {
                if (!IsPlainFileName(logFileName))
                {
                    response.Message = ErrorMessages.GetLoggingValues;
                    return Request.CreateResponse(HttpStatusCode.BadRequest, response);
                }
                // The transaction builds the whole GenericResponse, which replaces the one created
                // above, and Status is then forced to true; if ReadLogfile throws, the assignment
                // never happens and the catch fills in the original object.
                response = _loggingTransaction.ReadLogfile(logFileName);
                response.Status = true;
                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception exc)
            {
                new Logger(LogDestination.File).Log("APIS| " + ErrorMessages.GetLoggingValues + exc.Message, Category.General, Priority.None);
                response.Message = ErrorMessages.GetLoggingValues;
                return Request.CreateResponse(HttpStatusCode.InternalServerError, response);
            }
        }
        [HttpDelete]
        [Route("{logFileName}/logfile")]
        [Route("{logFileName}/logfile/{serverIp}")]
        public HttpResponseMessage DeleteFileContent(string logFileName, string serverIp = "")
        {
            var response = new GenericResponse<object>();
            try
            {
                if (!IsPlainFileName(logFileName))
                {
                    response.Message = ErrorMessages.GetLoggingValues;
                    return Request.CreateResponse(HttpStatusCode.BadRequest, response);
                }
                // Deletion returns nothing, so reaching the next line without an exception is what
                // counts as success.
                _loggingTransaction.DeleteLogfile(logFileName);
                response.Status = true;
                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception exc)
            {
                new Logger(LogDestination.File).Log("APIS| " + ErrorMessages.GetLoggingValues + exc.Message, Category.General, Priority.None);
                response.Message = ErrorMessages.GetLoggingValues;
                return Request.CreateResponse(HttpStatusCode.InternalServerError, response);
            }
        }

        /// <summary>
        /// Accepts only a bare file name: one that is not empty or whitespace, has no character the
        /// OS forbids in file names, is not . or .., and is left unchanged by Path.GetFileName. For
        /// example, "app.log" passes, "logs/app.log" fails because Path.GetFileName returns
        /// "app.log", and ".." fails outright.
        /// </summary>
        private static bool IsPlainFileName(string fileName)
        {
            return !string.IsNullOrWhiteSpace(fileName)
                && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && fileName != "." && fileName != ".."
                && Path.GetFileName(fileName) == fileName;
        }
    }
}
