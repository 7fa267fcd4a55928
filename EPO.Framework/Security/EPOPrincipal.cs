using System;
using System.Security.Principal;

namespace EPO.Framework.Security
{
    /// <summary>
    /// The user an EPO server session runs as, with the roles the server granted.
    /// <see cref="ApplicationPrincipal"/> is the process's; <see cref="CurrentPrincipal"/> the current
    /// thread's, falling back to the process's.
    /// </summary>
    [Serializable]
    public class EPOPrincipal : IPrincipal
    {
        private static EPOPrincipal applicationPrincipal;
        [ThreadStatic]
        private static EPOPrincipal currentPrincipal;

        private readonly string userName;
        private readonly string[] roles;

        public EPOPrincipal(string userName, string[] roles)
        {
            this.userName = userName;
            this.roles = roles ?? new string[0];
        }

        public static EPOPrincipal ApplicationPrincipal
        {
            get { return applicationPrincipal; }
            set { applicationPrincipal = value; }
        }

        public static EPOPrincipal CurrentPrincipal
        {
            get { return currentPrincipal ?? applicationPrincipal; }
            set { currentPrincipal = value; }
        }

        public string UserName
        {
            get { return userName; }
        }

        public string[] Roles
        {
            get { return roles; }
        }

        public IIdentity Identity
        {
            get { return new GenericIdentity(userName, "EPO"); }
        }

        public bool IsInRole(string role)
        {
            return Array.IndexOf(roles, role) >= 0;
        }
    }
}
