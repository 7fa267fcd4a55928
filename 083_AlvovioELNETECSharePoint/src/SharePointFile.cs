/*
 * Represents a non-folder SharePoint object and copies its content into a local file by reading it
 * in chunks through the COM Read call.
 */
namespace Alvovio.ELNETEC.SharePoint
{
    using System.IO;
    using Alvovio.ELNETEC.SharePoint.Interop;

    public class SharePointFile : ManagedSharePointObject
    {
        public SharePointFile(SharePointObject sharePointObject) : base(sharePointObject) { }

        public void CopyTo(string destination)
        {
            // A null wrapped object, or one that is not retrievable, returns at once without
            // creating the destination file.
            if (SharePointObject != null && IsRetrievable)
            {
                uint bufferSize = 16384;
                byte[] buffer = new byte[bufferSize];
                Open();
                try
                {
                    using (FileStream destinationFileStream = new FileStream(destination, FileMode.Create))
                    {
                        // Each call asks for at most the previous call's count: 16384 first, and
                        // after a 5000-byte chunk the next request is 5000; a count of 0 ends the
                        // loop.
                        bufferSize = Read(bufferSize, ref buffer[0]);

                        while (bufferSize > 0)
                        {
                            destinationFileStream.Write(buffer, 0, (int)bufferSize);
                            bufferSize = Read(bufferSize, ref buffer[0]);
                        }
                        destinationFileStream.Close();
                    }
                }
                finally
                {
                    Close();
                }
            }
        }
    }
}
