/*
 * A folder listing: each item's name, full path, whether it is a folder, and its size.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class FileFolderPDto
    {
        public string Name { get; set; }
        public string FullPath { get; set; }
        public bool IsFolder { get; set; }
        public long Size { get; set; }
    }

    public class FileFoldersPDto
    {
        public FileFolderPDto[] Items { get; set; }
    }
}
