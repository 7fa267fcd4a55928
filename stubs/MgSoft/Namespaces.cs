// Stand-in for the MgSoft component library (not served by any package). The Alvovio UI code
// imports its namespaces MgSoft and MgSoft.ComponentModels but uses no name from them, so the
// stand-in only makes the namespaces exist.
namespace MgSoft
{
    internal static class NamespaceMarker
    {
    }
}

namespace MgSoft.ComponentModels
{
    internal static class NamespaceMarker
    {
    }
}
