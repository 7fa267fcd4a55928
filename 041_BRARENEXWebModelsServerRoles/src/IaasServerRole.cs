/*
 * Holds the form values for an IaaS server role in an MVC view. It pairs a virtualization server
 * type selection with a nested IaasConfigsModel and the integer ids of a server and a role, all
 * through plain get/set properties with no logic or validation attributes.
 */
using System;
using System.Web;
using BRARENEX.Web.Attributes.Validation;
using BRARENEX.Web.Models.Iaas;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BRARENEX.Web.Models.ServerRoles
{
    public class IaasServerRole
    {
        #region Fields

        private string _selectedVmVirtualizationServerType;
        private Boolean _providerEnabled;
        private SelectList _virtualizationServerTypes;
        /// <summary>
        /// Null until assigned, so code that reads its members must set it first.
        /// </summary>
        private IaasConfigsModel _iaasConfig;
        /// <summary>
        /// ServerId and RoleId default to 0 when never set.
        /// </summary>
        private Int32 _serverId;
        private Int32 _roleId;

        #endregion




        #region Properties
        

        public IaasConfigsModel IaasConfig
        {
            get { return _iaasConfig; }
            set { _iaasConfig = value; }
        }

        public String SelectedVirtualizationServerType
        {
            get { return _selectedVmVirtualizationServerType; }
            set { _selectedVmVirtualizationServerType = value; }
        }

        public Boolean ProviderEnabled
        {
            get { return _providerEnabled; }
            set { _providerEnabled = value; }
        }

        /// <summary>
        /// Holds the options for SelectedVirtualizationServerType.
        /// </summary>
        public SelectList VirtualizationServerTypes
        {
            get { return _virtualizationServerTypes; }
            set { _virtualizationServerTypes = value; }
        }

        public int ServerId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }

        public int RoleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }


        #endregion
    }
}
