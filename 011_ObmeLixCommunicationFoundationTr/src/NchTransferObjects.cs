/*
 * Defines two data contracts: the fiber-card details of a node as six strings, and one
 * memory-usage sample made of its time, date type and usage value.
 */
using System;

using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    /// <summary>
    /// Fiber card information of a node.
    /// </summary>
    [DataContract]
    public class NodeFiberCardInfo
    {
        /// <summary>
        /// These private backing fields are not serialized themselves; the [DataMember] on each
        /// property makes the wire name the property name, so NodeName travels rather than
        /// nodeName.
        /// </summary>
        private string nodeName;
        private string osLongName;
        private string fiberCardDetails;
        private string fiberCardSpeed;
        private string fiberCardManufacturer;
        private string driverVersion;

        [DataMember]
        public string NodeName
        {
            get { return nodeName; }
            set { nodeName = value; }
        }

        [DataMember]
        public string OSLongName
        {
            get { return osLongName; }
            set { osLongName = value; }
        }

        [DataMember]
        public string FiberCardDetails
        {
            get { return fiberCardDetails; }
            set { fiberCardDetails = value; }
        }

        [DataMember]
        public string FiberCardSpeed
        {
            get { return fiberCardSpeed; }
            set { fiberCardSpeed = value; }
        }

        [DataMember]
        public string FiberCardManufacturer
        {
            get { return fiberCardManufacturer; }
            set { fiberCardManufacturer = value; }
        }

        [DataMember]
        public string DriverVersion
        {
            get { return driverVersion; }
            set { driverVersion = value; }
        }
    }

    /// <summary>
    /// Memory usage trend model.
    /// </summary>
    [DataContract]
    public class MemoryTrendData
    {
        /// <summary>
        /// Time, DateType and Usage together form one sample. Nothing here checks Usage against a
        /// range, and a Time the sender leaves unset arrives as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Time { get; set; }

        [DataMember]
        public DateType DateType { get; set; }

        [DataMember]
        public int Usage { get; set; }
    }
}
