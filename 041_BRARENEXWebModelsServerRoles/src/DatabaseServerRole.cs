/*
 * Groups database server role settings: SQL and MySQL flags defaulting to true, and instance lists
 * left null until assigned.
 */
using System.Collections.Generic;
using System.Web;

namespace BRARENEX.Web.Models.ServerRoles
{
    public class DatabaseServerRole
    {
        public bool SqlEnabled { get; set; } = true;
        public bool MySqlEnabled { get; set; } = true;
        public List<SqlInstance> SqlInstances { get; set; }
        public List<MySqlInstance> MySqlInstances { get; set; }
    }
}
