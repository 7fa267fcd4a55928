/*
 * Hosts a WPF dashboard page as a child of a Win32 window supplied by the caller, through a
 * MarshalByRefObject so a host can drive it across application domains. CreateDashboard sets up
 * the WPF Application, the service manager connection and the resource culture, then builds one
 * static HwndSource whose root visual is the dashboard page. Later CreateDashboard calls reuse
 * that window and only re-point the service manager. The portlet methods reach the page through
 * the shared source and do nothing when it is absent. Release saves preferences and disposes the
 * source, so the next CreateDashboard builds a fresh window.
 */
using System;
using System.Windows;
using System.Reflection;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using System.Globalization;

namespace ObmeLix.UI.Dashboard.EntryPoint
{
    using ObmeLix.UI.Dashboard.IEntryPoint;
    using global::Common.Utilities;

    public class DashboardEntryPoint : MarshalByRefObject, IDashboardEntryPoint
    {
        /// <summary>
        /// Single hosted window shared by every instance in the domain; null means no dashboard
        /// exists, either before CreateDashboard or after Release.
        /// </summary>
        private static HwndSource source = null;

        /// <summary>
        /// Checks whether a handle still names an existing window; used to decide whether the node
        /// tier dialog can be owned by the handle it is given.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "IsWindow")]
        private static extern bool IsWindow(IntPtr handle);

        /// <summary>
        /// Get the dashboard client
        /// </summary>
        private Dashboard.DashboardPage GetDashboardPage()
        {
            if (source == null)
            {
                return null;
            }

            // The as-cast also yields null if the root visual is not a dashboard page, so callers
            // must null-check either way.
            return source.RootVisual as Dashboard.DashboardPage;
        }
        
       
        /// <summary>
        /// Fixed port passed to every ServiceManager.Initialize call in this class.
        /// </summary>
        private int GetPortNumber()
        {
            return 6053;
        }


        private void InitializeApplication()
        {
            // Only the first call in a domain creates the Application, so the exception handler is
            // attached exactly once.
            if (Application.Current == null)
            {
                new Application();
                Application.Current.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(DispatcherUnhandledExceptionHandler);
            }

            // Explicit shutdown keeps the Application alive when a WPF dialog such as the node
            // tier window closes, since the dashboard itself is not a WPF main window.
            Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
        }


        /// <summary>
        /// runtime exception
        /// </summary>
        private void DispatcherUnhandledExceptionHandler(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Shares the static lock, so exceptions raised on different threads are logged and
            // shown one at a time.
            lock (_lock)
            {
                //log the exception into the log file
                Common.ExceptionLogger.LogException(e.Exception);

                //show exception
                var exceptionBox = new Common.Controls.ExceptionBox();
                exceptionBox.Exception = e.Exception;
                exceptionBox.ShowDialog();

                // If the dialog returns true, the dashboard is released and the exception stays
                // unhandled. If it returns false or is closed without a result, the exception is
                // marked handled and the dispatcher keeps running.
                if (exceptionBox.DialogResult.HasValue && exceptionBox.DialogResult.Value)
                {
                    Release();
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        private void InitializeLanguage()
        {
            // The culture changes only for a non-English language that has a name; otherwise the
            // resource culture is left as it is.
            if (DashboardCulture.AsLanguage != ASLanguage.English && !String.IsNullOrEmpty(DashboardCulture.ASLanguageName))
                Resource.WPFDashboard.Culture = new CultureInfo(DashboardCulture.ASLanguageName);
        }
        
        #region IDashboardEntryPoint
        
        
        public IntPtr CreateDashboard(IntPtr parent, int width, int height, string primary, string username)
        {
            // A zero parent returns zero with no side effects.
            if (parent == IntPtr.Zero)
            {
                return IntPtr.Zero;
            }

            // While a window exists, only the server and user are switched and the same handle
            // comes back; width and height are ignored.
            if (source != null)
            {
                SwitchToPrimaryServer(primary, username);

                return source.Handle;
            }

            // initialize the dashboard servicemanager
            if (!this.InitializeServiceManager(primary, username))
            {
                // The failure is already logged, and no window is created.
                return IntPtr.Zero;
            }

            this.InitializeLanguage();

            // dashboard for hosting into other client
            Dispatcher dispatcher = Dispatcher.FromThread(System.Threading.Thread.CurrentThread);
            // Async continuations on this thread then resume on its dispatcher.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(dispatcher));

            // Visible child window at the parent's origin, width by height pixels.
            source = new HwndSource(0,                                          //classStyle
                               (int)(WindowStyles.WS_CHILD                  
                                   | WindowStyles.WS_VISIBLE),                  //style
                               0,                                               //exStyle 
                               0,                                               //x
                               0,                                               //y
                               width,                                           //width
                               height,                                          //height
                               "CentralDashboard",                              //default hwnd name
                               parent                                           //hwndParent
                               );

            // Set the default value for the owner window so that the dialog will be shown in the center of the host window.
            CommunicationFoundation.Client.ServiceManager.Win32OwnerWindow = source.Handle;

            UIElement page = new Dashboard.DashboardPage();

            // Setting the page as root visual is what lets GetDashboardPage find it later.
            source.RootVisual = page;
            source.CompositionTarget.BackgroundColor = System.Windows.Media.Colors.White;

            return source.Handle;
        }

        /// <summary>
        /// Release some resource to avoid the memory leak
        /// </summary>
        public void Release()
        {
            // Preferences are saved locally and to the server before the window goes away.
            Util.PreferenceManager.getInstance().OnSave();
            Util.PreferUtil.SavePreferenceToServer();
            CommunicationFoundation.Client.ServiceManager.IsShowErrorMessage = false;
            if (source != null)
            {
                // Nulling after dispose lets the next CreateDashboard build a new window. A
                // repeated Release only saves preferences again.
                source.Dispose();
                source = null;
            }
        }

        public void OpenEmailScheduleConfigurationDialog()
        {
            Dashboard.DashboardPage dashboard = this.GetDashboardPage();
            if (dashboard != null)
            {   
                // The page instance only gates the call; the dialog itself is opened through a
                // static method.
                Dashboard.DashboardPage.OpenEmailScheduleConfigurationDialog();
            }
        }

        /// <summary>
        /// Open the node tier page
        /// </summary>
        public void OpenNodeTierConfigurationDialog(IntPtr owner, string primary, string username)
        {
            // Does its own setup, so it works without CreateDashboard. Unlike
            // InitializeServiceManager, exceptions from Initialize are not caught here.
            this.InitializeApplication();
            CommunicationFoundation.Client.ServiceManager.Initialize(primary, this.GetPortNumber(), username, true);
            this.InitializeLanguage();

            var window = new NodeTierConfiguration.NodeTierConfigurationWindow();
            // With a valid owner the dialog belongs to the host window; otherwise it shows in the
            // taskbar so it can still be found.
            if (IsWindow(owner))
            {
                WindowInteropHelper helper = new WindowInteropHelper(window);
                helper.Owner = owner;
            }
            else
            {
                window.ShowInTaskbar = true;
            }

            // Blocks until the dialog is closed.
            window.ShowDialog();
        }

        public void RefreshAllPortlets()
        {
            Dashboard.DashboardPage dashboard = this.GetDashboardPage();
            if (dashboard != null)
            {
                dashboard.Refresh();
            }
        }

        public void ResetAllPortletParametersToDefault()
        {
            Dashboard.DashboardPage dashboard = this.GetDashboardPage();
            if (dashboard != null)
            {
                dashboard.ResetAllPortletParametersToDefault();
            }
        }

        public void ResetPortalToDefaultLayout()
        {
            Dashboard.DashboardPage dashboard = this.GetDashboardPage();
            if (dashboard != null)
            {
                dashboard.ResetPortalToDefaultLayout();
            }
        }

        /// <summary>
        /// 复位到主服务器
        /// </summary>
        public void SwitchToPrimaryServer(string primaryServer, string username)
        {
            
            // Re-initializes on every call; the page is refreshed only if one exists.
            CommunicationFoundation.Client.ServiceManager.Initialize(primaryServer, this.GetPortNumber(), username, true);

            var dashboard = this.GetDashboardPage();
            if (dashboard != null)
            {
                dashboard.Refresh();
            }
        }

        public bool InitializeServiceManager(string primary, string username)
        {
            try
            {                
                //Application.Current is created per new domain created
                this.InitializeApplication();
                // Any exception from application or service setup is logged and reported as false.
                CommunicationFoundation.Client.ServiceManager.Initialize(primary, this.GetPortNumber(), username, true);
            }
            catch (Exception e)
            {
                Common.ExceptionLogger.LogException(e);
                return false;
            }

            return true;
        }

        public string GetResource(string assemblyPath, string fullTypeName, string resourceKey)
        {
            string value = null;
            try
            {
                // Re-applies the language only once a resource culture has already been set.
                if (Resource.WPFDashboard.Culture != null)
                    this.InitializeLanguage();
            
                // Reads a static property named resourceKey from the type in the assembly at
                // assemblyPath. A missing type or property throws, which is logged, and null is
                // returned. A non-string value also yields null.
                var assembly = System.Reflection.Assembly.LoadFrom(assemblyPath);
                Type type = assembly.GetType(fullTypeName);
                PropertyInfo property = type.GetProperty(resourceKey);
                value = property.GetValue(null, null) as string;
            }
            catch (Exception e)
            {
                Common.ExceptionLogger.LogException(e);
            }
            return value;
        }

        public int CheckLicense(string primaryServer)
        {
            // Exceptions propagate to the caller here, unlike in CheckDatabase.
            return CommunicationFoundation.Client.ServiceManager.ASDB.CheckLicense(primaryServer);
        }

        public bool CheckDatabase()
        {
            bool returnValue;
            try
            {
                // Any exception is reported as false.
                returnValue = CommunicationFoundation.Client.ServiceManager.ASDB.CheckDatabase();
            }
            catch (Exception)
            {
                returnValue = false;
            }
            
            return returnValue;
        }


        #endregion
        
        /// <summary>
        /// Static, so every instance in the domain shares this lock.
        /// </summary>
        private static object _lock = new object();
    }
}
