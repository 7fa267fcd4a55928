/*
 * Loads product policies into the policy data store and checks each one before it is used. When
 * internet access is allowed, LoadPolicies downloads the latest policy cab; if that gives no
 * usable policy, it falls back to the copy cached in the user files directory. After that the
 * pre-installed cab is always tried as well. LoadPolicy is the shared gate: the file must exist,
 * have a verified signature, deserialize from JSON and pass data annotation validation, or null is
 * returned.
 */
using CertifiedVersionEngine.APIClient;
using CertifiedVersionEngine.Configuration;
using CertifiedVersionEngine.Client.UsageData;
using CertifiedVersionEngine.DataModel.HttpApi;
using CertifiedVersionEngine.FileSystem;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;

namespace CertifiedVersionEngine.PolicyHandler
{
  public class ProductPolicyClient : IProductPolicyClient
  {
    /// <summary>
    /// Used only to tag usage-data exception reports with the place a rejected policy came from.
    /// </summary>
    private enum PolicySource { Downloaded, Cached, PreInstalled }

    /// <summary>
    /// The download target and the cached copy share this name, so each accepted download replaces
    /// the previous cache.
    /// </summary>
    private const string LatestPolicyFileName = "latest_policy.cab";
    private readonly IApiClient _apiClient;
    private readonly IFileSystemClient _fileSystemClient;
    private readonly IPolicyDataStore _policyDataStore;
    private readonly IUsageDataService _usageDataService;
    private readonly ProductPolicyClientOptions _options;

    public ProductPolicyClient(
        IApiClient apiClient,
        IFileSystemClient fileSystemClient,
        IPolicyDataStore policyDataStore,
        IUsageDataService usageDataService,
        ProductPolicyClientOptions options)
    {
      _apiClient = apiClient;
      _fileSystemClient = fileSystemClient;
      _policyDataStore = policyDataStore;
      _usageDataService = usageDataService;
      _options = options;

      Log.Information($"Initializing {GetType().Name} with api: {options.ApiBase}");
    }

    /// <summary>
    /// Adds at most two policies, in this order: the downloaded or cached one first, then the
    /// pre-installed one. When access is restricted, only the pre-installed cab is considered.
    /// </summary>
    public void LoadPolicies(
        bool internetAccessRestricted, string defaultPolicyCabFilePath,
        string userFilesDirectoryPath, string productId, string productVersion)
    {
      if (!internetAccessRestricted)
      {
        var featureId = _usageDataService.FeatureEnterEvent(Feature.DidDownloadProductPolicy);

        // Blocks until the download finishes. A caught download failure returns null, which
        // LoadPolicy treats as no file, so control moves to the cache branch.
        var filePath = DownloadLatestPolicyFile(productId, productVersion).Result;
        var downloadedPolicy = LoadPolicy(filePath, PolicySource.Downloaded);

        if (downloadedPolicy != null)
        {
          _policyDataStore.AddPolicy(downloadedPolicy);
          // Moving the verified download into the user files directory makes it the cache that the
          // else branch reads when a later download is unusable.
          var newFilePath = Path.Combine(userFilesDirectoryPath, LatestPolicyFileName);
          _fileSystemClient.MoveFile(filePath, newFilePath);
          Log.Debug($"Saved downloaded policy file to '{newFilePath}'.");
        }
        else
        {
          string cachedFilePath = Path.Combine(userFilesDirectoryPath, LatestPolicyFileName);
          Policy cachedPolicy = LoadPolicy(cachedFilePath, PolicySource.Cached);

          if (cachedPolicy != null)
          {
            _policyDataStore.AddPolicy(cachedPolicy);
            Log.Debug($"Loaded cached policy from '{cachedFilePath}'.");
          }
        }

        _usageDataService.FeatureExitEvent(featureId, Feature.DidDownloadProductPolicy);
      }

      var preInstalledPolicy = LoadPolicy(
        defaultPolicyCabFilePath, PolicySource.PreInstalled);

      if (preInstalledPolicy == null)
      {
        return;
      }

      _policyDataStore.AddPolicy(preInstalledPolicy);
      Log.Debug($"Loaded pre-installed policy from '{defaultPolicyCabFilePath}'.");
    }

    /// <summary>
    /// Joins ApiBase and Query with a slash, filling {0} with productId and {1} with
    /// productVersion. For example, ApiBase "api" and Query "policy/{0}/{1}" with "p" and "2.0"
    /// give "api/policy/p/2.0".
    /// </summary>
    private string FormatQuery(string productId, string productVersion)
    {
      return string.Format(
          _options.ApiBase + "/" +
          string.Format(_options.Query, productId, productVersion));
    }

    /// <summary>
    /// Downloads into the application data directory and returns that path. It returns null after
    /// one of the four listed exception types, which are logged and reported; any other exception
    /// reaches the caller through the .Result wait.
    /// </summary>
    private async Task<string> DownloadLatestPolicyFile(string productId, string productVersion)
    {
      Log.Information($"{GetType().Name}: getting data at: {DateTimeOffset.Now}");

      try
      {
        var query = FormatQuery(productId, productVersion);

        var targetFilePath = Path.Combine(AppDataDirectory.Path, LatestPolicyFileName);
        await _apiClient.DownloadAsync(query, targetFilePath, new CancellationToken());

        Log.Debug($"Downloaded policy file: '{targetFilePath}'");

        return targetFilePath;
      }
      catch (Exception e) when (e is HttpRequestException or
                                    InvalidOperationException or
                                    NotSupportedException or
                                    TaskCanceledException)
      {
        Log.Error(e.Message ?? "");
        _usageDataService.DotNetExceptionEvent(e);
      }

      return null;
    }

    /// <summary>
    /// Signals every rejection by returning null rather than throwing, so the caller only needs a
    /// null check to move on to the next source.
    /// </summary>
    private Policy LoadPolicy(string fileName, PolicySource policySource)
    {
      if (fileName == null || !_fileSystemClient.FileExists(fileName))
      {
        return null;
      }

      var fileVerificationResult = _fileSystemClient.ValidateFileSignature(fileName);
      if (fileVerificationResult.SignatureVerificationStatus != SignatureVerificationStatus.Verified)
      {
        return null;
      }

      var policyJson = _fileSystemClient.LoadFromCabFile(fileName);

      Policy policy;
      try
      {
        policy = JsonConvert.DeserializeObject<Policy>(policyJson);
      }
      catch (JsonException exception)
      {
        Log.Debug($"Error while deserializing the contents of '{fileName}'.");

        Dictionary<string, string> dimensions = new Dictionary<string, string>
        {
          {"PolicySource", policySource.ToString()}
        };

        _usageDataService.DotNetExceptionEvent(exception, dimensions);

        return null;
      }

      // JsonConvert returns null for input such as the JSON literal null, and that is rejected
      // like a failed parse.
      if (policy == null)
        return null;

      ValidationContext validationContext = new ValidationContext(policy);
      try
      {
        // Throws ValidationException when the policy breaks one of its data annotation rules; the
        // exception is logged and reported with the source tag.
        Validator.ValidateObject(policy, validationContext);
      }
      catch (ValidationException exception)
      {
        Log.Debug($"{policySource} policy validation error. Policy loaded from '{fileName}'.");
        Log.Debug(exception.Message);

        Dictionary<string, string> dimensions = new Dictionary<string, string>
        {
          {"PolicySource", policySource.ToString()}
        };

        _usageDataService.DotNetExceptionEvent(exception, dimensions);

        return null;
      }

      return policy;
    }
  }

  /// <summary>
  /// Endpoint settings read by FormatQuery: ApiBase is the prefix and Query is a format string that
  /// takes the product id and version.
  /// </summary>
  public class ProductPolicyClientOptions
  {
    public string ApiBase { get; set; }

    public string Query { get; set; }
  }
}
