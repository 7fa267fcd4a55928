/*
 * Runs an endless background check: each pass unregisters this node when the configuration file
 * exists but getNodeManageStatus returns false. It then sleeps for an interval read from the
 * registry. An exception in a pass is traced and the loop goes on. The interval is read again
 * after every pass, so a registry change takes effect from the next sleep.
 */
using ObmeLix.CommunicationFoundation.PInvoke.cstool;
using ObmeLix.CommunicationFoundation.Trace;
using System;
using System.ServiceProcess;
using System.Threading;
using System.Xml.Serialization;

namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr
{
    class ManageStatusCheckWorker
    {
        static string componentName = "ManageStatusCheckWorker";

        public void DoWork()
        {
            ASTrace.TraceInformation(componentName, "worker thread: working...");
            while (true)
            {
                try
                {
                    if (PellaRaNodeCleaner.IsConfigFileExist() && !PellaRaNodeCleaner.getNodeManageStatus())
                    {
                        PellaRaNodeCleaner.UnregPellaRa();
                    }
                }
                catch (Exception e)
                {
                    ASTrace.TraceError(componentName, e.Message);
                }

                Thread.Sleep(GetCheckInterval());
            }
        }

        int GetCheckInterval()
        {
            string regKeyPath = cstool.CstGetRegBaseString() + "\\" + "WCF";
            string regKeyName = "CheckNodeInterval";
            using (Microsoft.Win32.RegistryKey parmKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKeyPath, false))
            {
                try
                {
                    // A missing key leaves parmKey null, and a value that is not an int fails the
                    // cast. Both land in the catch, which falls back to 86,400,000 ms, one day.
                    return ((int)parmKey.GetValue(regKeyName));
                }
                catch(Exception)
                {
                    return 86400000;
                }
            }
        }
    }
}
