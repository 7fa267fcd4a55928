/*
 * Hosts a WPF topology control as a child of a native window, and lets native code create it,
 * point it at another server and tear it down. GetHwnd disposes any earlier hosted window and
 * builds a new one under the given parent. It makes sure a WPF Application exists, starts the
 * service client with the server, the configured port and the user, and returns the new handle, or
 * zero on failure. The static source field is shared: SwitchToPrimaryServer reads its root visual,
 * and Release saves preferences and then disposes it.
 */
using System;
using System.Linq;

namespace ASVisualization
{
    /// <summary>
    /// Hosts the topology visualization control inside a native window.
    /// </summary>
    internal class VisualizationBridge
    {

        /// <summary>
        /// The single hosted window. Each GetHwnd call replaces it, while Release disposes it but
        /// keeps the reference, so a later GetHwnd disposes it again before replacing it.
        /// </summary>
        private static System.Windows.Interop.HwndSource source = null;

        /// <summary>
        /// Serializes the unhandled-exception handler so only one error dialog is processed at a
        /// time.
        /// </summary>
        public static object @lock = new object();

        /// <summary>
        /// Reads the service port from the client configuration file.
        /// </summary>
        /// <returns>port number</returns>
        public static int GetPortNumber()
        {
            int port;

            // Any type of Dashboard.dll finds its folder; ExceptionLogger loads without WPF (Mono).
            string dashboardWebSitePath = System.Reflection.Assembly.GetAssembly(typeof(ObmeLix.UI.Dashboard.Common.ExceptionLogger)).CodeBase;
            // Load throws if the file is missing or malformed; that exception is not caught here
            // and reaches the caller.
            System.Xml.XmlDocument configDoc = new System.Xml.XmlDocument();
            // The local path of the code base URI: Mono reads "file:/..." as a relative path.
            configDoc.Load(System.IO.Path.GetDirectoryName(new Uri(dashboardWebSitePath).LocalPath) + @"\ClientConfig.xml");

            // Fallback port, used when the config holds no usable value.
            port = 6052;
            try
            {
                // If there is no port element, it has no text child, or the text is not an
                // integer, this throws and the fallback is kept; for example "<port>7000</port>"
                // gives 7000, while "<port/>" gives 6052.
                port = Int32.Parse(configDoc.GetElementsByTagName("port").Item(0).FirstChild.Value);
            }
            catch (Exception)
            {
                port = 6052;
            }

            return port;
        }

        public static unsafe IntPtr GetHwnd( IntPtr parent,  char* primaryServer,  char* username,  int x,  int y,  int width,  int height) 
        {
            // param  parent   we use this to set owner of gui child control.
            // param  primaryServer Name of primary server
            // param  username name of user login to UI
            // param  x   x position of UI gui.
            // param  y   y position of UI gui.
            // param  width   width of the hosted window.
            // param  height   height of the hosted window.

            System.Windows.UIElement visualization = null;
            System.Windows.Threading.Dispatcher dispatcher = null;

            try
            {
                // Disposing the previous window first keeps repeated calls from leaving an
                // orphaned child window behind.
                if (null != source)
                {
                    source.Dispose();
                }

           
                var hostHwnd = new System.IntPtr(parent.ToPointer());
                source = new System.Windows.Interop.HwndSource(0, 0x50000000, 0, x, y, width, height, "Visualization", hostHwnd);

                // A process may hold only one WPF Application, so it is created on the first call
                // and reused afterwards; the handler is attached only here, so it is registered
                // once.
                if (System.Windows.Application.Current == null)
                {
                    new System.Windows.Application();
                    System.Windows.Application.Current.DispatcherUnhandledException += DispatcherUnhandledExceptionHandler;
                }

                // Keeps the Application alive when hosted windows close, until Shutdown is called
                // explicitly.
                System.Windows.Application.Current.ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;
                                
                // The service client must be initialized before the control is built below; the
                // port is reread from the config file on every call.
                ObmeLix.CommunicationFoundation.Client.ServiceManager.Initialize(new string(primaryServer), GetPortNumber(), new string(username), true);
                ObmeLix.CommunicationFoundation.Client.ServiceManager.VisualizationOwner = source.Handle;

                                    
                // The resource culture is overridden only when a non-default language with a
                // non-empty name is configured.
                if (Common.Utilities.DashboardCulture.AsLanguage != Common.Utilities.ASLanguage.Default
                    && string.IsNullOrEmpty(Common.Utilities.DashboardCulture.ASLanguageName) == false)
                {
                    ObmeLix.UI.Dashboard.Resource.WPFDashboard.Culture = new System.Globalization.CultureInfo( 
                                                                                    Common.Utilities.DashboardCulture.ASLanguageName);
                }

                dispatcher = System.Windows.Threading.Dispatcher.FromThread(System.Threading.Thread.CurrentThread);
                // Installing a dispatcher synchronization context on this thread lets asynchronous
                // continuations in the control resume on the UI thread.
                System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Threading.DispatcherSynchronizationContext(dispatcher));

                visualization = new ObmeLix.UI.Visualization.MainTopologyControl();
                source.RootVisual = visualization;

                source.CompositionTarget.BackgroundColor = System.Windows.Media.Colors.White;

                unsafe
                {
                    return (IntPtr)source.Handle.ToPointer();
                }
            }
            catch (Exception)
            {
                // The warning appears only if service initialization had succeeded, so earlier
                // failures return zero silently; either way Release saves preferences and disposes
                // the window.
                if (ObmeLix.CommunicationFoundation.Client.ServiceManager.IsInitialized)
                    System.Windows.MessageBox.Show(
                                                   ObmeLix.UI.Dashboard.Resource.WPFDashboard.ErrorMessage_FailedToOpenVisualization,
                                                   ObmeLix.UI.Dashboard.Resource.WPFDashboard.ErrorMessageTitle_FailedToOpenVisualization,
                                                   System.Windows.MessageBoxButton.OK,
                                                   System.Windows.MessageBoxImage.Warning);

                Release();

                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Logs the exception and shows a dialog. If the dialog returns true, the window is
        /// released and the exception stays unhandled; otherwise it is marked handled and the
        /// dispatcher keeps running.
        /// </summary>
        public static void DispatcherUnhandledExceptionHandler(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                System.Threading.Monitor.Enter(@lock);

                ObmeLix.UI.Dashboard.Common.ExceptionLogger.LogException(e.Exception);

                ObmeLix.UI.Dashboard.Common.Controls.ExceptionBox box = new ObmeLix.UI.Dashboard.Common.Controls.ExceptionBox();
                box.Exception = e.Exception;
                var result = box.ShowDialog();
                if (result == true)
                {
                    Release();
                }
                else 
                {
                    e.Handled = true;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(@lock);
            }
        }

        public static unsafe void SwitchToPrimaryServer(char* primaryServer, char* username)
        {
            ObmeLix.UI.Visualization.MainTopologyControl visualization = null;
            try
            {
                // Unlike GetHwnd, the server string goes through GetPrimaryServerName, so an IP
                // address is replaced by its short host name before initialization.
                ObmeLix.CommunicationFoundation.Client.ServiceManager.Initialize(GetPrimaryServerName(new string(primaryServer)), GetPortNumber(), new string(username), true);

                // If no window was created or its root visual is not the topology control, this
                // throws, and the catch below shows the switch error.
                visualization = source.RootVisual as ObmeLix.UI.Visualization.MainTopologyControl;
                visualization.OnSwitchPrimaryServer();
            }
            catch (Exception)
            {
                if (ObmeLix.CommunicationFoundation.Client.ServiceManager.IsInitialized)
                    System.Windows.MessageBox.Show(
                                                   string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.ErrorMessage_ErrorSwitchingToServer, new string(primaryServer)),
                                                   ObmeLix.UI.Dashboard.Resource.WPFDashboard.ErrorMessageTitle_ErrorSwitchingToServer,
                                                   System.Windows.MessageBoxButton.OK,
                                                   System.Windows.MessageBoxImage.Warning);
            }
        }

        public static void Release()
        {
            // Preferences are saved before the window is disposed, while the service connection is
            // still in place.
            ObmeLix.UI.Dashboard.Util.PreferenceManager.getInstance().OnSave();
            ObmeLix.UI.Dashboard.Util.PreferUtil.SavePreferenceToServer();

            if (null != source)
            {
                source.Dispose();
            }
        }

        public static void Shutdown()
        {
            if (System.Windows.Application.Current != null)
                System.Windows.Application.Current.Shutdown();
        }

        public static string GetPrimaryServerName( string serverNameOrIpAddress)
        {
            System.Net.IPAddress ip = null;
            if(System.Net.IPAddress.TryParse(serverNameOrIpAddress, out ip) == false)
            {
                return serverNameOrIpAddress;
            }

            try
            {
                System.Net.IPHostEntry entry = System.Net.Dns.GetHostEntry(ip);
                // Cutting at the first dot keeps only the leftmost label; a name without a dot is
                // returned whole.
                int idx = entry.HostName.IndexOf(".");
                if (idx == -1)
                    return entry.HostName;
                return entry.HostName.Substring(0, idx);
            }
            catch (Exception)
            {
                return serverNameOrIpAddress;
            }
        }
    }

    /// <summary>
    /// Entry points called by the native dashboard.
    /// </summary>
    internal static class VisualizationExports
    {
        internal static unsafe void SwitchToPrimaryServer(char* primaryServer, char* username)
        {
            VisualizationBridge.SwitchToPrimaryServer(primaryServer, username);
        }

        internal static void DisposeVisualization(IntPtr hDashboardWnd)
        {
            // Saves preferences and disposes the hosted window, while the WPF Application stays
            // alive until ShutdownVisualizationApplication is called.
            VisualizationBridge.Release();
        }

        internal static void ShutdownVisualizationApplication()
        {
            VisualizationBridge.Shutdown();
        }
    }
}
