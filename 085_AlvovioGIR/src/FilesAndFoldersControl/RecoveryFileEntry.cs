/*
 * A file entry in the recovery tree whose shown name differs from the path it is read from. The
 * display path becomes fullName, while size and dates are read from ActualPath through
 * SymbolicFileInfo on every access. VersionList holds further entries of this type.
 */
using System;
using System.Collections.Generic;
using Alvovio.GIR.UIControl;
using Alvovio.GIR.MessageObjectProcessor;

namespace Alvovio.GIR.FilesAndFoldersControl
{
    public sealed class RecoveryFileEntry : FileEntry
    {
        private string actualPath = string.Empty;
        private List<RecoveryFileEntry> versionList = new List<RecoveryFileEntry>();
        public RecoveryFileEntry(FileEntry parent, string displayPath, string actualPath)
        {
            fullName = displayPath;
            this.parent = parent;
            this.actualPath = actualPath;
        }

        public string ActualPath
        {
            get { return actualPath; }
        }

        public List<RecoveryFileEntry> VersionList
        {
            get { return versionList; }
        }

        #region MetaData

        public override long Size
        {
            get
            {
                try
                {
                    // Any failure reading the file gives a size of 0, whereas the date getters
                    // below do not catch.
                    return new SymbolicFileInfo(ActualPath).Length;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        public override System.DateTime LastModifiedDate
        {
            get
            {
                return new SymbolicFileInfo(ActualPath).LastWriteTime;
            }
            // The setters store into the base fields, but the getters here ignore those fields and
            // read the file.
            set
            {
                this.modifiedDate = value;
            }
        }
        public override System.DateTime CreateDate
        {
            get
            {
                return new SymbolicFileInfo(ActualPath).CreationTime;
            }
            set
            {
                this.createDate = value;
            }
        }
        public override System.DateTime LastAccessedDate
        {
            get
            {
                return new SymbolicFileInfo(ActualPath).LastAccessTime;
            }
            set
            {
                this.accessDate = value;
            }
        }
        #endregion //MetaData

    }
}
