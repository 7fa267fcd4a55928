/*
 * Keeps process-wide client proxies for a server's DBService and AuthService endpoints, plus the
 * signed-in user's environment, and assigns owners to dialog windows. Initialize must run first.
 * It closes any earlier auth channel, builds one net.tcp binding for both proxies and opens the
 * auth proxy, then resolves the user id through auth.dll and loads preferences from the DB
 * service. IsInitialized becomes true only if every step succeeds, and until then the ASDB and
 * Auth getters throw. Faults from the DB proxy show one error box at a time.
 */
using System;
using System.ServiceModel;
using System.Windows;
using System.ServiceModel.Channels;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.Contract;
using System.Runtime.CompilerServices;
using System.Windows.Interop;
using WorkIntegration = ObmeLix.UI.Dashboard.Resource.WPFDashboard;
using System.Runtime.InteropServices;

namespace ObmeLix.UI.Dashboard.Service
{
    public static class ServiceManager
    {
        /// <summary>
        /// All state is static, so every caller in the process shares one pair of proxies and one
        /// current user.
        /// </summary>
        private static DBService _db;
        private static AuthService _auth;
        /// <summary>
        /// Set while _db_Fault shows an error box, so that faults raised meanwhile don't stack
        /// further boxes.
        /// </summary>
        private static bool _warningShowed = false;
        private static string currentUser = "";
        /// <summary>
        /// Stays -1 until InitAppEnvironments fills it.
        /// </summary>
        private static int currentUserId = -1;
        private static string appName = "";
        private static bool isEmbeded = false;
        private static IntPtr win32OwnerWindow = IntPtr.Zero;
        private static string primaryServerName = "";

        /// <summary>
        /// Native lookup of the logged-in user's id by server name, with the string passed as
        /// UTF-16; auth.dll must be loadable when it is first called.
        /// </summary>
        [DllImport(@"auth.dll", CharSet = CharSet.Unicode)]
        static extern uint AuthGetLoginUserIDByServerW(string strPrimaryServer);
        static ServiceManager()
        {
            //When the parent application exits, the channel should be closed.
            System.Windows.Application.Current.Exit += (s, ee) => _Dispose();
        }

        /// <summary>
        /// Closes only the auth proxy, and swallows any exception from Close so that exit and
        /// reinitialization carry on.
        /// </summary>
        private static void _Dispose()
        {
            if (_auth != null)
            {
                if (_auth.State != CommunicationState.Closed || _auth.State != CommunicationState.Closing)
                {
                    try
                    {
                        _auth.Close();
                    }
                    catch 
                    {
                    }

                }
            }
        }

        public static bool IsInitialized { get; private set; }

        public static DBService ASDB
        {
            // Synchronized on a static getter locks on the type, so reads wait while Initialize,
            // which is also synchronized, is running.
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                if (!IsInitialized)
                    throw new Exception("ServiceManager has not been initialized.");
                return _db;
            }
        }

        public static AuthService Auth
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                if (!IsInitialized)
                    throw new Exception("ServiceManager has not been initialized.");
                return _auth;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void Initialize(string primaryServer, int port, string username, bool isEmbeded)
        {
            try
            {
                // A repeat call first closes the old auth channel and clears the flag, so a
                // failure below leaves the manager uninitialized.
                if (IsInitialized)
                {
                    _Dispose();
                    IsInitialized = false;
                }

                // Both endpoints share the host and port and differ only in the path, DBService or
                // AuthService.
                string URL = string.Format("net.tcp://{0}:{1}/DBService", primaryServer, port);
                EndpointAddress address = new EndpointAddress(URL);

                // No transport security is used. Message size and string quotas are raised to
                // int.MaxValue, and sends may take up to ten minutes. The same binding object
                // serves both proxies.
                NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
                binding.MaxReceivedMessageSize = int.MaxValue;
                binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                binding.SendTimeout = TimeSpan.FromMinutes(10);
                _db = new DBService(binding, address);

                // Faults from DB operations are routed to _db_Fault, which shows an error to the
                // user.
                _db.Fault += new EventHandler<OperationExecuptionArgument>(_db_Fault);

                URL = string.Format("net.tcp://{0}:{1}/AuthService", primaryServer, port);
                address = new EndpointAddress(URL);
                _auth = new AuthService(binding, address);
                _auth.Open();
            }
            catch
            {
                // Any error while setting up the connection shows the generic connection message
                // and is rethrown to the caller.
                PromptConnectToServiceFailed();
                throw;
            }

            try
            {
                InitAppEnvironments(_db, username, isEmbeded, primaryServer);
                LoadPreference(_db, CurrentUserId);
            }
            catch (Exception ex)
            {
                // The box is skipped when the inner fault is a server-side OdbcException or when
                // the error is a CommunicationException; anything else shows the generic message.
                // Example: a negative user id makes LoadPreference throw ArgumentNullException,
                // which is neither, so the message appears. The exception is rethrown in every
                // case, and IsInitialized stays false.
                FaultException<ExceptionDetail> ex2 = ex.InnerException as FaultException<ExceptionDetail>;
                if (ex2 == null || ex2.Detail.Type != "System.Data.Odbc.OdbcException")
                {
                    if (!(ex is CommunicationException))
                    {
                        PromptConnectToServiceFailed();
                    }
                }

                throw;
            }
            // Reached only when the connection, the environment and the preferences all succeeded.
            IsInitialized = true;
        }

        private static void _db_HeartbeatFault(object sender, HeartbeatExceptionArgument e)
        {
            // Asks for the heartbeat to be renewed, then blocks the raising thread for one second
            // before returning.
            e.Renew = true;
            System.Threading.Thread.Sleep(1000);
        }

        private static void _db_Fault(object sender, OperationExecuptionArgument e)
        {
            // The flag is cleared after the box closes, so a later fault can show a box again once
            // this one is dismissed.
            if (!_warningShowed)
            {
                _warningShowed = true;

                bool dbException = false;
                FaultException<ExceptionDetail> ex2 = e.InnerException as FaultException<ExceptionDetail>;
                if (ex2 != null)
                {
                    ExceptionDetail info = ex2.Detail;
                    // Walks the nested ExceptionDetail chain, so a database error is found at any
                    // depth, not only at the top.
                    while (info != null)
                    {
                        if (info.Type == "System.Data.Odbc.OdbcException")
                        {
                            dbException = true;
                            break;
                        }

                        info = info.InnerException;
                    }
                }

                if (dbException == true)
                {
                    MessageBox.Show(WorkIntegration.ErrorMessage_UnableToConnectToDB
                        , WorkIntegration.ErrorMessageTitle_UnableToConnectToDB
                        , MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    PromptConnectToServiceFailed();
                }

                _warningShowed = false;
            }
            // Renew is set to false on every path, including when a box was already open.
            e.Renew = false;
        }

        private static void PromptConnectToServiceFailed()
        {
            MessageBox.Show(WorkIntegration.FailedConnToServer,
                WorkIntegration.FailedConnToServerTitle,
                MessageBoxButton.OK, MessageBoxImage.Error);
        }

        #region Current Environment Properties
        /// <summary>
        /// Gets or sets the current user.
        /// </summary>
        /// <value>The current user.</value>
        public static string CurrentUser
        {
            get { return currentUser; }
            set { currentUser = value; }
        }

        /// <summary>
        /// Gets or sets the current user id.
        /// </summary>
        /// <value>The current user id.</value>
        public static int CurrentUserId
        {
            get { return currentUserId; }
            set { currentUserId = value; }
        }

        /// <summary>
        /// Gets or sets the name of the app.
        /// </summary>
        /// <value>The name of the app.</value>
        public static string AppName
        {
            get { return appName; }
            set { appName = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is embeded.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is embeded; otherwise, <c>false</c>.
        /// </value>
        public static bool IsEmbeded { get { return isEmbeded; } }

        /// <summary>
        /// Gets or sets the win32 owner window.
        /// </summary>
        /// <value>The win32 owner window.</value>
        public static IntPtr Win32OwnerWindow
        {
            get { return win32OwnerWindow; }
            set { win32OwnerWindow = value; }
        }

        public static string PrimaryServerName
        {
            get { return primaryServerName; }
            set { primaryServerName = value; }
        }

        /// <summary>
        /// Inits the app environments.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="isEmbeded">if set to <c>true</c> [is embeded].</param>
        public static void InitAppEnvironments(DBService dbService, string username, bool isEmbeded, string primaryServerName)
        {
            AppName = WorkIntegration.String_ProductName;
            CurrentUser = username;
            // The id from auth.dll overwrites any value that was set earlier through
            // CurrentUserId.
            CurrentUserId = GetUserId(dbService, primaryServerName, username);
            ServiceManager.isEmbeded = isEmbeded;
            PrimaryServerName = primaryServerName;
        }

        private static int GetUserId(DBService dbService, string primaryServer, string username)
        {
            // The uint result is cast without a checked context, so values above int.MaxValue wrap
            // to negative, for example 4294967295 becomes -1, which LoadPreference then rejects.
            // dbService and username play no part in the lookup.
            int ret = (int)AuthGetLoginUserIDByServerW(primaryServer);
            return ret;
        }

        private static void LoadPreference(DBService dbService, int userId)
        {
            if (dbService == null)
            {
                throw new ArgumentNullException("dbService");
            }
            // Negative ids, including the initial -1, are refused before any service call.
            if (userId < 0)
            {
                throw new ArgumentNullException("userId");
            }

            // Errors while fetching or applying preferences are swallowed, so they never stop
            // initialization.
            try
            {
                string preferXml = dbService.GetPreference(userId);
                PreferUtil.LoadPreference(preferXml);
            }
            catch
            {
            }
        }
        #endregion

        #region DialogBox methods
        /// <summary>
        /// Sets the dialog box owner.
        /// </summary>
        public static void SetDialogBoxOwner(Window dialogBox)
        {
            if (dialogBox == null)
            {
                throw new ArgumentNullException("dialogBox");
            }

            // A standalone run makes the WPF main window the owner. An embedded run uses the
            // native handle when one was set, and otherwise leaves the dialog without an owner.
            if (!IsEmbeded)
            {
                dialogBox.Owner = System.Windows.Application.Current.MainWindow;
            }
            else
            {
                if (Win32OwnerWindow != IntPtr.Zero)
                {
                    // WindowInteropHelper lets a native window handle own a WPF window.
                    WindowInteropHelper wndHelper = new WindowInteropHelper(dialogBox);
                    wndHelper.Owner = Win32OwnerWindow;
                }
            }
        }
        #endregion

        #region Visualization Dialog Helper

        /// <summary>
        /// A separate native owner for visualization dialogs; it is used only when the application
        /// is embedded.
        /// </summary>
        static private IntPtr visualizationOwner;
        /// <summary>
        /// Visualization dialog owner.
        /// </summary>
        public static IntPtr VisualizationOwner
        {
            get { return visualizationOwner; }
            set { visualizationOwner = value; }
        }
        /// <summary>
        /// Sets the dialog box owner.
        /// </summary>
        public static void SetVisualizationDialogBoxOwner(Window dialogBox)
        {
            if (dialogBox == null)
            {
                throw new ArgumentNullException("dialogBox");
            }

            if (!IsEmbeded)
            {
                dialogBox.Owner = System.Windows.Application.Current.MainWindow;
            }
            else
            {
                // Follows the same rule as SetDialogBoxOwner, with VisualizationOwner in place of
                // Win32OwnerWindow.
                if (VisualizationOwner != IntPtr.Zero)
                {
                    WindowInteropHelper wndHelper = new WindowInteropHelper(dialogBox);
                    wndHelper.Owner = VisualizationOwner;
                }
            }
        }
        #endregion

    }
}
