namespace DalvaVik
{
    /// <summary>
    /// Enumerator for the Service Methods Called by the Provider
    /// </summary>
    internal enum METHOD_NAME : int
    {
        /// <summary>
        /// Identifies which service call is being made, for example when logging or mapping errors;
        /// values are plain sequential numbers, so new entries go after SEARCH_ASSETIDS to keep
        /// existing numbers stable.
        /// </summary>
        GET_USED_SPACED_SIZE = 0x0,
        COMMIT_ASSET = 0x1,
        WRITE_ASSET = 0x2,
        READ_ASSET_OBJECT = 0x3,
        SEARCH_ASSETID = 0x4,
        DELETE_ASSET = 0x5,
        DELETE_ASSET_ARRAY = 0x6,
        SEARCH_ASSET = 0x7,
        WRITE_ASSET_INLINE = 0x8,
        READ_ASSET_CONTENT = 0x9,
        SEARCH_ASSETIDS = 0xA,
    };
}
