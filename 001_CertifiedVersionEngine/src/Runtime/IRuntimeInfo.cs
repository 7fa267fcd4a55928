/*
 * Exposes the host architecture, as the engine's own enum, and the OS platform.
 */
using CertifiedVersionEngine.DataModel.Enums;
using System.Runtime.InteropServices;

namespace CertifiedVersionEngine.Runtime
{
    public interface IRuntimeInfo
    {
        DataModel.Enums.Architecture OsArchitecture { get; }
        OSPlatform OsPlatform { get; }
    }
}
