/*
 * Keeps a persistent log of named objects and their lifecycle flags in one file of back-to-back
 * binary-serialized CacheInformation records. All access is guarded by a named mutex, which other
 * instances and processes opening the same name also wait on. Writers append a record, rewrite the
 * whole file, or overwrite one record's flag in place; readers scan the records from start to end.
 * Init must run first: it recovers a leftover staging file, prunes old entries and starts a timer
 * that repeats the pruning every twelve hours, and DeInit stops that timer. Every public operation
 * that fails reruns the pruning pass after releasing the mutex.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace DalvaVik
{
    internal class CacheService
    {
        /// <summary>
        /// Named, so all instances share one lock; a Mutex is re-entrant for its owning thread,
        /// which lets Init call ReadCacheAndCheckConsistency while already holding it.
        /// </summary>
        Mutex mutex;
        private string cacheFileName;
        /// <summary>
        /// Staging file that ReadCacheAndCheckConsistency fills and then moves over cacheFileName;
        /// Init promotes it when the main file is missing.
        /// </summary>
        private string cacheFileNameTmp;
        private CLogger logger;
        /// <summary>
        /// 12 × 60 × 60 × 1000 = 43,200,000 ms; used both as the maximum entry age in
        /// IsNeedToRetain and as the timer's due time and period.
        /// </summary>
        int cacheRetainTime = 12 * 60 * 60 * 1000; // 12 hrs expressed in milliseconds

        /// <summary>
        /// Created by Init and disposed by DeInit; its callback prunes the cache on a thread-pool
        /// thread every cacheRetainTime ms.
        /// </summary>
        private Timer workerThread;

        // Only types of this library may be read back from the cache file
        private sealed class CacheTypeBinder : SerializationBinder
        {
            /// <summary>
            /// Called by the formatter for each type named in the stream. A type is resolved only
            /// when it is found in the assembly that defines CacheInformation, matched by simple
            /// assembly name ignoring case and version; null names or any other type throw
            /// SerializationException, which the calling scan's catch block handles.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Assembly cacheAssembly = typeof(CacheInformation).Assembly;
                if (assemblyName != null && typeName != null &&
                    String.Compare(new AssemblyName(assemblyName).Name, cacheAssembly.GetName().Name, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    Type type = cacheAssembly.GetType(typeName, false);
                    if (type != null)
                    {
                        return type;
                    }
                }
                throw new SerializationException("Unexpected type in cache file");
            }
        }

        /// <summary>
        /// Uses a fixed file name in the user's temp directory, with the staging file beside it.
        /// </summary>
        public CacheService()
        {
            logger = CLogger.CreateLogger(null);
            mutex = new Mutex(false, "CacheServiceMutex");
            cacheFileName = Path.GetTempPath() + "\\\\CacheData.cac";
            cacheFileNameTmp = Path.GetTempPath() + "\\\\CacheData.cac.tmp";
        }

        /// <summary>
        /// The staging file is the given path plus ".tmp", so cache.bin gives cache.bin.tmp.
        /// </summary>
        public CacheService(string cacheFilePath)
        {
            cacheFileName = cacheFilePath;
            cacheFileNameTmp = cacheFilePath + ".tmp";
            logger = CLogger.CreateLogger(null);
            mutex = new Mutex(false, "CacheServiceMutex");
        }

        ~CacheService()
        {
        }

        /// <summary>
        /// Timer callback; Init passes null as the state, and it is not used.
        /// </summary>
        void WorkerThreadFunction(object arg)
        {
            ReadCacheAndCheckConsistency();
        }

        public void Init()
        {
            try
            {
                mutex.WaitOne();
                // A staging file without a main file is what remains if a consistency pass stopped
                // between deleting the main file and moving the staging file over it, so the
                // staging copy holds the last pruned data.
                if (!File.Exists(cacheFileName) && File.Exists(cacheFileNameTmp))
                {
                    File.Move(cacheFileNameTmp, cacheFileName);
                }
                // Runs while this thread already owns the mutex; the nested WaitOne/ReleaseMutex
                // pair inside succeeds because Mutex ownership is re-entrant.
                ReadCacheAndCheckConsistency();
                // First run after cacheRetainTime and then every cacheRetainTime; with the default
                // value that is every 12 hours.
                workerThread = new Timer(WorkerThreadFunction, null, cacheRetainTime, cacheRetainTime);
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Must follow Init, since workerThread is only assigned there. Dispose(WaitHandle) signals
        /// evt once any callback already running has finished, so after WaitOne no pruning pass can
        /// still be touching the file.
        /// </summary>
        public void DeInit()
        {
            ManualResetEvent evt = new ManualResetEvent(false);
            workerThread.Dispose(evt);
            evt.WaitOne();
        }
      
        /// <summary>
        /// Adds a record at the end without looking for an existing one, so one name can end up
        /// with several records, which readers meet in file order. On failure it logs, releases the
        /// lock, runs the consistency pass and throws CCloudException with WRITECACHEERROR.
        /// </summary>
        public void AppendToCache(string objName, string objId, CACHESERVICE_FLAGS flag)
        {
            FileStream fileStream = null;
            bool bEx = false;
            try
            {
                mutex.WaitOne();
                fileStream = File.Open(cacheFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                CacheInformation cacheObject = new CacheInformation(objName, objId);
                cacheObject.flag = flag;
                // Seeking to the end puts the new record after all existing ones; OpenOrCreate
                // starts an empty file if none exists.
                fileStream.Seek(0, SeekOrigin.End);
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(fileStream, cacheObject);
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog("Problem in AppendToCache", ex);
                bEx = true;
                throw new CCloudException(IRM_ERRORID.WRITECACHEERROR);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                mutex.ReleaseMutex();
                // Runs after ReleaseMutex, so the pass takes the lock itself; the CCloudException
                // thrown in catch resumes propagating once this finally block ends.
                if (bEx)
                {
                    ReadCacheAndCheckConsistency();
                }
            }
        }

        /// <summary>
        /// Reads every record into memory and replaces each one whose name matches objName ignoring
        /// case with the new object. If nothing matched, it adds the new object at the end; it then
        /// deletes the file and writes the list back. Example: records A and B written with name b
        /// give A and the new B, while name C gives A, B, C.
        /// </summary>
        public void WriteToCache(string objName, string objId, CACHESERVICE_FLAGS flag)
        {
            FileStream fileStream = null;
            bool bEx = false;
            try
            {
                mutex.WaitOne();
                fileStream = File.Open(cacheFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                CacheInformation cacheObject = new CacheInformation(objName, objId);
                cacheObject.flag = flag;
                List<CacheInformation> cachedEntries = new List<CacheInformation>();
                CacheInformation tmpCacheObject = null;
                fileStream.Seek(0, SeekOrigin.Begin);

                BinaryFormatter formatter = new BinaryFormatter() { Binder = new CacheTypeBinder() };
                long curPos = 0;
                long fileLen = fileStream.Length;
                bool bUpdateExistingCachedObject = false;
                // Reads records until the stream position equals the length taken before the loop;
                // a truncated last record makes Deserialize throw, which leads to the error path.
                while (curPos != fileLen)
                {
                    tmpCacheObject = (CacheInformation)formatter.Deserialize(fileStream);
                    curPos = fileStream.Position;
                    if (String.Compare(tmpCacheObject.objName, objName, true) == 0)
                    {
                        // Object exists already. We just update the status.
                        // Ideally code should have never been here untill writecache function is called by some one else
                        cachedEntries.Add(cacheObject);
                        bUpdateExistingCachedObject = true;
                    }
                    else
                    {
                        cachedEntries.Add(tmpCacheObject);
                    }
                }
                fileStream.Close();
                // Deleting before reopening means the rewrite starts from an empty file, so no
                // bytes of the old content remain after the new records.
                File.Delete(cacheFileName);

                // An empty file can have had no match, so both cases append the new record.
                if ((fileLen == 0) || (bUpdateExistingCachedObject == false))
                {
                    cachedEntries.Add(cacheObject);
                }

                fileStream = File.Open(cacheFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                fileStream.Seek(0, SeekOrigin.Begin);
                foreach (CacheInformation cachedEntry in cachedEntries)
                {
                    formatter.Serialize(fileStream, cachedEntry);
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog("Problem in WriteToCache", ex);
                bEx = true;
                throw new CCloudException(IRM_ERRORID.WRITECACHEERROR);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                mutex.ReleaseMutex();
                if (bEx)
                {
                    ReadCacheAndCheckConsistency();
                }
            }
        }

        /// <summary>
        /// Scans the whole file in order and looks at every record whose name equals objName
        /// ignoring case. A CREATION_START or DELETION record sets objId and returns -1 at once. A
        /// CREATION_COMPLETE record sets objId and keeps scanning, so a later record for the same
        /// name can still return -1. Returns 0 when the scan ends; with no match objId keeps the
        /// caller's value. Example: records (X, START) then (X, COMPLETE) return -1 at the first.
        /// </summary>
        public int ReadFromCache(string objName, ref string objId)
        {
            FileStream fileStream = null;
            bool bEx = false;
            try
            {
                mutex.WaitOne();
                fileStream = File.Open(cacheFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                CacheInformation cacheObject = null;
                fileStream.Seek(0, SeekOrigin.Begin);

                BinaryFormatter formatter = new BinaryFormatter() { Binder = new CacheTypeBinder() };
                long curPos = 0;
                long fileLen = fileStream.Length;
                while (curPos != fileLen)
                {
                    cacheObject = (CacheInformation)formatter.Deserialize(fileStream);
                    curPos = fileStream.Position;
                    if (String.Compare(cacheObject.objName, objName, true) == 0)
                    {
                        // Object exists
                        if (cacheObject.flag == CACHESERVICE_FLAGS.CREATION_START)
                        {
                            //Still object is under creation
                            objId = cacheObject.objId;
                            // The stream is closed again in finally; a second Close on a stream
                            // has no effect.
                            fileStream.Close();
                            return -1;
                        }
                        else if (cacheObject.flag == CACHESERVICE_FLAGS.CREATION_COMPLETE)
                        {
                            // Object is created  somewhere, so return its object id
                            objId = cacheObject.objId;
                        }
                        else if (cacheObject.flag == CACHESERVICE_FLAGS.DELETION)
                        {
                            // Object is deleted , so conclude no such object
                            objId = cacheObject.objId;
                            fileStream.Close();
                            return -1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog("Error in ReadFromCache", ex);
                bEx = true;
                throw new CCloudException(IRM_ERRORID.READCACHEERROR);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                mutex.ReleaseMutex();
                if (bEx)
                {
                    ReadCacheAndCheckConsistency();
                }
            }
            return 0;
        }

        /// <summary>
        /// Collects the names of direct children of objName, that is records named objName\child
        /// with no further backslash. Completed children go to createdSubObject and deleted ones to
        /// deletedSubObject, and both lists must be non-null; CREATION_START records are skipped.
        /// The lists are only appended to, so a child with both kinds of record appears in both.
        /// Errors are swallowed: the lists keep what was added before the failure, and the
        /// consistency pass runs.
        /// </summary>
        public void ReadSubObjectFromCache(string objName, ref List<string> createdSubObject, ref List<string> deletedSubObject)
        {
            FileStream fileStream = null;
            bool bEx = false;
            try
            {
                mutex.WaitOne();
                fileStream = File.Open(cacheFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                string searchString = objName;
                CacheInformation cacheObject = null;
                fileStream.Seek(0, SeekOrigin.Begin);

                BinaryFormatter formatter = new BinaryFormatter() { Binder = new CacheTypeBinder() };
                long curPos = 0;
                long fileLen = fileStream.Length;
                while (curPos != fileLen)
                {
                    cacheObject = (CacheInformation)formatter.Deserialize(fileStream);
                    curPos = fileStream.Position;
                    // With objName "a\b", record "a\b\c" matches with startPos 4 and has no later
                    // backslash, giving "c"; "a\b\c\d" has a backslash at index 5 and is skipped;
                    // "a\bc" fails the prefix test.
                    if (cacheObject.objName.StartsWith(searchString + "\\", StringComparison.OrdinalIgnoreCase))
                    {
                        int startPos = searchString.Length + 1; // +1 to go past the separator
                        int endPos = cacheObject.objName.IndexOf("\\", startPos);
                        if (endPos < 0)
                        {
                            // we have a match
                            // sub object is end of string
                            endPos = cacheObject.objName.Length;
                            if (cacheObject.flag == CACHESERVICE_FLAGS.CREATION_COMPLETE)
                            {
                                createdSubObject.Add(cacheObject.objName.Substring(startPos, endPos - startPos));
                            }
                            else if (cacheObject.flag == CACHESERVICE_FLAGS.DELETION)
                            {
                                deletedSubObject.Add(cacheObject.objName.Substring(startPos, endPos - startPos));
                            }
                        }
                    }
                }
            }
            catch
            {
                bEx = true;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                mutex.ReleaseMutex();
                if (bEx)
                {
                    ReadCacheAndCheckConsistency();
                }
            }
        }

        /// <summary>
        /// Marks as DELETION every record whose name equals objName ignoring case, or starts with
        /// objName plus a backslash (a case-sensitive test), and returns the objIds it marked.
        /// Records already marked are skipped and left out of the list. Records change in place and
        /// are not removed; pruning drops them only by age.
        /// </summary>
        public List<string> DeleteFromCache(string objName)
        {
            List<string> objectIdList = new List<string>();
            FileStream fileStream = null;
            bool bEx = false;
            try
            {
                mutex.WaitOne();
                fileStream = File.Open(cacheFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                CacheInformation cacheObject = null;
                fileStream.Seek(0, SeekOrigin.Begin);

                BinaryFormatter formatter = new BinaryFormatter() { Binder = new CacheTypeBinder() };
                long curPos = 0;
                long oldPos = 0;
                long fileLen = fileStream.Length;
                while (curPos != fileLen)
                {
                    cacheObject = (CacheInformation)formatter.Deserialize(fileStream);
                    oldPos = curPos;
                    curPos = fileStream.Position;
                    if ((String.Compare(cacheObject.objName, objName, true) == 0) || (cacheObject.objName.StartsWith(objName + "\\")))
                    {
                        // Object exists
                        if (cacheObject.flag == CACHESERVICE_FLAGS.DELETION)
                        {
                            //entry is already marked for deletion; go on with the others
                            continue;
                        }
                        // Rewrites the record over its own bytes from oldPos; this relies on the
                        // re-serialized record being as long as before, since only its flag
                        // differs.
                        fileStream.Seek(oldPos, SeekOrigin.Begin); // seek back to start
                        cacheObject.flag = CACHESERVICE_FLAGS.DELETION;
                        formatter.Serialize(fileStream, cacheObject);
                        objectIdList.Add(cacheObject.objId);
                        // Moves to the start of the next record before the next Deserialize.
                        fileStream.Seek(curPos, SeekOrigin.Begin);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog("Error in DeleteFromCache", ex);
                bEx = true;
                throw new CCloudException(IRM_ERRORID.DELETECACHEERROR);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                mutex.ReleaseMutex();
                if (bEx)
                {
                    ReadCacheAndCheckConsistency();
                }
            }
            return objectIdList;
        }

        /// <summary>
        /// Marks the first record whose objId equals objId (ordinal, case-sensitive) as DELETION
        /// and returns a one-item list holding its name. Returns null if that first record is
        /// already marked, and an empty list if no record has the id; later records with the same
        /// id are never looked at.
        /// </summary>
        public List<string> DeleteFromCacheByObjId(string objId)
        {
            List<string> objectNameList = new List<string>();
            bool bEx = false;
            FileStream fileStream = null;
            try
            {
                mutex.WaitOne();
                fileStream = File.Open(cacheFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                CacheInformation cacheObject = null;
                fileStream.Seek(0, SeekOrigin.Begin);

                BinaryFormatter formatter = new BinaryFormatter() { Binder = new CacheTypeBinder() };
                long curPos = 0;
                long oldPos = 0;
                long fileLen = fileStream.Length;
                while (curPos != fileLen)
                {
                    cacheObject = (CacheInformation)formatter.Deserialize(fileStream);
                    oldPos = curPos;
                    curPos = fileStream.Position;
                    if (cacheObject.objId == objId)
                    {
                        // Object exists
                        if (cacheObject.flag == CACHESERVICE_FLAGS.DELETION)
                        {
                            //object is already marked for deletion
                            fileStream.Close();
                            // The finally block still runs on this return, closing the stream
                            // again and releasing the mutex.
                            return null;
                        }
                        fileStream.Seek(oldPos, SeekOrigin.Begin); // seek back to start
                        cacheObject.flag = CACHESERVICE_FLAGS.DELETION;
                        formatter.Serialize(fileStream, cacheObject);
                        objectNameList.Add(cacheObject.objName);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog("Error in DeleteFromCache", ex);
                bEx = true;
                throw new CCloudException(IRM_ERRORID.DELETECACHEERROR);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                mutex.ReleaseMutex();
                if (bEx)
                {
                    ReadCacheAndCheckConsistency();
                }
            }
            return objectNameList;
        }

        /// <summary>
        /// Compares an entry's stored tick stamp with the current tick count and keeps the entry
        /// while the gap is at most cacheRetainTime. Example: stamp 1,000 at tick 5,000 gives a gap
        /// of 4,000 ms and is kept; stamp 1,000 at tick 43,201,001 gives 43,200,001 and is dropped.
        /// </summary>
        private bool IsNeedToRetain(Int32 insertionTime)
        {
            // Get tick counts since computer start. 
            //This has the potential to wraparound. Wrap around handling has been added.
            int currentTicks = Environment.TickCount & System.Int32.MaxValue;

            // The mask above clears the sign bit, so the negative values TickCount reaches after
            // about 24.9 days of uptime map into 0..Int32.MaxValue.
            int timeDiff = 0;

            // insertion time is absolute time stamp which is taken 

            if (currentTicks > insertionTime)
            {
                timeDiff = currentTicks - insertionTime;
            }
            else // wrap around case 
            {
                // Reached when the current tick is not above the stamp, which is taken to mean the
                // counter wrapped past Int32.MaxValue. Example: stamp 2,147,483,000 and current
                // 500 give 2,147,483,647 − 2,147,482,500 = 1,147 ms, so the entry is kept.
                timeDiff = int.MaxValue - (insertionTime - currentTicks);
            }

            // now check the diff
            if (timeDiff > cacheRetainTime)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Drops entries older than cacheRetainTime by reading the retained ones into memory,
        /// deleting the file and writing them back, all under the mutex. Unlike
        /// ReadCacheAndCheckConsistency, it throws CCloudException with DELETEDCACHEERROR on
        /// failure and uses no staging file.
        /// </summary>
        private void ReadCacheAndMarkForDeleted()
        {
            FileStream fileStream = null;
            try
            {
                mutex.WaitOne();
                CacheInformation cacheObject = null;
                List<CacheInformation> cachedEntries = new List<CacheInformation>();
                fileStream = File.Open(cacheFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                fileStream.Seek(0, SeekOrigin.Begin);

                BinaryFormatter formatter = new BinaryFormatter() { Binder = new CacheTypeBinder() };
                long curPos = 0;
                long fileLen = fileStream.Length;
                while (curPos != fileLen)
                {
                    cacheObject = (CacheInformation)formatter.Deserialize(fileStream);
                    curPos = fileStream.Position;
                    if (IsNeedToRetain(cacheObject.insertionTime))
                    {
                        //Retain this entry. Add to List of valid objects
                        cachedEntries.Add(cacheObject);
                    }
                }
                fileStream.Close();
                File.Delete(cacheFileName);
                fileStream = File.Open(cacheFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                fileStream.Seek(0, SeekOrigin.Begin);
                //Write back all the valid entries

                foreach (CacheInformation cachedEntry in cachedEntries)
                {
                    formatter.Serialize(fileStream, cachedEntry);
                }

            }
            catch (Exception ex)
            {
                logger.WriteErrorLog("Error in ReadCacheAndMarkForDeleted", ex);
                throw new CCloudException(IRM_ERRORID.DELETEDCACHEERROR);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Copies every record still within cacheRetainTime from the main file into a freshly
        /// truncated staging file, then replaces the main file with the staging file in finally. A
        /// read error stops the copy but is only logged, so records before an unreadable one
        /// survive and the rest are dropped. Errors are logged rather than rethrown, which lets the
        /// other methods call this from their finally blocks.
        /// </summary>
        private void ReadCacheAndCheckConsistency()
        {
            FileStream fileStreamTmp = null;
            FileStream fileStreamOrig = null;
            try
            {
                mutex.WaitOne();
                CacheInformation cacheObject = null;
                fileStreamOrig = File.Open(cacheFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                fileStreamOrig.Seek(0, SeekOrigin.Begin);

                BinaryFormatter formatter = new BinaryFormatter() { Binder = new CacheTypeBinder() };
                // FileMode.Create truncates any staging file left from an earlier run.
                fileStreamTmp = File.Open(cacheFileNameTmp, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                fileStreamTmp.Seek(0, SeekOrigin.Begin);

                BinaryFormatter formatterTmp = new BinaryFormatter();

                long curPos = 0;
                long fileLen = fileStreamOrig.Length;
                while (curPos != fileLen)
                {
                    cacheObject = (CacheInformation)formatter.Deserialize(fileStreamOrig);
                    curPos = fileStreamOrig.Position;
                    if (IsNeedToRetain(cacheObject.insertionTime))
                    {
                        //Retain this entry. Add to List of valid objects
                        formatterTmp.Serialize(fileStreamTmp, cacheObject);
                    }
                }
                // Both streams are closed and set to null here, so the file swap in finally works
                // on closed handles and finally skips closing them again.
                fileStreamOrig.Close();
                fileStreamOrig = null;
                fileStreamTmp.Close();
                fileStreamTmp = null;
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog("Error in ReadCacheAndCheckConsistency", ex);
            }
            finally
            {
                if (fileStreamOrig != null)
                {
                    fileStreamOrig.Close();
                }
                if (fileStreamTmp != null)
                {
                    fileStreamTmp.Close();
                }
                try
                {
                    // The staging file exists after any pass that got as far as opening it, even
                    // one that failed mid-copy. If the delete succeeds but the move fails, the
                    // main file is missing, and Init later promotes the staging file.
                    if (File.Exists(cacheFileNameTmp))
                    {
                        File.Delete(cacheFileName);
                        File.Move(cacheFileNameTmp, cacheFileName);
                    }
                }
                catch (Exception ex)
                {
                    logger.WriteErrorLog("Error in ReadCacheAndCheckConsistency", ex);
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
        }
    }
}
