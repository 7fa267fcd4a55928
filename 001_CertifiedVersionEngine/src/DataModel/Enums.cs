namespace CertifiedVersionEngine.DataModel.Enums
{
    /// <summary>
    /// What the caller is asked to do; None (the default) asks nothing.
    /// </summary>
    public enum Action
    {
        None,
        Upgrade,
        MandatoryUpdate
    }

    /// <summary>
    /// How NagCount is counted: over all runs, or afresh for each engine instance.
    /// </summary>
    public enum NagType
    {
        Total,
        OncePerInstance
    }

    public enum LicenseModel
    {
        Perpetual,
        Subscription
    }

    public enum LicenseType
    {
        Trial,
        Commercial
    }

    public enum Architecture
    {
        X86,
        X64,
        Arm,
        Arm64
    }

    /// <summary>
    /// The member name is the workflow name looked up in the OS policy.
    /// </summary>
    public enum OperatingSystemWorkflow
    {
        Default
    }

    /// <summary>
    /// The member name is the workflow name looked up in the database server policy.
    /// </summary>
    public enum DatabaseServerWorkflow
    {
        Default
    }
}
