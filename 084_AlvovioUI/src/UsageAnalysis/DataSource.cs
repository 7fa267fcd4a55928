/*
 * Internal enums naming a data source kind and an ignored constructor parameter.
 */
namespace Alvovio.UI.UsageAnalysis {
    internal enum DataSource {
        Deserialized,
        Internal
    }

    internal enum IgnoredConstructorParam {
        Overloader
    }

} // namespace Alvovio.UI.UsageAnalysis
