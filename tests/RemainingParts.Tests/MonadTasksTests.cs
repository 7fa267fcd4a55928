/*
 * Tests how MWInvoke builds the PowerShell command lines it runs, reading each one back from
 * RunspaceInvoke.History. Each test sets a trace object on a new MWInvoke, then initializes it
 * with Init, or with Init2 for a remote session. Filters set before RestoreMailbox appear in its
 * command, and a later restore carries only the filters set again for it. Invalid arguments are
 * rejected with error codes before any script is recorded.
 */
using System;
using System.Linq;
using System.Management.Automation.Runspaces;
using EXCHTRACELib;
using MonadTasks;
using Xunit;

namespace RemainingParts.Tests
{
	// MWInvoke on the PowerShell stand-in, whose runspaces keep the scripts they are handed.
	public class MonadTasksTests
	{
		private static MWInvoke Initialized()
		{
			MWInvoke invoke = new MWInvoke();
			invoke.SetTraceObject(new TraceClass());
			Assert.Equal(0, invoke.Init());
			return invoke;
		}

		[Fact]
		public void RestoreMailboxCarriesEveryFilterSetBeforeIt()
		{
			MWInvoke invoke = Initialized();
			// Start and end are passed as Windows file times. The expected command contains them
			// as DateTime.FromFileTime formats them in the current culture.
			long start = new DateTime(2020, 1, 2, 3, 4, 5).ToFileTime(), end = new DateTime(2020, 2, 3, 4, 5, 6).ToFileTime();
			invoke.SetBasicInfo("gc01", "Recovered", "", 5, 0, true);
			// O'Neil checks that a single quote inside the single-quoted folder list is doubled.
			invoke.SetFolderFilters(true, new[] { "Inbox", "O'Neil" });
			invoke.SetMessageFiltersEx(new[] { "report" }, null, null, new[] { "budget" }, 1033, start, end);

			Assert.Equal(0, invoke.RestoreMailbox("guid-1", "RSG DB", 0));

			Assert.Equal("restore-mailbox -confirm:$false -identity 'guid-1' -RSGDatabase 'RSG DB' -RSGMailbox 'guid-1' "
				+ " -GlobalCatalog 'gc01'  -TargetFolder 'Recovered'  -BadItemLimit 5 -ValidateOnly:$true "
				+ " -IncludeFolders  'Inbox', 'O''Neil'"
				+ " -StartDate '" + DateTime.FromFileTime(start) + "'  -EndDate '" + DateTime.FromFileTime(end) + "'  -SubjectKeywords  'report'"
				+ " -Locale 1033  -AllContentKeywords  'budget'",
				RunspaceInvoke.History.Last());
		}

		[Fact]
		public void ASecondRestoreCarriesOnlyTheFiltersSetForIt()
		{
			MWInvoke invoke = Initialized();
			invoke.SetFolderFilters(true, new[] { "Inbox" });
			Assert.Equal(0, invoke.RestoreMailbox("guid-1", "RSG", 0));
			invoke.SetFolderFilters(true, new[] { "Inbox" });
			Assert.Equal(0, invoke.RestoreMailbox("guid-2", "RSG", 0));
			// Inbox appears only once, so the first call's filter is not carried into the second
			// command.
			Assert.Equal("restore-mailbox -confirm:$false -identity 'guid-2' -RSGDatabase 'RSG' -IncludeFolders  'Inbox'", RunspaceInvoke.History.Last());
		}

		[Fact]
		public void QueriesQuoteTheirArgumentsAndCheckThem()
		{
			MWInvoke invoke = Initialized();
			CMMailboxList list;
			// The quote in DB'1 is doubled in the command. The empty result gives an item count of
			// 0.
			Assert.Equal(0, invoke.GetMailboxTable("DB'1", out list, 0));
			Assert.Equal("get-mailboxstatistics -Database 'DB''1'", RunspaceInvoke.History.Last());
			Assert.Equal(0, list.imbItemCount);

			int before = RunspaceInvoke.History.Count;
			// Empty identifiers are refused before any script is run, which is why the History
			// count does not change. MountDatabase returns MT_INVALIDARG and RestoreMailbox
			// returns 4.
			Assert.Equal((int)KnownErrors.MT_INVALIDARG, invoke.MountDatabase("", 0));
			Assert.Equal(4, invoke.RestoreMailbox("", "RSG", 0));
			Assert.Equal(before, RunspaceInvoke.History.Count);
		}

		[Fact]
		public void RemoteSessionEscapesTheCredentials()
		{
			MWInvoke invoke = new MWInvoke();
			invoke.SetTraceObject(new TraceClass());
			// Inside the double-quoted password, each $, ', " and backtick gets a backtick in
			// front of it. The user name goes in single quotes with its quote doubled.
			Assert.Equal(0, invoke.Init2("DOM", "o'adm", "p$a'ss\"`"));
			string cmd = RunspaceInvoke.History.Last();
			Assert.StartsWith("$password = ConvertTo-SecureString -AsPlainText -Force -String \"p`$a`'ss`\"``\"; ", cmd);
			Assert.Contains("PSCredential 'DOM\\o''adm',$password; ", cmd);
			Assert.EndsWith("/PowerShell/ -Authentication Kerberos -Credential $cred; Import-PSSession $Session;", cmd);
		}

		[Fact]
		public void RestoreMailboxRunsInTheRemoteSession()
		{
			MWInvoke invoke = new MWInvoke();
			invoke.SetTraceObject(new TraceClass());
			Assert.Equal(0, invoke.Init2("DOM", "", ""));
			Assert.Equal(0, invoke.RestoreMailbox("guid-2", "RSG", 0));
			// After Init2 the restore command has the same form as with Init, with no extra
			// arguments.
			Assert.Equal("restore-mailbox -confirm:$false -identity 'guid-2' -RSGDatabase 'RSG'", RunspaceInvoke.History.Last());
		}
	}
}
