/*
 * Holds VerifyUser's result: response gets the id after its prefix, and error gets any other
 * reply.
 */
using System;
using System.Web;

namespace EPOWebApp
{
    public class VerifyUserResponseWS
    {
        public String response = "";
        public String error = null;
    }
}
