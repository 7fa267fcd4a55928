namespace BRARENEX.Web.Models.Exchange
{
    /// <summary>
    /// Comparisons the Office 365 resource mailbox actions make on request values.
    /// </summary>
    public static class AppRequest
    {
        public enum ValueCompareResult
        {
            Equal,
            NotEqual
        }

        public static class Object
        {
            /// <summary>Whether two references are the same (Compare(x, null): whether x is null).</summary>
            public static bool Compare(object left, object right) => ReferenceEquals(left, right);
        }

        public static class Value
        {
            /// <summary>Whether two values are equal (null equals only null).</summary>
            public static ValueCompareResult Compare(object left, object right) =>
                Equals(left, right) ? ValueCompareResult.Equal : ValueCompareResult.NotEqual;
        }
    }
}
