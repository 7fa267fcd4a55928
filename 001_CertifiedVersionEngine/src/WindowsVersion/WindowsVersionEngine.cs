/*
 * Reads the Windows version from the registry, and also supplies fixed workflow choices and a
 * database version object for the version engine interface. LoadOperatingSystemVersion fetches
 * every needed value from the CurrentVersion key in one call. It then reads each field from that
 * dictionary, accepting a value only when it has the expected registry kind. Missing or wrongly
 * typed values become an empty string or 0 rather than errors. Major and minor numbers come from
 * their own DWORD values first and fall back to parsing the CurrentVersion string.
 */
using System;
using Microsoft.Win32;
using Serilog;
using System.Collections.Generic;
using CertifiedVersionEngine.Runtime;
using CertifiedVersionEngine.VersionEngine;
using CertifiedVersionEngine.DataModel;
using CertifiedVersionEngine.DataModel.Enums;
using CertifiedVersionEngine.Client.UsageData;

namespace CertifiedVersionEngine.WindowsVersion
{
  [System.Runtime.Versioning.SupportedOSPlatform("windows")]
  public class WindowsVersionEngine : IVersionEngine
  {
    private readonly IRuntimeInfo _runtimeInfo;
    private readonly IUsageDataService _usageDataService;
    private readonly IWindowsRegistryClient _windowsRegistryClient;

    public WindowsVersionEngine(IRuntimeInfo runtimeInfo,
        IUsageDataService usageDataService,
        IWindowsRegistryClient windowsRegistryClient)
    {
      _runtimeInfo = runtimeInfo;
      _usageDataService = usageDataService;
      _windowsRegistryClient = windowsRegistryClient;
    }

    public CertifiedVersionEngine.DataModel.OperatingSystem LoadOperatingSystemVersion()
    {
      // Throws before any registry access when RuntimeInfo reports a platform other than Windows.
      if (_runtimeInfo.OsPlatform != System.Runtime.InteropServices.OSPlatform.Windows)
        throw new InvalidOperationException("Unsupported platform.");

      var featureId = _usageDataService.FeatureEnterEvent(Feature.DidScanOs);
      var osVersion = new DataModel.Windows {
        Architecture = _runtimeInfo.OsArchitecture
      };

      // One registry read covers all seven names in AllRegistryValueNames, and the returned
      // dictionary is keyed by value name.
      Dictionary<string, WindowsRegistryValue> values =
          _windowsRegistryClient.GetValuesFromSingleKey(
            WindowsVersionEngineSettings.LocalMachineRegistryHive,
            WindowsVersionEngineSettings.WindowsCurrentVersionRegistrySubKey,
            WindowsVersionEngineSettings.AllRegistryValueNames);

      osVersion.BuildNumber = ReadFromStringValue(values, WindowsVersionEngineSettings.RegistryStringValueName.BuildNumber);
      osVersion.InstallationType = ReadFromStringValue(values, WindowsVersionEngineSettings.RegistryStringValueName.InstallationType);
      osVersion.ReleaseId = ReadFromStringValue(values, WindowsVersionEngineSettings.RegistryStringValueName.ReleaseId);
      osVersion.UpdateBuildRevision = ReadFromDWordValue(values, WindowsVersionEngineSettings.RegistryDWordValueName.UpdateBuildRevision);
      osVersion.MajorVersionNumber = GetWindowsMajorVersionNumber(values);
      osVersion.MinorVersionNumber = GetWindowsMinorVersionNumber(values);

      LogWindowsVersion(osVersion);

      _usageDataService.FeatureExitEvent(featureId, Feature.DidScanOs);

      return osVersion;
    }

    /// <summary>
    /// Returns Default without inspecting anything.
    /// </summary>
    public OperatingSystemWorkflow LoadOperatingSystemWorkflow()
    {
      return OperatingSystemWorkflow.Default;
    }

    /// <summary>
    /// Ignores its argument and returns Default.
    /// </summary>
    public DatabaseServerWorkflow LoadDatabaseServerWorkflow(string databaseServerWorkflow)
    {
      return DatabaseServerWorkflow.Default;
    }

    /// <summary>
    /// Only the Default workflow produces an object, and its Version is parsed from the string by
    /// System.Version, so "12.2" gives major 12 and minor 2. A malformed string throws from the
    /// Version constructor, and any other workflow value returns null.
    /// </summary>
    public Database LoadDatabaseServerVersion(DatabaseServerWorkflow databaseServerWorkflow, string version)
    {
      Database rdbms = null;

      switch (databaseServerWorkflow)
      {
        case DatabaseServerWorkflow.Default:
          rdbms = new OracleDatabase();
          ((Oracle) rdbms).Version = new Version(version);
          break;
      }

      return rdbms;
    }

    /// <summary>
    /// Returns 0 when the value is missing, is not a DWORD, or is out of uint range.
    /// </summary>
    private static uint ReadFromDWordValue(IReadOnlyDictionary<string, WindowsRegistryValue> registryValues, string valueName)
    {
      if (!TryGetDWordValue(registryValues, valueName, out var windowsRegistryValue))
        return 0;

      return GetUnsignedIntFromDWordValue(windowsRegistryValue);
    }

    /// <summary>
    /// Returns an empty string when the value is missing or is not a plain String kind.
    /// </summary>
    private static string ReadFromStringValue(IReadOnlyDictionary<string, WindowsRegistryValue> registryValues, string valueName)
    {
      if (!TryGetStringValue(registryValues, valueName, out var windowsRegistryValue))
        return "";

      return windowsRegistryValue.StringValue;
    }

    /// <summary>
    /// Both lookups require the exact kind, so a value stored as ExpandString or QWord counts as
    /// missing.
    /// </summary>
    private static bool TryGetDWordValue(
        IReadOnlyDictionary<string, WindowsRegistryValue> registryValues, string valueName, out WindowsRegistryValue windowsRegistryValue)
    {
      return registryValues.TryGetValue(valueName, out windowsRegistryValue) &&
             windowsRegistryValue.Type == RegistryValueKind.DWord;
    }

    private static bool TryGetStringValue(
        IReadOnlyDictionary<string, WindowsRegistryValue> registryValues, string valueName, out WindowsRegistryValue windowsRegistryValue)
    {
      return registryValues.TryGetValue(valueName, out windowsRegistryValue) &&
             windowsRegistryValue.Type == RegistryValueKind.String;
    }

    /// <summary>
    /// Out-of-range values, such as negative ones, raise OverflowException, which is logged and
    /// mapped to 0.
    /// </summary>
    private static uint GetUnsignedIntFromDWordValue(WindowsRegistryValue windowsRegistryValue)
    {
      try
      {
        return Convert.ToUInt32(windowsRegistryValue.DWordValue);
      }
      catch (OverflowException)
      {
        Log.Debug($"Cannot convert '{windowsRegistryValue.Name}' " +
                  $"value {windowsRegistryValue.DWordValue} to uint.");
      }

      return 0;
    }

    private static void LogWindowsVersion(DataModel.Windows windowsVersion)
    {
      Log.Debug("Detected Windows version info:");
      Log.Debug($"MajorVersionNumber={windowsVersion.MajorVersionNumber}");
      Log.Debug($"MinorVersionNumber={windowsVersion.MinorVersionNumber}");
      Log.Debug($"BuildNumber='{windowsVersion.BuildNumber}'");
      Log.Debug($"ReleaseId='{windowsVersion.ReleaseId}'");
      Log.Debug($"UpdateBuildRevision={windowsVersion.UpdateBuildRevision}");
      Log.Debug($"InstallationType='{windowsVersion.InstallationType}'");
    }

    /// <summary>
    /// Uses CurrentMajorVersionNumber first; otherwise it takes the major part of the
    /// CurrentVersion string, so "6.3" gives 6. A string that Version cannot parse, such as "6"
    /// alone, throws a SystemException subclass, which is logged and leaves 0.
    /// </summary>
    private static uint GetWindowsMajorVersionNumber(
        IReadOnlyDictionary<string, WindowsRegistryValue> registryValues)
    {
      if (TryGetDWordValue(
          registryValues,
          WindowsVersionEngineSettings.RegistryDWordValueName.MajorVersionNumber,
          out var dword))
      {
        return GetUnsignedIntFromDWordValue(dword);
      }

      if (TryGetStringValue(
          registryValues,
          WindowsVersionEngineSettings.RegistryStringValueName.CurrentVersion,
          out var str))
      {
        try
        {
          return Convert.ToUInt32(new Version(str.StringValue).Major);
        }
        catch (SystemException)
        {
          Log.Debug($"Cannot read major version number from '{str.Name}' " +
                    $"value '{str.StringValue}'.");
        }
      }

      return 0;
    }

    /// <summary>
    /// Uses the same fallback as the major number but takes the Version's Minor part, so "6.3"
    /// gives 3.
    /// </summary>
    private static uint GetWindowsMinorVersionNumber(
        IReadOnlyDictionary<string, WindowsRegistryValue> registryValues)
    {
      if (TryGetDWordValue(
          registryValues,
          WindowsVersionEngineSettings.RegistryDWordValueName.MinorVersionNumber,
          out var dword))
      {
        return GetUnsignedIntFromDWordValue(dword);
      }

      if (TryGetStringValue(
          registryValues,
          WindowsVersionEngineSettings.RegistryStringValueName.CurrentVersion,
          out var str))
      {
        try
        {
          return Convert.ToUInt32(new Version(str.StringValue).Minor);
        }
        catch (SystemException)
        {
          Log.Debug($"Cannot read minor version number from '{str.Name}' " +
                    $"value '{str.StringValue}'.");
        }
      }

      return 0;
    }
  }
}
