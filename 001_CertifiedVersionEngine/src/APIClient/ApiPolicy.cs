/*
 * Builds a Polly retry policy for transient HTTP failures and holds the options that configure it.
 * The policy retries RetryCount times, and each wait doubles with the attempt number plus random
 * jitter. Setting TimeoutSeconds clamps the value to the range 5 to 30.
 */
using Polly;
using Polly.Extensions.Http;
using System;
using System.Net.Http;

namespace CertifiedVersionEngine.APIClient
{
    public static class ApiPolicy
    {
        public static Polly.Retry.AsyncRetryPolicy<HttpResponseMessage> GetHttpRetryPolicy(ApiPolicyOptions policyOptions)
        {
            return HttpPolicyExtensions
                .HandleTransientHttpError()
                .WaitAndRetryAsync(policyOptions.RetryCount, ComputeDuration);
        }

        private static TimeSpan ComputeDuration(int input)
        {
            // Attempt 1 waits 2 s and attempt 3 waits 8 s, each plus 0 to 99 ms of jitter.
            return TimeSpan.FromSeconds(Math.Pow(2, input)) + TimeSpan.FromMilliseconds(new Random().Next(0, 100));
        }
    }

    public class ApiPolicyOptions
    {
        private const int MinimumTimeoutSeconds = 5;
        private const int MaximumTimeoutSeconds = 30;

        private int timeoutSeconds;

        public int RetryCount { get; set; }
        public int TimeoutSeconds
        {
            get
            {
                return this.timeoutSeconds;
            }
            set
            {
                // For example, 2 is stored as 5 and 60 is stored as 30.
                this.timeoutSeconds = Math.Max(MinimumTimeoutSeconds, Math.Min(MaximumTimeoutSeconds, value));
            }
        }
    }
}
