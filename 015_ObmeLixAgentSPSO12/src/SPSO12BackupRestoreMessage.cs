using System;
using System.Collections;

using Microsoft.SharePoint.Administration.Backup;

// Declare module name for using Log Code Number. Cannot remove this line
using SPSO12ModuleValue = ObmeLix.Agent.SPSO12.SPSO12ResourceID;

namespace ObmeLix.Agent.SPSO12
{
    //
    // Message that is a SPBackupRestorePhaseType enumeration, example: SPBackupRestorePhaseType.Transfer
    //
    [Serializable]
    class SPSO12BackupRestoreMessage : SPSO12Message
    {
        // For backup. When OptionCode is BACKUPOPTIONCODE_VERBOSE, current message option processor will collect those messages.
        // TRUE: the message(SPBackupRestoreObject).Information.FailureMessage cannot be found in ArrayList, need to Collect
        // FALSE: the message(SPBackupRestoreObject).Information.FailureMessage can be found in ArrayList, cannot Collect
        bool m_NeedCollected;

        // Indicate whether the Message is updated, i.e,  SetId, SetSeverity, SetContent, SetLocalizedContent were called
        // Initial value: false
        // If not update, message in HashTable cannot be found, will cause exception
        bool m_Updated;

        /// <summary>
        /// A simple progress message carries the phase name as its content. It is always marked
        /// Updated, so the caller can look it up without an error.
        /// </summary>
        internal SPSO12BackupRestoreMessage(SPBackupRestorePhaseType spBackupRestorePhaseType)
            : base(SPSO12MessageId.WorkProgressMessage,
            SPSO12MessageSeverity.Information,
            SPSO12LocalizedMessageCatalog.WorkProgressMessage,
            spBackupRestorePhaseType.ToString())
        {
            SPSO12Log.Verbose("SPSO12BackupRestoreMessage.SPSO12BackupRestoreMessage(SPBackupRestorePhaseType spBackupRestorePhaseType) Entered");
            m_NeedCollected = false;
            m_Updated = false;
            // The false assignment just before this is overwritten, so this constructor always
            // ends with Updated set to true.
            m_Updated = true;
            SPSO12Log.Verbose("SPSO12BackupRestoreMessage.SPSO12BackupRestoreMessage(SPBackupRestorePhaseType spBackupRestorePhaseType) Exited");
        }

        //
        // Consturctor implementation. This constructor will generate message according backup restore status
        //
        //failedspBRObject: store incoming spBackupRestoreObject's failed ones' fullpath, use for debug auto change
        internal SPSO12BackupRestoreMessage(SPBackupRestorePhaseType spBackupRestorePhaseType,
                                            ArrayList failedspBRObject,
                                            SPBackupRestoreObject spBackupRestoreObject,
                                            Int32 currentItemNumber, Int32 totalItems)
        {
            // failedspBRObject is changed in place. A failing object's FullPath is added only
            // once, so the same failure is collected only on its first report.
            SPSO12Log.Verbose("SPSO12BackupRestoreMessage.SPSO12BackupRestoreMessage(SPBackupRestorePhaseType spBackupRestorePhaseType, SPBackupRestoreObject spBackupRestoreObject, Int32 currentItemNumber, Int32 totalItems) Entered");

            m_NeedCollected = false;
            m_Updated = false;

            // If current spBackupRestoreObject's phase is larger than incoming spBackupRestorePhaseType, means this
            // spBackupRestorePhaseType is already finished
            SPBackupRestorePhaseType currentPhase = spBackupRestoreObject.CurrentPhase;
            SPSO12Log.Debug("SPSO12BackupRestoreMessage.SPSO12BackupRestoreMessage() spBackupRestoreObject.FullPath = {0}, spBackupRestoreObjectcurrentPhase = {1}, spBackupRestorePhaseType = {2}",
                            spBackupRestoreObject.FullPath, currentPhase, spBackupRestorePhaseType);

            bool failureReported = false;

            // If this object has failure message
            // SPBackupRestorePhaseType.MakeRemote is -2
            // m_Updated is initial to false
            // If this message is failure, but cannot find in the HashTable(called failedspBRObject), m_NeedCollected
            // should set to true, and this object should be added into HashTable, then use, use for debug auto change
            if (spBackupRestoreObject.Information.IsFailure)
            {
                // A failure is reported in the Initialize phase in every case. In other phases it
                // is reported only when the object has not gone past the given phase, or is in
                // InternalFinalization, and only after InitializeConfiguration or in MakeRemote.
                // MakeRemote has a negative value, so it needs its own checks in both comparisons.
                if (spBackupRestorePhaseType == SPBackupRestorePhaseType.Initialize ||
                    ((currentPhase <= spBackupRestorePhaseType || currentPhase == SPBackupRestorePhaseType.InternalFinalization) &&
                     (currentPhase > SPBackupRestorePhaseType.InitializeConfiguration || currentPhase == SPBackupRestorePhaseType.MakeRemote)))
                {
                    // Cannot be found in message file. have to write manually
                    m_Id = SPSO12MessageId.BackupRestoreObjectFailure;
                    m_Severity = SPSO12MessageSeverity.Warning;
                    SPSO12LocalizedMessage localizedMessage = LocalizedMessageRepository.GetLocalizedMessage(SPSO12LocalizedMessageCatalog.BackupRestoreObjectFailure) as SPSO12LocalizedMessage;
                    // Format arguments in order: item number, total items, full path, failure
                    // message. The catalog text must match this order.
                    m_Content = string.Format(localizedMessage.DebugMessage, currentItemNumber, totalItems, spBackupRestoreObject.FullPath, spBackupRestoreObject.Information.FailureMessage);
                    m_LocalizedContent = string.Format(localizedMessage.LocalizedMessage, currentItemNumber, totalItems, spBackupRestoreObject.FullPath, spBackupRestoreObject.Information.FailureMessage);

                    // The first time a path fails, the message is marked to be collected. Later
                    // calls for the same path leave NeedCollected false, so the same failure is
                    // not collected twice.
                    if (!failedspBRObject.Contains(spBackupRestoreObject.FullPath))
                    {
                        m_NeedCollected = true;
                        failedspBRObject.Add(spBackupRestoreObject.FullPath);
                    }

                    m_Updated = true;
                    failureReported = true;
                }
            }
            // failureReported stops a failure message from being overwritten by the progress
            // message below.
            if (!failureReported && (currentPhase >= spBackupRestorePhaseType || currentPhase == SPBackupRestorePhaseType.MakeRemote))
            {
                // RESTORE SHAREPOINT OBJECT
                if (spBackupRestorePhaseType != SPBackupRestorePhaseType.Initialize)
                {
                    // Cannot be found in message file. have to write manually
                    m_Id = SPSO12MessageId.BackupRestoreObjectPhase;
                    m_Severity = SPSO12MessageSeverity.Information;
                    SPSO12LocalizedMessage localizedMessage = LocalizedMessageRepository.GetLocalizedMessage(SPSO12LocalizedMessageCatalog.BackupRestoreObjectPhase) as SPSO12LocalizedMessage;
                    // Format arguments in order: phase name, item number, total items, full path.
                    m_Content = string.Format(localizedMessage.DebugMessage, spBackupRestorePhaseType.ToString(), currentItemNumber, totalItems, spBackupRestoreObject.FullPath);
                    m_LocalizedContent = string.Format(localizedMessage.LocalizedMessage, spBackupRestorePhaseType.ToString(), currentItemNumber, totalItems, spBackupRestoreObject.FullPath);
                    m_Updated = true;
                }
            }
            SPSO12Log.Debug("SPSO12BackupRestoreMessage.SPSO12BackupRestoreMessage() m_NeedCollected = {0}, m_Updated = {1}", m_NeedCollected, m_Updated);
            SPSO12Log.Verbose("SPSO12BackupRestoreMessage.SPSO12BackupRestoreMessage(SPBackupRestorePhaseType spBackupRestorePhaseType, SPBackupRestoreObject spBackupRestoreObject, Int32 currentItemNumber, Int32 totalItems) Exited");
        }

        internal bool NeedCollected
        {
            get
            {
                return m_NeedCollected;
            }
        }

        internal bool Updated
        {
            get
            {
                return m_Updated;
            }
        }
    }
}
