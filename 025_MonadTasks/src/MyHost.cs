/*
 * A PowerShell host that runs scripts without user interaction. It gives the engine a MyUI built
 * on the same TraceLog, so script output and progress end up in that log. Host lifecycle
 * notifications are traced as well, and nested prompts are refused.
 */
using System;
using System.Reflection;
using System.Management.Automation;
using System.Management.Automation.Host;
using System.Globalization;

namespace MonadTasks
{
	internal class MyHost: PSHost
	{
		/// <summary>
		/// Read once in the static constructor from the running assembly's name, so every instance
		/// and the static ServerVersion report the same value.
		/// </summary>
		private static readonly Version version;
		private readonly Guid instanceID;
		static MyHost()
		{
			version = Assembly.GetExecutingAssembly().GetName().Version;
		}
		private MyUI myUI=null;
		private TraceLog trc=null;
		/// <summary>
		/// Passes the shared TraceLog on to the MyUI it creates, so host and UI write to one log; a
		/// new Guid per instance gives each host its own InstanceId.
		/// </summary>
		public  MyHost(ref TraceLog trc)	
		{
			myUI=new MyUI(ref trc);
			this.trc=trc;
			instanceID = Guid.NewGuid();
		}
		public override PSHostUserInterface UI
		{
			get {return myUI;}
		}
		/// <summary>
		/// Throws NotSupportedException, so a script that tries to enter a nested prompt fails
		/// instead of waiting for input.
		/// </summary>
		public override void EnterNestedPrompt()
		{
			throw new NotSupportedException();
		}
		public override void ExitNestedPrompt()
		{
			throw new NotSupportedException();
		}
		

		public override void NotifyBeginApplication()
		{
			trc.Trace(4,2,"MonadHost.NotifyBeginApplication()");
		}
		public override void NotifyEndApplication()
		{
			trc.Trace(4,2,"MonadHost.NotifyEndApplication()");
		}
		/// <summary>
		/// The exit code is not stored; the call is only traced.
		/// </summary>
		public override void SetShouldExit(int exitCode)
		{
			trc.Trace(4,2,"MonadHost.SetShouldExit()");
		}
		public override CultureInfo CurrentCulture
		{
			get {return CultureInfo.CurrentCulture;}
		}
		public override CultureInfo CurrentUICulture
		{
			get {return CultureInfo.CurrentUICulture;}
		}
		public override Guid InstanceId
		{
			get {return instanceID;}
		}
		public override string Name
		{
			get {return "Exchange Agent Host";}
		}
		public static string ServerVersion
		{
			get {return string.Concat("Exchange Agent Host:",version);}
		}
		public override Version Version
		{
			get {return version;}
		}
	}
}
