/*
 * Holds the form values for an Exchange server role in an ASP.NET MVC view, as plain get/set
 * properties over private fields with no logic of their own. The two SelectList properties carry
 * the dropdown options, and the matching Selected… string properties carry the chosen value. Nine
 * properties are marked LocalizedRequired, and the two password properties also carry AllowHtml
 * and UIHint("Password").
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using BRARENEX.Web.Attributes.Validation;

namespace BRARENEX.Web.Models.ServerRoles
{
    public class ExchangeServerRole
    {

        #region Fields
        /// <summary>
        /// Field names do not follow property names, so pair each field with its property by the
        /// accessors: for example, _srvServerType backs SelectedExchangeServerType.
        /// </summary>
        private string _srvServerType;
        private string _srvBlackBerryServer;
        private bool _srvBlackBerryServiecEnabled;
        private bool _srvRecordEnabled;
        /// <summary>
        /// _srvHostName backs SrvHostName, while _srvMailHostname backs HostName; these are two
        /// separate values.
        /// </summary>
        private string _srvHostName;
        private string _srvBackupActAsServerOnly;
        private string _srvMailMxServer;
        private string _srvClientAccessServer;
        private string _srvOwaLink;
        private string _srvPublicServer;
        private string _srvDomainController;
        private string _srvMailRootOu;
        private string _srvMailHostname;
        private string _srvMailAdminLogin;
        private string _srvMailAdminPassword;
        private string _srvDatabaseMode;
        private string _srvMailActiveDirectoryMode;
        private string _srvMailDomainAdmin;
        private string _srvMailDomainPassword;
        /// <summary>
        /// Holds the options for SelectedExchangeServerType; it stays null until a caller assigns
        /// it.
        /// </summary>
        private SelectList _srvMailExchangeServerTypes;
        private string _srvMailSegregationAttribute;
        private SelectList _srvBlackberryServersList;

        #endregion

        #region Properties

        /// <summary>
        /// Receives the value picked from ExchangeServerTypes; the list holds the options, this
        /// string holds only the selection.
        /// </summary>
        public string SelectedExchangeServerType
        {
            get { return _srvServerType; }
            set { _srvServerType = value; }
        }

        /// <summary>
        /// Receives the value picked from BlackberryServersList, in the same way as
        /// SelectedExchangeServerType.
        /// </summary>
        public string SelectedBlackBerryServer
        {
            get { return _srvBlackBerryServer; }
            set { _srvBlackBerryServer = value; }
        }

        public bool BlackBerryServiceEnabled
        {
            get { return _srvBlackBerryServiecEnabled; }
            set { _srvBlackBerryServiecEnabled = value; }
        }

        public bool SrvRecordEnabled
        {
            get { return _srvRecordEnabled; }
            set { _srvRecordEnabled = value; }
        }
        /// <summary>
        /// Each LocalizedRequired takes the group "exchange-server" and a key, and keys repeat:
        /// AdministratorLogin and DomainAdministrator both use JS6, and both passwords use JS1.
        /// </summary>
        [LocalizedRequired("exchange-server", "JS7")]
        public string SrvHostName
        {
            get { return _srvHostName; }
            set { _srvHostName = value; }
        }

        /// <summary>
        /// Typed as string, unlike the two bool flags above, so it stores whatever text is bound to
        /// it.
        /// </summary>
        public string ActAsBackupServerOnly
        {
            get { return _srvBackupActAsServerOnly; }
            set { _srvBackupActAsServerOnly = value; }
        }
        /// <summary>
        /// Backed by _srvMailMxServer despite the IpAddress name, and stored as free text with no
        /// format check here.
        /// </summary>
        [LocalizedRequired("exchange-server", "JS4")]
        public string MailMxIpAddress
        {
            get { return _srvMailMxServer; }
            set { _srvMailMxServer = value; }
        }

        public string ClientAccessServer
        {
            get { return _srvClientAccessServer; }
            set { _srvClientAccessServer = value; }
        }
        [LocalizedRequired("exchange-server", "JS8")]
        public string OwaAccessUrl
        {
            get { return _srvOwaLink; }
            set { _srvOwaLink = value; }
        }

        public string PublicFolderServer
        {
            get { return _srvPublicServer; }
            set { _srvPublicServer = value; }
        }

        public string DomainController
        {
            get { return _srvDomainController; }
            set { _srvDomainController = value; }
        }
        [LocalizedRequired("exchange-server", "JS3")]
        public string RootOu
        {
            get { return _srvMailRootOu; }
            set { _srvMailRootOu = value; }
        }
        [LocalizedRequired("exchange-server", "JS5")]
        public string HostName
        {
            get { return _srvMailHostname; }
            set { _srvMailHostname = value; }
        }
        [LocalizedRequired("exchange-server", "JS6")]
        public string AdministratorLogin
        {
            get { return _srvMailAdminLogin; }
            set { _srvMailAdminLogin = value; }
        }
        /// <summary>
        /// AllowHtml lets MVC request validation accept markup characters such as &lt; in the
        /// posted password, and UIHint("Password") selects the Password editor template for it.
        /// </summary>
        [AllowHtml]
        [LocalizedRequired("exchange-server", "JS1")]
        [UIHint("Password")]
        public string AdministratorPassword
        {
            get { return _srvMailAdminPassword; }
            set { _srvMailAdminPassword = value; }
        }

        public string DatabaseSelectionMode
        {
            get { return _srvDatabaseMode; }
            set { _srvDatabaseMode = value; }
        }

        public string ActiveDirectoryMode
        {
            get { return _srvMailActiveDirectoryMode; }
            set { _srvMailActiveDirectoryMode = value; }
        }
        [LocalizedRequired("exchange-server", "JS6")]
        public string DomainAdministrator
        {
            get { return _srvMailDomainAdmin; }
            set { _srvMailDomainAdmin = value; }
        }
        /// <summary>
        /// Uses the same attributes and message key as AdministratorPassword.
        /// </summary>
        [AllowHtml]
        [LocalizedRequired("exchange-server", "JS1")]
        [UIHint("Password")]
        public string DomainPassword
        {
            get { return _srvMailDomainPassword; }
            set { _srvMailDomainPassword = value; }
        }

        public SelectList ExchangeServerTypes
        {
            get { return _srvMailExchangeServerTypes; }
            set { _srvMailExchangeServerTypes = value; }
        }

        public string SegregationAttribute
        {
            get { return _srvMailSegregationAttribute; }
            set { _srvMailSegregationAttribute = value; }
        }

        /// <summary>
        /// Holds the options for SelectedBlackBerryServer and is null until assigned.
        /// </summary>
        public SelectList BlackberryServersList
        {
            get { return _srvBlackberryServersList; }
            set { _srvBlackberryServersList = value; }
        }
        #endregion
    }
}
