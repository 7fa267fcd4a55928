/*
 * Finds the host's architecture and platform once, in the constructor, through IOsInfo, and
 * exposes them as read-only properties. Architecture values are mapped onto the data model's enum
 * members with the same names. Any other architecture, or a platform that is none of the four
 * checked, makes the constructor throw InvalidOperationException.
 */
using System;
using System.Runtime.InteropServices;
using DataModelArchitecture = CertifiedVersionEngine.DataModel.Enums.Architecture;

namespace CertifiedVersionEngine.Runtime
{
  public class RuntimeInfo : IRuntimeInfo
  {
    public DataModelArchitecture OsArchitecture { get; }

    public OSPlatform OsPlatform { get; }

    public RuntimeInfo(IOsInfo osInfo)
    {
      OsArchitecture = GetOsArchitecture(osInfo);
      OsPlatform = GetOsPlatform(osInfo);
    }

    private static DataModelArchitecture GetOsArchitecture(IOsInfo osInfo)
    {
      if (osInfo.OsArchitecture() == Architecture.X86)
        return DataModelArchitecture.X86;
      if (osInfo.OsArchitecture() == Architecture.X64)
        return DataModelArchitecture.X64;
      if (osInfo.OsArchitecture() == Architecture.Arm)
        return DataModelArchitecture.Arm;
      if (osInfo.OsArchitecture() == Architecture.Arm64)
        return DataModelArchitecture.Arm64;

      throw new InvalidOperationException("Unsupported architecture.");
    }

    private static OSPlatform GetOsPlatform(IOsInfo osInfo)
    {
      // Platforms are checked in the order Windows, FreeBSD, Linux, OSX, and the first match wins.
      if (osInfo.IsOsPlatform(OSPlatform.Windows))
        return OSPlatform.Windows;
      if (osInfo.IsOsPlatform(OSPlatform.FreeBSD))
        return OSPlatform.FreeBSD;
      if (osInfo.IsOsPlatform(OSPlatform.Linux))
        return OSPlatform.Linux;
      if (osInfo.IsOsPlatform(OSPlatform.OSX))
        return OSPlatform.OSX;

      throw new InvalidOperationException("Unsupported platform.");
    }
  }
}
