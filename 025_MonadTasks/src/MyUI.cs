/*
 * Sends a PowerShell host's user interface output to a TraceLog. Plain, debug, verbose and warning
 * lines become trace entries, and progress records update the log's progress. Every prompt or read
 * call throws NotSupportedException, so nothing here waits for a user.
 */
using System;
using System.Security;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Host;

namespace MonadTasks
{
	internal class MyUI : PSHostUserInterface,IDisposable
	{
		public void Dispose()
		{

		}
		/// <summary>
		/// The same TraceLog the host passes in; the UI does not create its own.
		/// </summary>
		private TraceLog trc=null;
		public  MyUI(ref TraceLog trc)	
		{
			this.trc=trc;
		}
		/// <summary>
		/// The value argument is not used. ActivityId, Activity and PercentComplete are forwarded,
		/// and zero or an empty string fills the other UpDateProgress arguments. For example, a
		/// record at 40 percent on activity 1 updates activity 1 to 40.
		/// </summary>
		public override void WriteProgress(long value, ProgressRecord record)
		{
			trc.Trace(4,2,"activity:{0},activityId:{1},percent:{2}",record.Activity,record.ActivityId,record.PercentComplete);
			trc.UpDateProgress(record.ActivityId,record.Activity,0L,"",record.PercentComplete,0);
		}
		
		/// <summary>
		/// Interactive input is not supported, so a script that asks the host for field values,
		/// choices, credentials or a line fails with NotSupportedException.
		/// </summary>
		public override Dictionary<string, PSObject> Prompt(
			string caption, 
			string message, 
			Collection<FieldDescription> descriptions)
	{
		throw new NotSupportedException();
	}
		public override int PromptForChoice(
		string caption, 
		string message, 
		Collection<ChoiceDescription> choices, 
		int defaultChoice)
	{
		throw new NotSupportedException();
	}
	public override PSCredential PromptForCredential(
		string caption, 
		string message, 
		string userName,
		string targetName)	
	{
		throw new NotSupportedException();
	}
	public override PSCredential PromptForCredential(
		string caption, 
		string message,
		string userName, 
		string targetName,
		PSCredentialTypes allowedCredentialTypes,
		PSCredentialUIOptions options)		
	{
		throw new NotSupportedException();
	}
	public override string ReadLine()
	{
		throw new NotSupportedException();
	}
	public override SecureString ReadLineAsSecureString()
	{
		throw new NotSupportedException();
	}
	public override void Write(string value)
	{
		trc.Trace(4,2,value);
	}
	/// <summary>
	/// The colors are dropped, and only the text reaches the trace.
	/// </summary>
	public override void Write(
		ConsoleColor foregroundColor, 
		ConsoleColor backgroundColor, 
		string value)
	{
		trc.Trace(4,2,value);
	}
	
	
	public override void WriteDebugLine(string message)
	{
		trc.Trace(4,2,message);
	}
	public override void WriteErrorLine(string message)
	{
	}
	public override void WriteLine(string value)
	{
		trc.Trace(4,2,value);
	}

	
	public override void WriteVerboseLine(string message)
	{
		trc.Trace(4,2,message);
	}
	public override void WriteWarningLine(string message)
	{
		trc.Trace(4,2,message);
	}

	
	public override PSHostRawUserInterface RawUI
	{
		get {return null;}
	}
	
	}
}
