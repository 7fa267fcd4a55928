/*
 * Declares four user-scoped window settings, each read and written under its own name through the
 * settings indexer; PersistedSettingsForm gives each form its own SettingsKey, so each form keeps
 * a separate copy.
 */
using System.Configuration;
using System.Drawing;

namespace Alvovio.UI.Forms
{
    /// <summary>
    /// The per-user window settings of the dialogs and wizards; PersistedSettingsForm keys them by
    /// the form's Name.
    /// </summary>
    internal sealed class UserSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Until a value is saved, the "0, 0" default string converts to an empty Size.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Size RandomAccessDialogSize
        {
            get { return (Size)this["RandomAccessDialogSize"]; }
            set { this["RandomAccessDialogSize"] = value; }
        }

        /// <summary>
        /// Locations default the same way: Point (0, 0) until one is saved.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point RandomAccessDialogLocation
        {
            get { return (Point)this["RandomAccessDialogLocation"]; }
            set { this["RandomAccessDialogLocation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Size ClassicWizardSize
        {
            get { return (Size)this["ClassicWizardSize"]; }
            set { this["ClassicWizardSize"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point ClassicWizardLocation
        {
            get { return (Point)this["ClassicWizardLocation"]; }
            set { this["ClassicWizardLocation"] = value; }
        }
    }
}
