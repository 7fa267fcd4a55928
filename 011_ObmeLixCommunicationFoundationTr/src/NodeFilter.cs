/*
 * Holds a filter of Group, NamePattern and Tier for data contract serialization, plus a static
 * DefaultValue factory.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class NodeFilter
    {
        [DataMember]
        public string Group
        {
            get;
            set;
        }

        [DataMember]
        public string NamePattern
        {
            get;
            set;
        }

        [DataMember]
        public int Tier
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a new object on each get, so callers may modify it freely. It sets NamePattern to
        /// * and Tier to -1 and leaves Group null.
        /// </summary>
        public static NodeFilter DefaultValue
        {
            get
            {
                NodeFilter info = new NodeFilter();
                info.NamePattern = "*";
                info.Tier = -1;
                return info;
            }
        }
    }
}
