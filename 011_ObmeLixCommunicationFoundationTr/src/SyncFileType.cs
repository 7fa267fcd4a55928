/*
 * Holds a file name and three Int32 values for data contract serialization. Each property reads or
 * writes a public field, so both names reach the same state.
 */
using System;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [System.Runtime.Serialization.DataContract]
    public class SyncFileType
    {
        [System.Runtime.Serialization.DataMember]
        public string StrFileName
        {
            get { return m_strFileName; }
            set { m_strFileName = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public Int32 MaxSendSize
        {
            get { return m_maxSendSize; }
            set { m_maxSendSize = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public Int32 StartOffset
        {
            get { return m_start; }
            set { m_start = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public Int32 ReadSize
        {
            get { return m_readSize; }
            set { m_readSize = value; }
        }

        /// <summary>
        /// The m_ fields are public but carry no DataMember, so only the properties are serialized.
        /// StartOffset maps to m_start.
        /// </summary>
        public int m_start;
        public int m_readSize;

        public string m_strFileName = string.Empty;
        /// <summary>
        /// 1024 * 1024 = 1048576 is the value until set. DataContractSerializer does not run
        /// initializers, so a payload without MaxSendSize leaves it 0.
        /// </summary>
        public Int32 m_maxSendSize = 1024 * 1024;
    }
}
