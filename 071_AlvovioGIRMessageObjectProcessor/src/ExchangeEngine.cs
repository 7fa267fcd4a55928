/*
 * Shared front end that picks an Exchange database engine by mailbox type and forwards repair,
 * logon, mailbox enumeration and shutdown calls to it. InitializeEngine has to run first: for 2007
 * and 2010 it starts the remote connector and points engine at a cached Remote_EdbEngine, and for
 * 2003 it points engine at a cached local EdbEngine. The other calls all go through that single
 * engine field. RepairStorageGroup and Logon pass true for 2007/2010 and false for 2003.
 * ShutdownEngine either stops the remote connector or logs off the local engine, depending on the
 * type.
 */
using System;
using System.Windows.Forms;
using Alvovio.GIR.MessageObjectProcessor.RunTimeException;
using Alvovio.GIR.GIRObjects;
using System.Threading;
using System.IO;
using System.Security.Permissions;

namespace Alvovio.GIR.MessageObjectProcessor
{
	public sealed class ExchangeEngine
	{
		/// <summary>
		/// Created when the type is initialized, and the constructor is private, so every caller
		/// shares this object's cached engines and remote connector.
		/// </summary>
		private static readonly ExchangeEngine instance = new ExchangeEngine();
		/// <summary>
		/// Holds whichever engine the last InitializeEngine call chose and is null before that, so
		/// Subject, GetMailBox and the forwarded Repair/Logon calls throw NullReferenceException if
		/// they are called first.
		/// </summary>
		ShimLibrary.EdbEngine engine = null;
		RemoteConnector remoteConnector = null;
		ShimLibrary.EdbEngine exchange32BitEngine = null;
		ShimLibrary.Remote_EdbEngine exchange64BitEngine = null;
		RunTime2005SP1Delegate runTime2005SP1 = null;

		private ExchangeEngine()
		{
            remoteConnector = new RemoteConnector();
		}

		public static ExchangeEngine Instance
		{
			get { return instance; }
		}

		public string Subject
		{
			get { return engine.Subject; }
		}

		public RunTime2005SP1Delegate RunTime2005SP1
		{
			get { return runTime2005SP1; }
			set { runTime2005SP1 = value; }
		}

		public ErrorList InitializeEngine(ExchangeMailType exchangeMailType)
		{
			ErrorList error = ErrorList.eNO_ERROR;
			if (exchangeMailType == ExchangeMailType.eExchange2007Mailbox ||
				exchangeMailType == ExchangeMailType.eExchange2010Mailbox)
			{
				if (exchangeMailType == ExchangeMailType.eExchange2010Mailbox &&
						Environment.OSVersion.Version.Major < 6)
				{
					return ErrorList.eEXCHANGE_MAIL_PASSWORD_PROTECTED;
				}
				// If the connector is not running, both references are cleared so that a new
				// Remote_EdbEngine is built after StartEngine succeeds. When StartEngine fails,
				// its error is returned and engine stays null.
				if (!remoteConnector.EngineRunning)
					engine = exchange64BitEngine = null;

				error = remoteConnector.StartEngine();
				if (error == ErrorList.eNO_ERROR)
				{
					// While the connector keeps running, the existing remote engine is reused
					// instead of being recreated.
					if (exchange64BitEngine == null)
					{
						DebugController.OutputDebugInfo("InitializeEngine called for the exchange type : " + exchangeMailType.ToString());
						exchange64BitEngine = new ShimLibrary.Remote_EdbEngine();
					}
					engine = exchange64BitEngine;
				}
			}
			else if (exchangeMailType == ExchangeMailType.eExchange2003Mailbox)
			{
				if (exchange32BitEngine == null)
				{
					DebugController.OutputDebugInfo("InitializeEngine called for the exchange type : " + exchangeMailType.ToString());
					exchange32BitEngine = new ShimLibrary.EdbEngine();
				}
				engine = exchange32BitEngine;
			}
			return error;
		}

		public int RepairStorageGroup(string edbFilePath, string stmFilename, string vssWriterPath, string logFilePath, string logFilePrefix, ExchangeMailType exchangeMailType)
		{
			if (exchangeMailType == ExchangeMailType.eExchange2007Mailbox 
				|| exchangeMailType == ExchangeMailType.eExchange2010Mailbox)
			{
				return engine.RepairStorageGroup(edbFilePath, stmFilename, vssWriterPath, logFilePath, logFilePrefix, true);
			}
			else if (exchangeMailType == ExchangeMailType.eExchange2003Mailbox)
			{
				return engine.RepairStorageGroup(edbFilePath, stmFilename, vssWriterPath, logFilePath, logFilePrefix, false);
			}
			// Any other mailbox type is not forwarded and yields 0.
			return 0;
		}

		public int Logon(string edbFilePath, string stmFilename, string vssWriterPath, string logFilePath, string logFilePrefix, ExchangeMailType exchangeMailType)
		{
			// The helper path handed to the engine is the folder that holds the running
			// executable.
			string strHelperPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
			if (exchangeMailType == ExchangeMailType.eExchange2007Mailbox ||
				exchangeMailType == ExchangeMailType.eExchange2010Mailbox)
			{
				return engine.Logon(edbFilePath, stmFilename, vssWriterPath, logFilePath, logFilePrefix, strHelperPath, true);
			}
			else if (exchangeMailType == ExchangeMailType.eExchange2003Mailbox)
			{
				return engine.Logon(edbFilePath, stmFilename, vssWriterPath, logFilePath, logFilePrefix, strHelperPath, false);
			}
			return 0;
		}

		public ShimLibrary.ManagedMailbox GetMailBox(bool bFirst, ref ShimLibrary.ShimError errorHandler)
		{
			return engine.GetMailBox(bFirst, ref errorHandler);
		}

		public void ShutdownEngine(ExchangeMailType exchangeMailType)
		{
			if (exchangeMailType == ExchangeMailType.eExchange2007Mailbox 
					|| exchangeMailType == ExchangeMailType.eExchange2010Mailbox)
			{
				DebugController.OutputDebugInfo("ShutdownEngine called for exchange type : " + exchangeMailType.ToString());
				remoteConnector.StopEngine();
				// Allow rpcsrv.dll to unload before we return...
				if (remoteConnector.EngineRunning)
					Thread.Sleep(3000);
			}
			else if (exchangeMailType == ExchangeMailType.eExchange2003Mailbox)
			{
				// Logoff runs only when the current engine is the cached 32-bit one, so a 2003
				// shutdown after a 2007/2010 initialization does nothing.
				if (engine != null && exchange32BitEngine == engine)
				{
					DebugController.OutputDebugInfo("ShutdownEngine called for exchange type : " + exchangeMailType.ToString());
					engine.Logoff();
				}
			}
		}
	}
}
