/*
 * Declares the kinds of backup method, with None at zero as the default, and the kinds of
 * document.
 */
using Microsoft.SharePoint.Administration;

namespace ObmeLix.Agent.SPSO12
{
    public enum BackupMethodType
    {
        None = 0,
        Full,
        Differential,
    }
    public enum DocType
    {
        Document,
        Folder,
    }
}
