/*
 * Opens a SharePoint content database through the COM reader and lists what lies under a path as
 * wrapped folders, files or plain objects. SharePointManager keeps the connection settings and one
 * reader; the first enumeration opens it, and later ones reuse it while SPDBAccessStatus is
 * Opened. The three Get methods are iterators, so the null-path check, the open and the search all
 * run on the first MoveNext rather than at the call. GetFolders and GetSharePointObjects gather
 * every match and close the search before yielding in reverse order, while GetFiles yields as it
 * searches.
 */
namespace Alvovio.ELNETEC.SharePoint
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Alvovio.GIR.MessageObjectProcessor;
    using Alvovio.ELNETEC.SharePoint.Interop;
    #region SPDataBaseAccessStatus
    public enum SPDataBaseAccessStatus : uint
    {
        Opened = 0,
        Closed
    }
    #endregion
    public interface ISharePointManager
    {
        IEnumerable<SharePointFolder> GetFolders(object path);
        IEnumerable<SharePointFile> GetFiles(object path);
        IEnumerable<ManagedSharePointObject> GetSharePointObjects(object path);
    }
    /// <summary>
    /// Cast to int and passed as the reader's last Open argument; the alias names share the three
    /// values 0, 1 and 2.
    /// </summary>
    public enum SharePointVersion : uint
    {
        SP2003 = 0,  //SPS v2  - SharePoint Portal Server 2003
        SP2007,          //SPS v3  - Microsoft Office SharePoint Server 2007
        SP2010,          //SPS v4  - Microsoft SharePoint Server 2010
        // The names the restore parts use.
        SPS2007 = SP2007, MOSS2007 = SP2007, SharePoint2007 = SP2007,
        SPS2010 = SP2010, MOSS2010 = SP2010, SharePoint2010 = SP2010
    }
    #region SharePointManager
    public class SharePointManager : ISharePointManager
    {
        #region Members
        private String mSharePointDatabaseName;
        public String SharePointDatabaseName { get { return mSharePointDatabaseName; } set { mSharePointDatabaseName = value; } }

        private String mSharePointDatabaseMDFFilePath;
        public String SharePointDatabaseFilePath { get { return mSharePointDatabaseMDFFilePath; } set { mSharePointDatabaseMDFFilePath = value; } }

        private String mSharePointMetadataFolder;
        public String SharePointMetadataFolder { get { return mSharePointMetadataFolder; } set { mSharePointMetadataFolder = value; } }

        private String mSharePointMetadataFile;
        public String SharePointMetadataFile { get { return mSharePointMetadataFile; } set { mSharePointMetadataFile = value; } }

        private SharePointVersion mSharePointVersion;
        public SharePointVersion SPVersion { get { return mSharePointVersion; } set { mSharePointVersion = value; } }

        /// <summary>
        /// Starts as Closed so that the first Get opens the database; setting it back to Closed
        /// makes the next Get create and open a new reader with the current settings.
        /// </summary>
        private SPDataBaseAccessStatus mSPDBAccessStatus = SPDataBaseAccessStatus.Closed;
        public SPDataBaseAccessStatus SPDBAccessStatus { get { return mSPDBAccessStatus; } set { mSPDBAccessStatus = value; } }

        /// <summary>
        /// Created by OpenSharePointDatabase and shared by every search the Get methods run.
        /// </summary>
        private SharePointDatabaseReader mSharePointDatabaseReader;
        #endregion

        /// <summary>
        /// Leaves every setting empty, so the four string properties must be set before
        /// enumerating, or the open throws ArgumentException.
        /// </summary>
        public SharePointManager() { }

        public SharePointManager(String sharePointDatabaseName,
                          String sharePointDatabaseFilePath,
                          String sharePointMetadataFolder,
                          String sharePointMetadataFile,
                          SharePointVersion sharePointVersion)
        {
            mSharePointDatabaseName = sharePointDatabaseName;
            mSharePointDatabaseMDFFilePath = sharePointDatabaseFilePath;
            mSharePointMetadataFolder = sharePointMetadataFolder;
            mSharePointMetadataFile = sharePointMetadataFile;
            mSharePointVersion = sharePointVersion;
        }

        private void OpenSharePointDatabase()
        {
            // While the status is Opened this returns at once, so changing the settings afterwards
            // has no effect until the status is set back to Closed.
            if (SPDBAccessStatus == SPDataBaseAccessStatus.Closed)
            {
                // Because it is thrown from inside the iterators, this reaches the caller on the
                // first MoveNext.
                if (String.IsNullOrEmpty(mSharePointDatabaseName) ||
                    String.IsNullOrEmpty(mSharePointDatabaseMDFFilePath) ||
                    String.IsNullOrEmpty(mSharePointMetadataFolder) ||
                    String.IsNullOrEmpty(mSharePointMetadataFile))
                {
                    throw new ArgumentException("Available database information is insufficient to open the data store.");
                }

                // Cleared first so that a failed creation leaves no reader from an earlier open.
                mSharePointDatabaseReader = null;
                try
                {
                    mSharePointDatabaseReader = new SharePointDatabaseReaderClass();
                    if (mSharePointDatabaseReader != null)
                    {
                        mSharePointDatabaseReader.Open(
                                                    mSharePointDatabaseName,
                                                    mSharePointDatabaseMDFFilePath,
                                                    mSharePointMetadataFolder,
                                                    mSharePointMetadataFile,
                                                    (int)mSharePointVersion
                                                    );
                        SPDBAccessStatus = SPDataBaseAccessStatus.Opened;
                    }
                }
                catch (Exception ex)
                {
                    // Failures from creation or Open are only logged and leave the status Closed,
                    // so the Get methods then yield nothing instead of throwing, and the next Get
                    // tries to open again.
                    DebugController.OutputDebugInfo(ex.Message);
                    SPDBAccessStatus = SPDataBaseAccessStatus.Closed;
                }
            }
        }

        /// <summary>
        /// All matches go into a stack on the first MoveNext, so they come out reversed: a search
        /// that finds A, B and C yields C, B and A.
        /// </summary>
        public virtual IEnumerable<SharePointFolder> GetFolders(object path)
        {
            if (path == null)
                throw new ArgumentNullException("path");

            OpenSharePointDatabase();
            Stack<SharePointObject> folders = null;
            if (mSharePointDatabaseReader != null && SPDBAccessStatus == SPDataBaseAccessStatus.Opened)
            {
                folders = new Stack<SharePointObject>();
                try
                {
                    // FindFirstSpsObject both starts the search and returns its first match, so
                    // that match is checked here before the loop takes the rest.
                    SharePointObject folderSPObject = this.mSharePointDatabaseReader.FindFirstSpsObject(ref path, 1);
                    if (folderSPObject != null && folderSPObject.IsFolder() > 0) { folders.Push(folderSPObject); }
                    folderSPObject = null;

                    try
                    {
                        while ((folderSPObject = this.mSharePointDatabaseReader.FindNextSpsObject()) != null)
                        {
                            if (folderSPObject.IsFolder() > 0) { folders.Push(folderSPObject); }
                            folderSPObject = null;
                        }
                    }
                    finally
                    {
                        // Runs before the first yield, so the search is already closed by the time
                        // the caller sees any folder.
                        this.mSharePointDatabaseReader.FindSpsObjectClose();
                    }

                    foreach (var spFolderObject in folders)
                    {
                        SharePointFolder sharepointFolder = new SharePointFolder(spFolderObject);
                        yield return sharepointFolder;
                    }
                }
                finally
                {
                    // Runs when iteration finishes or the enumerator is disposed, and releases the
                    // stack's references.
                    folders.Clear();
                }
            }
        }

        /// <summary>
        /// Unlike the other Get methods, this yields in discovery order while the search is still
        /// open, so FindSpsObjectClose waits until iteration ends or the enumerator is disposed;
        /// another Get on this manager during the loop calls FindFirstSpsObject with this search
        /// still open.
        /// </summary>
        public virtual IEnumerable<SharePointFile> GetFiles(object path)
        {
            if (path == null)
                throw new ArgumentNullException("path");

            OpenSharePointDatabase();
            if (mSharePointDatabaseReader != null && SPDBAccessStatus == SPDataBaseAccessStatus.Opened)
            {
                SharePointObject fileSPObject = this.mSharePointDatabaseReader.FindFirstSpsObject(ref path, 1);
                try
                {
                    // IsFolder is unsigned, so <= 0 means exactly 0, which marks a file.
                    if (fileSPObject != null && fileSPObject.IsFolder() <= 0)
                    {
                        yield return new SharePointFile(fileSPObject);
                    }
                    fileSPObject = null;

                    while ((fileSPObject = this.mSharePointDatabaseReader.FindNextSpsObject()) != null)
                    {
                        if (fileSPObject.IsFolder() <= 0)
                        {
                            yield return new SharePointFile(fileSPObject);
                        }
                        fileSPObject = null;
                    }
                }
                finally
                {
                    this.mSharePointDatabaseReader.FindSpsObjectClose();
                }
            }
        }

        /// <summary>
        /// Keeps every match regardless of type, wrapped as the base class, and like GetFolders
        /// returns them in reverse order of discovery after the search is closed.
        /// </summary>
        public virtual IEnumerable<ManagedSharePointObject> GetSharePointObjects(object path)
        {
            if (path == null)
                throw new ArgumentNullException("path");

            OpenSharePointDatabase();
            Stack<SharePointObject> sharePointObjects = null;
            if (mSharePointDatabaseReader != null && SPDBAccessStatus == SPDataBaseAccessStatus.Opened)
            {
                sharePointObjects = new Stack<SharePointObject>();
                try
                {
                    SharePointObject spObject = this.mSharePointDatabaseReader.FindFirstSpsObject(ref path, 1);
                    if (spObject != null) { sharePointObjects.Push(spObject); }
                    spObject = null;

                    try
                    {
                        while ((spObject = this.mSharePointDatabaseReader.FindNextSpsObject()) != null)
                        {
                            sharePointObjects.Push(spObject);
                            spObject = null;
                        }
                    }
                    finally
                    {
                        this.mSharePointDatabaseReader.FindSpsObjectClose();
                    }

                    foreach (var collectedSPObject in sharePointObjects)
                    {
                        ManagedSharePointObject managedSharePointObject = new ManagedSharePointObject(collectedSPObject);
                        yield return managedSharePointObject;
                    }
                }
                finally
                {
                    sharePointObjects.Clear();
                }
            }
        }
    }
    #endregion
}
