/*
 * Holds app-wide preference state in a single, eagerly created instance reached through
 * getInstance. It carries a flag for reports and two notifications, Save and Load, which listeners
 * subscribe to and which any caller fires through OnSave and OnLoad.
 */
using System;
using Infragistics.Windows.Chart;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    public class PreferenceManager
    {
        static PreferenceManager instance = new PreferenceManager();
        private PreferenceManager() { }

        public static PreferenceManager getInstance()
        {
            return instance;
        }

        /// <summary>
        /// Set by the topology view (Visualization), which loads no session information for reports.
        /// </summary>
        public bool IsDisabledForReports { get; set; }

        private event EventHandler save;
        public event EventHandler Save
        {
            add { this.save += value; }
            remove { this.save -= value; }
        }

        public void OnSave()
        {
            // Copying the delegate to a local before the null check stops a handler that another
            // thread removes between the check and the call from causing a null reference.
            EventHandler handler = save;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public event EventHandler Load;

        public void OnLoad()
        {
            EventHandler handler = Load;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
