/*
 * Nests an empty BillingConfigEnum inside Constants.Enum, with no values.
 */
namespace BRARENEX.DAL.Constant
{
    public static class Constants
    {
        public static class Enum
        {
            public enum BillingConfigEnum
            {
            }
        }
    }
}
