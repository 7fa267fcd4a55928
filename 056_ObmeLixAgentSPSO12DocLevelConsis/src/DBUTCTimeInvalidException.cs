namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    /// <summary>
    /// Raised when the UTC time read from the content database is not valid.
    /// </summary>
    internal class DBUTCTimeInvalidException : SPSO12Exception
    {
        internal DBUTCTimeInvalidException()
            : base(SPSO12MessageId.DBUTCTimeInvalid, SPSO12LocalizedMessageCatalog.DBUTCTimeInvalid)
        {
            SPSO12Log.Verbose("New DBUTCTimeInvalidException Object");
        }
    }
}
