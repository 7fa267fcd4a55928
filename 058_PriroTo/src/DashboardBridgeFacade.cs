using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using WPFHelper;
using ObmeLix.UI.Dashboard;
using Resource = ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.Dashboard;
using ObmeLix.UI.Dashboard.Common;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.NodeTierConfiguration;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace PriroTo
{
    /// <summary>
    /// DashboardBridgeFacade is the facade class between dashboard and main UI.
    /// </summary>
    class DashboardBridgeFacade
    {
        /// <summary>
        /// The HwndSource created for main dashboard. If it exist, do not need to create another one.
        /// It will be used by PriroToProxy to retrieve Win32 window handle of the dashboard.
        /// </summary>
        private static HwndSource source = null;

        /// <summary>
        /// The outside container that server as the bridge between proxy and dashboard
        /// content. It will contain managed controls.
        /// </summary>
        private static BridgePage page = null;

        /// <summary>
        /// The name of the primary server, the server that dashboard will connect to.
        /// </summary>
        private static String primaryServer = null;

        /// <summary>
        /// The login username. If no username is specified, the identity of the current process
        /// will be used when connecting to the primary server.
        /// </summary>
        private static String username = null;

        /// <summary>
        /// Normal Dashboard instance
        /// </summary>
        private static DashboardPage normalDashboard = null;

        /// <summary>
        /// Central Dashboard Hosting container
        /// </summary>
        private static DashboardHwndHost centralDashboard = null;

        /// <summary>
        /// parent thread
        /// </summary>
        private static Thread hostThread = null;

        /// <summary>
        /// A lock object for synchronization while an unhandled exception is being reported.
        /// </summary>
        private static Object lockObject = new Object();


        /// <summary>
        /// release dash board resource
        /// </summary>
        private static void ReleaseSource()
        {
            if (source != null)
            {
                source.Dispose();
                source = null;
            }
        }
        /// <summary>
        /// Create the bridge page as a content of source
        /// </summary>
        private static Page GetBrigdePage()
        {
            page = new BridgePage();
            return page;
        }

        //Loading creates a dashboard page based on the dashboard mode.

        //If dash mode is central and the central service is running then 
        //create central dashboard or else create normal dashboard.
        //finally load contents to the host dashboard
        private static void LoadPage(bool isCreate)
        {
            DashboardVersion version = null;

            // Without a source there is nowhere to show content, so the call does nothing, not
            // even an error page.
            if (source != null)
            {
                string errMsg = null;

                // Application and context setup happen only on first creation; a reload after a
                // server switch only re-initializes the service manager.
                if (isCreate)
                {
                    // initialize application only if creating
                    if (!InitializeApplication()) { errMsg = Resource.WPFDashboard.ErrorMessage_FailedToOpenDashboard; }
                }
                if (errMsg == null)
                {
                    // initialize the service manager because the environment
                    // may have been changed like primary server, username...
                    if (!InitializeServiceManager()) { errMsg = Resource.WPFDashboard.FailedConnToServer; }
                }
                // InitializeContext needs source.Handle and hostThread, so it must run after the
                // application exists.
                if (isCreate && errMsg == null)
                {
                    // initialize these instances only once
                    if (!InitializeContext()) { errMsg = Resource.WPFDashboard.ErrorMessage_FailedToOpenDashboard; }
                }

                if (!string.IsNullOrEmpty(errMsg))
                {
                    //Error message that can be directly show in ui
                    source.RootVisual = new ErrorPage(errMsg);
                    return;
                }

                //here the container HWND is created, and it can start the main dashboard.

                version = null;
                Exception dbException = null;
                Exception cdException = null;

                try
                {
                    version = ServiceManager.ASDB.GetDashboardVersion();                    
                }
                catch (Exception e)
                {
                    dbException = e;
                    ExceptionLogger.LogException(dbException);
                }

                // When the version query fails, a default version is used, so the code falls
                // through to the normal dashboard unless the default says otherwise.
                if (version == null)
                {
                    version = new DashboardVersion();
                }

                // Central mode is used only when the database reports central mode and the central
                // service is running; either one alone gives the normal dashboard.
                if (version.Mode == DashboardMode.Central &&
                    version.IsCentralServiceRunning == true)
                {
                    try
                    {
                        CentralDashboardAdapter.InitializeServiceManager(primaryServer, username);
                    }
                    catch (Exception e)
                    {
                        cdException = e;
                        ExceptionLogger.LogException(cdException);
                    }
                    // Checked even when adapter initialization threw above, so a failed
                    // initialization falls to the direct database page only if the service reports
                    // itself off.
                    if (CentralDashboardAdapter.IsServiceOn()) // central service is on
                    {
                        //check the central database to  check if any connection error exist
                        Boolean isComment = CentralDashboardAdapter.CheckDatabase();
                        if (!isComment)//connection error
                        {
                            source.RootVisual = new ErrorPage(Resource.WPFDashboard.ErrorMessage_UnableToConnectToCentralDB);
                        }
                        else
                        {
                            // Create the bridge page which will be added to Content. Bridge page contains
                            // evertyhing that will show in the dashboard.

                            page = new BridgePage();
                            source.RootVisual = page;
                        }
                    }
                    else //mixed mode, direct db.
                    {
                        // This page is stored in normalDashboard, so refresh, reset and save
                        // at exit reach it.
                        normalDashboard = new DashboardPage();
                        source.RootVisual = normalDashboard;
                    }
                }
                else
                {
                    normalDashboard = new DashboardPage();
                    source.RootVisual = normalDashboard;
                }
            }
        }

        /// <summary>
        /// The handler for unhandled exception
        /// </summary>
        private static void DispatcherUnhandledExceptionHandler(Object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // The lock serializes exception dialogs so two reports cannot both call Release at the
            // same time.
            try
            {
                //Use lock to ensure when Release call, the dialog will not be poped up
                Monitor.Enter(lockObject);
                ExceptionLogger.LogException(e.Exception);

                ExceptionBox exceptionBox = new ExceptionBox();
                exceptionBox.Exception = e.Exception;

                // Confirming the dialog releases the dashboard and leaves the exception unhandled;
                // any other result marks it handled so the application keeps running.
                if (exceptionBox.ShowDialog() == true && exceptionBox.DialogResult == true)
                {
                    //Exit the dashboard
                    Release();
                }
                else
                {
                    e.Handled = true;
                }
            }
            finally
            {
                Monitor.Exit(lockObject);
            }
        }
        
        /// <summary>
        /// SetHostThread
        /// </summary>
        /// <param name="hostThread">host thread</param>
        public static void SetHostThread(Thread hostThread)
        {
            DashboardBridgeFacade.hostThread = hostThread;
        }

        /// <summary>
        /// InitializeApplication
        /// </summary>
        public static bool InitializeApplication()
        {
            bool success = false;
            try
            {
                // Only one Application may exist per AppDomain, so it is created and the handler
                // attached only once; later calls just reset the shutdown mode.
                if (Application.Current == null)
                {
                    new Application();// create a new application object
                    Application.Current.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(DispatcherUnhandledExceptionHandler);
                }

                // change mode
                Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;

                success = true;
            }
            catch (Exception e)
            {
                ObmeLix.UI.Dashboard.Common.ExceptionLogger.LogException(e);
            }
            return success;
        }

        /// <summary>
        /// InitializeServiceManager
        /// </summary>
        public static bool InitializeServiceManager()
        {
            bool success = false;
            Exception sme = null;
            try
            {
                //Initialize the service manager.
                ServiceManager.Initialize(primaryServer, Util.GetPortNumber(), username, true);
                success = true;
            }
            catch (Exception e)
            {
                sme = e;
                ExceptionLogger.LogException(sme);
            }
            return success;
        }

        /// <summary>
        /// InitializeContext
        /// </summary>
        public static bool InitializeContext()
        {
            bool success = false;
            Exception exception = null;
            Dispatcher d = null;
            try
            {
                // Throws if source is still null; the exception is caught and reported as failure.
                ServiceManager.Win32OwnerWindow = source.Handle;

                //Used for language switch
                Util.InitializeLanguage();

                // Dispatcher.FromThread returns null if hostThread has no dispatcher, and the
                // context constructor then throws, reported as failure.
                d = Dispatcher.FromThread(hostThread);
                System.Threading.SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(d));
                success = true;
            }
            catch (Exception e)
            {
                exception = e;
                ObmeLix.UI.Dashboard.Common.ExceptionLogger.LogException(exception);
            }
            return success;
        }

        /// <summary>
        /// IsCentral
        /// </summary>
        public static bool IsCentral()
        {
            bool isCentral = false;
            try
            {
                // Any failure, including an uninitialized service manager, is logged and reported
                // as not central.
                isCentral = Util.IsCentralMode(ServiceManager.ASDB.GetServerVersion().BuildNumber);
            }
            catch (Exception e)
            {
                ObmeLix.UI.Dashboard.Common.ExceptionLogger.LogException(e);
            }
            return isCentral;
        }

        /// <summary>
        /// Get dashboard
        /// </summary>
        public static UIElement GetNormalDashboard()
        {            
            Exception e = null;
            // Cached: once created, later calls return the same page until Release clears it.
            if (normalDashboard == null)
            {
                try
                {
                    normalDashboard = new DashboardPage();
                }
                catch (Exception exception)
                {
                   e = exception;
                   ExceptionLogger.LogException(e);
                }
            }
            return normalDashboard;
        }

        /// <summary>
        /// Get central dashboard
        /// </summary>
        /// <param name="width">The width of the container</param>
        /// <param name="height">The height of the container</param>
        public static UIElement GetCentralDashboard(int width, int height)
        {
            Exception e = null;
            if (centralDashboard == null)
            {
                try
                {
                    // When the service is off nothing is created or cached, so a later call tries
                    // again.
                    if(CentralDashboardAdapter.IsServiceOn())
                    {
                        centralDashboard = new DashboardHwndHost(width, height, primaryServer, username);
                    }
                }
                catch(Exception exception)
                {
                    e = exception;
                    ExceptionLogger.LogException(e);
                }
            }
            return centralDashboard;
        }

        /// <summary>
        /// Switch to the new primary server and sigin the server with the new username,
        /// then reload the page.
        /// </summary>
        /// <param name="primaryServer">The name of the new primary server. </param>
        /// <param name="username">The name of the new logging username</param>
        public static void SwitchToPrimaryServer(String primaryServer, String username)
        {
            // Both values must be non-empty; otherwise the call does nothing and the current page
            // stays.
            if (!String.IsNullOrEmpty(primaryServer) && !String.IsNullOrEmpty(username))
            {
                DashboardBridgeFacade.primaryServer = Util.GetPrimaryServerName(primaryServer);
                DashboardBridgeFacade.username = username;
                // false skips the one-time application and context setup that the first creation
                // already did.
                LoadPage(false);
            }
        }

        /// <summary>
        /// The entry function called by native side to pop out the email/schedule dialog
        /// </summary>
        public static void OpenEmailScheduleConfigurationDialog()
        {
            if (ServiceManager.IsInitialized)
            {
                // A missing bridge page, for example after Release or when the normal dashboard
                // was loaded directly, is treated as non-central mode.
                if ((page == null || !page.IsCentralMode()) && normalDashboard != null)
                {
                    DashboardPage.OpenEmailScheduleConfigurationDialog();
                }
                else if (page != null && page.IsCentralMode() && centralDashboard != null)
                {
                    CentralDashboardAdapter.InvokeDashEntryPoint("OpenEmailScheduleConfigurationDialog");
                }
            }
        }

        /// <summary>
        /// The entry function called by native side to pop out the node tier configuration dialog
        /// </summary>
        /// <param name="owner">The handle of the owner window of the dialog</param>
        /// <param name="primaryServer">The name of the primary server</param>
        /// <param name="username">The user name of the current login</param>
        public static void OpenNodeTierConfigurationDialog(IntPtr owner, String primaryServer, String username)
        {
            try
            {
                // Unlike the dashboard path, this dialog does its own setup so it can open without
                // a dashboard loaded; its result is ignored.
                InitializeApplication();

                // Initialize the service manager, which also create a new communication connection.
                ServiceManager.Initialize(primaryServer, Util.GetPortNumber(), username, true);

                // Load the language resource based on the OS language settings.
                Util.InitializeLanguage();

                // Create and show the dialog.
                NodeTierConfigurationWindow dialog = new NodeTierConfigurationWindow();

                // Without a valid owner the modal dialog has no parent window, so it is shown in
                // the taskbar to stay reachable.
                if (Util.IsWin32Window(owner))
                {
                    // set the owner if it is valid handle
                    new WindowInteropHelper(dialog).Owner = owner;
                }
                else
                {
                    dialog.ShowInTaskbar = true;
                }

                bool? dialogResult = dialog.ShowDialog();
            }
            catch (Exception e)
            {
                ObmeLix.UI.Dashboard.Common.ExceptionLogger.LogException(e);

                // An uninitialized service manager means the failure came from connecting, so the
                // connection message is shown instead.
                if (ServiceManager.IsInitialized)
                {
                    MessageBox.Show(Resource.WPFDashboard.ErrorMessage_ErrorOpenningNodeTierConfigDialog,
                                    Resource.WPFDashboard.ErrorMessageTitle_ErrorOpenningNodeTierConfigDialog,
                                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    MessageBox.Show(Resource.WPFDashboard.FailedConnToServer,
                                    Resource.WPFDashboard.ErrorMessageTitle_ErrorOpenningNodeTierConfigDialog,
                                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

        /// <summary>
        /// The entry function called by native side force refresh all portlets
        /// </summary>
        public static void RefreshAllPortlets()
        {
            // Each dashboard is refreshed only if it exists and its service is available; both can
            // run in one call.
            if (normalDashboard != null && ServiceManager.IsInitialized)
            {
                normalDashboard.Refresh();
            }
            if (centralDashboard != null && CentralDashboardAdapter.IsServiceOn())
            {
                CentralDashboardAdapter.InvokeDashEntryPoint("RefreshAllPortlets");
            }
        }

        /// <summary>
        /// The entry function called by native side reset all parameters of portlets to default
        /// </summary>
        public static void ResetAllPortletParametersToDefault()
        {
            if (normalDashboard != null && ServiceManager.IsInitialized)
            {
                normalDashboard.ResetAllPortletParametersToDefault();
            }
            if (centralDashboard != null && CentralDashboardAdapter.IsServiceOn())
            {
                CentralDashboardAdapter.InvokeDashEntryPoint("ResetAllPortletParametersToDefault");
            }
        }

        /// <summary>
        /// The entry function called by native side reset the portal to default layout
        /// </summary>
        public static void ResetPortalToDefaultLayout()
        {
            // Unlike refresh and parameter reset, these calls do not check that the services are
            // available.
            if (normalDashboard != null)
            {
                normalDashboard.ResetPortalToDefaultLayout();
            }
            if (centralDashboard != null)
            {
                CentralDashboardAdapter.InvokeDashEntryPoint("ResetPortalToDefaultLayout");
            }
        }

        /// <summary>
        /// Release should be called at the end of the main process, usually when the unmanaged app is exiting.
        /// The destructors of managed objects may and sometimes must be called, other objects will be released in this 
        /// function.
        /// Be extra cautious to call this cause the source's dispose will dispose the handle which parent hold. it
        /// will cause access violent.
        /// </summary>
        public static void Release()
        {
            //When exit the app save the settings
            if (normalDashboard != null)
            {
                // Preferences are saved before the reference is cleared; a save failure is logged
                // and does not stop the release.
                try
                {
                    PreferenceManager dashboardPreference = PreferenceManager.getInstance();
                    dashboardPreference.OnSave();
                    PreferUtil.SavePreferenceToServer();
                }
                catch (Exception e)
                {
                    ObmeLix.UI.Dashboard.Common.ExceptionLogger.LogException(e);
                }
                normalDashboard = null;
            }

            // When exit the app release the central .net dll 
            if (centralDashboard != null)
            {
                try
                {
                    CentralDashboardAdapter.Release();
                }
                catch (Exception e)
                {
                    ObmeLix.UI.Dashboard.Common.ExceptionLogger.LogException(e);
                }
                centralDashboard = null;
            }

            // Cleared so a later creation starts from a fresh server, user and thread.
            primaryServer = null;
            username = null;
            page = null;
            hostThread = null;

            //The last step of release. It will dispose resources used by dashboard.
            if (source != null)
            {
                // Disposing the source must come last because it destroys the window handle that
                // the parent also holds; earlier steps may still use it.
                source.Dispose();
                source = null;
            }
        }

        /// <summary>
        /// making sure that all is off
        /// </summary>
        public static void Shutdown()
        {
            // Called outside the try, so an exception here skips the application shutdown below.
            CentralDashboardAdapter.Shutdown();
            try
            {
                //Make sure application is closed completely
                if (Application.Current != null)
                {
                    Application.Current.Shutdown();
                }
            }
            catch (Exception e)
            {
                ObmeLix.UI.Dashboard.Common.ExceptionLogger.LogException(e);
            }
        }

        /// <summary>
        /// Creates the dashboard window as a child of parent, connected to primaryServer as
        /// username, and loads the page the dashboard mode asks for. Returns the window handle, or
        /// IntPtr.Zero when it cannot be created. A second call returns the existing window.
        /// </summary>
        public static IntPtr CreateBrigdePage(IntPtr parent, String primaryServer, String username)
        {
            if (source != null)
            {
                return source.Handle;
            }
            try
            {
                DashboardBridgeFacade.primaryServer = Util.GetPrimaryServerName(primaryServer);
                DashboardBridgeFacade.username = username;
                source = new HwndSource(0, unchecked((int)0x50000000), 0, 0, 0, 0, 0, "Dashboard", parent); // WS_CHILD | WS_VISIBLE
                source.CompositionTarget.BackgroundColor = System.Windows.Media.Colors.White;
                LoadPage(true);
                return source.Handle;
            }
            catch (Exception e)
            {
                ExceptionLogger.LogException(e);
                ReleaseSource();
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Create a bridge page.
        /// </summary>
        /// <param name="parent">The parent window this dashboard belongs to</param>
        /// <param name="primaryServer">The primary server name that dashboard connect to.</param>
        /// <param name="username">The user name that used to login primary server</param>
        public static void PrepareCreateBrigdePage(IntPtr parent, String primaryServer, String username)
        {
            //Create the dashboard in a new thread
            DashboardWndCreator creator = new DashboardWndCreator(parent, primaryServer, username);

            // The creator window is never shown; it only holds the arguments and starts the
            // creator thread.
            creator.Visibility = Visibility.Hidden;
            creator.Run();
        }
    }
}
