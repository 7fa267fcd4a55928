// The library's files import these namespaces of it; the parts of the library that filled them
// are not in the code base, and the files use no name from them.
namespace Alvovio.UI.Win32
{
    internal static class NamespaceMarker
    {
    }
}

namespace Alvovio.UI.Utilities
{
    internal static class NamespaceMarker
    {
    }
}

namespace Alvovio.UI.Drawing
{
    internal static class NamespaceMarker
    {
    }
}

namespace Alvovio.UI.Helpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace Alvovio.UI.Sources
{
    internal static class NamespaceMarker
    {
    }
}
