namespace BRARENEX.Common.Helpers.Log
{
    /// <summary>
    /// The changes a caller needs a permission for.
    /// </summary>
    public enum ValidationSectionQueryCategorie
    {
        PostHostPanelAccess = 1,
        DeleteHostPanelAccess = 2
    }
}
