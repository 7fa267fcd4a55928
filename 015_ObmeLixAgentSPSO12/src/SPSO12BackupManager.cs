/*
 * Runs one SharePoint backup job through SPBackupRestoreConsole for the farm object named by an
 * ISPSO12BackupOption, and keeps a copy of the console's backup history catalog in the agent home
 * between jobs. The intended call order is GenerateBackupInformation, PrepareForBackup,
 * CheckBackupPrerequisite, RunBackup, then GetBackupStatus until completion, then PostBackup and
 * CleanUpForBackup, with Abort and RunDispose usable at any point. GenerateBackupInformation must
 * run first, because later steps read the name-path identifier and disk requirement it stores.
 * RunBackup starts a worker thread that blocks in the console and, when it finishes, sets the
 * completion flag, the result and the end event that the other methods read. A static mutex
 * serializes every read and write of the agent-home catalog across all instances in the process.
 * Public steps never throw: they log each exception and return it as a message in an
 * SPSO12CallResultInformation.
 */
using ObmeLix.Agent.SPSO12.CommonO15;
using Microsoft.SharePoint.Administration.Backup;
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml;

namespace ObmeLix.Agent.SPSO12
{
	/// <summary>
	/// Holds the state of a single backup job; an instance is built per job and its fields are
	/// filled in step by step as the public methods run in order.
	/// </summary>
	[Serializable]
	internal class SPSO12BackupManager : ISPSO12BackupManager
	{
		/// <summary>
		/// Job settings supplied by the caller; PrepareForBackup may rewrite BackupMethod from
		/// differential to full, and SetPurgeDataAfterBackup rewrites PurgeDataAfterBackup, so
		/// later steps see the changed values.
		/// </summary>
		private ISPSO12BackupOption m_BackupOption;

		/// <summary>
		/// Target identified by its name path; stays null until GenerateBackupInformation succeeds,
		/// and PrepareForBackup and RunBackup dereference it, so they depend on that call having
		/// worked.
		/// </summary>
		private ISPSO12FarmObjectIdentifier m_FarmObjectIdentifierNamePath;

		/// <summary>
		/// Written only by BackupThreadProc after the console run returns or throws; the monitor
		/// loop, status polling, PostBackup and CleanUpForBackup all read it to decide what they
		/// may do.
		/// </summary>
		private bool m_IsBackupCompleted;

		/// <summary>
		/// True only when SPBackupRestoreConsole.Run returned true; set to false when Run throws.
		/// </summary>
		private bool m_BackupResult;

		/// <summary>
		/// Set once by Abort so that a second Abort does not call the console again and so the
		/// monitor loop stops.
		/// </summary>
		private bool m_IsAbort;

		private Thread m_BackupThread;

		private Thread m_BackupMonitorThread;

		/// <summary>
		/// Id of the console backup/restore operation; Guid.Empty until RunBackup creates one, and
		/// reset to Empty by InternalDispose after the operation is removed from the console.
		/// </summary>
		private Guid m_BackupGuid;

		/// <summary>
		/// Target resolved in a freshly built farm topology; its Id is matched against history
		/// entries and it is the root for the disk size sum and prerequisite checks.
		/// </summary>
		internal SPBackupRestoreObject m_spBRObjectTarget;

		/// <summary>
		/// The same target resolved inside the tree of the created console operation; this is the
		/// object the worker runs and that failure checks and status reports walk.
		/// </summary>
		private SPBackupRestoreObject m_spBRObjectBackup;

		/// <summary>
		/// Root of the console operation's item tree, taken as the first item FindItems returns.
		/// </summary>
		private SPBackupRestoreObject m_spBRObjectTop;

		/// <summary>
		/// Folder of this run inside the shared folder, resolved lazily from the console history by
		/// matching the operation id.
		/// </summary>
		private string m_DirectoryName;

		/// <summary>
		/// Full paths of history folders that PrepareForBackup had to create; CleanUpForBackup
		/// deletes them again when data is purged.
		/// </summary>
		private ArrayList m_CreatedDirectoryNameList;

		/// <summary>
		/// True only when PrepareForBackup moved a pre-existing catalog out of the way, so
		/// CleanUpForBackup knows there is something to move back.
		/// </summary>
		private bool m_BackupBackupRestoreCatalogXmlFile;

		/// <summary>
		/// Bytes needed by the target subtree; stays 0 unless GenerateBackupInformation computed
		/// it, in which case the disk space check always passes.
		/// </summary>
		private ulong m_TotalDiskSizeRequired;

		/// <summary>
		/// These three values are passed by reference to the status builder on every poll so it can
		/// compare against what the previous poll saw; the phase starts as -1, before any poll has
		/// stored a real phase.
		/// </summary>
		private int m_LastNumberOfItemsCompleted;

		private SPBackupRestorePhaseType m_LastCurrentPhase;

		private int m_LastCompletedPercentage;

		private SPBackupRestoreConsoleObject m_spBackupRestoreConsoleObject;

		/// <summary>
		/// Ids of history entries whose backup method MicrosoftIssueOnIncorrectSPParentIDRollback
		/// sets back to Full.
		/// </summary>
		private ArrayList m_ChangedSPIdArrayList;

		/// <summary>
		/// Catalog path inside the shared backup folder: SharedFolderPath, a backslash, then the
		/// catalog file name.
		/// </summary>
		private readonly string m_BackupFolderBackupRestoreCatalogXmlFileFullName;

		/// <summary>
		/// Side name for a catalog already present in the shared folder; a new Guid plus a local
		/// yyyyMMdd_HHmmss stamp and a .bak suffix keep it from colliding with other jobs.
		/// </summary>
		private readonly string m_BackedupBackupRestoreCatalogXmlFileFullName;

		/// <summary>
		/// Agent-home copy of the catalog that carries backup history from one job to the next; the
		/// agent home path and file name are joined with no separator added.
		/// </summary>
		private readonly string m_AgentHomeBackupRestoreCatalogXmlFileFullName;

		/// <summary>
		/// Exception from the worker thread, wrapped as a critical message; GetBackupStatus hands
		/// it out once after completion and then clears it.
		/// </summary>
		private SPSO12Message m_BackupThreadProcErrorMessage;

		/// <summary>
		/// Synchronized list handed to the status builder on every poll, so the same collection is
		/// shared between polls and threads.
		/// </summary>
		private ArrayList m_FailedspBRObject;

		/// <summary>
		/// One unnamed mutex held in a static field, so it is shared by all instances in this
		/// process and guards every access to the agent-home catalog file.
		/// </summary>
		private static Mutex AgentHomeBackupRestoreCatalogXmlFileMutex;

		/// <summary>
		/// Signalled by BackupThreadProc once the console run has ended, successfully or not; being
		/// a ManualResetEvent it stays set for any later waiter.
		/// </summary>
		internal ManualResetEvent m_backupendEvent;

		public bool IsBackupCompleted
		{
			get
			{
				return this.m_IsBackupCompleted;
			}
		}

		public bool BackupResult
		{
			get
			{
				return this.m_BackupResult;
			}
		}

		public bool IsAbort
		{
			get
			{
				return this.m_IsAbort;
			}
		}

		public ulong TotalDiskSizeRequired
		{
			get
			{
				return this.m_TotalDiskSizeRequired;
			}
		}

		internal SPBackupRestoreObject spBRObjectTop
		{
			get
			{
				return this.m_spBRObjectTop;
			}
		}

		internal ISPSO12BackupOption BackupOption
		{
			get
			{
				return this.m_BackupOption;
			}
		}

		internal ISPSO12FarmObjectIdentifier FarmObjectIdentifierNamePath
		{
			get
			{
				return this.m_FarmObjectIdentifierNamePath;
			}
		}

		internal Guid BackupGuid
		{
			get
			{
				return this.m_BackupGuid;
			}
		}

		/// <summary>
		/// Creates the shared mutex once per process, unowned, before any instance can use it.
		/// </summary>
		static SPSO12BackupManager()
		{
			SPSO12Log.Verbose("SPSO12BackupManager::SPSO12BackupManager() Entered", new object[0]);
			SPSO12BackupManager.AgentHomeBackupRestoreCatalogXmlFileMutex = new Mutex(false);
			SPSO12Log.Verbose("SPSO12BackupManager::SPSO12BackupManager() Exited", new object[0]);
		}

		/// <summary>
		/// Throws SPSO12InvalidParameterException for a null option; everything else starts at an
		/// empty or not-yet-known value that later steps fill in.
		/// </summary>
		internal SPSO12BackupManager(ISPSO12BackupOption backupOption)
		{
			SPSO12Log.Verbose("SPSO12BackupManager.SPSO12BackupManager() Entered", new object[0]);
			if (backupOption == null)
			{
				SPSO12Log.Debug("SPSO12BackupManager.SPSO12BackupManager() input parameter \"backupOption\" Is null", new object[0]);
				throw new SPSO12InvalidParameterException("SPSO12BackupManager.SPSO12BackupManager", "backupOption");
			}
			this.m_BackupOption = backupOption;
			this.m_FarmObjectIdentifierNamePath = null;
			this.m_IsBackupCompleted = false;
			this.m_BackupResult = false;
			this.m_IsAbort = false;
			this.m_BackupThread = null;
			this.m_BackupMonitorThread = null;
			this.m_BackupGuid = Guid.Empty;
			this.m_spBRObjectTarget = null;
			this.m_spBRObjectBackup = null;
			this.m_spBRObjectTop = null;
			this.m_DirectoryName = null;
			this.m_CreatedDirectoryNameList = new ArrayList();
			this.m_BackupBackupRestoreCatalogXmlFile = false;
			this.m_TotalDiskSizeRequired = (ulong)0L;
			this.m_LastNumberOfItemsCompleted = 0;
			this.m_LastCurrentPhase = (SPBackupRestorePhaseType)(-1);
			this.m_LastCompletedPercentage = 0;
			// The shared-folder catalog path is fixed here from SharedFolderPath, so changing that
			// path on the option afterwards does not move it.
			this.m_BackupFolderBackupRestoreCatalogXmlFileFullName = string.Concat(this.m_BackupOption.SharedFolderPath, "\\", SPSO12MSAPIXmlFileDefinition.BackupRestoreCatalogXmlFileName);
			this.m_spBackupRestoreConsoleObject = null;
			this.m_ChangedSPIdArrayList = new ArrayList();
			SPSO12Log.Debug("SPSO12BackupManager.SPSO12BackupManager() m_BackupFolderBackupRestoreCatalogXmlFileFullName = {0}", new object[] { this.m_BackupFolderBackupRestoreCatalogXmlFileFullName });
			// Built with a fresh Guid each time an instance is created, so two jobs on the same
			// folder never pick the same side name.
			this.m_BackedupBackupRestoreCatalogXmlFileFullName = string.Concat(new string[] { this.m_BackupOption.SharedFolderPath, "\\", SPSO12MSAPIXmlFileDefinition.BackupRestoreCatalogXmlFileName, "_", Guid.NewGuid().ToString(), "_", DateTime.Now.ToString("yyyyMMdd_HHmmss"), ".bak" });
			SPSO12Log.Debug("SPSO12BackupManager.SPSO12BackupManager() m_BackedupBackupRestoreCatalogXmlFileFullName = {0}", new object[] { this.m_BackedupBackupRestoreCatalogXmlFileFullName });
			this.m_AgentHomeBackupRestoreCatalogXmlFileFullName = string.Concat(SPSO12Log.getAgentHomePath(), SPSO12MSAPIXmlFileDefinition.BackupRestoreCatalogXmlFileName);
			SPSO12Log.Debug("SPSO12BackupManager.SPSO12BackupManager() m_AgentHomeBackupRestoreCatalogXmlFileFullName = {0}", new object[] { this.m_AgentHomeBackupRestoreCatalogXmlFileFullName });
			this.m_BackupThreadProcErrorMessage = null;
			// Synchronized because the list is shared with the status builder across threads.
			this.m_FailedspBRObject = ArrayList.Synchronized(new ArrayList());
			this.m_backupendEvent = new ManualResetEvent(false);
			SPSO12Log.Verbose("SPSO12BackupManager.SPSO12BackupManager() Exited", new object[0]);
		}

		/// <summary>
		/// Polls until the worker has completed or an abort has been requested, checking first the
		/// completion flag, then the abort flag, then the failure state of the running tree. On
		/// finding a failed node it calls Abort and stops; otherwise it sleeps
		/// ThreadMonitorCheckInterval between checks. It needs m_spBRObjectBackup to be set, so it
		/// only makes sense after RunBackup.
		/// </summary>
		private void BackupMonitorThreadProc()
		{
			SPSO12Log.Verbose("SPSO12BackupManager.BackupMonitorThreadProc() Entered", new object[0]);
			while (true)
			{
				if (this.m_IsBackupCompleted)
				{
					SPSO12Log.Debug("SPSO12BackupManager.BackupMonitorThreadProc() m_IsBackupCompleted = {0}", new object[] { this.m_IsBackupCompleted });
					break;
				}
				else if (this.m_IsAbort)
				{
					SPSO12Log.Debug("SPSO12BackupManager.BackupMonitorThreadProc() m_IsAbort = {0}", new object[] { this.m_IsAbort });
					break;
				}
				else if (!this.IsBackupFailure(this.m_spBRObjectBackup))
				{
					Thread.Sleep(SPSO12Defines.ThreadMonitorCheckInterval);
				}
				else
				{
					SPSO12Log.Debug("SPSO12BackupManager.BackupMonitorThreadProc() Backup Failure", new object[0]);
					this.Abort();
					break;
                }
            }
			SPSO12Log.Verbose("SPSO12BackupManager.BackupMonitorThreadProc() Exited", new object[0]);
		}

		/// <summary>
		/// Worker body started by RunBackup; SPBackupRestoreConsole.Run blocks for the whole
		/// backup. Any exception becomes a false result plus a stored critical message instead of
		/// escaping the thread.
		/// </summary>
		private void BackupThreadProc()
		{
			SPSO12Log.Verbose("SPSO12BackupManager.BackupThreadProc() Entered", new object[0]);
			try
			{
				this.m_BackupResult = SPBackupRestoreConsole.Run(this.m_BackupGuid, this.m_spBRObjectBackup);
			}
			catch (Exception exception)
			{
				this.m_BackupResult = false;
				this.m_BackupThreadProcErrorMessage = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityCritical);
				SPSO12Log.Error(this.m_BackupThreadProcErrorMessage, "SPSO12BackupManager.BackupThreadProc() Exception", new object[0]);
				SPSO12Log.Log(this.m_BackupThreadProcErrorMessage);
			}
			// The result and error message are assigned before the flag and the event, so a waiter
			// woken by m_backupendEvent reads final values.
			this.m_IsBackupCompleted = true;
			this.m_backupendEvent.Set();
			SPSO12Log.Debug("SPSO12BackupManager.BackupThreadProc() m_BackupResult = {0}", new object[] { this.m_BackupResult });
			SPSO12Log.Verbose("SPSO12BackupManager.BackupThreadProc() Exited", new object[0]);
		}

		/// <summary>
		/// Asks the console for the free bytes on the shared folder's disk and throws
		/// SPSO12NoEnoughFreeDiskSpaceInDestinationException unless free is at least the required
		/// total. An exception while querying also counts as not enough space. For example, 5,000
		/// bytes needed with 4,999 free throws, while 5,000 free passes.
		/// </summary>
		private void EnsureEnoughDiskSpace()
		{
			SPSO12Log.Verbose("SPSO12BackupManager.EnsureEnoughDiskSpace() Entered", new object[0]);
			bool hasEnoughSpace = false;
			try
			{
				ulong freeBytes = (ulong)0L;
				ulong totalBytes = (ulong)0L;
				SPBackupRestoreConsole.DiskSize(this.m_BackupOption.SharedFolderPath, out freeBytes, out totalBytes);
				SPSO12Log.Debug("SPSO12BackupManager.EnsureEnoughDiskSpace() Backup job need {0} bytes disk space while there is {1} bytes free disk space", new object[] { this.m_TotalDiskSizeRequired, freeBytes });
				if (freeBytes >= this.m_TotalDiskSizeRequired)
				{
					hasEnoughSpace = true;
				}
			}
			catch (Exception exception)
			{
				SPSO12Message sPSO12Message = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityHigh);
				SPSO12Log.Warning(sPSO12Message, "SPSO12BackupManager::EnsureEnoughDiskSpace() Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message);
			}
			if (!hasEnoughSpace)
			{
				SPSO12Log.Debug("SPSO12BackupManager.EnsureEnoughDiskSpace() No enough free disk space on destination disk", new object[0]);
				throw new SPSO12NoEnoughFreeDiskSpaceInDestinationException(this.m_BackupOption.SharedFolderPath);
			}
			SPSO12Log.Verbose("SPSO12BackupManager.EnsureEnoughDiskSpace() Exited", new object[0]);
		}

		/// <summary>
		/// Synchronized on the instance, so it cannot interleave with Abort. Each of its three
		/// steps has its own try, so a failure in one still lets the others run.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void InternalDispose()
		{
			SPSO12Message sPSO12Message;
			SPSO12Log.Verbose("SPSO12BackupManager.InternalDispose() Entered", new object[0]);
			try
			{
				if ((this.m_BackupMonitorThread == null ? false : this.m_BackupMonitorThread.IsAlive))
				{
					this.m_BackupMonitorThread.Abort();
					this.m_BackupMonitorThread = null;
				}
			}
			catch (Exception exception)
			{
				sPSO12Message = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityCritical);
				SPSO12Log.Error(sPSO12Message, "SPSO12BackupManager.InternalDispose() Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message);
			}
			try
			{
				// The worker is aborted only while it is still alive; a finished worker leaves the
				// field as it is.
				if ((this.m_BackupThread == null ? false : this.m_BackupThread.IsAlive))
				{
					this.m_BackupThread.Abort();
					this.m_BackupThread = null;
				}
			}
			catch (Exception exception)
			{
				sPSO12Message = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityCritical);
				SPSO12Log.Error(sPSO12Message, "SPSO12BackupManager.InternalDispose() Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message);
			}
			try
			{
				// Removes the console operation only if RunBackup created one, then clears the id
				// so a second call does nothing here.
				if (this.m_BackupGuid != Guid.Empty)
				{
					SPBackupRestoreConsole.Remove(this.m_BackupGuid);
					this.m_BackupGuid = Guid.Empty;
				}
			}
			catch (Exception exception)
			{
				sPSO12Message = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityCritical);
				SPSO12Log.Error(sPSO12Message, "SPSO12BackupManager.InternalDispose() Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message);
			}
			SPSO12Log.Verbose("SPSO12BackupManager.InternalDispose() Exited", new object[0]);
		}

		/// <summary>
		/// Disposes this job and then, under SPSO12Manager's runSametimeMutex, sets
		/// SPSO12Manager.nMutexInstance back to 0.
		/// </summary>
		public void RunDispose()
		{
			SPSO12Log.Verbose("SPSO12BackupManager.RunDispose() Entered", new object[0]);
			this.InternalDispose();
			SPSO12Manager.runSametimeMutex.WaitOne();
			SPSO12Manager.nMutexInstance = 0;
			SPSO12Manager.runSametimeMutex.ReleaseMutex();
			SPSO12Log.Verbose("SPSO12BackupManager.RunDispose() Exited", new object[0]);
		}

		/// <summary>
		/// Walks the tree depth-first in preorder and returns true at the first node whose
		/// Information.IsFailure is set. Each step builds a new queue with the current node's
		/// children first and the older pending nodes after them. For a root with children A and B,
		/// where A has child A1, the visit order is root, A, A1, B. The start node must not be
		/// null.
		/// </summary>
		private bool IsBackupFailure(SPBackupRestoreObject spBRObject)
		{
			bool isFailure = false;
			Queue pending = new Queue();
			pending.Enqueue(spBRObject);
			while (true)
			{
				if (pending.Count == 0)
				{
					break;
				}
				SPBackupRestoreObject current = pending.Dequeue() as SPBackupRestoreObject;
				if (current.Information.IsFailure)
				{
					SPSO12Log.Debug("SPSO12RestoreManager.IsRestoreFailure() Backup Failure", new object[0]);
					isFailure = true;
					break;
				}
				else
				{
					Queue nextPending = new Queue();
					foreach (SPBackupRestoreObject child in current.Children)
					{
						nextPending.Enqueue(child);
					}
					foreach (SPBackupRestoreObject remaining in pending)
					{
						nextPending.Enqueue(remaining);
					}
					pending = nextPending;
                }
            }
			return isFailure;
		}

		/// <summary>
		/// Builds a fresh farm topology, resolves the target in it, stores the target's name path
		/// and sums its required disk size. If the option names the target by GUID, the name path
		/// comes from the resolved object's FullPath; otherwise the option's identifier is used as
		/// it is. Failures are returned as messages and leave the fields unset, so the caller must
		/// check the result before going on.
		/// </summary>
		public ISPSO12CallResultInformation GenerateBackupInformation()
		{
			SPSO12Log.Verbose("SPSO12BackupManager.GenerateBackupInformation() Entered", new object[0]);
			SPSO12CallResultInformation sPSO12CallResultInformation = new SPSO12CallResultInformation();
			try
			{
				SPSO12BrowseManager sPSO12BrowseManager = new SPSO12BrowseManager();
				sPSO12BrowseManager.GenerateFarmTopology();
				SPSO12Log.Debug("SPSO12BackupManager.GenerateBackupInformation() m_BackupOption.FarmObjectIdentifier.IsGUID = {0}", new object[] { this.m_BackupOption.FarmObjectIdentifier.IsGUID });
				this.m_spBRObjectTarget = SPSO12SPBackupRestoreObjectParserUtil.GetSPBackupRestoreObject(this.m_BackupOption.FarmObjectIdentifier, sPSO12BrowseManager.spBRObjectTop, false);
				if (this.m_BackupOption.FarmObjectIdentifier.IsGUID)
				{
					this.m_FarmObjectIdentifierNamePath = new SPSO12FarmObjectIdentifier(this.m_spBRObjectTarget.FullPath, false);
				}
				else
				{
					this.m_FarmObjectIdentifierNamePath = this.m_BackupOption.FarmObjectIdentifier;
				}
				SPSO12Log.Debug("SPSO12BackupManager.GenerateBackupInformation() m_FarmObjectIdentifierNamePath.Path = {0}, m_FarmObjectIdentifierNamePath.IsGUID = {1}", new object[] { this.m_FarmObjectIdentifierNamePath.Path, this.m_FarmObjectIdentifierNamePath.IsGUID });
				SPSO12Log.Debug("SPSO12BackupManager.GenerateBackupInformation() m_spBRObjectTarget.Id = {0}", new object[] { this.m_spBRObjectTarget.Id });
				this.m_TotalDiskSizeRequired = SPSO12SPBackupRestoreObjectParserUtil.GetDiskSizeRequiredSum(this.m_spBRObjectTarget, false);
				SPSO12Log.Debug("SPSO12BackupManager.GenerateBackupInformation() m_TotalDiskSizeRequired = {0}", new object[] { this.m_TotalDiskSizeRequired });
			}
			catch (SPSO12Exception sPSO12Exception)
			{
				SPSO12Message sPSO12Message = new SPSO12Message(sPSO12Exception);
				SPSO12Log.Error(sPSO12Message, "SPSO12BackupManager.GenerateBackupInformation() SPSO12Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message);
				sPSO12CallResultInformation.AddMessage(sPSO12Message);
			}
			catch (Exception exception)
			{
				SPSO12Message sPSO12Message1 = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityCritical);
				SPSO12Log.Error(sPSO12Message1, "SPSO12BackupManager.GenerateBackupInformation() Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message1);
				sPSO12CallResultInformation.AddMessage(sPSO12Message1);
			}
			SPSO12Log.Verbose("SPSO12BackupManager.GenerateBackupInformation() Exited", new object[0]);
			return sPSO12CallResultInformation;
		}

		/// <summary>
		/// Makes the shared folder hold the history the console needs and decides whether a
		/// differential job must become a full one; isConvertBackupMethod reports that change to
		/// the caller. With ConfigurationOnly only that conversion happens. Otherwise any existing
		/// shared-folder catalog is moved aside, and the agent-home catalog, if present, is either
		/// deleted (full backup of a path with no backslash) or copied into the shared folder and
		/// checked. All agent-home access happens while the static mutex is held, and the finally
		/// block releases it even when a step throws.
		/// </summary>
		public ISPSO12CallResultInformation PrepareForBackup(ref bool isConvertBackupMethod)
		{
			SPSO12Log.Verbose("SPSO12BackupManager.PrepareForBackup() Entered", new object[0]);
			SPSO12CallResultInformation sPSO12CallResultInformation = new SPSO12CallResultInformation();
			isConvertBackupMethod = false;
			if (!this.m_BackupOption.ConfigurationOnly)
			{
				try
				{
					// Moving the existing catalog away lets the job start from the agent-home
					// history or from none; CleanUpForBackup moves it back only when data is
					// purged.
					if (File.Exists(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName))
					{
						SPSO12Log.Debug("SPSO12BackupManager.PrepareForBackup() File {0} Exists", new object[] { this.m_BackupFolderBackupRestoreCatalogXmlFileFullName });
						SPSO12Log.Debug("SPSO12BackupManager.PrepareForBackup() Move File {0} to {1}", new object[] { this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, this.m_BackedupBackupRestoreCatalogXmlFileFullName });
						File.Move(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, this.m_BackedupBackupRestoreCatalogXmlFileFullName);
						this.m_BackupBackupRestoreCatalogXmlFile = true;
					}
					SPSO12BackupManager.AgentHomeBackupRestoreCatalogXmlFileMutex.WaitOne();
					try
					{
						// With no agent-home history a differential has nothing to build on, so it
						// is turned into a full backup and a High warning is logged.
						if (!File.Exists(this.m_AgentHomeBackupRestoreCatalogXmlFileFullName))
						{
							if (this.m_BackupOption.BackupMethod == SPSO12BackupMethod.DifferentialBackup)
							{
								this.m_BackupOption.BackupMethod = SPSO12BackupMethod.FullBackup;
								isConvertBackupMethod = true;
								SPSO12Log.Debug("SPSO12BackupManager.PrepareForBackup(): due to no backup history file,so agent converted backup method from Differential Backup to Full Backup automatically", new object[0]);
								SPSO12Message sPSO12Message = new SPSO12Message(new SPSO12BackupHistoryFileNotFoundException(this.m_AgentHomeBackupRestoreCatalogXmlFileFullName), SPSO12MessageSeverity.SPSO12SeverityHigh);
								SPSO12Log.Warning(sPSO12Message, "SPSO12BackupManager.PrepareForBackup() due to no backup history file {0},so agent converted backup method from Differential Backup to Full Backup automatically", new object[] { this.m_AgentHomeBackupRestoreCatalogXmlFileFullName });
								SPSO12Log.Log(sPSO12Message);
							}
						}
						else
						{
							SPSO12Log.Debug("SPSO12BackupManager.PrepareForBackup() File {0} Exists", new object[] { this.m_AgentHomeBackupRestoreCatalogXmlFileFullName });
							// A name path without a backslash together with a full backup is the
							// case logged as a full farm backup; the agent-home history is deleted
							// and nothing is copied into the shared folder.
							if (!this.m_FarmObjectIdentifierNamePath.Path.Contains("\\") && this.m_BackupOption.BackupMethod == SPSO12BackupMethod.FullBackup)
							{
								SPSO12Log.Debug("SPSO12BackupManager.PrepareForBackup() Full Farm Backup, Drop the Backup Restore Catalog Xml File", new object[0]);
								SPSO12Message sPSO12Message1 = new SPSO12Message(SPSO12MessageId.DeleteBackupRestoreCatalogXmlFileDueToFullFarmBackup, SPSO12MessageSeverity.SPSO12SeverityInformational, SPSO12LocalizedMessageCatalog.DeleteBackupRestoreCatalogXmlFileDueToFullFarmBackup, new object[] { this.m_AgentHomeBackupRestoreCatalogXmlFileFullName });
								SPSO12Log.Log(sPSO12Message1);
								File.Delete(this.m_AgentHomeBackupRestoreCatalogXmlFileFullName);
							}
							else
							{
								SPSO12Log.Debug("SPSO12BackupManager.PrepareForBackup() Copy File {0} to {1}", new object[] { this.m_AgentHomeBackupRestoreCatalogXmlFileFullName, this.m_BackupFolderBackupRestoreCatalogXmlFileFullName });
								// The copy overwrites the shared-folder catalog, so the console
								// sees the history carried over from earlier jobs.
								File.Copy(this.m_AgentHomeBackupRestoreCatalogXmlFileFullName, this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, true);
								if (this.m_BackupOption.BackupMethod == SPSO12BackupMethod.DifferentialBackup)
								{
									SPSO12Log.Debug("SPSO12BackupManager.PrepareForBackup() DifferentialBackup Need Fix one Microsoft Issue", new object[0]);
									try
									{
										// Both exception types below mean no usable full backup
										// base was found; any other exception skips the rest of
										// this block, is caught by the outer handlers and is
										// returned in the result.
										this.MicrosoftIssueOnIncorrectSPParentIDChange();
									}
									catch (SPSO12DifferentialRestrictionException sPSO12DifferentialRestrictionException)
									{
										isConvertBackupMethod = true;
										SPSO12Message sPSO12Message2 = new SPSO12Message(sPSO12DifferentialRestrictionException, SPSO12MessageSeverity.SPSO12SeverityHigh);
										SPSO12Log.Warning(sPSO12Message2, "SPSO12BackupManager.PrepareForBackup() due to no full backup record found in history file,so agent converted backup method from Differential Backup to Full Backup automatically", new object[0]);
										SPSO12Log.Log(sPSO12Message2);
									}
									catch (SPSO12FullBackupFarmIsNotTheSameAsDifferentialBackupFarm sPSO12FullBackupFarmIsNotTheSameAsDifferentialBackupFarm)
									{
										isConvertBackupMethod = true;
										SPSO12Message sPSO12Message3 = new SPSO12Message(sPSO12FullBackupFarmIsNotTheSameAsDifferentialBackupFarm, SPSO12MessageSeverity.SPSO12SeverityHigh);
										SPSO12Log.Warning(sPSO12Message3, "SPSO12BackupManager.PrepareForBackup() due to no full backup record found in history file,so agent converted backup method from Differential Backup to Full Backup automatically", new object[0]);
										SPSO12Log.Log(sPSO12Message3);
									}
									// After a conversion the copied catalog stays in the shared
									// folder; the agent-home history is deleted only when the path
									// has no backslash.
									if (isConvertBackupMethod)
									{
										this.m_BackupOption.BackupMethod = SPSO12BackupMethod.FullBackup;
										if (!this.m_FarmObjectIdentifierNamePath.Path.Contains("\\"))
										{
											SPSO12Log.Debug("SPSO12BackupManager.PrepareForBackup() Full Farm Backup, Drop the Backup Restore Catalog Xml File", new object[0]);
											SPSO12Message sPSO12Message4 = new SPSO12Message(SPSO12MessageId.DeleteBackupRestoreCatalogXmlFileDueToFullFarmBackup, SPSO12MessageSeverity.SPSO12SeverityInformational, SPSO12LocalizedMessageCatalog.DeleteBackupRestoreCatalogXmlFileDueToFullFarmBackup, new object[] { this.m_AgentHomeBackupRestoreCatalogXmlFileFullName });
											SPSO12Log.Log(sPSO12Message4);
											File.Delete(this.m_AgentHomeBackupRestoreCatalogXmlFileFullName);
										}
										SPSO12Log.Debug("SPSO12BackupManager.PrepareForBackup(): due to no full backup record found in history file,so agent converted backup method from Differential Backup to Full Backup automatically", new object[0]);
										SPSO12Message sPSO12Message5 = new SPSO12Message(SPSO12MessageId.ConvertJobMethodToFullBackup, SPSO12MessageSeverity.SPSO12SeverityHigh, SPSO12LocalizedMessageCatalog.ConvertJobMethodToFullBackup, new object[0]);
										SPSO12Log.Log(sPSO12Message5);
									}
								}
								// Every folder listed in the copied history must exist in the
								// shared folder; missing ones are created empty and recorded so
								// CleanUpForBackup can remove them. This loop runs for every job
								// that copied the catalog, full or differential.
								SPBackupRestoreHistoryList history = SPBackupRestoreConsole.GetHistory(this.m_BackupOption.SharedFolderPath, true);
								for (int i = 0; i < history.Count; i++)
								{
									SPBackupRestoreHistoryObject item = history[i];
									string sharedFolderPath = string.Concat(this.m_BackupOption.SharedFolderPath, "\\", item.DirectoryName);
									SPSO12Log.Debug("SPSO12BackupManager.PrepareForBackup() Check Directory {0} Existance", new object[] { sharedFolderPath });
									if (!Directory.Exists(sharedFolderPath))
									{
										SPSO12Log.Debug("SPSO12BackupManager.PrepareForBackup() Directory {0} not Exist", new object[] { sharedFolderPath });
										SPSO12Log.Debug("SPSO12BackupManager.PrepareForBackup() Create Directory {0}", new object[] { sharedFolderPath });
										Directory.CreateDirectory(sharedFolderPath);
										SPSO12Log.Debug("SPSO12BackupManager.PrepareForBackup() Add Directory {0} into m_CreatedDirectoryNameList", new object[] { sharedFolderPath });
										this.m_CreatedDirectoryNameList.Add(sharedFolderPath);
                                    }
                                }
                            }
                        }
                    }
					finally
					{
						SPSO12BackupManager.AgentHomeBackupRestoreCatalogXmlFileMutex.ReleaseMutex();
					}
				}
				catch (SPSO12Exception sPSO12Exception)
				{
					SPSO12Message sPSO12Message6 = new SPSO12Message(sPSO12Exception);
					SPSO12Log.Error(sPSO12Message6, "SPSO12BackupManager.PrepareForBackup() SPSO12Exception", new object[0]);
					SPSO12Log.Log(sPSO12Message6);
					sPSO12CallResultInformation.AddMessage(sPSO12Message6);
				}
				catch (Exception exception)
				{
					SPSO12Message sPSO12Message7 = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityCritical);
					SPSO12Log.Error(sPSO12Message7, "SPSO12BackupManager.PrepareForBackup() Exception", new object[0]);
					SPSO12Log.Log(sPSO12Message7);
					sPSO12CallResultInformation.AddMessage(sPSO12Message7);
				}
			}
			else if (this.m_BackupOption.BackupMethod == SPSO12BackupMethod.DifferentialBackup)
			{
				this.m_BackupOption.BackupMethod = SPSO12BackupMethod.FullBackup;
				isConvertBackupMethod = true;
				SPSO12Log.Debug("SPSO12BackupManager.PrepareForBackup(): due to backup configurationonly option no differential method,so agent converted backup method from Differential Backup to Full Backup automatically", new object[0]);
			}
			SPSO12Log.Verbose("SPSO12BackupManager.PrepareForBackup() Exited", new object[0]);
			return sPSO12CallResultInformation;
		}

		/// <summary>
		/// Stores the caller's purge choice on the option; CleanUpForBackup reads it to decide
		/// whether to remove this job's files.
		/// </summary>
		public void SetPurgeDataAfterBackup(ref bool bPurgeData)
		{
			this.m_BackupOption.PurgeDataAfterBackup = bPurgeData;
		}

		/// <summary>
		/// Edits the shared-folder catalog so that a differential backup of the target has a usable
		/// full base. History entries are read in document order, and only entries marked as
		/// backups whose method text equals "Full" are looked at. The first such entry whose top
		/// component id equals the target's Id, or for which StartsWith(target path, entry path)
		/// holds, decides the outcome: with no failure text it is the base, otherwise it blocks.
		/// Other full entries are removed when StartsWith(entry path, target path) is false, and
		/// block when it holds. A missing required element throws
		/// SPSO12BackupRestoreCatalogXmlFileFormatException, and non-boolean SPIsBackup text makes
		/// bool.Parse throw.
		/// </summary>
		private void MicrosoftIssueOnIncorrectSPParentIDChange()
		{
			SPSO12BackupPrerequisiteValidation sPSO12BackupPrerequisiteValidation;
			SPSO12Log.Verbose("SPSO12BackupManager.MicrosoftIssueOnIncorrectSPParentIDChange() Entered", new object[0]);
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName);
			string sPBackupRestoreHistoryItem = SPSO12MSAPIXmlFileDefinition.SPBackupRestoreHistoryItem;
			XmlNode historyListNode = xmlDocument.SelectSingleNode(sPBackupRestoreHistoryItem);
			if (historyListNode == null)
			{
				throw new SPSO12BackupRestoreCatalogXmlFileFormatException(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, sPBackupRestoreHistoryItem);
			}
			// XPath to every history entry under the history list, built from the list item, the
			// delimiter and the entry item name.
			string historyObjectPath = SPSO12MSAPIXmlFileDefinition.SPBackupRestoreHistoryItem + SPSO12CatalogDataXmlDefinition.PathDelimiter + SPSO12MSAPIXmlFileDefinition.SPHistoryObjectItem;
			XmlNodeList xmlNodeLists = xmlDocument.SelectNodes(historyObjectPath);
			if ((xmlNodeLists == null ? true : xmlNodeLists.Count == 0))
			{
				throw new SPSO12BackupRestoreCatalogXmlFileFormatException(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, historyObjectPath);
			}
			bool foundLargerOrEqualFull = false;
			string blockedObject = string.Empty;
			foreach (XmlNode historyObjectNode in xmlNodeLists)
			{
				string idText = string.Empty;
				string isBackupText = string.Empty;
				string backupMethod = string.Empty;
				string backupObjectNamePath = string.Empty;
				string backupObjectId = string.Empty;
				string failureText = string.Empty;
				XmlNode backupMethodNode = null;
				string sPId = SPSO12MSAPIXmlFileDefinition.SPId;
				XmlNode idNode = historyObjectNode.SelectSingleNode(sPId);
				if (idNode == null)
				{
					throw new SPSO12BackupRestoreCatalogXmlFileFormatException(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, sPId);
				}
				idText = idNode.InnerText;
				SPSO12Log.Debug("SPSO12BackupManager.FixMicrosoftIssueOnIncorrectSPParentID() spId = {0}", new object[] { idText });
				string sPIsBackup = SPSO12MSAPIXmlFileDefinition.SPIsBackup;
				XmlNode isBackupNode = historyObjectNode.SelectSingleNode(sPIsBackup);
				if (isBackupNode == null)
				{
					throw new SPSO12BackupRestoreCatalogXmlFileFormatException(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, sPIsBackup);
				}
				isBackupText = isBackupNode.InnerText;
				SPSO12Log.Debug("SPSO12BackupManager.FixMicrosoftIssueOnIncorrectSPParentID() spIsBackup = {0}", new object[] { isBackupText });
				// Restore entries and non-full backups never decide the outcome and are left in
				// the document.
				if (bool.Parse(isBackupText))
				{
					string sPBackupMethod = SPSO12MSAPIXmlFileDefinition.SPBackupMethod;
					backupMethodNode = historyObjectNode.SelectSingleNode(sPBackupMethod);
					if (backupMethodNode == null)
					{
						throw new SPSO12BackupRestoreCatalogXmlFileFormatException(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, sPBackupMethod);
					}
					backupMethod = backupMethodNode.InnerText;
					SPSO12Log.Debug("SPSO12BackupManager.FixMicrosoftIssueOnIncorrectSPParentID() backupMethod = {0}", new object[] { backupMethod });
					if (backupMethod.Equals(SPBackupMethodType.Full.ToString()))
					{
						string sPTopComponent = SPSO12MSAPIXmlFileDefinition.SPTopComponent;
						XmlNode topComponentNode = historyObjectNode.SelectSingleNode(sPTopComponent);
						if (topComponentNode == null)
						{
							throw new SPSO12BackupRestoreCatalogXmlFileFormatException(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, sPTopComponent);
						}
						backupObjectNamePath = topComponentNode.InnerText;
						SPSO12Log.Debug("SPSO12BackupManager.FixMicrosoftIssueOnIncorrectSPParentID() backupObjectNamePath = {0}", new object[] { backupObjectNamePath });
						string sPTopComponentId = SPSO12MSAPIXmlFileDefinition.SPTopComponentId;
						XmlNode topComponentIdNode = historyObjectNode.SelectSingleNode(sPTopComponentId);
						if (topComponentIdNode == null)
						{
							throw new SPSO12BackupRestoreCatalogXmlFileFormatException(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, sPTopComponentId);
						}
						backupObjectId = topComponentIdNode.InnerText;
						SPSO12Log.Debug("SPSO12BackupManager.FixMicrosoftIssueOnIncorrectSPParentID() backupObjectId = {0}", new object[] { backupObjectId });
						string sPFailure = SPSO12MSAPIXmlFileDefinition.SPFailure;
						XmlNode failureNode = historyObjectNode.SelectSingleNode(sPFailure);
						// The failure element is optional; when it is absent the failure text
						// stays empty and the entry counts as successful.
						if (failureNode != null)
						{
							failureText = failureNode.InnerText;
							SPSO12Log.Debug("SPSO12BackupManager.FixMicrosoftIssueOnIncorrectSPParentID() spFailure = {0}", new object[] { failureText });
						}
						if ((backupObjectId.Equals(this.m_spBRObjectTarget.Id.ToString()) ? true : SPSO12FarmObjectIdentifier.StartsWith(this.m_FarmObjectIdentifierNamePath.Path, backupObjectNamePath)))
						{
							// A failure text here is what UpdateBackupRestoreCatalogXmlFailure
							// writes, so a full run later marked as failed cannot serve as a base.
							if (failureText.Length == 0)
							{
								foundLargerOrEqualFull = true;
								SPSO12Log.Debug("SPSO12BackupManager.FixMicrosoftIssueOnIncorrectSPParentID() foundLargerOrEqualFull = {0}", new object[] { foundLargerOrEqualFull });
								break;
							}
							else
							{
								blockedObject = backupObjectNamePath;
								SPSO12Log.Debug("SPSO12BackupManager.FixMicrosoftIssueOnIncorrectSPParentID() spFailure.Length != 0, blockedObject = {0}", new object[] { blockedObject });
								break;
							}
						}
						else if (!SPSO12FarmObjectIdentifier.StartsWith(backupObjectNamePath, this.m_FarmObjectIdentifierNamePath.Path))
						{
							SPSO12Log.Debug("SPSO12BackupManager.FixMicrosoftIssueOnIncorrectSPParentID() Remove SPHistoryObject Node backupObjectNamePath = {0}, backupMethod = {1}", new object[] { backupObjectNamePath, backupMethod });
							// Removing the entry only changes the in-memory document; the file
							// changes when it is saved below, and only if a base is found.
							historyListNode.RemoveChild(historyObjectNode);
						}
						else
						{
							blockedObject = backupObjectNamePath;
							SPSO12Log.Debug("SPSO12BackupManager.FixMicrosoftIssueOnIncorrectSPParentID() blockedObject = {0}", new object[] { blockedObject });
							break;
						}
					}
				}
			}
			// blockedObject is still empty when no entry blocked and none matched; the exception
			// then carries an empty blocking path.
			if (!foundLargerOrEqualFull)
			{
				throw new SPSO12DifferentialRestrictionException(this.m_FarmObjectIdentifierNamePath.Path, blockedObject);
			}
			else
			{
				xmlDocument.Save(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName);
				// CheckBackupPrerequisite skips differential jobs, so a differential that keeps
				// its method is validated here instead.
				if (this.m_BackupOption.BackupMethod == SPSO12BackupMethod.DifferentialBackup)
				{
					sPSO12BackupPrerequisiteValidation = new SPSO12BackupPrerequisiteValidation(this.m_spBRObjectTarget, this.m_BackupOption, this.m_FarmObjectIdentifierNamePath);
					sPSO12BackupPrerequisiteValidation.CheckBackupPrerequisite();
					SPSO12Log.Verbose("SPSO12BackupManager.MicrosoftIssueOnIncorrectSPParentIDChange() Exited", new object[0]);
					return;
				}
				else
				{
					SPSO12Log.Verbose("SPSO12BackupManager.MicrosoftIssueOnIncorrectSPParentIDChange() Exited", new object[0]);
					return;
                }
            }
		}

		/// <summary>
		/// Runs SPSO12BackupPrerequisiteValidation for full jobs only; a differential job is
		/// validated inside PrepareForBackup, or becomes a full job there and is then validated
		/// here.
		/// </summary>
		public ISPSO12CallResultInformation CheckBackupPrerequisite()
		{
			SPSO12Log.Verbose("SPSO12BackupManager.CheckBackupPrerequisite() Entered", new object[0]);
			SPSO12CallResultInformation sPSO12CallResultInformation = new SPSO12CallResultInformation();
			try
			{
				if (this.m_BackupOption.BackupMethod != SPSO12BackupMethod.DifferentialBackup)
				{
					SPSO12BackupPrerequisiteValidation sPSO12BackupPrerequisiteValidation = new SPSO12BackupPrerequisiteValidation(this.m_spBRObjectTarget, this.m_BackupOption, this.m_FarmObjectIdentifierNamePath);
					sPSO12BackupPrerequisiteValidation.CheckBackupPrerequisite();
				}
			}
			catch (SPSO12Exception sPSO12Exception)
			{
				SPSO12Message sPSO12Message = new SPSO12Message(sPSO12Exception);
				SPSO12Log.Error(sPSO12Message, "SPSO12BackupManager.CheckBackupPrerequisite() SPSO12Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message);
				sPSO12CallResultInformation.AddMessage(sPSO12Message);
			}
			catch (Exception exception)
			{
				SPSO12Message sPSO12Message1 = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityCritical);
				SPSO12Log.Error(sPSO12Message1, "SPSO12BackupManager.CheckBackupPrerequisite() Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message1);
				sPSO12CallResultInformation.AddMessage(sPSO12Message1);
			}
			SPSO12Log.Verbose("SPSO12BackupManager.CheckBackupPrerequisite() Exited", new object[0]);
			return sPSO12CallResultInformation;
		}

		/// <summary>
		/// Creates and starts the console backup, then returns without waiting; completion is
		/// reported through IsBackupCompleted and m_backupendEvent. The method string passed to
		/// GetBackupSettings is the name of SPBackupMethodType.Full or Differential, matching the
		/// option's current method.
		/// </summary>
		public ISPSO12CallResultInformation RunBackup()
		{
			SPSO12Log.Verbose("SPSO12BackupManager.RunBackup() Entered", new object[0]);
			SPSO12CallResultInformation sPSO12CallResultInformation = new SPSO12CallResultInformation();
			try
			{
				SPBackupSettings backupSettings = SPBackupRestoreSettings.GetBackupSettings(this.m_BackupOption.SharedFolderPath, (this.m_BackupOption.BackupMethod == SPSO12BackupMethod.FullBackup ? SPBackupMethodType.Full.ToString() : SPBackupMethodType.Differential.ToString()));
				backupSettings.IsVerbose = this.m_BackupOption.IsVerbose;
				backupSettings.BackupThreads = this.m_BackupOption.BackupThreads;
				backupSettings.UpdateProgress = this.m_BackupOption.UpdateProgress;
				backupSettings.IndividualItem = this.m_FarmObjectIdentifierNamePath.Path;
				backupSettings.ConfigurationOnly = this.m_BackupOption.ConfigurationOnly;
				try
				{
					// If creation fails, any operation the console reports as running is aborted
					// and creation is tried once more; a second failure goes to the outer catch.
					this.m_BackupGuid = SPBackupRestoreConsole.CreateBackupRestore(backupSettings);
				}
				catch (Exception exception)
				{
					SPSO12Message sPSO12Message = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityInformational);
					SPSO12Log.Information(sPSO12Message, "SPSO12BackupManager.RunBackup() Exception", new object[0]);
					SPSO12Log.Log(sPSO12Message);
					SPSO12Message sPSO12Message1 = new SPSO12Message(SPSO12MessageId.MSAPICreateBackupRestoreFirstTimeFailAndTrySecondTime, SPSO12MessageSeverity.SPSO12SeverityInformational, SPSO12LocalizedMessageCatalog.MSAPICreateBackupRestoreFirstTimeFailAndTrySecondTime, new object[] { exception.Message });
					SPSO12Log.Log(sPSO12Message1);
					SPBackupRestoreConsoleObject currentlyRunning = SPBackupRestoreConsole.CurrentlyRunning;
					if (currentlyRunning == null)
					{
						SPSO12Log.Debug("SPSO12BackupManager.RunBackup() currentRunning is null", new object[0]);
					}
					else
					{
						SPSO12Log.Debug("SPSO12BackupManager.RunBackup() SPBackupRestoreConsole.CurrentlyRunning is not null", new object[0]);
						Guid id = SPBackupRestoreConsole.CurrentlyRunning.Id;
						SPSO12Log.Debug("SPSO12BackupManager.RunBackup() abortId = {0}", new object[] { id });
						// An empty running id is not aborted; a false result from Abort stops the
						// retry with SPSO12MSSPSAPIErrorException.
						if (!id.Equals(Guid.Empty))
						{
							bool abortResult = SPBackupRestoreConsole.Abort(id);
							SPSO12Log.Debug("SPSO12BackupManager.RunBackup() abortResult = {0}", new object[] { abortResult });
							if (!abortResult)
							{
								throw new SPSO12MSSPSAPIErrorException("Microsoft.SharePoint.Administration.Backup", "SPBackupRestoreConsole", "public static bool Abort(Guid id);");
							}
						}
					}
					SPSO12Log.Debug("SPSO12BackupManager.RunRestore() Execute SPBackupRestoreConsole.CreateBackupRestore() For the Second Time", new object[0]);
					this.m_BackupGuid = SPBackupRestoreConsole.CreateBackupRestore(backupSettings);
				}
				this.m_spBackupRestoreConsoleObject = SPBackupRestoreConsole.Get(this.m_BackupGuid);
				SPBackupRestoreObjectCollection items = SPBackupRestoreConsole.FindItems(this.m_BackupGuid, null);
				this.m_spBRObjectTop = items[0];
				// The target is resolved again inside the new operation's tree using the option's
				// original identifier, so the worker, the monitor and the status reports walk the
				// operation's own objects.
				this.m_spBRObjectBackup = SPSO12SPBackupRestoreObjectParserUtil.GetSPBackupRestoreObject(this.m_BackupOption.FarmObjectIdentifier, this.m_spBRObjectTop, false);
				// The disk check comes after creation, so on a shortfall the operation exists but
				// is never activated; InternalDispose removes it using the stored id.
				this.EnsureEnoughDiskSpace();
				// SetActive returning false is reported as a backup or restore that cannot run in
				// parallel.
				if (!SPBackupRestoreConsole.SetActive(this.m_BackupGuid))
				{
					SPSO12Message sPSO12Message2 = new SPSO12Message(new SPSO12MSSPSAPIErrorException("Microsoft.SharePoint.Administration.Backup", "SPBackupRestoreConsole", "public static bool SetActive(Guid id);"));
					SPSO12Log.Log(sPSO12Message2);
					throw new SPSO12BackupRestoreOperationCouldNotRunParallellyException();
				}
				this.m_BackupThread = new Thread(new ThreadStart(this.BackupThreadProc));
				this.m_BackupThread.Start();
			}
			catch (SPSO12Exception sPSO12Exception)
			{
				SPSO12Message sPSO12Message3 = new SPSO12Message(sPSO12Exception);
				SPSO12Log.Error(sPSO12Message3, "SPSO12BackupManager.RunBackup() SPSO12Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message3);
				sPSO12CallResultInformation.AddMessage(sPSO12Message3);
			}
			catch (Exception exception)
			{
				SPSO12Message sPSO12Message4 = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityCritical);
				SPSO12Log.Error(sPSO12Message4, "SPSO12BackupManager.RunBackup() Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message4);
				sPSO12CallResultInformation.AddMessage(sPSO12Message4);
			}
			SPSO12Log.Verbose("SPSO12BackupManager.RunBackup() Exited", new object[0]);
			return sPSO12CallResultInformation;
		}

		/// <summary>
		/// After a completed full job that is not configuration-only, copies the shared-folder
		/// catalog over the agent-home copy under the mutex, whether or not the run succeeded. That
		/// copy becomes the history a later differential job starts from; differential and
		/// configuration-only jobs leave the agent-home copy unchanged.
		/// </summary>
		public ISPSO12CallResultInformation PostBackup()
		{
			SPSO12Log.Verbose("SPSO12BackupManager.PostBackup() Entered", new object[0]);
			SPSO12CallResultInformation sPSO12CallResultInformation = new SPSO12CallResultInformation();
			try
			{
				SPSO12Log.Debug("SPSO12BackupManager.PostBackup() m_IsBackupCompleted = {0}", new object[] { this.m_IsBackupCompleted });
				if (this.m_IsBackupCompleted)
				{
					if (this.m_BackupOption.BackupMethod == SPSO12BackupMethod.FullBackup && !this.m_BackupOption.ConfigurationOnly)
					{
						SPSO12Log.Debug("SPSO12BackupManager.PostBackup() m_BackupOption.BackupMethod = {0}, Copy Backup Restore Catalog Xml File {1} to {2}", new object[] { this.m_BackupOption.BackupMethod, this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, this.m_AgentHomeBackupRestoreCatalogXmlFileFullName });
						SPSO12BackupManager.AgentHomeBackupRestoreCatalogXmlFileMutex.WaitOne();
						try
						{
							File.Copy(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, this.m_AgentHomeBackupRestoreCatalogXmlFileFullName, true);
						}
						finally
						{
							SPSO12BackupManager.AgentHomeBackupRestoreCatalogXmlFileMutex.ReleaseMutex();
						}
					}
					else
					{
						SPSO12Log.Debug("SPSO12BackupManager.PostBackup() m_BackupOption.BackupMethod = {0}, No Need to Preserve the Backup Restore Catalog Xml File", new object[] { this.m_BackupOption.BackupMethod });
					}
				}
			}
			catch (SPSO12Exception sPSO12Exception)
			{
				SPSO12Message sPSO12Message = new SPSO12Message(sPSO12Exception);
				SPSO12Log.Error(sPSO12Message, "SPSO12BackupManager.PostBackup() SPSO12Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message);
				sPSO12CallResultInformation.AddMessage(sPSO12Message);
			}
			catch (Exception exception)
			{
				SPSO12Message sPSO12Message1 = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityCritical);
				SPSO12Log.Error(sPSO12Message1, "SPSO12BackupManager.PostBackup() Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message1);
				sPSO12CallResultInformation.AddMessage(sPSO12Message1);
			}
			SPSO12Log.Verbose("SPSO12BackupManager.PostBackup() Exited", new object[0]);
			return sPSO12CallResultInformation;
		}

		/// <summary>
		/// For each id in m_ChangedSPIdArrayList, finds the history entry with that SPId in the
		/// shared-folder catalog and sets its backup method text back to Full, then saves the file.
		/// A missing entry or method element throws a format exception, and nothing is saved in
		/// that case.
		/// </summary>
		private void MicrosoftIssueOnIncorrectSPParentIDRollback()
		{
			SPSO12Log.Verbose("SPSO12BackupManager.MicrosoftIssueOnIncorrectSPParentIDRollback() Entered", new object[0]);
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName);
			foreach (string changedSPId in this.m_ChangedSPIdArrayList)
			{
				string historyObjectPath = string.Concat(new string[] { SPSO12MSAPIXmlFileDefinition.SPBackupRestoreHistoryItem, SPSO12CatalogDataXmlDefinition.PathDelimiter, SPSO12MSAPIXmlFileDefinition.SPHistoryObjectItem, "[", SPSO12MSAPIXmlFileDefinition.SPId, "=\"", changedSPId, "\"]" });
				XmlNode historyObjectNode = xmlDocument.SelectSingleNode(historyObjectPath);
				if (historyObjectNode == null)
				{
					throw new SPSO12BackupRestoreCatalogXmlFileFormatException(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, historyObjectPath);
				}
				string sPBackupMethod = SPSO12MSAPIXmlFileDefinition.SPBackupMethod;
				XmlNode backupMethodNode = historyObjectNode.SelectSingleNode(sPBackupMethod);
				if (backupMethodNode == null)
				{
					throw new SPSO12BackupRestoreCatalogXmlFileFormatException(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, sPBackupMethod);
				}
				backupMethodNode.InnerText = SPBackupMethodType.Full.ToString();
				SPSO12Log.Debug("SPSO12BackupManager.MicrosoftIssueOnIncorrectSPParentIDRollback() Rollback SPHistoryObject Node spId = {0}, SPBackupMethod {1}", new object[] { changedSPId, backupMethodNode.InnerText });
			}
			xmlDocument.Save(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName);
			SPSO12Log.Verbose("SPSO12BackupManager.MicrosoftIssueOnIncorrectSPParentIDRollback() Exited", new object[0]);
		}

		/// <summary>
		/// Marks this job's entry in the agent-home catalog as failed by giving it a failure text
		/// and a nonzero error count, so a later differential check treats it as blocking rather
		/// than as a base. The entry is found by comparing SPId text with the operation Guid in its
		/// default string form. A matching backup entry whose method is not Full throws a format
		/// exception. The file is rewritten only if something changed.
		/// </summary>
		private void UpdateBackupRestoreCatalogXmlFailure()
		{
			SPSO12Log.Verbose("SPSO12BackupManager.UpdateBackupRestoreCatalogXmlFailure() Entered", new object[0]);
			bool changed = false;
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(this.m_AgentHomeBackupRestoreCatalogXmlFileFullName);
			string sPBackupRestoreHistoryItem = SPSO12MSAPIXmlFileDefinition.SPBackupRestoreHistoryItem;
			XmlNode historyListNode = xmlDocument.SelectSingleNode(sPBackupRestoreHistoryItem);
			if (historyListNode == null)
			{
				throw new SPSO12BackupRestoreCatalogXmlFileFormatException(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, sPBackupRestoreHistoryItem);
			}
			string historyObjectPath = SPSO12MSAPIXmlFileDefinition.SPBackupRestoreHistoryItem + SPSO12CatalogDataXmlDefinition.PathDelimiter + SPSO12MSAPIXmlFileDefinition.SPHistoryObjectItem;
			XmlNodeList xmlNodeLists = xmlDocument.SelectNodes(historyObjectPath);
			if ((xmlNodeLists == null ? true : xmlNodeLists.Count == 0))
			{
				throw new SPSO12BackupRestoreCatalogXmlFileFormatException(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, historyObjectPath);
			}
			foreach (XmlNode historyObjectNode in xmlNodeLists)
			{
				string sPId = SPSO12MSAPIXmlFileDefinition.SPId;
				XmlNode idNode = historyObjectNode.SelectSingleNode(sPId);
				if (idNode == null)
				{
					throw new SPSO12BackupRestoreCatalogXmlFileFormatException(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, sPId);
				}
				string idText = idNode.InnerText;
				if (idText.Equals(this.m_BackupGuid.ToString()))
				{
					string sPIsBackup = SPSO12MSAPIXmlFileDefinition.SPIsBackup;
					XmlNode isBackupNode = historyObjectNode.SelectSingleNode(sPIsBackup);
					if (isBackupNode == null)
					{
						throw new SPSO12BackupRestoreCatalogXmlFileFormatException(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, sPIsBackup);
					}
					string isBackupText = isBackupNode.InnerText;
					if (bool.Parse(isBackupText))
					{
						string sPBackupMethod = SPSO12MSAPIXmlFileDefinition.SPBackupMethod;
						XmlNode backupMethodNode = historyObjectNode.SelectSingleNode(sPBackupMethod);
						if (backupMethodNode == null)
						{
							throw new SPSO12BackupRestoreCatalogXmlFileFormatException(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, sPBackupMethod);
						}
						string backupMethodText = backupMethodNode.InnerText;
						if (!backupMethodText.Equals(SPBackupMethodType.Full.ToString()))
						{
							throw new SPSO12BackupRestoreCatalogXmlFileFormatException(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, sPBackupMethod);
						}
						string sPFailure = SPSO12MSAPIXmlFileDefinition.SPFailure;
						XmlNode failureNode = historyObjectNode.SelectSingleNode(sPFailure);
						// A missing failure element is created; an existing one is filled in only
						// when it is empty, so a real failure text is kept.
						if (failureNode == null)
						{
							XmlNode newFailureNode = xmlDocument.CreateElement(SPSO12MSAPIXmlFileDefinition.SPFailure);
							newFailureNode.InnerText = SPSO12Defines.CustomizedSPHistoryObjectNodeFailure;
							historyObjectNode.AppendChild(newFailureNode);
							changed = true;
						}
						else
						{
							string failureText = failureNode.InnerText;
							if (string.IsNullOrEmpty(failureText))
							{
								failureNode.InnerText = SPSO12Defines.CustomizedSPHistoryObjectNodeFailure;
								changed = true;
							}
						}
						string sPErrorCount = SPSO12MSAPIXmlFileDefinition.SPErrorCount;
						XmlNode errorCountNode = historyObjectNode.SelectSingleNode(sPErrorCount);
						if (errorCountNode == null)
						{
							throw new SPSO12BackupRestoreCatalogXmlFileFormatException(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName, sPErrorCount);
						}
						string errorCountText = errorCountNode.InnerText;
						// An empty count or "0" is replaced; any other count is left as it is.
						if (string.IsNullOrEmpty(errorCountText) || errorCountText.Equals("0"))
						{
							errorCountNode.InnerText = SPSO12Defines.CustomizedSPHistoryObjectNodeErrorCount.ToString();
							changed = true;
						}
					}
				}
			}
			if (changed)
			{
				xmlDocument.Save(this.m_AgentHomeBackupRestoreCatalogXmlFileFullName);
			}
			SPSO12Log.Verbose("SPSO12BackupManager.UpdateBackupRestoreCatalogXmlFailure() Exited", new object[0]);
		}

		/// <summary>
		/// Runs after the job whatever its outcome; lastResult is the caller's overall result. When
		/// the job was aborted after the worker finished, it first sleeps AbortCleanupSleepTime
		/// before touching files. It marks the history entry failed when the caller failed but the
		/// console run succeeded as a full backup, copies the console's backup log into the debug
		/// log, and with PurgeDataAfterBackup removes this job's files and restores the earlier
		/// catalog.
		/// </summary>
		public ISPSO12CallResultInformation CleanUpForBackup(bool lastResult)
		{
			SPSO12Log.Verbose("SPSO12BackupManager.CleanUpForBackup() Entered", new object[0]);
			SPSO12CallResultInformation sPSO12CallResultInformation = new SPSO12CallResultInformation();
			try
			{
				SPSO12Log.Debug("SPSO12BackupManager.CleanUpForBackup() m_IsBackupCompleted = {0}", new object[] { this.m_IsBackupCompleted });
				if (this.m_IsBackupCompleted && this.m_IsAbort)
				{
					SPSO12Log.Debug("SPSO12BackupManager.CleanUpForBackup() m_IsRestoreCompleted = {0}, m_IsAbort = {1}, Sleep for a while = {2}", new object[] { this.m_IsBackupCompleted, this.m_IsAbort, SPSO12Defines.AbortCleanupSleepTime });
					Thread.Sleep(SPSO12Defines.AbortCleanupSleepTime);
				}
				SPSO12Log.Debug("SPSO12BackupManager.CleanUpForBackup() lastResult = {0}, m_IsBackupCompleted = {1}, m_BackupResult = {2}, m_BackupOption.BackupMethod = {3}", new object[] { lastResult, this.m_IsBackupCompleted, this.m_BackupResult, this.m_BackupOption.BackupMethod });
				// Only this combination is marked: the caller reports failure while the console
				// run completed and succeeded as a full backup. An error while marking is logged
				// and does not stop the cleanup.
				if (!lastResult && this.m_IsBackupCompleted && this.m_BackupResult && this.m_BackupOption.BackupMethod == SPSO12BackupMethod.FullBackup)
				{
					SPSO12Log.Debug("SPSO12BackupManager.CleanUpForBackup() Update the Backup Restore Catalog Xml File", new object[0]);
					try
					{
						SPSO12BackupManager.AgentHomeBackupRestoreCatalogXmlFileMutex.WaitOne();
						try
						{
							this.UpdateBackupRestoreCatalogXmlFailure();
						}
						finally
						{
							SPSO12BackupManager.AgentHomeBackupRestoreCatalogXmlFileMutex.ReleaseMutex();
						}
					}
					catch (Exception exception)
					{
						SPSO12Message sPSO12Message = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityHigh);
						SPSO12Log.Error(sPSO12Message, "SPSO12BackupManager.CleanUpForBackup() Exception", new object[0]);
						SPSO12Log.Log(sPSO12Message);
					}
				}
				if (this.m_IsBackupCompleted)
				{
					StreamReader streamReader = null;
					try
					{
						// The log file sits in this run's folder, so the folder name must be
						// resolved from history first; if it cannot be found, the format exception
						// is logged as a warning and the log is skipped.
						this.RetrieveBackupDirectoryName();
						streamReader = new StreamReader(string.Concat(new string[] { this.m_BackupOption.SharedFolderPath, "\\", this.m_DirectoryName, "\\", SPSO12MSAPIXmlFileDefinition.BackupLogFileName }));
						while (true)
						{
							string line = streamReader.ReadLine();
							if (line == null)
							{
								break;
							}
							SPSO12Log.Debug("SPSO12BackupManager.CleanUpForBackup() MSAPI Log: {0}", new object[] { line });
						}
					}
					catch (SPSO12BackupRestoreCatalogXmlFileFormatException sPSO12BackupRestoreCatalogXmlFileFormatException)
					{
						SPSO12Message sPSO12Message1 = new SPSO12Message(sPSO12BackupRestoreCatalogXmlFileFormatException);
						SPSO12Log.Warning(sPSO12Message1, "SPSO12BackupManager.CleanUpForBackup() SPSO12Exception", new object[0]);
						SPSO12Log.Log(sPSO12Message1);
					}
					catch (Exception exception)
					{
						SPSO12Message sPSO12Message2 = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityHigh);
						SPSO12Log.Error(sPSO12Message2, "SPSO12BackupManager.CleanUpForBackup() Exception", new object[0]);
						SPSO12Log.Log(sPSO12Message2);
					}
					finally
					{
						if (streamReader != null)
						{
							streamReader.Close();
						}
					}
				}
				SPSO12Log.Debug("SPSO12BackupManager.CleanUpForBackup() m_BackupOption.PurgeDataAfterBackup = {0}", new object[] { this.m_BackupOption.PurgeDataAfterBackup });
				if (this.m_BackupOption.PurgeDataAfterBackup)
				{
					// Purging starts with the catalog this job left in the shared folder, and then
					// puts back the catalog that PrepareForBackup moved aside, if it did.
					if (File.Exists(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName))
					{
						SPSO12Log.Debug("SPSO12BackupManager.CleanUpForBackup() Delete File {0}", new object[] { this.m_BackupFolderBackupRestoreCatalogXmlFileFullName });
						File.Delete(this.m_BackupFolderBackupRestoreCatalogXmlFileFullName);
					}
					if (this.m_BackupBackupRestoreCatalogXmlFile && File.Exists(this.m_BackedupBackupRestoreCatalogXmlFileFullName))
					{
						SPSO12Log.Debug("SPSO12BackupManager.CleanUpForBackup() Move File {0} to {1}", new object[] { this.m_BackedupBackupRestoreCatalogXmlFileFullName, this.m_BackupFolderBackupRestoreCatalogXmlFileFullName });
						File.Move(this.m_BackedupBackupRestoreCatalogXmlFileFullName, this.m_BackupFolderBackupRestoreCatalogXmlFileFullName);
					}
					// Created history folders are deleted non-recursively; one that is not empty
					// makes Delete throw, which ends the method in the outer catch and skips the
					// steps after it.
					foreach (string createdDirectoryName in this.m_CreatedDirectoryNameList)
					{
						if (Directory.Exists(createdDirectoryName))
						{
							SPSO12Log.Debug("SPSO12BackupManager.CleanUpForBackup() Delete Directory {0}", new object[] { createdDirectoryName });
							Directory.Delete(createdDirectoryName, false);
						}
					}
					// This run's folder is deleted recursively only when the run completed and its
					// name was resolved above; a failure is logged without being added to the
					// result.
					if (this.m_IsBackupCompleted && !string.IsNullOrEmpty(this.m_DirectoryName))
					{
						try
						{
							SPSO12Log.Debug("SPSO12BackupManager.CleanUpForBackup() Delete Directory {0}", new object[] { this.m_DirectoryName });
							Directory.Delete(string.Concat(this.m_BackupOption.SharedFolderPath, "\\", this.m_DirectoryName), true);
						}
						catch (Exception exception)
						{
							SPSO12Message sPSO12Message3 = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityHigh);
							SPSO12Log.Error(sPSO12Message3, "SPSO12BackupManager.CleanUpForBackup() Exception", new object[0]);
							SPSO12Log.Log(sPSO12Message3);
						}
					}
				}
			}
			catch (SPSO12Exception sPSO12Exception)
			{
				SPSO12Message sPSO12Message4 = new SPSO12Message(sPSO12Exception);
				SPSO12Log.Error(sPSO12Message4, "SPSO12BackupManager.CleanUpForBackup() SPSO12Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message4);
				sPSO12CallResultInformation.AddMessage(sPSO12Message4);
			}
			catch (Exception exception)
			{
				SPSO12Message sPSO12Message5 = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityCritical);
				SPSO12Log.Error(sPSO12Message5, "SPSO12BackupManager.CleanUpForBackup() Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message5);
				sPSO12CallResultInformation.AddMessage(sPSO12Message5);
			}
			SPSO12Log.Verbose("SPSO12BackupManager.CleanUpForBackup() Exited", new object[0]);
			return sPSO12CallResultInformation;
		}

		/// <summary>
		/// Resolves this run's folder once by scanning the shared folder's history for an entry
		/// whose SelfId equals the operation id; the scan does not stop early, so the last match
		/// wins. No match throws a format exception naming the catalog file.
		/// </summary>
		private void RetrieveBackupDirectoryName()
		{
			SPSO12Log.Verbose("SPSO12BackupManager.RetrieveBackupDirectoryName() Entered", new object[0]);
			if (this.m_DirectoryName == null)
			{
				SPSO12Log.Debug("SPSO12BackupManager.RetrieveBackupDirectoryName() m_DirectoryName is null", new object[0]);
				SPBackupRestoreHistoryList history = SPBackupRestoreConsole.GetHistory(this.m_BackupOption.SharedFolderPath, true);
				string directoryName = null;
				for (int i = 0; i < history.Count; i++)
				{
					SPBackupRestoreHistoryObject item = history[i];
					if (this.m_BackupGuid.Equals(item.SelfId))
					{
						directoryName = item.DirectoryName;
					}
				}
				if (directoryName == null)
				{
					throw new SPSO12BackupRestoreCatalogXmlFileFormatException(SPSO12MSAPIXmlFileDefinition.BackupRestoreCatalogXmlFileName, string.Concat(SPSO12MSAPIXmlFileDefinition.SPBackupRestoreHistoryItem, "\\", SPSO12MSAPIXmlFileDefinition.SPHistoryObjectItem));
				}
				this.m_DirectoryName = directoryName;
			}
			SPSO12Log.Debug("SPSO12BackupManager.RetrieveBackupDirectoryName() m_DirectoryName = {0}", new object[] { this.m_DirectoryName });
			SPSO12Log.Verbose("SPSO12BackupManager.RetrieveBackupDirectoryName() Exited", new object[0]);
		}

		/// <summary>
		/// Builds a status snapshot from the failed-object list, the completion flag, the running
		/// tree and the console object, and passes the three last-seen progress fields by reference
		/// so they carry over to the next poll. Each message in the snapshot is also written to the
		/// log.
		/// </summary>
		public ISPSO12CallResultInformation GetBackupStatus(ref ISPSO12BackupRestoreStatus backupStatus)
		{
			SPSO12Log.Verbose("SPSO12BackupManager.ISPSO12GetBackupStatus() Entered", new object[0]);
			SPSO12CallResultInformation sPSO12CallResultInformation = new SPSO12CallResultInformation();
			try
			{
				backupStatus = SPSO12BackupRestoreStatus.CreateSPSO12BackupRestoreStatus(this.m_FailedspBRObject, this.m_IsBackupCompleted, this.m_spBRObjectBackup, this.m_spBackupRestoreConsoleObject, ref this.m_LastNumberOfItemsCompleted, ref this.m_LastCurrentPhase, ref this.m_LastCompletedPercentage);
				// The worker's error is added only after completion and is cleared after it is
				// handed out, so exactly one poll reports it.
				if (this.m_BackupThreadProcErrorMessage != null && this.m_IsBackupCompleted)
				{
					SPSO12MessageList statusUpdatedMessageList = backupStatus.StatusUpdatedMessageList as SPSO12MessageList;
					statusUpdatedMessageList.AddMessage(this.m_BackupThreadProcErrorMessage);
					this.m_BackupThreadProcErrorMessage = null;
				}
				ISPSO12MessageList messageList = backupStatus.StatusUpdatedMessageList;
				for (int i = 0; i < messageList.Count; i++)
				{
					ISPSO12Message item = messageList[i];
					SPSO12Log.Log(item);
				}
			}
			catch (Exception exception)
			{
				SPSO12Message sPSO12Message = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityCritical);
				SPSO12Log.Error(sPSO12Message, "SPSO12BackupManager.ISPSO12GetBackupStatus() Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message);
				sPSO12CallResultInformation.AddMessage(sPSO12Message);
			}
			SPSO12Log.Verbose("SPSO12BackupManager.ISPSO12GetBackupStatus() Exited", new object[0]);
			return sPSO12CallResultInformation;
		}

		/// <summary>
		/// Synchronized on the instance, so two concurrent calls or a call during InternalDispose
		/// cannot interleave; only the first call asks the console to abort.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ISPSO12CallResultInformation Abort()
		{
			SPSO12Log.Verbose("SPSO12BackupManager.Abort() Entered", new object[0]);
			SPSO12CallResultInformation sPSO12CallResultInformation = new SPSO12CallResultInformation();
			try
			{
				SPSO12Log.Debug("SPSO12BackupManager.Abort() m_IsAbort = {0}", new object[] { this.m_IsAbort });
				if (this.m_IsAbort)
				{
					SPSO12Log.Debug("SPSO12BackupManager.Abort() No Need Abort", new object[0]);
				}
				else
				{
					// The flag is set before the console call, so the monitor loop and
					// CleanUpForBackup see the abort even when the console reports failure.
					this.m_IsAbort = true;
					if (!SPBackupRestoreConsole.Abort(this.m_BackupGuid))
					{
						throw new SPSO12MSSPSAPIErrorException("Microsoft.SharePoint.Administration.Backup", "SPBackupRestoreConsole", "public static bool Abort(Guid id);");
					}
				}
			}
			catch (SPSO12Exception sPSO12Exception)
			{
				SPSO12Message sPSO12Message = new SPSO12Message(sPSO12Exception);
				SPSO12Log.Error(sPSO12Message, "SPSO12BackupManager.Abort() SPSO12Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message);
				sPSO12CallResultInformation.AddMessage(sPSO12Message);
			}
			catch (Exception exception)
			{
				SPSO12Message sPSO12Message1 = new SPSO12Message(exception, SPSO12MessageSeverity.SPSO12SeverityCritical);
				SPSO12Log.Error(sPSO12Message1, "SPSO12BackupManager.Abort() Exception", new object[0]);
				SPSO12Log.Log(sPSO12Message1);
				sPSO12CallResultInformation.AddMessage(sPSO12Message1);
			}
			SPSO12Log.Verbose("SPSO12BackupManager.Abort() Exited", new object[0]);
			return sPSO12CallResultInformation;
		}
	}
}
