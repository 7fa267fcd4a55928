using System;
using System.Windows.Forms;

namespace Alvovio.UI.Forms
{
    /// <summary>
    /// A form that keeps its settings (size, position) in the user's settings, under the form's
    /// Name: they are restored when it loads and saved when it closes.
    /// </summary>
    public class PersistedSettingsForm : PelvetroForm
    {
        private UserSettings userSettings;

        internal virtual void SaveFormSettings(UserSettings userSettings)
        {
        }

        internal virtual void RestoreFormSettings(UserSettings userSettings)
        {
        }

        protected virtual void PreRestoreFormSettings()
        {
        }

        protected virtual void PostRestoreFormSettings()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                userSettings = new UserSettings();
                userSettings.SettingsKey = this.Name;
                PreRestoreFormSettings();
                RestoreFormSettings(userSettings);
                PostRestoreFormSettings();
            }
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (userSettings != null)
            {
                SaveFormSettings(userSettings);
                userSettings.Save();
            }
            base.OnFormClosed(e);
        }
    }
}
