/*
 * Offers a password decryption call that returns null for every input and ignores the string
 * passed in.
 */
using System.Web.Http;
using System.Net.Http;
using System.Net.Http.Formatting;

namespace BRARENEX.Workflow.Apis.Helper.MediaFormatters
{
    public class DecryptPasswordForFromUriValues
    {
        public string DecryptPassword(string encryptedPassword)            
        {
            return default(string);
        }
    }
}
