/*
 * Static holder for the two service proxies and the session environment. Initialize builds both
 * net.tcp clients for one server, opens the authentication client, then fills the user and host
 * fields through InitAppEnvironments. Only when both steps succeed does IsInitialized become true;
 * until then the ASDB and Auth getters throw. Database fault events go to _db_Fault, which shows
 * at most one dialog at a time and abandons the call. Application exit closes the authentication
 * client and silences later dialogs, and the owner helpers parent WPF dialogs to the main window
 * or to a native host handle.
 */
using System;
using System.ServiceModel;
using System.Windows;
using System.ServiceModel.Channels;
using System.Runtime.CompilerServices;
using System.Windows.Interop;

using ObmeLix.UI.Dashboard;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.CommunicationFoundation.Client
{
	/// <summary>
    /// Singleton object, manage all services
	/// </summary>
    public static class ServiceManager
    {
        private static DBService _db;
        /// <summary>
        /// Opened by Initialize and closed by _Dispose on re-initialization or application exit.
        /// </summary>
        private static AuthService _auth;

        /// <summary>
        /// Native export taking a server name; Initialize calls
        /// AssemblyEnvSetup.InsertDllSearchPathes before InitAppEnvironments reaches this import.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("auth.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern uint AuthGetLoginUserIDByServerW(System.String strPrimaryServer);

        /// <summary>
        /// Set only at the end of a successful Initialize and cleared at the start of a repeated
        /// one.
        /// </summary>
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Guard for _db_Fault: true while its dialog is open, so a fault raised meanwhile gets no
        /// second dialog.
        /// </summary>
        private static bool _warningShowed;
        /// <summary>
        /// Gates PromptConnectToServiceFailed. Initialize turns it on, _Dispose and application
        /// exit turn it off, and callers can change it through IsShowErrorMessage.
        /// </summary>
        private static bool _showErrorMessage;

        /// <summary>
        /// Defaults that hold until InitAppEnvironments runs: empty strings, -1 for the user id,
        /// not embedded and no owner handle.
        /// </summary>
        private static string currentUser = "";
        private static int currentUserId = -1;
        private static string appName = "";
        private static bool isEmbeded = false;
        private static IntPtr win32OwnerWindow = IntPtr.Zero;
        private static string primaryServerName = "";
        /// <summary>
        /// Runs once on first use of ServiceManager and subscribes to Application.Current.Exit, so
        /// a WPF Application must already exist at that point.
        /// </summary>
        static ServiceManager()
        {
            _warningShowed = false;
            _showErrorMessage = true;
            Application.Current.Exit += delegate(object s, ExitEventArgs ee)
            {
                // Closing the authentication client on exit, then turning messages off, keeps
                // faults raised during shutdown from opening dialogs.
                _Dispose();
                _showErrorMessage = false;
            }; //< What will happen when whole application quits
        }

        /// <summary>
        /// Closes the authentication client, swallowing any exception from Close so a broken
        /// channel cannot stop shutdown or re-initialization, then disables the connection dialog.
        /// </summary>
        private static void _Dispose()
        {
            if (_auth != null)
            {
                if (CommunicationState.Closed != _auth.State || CommunicationState.Closing != _auth.State)
                {
                    try
                    {
                        _auth.Close();
                    }
                    catch { }
                }
            }
            _showErrorMessage = false;
        }

        /// <summary>
        /// Get first connection, it must be initialized before read or set whole databse
        /// </summary>
        public static DBService ASDB
        {
            // Synchronized on the ServiceManager type, so this getter waits while Initialize,
            // which is synchronized too, runs on another thread.
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                if (!IsInitialized)
                {
                    throw new Exception("ServiceManager has not been initialized.");
                }
                return _db;
            }
        }

        /// <summary>
        /// Authentication Services Agent
        /// </summary>
        public static AuthService Auth
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                if (!IsInitialized)
                {
                    throw new Exception("ServiceManager has not been initialized.");
                }
                return _auth;
            }
        }

        /// <summary>
        /// Initalize service manager, which must be called before access any other properties
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void Initialize(string primaryServer, int port, string username, bool isEmbeded)
        {
            port = 6053;
            try
            {
                // A repeated call closes the previous authentication client and clears the flag
                // first, so if anything below fails, ASDB and Auth throw instead of returning the
                // older proxies.
                if (IsInitialized)
                {
                    _Dispose();
                    IsInitialized = false;
                }
                // Turned back on here because _Dispose switched it off.
                _showErrorMessage = true;
				
				AssemblyEnvSetup.InsertDllSearchPathes();

				//Initialize channels, to connect with service
                string hostname = string.Format("net.tcp://{0}:{1}/DBService", primaryServer, port);
                EndpointAddress address = new EndpointAddress(hostname);
                // No transport or message security. Messages up to Int32.MaxValue bytes and
                // strings of that length are accepted, and a send may run ten minutes before
                // timing out.
                NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
                binding.MaxReceivedMessageSize = Int32.MaxValue;
				binding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
                binding.SendTimeout = TimeSpan.FromMinutes(10);
                _db = new DBService(binding, address);
                // Every faulted database call is routed to _db_Fault.
                _db.Fault += new EventHandler<OperationExecuptionArgument>(_db_Fault);

                hostname = string.Format("net.tcp://{0}:{1}/AuthService", primaryServer, port);
                address = new EndpointAddress(hostname);
                // The same binding object serves both clients, so they share its limits and
                // timeout.
                _auth = new AuthService(binding, address);
                // Opening here makes an unreachable server fail now, inside this try, so the catch
                // below shows the connection dialog.
                _auth.Open();
            }
            catch
            {
                // Shows the connection dialog if messages are enabled, then rethrows the original
                // exception unchanged.
                PromptConnectToServiceFailed();
                throw;
            }

            try {
                // Kept outside the first try so its failures get their own filtering;
                // IsInitialized stays false if it throws.
                InitAppEnvironments(_db, username, isEmbeded, primaryServer);
            } catch(Exception ex) {
                System.ServiceModel.FaultException<System.ServiceModel.ExceptionDetail> fe = ex.InnerException as System.ServiceModel.FaultException<System.ServiceModel.ExceptionDetail>;
                // The dialog is skipped when the inner exception is a fault whose top detail type
                // is an ODBC exception, or when the exception itself is a CommunicationException.
                // Unlike _db_Fault, only the top detail is checked, not its inner chain. Every
                // case rethrows.
                if ((fe == null || fe.Detail.Type != "System.Data.Odbc.OdbcException") && !(ex is System.ServiceModel.CommunicationException)) {
                    PromptConnectToServiceFailed();
                }
                throw;
            }
            
            // Set last, so ASDB and Auth keep throwing until both steps above have succeeded.
            IsInitialized = true;
        }

        /// <summary>
        /// Heartbeat failure handler: it asks for renewal and blocks the raising thread for one
        /// second before returning.
        /// </summary>
        private static void _db_HeartbeatFault(object sender, HeartbeatExceptionArgument e)
        {
            e.Renew = true; //< Heartbeat renew
            System.Threading.Thread.Sleep(1000);
        }

        private static void _db_Fault(object sender, OperationExecuptionArgument e)
        {
            // A fault that arrives while a dialog from an earlier fault is still open is abandoned
            // without a message.
            if (!_warningShowed)
            {
                _warningShowed = true;

                bool IsConnToDbFailed = false;
                System.ServiceModel.FaultException<System.ServiceModel.ExceptionDetail> f = e.InnerException as System.ServiceModel.FaultException<System.ServiceModel.ExceptionDetail>;
                if (f != null) {
                    // Walks the detail chain through InnerException, so an outer detail that wraps
                    // an inner System.Data.Odbc.OdbcException still counts as a database failure.
                    for (System.ServiceModel.ExceptionDetail ex = f.Detail; ex != null; ex = ex.InnerException) { 
                        if (ex.Type == "System.Data.Odbc.OdbcException") {
                            IsConnToDbFailed = true;
                            break;
                        }
                    }
                }

                // The database dialog ignores _showErrorMessage; other failures go through
                // PromptConnectToServiceFailed, which respects it.
                if (IsConnToDbFailed)
                    MessageBox.Show(WPFDashboard.ErrorMessage_UnableToConnectToDB, WPFDashboard.ErrorMessageTitle_UnableToConnectToDB, 
                    MessageBoxButton.OK, MessageBoxImage.Error);
                else
                    PromptConnectToServiceFailed();

                _warningShowed = false;
            }
            e.Renew = false; //< Do not renew, abandon this call
        }

        /// <summary>
        /// Lets callers suppress or restore connection dialogs; every Initialize call sets it back
        /// to true.
        /// </summary>
        public static bool IsShowErrorMessage
        {
            get
            {
                return _showErrorMessage;
            }
            set
            {
                _showErrorMessage = value;
            }
        }

        /// <summary>
        /// Shows the connection-failure dialog unless messages are turned off.
        /// </summary>
        private static void PromptConnectToServiceFailed()
        {
            if (!_showErrorMessage)
            {
                return;
            }

            MessageBox.Show(WPFDashboard.FailedConnToServer, WPFDashboard.FailedConnToServerTitle,
                    MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static string CurrentUser
        {
            get
            {
                return currentUser;
            }
            set
            {
                currentUser = value;
            }
        }
        /// <summary>
        /// Holds -1 until InitAppEnvironments stores the result of the native lookup.
        /// </summary>
        public static int CurrentUserId
        {
            get { return currentUserId; }
            set { currentUserId = value; }
        }
        public static string AppName
        {
            get
            {
                return appName;
            }
            set
            {
                appName = value;
            }
        }
        /// <summary>
        /// Read-only here; only InitAppEnvironments sets the backing field.
        /// </summary>
        public static bool IsEmbeded
        {
            get
            {
                return isEmbeded;
            }
        }
        /// <summary>
        /// Native owner handle used for dialogs when embedded; IntPtr.Zero means none, and
        /// SetDialogBoxOwner then leaves the owner unset.
        /// </summary>
        public static IntPtr Win32OwnerWindow
        {
            get
            {
                return win32OwnerWindow;
            }
            set
            {
                win32OwnerWindow = value;
            }
        }
        public static string PrimaryServerName
        {
            get
            {
                return primaryServerName;
            }
            set
            {
                primaryServerName = value;
            }
        }

		/// <summary>
		/// Initialize app environments, must be called before using environment params. eg. isEmbeded
		/// </summary>
        public static void InitAppEnvironments(DBService dbService, string username, bool isEmbeded, string primaryServerName)
        {
            // Fields are assigned in this order. If the native user-id lookup throws, AppName and
            // CurrentUser are already updated, while the id, embedding flag and server name keep
            // their earlier values.
            AppName = WPFDashboard.String_ProductName;
            CurrentUser = username;
            CurrentUserId = GetUserId(dbService, primaryServerName, username);
            ServiceManager.isEmbeded = isEmbeded;
            PrimaryServerName = primaryServerName;
        }

        private static int GetUserId(DBService dbService, string primaryServer, string username)
        {
            // The uint result is cast to int; in an unchecked context, values above Int32.MaxValue
            // become negative.
            return (int)AuthGetLoginUserIDByServerW(primaryServer);
        }
        /// <summary>
        /// Outside embedding, the dialog is parented to the WPF main window. When embedded, the
        /// native handle becomes the owner, and the owner stays unset if no handle was given.
        /// </summary>
        public static void SetDialogBoxOwner(Window dialogBox)
        {
            if (dialogBox == null)
            {
                throw new ArgumentNullException("dialogBox");
            }

            if (!IsEmbeded)
            {
                dialogBox.Owner = Application.Current.MainWindow;
            }
            else
            {
                if (Win32OwnerWindow != IntPtr.Zero)
                {
                    // WindowInteropHelper lets a native window handle own a WPF window, which
                    // Window.Owner cannot hold.
                    WindowInteropHelper helper = new WindowInteropHelper(dialogBox);
                    helper.Owner = Win32OwnerWindow;
                }
            }
        }

        /// <summary>
        /// Owner window of the visualization's dialogs when it is hosted in a native window.
        /// </summary>
        public static IntPtr VisualizationOwner { get; set; }

        /// <summary>
        /// Same rule as SetDialogBoxOwner, but when embedded it uses VisualizationOwner as the
        /// native owner.
        /// </summary>
        public static void SetVisualizationDialogBoxOwner(Window dialogBox)
        {
            if (dialogBox == null)
            {
                throw new ArgumentNullException("dialogBox");
            }

            if (!IsEmbeded)
            {
                dialogBox.Owner = Application.Current.MainWindow;
            }
            else
            {
                if (VisualizationOwner != IntPtr.Zero)
                {
                    WindowInteropHelper helper = new WindowInteropHelper(dialogBox);
                    helper.Owner = VisualizationOwner;
                }
            }
        }
    }
}
