/*
 * Read-only restore settings in the same order as the CreateSPSO12RestoreOption parameters, except
 * that ObjectId is exposed as a System.Guid while the factory takes a string.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("0633BCE1-6D8D-4a7d-BF17-351CE121B671")]
    public interface ISPSO12RestoreOption
    {
        System.Guid ObjectId { get; }
        String SharedFolderPath { get; }
        SPSO12RestoreMethod RestoreMethod { get; }
        Boolean IsVerbose { get; }
        Int32 UpdateProgress { get; }
        Boolean EntireFarmRestore { get; }
        String FarmAdministratorLoginName { get; }
        String FarmAdministratorPassword { get; }
        Boolean ContinueRestoreIfFailure { get; }
        Boolean ConfigurationOnly { get; }
    }
}
