// Stand-in for the FlavorNS library (not served by any package). The Alvovio UI code imports
// the namespace FlavorNS but uses no name from it, so the stand-in only makes the namespace exist.
namespace FlavorNS
{
    internal static class NamespaceMarker
    {
    }
}
