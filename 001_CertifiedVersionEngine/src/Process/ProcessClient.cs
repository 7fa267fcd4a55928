/*
 * Builds a Process with the given start info but does not start it; the caller has to call Start.
 */
using System.Diagnostics;

namespace CertifiedVersionEngine.Process
{
  public class ProcessClient : IProcessClient
  {
    public System.Diagnostics.Process Setup(ProcessStartInfo processStartInfo)
    {
      return new System.Diagnostics.Process
      {
        StartInfo = processStartInfo
      };
    }
  }
}
