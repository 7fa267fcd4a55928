/*
 * Holds the integer SyncFlag that BranchConfig writes to Sync/SyncFlag and resets to 0 whenever it
 * cannot be read.
 */
namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    public class Sync
    {
        private int m_SyncFlag;

        public Sync() {
        }

        public int SyncFlag {
            get {
                return m_SyncFlag;
            }
            set {
                m_SyncFlag = value;
            }
        }
    }
}
