/*
 * Supplies status and error codes as strings, and reads most of them from appSettings in the
 * static constructor before the class is first used. AdvDeleteRequired and LicenseViolation are
 * compile-time constants instead, so they need no configuration entry. The HttpRequestMessage
 * extension methods put InvalidAccess into 403 bodies, InvalidData into 400 bodies and
 * AuthenticationFailed into the default 401 status. If a key is absent, its field stays null, and
 * that null goes straight into the response body.
 */
using System.Configuration;

namespace BRARENEX.Workflow.Apis.Helper.Enums
{

    /// <summary>
    /// Error codes as per enterprise specification.
    /// </summary>
    public static class ErrorCodes
    {
        public static string AuthenticationFailed;

        public static string InvalidAccess;

        public static string InvalidData;

        public static string ServerError;

        public static string SuccessfullyAdded;

        public static string SuccessfullyUpdated;

        public static string UpdatedWithError;

        public static string AddedWithError;

        public static string SuccessfullyDeleted;

        public static string SuccessfullyRetrived;

        public static string NotFound;

        public static string Available;

        public static string NotAvailable;

        public static string QuotaViolation;

        /// <summary>
        /// A const value is copied into the assemblies that use it when they are compiled. Changing
        /// this value, or LicenseViolation below, means those callers must be rebuilt before they
        /// see the new value.
        /// </summary>
        public const string AdvDeleteRequired = "ADV_DELETE_REQUIRED";

        public const string LicenseViolation = "LICENSE_VIOLATION";

        public static string OperationFailed;

        public static string OperationSuccessful;

        public static string PaymentVerified;

        public static string PaymentDecline;

        public static string PaymentNotValidate;

        public static string HTMLGateway;

        public static string AlreadyExist;

        public static string NotAllowed;

        public static string BillingProfileNotFound;

        public static string TokenExpired;

        public static string PreconditionFailed;

        /// <summary>
        /// Runs once, on the first use of ErrorCodes. If it throws, the type cannot be initialized,
        /// and every later access fails with TypeInitializationException.
        /// </summary>
        static ErrorCodes()
        {
            // Each key is ValidationErrorCode followed by the field name, except for
            // QuotaViolation. AppSettings gives null for an absent key instead of throwing an
            // error.
            AuthenticationFailed = ConfigurationManager.AppSettings["ValidationErrorCodeAuthenticationFailed"];
            InvalidAccess = ConfigurationManager.AppSettings["ValidationErrorCodeInvalidAccess"];
            InvalidData = ConfigurationManager.AppSettings["ValidationErrorCodeInvalidData"];
            ServerError = ConfigurationManager.AppSettings["ValidationErrorCodeServerError"];
            SuccessfullyAdded = ConfigurationManager.AppSettings["ValidationErrorCodeSuccessfullyAdded"];
            SuccessfullyUpdated = ConfigurationManager.AppSettings["ValidationErrorCodeSuccessfullyUpdated"];
            UpdatedWithError = ConfigurationManager.AppSettings["ValidationErrorCodeUpdatedWithError"];
            AddedWithError = ConfigurationManager.AppSettings["ValidationErrorCodeAddedWithError"];
            SuccessfullyDeleted = ConfigurationManager.AppSettings["ValidationErrorCodeSuccessfullyDeleted"];
            // The key keeps the spelling SuccessfullyRetrived, so the entry in the configuration
            // has to match it letter for letter.
            SuccessfullyRetrived = ConfigurationManager.AppSettings["ValidationErrorCodeSuccessfullyRetrived"];
            NotFound = ConfigurationManager.AppSettings["ValidationErrorCodeNotFound"];
            Available = ConfigurationManager.AppSettings["ValidationErrorCodeAvailable"];
            NotAvailable = ConfigurationManager.AppSettings["ValidationErrorCodeNotAvailable"];
            // This key has no ValidationErrorCode prefix, so the entry in the configuration must
            // be named exactly QuotaViolation.
            QuotaViolation = ConfigurationManager.AppSettings["QuotaViolation"];
            OperationFailed = ConfigurationManager.AppSettings["ValidationErrorCodeOperationFailed"];
            OperationSuccessful = ConfigurationManager.AppSettings["ValidationErrorCodeOperationSuccessful"];
            PaymentVerified = ConfigurationManager.AppSettings["ValidationErrorCodePaymentVerified"];
            PaymentDecline = ConfigurationManager.AppSettings["ValidationErrorCodePaymentDecline"];
            PaymentNotValidate = ConfigurationManager.AppSettings["ValidationErrorCodePaymentNotValidate"];
            HTMLGateway = ConfigurationManager.AppSettings["ValidationErrorCodeHTMLGateway"];
            AlreadyExist = ConfigurationManager.AppSettings["ValidationErrorCodeAlreadyExist"];
            NotAllowed = ConfigurationManager.AppSettings["ValidationErrorCodeNotAllowed"];
            BillingProfileNotFound = ConfigurationManager.AppSettings["ValidationErrorCodeBillingProfileNotFound"];
            TokenExpired = ConfigurationManager.AppSettings["ValidationErrorCodeTokenExpired"];
            PreconditionFailed = ConfigurationManager.AppSettings["ValidationErrorCodePreconditionFailed"];
        }
    }
}
