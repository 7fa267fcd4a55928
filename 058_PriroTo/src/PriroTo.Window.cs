/*
 * Declares a parameterless, void-returning delegate for internal use.
 */
using UD = ObmeLix.UI.Dashboard;

namespace PriroTo
{
    internal delegate void VoidDelegate();
}
