using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Quest.Reactive;
using Serilog;

namespace CertifiedVersionEngine.Client.UsageData
{
    public sealed class ReactiveService : IUsageDataService
    {
        private const string Tier = "FREE";

        private readonly Guid _productId;
        private readonly Guid _subProductId;
        private readonly Version _productVersion;
        private readonly IReactiveTelemetry _telemetry;
        private readonly ILogger _logger;
        private readonly bool _reportingEnabled;
        private Guid _appStartToken = Guid.Empty;

        /// <summary>
        /// Constructs a default Reactive service.
        /// </summary>
        /// <param name="productId">The product's unique ID.</param>
        /// <param name="subProductId">The sub-product's unique ID.</param>
        public ReactiveService(Guid productId, Guid subProductId, Version productVersion, IReactiveTelemetry telemetry, ILogger logger, bool reportingEnabled)
        {
            if (productId == Guid.Empty)
                throw new ArgumentNullException(nameof(productId));

            if (subProductId == Guid.Empty)
                throw new ArgumentNullException(nameof(subProductId));

            _productId = productId;
            _subProductId = subProductId;
            _productVersion = productVersion ?? throw new ArgumentNullException(nameof(productVersion));

            _telemetry = telemetry ?? throw new ArgumentNullException(nameof(telemetry));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _reportingEnabled = reportingEnabled;

            _logger.Debug($"Application version: {_productVersion}");

            StartReactive();
        }

        private void StartReactive()
        {
            // Don't output Reactive events for unit tests.
            if (_telemetry.GetQueueState() == QueueState.QueueStateNoWrite)
                return;

            // Opt-in state is set before the queue is activated and before any event is sent, so
            // the first events follow the user's choice.
            _telemetry.SetOptInState(_reportingEnabled);
            _telemetry.ActivateTransmitQueue();

            // The returned token is kept so Close can pair the stop event with this start.
            _appStartToken = _telemetry.AppStartEvent(_subProductId, DateTime.UtcNow,
                _productVersion.ToString(), Tier, new Dictionary<string, string>());

            // The system profile event runs in the background and is not awaited, so the
            // constructor does not wait for it and any failure inside it is not observed here.
            Task.Run(() =>
                _telemetry.SystemProfileEvent(_subProductId, DateTime.UtcNow,
                    _productVersion.ToString(), Tier, new Dictionary<string, string>()));

            _logger.Debug("Reactive service started.");
            _logger.Debug($"Reactive product ID: {_productId}");
            _logger.Debug($"Reactive sub-product ID: {_subProductId}");
        }

        private void StopReactive()
        {
            // Called even when start was skipped, so Close always deactivates the queue.
            _telemetry.DeactivateTransmitQueue(true);

            _logger.Debug("Reactive service stopped.");
            _logger.Debug($"Reactive product ID: {_productId}");
            _logger.Debug($"Reactive sub-product ID: {_subProductId}");
        }

        /// <summary>
        /// Occurs when the user enters a feature in the application.  Examples of features: 'Application Settings', 'Generate Compliance Report'.
        /// </summary>
        /// <param name="feature">The name of the feature.</param>
        /// <example>
        /// Example:
        /// <code>
        /// FeatureEnterEvent(Feature.ApplicationSettings);
        /// </code>
        /// </example>
        public Guid FeatureEnterEvent(Feature feature, Dictionary<string, string> additionalData = null)
        {
            if (additionalData == null)
                additionalData = new Dictionary<string, string>();

            // The log shows the enum category, while the telemetry call receives the same value as
            // a string.
            _logger.Debug($"Feature Enter Event - {feature.GetCategory()}.{feature.GetName()}");
            return _telemetry.FeatureEnterEvent(
                _subProductId,
                DateTime.UtcNow,
                feature.GetCategoryString(),
                feature.GetName(),
                _productVersion.ToString(),
                Tier,
                additionalData);
        }

        /// <summary>
        /// Occurs when the user exits a feature in the application.  Examples of features: 'Application Settings', 'Generate Compliance Report'.  
        /// </summary>
        /// <param name="aToken">Token obtained from calling <see cref="FeatureEnterEvent"/></param>
        /// <param name="feature">The name of the feature.</param>
        /// <example>
        /// Example:
        /// <code>
        /// FeatureExitEvent(_enterToken, Feature.ApplicationSettings);
        /// </code>
        /// </example>
        public void FeatureExitEvent(Guid aToken, Feature feature, Dictionary<string, string> additionalData = null)
        {
            if (additionalData == null)
                additionalData = new Dictionary<string, string>();

            // The token should be the one FeatureEnterEvent returned for the same feature so the
            // service can pair exit with enter.
            _telemetry.FeatureExitEvent(
                _subProductId,
                aToken,
                DateTime.UtcNow,
                feature.GetCategoryString(),
                feature.GetName(),
                _productVersion.ToString(),
                Tier,
                additionalData);

            _logger.Debug($"Feature Exit Event - {feature.GetCategory()}.{feature.GetName()}");
        }

        /// <summary>
        /// Occurs when the user performs a specific task within a feature or screen.  Examples of click stream events:  'Add New Server', 'Save Directory Credentials', etc.
        /// </summary>
        /// <param name="feature">The name of the feature.</param>
        /// <example>
        /// Example:
        /// <code>
        /// FeatureClickStreamEvent(Feature.ApplicationSettings);
        /// </code>
        /// </example>
        public void FeatureClickStreamEvent(Feature feature, Dictionary<string, string> additionalData = null)
        {
            if (additionalData == null)
                additionalData = new Dictionary<string, string>();

            _logger.Debug($"Feature ClickStream Event - {feature.GetCategory()}.{feature.GetName()}");

            _telemetry.FeatureClickStreamEvent(
                _subProductId,
                DateTime.UtcNow,
                feature.GetCategoryString(),
                feature.GetName(),
                _productVersion.ToString(),
                Tier,
                additionalData);
        }

        /// <summary>
        /// Occurs when an exception is thrown in the .NET code.
        /// </summary>
        /// <param name="exceptionInstance">An instance of the exception object.</param>
        /// <example>
        /// Example:
        /// <code>
        /// try
        /// {
        ///    throw new Exception("Something bad happened!");
        /// }
        /// catch (Exception ex)
        /// {
        ///    DotNetExceptionEvent(ex);
        /// }
        /// </code>
        /// </example>
        public void DotNetExceptionEvent(Exception exceptionInstance, Dictionary<string, string> additionalData = null)
        {
            if (additionalData == null)
                additionalData = new Dictionary<string, string>();

            // Add throws if the caller's dictionary already has "ExceptionDescription", and the
            // caller's own dictionary is changed. A null exceptionInstance throws here before
            // anything is sent.
            additionalData.Add("ExceptionDescription", exceptionInstance.GetType().ToString());

            _telemetry.DotNetExceptionEvent(
                _subProductId,
                DateTime.UtcNow,
                exceptionInstance,
                _productVersion.ToString(),
                Tier,
                additionalData);
        }        

        public void Close()
        {
            // An empty token means no start event was sent, so there is nothing to pair a stop
            // event with.
            if (Guid.Empty != _appStartToken)
            {
                _telemetry.AppStopEvent(
                    _subProductId,
                    _appStartToken,
                    DateTime.UtcNow,
                    _productVersion.ToString(),
                    Tier,
                    new Dictionary<string, string>());
            }

            // Runs after the stop event so that event is queued before the queue is deactivated.
            StopReactive();
        }
    }
}
