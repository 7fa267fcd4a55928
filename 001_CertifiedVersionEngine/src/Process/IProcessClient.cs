/*
 * Creates a configured Process from start info; the caller then starts it and waits for it.
 */
using System.Diagnostics;

namespace CertifiedVersionEngine.Process
{
    public interface IProcessClient
    {
        System.Diagnostics.Process Setup(ProcessStartInfo processStartInfo);
    }

}
