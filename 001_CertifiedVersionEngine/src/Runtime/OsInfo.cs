/*
 * Forwards architecture and platform queries to RuntimeInformation behind IOsInfo, so RuntimeInfo
 * can be given another implementation.
 */
using System.Runtime.InteropServices;

namespace CertifiedVersionEngine.Runtime
{
  public class OsInfo : IOsInfo
  {
    public Architecture OsArchitecture()
    {
      return RuntimeInformation.OSArchitecture;
    }

    public bool IsOsPlatform(OSPlatform osPlatform)
    {
      return RuntimeInformation.IsOSPlatform(osPlatform);
    }
  }
}
