using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.CentralManager.Util
{
    /// <summary>
    /// What the export/import worker is handed: the direction, the two export files, or the
    /// GlobalDashboardInfo read for an import.
    /// </summary>
    public class ExportImportParameter
    {
        public bool isExport;
        public string fullConfigFilePath;
        public string fullContactFilePath;
        public GDBInfo gDBInfo;
    }

    /// <summary>
    /// What the export/import worker hands back to the window.
    /// </summary>
    public class ExportImportResult
    {
        public bool isExport;
        public bool isSuccess;
    }
}
