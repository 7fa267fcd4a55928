namespace BRARENEX.Workflow.Apis.Mappers
{
    /// <summary>
    /// How new application settings meet the stored ones.
    /// </summary>
    public enum MergeType
    {
        Replace,
        Merge
    }
}
