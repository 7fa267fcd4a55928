using System;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography;
using BRARENEX.Common.Provisioning.Dtos.Commands;

namespace BRARENEX.Workflow.Apis.Models.Ftp
{
    /// <summary>
    /// Opens a password the client sent protected with the channel key (setting
    /// "ChannelProtectorKey", AES in base64): the text is the base64 of the IV followed by the
    /// encrypted password.
    /// </summary>
    public static class ChannelProtector
    {
        public static string Decrypt(string protectedText)
        {
            if (string.IsNullOrEmpty(protectedText))
                return protectedText;
            var bytes = Convert.FromBase64String(protectedText);
            var iv = Convert.ToBase64String(bytes.Take(16).ToArray());
            var cipher = Convert.ToBase64String(bytes.Skip(16).ToArray());
            return Encryption.DecryptString(ConfigurationManager.AppSettings["ChannelProtectorKey"], iv, cipher, PaddingMode.PKCS7);
        }
    }
}
