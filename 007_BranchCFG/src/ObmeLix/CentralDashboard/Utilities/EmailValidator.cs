/*
 * A string counts as an email address only when it is non-empty and the MailAddress constructor
 * parses it without throwing; any exception means invalid.
 */
using System;
using System.Net.Mail;

namespace ObmeLix.CentralDashboard.Utilities
{
    public class EmailValidator
    {
        public static bool IsValid(string email)
        {
            if (string.IsNullOrEmpty(email))
            {
                return false;
            }

            try
            {
                new MailAddress(email);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
