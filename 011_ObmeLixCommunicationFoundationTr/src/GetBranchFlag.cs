namespace ObmeLix.CommunicationFoundation.TransferObject
{
    /// <summary>
    /// Chooses whether group results include no members, only member IDs, or full member objects.
    /// </summary>
    public enum GetBranchFlag
    {
        NoBranchInfo = 0x00000000,
        BranchIDs = 0x00000001, 
        BranchObjects = 0x00000002,

        // Other names the callers use: an alias has the value of the member it names.
        BranchId = BranchIDs,
        GetAll = BranchIDs | BranchObjects,
    }
}
