/*
 * Names the registry location and the values that the Windows version engine reads under
 * HKEY_LOCAL_MACHINE. AllRegistryValueNames gathers all seven names so the engine can fetch them
 * in one call. The nested class that holds a name decides whether the engine reads it as a DWORD
 * or as a string.
 */
using Microsoft.Win32;

namespace CertifiedVersionEngine.WindowsVersion
{
  [System.Runtime.Versioning.SupportedOSPlatform("windows")]
  public static class WindowsVersionEngineSettings
  {
    public static RegistryHive LocalMachineRegistryHive { get; } = RegistryHive.LocalMachine;

    public static string WindowsCurrentVersionRegistrySubKey { get; } =
      @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

    public static string[] AllRegistryValueNames { get; } =
    {
      RegistryDWordValueName.MajorVersionNumber,
      RegistryDWordValueName.MinorVersionNumber,
      RegistryDWordValueName.UpdateBuildRevision,
      RegistryStringValueName.BuildNumber,
      RegistryStringValueName.CurrentVersion,
      RegistryStringValueName.InstallationType,
      RegistryStringValueName.ReleaseId
    };

    public static class RegistryDWordValueName
    {
      public static string MajorVersionNumber { get; } = "CurrentMajorVersionNumber";
      public static string MinorVersionNumber { get; } = "CurrentMinorVersionNumber";
      public static string UpdateBuildRevision { get; } = "UBR";
    }

    public static class RegistryStringValueName
    {
      public static string BuildNumber { get; } = "CurrentBuildNumber";
      /// <summary>
      /// Read only as a fallback, and parsed into major and minor numbers when their DWORD values
      /// are missing.
      /// </summary>
      public static string CurrentVersion { get; } = "CurrentVersion";
      public static string InstallationType { get; } = "InstallationType";
      public static string ReleaseId { get; } = "ReleaseId";
    }
  }
}
