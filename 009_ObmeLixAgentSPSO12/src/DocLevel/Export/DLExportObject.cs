using System;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    #region DLExportObject
    /// <summary>
    /// This object is used to specify what object to export from the server.
    /// This is set by the client.
    /// </summary>
    public class DLExportObject
    {
        /// <summary>
        /// No arguments are validated; Url may be null.
        /// </summary>
        public DLExportObject(Guid id,
            DLExportObjectType type,
            DLIncludeDescendants includeDescendants,
            string url)
        {
            m_id = id;
            m_type = type;
            m_includeDescendants = includeDescendants;
            m_url = url;
        }

        /// <summary>
        /// Gets/sets the id of the object to export.
        /// </summary>
        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Gets/sets the type of the object to export, each type is its own export
        /// </summary>
        public DLExportObjectType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Gets/sets the hierarchical span of the export, whether a complete site,
        /// an entire list, a web (optional subwebs), or a subtree of a list. Use None
        /// to include only the object itself.
        /// </summary>
        public DLIncludeDescendants IncludeDescendants
        {
            get { return m_includeDescendants; }
            set { m_includeDescendants = value; }
        }

        /// <summary>
        /// Gets/sets an optional location to source from (defaults to the root web, or default list,
        /// or null to apply the current context).
        /// </summary>
        public string Url
        {
            get { return m_url; }
            set { m_url = value; }
        }

        //--------- private -------
        DLExportObjectType m_type;
        DLIncludeDescendants m_includeDescendants;
        Guid m_id;
        string m_url;
    }
    #endregion
}
