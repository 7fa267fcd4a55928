/*
 * Exposes fixed product and sub-product identifiers. The sub-product is chosen once, when the type
 * is initialised, by the development check. Changing the environment variable afterwards has no
 * effect.
 */
using System;

namespace CertifiedVersionEngine.Configuration
{
    public static class ReactiveConfig
    {
        private const string GaSubProductId = "00000000-0000-0000-0000-000000000002";
        private const string DevSubProductId = "00000000-0000-0000-0000-000000000003";
        //This is the CVE product ID
        public static Guid ProductId { get; } = Guid.ParseExact("00000000-0000-0000-0000-000000000001", "D");
        public static Guid SubProductId { get; } = Guid.ParseExact(HostEnvironment.IsDevelopmentEnvironment()
            ? DevSubProductId
            : GaSubProductId, "D");
    }
}
