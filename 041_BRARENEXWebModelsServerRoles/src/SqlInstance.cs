/*
 * Form-bound model for one SQL instance; it mirrors the MySQL model's fields and checks, swaps
 * InstallPath for a required DatabasePath, and leaves only AdminPassword without
 * LocalizedRequired.
 */
using System.Web;
using BRARENEX.Common.Helpers;
using System.Web.Mvc;
using System.Security;
using BRARENEX.Web.Attributes.Validation;
using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Web.Models.ServerRoles
{
    public class SqlInstance
    {
        [LocalizedRequired("database-server", "JS1")]
        public string ServerName { get; set; }

        [LocalizedRequired("database-server", "JS2")]
        public string IpAddress { get; set; }

        [LocalizedRequired("database-server", "JS3")]
        public string Port { get; set; }

        [LocalizedRequired("database-server", "JS4")]
        public string AdminName { get; set; }

        /// <summary>
        /// Without AllowHtml, MVC request validation could reject a password containing markup-like
        /// characters; UIHint picks the Password editor template.
        /// </summary>
        [UIHint("Password")]
        [LocalizedRequired("database-server", "JS5")]
        [AllowHtml]
        public string SqlAdminPassword { get; set; }

        [AllowHtml]
        public string AdminPassword { get; set; }

        /// <summary>
        /// EqualTo names SqlAdminPassword by string, so it must follow any rename of that property.
        /// </summary>
        [UIHint("Password")]
        [LocalizedRequired("database-server", "JS11")]
        [AllowHtml]
        [EqualTo("SqlAdminPassword","database-server","JS6")]
        public string SqlConfirmPassword { get; set; }

        [LocalizedRequired("database-server", "JS8")]
        public string DatabasePath { get; set; }
    }
}
