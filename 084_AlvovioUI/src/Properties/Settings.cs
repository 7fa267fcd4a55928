/*
 * Holds one process-wide, synchronized settings object. It has four user-scoped customer fields
 * that are read and saved per user, and two read-only, application-scoped feedback addresses with
 * built-in defaults.
 */
using System.Configuration;

namespace Alvovio.UI.Properties
{
    /// <summary>
    /// The library's settings: the customer details the feedback dialogs remember (per user), and
    /// the feedback addresses (per application; the .config file of the program can point them
    /// elsewhere).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from different threads is synchronized;
        /// Default always returns this same object.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        public string CustomerName
        {
            get { return (string)this["CustomerName"]; }
            set { this["CustomerName"] = value; }
        }

        [UserScopedSetting]
        public string CustomerEmail
        {
            get { return (string)this["CustomerEmail"]; }
            set { this["CustomerEmail"] = value; }
        }

        [UserScopedSetting]
        public string CustomerPhone
        {
            get { return (string)this["CustomerPhone"]; }
            set { this["CustomerPhone"] = value; }
        }

        [UserScopedSetting]
        public string CustomerCompany
        {
            get { return (string)this["CustomerCompany"]; }
            set { this["CustomerCompany"] = value; }
        }

        /// <summary>
        /// Application-scoped and with no setter, so code cannot change it; the value comes from
        /// the program's configuration where it is set there, and from this default otherwise.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("https://feedback.example/feedback/smiley/commit.asp")]
        public string FeedbackSiteUrl
        {
            get { return (string)this["FeedbackSiteUrl"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("http://feedback.example/")]
        public string FeedbackUploadUrl
        {
            get { return (string)this["FeedbackUploadUrl"]; }
        }
    }
}
