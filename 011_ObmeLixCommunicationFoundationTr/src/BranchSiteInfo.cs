/*
 * Describes one site for data contract serialization: an int id and a string uuid, serverName and
 * ip, a version split into four ints, and two more ints, fullSyncStatus and UTCOffset. The
 * lower-case property names are the wire names as written.
 */
namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [System.Runtime.Serialization.DataContract()]
    public class BranchSiteInfo
    {
        [System.Runtime.Serialization.DataMember()]
        public int id
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember()]
        public string uuid
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember()]
        public string serverName
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember()]
        public string ip
        {
            get;
            set;
        }

        /// <summary>
        /// The four version parts are separate ints, and no comparison or formatting of them
        /// happens in this class.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public int majorVersion
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember()]
        public int minorVersion
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember()]
        public int servicePack
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember()]
        public int buildNumber
        {
            get;
            set;
        }

        /// <summary>
        /// DataMember without parentheses is the same attribute as DataMember() elsewhere.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int fullSyncStatus
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember()]
        public int UTCOffset
        {
            get;
            set;
        }
    }
}
