/*
 * Ends the whole process at once with the given exit code.
 */
using System;

namespace CertifiedVersionEngine.Runtime
{
  public class Shutdown : IShutdown
  {
    public void Exit(int exitCode)
    {
      Environment.Exit(exitCode);
    }
  }
}
