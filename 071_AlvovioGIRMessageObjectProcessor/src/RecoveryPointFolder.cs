/*
 * Gathers backup image files (V2iFile) into RecoveryPoint entries, one entry for each distinct
 * BackupTime, and keeps the list sorted newest first. One Initialize overload wraps an array of
 * image infos and loads each one, asking the password callback when a protected image will not
 * mount. The other overload starts from an Sv2iFile and builds file-name filters from its volume
 * image names. It scans the folder for related image files and reads them through
 * RecoveryPointAccessor. Both overloads feed the private Add, which does the grouping. The default
 * index is -1 until SetDefaultRecoveryPoint is called, so GetDefaultRecoveryPoint needs that call
 * first.
 */
using System;
using System.Collections.Generic;
using Alvovio.GIR.GIRObjects;
using System.Text.RegularExpressions;
using System.IO;
using RPAM;

namespace Alvovio.GIR.MessageObjectProcessor
{
    public class RecoveryPointFolder : List<RecoveryPoint>
    {
        /// <summary>
        /// Matches a recovery point whose BackupTime is exactly equal to the given time; the
        /// DateTime.Now initial value is always replaced by the constructor.
        /// </summary>
        internal sealed class SearchByDate
        {
            private DateTime backupTime = DateTime.Now;
            
            internal SearchByDate(DateTime dt)
            {
                backupTime = dt;
            }

            /// <summary>
            /// Exposes IsMatch as a Predicate so it can be passed straight to List.Find.
            /// </summary>
            internal Predicate<RecoveryPoint> Match
            {
                get
                {
                    return IsMatch;
                }
            }

            private bool IsMatch(RecoveryPoint rp)
            {

                return rp.BackupTime == backupTime;
            }

        }

        /// <summary>
        /// Compares y against x, so Sort puts the latest time first; for example, 10:00 sorts ahead
        /// of 09:00.
        /// </summary>
        internal sealed class SortByDate : IComparer<RecoveryPoint>
        {
            public int Compare(RecoveryPoint x, RecoveryPoint y)
            {
                return y.BackupTime.CompareTo(x.BackupTime);
            }
        }

        public enum ErrorCode : byte
        {
            Success,
            BackupInProgress,
            Cancel
        }

        /// <summary>
        /// Only the array overload of Initialize fills this list, and it holds every wrapped file,
        /// including ones that later failed to load; GetMountList reads only this list.
        /// </summary>
        List<V2iFile> v2iImageInfoList = new List<V2iFile>();

        /// <summary>
        /// Stays -1 until SetDefaultRecoveryPoint runs; indexing the list with -1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        int defaultRecoveryPointIndex = -1;

        /// <summary>
        /// Set to the Name of the first file that loads (array overload) or to the Sv2iFile's
        /// FileName.
        /// </summary>
        string recoveryPointPath = String.Empty;

        public RecoveryPointFolder()
        {

        }

        public RecoveryPoint GetDefaultRecoveryPoint()
        {
            return this[defaultRecoveryPointIndex];
        }

        public int GetDefaultRecoveryPointIndex()
        {
            return defaultRecoveryPointIndex;
        }

        /// <summary>
        /// The index must be within the list; the point at that index is also flagged IsSelected.
        /// </summary>
        public void SetDefaultRecoveryPoint(int index)
        {
            defaultRecoveryPointIndex = index;
            this[defaultRecoveryPointIndex].IsSelected = true;
        }

        /// <summary>
        /// Returns files whose BackupTime equals the given time exactly, in the order they were
        /// wrapped; after only the Sv2iFile overload has run, the result is empty.
        /// </summary>
        public List<V2iFile> GetMountList(DateTime dateTime)
        {
            List<V2iFile> mountList = new List<V2iFile>();
            foreach (V2iFile v2iFile in v2iImageInfoList)
            {
                if (v2iFile.BackupTime == dateTime)
                {
                    mountList.Add(v2iFile);
                }
            }
            return mountList;
        }

        public string GetRecoveryPointPath()
        {
            return recoveryPointPath;
        }

        /// <summary>
        /// Stops at the first file that fails to load and returns BackupInProgress, or Cancel when
        /// a password prompt returns empty or a wrong password; files already grouped stay in the list.
        /// </summary>
        public ErrorCode Initialize(IV2iImageInfo[] recoveryPoints, PasswordCallBackDelegate passwordCallback)
        {

            // The outer catch covers failures while wrapping the infos; any such failure returns
            // BackupInProgress before anything is grouped.
            try
            {
                foreach (IV2iImageInfo info in recoveryPoints)
                {
                    // Every info is wrapped first, so v2iImageInfoList is complete even if loading
                    // stops partway through.
                    v2iImageInfoList.Add(new V2iFile(info));
                }
                foreach (V2iFile v2iFile in v2iImageInfoList)
                {
                    try
                    {
                        v2iFile.Initialize();
                        // Only the first file that loads sets the path; later files leave it
                        // unchanged.
                        if (String.IsNullOrEmpty(recoveryPointPath))
                        {
                            recoveryPointPath = v2iFile.Name;
                        }
                        if (v2iFile.PasswordProtectedImage)
                        {
                            // A protected image that will not mount asks the callback for a
                            // password; an empty answer, or one that does not mount the image,
                            // cancels the whole load.
                            if (!v2iFile.Mount())
                            {
                                // Reached only when a protected image fails to mount without a
                                // password.
                                string password = passwordCallback(v2iFile);
                                if (String.IsNullOrEmpty(password) || !v2iFile.VerifyPassword(password))
                                {
                                    return ErrorCode.Cancel;
                                }
                            }
                        }
                        // The mount is released after the password check; a dismount failure is
                        // only logged, and the file is still grouped.
                        try
                        {
                            if (v2iFile.Mounted)
                            {
                                v2iFile.Dismount();
                            }
                        }
                        catch (Exception ex)
                        {
                            DebugController.OutputDebugInfo(String.Format("Dismount failed: {0}", ex.ToString()));
                        }
                        Add(v2iFile);
                    }
                    catch (Exception ex)
                    {
                        DebugController.OutputDebugInfo(ex.ToString());
                        // Returning here skips the Sort below, so points grouped so far are left
                        // in insertion order.
                        return ErrorCode.BackupInProgress;
                    }
                }
            }
            catch (Exception ex)
            {
                DebugController.OutputDebugInfo(ex.ToString());
                return ErrorCode.BackupInProgress;
            }
            // The list is sorted only when every file loaded.
            Sort(new SortByDate());
            return ErrorCode.Success;
        }

        /// <summary>
        /// Collects candidate files for all volumes before loading any of them. A null image info
        /// returns Cancel with nothing added. Load failures do not stop the loop: they set
        /// BackupInProgress, and the rest are still added and sorted.
        /// </summary>
        public ErrorCode Initialize(Sv2iFile svi, PasswordCallBackDelegate passwordCallback)
        {
            List<V2iFile> V2iFileList = new List<V2iFile>();
            ErrorCode ret = ErrorCode.Success;
            recoveryPointPath = svi.FileName;
            foreach (SystemRecoveryPointSDOInfo source in svi.SdoList)
            {
                foreach (SystemRecoveryPointVolumeInfo volume in source.VolumeList)
                {
                    if (!String.IsNullOrEmpty(volume.ImageFile))
                    {
                        string fileName = Path.GetFileName(volume.ImageFile);
                        string filter = string.Empty;
                        // Drops the last 7 characters and adds a wildcard; for example,
                        // "C_Drive001.v2i" (14 characters) gives "C_Drive*.*". Names shorter than
                        // 7 characters make Substring throw.
                        if (Path.GetExtension(fileName) == ".v2i")
                        {
                            filter = fileName.Substring(0, fileName.Length - 7) + "*.*";
                        }
                        else if (Path.GetExtension(fileName) == ".d2i")
                        {
                            // Without AllowDedupe, a .d2i volume keeps an empty filter.
                            if (RTCController.AllowDedupe)
                            {
                                filter = fileName.Substring(0, fileName.Length - 7) + "*.*";
                            }
                        }
                        else
                        {
                            // Any other extension drops 13 characters; for example,
                            // "C_Drive001_i001.iv2i" (20 characters) keeps "C_Drive" and gives
                            // "C_Drive*.*".
                            filter = fileName.Substring(0, fileName.Length - 13) + "*.*";
                        }
                        string[] increFiles = Directory.GetFiles(svi.DirectoryName, filter);
                        // The pattern is unanchored and its dot matches any character, so names
                        // such as "C_Drive_s1.v2i" match anywhere in the name and are skipped
                        // below.
                        Regex regValid = new Regex(@"\w+_s\d{1,2}.[vd]2i");
                        foreach (string s in increFiles)
                        {
                            string ext = Path.GetExtension(s);
                            string shortFileName = Path.GetFileName(s);
                            // Accepts .v2i and .iv2i files, plus .d2i and .id2i files when
                            // AllowDedupe is set, and only if the name does not match the regex.
                            if (!regValid.IsMatch(shortFileName) && (ext == ".v2i" || ext == ".iv2i" || 
                                (ext == ".d2i" && RTCController.AllowDedupe) || (ext == ".id2i" && RTCController.AllowDedupe)) && ext != ".d3i" )
                            {
                                // A null result returns Cancel at once; files already collected in
                                // V2iFileList are discarded without being grouped.
                                IV2iImageInfo imageInfo = RecoveryPointAccessor.GetImageInfo(s, passwordCallback);
                                if (imageInfo == null)
                                {
                                    return ErrorCode.Cancel;
                                }
                                V2iFileList.Add(new V2iFile(imageInfo));
                            }
                        }
                    }
                }
            }
            foreach (V2iFile v2iFile in V2iFileList)
            {
                try
                {
                    v2iFile.Initialize();
                    Add(v2iFile);
                }
                catch (Exception ex)
                {
                    DebugController.OutputDebugInfo(ex.ToString());
                    // Only records the failure; the loop goes on with the remaining files.
                    ret = ErrorCode.BackupInProgress;
                }
            }
            // Sorting happens even when ret is BackupInProgress.
            Sort(new SortByDate());
            return ret;
        }

        /// <summary>
        /// Adds the file to the existing point with an equal BackupTime. Otherwise it creates a
        /// point named after this file's ComputerName. For example, two files stamped 09:00 share
        /// one point, and a third at 10:00 gets a new one.
        /// </summary>
        private void Add(V2iFile v2iFile)
        {
            RecoveryPoint rp = Find(new SearchByDate(v2iFile.BackupTime).Match);
            if (rp != null)
            {
                rp.V2iFileList.Add(v2iFile);
                return;
            }
            rp = new RecoveryPoint(v2iFile.BackupTime, v2iFile.ComputerName);
            rp.V2iFileList.Add(v2iFile);
            base.Add(rp);
        }
    }
}
