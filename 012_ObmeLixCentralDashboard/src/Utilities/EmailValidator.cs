/*
 * Lets MailAddress parse the string: null or empty gives false, a parse exception gives false, and
 * anything it accepts gives true, including a display-name form with the address in angle
 * brackets.
 */
using System;
using System.Net.Mail;

namespace ObmeLix.CentralDashboard.Utilities
{
    public class EmailValidator
    {
        public static bool IsValid(string email)
        {
            if (String.IsNullOrEmpty(email))
            {
                return false;
            }

            try
            {
                MailAddress ma = new MailAddress(email);
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
