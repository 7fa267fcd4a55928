/*
 * Bundles one ABFunc_DetailRec with ShortName, LongName and Path strings and a cp_flag word into
 * one data contract, so a single message carries the record and its strings together.
 */
using System;
using System.Xml.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [System.Runtime.Serialization.DataContract()]
    public class ABFunc_DetailExtRecEXW
    {
        /// <summary>
        /// Stays null until a sender sets it.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public ABFunc_DetailRec DetailRec { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string ShortName { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string LongName { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string Path { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public UInt32 cp_flag { get; set; }
    }
}
