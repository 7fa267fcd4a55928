/*
 * Runs as a hosted background service that keeps the engine alive only while its triggering
 * application runs. It takes the engine mutex and writes a config file, named after the mutex id,
 * that holds the web server port and certificate thumbprint. It then polls every three seconds.
 * When the triggering app's mutex is gone and no debugger is attached, it deletes the config file,
 * releases the mutex and exits the process with code 0.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using CertifiedVersionEngine.Configuration;
using CertifiedVersionEngine.FileSystem;
using CertifiedVersionEngine.Models;
using CertifiedVersionEngine.Mutex;
using Microsoft.Extensions.Hosting;
using Serilog;

namespace CertifiedVersionEngine.Runtime
{
// ReSharper disable once ClassNeverInstantiated.Global
  public class Watchdog : BackgroundService
  {
    private readonly IFileSystemClient _fileSystemClient;
    private readonly IMutexHandler _mutexHandler;
    private readonly IShutdown _shutdown;
    private readonly RuntimeConfiguration _runtimeConfiguration;
    private readonly string _runtimeConfigFilePath;
    private readonly WebServerConfiguration _webServerConfiguration;

    public Watchdog(
        IFileSystemClient fileSystemClient,
        IMutexHandler mutexHandler,
        IShutdown shutdown,
        InitializeData initializeData,
        RuntimeConfiguration runtimeConfiguration,
        WebServerConfiguration webServerConfiguration)
    {
      _fileSystemClient = fileSystemClient;
      _runtimeConfigFilePath = System.IO.Path.Combine(initializeData.UserFilesPath, runtimeConfiguration.EngineMutexId + ".config");
      _mutexHandler = mutexHandler;
      _shutdown = shutdown;
      _runtimeConfiguration = runtimeConfiguration;
      _webServerConfiguration = webServerConfiguration;
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
      var engineAppMutex = _mutexHandler.CreateMutex(_runtimeConfiguration.EngineMutexId);

      try
      {
        // A null mutex stops the method before any config file is written; the finally block still
        // runs.
        if (engineAppMutex == null)
          throw new InvalidOperationException("Unable to set up engine mutex.");

        _fileSystemClient.SaveConfigFile(
          _runtimeConfigFilePath,
          _runtimeConfiguration.EngineMutexId,
          _webServerConfiguration.Port,
          _webServerConfiguration.Certificate.Thumbprint);

        while (!stoppingToken.IsCancellationRequested)
        {
          if (!_mutexHandler.TriggeringAppRunning(_runtimeConfiguration.TriggeringAppMutexId) &&
              !Debugger.IsAttached)
          {
            break;
          }

          // If cancellation arrives during this delay, it throws TaskCanceledException, which
          // skips the cleanup below, so only the Dispose in the finally block runs.
          await Task.Delay(TimeSpan.FromSeconds(3), stoppingToken);
        }

        Log.Debug("CertifiedVersionEngine.exe will shut down.");
        RemoveConfigFile();
        _mutexHandler.ReleaseMutex(engineAppMutex);
        _shutdown.Exit(0);
      }
      finally
      {
        engineAppMutex?.Dispose();
      }
    }

    /// <summary>
    /// A failed delete is only logged, so shutdown still goes on to release the mutex and exit.
    /// </summary>
    private void RemoveConfigFile()
    {
      try
      {
        _fileSystemClient.DeleteFile(_runtimeConfigFilePath);
      }
      catch (IOException)
      {
        Log.Information($"Couldn't delete config file: '{_runtimeConfigFilePath}'");
      }
    }
  }
}
