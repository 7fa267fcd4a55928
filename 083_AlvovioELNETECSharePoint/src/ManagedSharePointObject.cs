/*
 * Wraps one COM SharePoint object and exposes its metadata as .NET properties; each property calls
 * through to the COM object on every read, so nothing is cached. Open, Read and Close pass
 * straight through, and SharePointFile.CopyTo calls them in that order to pull out content.
 */
namespace Alvovio.ELNETEC.SharePoint
{
    using System;
    using Alvovio.ELNETEC.SharePoint.Interop;
    public class ManagedSharePointObject
    {
        private SharePointObject mSharePointObject;
        public SharePointObject SharePointObject { get { return mSharePointObject; } }

        public string Name
        {
            get
            {
                // Name() is expected to hold the path as a string array; for { "Sites", "Docs",
                // "a.txt" } this returns "a.txt", while any other shape or an empty array gives an
                // empty string.
                var objArrayOfStrings = this.mSharePointObject.Name() as string[];
                if (objArrayOfStrings != null && objArrayOfStrings.Length > 0)
                {
                    return objArrayOfStrings[objArrayOfStrings.Length - 1];
                }
                return String.Empty;
            }
        }
        public object FolderPathHierarchy { get { return this.mSharePointObject.Name(); } }
        public DateTime ModificationDate { get { return this.mSharePointObject.ModificationTime(); } }
        public long Size { get { return this.mSharePointObject.Size(); } }
        /// <summary>
        /// The COM side reports its flags as unsigned numbers, and any nonzero value counts as
        /// true.
        /// </summary>
        public bool IsFolder { get { if (this.mSharePointObject.IsFolder() > 0) { return true; } return false; } }
        public UInt32 SharePointObjectType { get { return this.mSharePointObject.Type(); } }
        public UInt32 ServerTemplate { get { return this.mSharePointObject.ServerTemplate(); } }
        public bool IsRetrievable { get { if (this.mSharePointObject.IsRetrievable() > 0) { return true; } return false; } }

        public ManagedSharePointObject(SharePointObject sharePointObject)
        {
            mSharePointObject = sharePointObject;
        }

        public void Open()
        {
            this.mSharePointObject.Open();
        }

        public void Close()
        {
            this.mSharePointObject.Close();
        }

        public virtual UInt32 Read(UInt32 size, ref byte buffer)
        {
            return this.mSharePointObject.Read(size, ref buffer);
        }
    }
}
