/*
 * Holds ALLOWED_LOG_TIME as a settable static long shared across the process.
 */
namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    public static partial class GeneralConstants
    {
        public static long ALLOWED_LOG_TIME { get; set; }
    }
}
