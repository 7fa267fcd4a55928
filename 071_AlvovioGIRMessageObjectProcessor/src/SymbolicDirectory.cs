/*
 * Static helpers that work on paths given the "\\?\" extended-length prefix, using Win32 calls.
 * CreateDirectory builds each level of a path in turn. GetFiles and GetDirectories enumerate one
 * folder level with FindFirstFile and FindNextFile, closing the handle afterwards. GetFiles can
 * also narrow the result with a loose, wildcard-stripped prefix or suffix filter. Exists only
 * checks whether FindFirstFile finds anything.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Alvovio.GIR.MessageObjectProcessor
{
    public sealed class SymbolicDirectory
    {

        /// <summary>
        /// The private constructor stops instances, so only the static members are used.
        /// </summary>
        private SymbolicDirectory()
        {

        }
  
        /// <summary>
        /// Creates all directorys which is like: "C:\Test\NowCreate\Test"
        /// </summary>
        /// <param name="directory"></param>
        public static void CreateDirectory(string directory)
        {
            // Strips any leading backslashes and question marks, so "\\?\C:\A\B" and "C:\A\B" both
            // become "C:\A\B", which splits into ["C:","A","B"].
            string directoryWithPrefix = directory.TrimStart(new char[] { '\\', '?' });
            string[] subDirectorys = directoryWithPrefix.Split('\\');

            string lastest = String.Format("\\\\?\\{0}", subDirectorys[0]);
            // Starts at 1, so the drive itself is not created. For "C:\A\B" it creates "\\?\C:\A"
            // and then "\\?\C:\A\B"; the results are ignored, so levels that already exist pass
            // through.
            for (int i = 1; i < subDirectorys.Length; i++)
            {
                lastest = lastest + "\\" + subDirectorys[i];
                Win32Manager.CreateDirectory(lastest, IntPtr.Zero);
            }
        }
        /// <summary>
        /// Returns a list of files;  use searchCriteria to filter files  1.* 2.*.* 3.**.iv2i 4.**.* 5.*.iv2i 6. *.* 7.1.* 8.1.iv2i 
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        public static List<string> GetFiles(string root, string searchCriteria)
        {
            List<string> fileList = new List<string>();
            // Root must be at least 3 characters long. A "\\.\" device prefix is swapped, so
            // "\\.\C:\X" becomes "\\?\C:\X"; after that swap, root[1] is '\', and the next check
            // does not add a second prefix.
            if (root[2] == '.')
            {
                root = "\\\\?\\" + root.Substring(4);
            }
            // A drive path such as "C:\Data" becomes "\\?\C:\Data".
            if (root[1] == ':')
            {
                root = "\\\\?\\" + root;
            }
            Win32Manager.WIN32_FIND_DATA data = new Win32Manager.WIN32_FIND_DATA();
            
            // A handle of -1 means nothing was found or the call failed, and the list is returned
            // empty.
            IntPtr handle = Win32Manager.FindFirstFile(root + @"\*", out data);
            if (handle != new IntPtr(-1))
            {
                do
                {
                    // Directories, including "." and "..", are left out.
                    if ((data.dwFileAttributes & FileAttributes.Directory) == 0)
                    {
                        // The returned paths keep the "\\?\" prefix added above.
                        fileList.Add(Path.Combine(root, data.cFileName));
                    }
                } while (Win32Manager.FindNextFile(handle, out data));

                if (!String.IsNullOrEmpty(searchCriteria) && fileList.Count > 0)
                {
                    List<string> filterFileList = new List<string>();

                    // Removing every star turns the pattern into plain prefix or suffix tests. For
                    // example, "*.iv2i" becomes ".iv2i", and "*.*" becomes "." with both parts
                    // empty, which keeps every file.
                    if (searchCriteria.Contains("*"))
                    {
                        searchCriteria = searchCriteria.Replace("*", String.Empty);

                    }

                    string[] patternParts = searchCriteria.Split('.');
                    if (patternParts == null)
                    {
                        return fileList;
                    }
                    // A pattern with no dot, or with more than one dot, keeps only its first part
                    // as the name, with an empty extension; "*" becomes "", which then matches
                    // every file.
                    if (patternParts.Length != 2)
                    {
                        patternParts = new string[] { patternParts[0], String.Empty };
                    }

                    foreach (string fileName in fileList)
                    {
                        string shortName = fileName.Substring(fileName.LastIndexOf(@"\") + 1);
                        // Splits on every dot, so for "a.b.iv2i" the extension compared is "b",
                        // not "iv2i".
                        string[] nameParts = shortName.Split('.');
                        if (nameParts.Length < 2)
                        {
                            nameParts = new string[] { nameParts[0], String.Empty };
                        }
                        // With no name part in the pattern, only the text after the first dot is
                        // tested, by StartsWith or EndsWith.
                        if (String.IsNullOrEmpty(patternParts[0]))
                        {
                            if (nameParts[1].StartsWith(patternParts[1]) || nameParts[1].EndsWith(patternParts[1]))
                            {
                                filterFileList.Add(fileName);
                            }
                        }
                        else if (!String.IsNullOrEmpty(nameParts[0]) && String.IsNullOrEmpty(patternParts[1]))
                        {
                            // With only a name part, for example "1.*" giving "1", a file passes
                            // if its name starts or ends with "1", whatever its extension.
                            if (nameParts[0].StartsWith(patternParts[0]) || nameParts[0].EndsWith(patternParts[0]))
                            {
                                filterFileList.Add(fileName);
                            }
                        }
                        else if (!String.IsNullOrEmpty(nameParts[0]) && !String.IsNullOrEmpty(nameParts[1]))
                        {
                            // Both parts must match here, so a file with no extension is dropped
                            // when the pattern has both parts.
                            if (nameParts[0].StartsWith(patternParts[0]) || nameParts[0].EndsWith(patternParts[0]))
                            {
                                if (nameParts[1].StartsWith(patternParts[1]) || nameParts[1].EndsWith(patternParts[1]))
                                {
                                    filterFileList.Add(fileName);
                                }
                            }
                        }
                    }

                    // The unfiltered list is replaced by the filtered one.
                    fileList.Clear();
                    fileList = filterFileList;
                }
                Win32Manager.FindClose(handle);
            }
            return fileList;
        }

        /// <summary>
        /// Returns a list of files
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        public static List<string> GetFiles(string root)
        {
            // An empty criteria skips filtering and returns every file.
            return GetFiles(root, String.Empty);
        }
        
        /// <summary>
        /// Returns a list of directories
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        public static List<string> GetDirectories(string root)
        {
            // Prefixes the root as GetFiles does and enumerates one level, with no filter.
            List<string> directoryList = new List<string>();
            if (root[2] == '.')
            {
                root = "\\\\?\\" + root.Substring(4);
            }
            if (root[1] == ':')
            {
                root = "\\\\?\\" + root;
            }
            Win32Manager.WIN32_FIND_DATA data = new Win32Manager.WIN32_FIND_DATA();
            IntPtr handle = Win32Manager.FindFirstFile(root + @"\*", out data);
            if (handle != new IntPtr(-1))
            {
                do
                {
                    if ((((int)data.dwFileAttributes) & (int)FileAttributes.Directory) > 0)
                    {
                        // The "." and ".." entries are dropped so that only real subfolders come
                        // back.
                        if (data.cFileName != "." && data.cFileName != "..")
                        {
                            directoryList.Add(Path.Combine(root, data.cFileName));
                        }
                    }
                } while (Win32Manager.FindNextFile(handle, out data));
                Win32Manager.FindClose(handle);
            }
            return directoryList;
        }

        /// <summary>
        /// Uses the path exactly as given, with no prefix added; a wildcard in it is true if any
        /// entry matches, and the find handle is closed at once.
        /// </summary>
        public static bool Exists(string path)
        {
            Win32Manager.WIN32_FIND_DATA data = new Win32Manager.WIN32_FIND_DATA();
            IntPtr handle = Win32Manager.FindFirstFile(path, out data);
            if (handle != new IntPtr(-1))
            {
                Win32Manager.FindClose(handle);
                return true;
            }
            return false;
        }
    }
}
