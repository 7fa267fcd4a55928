/*
 * Identifies a node by node name, branch name and branch ID, with value equality so that instances
 * can be compared or used as keys in dictionaries and sets.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class BackupStatusNodeInfo
    {
        [DataMember]
        public String NodeName{ get; set; }
        [DataMember]
        public String BranchName { get; set; }
        [DataMember]
        public long BranchID { get; set; }

        /// <summary>
        /// Two instances are equal only when all three fields match, with strings compared
        /// ordinally and null equal only to null; a null or any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            BackupStatusNodeInfo info = obj as BackupStatusNodeInfo;
            if (info == null)
                return false;
            else
            {
                return (info.NodeName == this.NodeName && info.BranchID == this.BranchID && info.BranchName == this.BranchName);
            }
        }
        public override int GetHashCode()
        {
            // Joins the same three fields that Equals compares, so equal instances hash alike;
            // BranchID 12, node n1 and branch b give 12n1b, and a null string adds nothing.
            string total = this.BranchID.ToString() +
                          this.NodeName +
                          this.BranchName;
            return total.GetHashCode();
        }
    }
}
