using System;
using System.IO;
using System.Windows.Forms;
using Alvovio.Resources;
using SreAPICom;

namespace Alvovio.VPro.VProUI.WizardModifiableSrd
{
    /// <summary>What VProCustomRE was started for.</summary>
    public enum ModifiableSrdMode { None, Add, Remove, Create }

    /// <summary>The recovery environment (SRD) operations of this computer, through the SRE API.</summary>
    public class SreApiWrapper
    {
        private readonly ILORConfigInfo m_Lor = new SreAPI.LORConfigInfo();

        /// <summary>Whether the running system boots from a virtual hard disk.</summary>
        public bool IsInsideSVHD()
        {
            return SreAPI.SreApiServer.IsInsideSVHD;
        }

        /// <summary>The version of the installed local recovery environment, 0 when there is none.</summary>
        public uint GetLORVersion()
        {
            uint version;
            m_Lor.GetLORVersion(out version);
            return version;
        }

        public void InstallLOR(string srdPath, bool bCopySrdOnly)
        {
            m_Lor.Install(srdPath, bCopySrdOnly ? 1 : 0);
        }

        public void UnInstallLOR()
        {
            m_Lor.UnInstall();
        }
    }

    /// <summary>
    /// Sets up local recovery from a recovery disk folder (Add), or copies a custom recovery disk
    /// from one (Create).
    /// </summary>
    public class WizardModifiableSrd : VProDialog
    {
        private readonly ModifiableSrdMode m_Mode;
        private readonly SreApiWrapper m_Sre;
        private readonly TextBox m_tbSource;

        public WizardModifiableSrd(ModifiableSrdMode mode, string workingDir, SreApiWrapper sreApiWrapper)
            : base(null, mode == ModifiableSrdMode.Create ? "LINK_TASKS_CREATE_SRD" : "TITLE_SETUP_LOR")
        {
            m_Mode = mode;
            m_Sre = sreApiWrapper;
            m_tbSource = AddRow("LBL_SRD_FOLDER", new TextBox(), 23);
            m_tbSource.Text = Path.Combine(workingDir, "SRD");
            AddButton("BUTTON_CANCEL", DialogResult.Cancel, null);
            AcceptButton = AddButton("BTN_WIZARD_FINISH", DialogResult.OK, null);
        }

        protected override bool Apply()
        {
            m_Sre.InstallLOR(m_tbSource.Text.Trim(), m_Mode == ModifiableSrdMode.Create);
            return true;
        }
    }

    /// <summary>Removes the local recovery environment of this computer.</summary>
    public class DlgCustomSrdRemoveLor : VProDialog
    {
        private readonly SreApiWrapper m_Sre = new SreApiWrapper();

        public DlgCustomSrdRemoveLor(string workingDir)
            : base(null, "TITLE_REMOVE_LOR")
        {
            uint version = m_Sre.GetLORVersion();
            AddRow(null, new Label(), 40).Text = StringTable.GetString(version == 0 ? "MSG_LOR_NOT_INSTALLED" : "MSG_CONFIRM_REMOVE_LOR");
            AddButton("BUTTON_CANCEL", DialogResult.Cancel, null);
            AcceptButton = AddButton("BUTTON_OK", DialogResult.OK, null);
            ((Button)AcceptButton).Enabled = version != 0;
        }

        protected override bool Apply()
        {
            m_Sre.UnInstallLOR();
            return true;
        }
    }
}
