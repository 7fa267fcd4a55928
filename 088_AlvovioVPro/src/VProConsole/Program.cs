/*
 * Starts the VProConsole Windows Forms program. It begins file debug logging, may show a splash
 * bitmap, and stops if Windows is not in normal boot mode. It then either passes the command-line
 * arguments to MainForm.Run or drives a message loop through MyApplicationContext. A
 * MainFormClosingException is swallowed and leads to normal shutdown. Any other exception is
 * written to the Application event log, shown to the user and rethrown.
 */
using System;
using System.Windows.Forms;
using Alvovio.UI.Forms;
using Alvovio.VPro.VProUI;

namespace Alvovio.VPro.VProConsole
{
    internal static class Program
    {
        public static String LICENSING_MODEL_CONSUMER = "SN";
        public static String LICENSING_MODEL_ENTERPRISE = "ELS";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // ThrowException makes exceptions raised on the UI thread leave Application.Run
                // instead of going to the default thread-exception handler, so the catch blocks at
                // the end of Main receive them.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);

                // Debug logging starts first so every later step can log. Each normal exit path
                // stops it again with StopDebugging.
                ProtectorUtils.InitDebugging("VProConsole.log.txt");
                if (dotNetBase.TextLogger.Log != null)
                {
                    dotNetBase.TextLogger.Log.LogInfo("\r\n----- Start VProConsole.exe -----");
                }
                ProtectorUtils.OutputDebugMemoryUsage();

                Application.EnableVisualStyles();

                // show the splash unless -NoSplash was passed
                try
                {
                    // Any exception while choosing or showing the splash is swallowed by the empty
                    // catch, so a bad or missing image never blocks startup.
                    if (args != null)
                    {
                        Boolean doNotSplash = false;
                        // The match is exact and case-sensitive: "-NoSplash" suppresses the
                        // splash, but "-nosplash" or "/NoSplash" does not.
                        foreach (string arg in args)
                        {
                            if (arg == "-NoSplash")
                            {
                                doNotSplash = true;
                                break;
                            }
                        }

                        if (!doNotSplash)
                        {
                            // The bitmap is looked up beside the executable. If the file is
                            // absent, no splash is shown and no error is raised.
                            String imgFile = System.IO.Path.Combine(Application.StartupPath, "VproConsole.bmp");
                            if (System.IO.File.Exists(imgFile))
                            {
                                System.Drawing.Image backGroundImage = new System.Drawing.Bitmap(imgFile);

                                Application.DoEvents();
                                SplashScreen.StartUp(backGroundImage, null, "", 2000, true);
                            }
                        }
                    }
                }
                catch
                { }

                // load the localized beta comments
                MainForm.InitBetaComments();

                // Both branches build the MainForm before the boot-mode check so the safe-mode
                // alert has an owner window. They differ only in how the form is then run.
                if (args != null && args.Length > 0) // arg(s) were passed
                {
                    MainForm mainForm = new MainForm();
                    // Any boot mode other than Normal, such as FailSafe, shows the alert and
                    // returns early. Before returning it repeats the shutdown logging, fires
                    // StartupEvent and closes the splash.
                    if (System.Windows.Forms.SystemInformation.BootMode != BootMode.Normal)
                    {
                        ProtectorUtils.OutputDebugInfo("The computer is running in safe mode. This program does not operate in safe mode and will now close.");
                        AlertDialog.Show(mainForm, Resources.StringTable.GetString("MSG_CANNOT_RUN_IN_SAFE_MODE"), Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ProtectorUtils.OutputDebugMemoryUsage();
                        System.Diagnostics.Trace.WriteLine("-----Stop VProConsole.exe " + DateTime.Now + "-----\r\n");
                        ProtectorUtils.StopDebugging();
                        (new StartupEvent()).FireStartupEvent();
                        SplashScreen.ShutDown();
                        return;
                    }
                    mainForm.Run(args);
                }
                else // no args were passed
                {
                    MainForm mainForm = new MainForm();
                    if (System.Windows.Forms.SystemInformation.BootMode != BootMode.Normal)
                    {
                        ProtectorUtils.OutputDebugInfo("The computer is running in safe mode. This program does not operate in safe mode and will now close.");
                        AlertDialog.Show(mainForm, Resources.StringTable.GetString("MSG_CANNOT_RUN_IN_SAFE_MODE"), Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ProtectorUtils.OutputDebugMemoryUsage();
                        System.Diagnostics.Trace.WriteLine("-----Stop VProConsole.exe " + DateTime.Now + "-----\r\n");
                        ProtectorUtils.StopDebugging();
                        (new StartupEvent()).FireStartupEvent();
                        SplashScreen.ShutDown();
                        return;
                    }
                    // With no arguments, the form is wrapped in MyApplicationContext and
                    // Application.Run keeps the message loop alive.
                    MyApplicationContext appContext = new MyApplicationContext(mainForm);
                    Application.Run(appContext);
                }
            }
            catch (MainFormClosingException)
            { }
            catch (Exception e)
            {
                System.Diagnostics.EventLog eventLog;
                eventLog = new System.Diagnostics.EventLog("Application");
                // The event log source is taken from UIMainUtils.GetProductName.
                eventLog.Source = Alvovio.VPro.VProUI.UIMainUtils.GetProductName();
                string message = string.Empty;
                // For example, an InvalidOperationException yields the localized launch error,
                // then ": ", a newline, "(InvalidOperationException)", another newline and the
                // exception message.
                message = string.Format("{0}: {1}({2}){1}{3}", Resources.StringTable.Format("ERR_CANNOT_LAUNCH_PROGRAM", "VProConsole.exe"), Environment.NewLine, e.GetType().Name, e.Message);
                eventLog.WriteEntry(message, System.Diagnostics.EventLogEntryType.Error, 1000);

                AlertDialog.ShowError("VProConsole Error", "Error in Main.\n" + e.Message, e, (IWin32Window)null);

                // The bare throw keeps the original stack trace. On this path the shutdown lines
                // after the try are skipped, so StopDebugging is not called.
                throw;
            }

            // This point is reached after a normal run or after a swallowed
            // MainFormClosingException.
            ProtectorUtils.OutputDebugMemoryUsage();
            System.Diagnostics.Trace.WriteLine("-----Stop VProConsole.exe " + DateTime.Now + "-----\r\n");
            ProtectorUtils.StopDebugging();
        }
    }
}
