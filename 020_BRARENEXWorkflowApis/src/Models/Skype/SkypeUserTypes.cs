namespace BRARENEX.Workflow.Apis.Models.Skype
{
    /// <summary>
    /// Where a Skype user lives: only on the organization's own server, or on both.
    /// </summary>
    public enum SkypeUserTypes
    {
        OnlyInOrgServer = 1,
        MixedServersUser = 2
    }

    public static class SkypeUserTypesExtensions
    {
        public static int ToInt(this SkypeUserTypes type) => (int)type;
    }
}
