using System;
using System.Security.Principal;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace BranchCFG
{
	class Service
	{
		#region Service Management Dll Imports
		private const int attachParentProcess = -1;
		[DllImport("kernel32.dll")]
		private static extern bool AttachConsole(int processId);
		[DllImport("kernel32.dll")]
		public static extern uint GetLastError();
		[DllImport("advapi32.dll")]
		private static extern IntPtr OpenSCManager(string lpMachineName, string lpSCDB, uint scParameter);
		[DllImport("advapi32.dll")]
		private static extern IntPtr CreateService(IntPtr SC_HANDLE, string lpSvcName, string lpDisplayName, uint dwDesiredAccess, uint dwServiceType, uint dwStartType, uint dwErrorControl, string lpPathName, string lpLoadOrderGroup, IntPtr lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword);
		[DllImport("advapi32.dll")]
		private static extern bool ChangeServiceConfig2(IntPtr SVHANDLE, SERVICE_INFO_LEVEL dwInfoLevel, ref string lpInfo);
		[DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		static extern bool QueryServiceConfig(IntPtr hService, IntPtr intPtrQueryConfig, uint cbBufSize, out uint pcbBytesNeeded);
		[DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		static extern bool ChangeServiceConfig(IntPtr hService, UInt32 nServiceType, UInt32 nStartType, UInt32 nErrorControl, string lpBinaryPathName, string lpLoadOrderGroup, IntPtr lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword, string lpDisplayName);
		[DllImport("advapi32.dll")]
		private static extern void CloseServiceHandle(IntPtr SC_HANDLE);
		[DllImport("advapi32.dll", SetLastError = true)]
		private static extern IntPtr OpenService(IntPtr SC_HANDLE, string lpSvcName, uint dwDesiredAccess);
		[DllImport("advapi32.dll")]
		private static extern int DeleteService(IntPtr SC_HANDLE);
		#endregion
		#region Service Management Public Methods

		/// <summary>
		/// Installs the service and updates the description and config values
		/// </summary>
		/// <param name="svcPath">Path of the service.</param>
		/// <param name="svcName">Service name.</param>
		/// <param name="svcDispName">Service display name.</param>
		/// <param name="svcDescription">Service description.</param>
		/// <param name="startType">Service start type.</param>
		/// <param name="bRun">Run the service after install.</param>
		/// <returns>True on success, False on failure.</returns>
		public static bool InstallService(string svcPath, string svcName, string svcDispName , string svcDescription , Win32Methods.SERVICE_START_TYPE startType, bool bRun)
		{
			try 
			{	
				IntPtr sc_handle = Service.OpenSCManager(null, null, 0x0002);
				if (sc_handle == IntPtr.Zero) return false;

				// Registers an own-process service (0x0010) with normal error control (0x0001) and
				// no account, so it runs as LocalSystem. Fails if a service of this name already
				// exists.
				IntPtr sv_handle = Service.CreateService(sc_handle, svcName, svcDispName, Win32Methods.SERVICE_ALL_ACCESS, 0x0010, (uint)startType , 0x0001, svcPath, null, IntPtr.Zero, null, null, null );
				if (sv_handle == IntPtr.Zero) 
				{
					CloseServiceHandle(sc_handle);
					return false;
				}

				// The description is a separate call because CreateService has no description
				// argument. The string is passed by reference so the struct holding one string
				// pointer is built by marshalling.
				bool bSvcDescription = Service.ChangeServiceConfig2(sv_handle, SERVICE_INFO_LEVEL.SERVICE_CONFIG_DESCRIPTION, ref svcDescription);
				if (!bSvcDescription)
				{
					CloseServiceHandle(sv_handle);
					CloseServiceHandle(sc_handle);
					return false;
				}
				else
				{

					// Both handles are closed before starting, so RunService opens its own and no
					// handle leaks if the start throws.
					Service.CloseServiceHandle(sv_handle);
					Service.CloseServiceHandle(sc_handle);

					// A disabled service cannot be started, so bRun is ignored for that start type
					// and the install still counts as success.
					if (startType != Win32Methods.SERVICE_START_TYPE.SERVICE_DISABLED)
					{

						if (bRun)
							return Service.RunService(svcName);

					}
					return true;

				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Uninstalls the service
		/// </summary>
		/// <param name="svcName">Service name.</param>
		/// <returns>True on success, False on failure.</returns>
		public static bool UnInstallService(string svcName)
		{

			// The service must be stopped first, otherwise DeleteService only marks it for
			// deletion while it keeps running. A missing service counts as stopped here and then
			// fails at OpenService below.
			if (!Service.KillService(svcName))
				return false;

			IntPtr sc_hndl = Service.OpenSCManager(null, null, 0x40000000);
			if (sc_hndl != IntPtr.Zero)
			{
				IntPtr svc_hndl = Service.OpenService(sc_hndl, svcName, Win32Methods.DELETE);
				if (svc_hndl != IntPtr.Zero)
				{
					// A nonzero return means the delete was accepted. The service handle is closed
					// in both branches before the result is checked.
					int i = Service.DeleteService(svc_hndl);
					Service.CloseServiceHandle(svc_hndl);
					if (i != 0)
					{
						Service.CloseServiceHandle(sc_hndl);
						return true;
					}
					else
					{
						Service.CloseServiceHandle(sc_hndl);
						return false;
					}
				}
				else
				{
					Service.CloseServiceHandle(sc_hndl);
					return false;
				}
				
			}
			else
				return false;

		}

		/// <summary>
		/// Starts the service and waits for the status of the service to verify that the service has been started.
		/// </summary>
		/// <param name="svcName">Service name.</param>
		/// <returns>True on success, False on failure.</returns>
		public static bool RunService(string svcName)
		{
			try
			{
				if (!Service.IsServiceInstalled(svcName))
					return false;
				
				System.ServiceProcess.ServiceController s = new System.ServiceProcess.ServiceController(svcName);
				
				// A paused service is started rather than continued. Any other state, such as
				// Running or StartPending, is left alone and reported as success.
				if ((s.Status == System.ServiceProcess.ServiceControllerStatus.Stopped) ||
					(s.Status == System.ServiceProcess.ServiceControllerStatus.Paused))
				{
					s.Start();
					// This polls until the service reaches Running, and reports failure if it
					// falls back to Stopped instead.
					s.Refresh();
					while (s.Status != System.ServiceProcess.ServiceControllerStatus.Running)
					{
						if (s.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
							return false;
						System.Threading.Thread.Sleep(250);
						s.Refresh();
					}
				}
			}
			catch
			{
				return false;
			}

			return true;

		}

		/// <summary>
		/// Stops the service and waits for the status of the service to verify that the service has been halted.
		/// </summary>
		/// <param name="svcName">Service name.</param>
		/// <returns>True on success, False on failure.</returns>
		public static bool KillService(string svcName)
		{
			try
			{
				if (!Service.IsServiceInstalled(svcName))
					return true;

				System.ServiceProcess.ServiceController s = new System.ServiceProcess.ServiceController();
				s.MachineName = ".";
				s.ServiceName = svcName;

				// Only a running service is stopped. A paused or pending one is left as it is and
				// still reported as stopped.
				if (s.Status == System.ServiceProcess.ServiceControllerStatus.Running)
				{
					s.Stop();
					// This waits with no timeout.
					s.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped);
				}
			}
			catch
			{
				return false;
			}

			return true;

		}

		/// <summary>
		/// Gets the current run status of a specific service.
		/// </summary>
		/// <param name="svcName">Service name.</param>
		/// <returns>True if the service is running, False if the service is stopped or paused.</returns>
		public static bool IsRunning(string svcName)
		{
			if (!Service.IsServiceInstalled(svcName))
				return false;

			System.ServiceProcess.ServiceController s = new System.ServiceProcess.ServiceController();
			s.MachineName = ".";
			s.ServiceName = svcName;

			if (s.Status == System.ServiceProcess.ServiceControllerStatus.Running)
				return true;
			else
				return false;

		}

		#endregion
		/// <summary>
		/// Checks if a service is installed or not.
		/// </summary>
		/// <param name="svcName">Service name.</param>
		/// 
		internal static bool IsServiceInstalled(string svcName)
		{
			// Mono has no service control manager (advapi32): no service counts as installed.
			if (Type.GetType("Mono.Runtime") != null)
				return false;

			// Opening the service with only read-control access (0x00020000) is enough to prove it
			// exists, without needing config or control rights.
			IntPtr sc_hndl = Service.OpenSCManager(null, null, 0x0010);

			if (sc_hndl != IntPtr.Zero)
			{
				IntPtr svc_hndl = Service.OpenService(sc_hndl, svcName, 0x00020000);
				
				// The manager handle is closed right after OpenService, which is safe because the
				// service handle stays valid on its own.
				Service.CloseServiceHandle(sc_hndl);
				
				if (svc_hndl != IntPtr.Zero)
				{
					Service.CloseServiceHandle(svc_hndl);
					return true;
				}
				else
					return false;

			}
			else
				return false;

		}

		/// <summary>
		/// Retrieves the service configuration parameters from the service control manager
		/// </summary>
		/// <param name="serviceName">Service name.</param>
		/// <returns>Returns a QUERY_SERVICE_CONFIG structure. Throws an exception in case of failure.</returns>
		internal static Win32Methods.QUERY_SERVICE_CONFIG GetServiceConfig(string serviceName)
		{
			try
			{
				// get a handle to the SCM database. 
				IntPtr scmHandle = OpenSCManager(
						null,							// local computer
						null,							// servicesActive database 
						0x0002);

				if (scmHandle == IntPtr.Zero)
					return null;
				
				// open a handle to the service. 
				IntPtr svcHandle = OpenService(
					scmHandle,           // SCM database 
					serviceName,			//name of the service
					Win32Methods.SERVICE_QUERY_CONFIG);			//we want to query the config

				if (svcHandle == IntPtr.Zero)
				{
					CloseServiceHandle(scmHandle);
					return null;
				}


				uint bytesNeeded = 0;

				uint dwBytesNeeded = 0;

				// The first call uses a zero-size buffer on purpose, to learn the required size.
				// It is expected to fail with ERROR_INSUFFICIENT_BUFFER. Any other error returns
				// null.
				if (!Service.QueryServiceConfig(svcHandle, IntPtr.Zero, 0, out dwBytesNeeded))
				{
					uint dwError = GetLastError();
					if (Win32Methods.ERROR_INSUFFICIENT_BUFFER == dwError)
					{
						bytesNeeded = dwBytesNeeded;
					}
					else
					{
						CloseServiceHandle(svcHandle);
						CloseServiceHandle(scmHandle);
						return null;
					}
				}

				// Allocate needed buffer
				IntPtr ptr = Marshal.AllocHGlobal((int)bytesNeeded);

				// call the function 
				if (!Service.QueryServiceConfig(
					svcHandle,
					ptr, 
					bytesNeeded,
					out dwBytesNeeded)
					)
				{
					CloseServiceHandle(svcHandle);
					CloseServiceHandle(scmHandle);
					return null;
				}

				Win32Methods.QUERY_SERVICE_CONFIG svcConfig = new Win32Methods.QUERY_SERVICE_CONFIG();
				// The strings inside the copied structure point into ptr. They must be marshalled
				// during PtrToStructure, before the buffer is freed.
				Marshal.PtrToStructure(ptr, svcConfig);

				Marshal.FreeHGlobal(ptr);

				CloseServiceHandle(svcHandle);
				CloseServiceHandle(scmHandle);
				return svcConfig;
			}
			catch (Exception)
			{
				throw;
			}
		}



		internal static Boolean ChangeServiceStartType(string serviceName, Win32Methods.SERVICE_START_TYPE startType)
		{
			try
			{
				IntPtr scmHandle = OpenSCManager(
					null,							// local computer
					null,							// servicesActive database 
					0x0002);

				if (scmHandle == IntPtr.Zero)
				{
					return false;
				}

				IntPtr serviceHandle = OpenService
					(
					scmHandle,
					serviceName,
					0x0003
					);

				Boolean result = Service.ChangeServiceConfig(serviceHandle,
					Win32Methods.SERVICE_NO_CHANGE,
					(uint)startType,
					Win32Methods.SERVICE_NO_CHANGE,
					null,
					null,
					IntPtr.Zero,
					null,
					null,
					null,
					null);

				CloseServiceHandle(serviceHandle);
				CloseServiceHandle(scmHandle);

				return result;
			}
			catch (Exception)
			{
				return false;
			}
		}

		#region Win32 Constants and Enums
		enum SERVICE_INFO_LEVEL : uint 
		{
			SERVICE_CONFIG_DESCRIPTION = 0x0001,
			SERVICE_CONFIG_FAILURE_ACTIONS = 0x0002

		};
		#endregion
	}
}
