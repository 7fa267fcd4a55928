/*
 * Four node count categories, numbered 0 to 3 in declared order.
 */
using System.Windows.Controls;
using System.Xml.XPath;

namespace ObmeLix.UI.Dashboard.Dashboard.SoftwareInstalledOnClientNodeReport
{
    enum CountType
    {
        Install,
        Protected,
        NotBackup,
        NoAgent
    }
}
