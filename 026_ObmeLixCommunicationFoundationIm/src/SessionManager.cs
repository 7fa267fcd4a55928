/*
 * Tracks sessions as GUID strings mapped to their last activity time, in one static dictionary
 * shared by callers and a monitor thread. StartMonitor runs SessionNoMonitor, which wakes every
 * TimeSpan seconds and removes sessions idle longer than TimeOut minutes; both values come from
 * the registry and default to 30. EndMonitor sets the stop event and waits up to one second for
 * the monitor to signal that it has exited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

using Microsoft.Win32;

using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.PInvoke.cstool;


namespace ObmeLix.CommunicationFoundation.Impl
{
    public class SessionManager
    {
        private static Thread SessionNoQueryThread = null;
        /// <summary>
        /// This dictionary is shared by callers and the monitor thread. Every access takes a
        /// lock on the dictionary itself.
        /// </summary>
        private static Dictionary<string, DateTime> dicSesNoTime = new Dictionary<string, DateTime>();

        private static ManualResetEvent mrStopEvent = new ManualResetEvent(false);
        private static ManualResetEvent mrNotifyEvent = new ManualResetEvent(false);

        private const string TimeOut = "TimeOut";
        private const string TimeSpan = "TimeSpan";

        public static string AddSession()
        {
            string strSesNo = Guid.NewGuid().ToString();
            lock (SessionManager.dicSesNoTime)
            {
                SessionManager.dicSesNoTime.Add(strSesNo, DateTime.Now);
            }
            return strSesNo;
        }

        /// <summary>
        /// The indexer inserts missing keys, so an unknown or already expired id becomes a live
        /// session again.
        /// </summary>
        public static void UpdateSessionTime(string strSessionNo)
        {
            if (SessionManager.dicSesNoTime != null)
            {
                lock (SessionManager.dicSesNoTime)
                {
                    SessionManager.dicSesNoTime[strSessionNo] = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Scans every key with CompareTo under the lock; every key compares greater than a null
        /// id, so null is reported invalid.
        /// </summary>
        public static bool IsSessionValid(string strSessionNo)
        {
            bool bFind = false;
            if (SessionManager.dicSesNoTime != null)
            {
                lock (SessionManager.dicSesNoTime)
                {
                    Dictionary<string, DateTime>.Enumerator enSessionItem = SessionManager.dicSesNoTime.GetEnumerator();
                    for (; enSessionItem.MoveNext(); )
                    {
                        if (enSessionItem.Current.Key.CompareTo(strSessionNo) == 0)
                        {
                            bFind = true;
                            break;
                        }
                    }
                }
            }
            return bFind;
        }

        public static void StartMonitor()
        {
            // Each call starts a new foreground thread, which keeps the process alive until
            // EndMonitor stops it.
            SessionNoQueryThread = new Thread(new ThreadStart(SessionNoMonitor));
            SessionNoQueryThread.Start();
        }

        public static void EndMonitor()
        {
            // mrStopEvent is never reset, so a monitor started after this call exits at its first
            // wait; the wait below returns after one second even if the monitor has not finished.
            mrStopEvent.Set();
            mrNotifyEvent.WaitOne(1000);
        }
        
        private static void SessionNoMonitor()
        {
            int defTimeOut = 30;
            int defTimeSpan = 30;
            try
            {
                //以下参数可以在 HKLM\SOFTWARE\pellara Unified Data Protection\Engine\WCF\Internal下配置
                string keyName = cstool.CstGetRegBaseString() + "\\WCF\\Internal";
                // Registry.GetValue returns null when the key is missing and 30 when only the
                // value is missing; a read or conversion failure keeps the defaults.
                object objTimeOut = Registry.GetValue(keyName, TimeOut, 30);
                if (objTimeOut != null)
                {
                    defTimeOut = System.Convert.ToInt32(objTimeOut);
                }
                object objTimeSpan = Registry.GetValue(keyName, TimeSpan, 30);
                if (objTimeSpan != null)
                {
                    defTimeSpan = System.Convert.ToInt32(objTimeSpan);
                }
            }
            catch(Exception)
            { }
            
            do
            {
                // Returns true once EndMonitor sets the stop event, ending the loop; otherwise it
                // times out and the sweep runs.
                if (mrStopEvent.WaitOne(defTimeSpan * 1000))
                {
                    break;
                }
                lock (SessionManager.dicSesNoTime)
                {
                    Dictionary<string, DateTime>.Enumerator enDicTime = SessionManager.dicSesNoTime.GetEnumerator();
                    // Expired keys are collected first because removing from the dictionary while
                    // enumerating it would invalidate the enumerator.
                    ArrayList timeOutItems = new ArrayList();
                    DateTime opTime;
                    for (; enDicTime.MoveNext(); )
                    {
                        KeyValuePair<string, DateTime> kvTime = enDicTime.Current;
                        opTime = kvTime.Value;
                        // The test is strictly greater: with TimeOut 30, a session last touched 31
                        // minutes ago is removed, while one touched exactly 30 minutes ago stays
                        // until the next sweep.
                        if ((DateTime.Now - opTime).TotalMinutes > defTimeOut)
                        {
                            timeOutItems.Add(enDicTime.Current.Key);
                        }
                    }
                    foreach(string strTimeOut in timeOutItems)
                    {
                        SessionManager.dicSesNoTime.Remove(strTimeOut);
                    }
                }
            } while (true);
            // Tells EndMonitor that the thread has left the loop.
            mrNotifyEvent.Set();
        }
    }
}
