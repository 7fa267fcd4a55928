/*
 * Reads a single command-line switch, maps it to a mode, and opens either the local-recovery
 * removal dialog or the setup/create wizard. Both work in the install's Agent folder. Main returns
 * 0 when the chosen dialog closes without error. It returns 1 when no valid switch is given or
 * when setup is refused inside a virtual disk, and 2 when any step throws. The UI culture is set
 * from the product properties files only when the executable path lacks an agent\custom segment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.VPro.VProUI;
using System.Threading;
using Alvovio.Resources;
using System.Globalization;
using System.IO;
using Alvovio.VPro.VProUI.WizardModifiableSrd;
using Alvovio.VPro.VProCustomRE.Properties;
using Alvovio.UI.Forms;
using Alvovio.UI.Themes;


namespace Alvovio.VPro.VProCustomRE
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            int exitCode = 0;

            // just initialize tranlation of this application
            if (Application.ExecutablePath.ToLower().Contains("\\agent\\custom\\") == false)
            {
                // The path test lower-cases the executable path first, so a folder named
                // Agent\Custom in any casing also skips visual styles and culture setup.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                string[] siteFiles = new string[1];
                siteFiles[0] = "VProUI*.properties";
                string culture = ProtectorUtils.GetProductCulture(siteFiles);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture, false);
            }

            Icon ico = Alvovio.VPro.VProCustomRE.Properties.Resources.App;
            if (ico != null)
                Enterprise.TitleBarIcon = ico;

            // shortcut already translated in VPro.
            string errMsg = StringTable.GetString("ERR_CANNOT_RUN_AS_STANDALONE_APP");

            // For example, args {"-RemoveLor"} gives Remove, while {"-RemoveLor", "x"} gives None
            // because the count is not one.
            ModifiableSrdMode operation = GetOperationMode(args);

            // Verify command line arguments.
            if (operation != ModifiableSrdMode.None)
            {
                try
                {
                    string workingDir = Path.Combine(VProUtils.GetInstallPath(), "Agent");

                    // The wrapper is created before the branch but is only used by the Add
                    // virtual-disk check and the wizard; the removal dialog does not receive it.
                    SreApiWrapper sreApiWrapper = new SreApiWrapper();
                    if (operation == ModifiableSrdMode.Remove)
                    {
                        DlgCustomSrdRemoveLor dlg = new DlgCustomSrdRemoveLor(workingDir);
                        dlg.ShowInTaskbar = true;
                        dlg.ShowDialog();
                    }
                    else
                    {
                        // Prevent setting up local recovery while running inside a virtual disk
                        if (operation == ModifiableSrdMode.Add && sreApiWrapper.IsInsideSVHD())
                        {
                            // Setup inside a virtual disk shows an error without opening the
                            // wizard and reports exit code 1, the same code as a missing switch.
                            Result result = new Result("ERR_LOR_NOT_ALLOWED_INSIDE_VHD");
                            VProUtils.ShowErrorMessage(IntPtr.Zero, UIMainUtils.GetProductName(), result);
                            exitCode = 1;
                        }
                        else
                        {
                            WizardModifiableSrd dlg = new WizardModifiableSrd(operation, workingDir, sreApiWrapper);
                            dlg.StartPosition = FormStartPosition.CenterScreen;
                            dlg.ShowInTaskbar = true;
                            dlg.ShowDialog();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch covers failures from the install-path lookup, the wrapper, the
                    // dialog constructors and the dialogs themselves, appending the exception
                    // message after a blank line.
                    AlertDialog.Show(StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD")
                        + "\n\n" + ex.Message, StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    exitCode = 2;
                }
            }
            else
            {
                // The message includes the executable path so the user can see which program was
                // launched without a valid switch.
                AlertDialog.Show(StringTable.Format("ERR_CANNOT_RUN_AS_STANDALONE_APP", Application.ExecutablePath),
                                    StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                exitCode = 1;
            }

            return exitCode;
        }


       /// <summary>
        /// Determines with what mode this custom risk engine was invoked.
        /// </summary>
        /// <param name="commandLineArgs">Command line arguments passed.</param>
        /// <returns>Invocation mode of VPro.</returns>
        private static ModifiableSrdMode GetOperationMode(string[] commandLineArgs)
        {
            ModifiableSrdMode vProOperationalMode = ModifiableSrdMode.None;
            // Exactly one argument is required, so the loop below checks a single string; matching
            // is exact and case-sensitive, so "-setuplor" falls through to None.
            if ((commandLineArgs == null) || (commandLineArgs.Length != 1))
            {
                return ModifiableSrdMode.None;
            }

            for (int i = 0; i < commandLineArgs.Length; ++i)
            {
                string argument = commandLineArgs[i];

                if (argument == "-SetupLor")
                {
                    vProOperationalMode = ModifiableSrdMode.Add;
                    break;
                }
                else if (argument == "-RemoveLor")
                {
                    vProOperationalMode = ModifiableSrdMode.Remove;
                    break;
                }
                else if (argument == "-CreateCustomSrd")
                {
                    vProOperationalMode = ModifiableSrdMode.Create;
                    break;
                }
            }

            return vProOperationalMode;
        }
    }
}
