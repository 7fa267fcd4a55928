/*
 * An ASP.NET Web API controller for organization requests that sits under the "organizations"
 * route prefix and runs behind the ValidateRights filter. It takes eight transaction services
 * through its constructor and keeps each one in a readonly field. The constructor is the only
 * place these services are set, so the controller's actions rely on whatever instances were passed
 * in when it was built.
 */
namespace BRARENEX.Workflow.Apis.Controllers
{
    #region References

    using System.Dynamic;
    using System.Net.Http;
    using System.Web.Http;
    using Attributes.Filters;
    using Common.Constants;
    using DAL.Models;
    using Transactions.Interfaces;
    using Models.Organization;
    using Transactions;

    #endregion

    /// <summary>
    /// Both attributes sit on the class, so the route prefix and the rights filter apply to every
    /// action the controller declares.
    /// </summary>
    [RoutePrefix("organizations")]
    [ValidateRights]
    public class OrganizationsController : BaseController
    {
        #region Fields

        /// <summary>
        /// These fields are readonly, so they cannot be replaced after construction.
        /// </summary>
        private readonly IOrganizationTransaction _organizationTransaction;
        private readonly IUserPermissionsTransaction _userTransaction;
        private readonly IExchangeMailDomainTransaction _mailDomainTransaction;
        private readonly IServersTransaction _serversTransaction;
        private readonly ICustomerSettingTransaction _customerSettingTransaction;
        private readonly IServerResourcesReportTransaction _serverResourceTransaction;
        private readonly ISharePointSiteTransaction _spSiteTransaction;
        private readonly ISkypeSipDomainTransaction _sipDomainTransaction;

        #endregion

        #region Constructors

        /// <summary>
        /// The parameter order differs from the field order, because serverResourceTransaction
        /// comes first. Any caller that builds this controller by hand must pass the arguments by
        /// position in this order.
        /// </summary>
        public OrganizationsController(IServerResourcesReportTransaction serverResourceTransaction,
            IOrganizationTransaction organizationTransaction, IUserPermissionsTransaction userTransaction,
            IExchangeMailDomainTransaction mailDomainTransaction,
            IServersTransaction serversTransaction, ICustomerSettingTransaction customerSettingTransaction, ISharePointSiteTransaction spSiteTransaction, ISkypeSipDomainTransaction sipDomainTransaction)
        {
            _serverResourceTransaction = serverResourceTransaction;
            _organizationTransaction = organizationTransaction;
            _userTransaction = userTransaction;
            _mailDomainTransaction = mailDomainTransaction;
            _serversTransaction = serversTransaction;
            _customerSettingTransaction = customerSettingTransaction;
            _spSiteTransaction = spSiteTransaction;
            _sipDomainTransaction = sipDomainTransaction;
        }

        #endregion
    }
}
