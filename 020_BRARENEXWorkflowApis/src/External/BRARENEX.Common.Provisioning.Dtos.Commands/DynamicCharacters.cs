namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    /// <summary>
    /// Kinds of system an operation record names.
    /// </summary>
    public enum DynamicCharacters
    {
        Production,
        QA,
        VM
    }
}
