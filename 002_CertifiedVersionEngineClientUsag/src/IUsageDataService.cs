/*
 * Contract for reporting feature usage and exceptions. The Guid from FeatureEnterEvent is passed
 * back to FeatureExitEvent to pair them, and Close ends the session.
 */
using System;
using System.Collections.Generic;

namespace CertifiedVersionEngine.Client.UsageData
{
    public interface IUsageDataService
    {
        Guid FeatureEnterEvent(Feature feature, Dictionary<string, string> additionalData = null);

        void FeatureExitEvent(Guid aToken, Feature feature, Dictionary<string, string> additionalData = null);

        void FeatureClickStreamEvent(Feature feature, Dictionary<string, string> additionalData = null);

        void DotNetExceptionEvent(Exception exceptionInstance, Dictionary<string, string> additionalData = null);

        void Close();
    }
}
