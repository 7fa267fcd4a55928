/*
 * Builds a browsable tree of drives, directories and files from the selected recovery points of a
 * server node, and searches that tree by file name. GetDrives groups V2i files into drive nodes by
 * mount-point path. GetDirectories and GetFiles mount a node, list its mounted paths through
 * SymbolicDirectory, and merge entries that share the same path below their root, so that one node
 * or entry stands for the copies found in several mounted images. A file whose copies differ in
 * last-modified time gains extra versions. SearchFiles scans a drive's files, then recurses into
 * its directories, collecting files whose lowercased name contains the term and consulting a
 * cancel delegate before each subdirectory.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Alvovio.GIR.MessageObjectProcessor;
using Alvovio.GIR.UIControl;

namespace Alvovio.GIR.FilesAndFoldersControl
{
    public sealed class FilesAndFoldersSearchEngine
    {
        /// <summary>
        /// Reports whether a path is a volume mount point: FindFirstFile reports the reparse tag in
        /// dwReserved0, and the tag must equal IO_REPARSE_TAG_MOUNT_POINT; both branches close the
        /// handle before returning.
        /// </summary>
        public static bool IsMountPoint(string path)
        {
            Win32NativeManager.WIN32_FIND_DATA FindFileData = new Win32NativeManager.WIN32_FIND_DATA();

            IntPtr HFILE = Win32NativeManager.FindFirstFile(path, ref FindFileData);

            // An invalid handle means nothing was found, so there is no handle to close and the
            // result is false.
            if (HFILE != (IntPtr)Win32NativeManager.INVALID_HANDLE_VALUE)
            {
                if (FindFileData.dwReserved0 == Win32NativeManager.IO_REPARSE_TAG_MOUNT_POINT)
                {
                    Win32NativeManager.FindClose(HFILE);
                    return true;
                }
                else
                {
                    Win32NativeManager.FindClose(HFILE);
                }
            }

            return false;
        }

        /// <summary>
        /// Get the drives inside the selected recovery points of a server
        /// </summary>
        /// <param name="rsn">The server node whose recovery points are read</param>
        public static List<RecoveryDriveNode> GetDrives(RecoveryServerNode rsn)
        {
            List<RecoveryDriveNode> lstDrives = new List<RecoveryDriveNode>();

            RecoveryDriveNode driveNode;

            // populate nodes for all selected backup sets on all selected plans
            foreach (RecoveryPoint rp in rsn.NodeRecoveryPointFolder)
            {
                // Recovery points that are not selected contribute no drives.
                if (rp.IsSelected)
                {
                    foreach (V2iFile v2iFile in rp.V2iFileList)
                    {
                        // Only V2i files whose MountPointExist is false contribute their
                        // mount-point paths here.
                        if (v2iFile.MountPointExist == false)
                        {
                            foreach (string mpPath in v2iFile.MountPointPathList)
                            {

                                // Exact, case-sensitive match on the drive node's Text; when two
                                // selected recovery points both list the same path, the second V2i
                                // file joins the first node's V2iFileList instead of creating a
                                // second node.
                                driveNode = lstDrives.Find(
                                    new SearchByName(mpPath).Match);

                                if (driveNode != null)
                                {
                                    driveNode.V2iFileList.Add(v2iFile);
                                }
                                else
                                {
                                    lstDrives.Add(
                                        new RecoveryDriveNode(rsn, v2iFile, mpPath));
                                }
                            }

                        }
                    }
                }
            }

            return lstDrives;
        }

        /// <summary>
        /// Mount's error code is handed back to the caller, but enumeration continues whatever it
        /// is, over every path in MountedPathList; this overload has no try block, so listing or
        /// matching failures reach the caller.
        /// </summary>
        public static List<RecoveryDirectoryNode> GetDirectories(RecoveryDriveNode rdn, out MountError errCode)
        {
            List<RecoveryDirectoryNode> lstRdn = new List<RecoveryDirectoryNode>();

            errCode = rdn.Mount();

            foreach (string mpPath in rdn.MountedPathList)
            {
                List<string> fulldirs = SymbolicDirectory.GetDirectories(mpPath);

                foreach (string dir in fulldirs)
                {
                    // Directories from different mounted images merge when their paths match below
                    // the root (see SearchDirectoryByName), so one node collects every copy in its
                    // DirectoryList.
                    RecoveryDirectoryNode rdnSubDir = lstRdn.Find(
                        new SearchDirectoryByName(dir).Match);

                    if (rdnSubDir != null)
                    {
                        rdnSubDir.DirectoryList.Add(dir);
                    }
                    else
                    {
                        FileAttributes attr = SymbolicFile.GetAttributes(dir);

                        // The first copy seen decides the node type: reparse points that are mount
                        // points become RecoveryMountPointNode, so later listing mounts them,
                        // while other reparse points and plain folders become ordinary directory
                        // nodes.
                        if ((attr & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint)
                        {
                            if (IsMountPoint(dir))
                            {
                                lstRdn.Add(
                                    new RecoveryMountPointNode(rdn, dir));
                            }
                            else
                            {
                                lstRdn.Add(
                                    new RecoveryDirectoryNode(rdn, dir));
                            }

                        }
                        else
                        {
                            lstRdn.Add(
                                new RecoveryDirectoryNode(rdn, dir));
                        }


                    }
                }

            }

            return lstRdn;
        }


        /// <summary>
        /// For a mount-point node, each DirectoryList entry leads to Mount and a listing of the
        /// node's MountedPathList rather than of the entry itself; other nodes list each entry of
        /// DirectoryList directly without mounting.
        /// </summary>
        public static List<RecoveryDirectoryNode> GetDirectories(RecoveryDirectoryNode rdn)
        {
            List<RecoveryDirectoryNode> lstRdn = new List<RecoveryDirectoryNode>();
            // Any exception is written to DebugController and the list built up to that point is
            // returned, so callers may receive a partial result.
            try
            {
                foreach (string fulldir in rdn.DirectoryList)
                {
                    if (rdn is RecoveryMountPointNode)
                    {
                        RecoveryMountPointNode rmp = rdn as RecoveryMountPointNode;
                        rmp.Mount();

                        foreach (string mpPath in rmp.MountedPathList)
                        {
                            List<string> fulldirs = SymbolicDirectory.GetDirectories(mpPath);

                            foreach (string dir in fulldirs)
                            {
                                RecoveryDirectoryNode rdnSubDir = lstRdn.Find(
                              new SearchDirectoryByName(dir).Match);

                                if (rdnSubDir != null)
                                {
                                    rdnSubDir.DirectoryList.Add(dir);
                                }
                                else
                                {
                                    // Subdirectories found under a mount point are parented to the
                                    // mount-point node.
                                    lstRdn.Add(new RecoveryDirectoryNode(rmp, dir));
                                }
                            }

                        }
                    }
                    else
                    {
                        List<string> fulldirs = SymbolicDirectory.GetDirectories(fulldir);

                        foreach (string dir in fulldirs)
                        {
                            RecoveryDirectoryNode rdnSubDir = lstRdn.Find(
                          new SearchDirectoryByName(dir).Match);

                            if (rdnSubDir != null)
                            {
                                rdnSubDir.DirectoryList.Add(dir);
                            }
                            else
                            {
                                lstRdn.Add(new RecoveryDirectoryNode(rdn, dir));
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                DebugController.OutputDebugInfo(ex.ToString());
            }
            return lstRdn;
        }

        /// <summary>
        /// Wraps a drive name so that List.Find can locate an existing drive node.
        /// </summary>
        internal sealed class SearchByName
        {
            private string _filename;

            public SearchByName(string filename)
            {
                _filename = filename;
            }

            /// <summary>
            /// Each read returns a new delegate bound to this instance's stored value.
            /// </summary>
            public Predicate<RecoveryDriveNode> Match
            {
                get { return new Predicate<RecoveryDriveNode>(IsMatch); }
            }

            private bool IsMatch(
                RecoveryDriveNode node)
            {
                // string.Equals is ordinal here, so names differing only in case stay separate
                // drives.
                return (node.Text.Equals(_filename));
            }
        }

        internal class SearchDirectoryByName
        {
            private string _directory;

            public SearchDirectoryByName(string directory)
            {
                _directory = directory;
            }

            public Predicate<RecoveryDirectoryNode> Match
            {
                get { return new Predicate<RecoveryDirectoryNode>(IsMatch); }
            }

            private bool IsMatch(
                RecoveryDirectoryNode node)
            {
                // Strips leading backslash, dot and question-mark characters, which removes device
                // prefixes, then keeps the path from its first backslash; "\\?\M1\Data" and
                // "\\?\M2\Data" both reduce to "\Data" and therefore match.
                string strExtraPart1 = _directory.TrimStart(new char[] { '\\', '.', '?' });
                // If no backslash remains after trimming, IndexOf returns -1 and Substring throws
                // ArgumentOutOfRangeException.
                strExtraPart1 = strExtraPart1.Substring(strExtraPart1.IndexOf('\\'));
                string strExtraPart2 = node.ActualPath.TrimStart(new char[] { '\\', '.', '?' });
                strExtraPart2 = strExtraPart2.Substring(strExtraPart2.IndexOf('\\'));
                return (strExtraPart1.Equals(strExtraPart2));
            }
        }

        internal class SearchDirectoryByFileName
        {
            private string _directory;

            public SearchDirectoryByFileName(string directory)
            {
                _directory = directory;
            }

            public Predicate<RecoveryFileEntry> Match
            {
                get { return new Predicate<RecoveryFileEntry>(IsMatch); }
            }

            private bool IsMatch(
                RecoveryFileEntry node)
            {
                // Applies the same root-stripping comparison to file entries, so the same relative
                // file in different mounted images is treated as one entry.
                string strExtraPart1 = _directory.TrimStart(new char[] { '\\', '.', '?' });
                strExtraPart1 = strExtraPart1.Substring(strExtraPart1.IndexOf('\\'));
                string strExtraPart2 = node.ActualPath.TrimStart(new char[] { '\\', '.', '?' });
                strExtraPart2 = strExtraPart2.Substring(strExtraPart2.IndexOf('\\'));
                return (strExtraPart1.Equals(strExtraPart2));
            }
        }

        /// <summary>
        /// Get files in a drive, can return a larger list for populating file nodes
        /// </summary>
        /// <param name="rdn">A drive in the recovery point</param>
        /// <returns>List of file entries with BackupTimeStampList populated</returns>
        public static List<RecoveryFileEntry> GetFiles(RecoveryDriveNode rdn)
        {
            // Mount's return value is ignored; files are read from every path in MountedPathList.
            List<RecoveryFileEntry> lstFiles = new List<RecoveryFileEntry>();

            // this is basically for selecting files from differential nodes

            rdn.Mount();

            foreach (string mpPath in rdn.MountedPathList)
            {
                List<string> fullfiles = SymbolicDirectory.GetFiles(mpPath);

                foreach (string file in fullfiles)
                {
                    // The displayed path joins the drive's DisplayPath and the bare file name, so
                    // a DisplayPath of "C:" with file "\\?\M1\a.txt" gives "C:\a.txt".
                    string fakePath = rdn.DisplayPath +
                        "\\" + Path.GetFileName(file);

                    RecoveryFileEntry existing = lstFiles.Find(
                        new SearchDirectoryByFileName(file).Match);

                    // The entry is built before deciding whether to keep it, with the earlier
                    // entry (or null) passed in.
                    RecoveryFileEntry rfe = new RecoveryFileEntry(existing, fakePath, file);

                    if (existing == null)
                    {
                        lstFiles.Add(rfe);
                    }
                    else
                    {
                        // A copy becomes a new version only if its modified time differs from the
                        // first entry's and from every version already recorded; copies at t1, t2
                        // and t2 yield the entry at t1 plus one version at t2.
                        if (existing.LastModifiedDate != rfe.LastModifiedDate &&
                            existing.VersionList.Find(
                                new SearchFilesByModTime(rfe.LastModifiedDate).Match) == null)
                        {
                            existing.VersionList.Add(rfe);

                            // Marks the entry NotExpanded once it has gained a version.
                            existing.TreeState = TreeState.NotExpanded;
                        }
                    }
                }
            }

            return lstFiles;
        }

        /// <summary>
        /// Get files in a mount point node
        /// </summary>
        /// <param name="rmpn">A mount point in the recovery drive node</param>
        /// <returns>List of file entries with BackupTimeStampList populated</returns>
        public static List<RecoveryFileEntry> GetFiles(RecoveryMountPointNode rmpn)
        {
            // Same merging as the drive overload, but mounts the mount-point node and builds
            // display paths from its DisplayPath.
            List<RecoveryFileEntry> lstFiles = new List<RecoveryFileEntry>();

            // this is basically for selecting files from differential nodes

            rmpn.Mount();

            foreach (string mpPath in rmpn.MountedPathList)
            {
                List<string> fullfiles = SymbolicDirectory.GetFiles(mpPath);

                foreach (string file in fullfiles)
                {
                    string fakePath = rmpn.DisplayPath +
                        "\\" + Path.GetFileName(file);

                    RecoveryFileEntry existing = lstFiles.Find(
                        new SearchDirectoryByFileName(file).Match);

                    RecoveryFileEntry rfe = new RecoveryFileEntry(existing, fakePath, file);

                    if (existing == null)
                    {
                        lstFiles.Add(rfe);
                    }
                    else
                    {
                        if (existing.LastModifiedDate != rfe.LastModifiedDate &&
                            existing.VersionList.Find(
                                new SearchFilesByModTime(rfe.LastModifiedDate).Match) == null)
                        {
                            existing.VersionList.Add(rfe);

                            existing.TreeState = TreeState.NotExpanded;
                        }
                    }
                }
            }

            return lstFiles;
        }

        /// <summary>
        /// Get files in a directory, returning file entries with BackupTimeStampList populated
        /// </summary>
        /// <param name="rdn">A directory in the recovery point</param>
        /// <returns>List of file entries with BackupTimeStampList populated</returns>
        public static List<RecoveryFileEntry> GetFiles(RecoveryDirectoryNode rdn)
        {
            // Reads each path in DirectoryList directly without mounting; any exception is logged
            // and the files gathered so far are returned.
            List<RecoveryFileEntry> lstFiles = new List<RecoveryFileEntry>();
            try
            {
                foreach (string fulldir in rdn.DirectoryList)
                {
                    List<string> fullfiles = SymbolicDirectory.GetFiles(fulldir);

                    foreach (string file in fullfiles)
                    {
                        string fakePath = rdn.DisplayPath +
                            "\\" + Path.GetFileName(file);

                        RecoveryFileEntry existing = lstFiles.Find(
                            new SearchDirectoryByFileName(file).Match);

                        RecoveryFileEntry rfe = new RecoveryFileEntry(existing, fakePath, file);

                        if (existing == null)
                        {
                            lstFiles.Add(rfe);
                        }
                        else
                        {
                            if (existing.LastModifiedDate != rfe.LastModifiedDate &&
                                existing.VersionList.Find(
                                    new SearchFilesByModTime(rfe.LastModifiedDate).Match) == null)
                            {
                                existing.VersionList.Add(rfe);

                                existing.TreeState = TreeState.NotExpanded;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                DebugController.OutputDebugInfo(ex.ToString());
            }
            return lstFiles;
        }

        /// <summary>
        /// Collects matches from every drive built from the selected recovery points; results
        /// accumulate in the caller's list, and cancellation is only consulted inside each drive's
        /// subdirectory loop, so each drive's top-level files are still scanned.
        /// </summary>
        public static void SearchFiles(
            CheckForCancelDelegate cancelCheck,
            RecoveryServerNode rsn,
            string searchTerm, ref List<RecoveryFileEntry> searchResult)
        {
            List<RecoveryDriveNode> lstRdn = GetDrives(rsn);

            foreach (RecoveryDriveNode rdn in lstRdn)
            {
                SearchFiles(cancelCheck, rdn, searchTerm, ref searchResult);
            }
        }

        public static void SearchFiles(
            CheckForCancelDelegate cancelCheck,
            RecoveryDriveNode rdn,
            string searchTerm, ref List<RecoveryFileEntry> searchResult)
        {

            // GetFiles mounts the drive and GetDirectories below mounts it again.
            List<RecoveryFileEntry> listfile = GetFiles(rdn);

            // first search all files in drive
            foreach (RecoveryFileEntry rfe in listfile)
            {
                // Only the entry name is lowercased, so the term must already be lowercase:
                // "hello" matches "Hello.txt", but "Hello" does not.
                if (rfe.Name.ToLower().Contains(searchTerm))
                {
                    searchResult.Add(rfe);
                }
            }

            MountError errCode;
            // The mount error code is not acted on; a failed mount simply yields whatever the
            // mounted path lists contain.
            List<RecoveryDirectoryNode> dirs = GetDirectories(rdn, out errCode);
            
            // now search all subdirs in drive
            foreach (RecoveryDirectoryNode subdir in dirs)
            {
                // The delegate sees the results so far; returning true stops this level, and
                // because each enclosing level checks again before its next subdirectory, a
                // delegate that keeps returning true ends the whole walk.
                if (cancelCheck != null && cancelCheck(searchResult)) return;

                SearchFiles(cancelCheck, subdir, searchTerm, ref searchResult);
            }
        }

        public static void SearchFiles(
            CheckForCancelDelegate cancelCheck,
            RecoveryDirectoryNode rdn,
            string searchTerm, ref List<RecoveryFileEntry> searchResult)
        {
            // The runtime type test is needed because overload resolution uses the declared type,
            // which would always pick the directory overload and skip mounting.
            List<RecoveryFileEntry> listfile = (rdn is RecoveryMountPointNode)
                ? GetFiles(rdn as RecoveryMountPointNode)
                : GetFiles(rdn);

            // first search all files in current dir
            foreach (RecoveryFileEntry rfe in listfile)
            {
                if (rfe.Name.ToLower().Contains(searchTerm))
                {
                    searchResult.Add(rfe);
                }
            }

            // Recursion depth follows the directory nesting depth.
            List<RecoveryDirectoryNode> dirs = GetDirectories(rdn);

            // now search all subdirs in current dir
            foreach (RecoveryDirectoryNode subdir in dirs)
            {
                if (cancelCheck != null && cancelCheck(searchResult)) return;

                SearchFiles(cancelCheck, subdir, searchTerm, ref searchResult);
            }
        }

        /// <summary>
        /// Predicate used to check whether a file version with a given modified time is already
        /// recorded.
        /// </summary>
        internal class SearchFilesByModTime
        {
            private DateTime _backupTime;

            public SearchFilesByModTime(DateTime dt)
            {
                _backupTime = dt;
            }

            public Predicate<RecoveryFileEntry> Match
            {
                get { return new Predicate<RecoveryFileEntry>(IsMatch); }
            }

            private bool IsMatch(RecoveryFileEntry rfe)
            {
                // DateTime equality compares ticks only, so the times must match exactly, and Kind
                // is not considered.
                return (rfe.LastModifiedDate == _backupTime);
            }
        }
    }
}
