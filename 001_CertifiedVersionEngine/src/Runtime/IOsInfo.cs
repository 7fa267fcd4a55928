/*
 * Queries the host OS architecture and platform behind an interface.
 */
using System.Runtime.InteropServices;

namespace CertifiedVersionEngine.Runtime
{
    public interface IOsInfo
    {
        Architecture OsArchitecture();
        bool IsOsPlatform(OSPlatform osPlatform);
    }
}
