/*
 * Form-bound model for one MySQL instance; every field except AdminPassword carries
 * LocalizedRequired with keys under "database-server", and the confirmation field is tied to
 * MySqlAdminPassword.
 */
using System.Web;
using BRARENEX.Common.Helpers;
using System.Web.Mvc;
using System.Security;
using BRARENEX.Web.Attributes.Validation;
using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Web.Models.ServerRoles
{
    public class MySqlInstance
    {
        [LocalizedRequired("database-server", "JS1")]
        public string ServerName { get; set; }

        [LocalizedRequired("database-server", "JS9")]
        public string InstallPath { get; set; }

        [LocalizedRequired("database-server", "JS2")]
        public string IpAddress { get; set; }

        [LocalizedRequired("database-server", "JS3")]
        public string Port { get; set; }

        [LocalizedRequired("database-server", "JS4")]
        public string AdminName { get; set; }

        /// <summary>
        /// AllowHtml lets MVC request validation accept characters such as &lt; in the password,
        /// and UIHint selects the Password editor template.
        /// </summary>
        [UIHint("Password")]
        [LocalizedRequired("database-server", "JS5")]
        [AllowHtml]
        public string MySqlAdminPassword { get; set; }

        [AllowHtml]
        public string AdminPassword { get; set; }

        /// <summary>
        /// The compared property is named by string, so renaming MySqlAdminPassword requires
        /// changing this argument too.
        /// </summary>
        [UIHint("Password")]
        [LocalizedRequired("database-server", "JS11")]
        [AllowHtml]
        [EqualTo("MySqlAdminPassword","database-server","JS6")]
        public string MySqlConfirmPassword { get; set; }
    }
}
