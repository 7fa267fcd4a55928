/*
 * Builds the progress snapshot for one poll of a backup or restore run: a completion percentage
 * and the status messages not yet reported in earlier polls. CreateSPSO12BackupRestoreStatus makes
 * an instance seeded with the caller's last percentage and runs Calculate. Calculate walks the
 * object tree in depth-first pre-order and averages each node's progress. It then compares the
 * console object's phase and completed-item count with the caller's last values and emits phase
 * and item messages only for what changed. The caller's state travels in three ref parameters,
 * which Calculate reads and then overwrites, so the same variables must be passed back on every
 * poll.
 */
using System;
using System.Collections;

using Microsoft.SharePoint.Administration.Backup;


namespace ObmeLix.Agent.SPSO12
{
    
    /// <summary>
    /// Each instance is a single poll's result; the carried state lives in the caller's ref
    /// variables, not here.
    /// </summary>
    [Serializable]
    internal class SPSO12BackupRestoreStatus : ISPSO12BackupRestoreStatus
    {
        /// <summary>
        /// Seeded with the caller's last percentage, so a poll whose console phase is not above -1
        /// reports the previous value unchanged.
        /// </summary>
        int m_CompletedPercentage;
        /// <summary>
        /// Filled only by Calculate, and only with messages whose NeedCollected is true; each
        /// instance starts with an empty list, so it never repeats earlier polls' messages.
        /// </summary>
        SPSO12MessageList m_StatusUpdatedMessageList;
        
        internal SPSO12BackupRestoreStatus(int lastCompletedPercentage)
        {
            SPSO12Log.Verbose("SPSO12BackupRestoreStatus.SPSO12BackupRestoreStatus() Entered");

            m_CompletedPercentage = lastCompletedPercentage;
            m_StatusUpdatedMessageList = new SPSO12MessageList();

            SPSO12Log.Verbose("SPSO12BackupRestoreStatus.SPSO12BackupRestoreStatus() Exited");
        }
        
        /// <summary>
        /// The three ref arguments are the caller's progress state, and they are updated in place.
        /// Passing fresh variables each time would make every poll report the whole run again from
        /// item 1. failedspBRObject is handed unchanged to every item message.
        /// </summary>
        internal static ISPSO12BackupRestoreStatus CreateSPSO12BackupRestoreStatus(ArrayList failedspBRObject, Boolean isBackupRestoreCompleted,
            SPBackupRestoreObject spBackupRestoreObject, SPBackupRestoreConsoleObject spBackupRestoreConsoleObject,
            ref int lastNumberOfItemsCompleted, ref SPBackupRestorePhaseType lastCurrentPhase, ref int lastCompletedPercentage)
        {
            SPSO12BackupRestoreStatus spBackupRestoreStatus = new SPSO12BackupRestoreStatus(lastCompletedPercentage);

            spBackupRestoreStatus.Calculate(failedspBRObject, isBackupRestoreCompleted, spBackupRestoreObject, spBackupRestoreConsoleObject,
                ref lastNumberOfItemsCompleted, ref lastCurrentPhase, ref lastCompletedPercentage);
            
            return spBackupRestoreStatus;
        }
        
        private void Calculate(ArrayList failedspBRObject, Boolean isBackupRestoreCompleted,
            SPBackupRestoreObject spBackupRestoreObject, SPBackupRestoreConsoleObject spBackupRestoreConsoleObject,
            ref int lastNumberOfItemsCompleted, ref SPBackupRestorePhaseType lastCurrentPhase, ref int lastCompletedPercentage)
        {
            SPSO12Log.Verbose("SPSO12BackupRestoreStatus.Calculate() Entered");

            // NotStarted is -1 according to the comments below, so for that phase both the tree
            // walk and message generation are skipped, and only the completion flag at the end can
            // change the percentage.
            if ((int)spBackupRestoreConsoleObject.CurrentPhase > -1)
            {
                ArrayList spBRObjectList = new ArrayList();
                Int32 totalItems = 0;
                Int64 totalCompletedPercentage = 0;
                // Walks the tree in depth-first pre-order, because each dequeued node's children
                // go ahead of the nodes still waiting. For a root R with children A and B, where A
                // has child C, the order is R, A, C, B. Item number n in the messages below is
                // spBRObjectList[n - 1], so item numbering depends on this order.
                Queue SPbrQueue = new Queue();

                SPbrQueue.Enqueue(spBackupRestoreObject);
                while (true)
                {
                    if (SPbrQueue.Count == 0)
                    {
                        break;
                    }

                    SPBackupRestoreObject spBRObjectDequeued = SPbrQueue.Dequeue() as SPBackupRestoreObject;
                    spBRObjectList.Add(spBRObjectDequeued);
                    totalItems++;

                    Int32 currentNodeCompletedPercentage = 0;
                    if (spBRObjectDequeued.CurrentPhase == SPBackupRestorePhaseType.Done)
                    {
                        SPSO12Log.Verbose("SPSO12BackupRestoreStatus.Calculate() spBRObjectDequeued.FullPath = {0}, spBRObjectDequeued.CurrentPhase = {1}"
                            , spBRObjectDequeued.FullPath, SPBackupRestorePhaseType.Done.ToString());

                        // A finished node counts as the Done constant instead of its own reported
                        // progress.
                        currentNodeCompletedPercentage = SPSO12Defines.SPBackupRestorePhaseTypeDone;
                    }
                    else
                    {
                        currentNodeCompletedPercentage = spBRObjectDequeued.Information.CurrentProgress;
                    }
                    SPSO12Log.Verbose("SPSO12BackupRestoreStatus.Calculate() spBRObjectDequeued.FullPath = {0}, currentNodeCompletedPercentage = {1}"
                        , spBRObjectDequeued.FullPath, currentNodeCompletedPercentage);
                    totalCompletedPercentage += currentNodeCompletedPercentage;
                    
                    // The replacement queue holds the children first, then the remaining queued
                    // nodes, so a subtree is finished before its later siblings are visited.
                    Queue SPChildren = new Queue();
                    foreach (SPBackupRestoreObject spBackupObj in spBRObjectDequeued.Children)
                    {
                        SPChildren.Enqueue(spBackupObj);
                    }

                    foreach (SPBackupRestoreObject spBackupObj in SPbrQueue)
                    {
                        SPChildren.Enqueue(spBackupObj);
                    }

                    SPbrQueue = SPChildren;
                }
                
                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() totalItems = {0}", totalItems);

                // Integer division truncates: nodes at 100, 50 and 0 give 150 / 3 = 50, and 100,
                // 50 and 51 give 201 / 3 = 67. totalItems is at least 1 because the root is always
                // counted.
                m_CompletedPercentage = Convert.ToInt32(totalCompletedPercentage / totalItems);

                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() totalCompletedPercentage = {0}, totalItems = {1}, m_CompletedPercentage = {2}"
                    , totalCompletedPercentage, totalItems, m_CompletedPercentage);

                SPBackupRestorePhaseType currentPhase = spBackupRestoreConsoleObject.CurrentPhase;
                int numberOfItemsCompleted = spBackupRestoreConsoleObject.NumberOfItemsCompleted;

                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() currentPhase = {0}", currentPhase);
                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() numberOfItemsCompleted = {0}", numberOfItemsCompleted);
                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() lastNumberOfItemsCompleted = {0}", lastNumberOfItemsCompleted);
                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() lastCurrentPhase = {0}", lastCurrentPhase);

                // If neither the phase nor the completed count moved since the last poll, no
                // messages are produced and the ref state is left as it was.
                if (currentPhase != lastCurrentPhase || numberOfItemsCompleted != lastNumberOfItemsCompleted)
                {
                    // Has messages need to update

                    SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() Has Messages Need to Update");

                    if (currentPhase == SPBackupRestorePhaseType.Abort) // 8
                    {
                        SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() currentPhase = {0}, == SPBackupRestorePhaseType.Abort", currentPhase);

                        // On entering Abort, the Abort phase message is emitted once and items are
                        // reported from 1. While staying in Abort, reporting resumes after the
                        // last item already reported.
                        Int32 itemIter = 1;
                        if (lastCurrentPhase == SPBackupRestorePhaseType.Abort)
                        {
                            SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() lastCurrentPhase = {0}, lastCurrentPhase == SPBackupRestorePhaseType.Abort", lastCurrentPhase);

                            itemIter = lastNumberOfItemsCompleted + 1;
                        }
                        else
                        {
                        SPSO12BackupRestoreMessage spMessageItem = new SPSO12BackupRestoreMessage(currentPhase);
                        if (spMessageItem.NeedCollected)
                        {
                            m_StatusUpdatedMessageList.AddMessage(spMessageItem);
                        }
                        }

                        for (; itemIter <= numberOfItemsCompleted; ++itemIter)
                        {
                            SPSO12BackupRestoreMessage spMessageItem = new SPSO12BackupRestoreMessage(currentPhase, failedspBRObject,
                                spBRObjectList[itemIter - 1] as SPBackupRestoreObject, itemIter, totalItems);
                            if (spMessageItem.NeedCollected)
                            {
                                m_StatusUpdatedMessageList.AddMessage(spMessageItem);
                            }
                            // A message that is not Updated stops the run, and the count is cut
                            // back to the items before it. For example, with last = 2 and a
                            // console count of 5, if item 4 is not updated the stored count
                            // becomes 3, so the next poll starts again at item 4.
                            if (spMessageItem.Updated == false)
                            {
                                numberOfItemsCompleted = itemIter - 1;
                                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() Revision numberOfItemsCompleted = {0}", numberOfItemsCompleted);
                                break;
                            }
                        }

                        lastNumberOfItemsCompleted = numberOfItemsCompleted;
                        lastCurrentPhase = currentPhase;
                    }
                    else if (lastCurrentPhase == currentPhase)
                    {
                        SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() lastCurrentPhase = {0}, currentPhase = {1}, lastCurrentPhase == currentPhase",
                            lastCurrentPhase, currentPhase);
                        
                        // Same phase as last time: only the items after the last reported one, up
                        // to the console's count, get messages.
                        for (Int32 itemIter = lastNumberOfItemsCompleted + 1; itemIter <= numberOfItemsCompleted; ++itemIter)
                        {
                            SPSO12BackupRestoreMessage spMessageItem = new SPSO12BackupRestoreMessage(currentPhase, failedspBRObject,
                                spBRObjectList[itemIter - 1] as SPBackupRestoreObject, itemIter, totalItems);
                            if (spMessageItem.NeedCollected)
                            {
                                m_StatusUpdatedMessageList.AddMessage(spMessageItem);
                            }
                            if (spMessageItem.Updated == false)
                            {
                                numberOfItemsCompleted = itemIter - 1;
                                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() Revision numberOfItemsCompleted = {0}", numberOfItemsCompleted);
                                break;
                            }
                        }

                        lastNumberOfItemsCompleted = numberOfItemsCompleted;
                    }
                    else
                    {
                        // The phase changed. The rest of the old phase is finished first, then
                        // every phase between it and the current one is walked in full, and
                        // finally the current phase is reported up to the console's count.
                        // allCompleted turns false at the first message that is not updated, and
                        // everything after that point waits for a later poll.
                        Boolean allCompleted = true;

                        SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() lastCurrentPhase = {0}, currentPhase = {1}, lastCurrentPhase != currentPhase",
                            lastCurrentPhase, currentPhase);
                        
                        SPBackupRestorePhaseType currentPhaseIter = lastCurrentPhase;
                        Int32 itemIter = lastNumberOfItemsCompleted;
                        // Starting from NotStarted with nothing reported, there is no earlier
                        // phase whose items need finishing.
                        if (itemIter == 0 && currentPhaseIter == SPBackupRestorePhaseType.NotStarted) // -1
                        {
                            SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() Skip When (itemIter == 0 && currentPhaseIter == SPBackupRestorePhaseType.NotStarted)");
                        }
                        else
                        {
                            // The old phase is finished for every node in the tree, up to
                            // totalItems, not just up to the console's count.
                            for (++itemIter; itemIter <= totalItems; ++itemIter)
                            {
                                SPSO12BackupRestoreMessage spMessageItem = new SPSO12BackupRestoreMessage(currentPhaseIter, failedspBRObject,
                                    spBRObjectList[itemIter - 1] as SPBackupRestoreObject, itemIter, totalItems);
                                if (spMessageItem.NeedCollected)
                                {
                                    m_StatusUpdatedMessageList.AddMessage(spMessageItem);
                                }
                                if (spMessageItem.Updated == false)
                                {
                                    numberOfItemsCompleted = itemIter - 1;
                                    SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() Revision numberOfItemsCompleted = {0}", numberOfItemsCompleted);
                                    allCompleted = false;
                                    break;
                                }
                            }
                        }

                        if (allCompleted)
                        {
                            // This relies on the phase enum's numeric order. For a backup whose
                            // finished phase is 3, the increment gives 4 (Validating), which
                            // becomes 7 (Cleanup). For a restore whose finished phase is 0, the
                            // increment gives 1 (Dumping), which becomes 4 (Validating).
                            ++currentPhaseIter;

                            SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() currentPhaseIter = {0}", currentPhaseIter);

                            if (spBackupRestoreConsoleObject.IsBackup && currentPhaseIter == SPBackupRestorePhaseType.Validating) // 4
                            {
                                currentPhaseIter = SPBackupRestorePhaseType.Cleanup; // 7
                                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() spBackupRestoreConsoleObject.IsBackup = {0}, Revision currentPhaseIter = {1}"
                                    , spBackupRestoreConsoleObject.IsBackup, currentPhaseIter);
                            }
                            if (!spBackupRestoreConsoleObject.IsBackup && currentPhaseIter == SPBackupRestorePhaseType.Dumping) // 1
                            {
                                currentPhaseIter = SPBackupRestorePhaseType.Validating; // 4
                                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() spBackupRestoreConsoleObject.IsBackup = {0}, Revision currentPhaseIter = {1}"
                                    , spBackupRestoreConsoleObject.IsBackup, currentPhaseIter);
                            }

                            // Each phase strictly between the old and current phase gets its phase
                            // message plus a message for every item. The loop uses the same skip
                            // rules as above, and at the first item that is not updated it stops
                            // on that phase.
                            while (currentPhaseIter < currentPhase)
                            {
                                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() currentPhaseIter = {0}", currentPhaseIter);

                                {
                                SPSO12BackupRestoreMessage spMessagePhase = new SPSO12BackupRestoreMessage(currentPhaseIter);
                                if (spMessagePhase.NeedCollected)
                                {
                                    m_StatusUpdatedMessageList.AddMessage(spMessagePhase);
                                }
                                }

                                for (itemIter = 1; itemIter <= totalItems; ++itemIter)
                                {
                                    SPSO12BackupRestoreMessage spMessageItem = new SPSO12BackupRestoreMessage(currentPhaseIter, failedspBRObject,
                                        spBRObjectList[itemIter - 1] as SPBackupRestoreObject, itemIter, totalItems);
                                    if (spMessageItem.NeedCollected)
                                    {
                                        m_StatusUpdatedMessageList.AddMessage(spMessageItem);
                                    }
                                    if (spMessageItem.Updated == false)
                                    {
                                        numberOfItemsCompleted = itemIter - 1;
                                        SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() Revision numberOfItemsCompleted = {0}", numberOfItemsCompleted);
                                        allCompleted = false;
                                        break;
                                    }
                                }

                                if (allCompleted == false)
                                {
                                    break;
                                }
                                ++currentPhaseIter;
                                if (spBackupRestoreConsoleObject.IsBackup && currentPhaseIter == SPBackupRestorePhaseType.Validating) // 4
                                {
                                    currentPhaseIter = SPBackupRestorePhaseType.Cleanup; // 7
                                    SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() spBackupRestoreConsoleObject.IsBackup = {0}, Revision currentPhaseIter = {1}"
                                        , spBackupRestoreConsoleObject.IsBackup, currentPhaseIter);
                                }
                                if (!spBackupRestoreConsoleObject.IsBackup && currentPhaseIter == SPBackupRestorePhaseType.Dumping) // 1
                                {
                                    currentPhaseIter = SPBackupRestorePhaseType.Validating; // 4
                                    SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() spBackupRestoreConsoleObject.IsBackup = {0}, Revision currentPhaseIter = {1}"
                                        , spBackupRestoreConsoleObject.IsBackup, currentPhaseIter);
                                }
                            }
                        }

                        // Only reached once every earlier phase was fully reported. The current
                        // phase gets its phase message plus items 1 up to the console's completed
                        // count.
                        if (allCompleted)
                        {
                            SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() currentPhaseIter = {0}", currentPhaseIter);

                            {
                            SPSO12BackupRestoreMessage spMessagePhase = new SPSO12BackupRestoreMessage(currentPhaseIter);
                            if (spMessagePhase.NeedCollected)
                            {
                                m_StatusUpdatedMessageList.AddMessage(spMessagePhase);
                            }
                            }

                            for (itemIter = 1; itemIter <= numberOfItemsCompleted; ++itemIter)
                            {
                                SPSO12BackupRestoreMessage spMessageItem = new SPSO12BackupRestoreMessage(currentPhaseIter, failedspBRObject,
                                    spBRObjectList[itemIter - 1] as SPBackupRestoreObject, itemIter, totalItems);
                                if (spMessageItem.NeedCollected)
                                {
                                    m_StatusUpdatedMessageList.AddMessage(spMessageItem);
                                }
                                if (spMessageItem.Updated == false)
                                {
                                    numberOfItemsCompleted = itemIter - 1;
                                    SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() Revision numberOfItemsCompleted = {0}", numberOfItemsCompleted);
                                    break;
                                }
                            }
                        }

                        // Records where reporting actually stopped. This is the current phase when
                        // everything went through, or an earlier phase with a trimmed count if a
                        // message was not updated.
                        lastNumberOfItemsCompleted = numberOfItemsCompleted;
                        lastCurrentPhase = currentPhaseIter;
                    }

                    SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() lastNumberOfItemsCompleted = {0}, lastCurrentPhase = {1}", lastNumberOfItemsCompleted, lastCurrentPhase);
                }
            }

            // A finished run always reports the Done value, whatever the tree average was.
            if (isBackupRestoreCompleted)
            {
                m_CompletedPercentage = SPSO12Defines.SPBackupRestorePhaseTypeDone;

                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() isBackupRestoreCompleted = {0}, Revision m_CompletedPercentage = {1}", isBackupRestoreCompleted, m_CompletedPercentage);
            }
            else if (spBackupRestoreConsoleObject.CurrentPhase == SPBackupRestorePhaseType.Abort
                && m_CompletedPercentage < SPSO12Defines.SPBackupRestorePhaseTypeDone)
            {
                // During Abort the tree average is raised by one, but only while it is below Done.
                // For example, an average of 40 is reported as 41, and a value already at Done
                // stays there.
                m_CompletedPercentage += 1;

                SPSO12Log.Debug("SPSO12BackupRestoreStatus.Calculate() isBackupRestoreCompleted = {0}, Revision m_CompletedPercentage = {1}", isBackupRestoreCompleted, m_CompletedPercentage);
            }

            // Written back so that the next poll's constructor starts from this value.
            lastCompletedPercentage = m_CompletedPercentage;

            SPSO12Log.Verbose("SPSO12BackupRestoreStatus.Calculate() Exited");
        }
        
        public int CompletedPercentage
        {
            get { return m_CompletedPercentage; }
        }

        /// <summary>
        /// Holds only the messages produced by this poll.
        /// </summary>
        public ISPSO12MessageList StatusUpdatedMessageList
        {
            get { return m_StatusUpdatedMessageList; }
        }
    }
}
