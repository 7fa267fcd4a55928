/*
 * Wraps one string, PrimaryServer, which is stored and returned unchanged with no validation or
 * logic.
 */
using System.Web;

namespace BRARENEX.Web.Models.ServerRoles
{
    public class PrimaryServerList
    {

        #region Fields
        private string _srvServerByNameOrId;
        #endregion


        #region Properties

        public string PrimaryServer
        {
            get { return _srvServerByNameOrId; }
            set { _srvServerByNameOrId = value; }
        }

        #endregion
    }
}
