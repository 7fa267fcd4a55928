/*
 * Holds an integer user ID that the export code reads and sets.
 */
namespace ObmeLix.Agent.SPSO12
{
    class DLRUser
    {
        private int m_id;

        public int ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public DLRUser() { }
    }
}
