/*
 * Plain holder for the branch office details that BranchConfig loads from, and saves to, the
 * BranchSite section of Config.xml, and that the summary page lists; every field is null until
 * Load or a caller sets it.
 */
namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    public class BranchOfficeInfo
    {

        private string m_BranchOfficeID;
        private string m_Description;
        private string m_Location;
        private string m_Contact;

        private string m_Comments;
        public string BranchOfficeID {
            get {
                return m_BranchOfficeID;
            }
            set {
                m_BranchOfficeID = value;
            }
        }

        public string Description {
            get {
                return m_Description;
            }
            set {
                m_Description = value;
            }
        }

        public string Location {
            get {
                return m_Location;
            }
            set {
                m_Location = value;
            }
        }

        public string Contact {
            get {
                return m_Contact;
            }
            set {
                m_Contact = value;
            }
        }

        public string Comments {
            get {
                return m_Comments;
            }
            set {
                m_Comments = value;
            }
        }

        /// <summary>
        /// Saved and loaded alongside the other fields under the BranchSite/Email node, so Save and
        /// Load must keep that node name in step.
        /// </summary>
        public string Email { get; set; }

    }
}
