/*
 * Defines single-bit option flags that combine with bitwise OR; no two members share a bit, so
 * RestrictToFilesystem | ValidateSelection gives 0x21.
 */
using System;
using System.Windows.Forms;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Controls
{
    [Flags]
    public enum BffStyles
    {
        NewDialogStyle = 0x40,
        ShowTextBox = 0x10,

        BrowseForComputer = 0x1000,
        BrowseForPrinter = 0x2000,
        BrowseForEverything = 0x4000,

        RestrictToFilesystem = 0x1,
        RestrictToDomain = 0x2,
        RestrictToSubfolders = 0x8,
        ValidateSelection = 0x20,
    }
}
