using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

using VmApp.Tabs;

namespace VmApp
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		#region Private fields

		private Mutex _mutex;

		#endregion

		#region Public methods

		public static string GetSnapshotName()
		{
			return "Automatic Snapshot  - ValteMex® VM Console";
		}

		public static string GetSnapshotDesc(bool preRestart, string username)
		{
			string message = string.Format("This snapshot was taken by ValteMex® VM Console{0}.\r\n\r\nTime: {1}\r\nUser: {2}",
					preRestart ? " prior to a restart" : string.Empty,
					DateTime.Now,
					username
					);
			return message;
		}

        public static void LaunchHelp()
        {
            string location = Path.GetDirectoryName(typeof(App).Assembly.Location);
            location = Path.Combine(location, "VMConsole.htm");
            try
            {
                Process.Start(location);
            }
            catch (Exception)
            {
            }
        }
		#endregion

		#region Private fields


		#endregion

		#region Private properties

		private static string MutexName
		{ get { return "Local\\ValteMex_VmConsole_Mutex"; } }

		/// <summary>
		/// Includes the session id, matching the session-scoped "Local\" mutex, so a second
		/// instance reaches the first in its own session.
		/// </summary>
		private static string ChannelName
		{ get { return string.Format("ValteMex_VmConsole_{0}_Channel", Process.GetCurrentProcess().SessionId); } }

		#endregion

		#region Overrides

		protected override void OnStartup(StartupEventArgs e)
		{
			bool created;
			// Kept in a field so the named mutex stays open for the app's lifetime; created is
			// false when an instance in this session already holds it.
			_mutex = new Mutex(false, MutexName, out created);

			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

			if (!created)
			{
				// Don't start another instance... activate the existing one.
				ArgPasser passer = Activator.GetObject(typeof(ArgPasser), string.Format("ipc://{0}/ArgPasser", ChannelName)) as ArgPasser;
				passer.ActivateWindow();

				Shutdown();
			}
			else
			{
				// Set up a server to be reached by any future instances.
				IpcChannel channel = new IpcChannel(ChannelName);
				ChannelServices.RegisterChannel(channel, false);
				// Singleton: one ArgPasser serves every later instance.
				RemotingConfiguration.RegisterWellKnownServiceType(typeof(ArgPasser), "ArgPasser", WellKnownObjectMode.Singleton);
				channel.StartListening(null);

				// Accepts a server certificate only when its host is in Settings.Servers
				// (case-insensitive) or in PendingServers, whatever the policy errors are.
				ServicePointManager.ServerCertificateValidationCallback += (obj, cert, chain, policy) =>
					{
						// You can't mess around with HTTP responses in the Validation Callback.
						// But, for some reason, we do use the request to resolve a server,
						// which means we have to prepopulate the dictionary during
						// the initial operation... Catch-22...
						string svr;
						// The sender may be a host string or a WebRequest; any other sender is
						// rejected.
						if (obj is string)
							svr = obj as string;
						else if (obj is WebRequest)
						{
							var req = obj as WebRequest;
							svr = req.RequestUri.Host;
						}
						else
							return false;

						// See if it's in the list...
                        if (Settings.Servers.Contains(svr, StringComparer.InvariantCultureIgnoreCase))
							return true;  // it's gone through already. Continue.
						return PendingServers.Contains(svr);
					};
			}

			base.OnStartup(e);
		}

		#endregion

		void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Exception ex = e.ExceptionObject as Exception;
			// Only terminating exceptions are reported to the user.
			if (e.IsTerminating)
				MessageBox.Show("ValteMex VM Console has encountered an errror and must close. Sorry for the inconvenience.");
		}

		/// <summary>
		/// Brings this instance's main window forward when another instance starts.
		/// </summary>
		private class ArgPasser : MarshalByRefObject
		{
			public void ActivateWindow()
			{
				if (Application.Current == null)
					return;

				Dispatcher dispatcher = Application.Current.Dispatcher;
				if (dispatcher == null)
					return;

				// Remoting calls arrive off the UI thread, so window changes are queued onto the
				// dispatcher.
				dispatcher.BeginInvoke((Action)(() =>
					{
						Window mainWin = Application.Current.MainWindow;
						if (Application.Current.MainWindow == null)
							return;

						// Show and restore from minimized before activating, or Activate has no
						// visible effect.
						mainWin.Visibility = Visibility.Visible;
						mainWin.WindowState = WindowState.Normal;
						mainWin.Activate();
					}));
			}
		}
	}
}
