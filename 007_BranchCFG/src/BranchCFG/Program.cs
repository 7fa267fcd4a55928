/*
 * Runs a chain of startup checks before showing the configuration UI, and each check can end the
 * process early. DLL search paths are added before anything else. The server info must load and
 * describe a primary server. The configuration file must exist or be produced by the external
 * configuration tool. No other instance may be running. Only after all of this is MainForm run on
 * this STA thread.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using ObmeLix.CentralDashboard.RemotingService;

namespace BranchCFG
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Kept first, before PellaRaInfo is touched.
            AssemblyEnvSetup.InsertDllSearchPathes();

            PellaRaInfo info = PellaRaInfo.GetPellaRaInfo();
            // A null info ends startup without any message.
            if (info == null)
                return;

            if (!info.PrimaryServer)
            {
                MessageBox.Show(Resources.Message_BranchOnlySupportServers,
                     Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // Startup ends if the user declines, if CentralInstallConfig.exe is not found beside
            // the executable, or if the tool exits with a nonzero code. A zero exit continues
            // without checking again that the file now exists.
            if(!System.IO.File.Exists(MainForm.ConfigurationFile))
            {
                bool configured = false;
                if (MessageBox.Show(null, Resources.Message_NotConfiguredAndIfConfigureNow,
                     Resources.Message_Caption_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    string strDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                    if (System.IO.File.Exists(strDir + "\\CentralInstallConfig.exe"))
                    {
                        System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                        startInfo.FileName = strDir + "\\CentralInstallConfig.exe";
                        startInfo.WorkingDirectory = strDir;
                        startInfo.CreateNoWindow = false;
                        startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                        System.Diagnostics.Process  configTool = new System.Diagnostics.Process();
                        configTool.StartInfo = startInfo;
                        configTool.Start();
                        configTool.WaitForExit();
                        if(configTool.ExitCode!=0)
                            return;
                        configured = true;
                    }
                    else
                    {
                        MessageBox.Show(null, Resources.Message_CannotFindBranchInstallConfig,
                            Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);                         
                    }
                }

                if (!configured)
                    return;
            }

            bool ok;
            // Asks for initial ownership of a named mutex; ok is false when a mutex of that name
            // already exists, which is taken to mean another copy is running.
            Mutex m = new Mutex(true, "BranchCFG", out ok);
            if (!ok)
            {
                MessageBox.Show(null, Resources.Message_InstanceIsRunning,
                     Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
            // Keeps the mutex referenced until Run returns, so it cannot be collected and released
            // while the form is open.
            GC.KeepAlive(m);
        }
    }
}
