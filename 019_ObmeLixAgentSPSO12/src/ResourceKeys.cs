/*
 * Supplies string keys for looking up the resource strings that describe SharePoint object
 * properties such as identity, owners, times, sizes and child counts.
 */
namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Keys of the resource strings used to describe SharePoint objects
    /// </summary>
    public static class ResourceKeys
    {
        /// <summary>
        /// Each value here is spelled exactly as its constant name. Renaming a constant leaves
        /// lookups unchanged, but editing a string changes which resource entry is looked up.
        /// </summary>
        public const string ID                 = "ID";
        public const string Name               = "Name";
        public const string SiteCount          = "SiteCount";
        public const string Owner              = "Owner";
        public const string LoginUser          = "LoginUser";
        public const string TimeCreated        = "TimeCreated";
        public const string DiskUsed           = "DiskUsed";
        public const string LastContentChange  = "LastContentChange";
        public const string LastSecurityChange = "LastSecurityChange";
        public const string ProductVersion     = "ProductVersion";
        public const string TemplateVersion    = "TemplateVersion";
        public const string Author             = "Author";
        public const string FullUrl            = "FullUrl";
        public const string TimeModified       = "TimeModified";
        public const string TimeDeleted        = "TimeDeleted";
        public const string BaseType           = "BaseType";
        public const string UIVersion          = "UIVersion";
        /// <summary>
        /// ItemChildCount, FolderChildCount and FileChildCount are separate keys, so each count is
        /// described by its own resource entry.
        /// </summary>
        public const string ItemChildCount     = "ItemChildCount";
        public const string FolderChildCount   = "FolderChildCount";
        public const string Size               = "Size";
        public const string DiskSizeRequired   = "DiskSizeRequired";
        public const string ServerCount        = "ServerCount";
        public const string ServiceCount       = "ServiceCount";
        public const string DisplayName        = "DisplayName";
        public const string FileChildCount     = "FileChildCount";
    }
}
