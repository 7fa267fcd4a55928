/*
 * Three dialogs that read engine settings, let the user change them and write them back through
 * the connection's Protector. The status dialog edits one drive's alert policy object and sends it
 * back. The event log is shown in reverse of the engine's order. The ThreatCon dialog sets the
 * trigger level directly.
 */
using System;
using System.Windows.Forms;
using Alvovio.Resources;
using VProAuto;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    /// <summary>How a drive's status is reported: watched fully, for errors only, or ignored, and after how many days it warns.</summary>
    public class DlgEditStatusLevel : VProDialog
    {
        /// <summary>
        /// Fetched once in the constructor, changed in place by Apply, then handed back to
        /// SetAlertPolicy.
        /// </summary>
        private readonly IAlertPolicy m_Policy;
        private readonly RadioButton[] m_rbTypes = new RadioButton[3];
        private readonly NumericUpDown m_nudDays;

        public DlgEditStatusLevel(VProConnection connection, string volumeID)
            : base(connection, "ADV_MENU_CUSTOMIZE_STATUS_SETTING")
        {
            // A null volumeID selects the file and folder policy.
            m_Policy = connection.Protector.get_AlertPolicy(volumeID ?? VProUtils.VOL_ID_FILE_FOLDER);
            string[] keys = { "LINK_LABEL_DEFAULT_PROTECTION_MONITORING", "LINK_LABEL_ERROR_PROTECTION_MONITORING", "LINK_LABEL_IGNORE_PROTECTION_MONITORING" };
            for (int i = 0; i < keys.Length; i++)
            {
                m_rbTypes[i] = AddRow(null, new RadioButton(), 23);
                m_rbTypes[i].Text = StringTable.GetString(keys[i]);
                // The radio button's index is the policy type's numeric value, so the key order
                // must match ePOLICYLIST_TYPE.
                m_rbTypes[i].Checked = (int)m_Policy.PolicyType == i;
            }
            m_nudDays = AddRow("LBL_WARNING_DAYS", new NumericUpDown(), 23);
            m_nudDays.Minimum = 1;
            m_nudDays.Maximum = 365;
            // A stored value below 1 is raised to 1 because NumericUpDown rejects values under
            // Minimum.
            m_nudDays.Value = Math.Max(1, m_Policy.WarningDays);
            AddOkCancel();
        }

        protected override bool Apply()
        {
            // If more than one button were checked, the last checked index would win.
            for (int i = 0; i < m_rbTypes.Length; i++)
                if (m_rbTypes[i].Checked)
                    m_Policy.PolicyType = (ePOLICYLIST_TYPE)i;
            m_Policy.WarningDays = (int)m_nudDays.Value;
            m_Connection.Protector.SetAlertPolicy(m_Policy);
            return true;
        }
    }

    /// <summary>The engine's event log, newest first.</summary>
    public class DlgViewEvents : VProDialog
    {
        public DlgViewEvents(IProtectorAuto protector)
            : base(null, "UIM_TITLE_EVENT_LOG")
        {
            ListBox list = AddRow(null, new ListBox(), 280);
            string[] events = (string[])protector.Events;
            // Filled from the end of the engine's array backwards.
            for (int i = events.Length - 1; i >= 0; i--)
                list.Items.Add(events[i]);
            AddButton("BUTTON_CLOSE", DialogResult.Cancel, null);
        }
    }

    /// <summary>The ThreatCon level from which the engine starts a backup by itself (0: never).</summary>
    public class DlgChangeThreatConSettings : VProDialog
    {
        private readonly NumericUpDown m_nudLevel;

        public DlgChangeThreatConSettings(VProConnection connection)
            : base(connection, "LINK_THREATCON_EVENT_TRIGGER")
        {
            m_nudLevel = AddRow("TOOLTIP_THREATCON_EVENT_TRIGGER", new NumericUpDown(), 23);
            // Minimum stays at its default of 0, the "never" level, so the range is 0 to 4.
            m_nudLevel.Maximum = 4;
            m_nudLevel.Value = connection.Protector.ThreatConTriggerLevel;
            AddOkCancel();
        }

        protected override bool Apply()
        {
            m_Connection.Protector.ThreatConTriggerLevel = (int)m_nudLevel.Value;
            return true;
        }
    }
}
