namespace BRARENEX.Workflow.Apis.Controllers
{
    #region using...

    using System.Collections.Generic;
    using System.Net.Http;
    using System.Web.Http;

    using BRARENEX.Workflow.Apis.Attributes.Filters;
    using BRARENEX.Workflow.Apis.Helpers.Data;
    using BRARENEX.Workflow.Apis.Models.ClusterConfigurations;
    using BRARENEX.Workflow.Apis.Transactions.Interfaces;

    #endregion

    /// <summary>
    /// Endpoints to manage Cluster Configurations!
    /// </summary>
    [RoutePrefix("cluster-configurations")]
    [ValidateRights]
    public class ClusterConfigurationsController : BaseController
    {
        #region Variables...

        /// <summary>
        /// Same instance the constructor also hands to the base controller; this field keeps a
        /// typed reference so actions here can use it directly.
        /// </summary>
        private readonly IUserPermissionsTransaction userPermTransaction;

        /// <summary>
        /// Holds the cluster-configurations transaction under the shorter name used by the actions
        /// in this controller; it is the same object passed to the base constructor.
        /// </summary>
        private readonly IClusterConfigurationsTransaction transaction;

        #endregion

        #region Constructors...

        /// <summary>
        /// Initiate controller class with dependencies.
        /// </summary>
        /// <param name="userPermTransaction"></param>
        /// <param name="clusterConfigurationsTransaction"></param>
        public ClusterConfigurationsController(
            IUserPermissionsTransaction userPermTransaction,
            IClusterConfigurationsTransaction clusterConfigurationsTransaction)
            : base(userPermTransaction, clusterConfigurationsTransaction)
        {
            // Both dependencies go to the base controller first and are then stored here, so the
            // base and this class share one instance of each for the lifetime of the request's
            // controller.
            this.userPermTransaction = userPermTransaction;
            // Every route in this controller is under the "cluster-configurations" prefix and
            // passes the class-level ValidateRights filter, including the GET list endpoint, which
            // has no ValidateModel filter because its search criteria bind from the query string.
            this.transaction = clusterConfigurationsTransaction;
        }

        #endregion

        #region Windows...

        /// <summary>
        /// This method is used to update windows dns clusters!
        /// </summary>
        /// <param name="dnsClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("windows/dns")]
        [HttpPost]
        public HttpResponseMessage UpdateWindowsDnsClusterConfigurations(WinClusterDns dnsClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(dnsClusterConfiguration));
        }

        /// <summary>
        /// This method is used to update windows web cluster configurations!
        /// </summary>
        /// <param name="webClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("windows/web")]
        [HttpPost]
        public HttpResponseMessage UpdateWindowsWebClusterConfigurations(WinClusterWeb webClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(webClusterConfiguration));
        }

        /// <summary>
        /// This method is used to update windows mail cluster configurations!
        /// </summary>
        /// <param name="mailClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("windows/mail")]
        [HttpPost]
        public HttpResponseMessage UpdateWindowsMailClusterConfigurations(WinClusterMail mailClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(mailClusterConfiguration));
        }

        /// <summary>
        /// This method is used to update windows database cluster configurations!
        /// </summary>
        /// <param name="databaseClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("windows/database")]
        [HttpPost]
        public HttpResponseMessage UpdateWindowsDatabaseClusterConfigurations(WinClusterDatabase databaseClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(databaseClusterConfiguration));
        }

        /// <summary>
        /// This method is used to update windows virtualization cluster configurations!
        /// </summary>
        /// <param name="virtualizationClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("windows/virtualization")]
        [HttpPost]
        public HttpResponseMessage UpdateWindowsVirtualizationClusterConfigurations(WinClusterVirtualization virtualizationClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(virtualizationClusterConfiguration));
        }

        /// <summary>
        /// This method is used to update windows sharepoint cluster configurations!
        /// </summary>
        /// <param name="sharePointClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("windows/sharepoint")]
        [HttpPost]
        public HttpResponseMessage UpdateSharePointClusterConfigurations(ClusterSharePoint sharePointClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(sharePointClusterConfiguration));
        }

        #endregion

        #region Linux...

        /// <summary>
        /// This method is used to update linux dns cluster configurations!
        /// </summary>
        /// <param name="dnsClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("linux/dns")]
        [HttpPost]
        public HttpResponseMessage UpdateLinuxDnsClusterConfigurations(LinClusterDns dnsClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(dnsClusterConfiguration));
        }

        /// <summary>
        /// This method is used to update linux web cluster configurations!
        /// </summary>
        /// <param name="webClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("linux/web")]
        [HttpPost]
        public HttpResponseMessage UpdateLinuxWebClusterConfigurations(LinClusterWeb webClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(webClusterConfiguration));
        }

        /// <summary>
        /// This method is used to update linux mail cluster configurations!
        /// </summary>
        /// <param name="mailClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("linux/mail")]
        [HttpPost]
        public HttpResponseMessage UpdateLinuxMailClusterConfigurations(LinClusterMail mailClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(mailClusterConfiguration));
        }

        /// <summary>
        /// This method is used to update linux database cluster configurations!
        /// </summary>
        /// <param name="databaseClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("linux/database")]
        [HttpPost]
        public HttpResponseMessage UpdateLinuxDatabaseClusterConfigurations(LinClusterDatabase databaseClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(databaseClusterConfiguration));
        }

        /// <summary>
        /// This method is used to update linux virtualization cluster configurations!
        /// </summary>
        /// <param name="virtualizationClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("linux/virtualization")]
        [HttpPost]
        public HttpResponseMessage UpdateLinuxVirtualizationClusterConfigurations(LinClusterVirtualization virtualizationClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(virtualizationClusterConfiguration));
        }

        #endregion

        #region Remote...

        /// <summary>
        /// This method is used to update virtualization cluster configurations!
        /// </summary>
        /// <param name="virtualizationClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("remote/virtualization")]
        [HttpPost]
        public HttpResponseMessage UpdateRemoteVirtualizationClusterConfigurations(RemoteClusterVirtualization virtualizationClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(virtualizationClusterConfiguration));
        }

        #endregion

        #region Exchange...

        /// <summary>
        /// This method is used to update exchange cluster configurations!
        /// </summary>
        /// <param name="exchangeClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("exchange")]
        [HttpPost]
        public HttpResponseMessage UpdateExchangeClusterConfigurations(ClusterExchange exchangeClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(exchangeClusterConfiguration));
        }

        #endregion

        #region SkypeForBusiness...

        /// <summary>
        /// This method is used to update skype cluster configurations!
        /// </summary>
        /// <param name="skypeClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("skypeforbusiness")]
        [HttpPost]
        public HttpResponseMessage UpdateSkypeClusterConfigurations(ClusterSkype skypeClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(skypeClusterConfiguration));
        }

        #endregion

        #region Amazon...

        /// <summary>
        /// This method is used to update amazon cluster configurations!
        /// </summary>
        /// <param name="amazonClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("amazon")]
        [HttpPost]
        public HttpResponseMessage UpdateAmazonClusterConfigurations(ClusterAmazon amazonClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(amazonClusterConfiguration));
        }

        #endregion 

        #region Cloud...

        /// <summary>
        /// This method is use to update Cloud Virtualization
        /// </summary>
        /// <param name="virClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("iaas")]
        [HttpPost]
        public HttpResponseMessage UpdateCloudVirtualizationConfigurations(CloudClusterVirtualization virClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(virClusterConfiguration));
        }

        /// <summary>
        /// This method is use to update Cloud MS Online
        /// </summary>
        /// <param name="msOnlineClusterConfiguration"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("msonline")]
        [HttpPost]
        public HttpResponseMessage UpdateCloudMsOnlineConfigurations(ClusterMsOnline msOnlineClusterConfiguration)
        {
            return ProcessResponse(transaction.UpdateClusterConfiguration(msOnlineClusterConfiguration));
        }

        #endregion

        #region List of cluster configurations...

        /// <summary>
        /// This method is used to get list of all cluster configurations!
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("")]
        public HttpResponseMessage ListClusterConfigurations([FromUri] ClusterConfigurationSearchDto searchDto)
        {
            return ProcessResponse(transaction.GetClusterConfigurations(searchDto ?? new ClusterConfigurationSearchDto()));
        }

        #endregion
    }
}
