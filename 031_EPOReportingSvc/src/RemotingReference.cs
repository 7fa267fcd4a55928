using System;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;

namespace EPOReportingSvc
{
	public class RemotingReference
	{
		static TcpChannel tcpChannel = null;
		/// <summary>
		/// Must match serverPort in EPOReportingSvc.Run, where the service listens.
		/// </summary>
		static int port = 7479;
		static IReportingInterface reportingInterface;

		/// <summary>
		/// Object for communication with the reportingmanager.
		/// Can be created without the check below, but needs to
		/// wait for the first timeout of a TCP request to retry itself.
		/// </summary>
		public static IReportingInterface ReportingInterface
		{
			get
			{
				// The proxy is created once and cached. Activator.GetObject does not contact the
				// server, so a service that is not running shows up only on the first call.
				if (reportingInterface == null)
				{
					string path = string.Format("tcp://localhost:{0}/", port);

					if (tcpChannel == null)
					{
						// A client-only channel without a port. It is registered once per process,
						// since registering a second tcp channel throws.
						tcpChannel = new TcpChannel();
						// Mono has no secured TCP channel: there the channel is registered unsecured.
						ChannelServices.RegisterChannel(tcpChannel, Type.GetType("Mono.Runtime") == null);
					}

					Type t = typeof(IReportingInterface);
					reportingInterface = (IReportingInterface)Activator.GetObject(t,
						path + "ReportingInterface.rem");
				}
				return reportingInterface;
			}
		}
	}
}
