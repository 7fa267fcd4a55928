using Alvovio.GIR.MessageObjectProcessor;
using ProductLicense;

namespace Alvovio.GIR.UIControl
{
    /// <summary>
    /// Reads the restore licence from the product's licensing library.
    /// </summary>
    public static class LicenseController
    {
        private const string Product = "System Recovery";

        public static BESRLicense GetBESRLicense()
        {
            switch (LicenseStore.GetState(Product))
            {
                case LicenseState.Licensed:
                    return BESRLicense.Licensed;
                case LicenseState.Evaluation:
                    return BESRLicense.Trial;
                case LicenseState.Expired:
                    return BESRLicense.Expired;
                default:
                    return BESRLicense.None;
            }
        }

        /// <summary>
        /// Starts the evaluation period on the first restore of an unlicensed copy.
        /// </summary>
        public static void StartEvaluationPeriod()
        {
            if (GetBESRLicense() == BESRLicense.None && LicenseStore.StartEvaluation(Product))
                DebugController.OutputDebugInfo("Evaluation period started.");
        }
    }
}
