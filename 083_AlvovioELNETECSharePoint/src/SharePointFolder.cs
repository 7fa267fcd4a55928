/*
 * Folder counterpart of SharePointFile, created by SharePointManager.GetFolders for objects whose
 * IsFolder value is nonzero.
 */
namespace Alvovio.ELNETEC.SharePoint
{
    using System;
    using Alvovio.GIR.MessageObjectProcessor;
    using Alvovio.ELNETEC.SharePoint.Interop;

    public class SharePointFolder : ManagedSharePointObject
    {
        public SharePointFolder(SharePointObject sharePointObject) : base(sharePointObject) { }

        public void CopyTo(String destination)
        {
            return;
        }
    }
}
