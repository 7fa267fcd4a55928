/*
 * Turns one poll of a SharePoint backup or restore into a completion percentage and a list of
 * progress messages. The static factory builds the object from the previous poll's percentage and
 * runs Calculate. Calculate walks the object tree in depth-first preorder and averages each node's
 * progress. It then compares the console's current phase and item count with the values from the
 * previous poll. Those previous values travel as ref parameters, so the caller must pass the same
 * variables on every poll; each call then emits only messages not yet reported and writes back
 * where it stopped.
 */
using System;
using System.Collections;
using Microsoft.SharePoint.Administration.Backup;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    class SPSO12BackupRestoreStatus : ISPSO12BackupRestoreStatus
    {
        /// <summary>
        /// Average progress over all tree nodes. It starts at the previous poll's value, which is
        /// kept unchanged when the console phase is -1 or lower, and is forced to the Done constant
        /// when the run has completed.
        /// </summary>
        private int m_CompletedPercentage;
        /// <summary>
        /// Holds only the messages created during this one call, so messages are not carried over
        /// from one status object to the next.
        /// </summary>
        private SPSO12MessageList m_StatusUpdatedMessageList;

        /// <summary>
        /// Seeds the percentage from the previous poll so that it survives unchanged when Calculate
        /// skips the tree scan.
        /// </summary>
        internal SPSO12BackupRestoreStatus(
            int lastCompletedPercentage
            )
        {
            SPSO12Log.Verbose("SPSO12BackupRestoreStatus.SPSO12BackupRestoreStatus() Entered");
            m_CompletedPercentage = lastCompletedPercentage;
            m_StatusUpdatedMessageList = new SPSO12MessageList();
            SPSO12Log.Verbose("SPSO12BackupRestoreStatus.SPSO12BackupRestoreStatus() Exited");
        }

        /// <summary>
        /// Use this factory rather than the constructor alone, which leaves the message list empty
        /// and calculates nothing. The three ref arguments are both read and updated, and hold the
        /// resume point between polls. Calculate treats 0 items in NotStarted as the state before
        /// anything was reported.
        /// </summary>
        internal static ISPSO12BackupRestoreStatus
        CreateSPSO12BackupRestoreStatus(
            ArrayList failedspBRObject,
            bool isBackupRestoreCompleted,
            SPBackupRestoreObject spBackupRestoreObject,
            SPBackupRestoreConsoleObject spBackupRestoreConsoleObject,
            ref int lastNumberOfItemsCompleted,
            ref SPBackupRestorePhaseType lastCurrentPhase,
            ref int lastCompletedPercentage
            )
        {
            SPSO12BackupRestoreStatus spso12BackupRestoreStatus =
                new SPSO12BackupRestoreStatus(
                    lastCompletedPercentage);
            spso12BackupRestoreStatus.Calculate(
                failedspBRObject,
                isBackupRestoreCompleted,
                spBackupRestoreObject,
                spBackupRestoreConsoleObject,
                ref lastNumberOfItemsCompleted,
                ref lastCurrentPhase,
                ref lastCompletedPercentage);
            return spso12BackupRestoreStatus;
        }

        /// <summary>
        /// Works in three stages. First it scans the tree for node order, node count and average
        /// progress. Next it emits messages for everything between the last reported (phase, item)
        /// position and the console's current one. Last it adjusts the percentage for completion or
        /// abort and writes it back to lastCompletedPercentage. failedspBRObject is only passed
        /// through to each message.
        /// </summary>
        private void Calculate(
            ArrayList failedspBRObject,
            bool isBackupRestoreCompleted,
            SPBackupRestoreObject spBackupRestoreObject,
            SPBackupRestoreConsoleObject spBackupRestoreConsoleObject,
            ref int lastNumberOfItemsCompleted,
            ref SPBackupRestorePhaseType lastCurrentPhase,
            ref int lastCompletedPercentage
            )
        {
            SPSO12Log.Verbose("SPSO12BackupRestoreStatus.Calculate() Entered");

            // The tree scan and the message stages run only when the console's phase, cast to int,
            // is above -1. Otherwise only the completion and abort adjustment at the end applies.
            if ((int)spBackupRestoreConsoleObject.CurrentPhase > -1)
            {
                //Begin Scan Tree for get nodeCount, calculate totalCompletedPercentage
                int numberOfItemsCompleted = 0;
                // Held as a long so that the sum over many nodes cannot overflow before the
                // division.
                long totalCompletedPercentage = 0;

                Queue traverseQueue = new Queue();
                // Records nodes in visit order. The item message numbered n (1-based) refers to
                // element n-1 of this list, so the console's item counter is matched to nodes by
                // this preorder.
                ArrayList spBRObjectArrayList = new ArrayList();

                //Initialize traverseQueue
                traverseQueue.Enqueue(spBackupRestoreObject);

                // Depth-first preorder: after each node, its children are placed ahead of the
                // nodes still waiting. Example: a root R with children A and B, where A has child
                // A1, is visited as R, A, A1, B.
                while (true)
                {
                    if (traverseQueue.Count == 0)
                    {
                        break;
                    }

                    //Current at which Node
                    SPBackupRestoreObject spBRObjectDequeued =
                        traverseQueue.Dequeue() as SPBackupRestoreObject;

                    spBRObjectArrayList.Add(
                        spBRObjectDequeued);

                    // Counts every node visited, finished or not. It is the divisor for the
                    // average and the item total passed to each message.
                    numberOfItemsCompleted++;

                    int currentNodeCompletedPercentage = 0;

                    // A node in Done counts as the Done constant instead of its reported progress.
                    if (spBRObjectDequeued.CurrentPhase ==
                        SPBackupRestorePhaseType.Done)
                    {
                        SPSO12Log.Verbose("SPSO12BackupRestoreStatus.Calculate() spBRObjectDequeued.FullPath = {0}, spBRObjectDequeued.CurrentPhase = {1}",
                                          spBRObjectDequeued.FullPath, SPBackupRestorePhaseType.Done.ToString());

                        currentNodeCompletedPercentage =
                            SPSO12Defines.SPBackupRestorePhaseTypeDone;
                    }
                    else
                    {
                        currentNodeCompletedPercentage =
                            spBRObjectDequeued.Information.CurrentProgress;
                    }

                    SPSO12Log.Verbose("SPSO12BackupRestoreStatus.Calculate() spBRObjectDequeued.FullPath = {0}, currentNodeCompletedPercentage = {1}",
                                      spBRObjectDequeued.FullPath, currentNodeCompletedPercentage);

                    totalCompletedPercentage +=
                        currentNodeCompletedPercentage;

                    // Rebuilding the queue with children first is what gives preorder. Enqueuing
                    // children onto the existing queue would give breadth-first order and change
                    // which node each item number maps to.
                    Queue newTraverseQueue = new Queue();

                    //First Scan Childs
                    foreach (SPBackupRestoreObject spBRObject in
                             spBRObjectDequeued.Children)
                    {
                        newTraverseQueue.Enqueue(spBRObject);
                    }

                    //Then Scan Sibling
                    foreach (SPBackupRestoreObject spBRObject in
                             traverseQueue)
                    {
                        newTraverseQueue.Enqueue(spBRObject);
                    }

                    //Switch New TraverseQueue
                    traverseQueue = newTraverseQueue;
                }

                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() totalItems = {0}", numberOfItemsCompleted);

                // Integer average, rounded down. Example: three nodes at 50, 20 and 11 give 81 / 3
                // = 27. The root is always enqueued, so the divisor is at least 1.
                m_CompletedPercentage = Convert.ToInt32(
                    totalCompletedPercentage / numberOfItemsCompleted);

                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() totalCompletedPercentage = {0}, totalItems = {1}, m_CompletedPercentage = {2}",
                                totalCompletedPercentage, numberOfItemsCompleted, m_CompletedPercentage);
                //End

                SPBackupRestorePhaseType currentPhase =
                    spBackupRestoreConsoleObject.CurrentPhase;

                int currentNumberOfItemsCompleted =
                    spBackupRestoreConsoleObject.NumberOfItemsCompleted;

                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() currentPhase = {0}", currentPhase);
                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() numberOfItemsCompleted = {0}", currentNumberOfItemsCompleted);
                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() lastNumberOfItemsCompleted = {0}", lastNumberOfItemsCompleted);
                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() lastCurrentPhase = {0}", lastCurrentPhase);

                // When both the phase and the console's item count equal the last reported ones,
                // there is nothing new and the ref position stays as it was.
                if (currentPhase !=
                    lastCurrentPhase ||
                    currentNumberOfItemsCompleted !=
                    lastNumberOfItemsCompleted)
                {
                    SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() Has Messages Need to Update");
                    // Abort is handled on its own. Items are reported under Abort directly, with
                    // no messages for any phases between the last reported one and Abort.
                    if (currentPhase ==
                        SPBackupRestorePhaseType.Abort)
                    {
                        SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() currentPhase = {0}, == SPBackupRestorePhaseType.Abort",
                                        currentPhase);

                        int numberOfItemsCompletedIter = 1;

                        // Abort was already reported last time, so this resumes at the item after
                        // the last reported one, with no new phase message. Example: a last count
                        // of 3 and a console count of 5 reports items 4 and 5.
                        if (lastCurrentPhase == SPBackupRestorePhaseType.Abort)
                        {
                            SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() lastCurrentPhase = {0}, lastCurrentPhase == SPBackupRestorePhaseType.Abort", lastCurrentPhase);
                            numberOfItemsCompletedIter = lastNumberOfItemsCompleted;
                            numberOfItemsCompletedIter++;
                        }
                        else
                        {
                            // On the first entry into Abort, one phase-level message is sent and
                            // items are reported from 1.
                            SPSO12BackupRestoreMessage spso12BRMessage =
                                new SPSO12BackupRestoreMessage(
                                    currentPhase);

                            if (spso12BRMessage.NeedCollected)
                            {
                                m_StatusUpdatedMessageList.AddMessage(
                                    spso12BRMessage);
                            }
                        }

                        // The upper bound is the console's count, which can be below the tree's
                        // node count.
                        while (numberOfItemsCompletedIter <= currentNumberOfItemsCompleted)
                        {
                            SPSO12BackupRestoreMessage spso12BRMessage =
                                new SPSO12BackupRestoreMessage(
                                    currentPhase,
                                    failedspBRObject,
                                    spBRObjectArrayList[numberOfItemsCompletedIter - 1] as SPBackupRestoreObject,
                                    numberOfItemsCompletedIter,
                                    numberOfItemsCompleted);

                            if (spso12BRMessage.NeedCollected)
                            {
                                m_StatusUpdatedMessageList.AddMessage(
                                    spso12BRMessage);
                            }

                            // An item message that could not be updated stops the run. The
                            // completed count is cut to the item before it, so the next poll
                            // starts again at this item. Example: items 4 and 5 pending and item 5
                            // not updated leaves a stored count of 4.
                            if (spso12BRMessage.Updated == false)
                            {
                                currentNumberOfItemsCompleted =
                                    numberOfItemsCompletedIter - 1;

                                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() Revision numberOfItemsCompleted = {0}", currentNumberOfItemsCompleted);

                                break;
                            }

                            numberOfItemsCompletedIter++;
                        }

                        // Saves the resume point into the caller's ref variables.
                        lastNumberOfItemsCompleted =
                            currentNumberOfItemsCompleted;

                        lastCurrentPhase =
                            currentPhase;
                    }
                    else
                    {
                        // Same phase, more items: only the items added since the last poll are
                        // reported, with no phase message, and the stored phase is left as it is.
                        if (lastCurrentPhase ==
                            currentPhase)
                        {
                            SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() lastCurrentPhase = {0}, currentPhase = {1}, lastCurrentPhase == currentPhase",
                                            lastCurrentPhase,
                                            currentPhase);

                            int numberOfItemsCompletedIter =
                                lastNumberOfItemsCompleted;

                            numberOfItemsCompletedIter++;

                            for (; numberOfItemsCompletedIter <= currentNumberOfItemsCompleted; numberOfItemsCompletedIter++)
                            {
                                SPSO12BackupRestoreMessage spso12BRMessage =
                                    new SPSO12BackupRestoreMessage(
                                        currentPhase,
                                        failedspBRObject,
                                        spBRObjectArrayList[numberOfItemsCompletedIter - 1] as SPBackupRestoreObject,
                                        numberOfItemsCompletedIter,
                                        numberOfItemsCompleted);

                                if (spso12BRMessage.NeedCollected)
                                {
                                    m_StatusUpdatedMessageList.AddMessage(
                                        spso12BRMessage);
                                }

                                if (spso12BRMessage.Updated == false)
                                {
                                    currentNumberOfItemsCompleted =
                                        numberOfItemsCompletedIter - 1;

                                    SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() Revision numberOfItemsCompleted = {0}", currentNumberOfItemsCompleted);

                                    break;
                                }
                            }

                            lastNumberOfItemsCompleted =
                                currentNumberOfItemsCompleted;
                        }
                        else
                        {
                            // The phase has changed. This flag turns false as soon as an item
                            // cannot be updated, which skips all later stages so that the stored
                            // position stays at the first unreported item.
                            bool isSPBackupRestorePhaseTypeDoneReady = true;

                            SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() lastCurrentPhase = {0}, currentPhase = {1}, lastCurrentPhase != currentPhase",
                                            lastCurrentPhase,
                                            currentPhase);

                            SPBackupRestorePhaseType currentPhaseIter =
                                lastCurrentPhase;

                            int numberOfItemsCompletedIter =
                                lastNumberOfItemsCompleted;

                            // The initial state of 0 items in NotStarted has nothing left to
                            // finish, so no items are reported for the old phase.
                            if (numberOfItemsCompletedIter == 0 &&
                                currentPhaseIter == SPBackupRestorePhaseType.NotStarted)
                            {
                                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() Skip When (itemIter == 0 && currentPhaseIter == SPBackupRestorePhaseType.NotStarted)");
                                /*Skip it*/
                            }
                            else
                            {
                                numberOfItemsCompletedIter++;

                                // Finishes the previous phase up to the tree's node count rather
                                // than the console's count, because the console has already left
                                // that phase.
                                for (; numberOfItemsCompletedIter <= numberOfItemsCompleted; numberOfItemsCompletedIter++)
                                {
                                    SPSO12BackupRestoreMessage spso12BRMessage =
                                        new SPSO12BackupRestoreMessage(
                                            currentPhaseIter,
                                            failedspBRObject,
                                            spBRObjectArrayList[numberOfItemsCompletedIter - 1] as SPBackupRestoreObject,
                                            numberOfItemsCompletedIter,
                                            numberOfItemsCompleted);

                                    if (spso12BRMessage.NeedCollected)
                                    {
                                        m_StatusUpdatedMessageList.AddMessage(
                                            spso12BRMessage);
                                    }

                                    if (spso12BRMessage.Updated == false)
                                    {
                                        currentNumberOfItemsCompleted =
                                            numberOfItemsCompletedIter - 1;

                                        SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() Revision numberOfItemsCompleted = {0}", currentNumberOfItemsCompleted);

                                        // currentPhaseIter stays at the old phase, so that phase
                                        // is stored as the last phase and the next poll resumes
                                        // inside it.
                                        isSPBackupRestorePhaseTypeDoneReady = false;

                                        break;
                                    }
                                }
                            }

                            if (isSPBackupRestorePhaseTypeDoneReady)
                            {
                                // Steps to the next phase in the enum's declared order. The two
                                // checks below skip the phases that belong to the other operation.
                                currentPhaseIter++;

                                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() currentPhaseIter = {0}",
                                                currentPhaseIter);

                                // For a backup, reaching PreRestore means its own phases are over,
                                // so it jumps to Done.
                                if (spBackupRestoreConsoleObject.IsBackup == true &&
                                    currentPhaseIter == SPBackupRestorePhaseType.PreRestore)
                                {
                                    currentPhaseIter = SPBackupRestorePhaseType.Done;

                                    SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() spBackupRestoreConsoleObject.IsBackup = {0}, Revision currentPhaseIter = {1}",
                                                    spBackupRestoreConsoleObject.IsBackup, currentPhaseIter);
                                }

                                // For a restore, reaching PreBackup jumps to PreRestore so that
                                // the backup phases are not reported.
                                if (spBackupRestoreConsoleObject.IsBackup == false &&
                                    currentPhaseIter == SPBackupRestorePhaseType.PreBackup)
                                {
                                    currentPhaseIter = SPBackupRestorePhaseType.PreRestore;

                                    SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() spBackupRestoreConsoleObject.IsBackup = {0}, Revision currentPhaseIter = {1}",
                                                    spBackupRestoreConsoleObject.IsBackup, currentPhaseIter);
                                }
                            }

                            if (isSPBackupRestorePhaseTypeDoneReady)
                            {
                                // Every phase passed through between the old phase and the
                                // console's phase gets a phase message and a message for every
                                // tree node.
                                while (currentPhaseIter < currentPhase)
                                {
                                    SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() currentPhaseIter = {0}",
                                                    currentPhaseIter);

                                    SPSO12BackupRestoreMessage spso12BRMessage =
                                        new SPSO12BackupRestoreMessage(
                                            currentPhaseIter);

                                    if (spso12BRMessage.NeedCollected)
                                    {
                                        m_StatusUpdatedMessageList.AddMessage(
                                            spso12BRMessage);
                                    }

                                    // Each intermediate phase is reported from its first item.
                                    numberOfItemsCompletedIter = 1;

                                    while (numberOfItemsCompletedIter <= numberOfItemsCompleted)
                                    {
                                        SPSO12BackupRestoreMessage spso12BRMessageIter =
                                            new SPSO12BackupRestoreMessage(
                                                currentPhaseIter,
                                                failedspBRObject,
                                                spBRObjectArrayList[numberOfItemsCompletedIter - 1] as SPBackupRestoreObject,
                                                numberOfItemsCompletedIter,
                                                numberOfItemsCompleted);

                                        if (spso12BRMessageIter.NeedCollected)
                                        {
                                            m_StatusUpdatedMessageList.AddMessage(
                                                spso12BRMessageIter);
                                        }

                                        if (spso12BRMessageIter.Updated == false)
                                        {
                                            currentNumberOfItemsCompleted =
                                                numberOfItemsCompletedIter - 1;

                                            SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() Revision numberOfItemsCompleted = {0}", currentNumberOfItemsCompleted);

                                            isSPBackupRestorePhaseTypeDoneReady = false;

                                            break;
                                        }

                                        numberOfItemsCompletedIter++;
                                    }

                                    // Stops at the phase whose item failed to update.
                                    // currentPhaseIter stays there and is stored as the last
                                    // phase.
                                    if (isSPBackupRestorePhaseTypeDoneReady == false)
                                    {
                                        break;
                                    }

                                    // Uses the same advance and skip rules as before the loop.
                                    currentPhaseIter++;

                                    if (spBackupRestoreConsoleObject.IsBackup == true &&
                                        currentPhaseIter == SPBackupRestorePhaseType.PreRestore)
                                    {
                                        currentPhaseIter = SPBackupRestorePhaseType.Done;

                                        SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() spBackupRestoreConsoleObject.IsBackup = {0}, Revision currentPhaseIter = {1}", spBackupRestoreConsoleObject.IsBackup, currentPhaseIter);
                                    }

                                    if (spBackupRestoreConsoleObject.IsBackup == false &&
                                        currentPhaseIter == SPBackupRestorePhaseType.PreBackup)
                                    {
                                        currentPhaseIter = SPBackupRestorePhaseType.PreRestore;

                                        SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() spBackupRestoreConsoleObject.IsBackup = {0}, Revision currentPhaseIter = {1}",
                                                        spBackupRestoreConsoleObject.IsBackup, currentPhaseIter);
                                    }
                                }
                            }

                            // Once the loop ends, currentPhaseIter is no longer below the
                            // console's phase. It gets a phase message, and items 1 through the
                            // console's count are reported.
                            if (isSPBackupRestorePhaseTypeDoneReady)
                            {
                                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() currentPhaseIter = {0}",
                                                currentPhaseIter);

                                SPSO12BackupRestoreMessage spso12BRMessage =
                                    new SPSO12BackupRestoreMessage(
                                        currentPhaseIter);

                                if (spso12BRMessage.NeedCollected)
                                {
                                    m_StatusUpdatedMessageList.AddMessage(
                                        spso12BRMessage);
                                }

                                numberOfItemsCompletedIter = 1;

                                while (numberOfItemsCompletedIter <=
                                       currentNumberOfItemsCompleted)
                                {
                                    SPSO12BackupRestoreMessage spso12BRMessageIter =
                                        new SPSO12BackupRestoreMessage(
                                            currentPhaseIter,
                                            failedspBRObject,
                                            spBRObjectArrayList[numberOfItemsCompletedIter - 1] as SPBackupRestoreObject,
                                            numberOfItemsCompletedIter,
                                            numberOfItemsCompleted);

                                    if (spso12BRMessageIter.NeedCollected)
                                    {
                                        m_StatusUpdatedMessageList.AddMessage(
                                            spso12BRMessageIter);
                                    }

                                    if (spso12BRMessageIter.Updated == false)
                                    {
                                        currentNumberOfItemsCompleted =
                                            numberOfItemsCompletedIter - 1;

                                        SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() Revision numberOfItemsCompleted = {0}", currentNumberOfItemsCompleted);

                                        break;
                                    }

                                    numberOfItemsCompletedIter++;
                                }
                            }

                            // Stores the resume point. After a failed update, the stored phase is
                            // the one being reported when it failed, and the count is the last
                            // item that succeeded.
                            lastNumberOfItemsCompleted =
                                currentNumberOfItemsCompleted;

                            lastCurrentPhase =
                                currentPhaseIter;
                        }
                    }
                }

                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() lastNumberOfItemsCompleted = {0}, lastCurrentPhase = {1}",
                                lastNumberOfItemsCompleted, lastCurrentPhase);
            }

            // A finished run reports the Done constant, whatever the tree average gave.
            if (isBackupRestoreCompleted == true)
            {
                m_CompletedPercentage =
                    SPSO12Defines.SPBackupRestorePhaseTypeDone;

                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() isBackupRestoreCompleted = {0}, Revision m_CompletedPercentage = {1}",
                                isBackupRestoreCompleted, m_CompletedPercentage);
            }
            else if (spBackupRestoreConsoleObject.CurrentPhase ==
                     SPBackupRestorePhaseType.Abort)
            {
                // When the run is aborted, one is added to the percentage, capped at the Done
                // constant. If the scan ran in this call, the result is the fresh average plus
                // one; otherwise it is the previous poll's value plus one.
                if (m_CompletedPercentage <
                    SPSO12Defines.SPBackupRestorePhaseTypeDone)
                {
                    m_CompletedPercentage++;

                    SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() isBackupRestoreCompleted = {0}, Revision m_CompletedPercentage = {1}",
                                    isBackupRestoreCompleted, m_CompletedPercentage);
                }
            }

            // Hands the final percentage back so that the next poll's constructor can start from
            // it.
            lastCompletedPercentage = m_CompletedPercentage;

            SPSO12Log.Verbose("SPSO12BackupRestoreStatus.Calculate() Exited");
        }

        public int CompletedPercentage
        {
            get { return m_CompletedPercentage; }
        }

        /// <summary>
        /// Returned as the interface type and holds only this call's messages.
        /// </summary>
        public ISPSO12MessageList StatusUpdatedMessageList
        {
            get { return m_StatusUpdatedMessageList; }
        }
    }
}
