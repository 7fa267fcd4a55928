namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Element and tag names of the farm in-use size XML; readers and writers must use the same
    /// values, so renaming one changes the file format.
    /// </summary>
    internal static class SPSO12FarmInuseSizeInfoXmlDefinition
    {
        #region fields
        
        //This element is the root element for all sharepoint farm inuse size information save in the xml.
        internal static readonly string sharepoint_info = "sharepoint_info";

        //This element is the root element for each farm inuse size information save in the xml.
        internal static readonly string farm = "farm";

        //This element save the farm used size in byte.
        internal static readonly string farm_usedsize = "farm_usedsize";

        //This element save the error message for failing to get the farm info.
        internal static readonly string error_message = "error_message";

        #endregion
    }
}
