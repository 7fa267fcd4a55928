// Stand-in for the product's licensing library (not in the code base). It refuses: no product is
// licensed here and no evaluation period can be started.
namespace ProductLicense
{
    public enum LicenseState
    {
        Unlicensed,
        Licensed,
        Evaluation,
        Expired
    }

    public static class LicenseStore
    {
        public static LicenseState GetState(string product)
        {
            return LicenseState.Unlicensed;
        }

        /// <summary>Returns whether an evaluation period was started: never here.</summary>
        public static bool StartEvaluation(string product)
        {
            return false;
        }
    }
}
