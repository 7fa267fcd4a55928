/*
 * Pairs an account name with an SPSO12AccessType in an immutable object; both values are set once
 * in the constructor and can only be read back through the two properties.
 */
namespace ObmeLix.Agent.SPSO12 {
    internal class SPSO12PermissionInformation {
        private readonly string m_AccountName;
        private readonly SPSO12AccessType m_AccessType;

        /// <summary>
        /// Both values are stored as given without any check, so a null or empty account name is
        /// kept as it is.
        /// </summary>
        internal SPSO12PermissionInformation(string accountName, SPSO12AccessType accessType)
        {
            SPSO12Log.Verbose("SPSO12PermissionInformation.SPSO12PermissionInformation() Entered");

            this.m_AccountName = accountName;
            this.m_AccessType = accessType;

            SPSO12Log.Verbose("SPSO12PermissionInformation.SPSO12PermissionInformation() Exited");

        }

        internal string AccountName
        {
            get
            {
                return m_AccountName;
            }
        }

        internal SPSO12AccessType AccessType
        {
            get
            {
                return m_AccessType;
            }
        }
    }
}
