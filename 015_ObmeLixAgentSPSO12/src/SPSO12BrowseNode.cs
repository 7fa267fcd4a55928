/*
 * Describes one item offered for browsing as a serializable, read-only record: an id, a display
 * name, a detail type, and whether it may be picked for backup. All four values are set once in
 * the internal constructor and exposed only through getters.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    internal class SPSO12BrowseNode : ISPSO12BrowseNode
    {
        private readonly string m_Id;

        private readonly string m_Name;

        private readonly bool m_CanSelectForBackup;

        private readonly SPSO12SPBackupRestoreObjectDetailType m_Type;

        /// <summary>
        /// Only code in this assembly can build a node. No argument is checked, so a null id or
        /// name is stored and returned unchanged.
        /// </summary>
        internal SPSO12BrowseNode(string id, string name, SPSO12SPBackupRestoreObjectDetailType type, bool canSelectForBackup)
        {
            SPSO12Log.Verbose("SPSO12BrowseNode.SPSO12BrowseNode() Entered");

            m_Id = id;
            m_Name = name;
            m_Type = type;
            m_CanSelectForBackup = canSelectForBackup;

            SPSO12Log.Verbose("SPSO12BrowseNode.SPSO12BrowseNode() Exited");
        }

        public string Id
        {
            get { return m_Id; }
        }

        public string Name
        {
            get { return m_Name; }
        }

        public SPSO12SPBackupRestoreObjectDetailType Type
        {
            get { return m_Type; }
        }

        public bool CanSelectForBackup
        {
            get { return m_CanSelectForBackup; }
        }
    }
}
