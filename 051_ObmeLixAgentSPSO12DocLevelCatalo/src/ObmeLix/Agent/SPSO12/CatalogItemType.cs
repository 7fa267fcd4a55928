/*
 * Numbers the catalog node types from farm down to file version, with alias names mapped onto the
 * same values.
 */
namespace ObmeLix.Agent.SPSO12
{
    public enum CatalogItemType
    {
        #region Formal
        Farm = 0,
        Service = 1,
        ServiceInstance = 2,
        Application = 3,
        DB = 4,
        #endregion

        #region DocLevel Only
        /// <summary>
        /// DocLevelMin (5) sits between DB (4) and Site (6), so a comparison against it separates
        /// the first five types from the rest.
        /// </summary>
        DocLevelMin = 5,
        Site = 6,
        Web = 7,
        List = 8,
        Folder = 9,
        File = 10,
        FileVersion = 11,
        #endregion

        #region Other names the callers use
        /// <summary>
        /// These aliases share values with the main names, so Enum.ToString on such a value may
        /// return either name.
        /// </summary>
        ctlDatabase = DB,
        ctlSite = Site,
        ctlWeb = Web,
        ctlList = List,
        GeneralList = List,
        ctlFolder = Folder,
        ListFolder = Folder,
        CATALOG_FOLDER = Folder,
        ctlFile = File,
        CATALOG_FILE = File,
        Document = File,
        ListItem = File,
        CATALOG_VERSION = FileVersion,
        Version = FileVersion
        #endregion
    }
}
