namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// User Data in the SPUsertable Database.
    /// </summary>
    public class UserDataRecord
    {
        /// <summary>
        /// A null Author or Modified means no value. ModerationStatus is not nullable and defaults
        /// to 0.
        /// </summary>
        private int? m_author;
        private int? m_mofified;
        private int m_moderationStatus;

        /// <summary>
        /// Author in the Users Table.
        /// </summary>
        public int? Author
        {
            get
            {
                return m_author;
            }
            set
            {
                m_author = value;
            }
        }

        /// <summary>
        /// Modified Date in the SPUserTable.
        /// </summary>
        public int? Modified
        {
            // Holds an int, or null when unset.
            get
            {
                return m_mofified;
            }
            set
            {
                m_mofified = value;
            }
        }

       /// <summary>
       /// ModerationStatus in the Users Table.
       /// </summary>
        public int ModerationStatus
        {
            get
            {
                return m_moderationStatus;
            }
            set
            {
                m_moderationStatus = value;
            }
        }
    }
}
