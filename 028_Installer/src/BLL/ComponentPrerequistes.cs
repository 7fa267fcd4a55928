/*
 * Two enums with explicit integer values: prerequisite components (runtimes and database clients)
 * and kinds of installation conflict.
 */
namespace Installer.BLL {
    public enum ComponentPrerequistes {
        /// <summary>
        /// Zero is the default value, so an unassigned field of this type reads as None.
        /// </summary>
        None = 0,
        MicrosoftDotNetFramework471 = 1,
        UniversalCRuntimeBaseDll = 2,
        MicrosoftVisualCRedistributable2017 = 3,
        Oracle32bitClient = 4,
        Oracle64bitClient = 5,
        IBMDB232bitClient = 6,
        IBMDB264bitClient = 7,
    }

    //Valid types of conflict resolution
    public enum ConflictType {
        /// <summary>
        /// Values are explicit, so reordering members leaves their integers unchanged.
        /// </summary>
        None = 0,
        BitnessMissmatch = 1,
        PreviousPerUserInstallation = 2,
        MissingDotNet35SP1Prerequisite = 3,
        MissingDotNet47PlusPrerequisite = 4,
        CurrentPerUserInstallation = 5,
        DiffersOnlyByRevision = 6,
        PreviousPerMachineInstallation = 7,
        PackagebitnessmissmatchOSBitness = 8,
        MutualExclusive = 9,
        MissingVCredistPackage = 10,
        MissingUniversalCRuntimeBaseDll = 11,
    }
}
