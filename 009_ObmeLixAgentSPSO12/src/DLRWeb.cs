/*
 * Holds one web's settings as plain fields filled through setters, and derives a few values from
 * them on demand. Most properties only store and return a field, while the flag and
 * alternate-calendar properties unpack bits from single integers. RootFolderId, Name and
 * HasUniqueRoleDefinition query the shared ExportSqlSession, so Url, SiteId, Id and ParentId must
 * be set before those are read. RootFolderId, Name and LocaleStr cache their first result and are
 * not recomputed when the fields they came from later change.
 */
using System;
using System.Globalization;
using System.Web;

namespace ObmeLix.Agent.SPSO12
{
    internal class DLRWeb
    {
        private Guid m_id;
        private string m_url;
        private string m_description;
        private int m_localeId;
        private int m_languageId;
        private int m_timeZoneId;
        private bool m_time24;
        private int m_calendarType;
        private int m_adjustHijriDays;
        private int m_collation;
        /// <summary>
        /// Packs three calendar settings that ShowWeek, FirstWeekOfYear and FirstDayOfWeek unpack
        /// by masking.
        /// </summary>
        private int m_altCalendarType;
        private int m_workDays;
        private int m_workDayStartHour;
        private int m_workDayEndHour;
        private string m_alternateHeaderUrl;
        private int m_provisionConfig;
        /// <summary>
        /// Bit field read by PresenceEnabled through Provisioned, so assigning Flags changes all of
        /// those properties at once.
        /// </summary>
        private int m_flag;
        private Guid m_parentId;
        private string m_title;
        private int m_webTemplate;
        private string m_alternateCssUrl;
        private string m_customizedCss;
        private string m_customJSUrl;
        private Guid m_securityProvider;
        private string m_masterUrl;
        private string m_customMasterUrl;
        private string m_siteLogoUrl;
        private string m_siteLogoDescription;
        private DateTime m_timeCreated;
        private int m_author;
        private byte[] m_metaInfo;
        private Guid m_siteId;
        private Guid m_navParentWebId;
        private string m_requestAccessEmail;

        /// <summary>
        /// Session passed in by the constructor and used for every database lookup this object
        /// makes; no member replaces it.
        /// </summary>
        private ExportSqlSession m_sqlSession;

        // computed attributes
        private string m_name;

        private string m_localStr;
        /// <summary>
        /// Guid.Empty doubles as the not-yet-looked-up marker, so a lookup that yields an empty Id
        /// is repeated on every read.
        /// </summary>
        private Guid m_rootFolderId;

        /// <summary>
        /// Only the session is set here; every other field keeps its default until assigned, so the
        /// lazy properties must not be read before the fields they use are filled.
        /// </summary>
        public DLRWeb(ExportSqlSession sqlSession)
        {
            m_sqlSession = sqlSession;
        }

        public Guid RootFolderId
        {
            get
            {
                if (m_rootFolderId.Equals(Guid.Empty))
                {
                    // One leading slash is removed before splitting, e.g. "/sites/a/sub" becomes
                    // "sites/a/sub", which Util.GetDirAndLeafName then splits into a directory
                    // part and a leaf part.
                    string url = m_url;
                    if (url.StartsWith("/"))
                    {
                        url = url.Substring(1);
                    }
                    string dirName;
                    string leafName;

                    Util.GetDirAndLeafName(url, out dirName, out leafName);

                    // The root folder is taken to be the current version of the document at that
                    // directory and leaf within m_siteId.
                    DocRecord docRecord = m_sqlSession.GetCurVersionDoc(m_siteId, dirName, leafName);
                    m_rootFolderId = docRecord.Id;
                }

                return m_rootFolderId;
            }
        }

        public bool HasUniqueRoleAssignment()
        {
            // Delegates to the role definition check, so both methods always return the same
            // answer; nothing is cached, so each call queries the session again.
            return HasUniqueRoleDefinition();
        }

        public bool HasUniqueRoleDefinition()
        {
            // True when the session finds a role definition record keyed by this web's site id and
            // web id.
            return m_sqlSession.HasRoleDefRecord(m_siteId, m_id);
        }

        #region Attributes

        public string RequestAccessEmail
        {
            get { return m_requestAccessEmail; }
            set { m_requestAccessEmail = value; }
        }


        public Guid SiteId
        {
            get { return m_siteId; }
            set { m_siteId = value; }
        }


        public byte[] MetaInfo
        {
            get { return m_metaInfo; }
            set { m_metaInfo = value; }
        }


        public DateTime TimeCreated
        {
            get { return m_timeCreated; }
            set { m_timeCreated = value; }
        }


        public int Author
        {
            get { return m_author; }
            set { m_author = value; }
        }


        public string SiteLogoDescription
        {
            get { return m_siteLogoDescription; }
            set { m_siteLogoDescription = value; }
        }


        public string SiteLogoUrl
        {
            get { return m_siteLogoUrl; }
            set { m_siteLogoUrl = value; }
        }


        public string CustomMasterUrl
        {
            get { return m_customMasterUrl; }
            set { m_customMasterUrl = value; }
        }


        public string MasterUrl
        {
            get { return m_masterUrl; }
            set { m_masterUrl = value; }
        }


        public Guid SecurityProvider
        {
            get { return m_securityProvider; }
            set { m_securityProvider = value; }
        }

        // nativeProperties attributes
        public string ThemeComposite
        {
            get
            {
                // No field backs this value; it is always empty, just as IncludeSupportingFolders
                // below is always false.
                return String.Empty;
            }
        }

        public bool IncludeSupportingFolders
        {
            get
            {
                return false;
            }
        }

        public string CustomJSUrl
        {
            get { return m_customJSUrl; }
            set { m_customJSUrl = value; }
        }


        public string CustomizedCss
        {
            get { return m_customizedCss; }
            set { m_customizedCss = value; }
        }

        public string AlternateCssUrl
        {
            get { return m_alternateCssUrl; }
            set { m_alternateCssUrl = value; }
        }


        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string Url
        {
            get { return m_url; }
            set { m_url = value; }
        }

        public Guid ParentId
        {
            get { return m_parentId; }
            set { m_parentId = value; }
        }

        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public string LocaleStr
        {
            get
            {
                // Cached after the first read, so a LocaleId assigned afterwards does not change
                // the string; an LCID that CultureInfo does not recognise makes the constructor
                // throw here.
                if (m_localStr == null)
                {
                    // Passing false turns off user overrides, so the result depends on the LCID
                    // alone and not on the settings of the machine running the export.
                    CultureInfo ci = new CultureInfo(m_localeId, false);
                    System.ComponentModel.TypeConverter cv =
                        System.ComponentModel.TypeDescriptor.GetConverter(ci);
                    m_localStr = (string)cv.ConvertTo(ci, typeof(string));
                }
                return m_localStr;
            }
        }

        public int LocaleId
        {
            get { return m_localeId; }
            set { m_localeId = value; }
        }

        public string Name
        {
            get
            {
                // Computed once: a root web (empty parent id) gets "", any other web gets its URL
                // made relative to its parent web's URL.
                if (m_name == null)
                {
                    m_name = "";
                    if (!m_parentId.Equals(Guid.Empty))
                    {
                        // A leading slash is added to the parent URL returned by the session,
                        // while m_url is passed as stored.
                        string parentWebUrl = "/" + m_sqlSession.GetWebUrl(m_parentId);
                        m_name = Util.ConvertToServiceRelUrl(m_url, parentWebUrl);
                    }
                }

                return m_name;
            }
        }

        public int LanguageId
        {
            get { return m_languageId; }
            set { m_languageId = value; }
        }

        public int TimeZoneId
        {
            get { return m_timeZoneId; }
            set { m_timeZoneId = value; }
        }

        public bool Time24
        {
            get { return m_time24; }
            set { m_time24 = value; }
        }

        public int CalendarType
        {
            get { return m_calendarType; }
            set { m_calendarType = value; }
        }

        public int AdjustHijriDays
        {
            get { return m_adjustHijriDays; }
            set { m_adjustHijriDays = value; }
        }

        public int Collation
        {
            get { return m_collation; }
            set { m_collation = value; }
        }

        public int AltCalendarType
        {
            get { return m_altCalendarType; }
            set { m_altCalendarType = value; }
        }

        public bool ShowWeek
        {
            get
            {
                // Bit 0x20 gives ShowWeek, bits 0x18 shifted right by 3 give FirstWeekOfYear (0 to
                // 3), and bits 0x07 give FirstDayOfWeek (0 to 7); for 0x2B this yields true, (0x08
                // >> 3) = 1 and 3.
                return ((m_altCalendarType & 0x00000020) != 0);
            }
        }

        public int FirstWeekOfYear
        {
            get
            {
                return (m_altCalendarType & 0x00000018) >> 3;
            }
        }

        public int FirstDayOfWeek
        {
            get
            {
                return m_altCalendarType & 0x00000007;
            }
        }

        public int WorkDays
        {
            get { return m_workDays; }
            set { m_workDays = value; }
        }

        public int WorkDayStartHour
        {
            get { return m_workDayStartHour; }
            set { m_workDayStartHour = value; }
        }

        public int WorkDayEndHour
        {
            get { return m_workDayEndHour; }
            set { m_workDayEndHour = value; }
        }

        public string AlternateHeaderUrl
        {
            get { return m_alternateHeaderUrl; }
            set { m_alternateHeaderUrl = value; }
        }

        public int ProvisionConfig
        {
            get { return m_provisionConfig; }
            set { m_provisionConfig = value; }
        }

        public int Flags
        {
            get { return m_flag; }
            set { m_flag = value; }
        }

        public bool PresenceEnabled
        {
            get
            {
                // Comparing with 1 works only because the mask is bit 0; true when the lowest bit
                // of m_flag is set.
                return ((m_flag & 0x00000001) == 1);
            }
        }

        public bool SyndicationEnabled
        {
            get
            {
                // Inverted sense: true when bit 0x08 is clear, e.g. m_flag 0 gives true and 8
                // gives false.
                return ((m_flag & 0x00000008) == 0);
            }
        }

        public bool QuickLaunchEnabled
        {
            get
            {
                return ((m_flag & 0x00000020) != 0);
            }
        }

        public bool TreeViewEnabled
        {
            get
            {
                return ((m_flag & 0x00000040) != 0);
            }
        }

        public bool ParserEnabled
        {
            get
            {
                // Inverted like SyndicationEnabled: true when bit 0x80 is clear.
                return ((m_flag & 0x00000080) == 0);
            }
        }

        public bool Provisioned
        {
            get
            {
                // Also inverted, true when bit 0x100 is clear, so a web whose m_flag is 0 reports
                // itself as provisioned.
                return ((m_flag & 0x00000100) == 0);
            }
        }

        public bool IsRootWeb
        {
            get
            {
                // A root web is recognised only by an empty ParentId; the same test makes Name
                // return "".
                return m_parentId.Equals(Guid.Empty);
            }
        }

        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        public int WebTemplateId
        {
            get { return m_webTemplate; }
            set { m_webTemplate = value; }
        }

        public Guid NavParentWebId
        {
            get { return m_navParentWebId; }
            set { m_navParentWebId = value; }
        }

        public ExportSqlSession SqlSession
        {
            // Read-only, exposing the constructor's session to callers that need further lookups
            // for this web.
            get { return m_sqlSession; }
        }
        #endregion
    }
}
