using System;
using System.Runtime.Serialization;
using System.Data;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Custom serializer for the EventReceiver Object.  This serializer
    /// extracts data from an abstract object and feeds the result into 
    /// a SerializationInfo data block which eventually is read into a
    /// primitive XmlDocument writer.  It is never intended to retrieve
    /// raw data directly from a database query or to be transformed back
    /// into the abstract object.
    /// </summary>
    internal class EventReceiverSerializer : ExportSerializer
    {
        public EventReceiverSerializer(ExportContext context)
            : base(context)
        {
        }

        /// <summary>
        /// When called, this method must store values into the SerializationInfo
        /// block for the specific kind of object stored in the abstract object.
        /// These values will eventually be output to the backup deployment package.
        /// Methods will be called in this object with names like:
        /// info.AddValue("InternalId", m_dbRecord.InternalId);
        /// </summary>
        /// <param name="obj">Object to be serialized</param>
        /// <param name="info">Destination object for serialized data.</param>
        public override void GetObjectData(object obj, SerializationInfo info)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            GetDataFromDataSet(obj, info);
        }

        /// <summary>
        /// This method extracts the necessary properties of a EventReceiver file from the obj.
        /// </summary>
        /// <param name="obj">The DataRow for EventReceiver.</param>
        /// <param name="info">EventReceiver element's attributes to be read into a SerializationInfo. </param>
        protected void GetDataFromDataSet(object obj, SerializationInfo info)
        {

            // Throws InvalidCastException if obj is not a DataRow. GetObjectData checks only for
            // null.
            DataRow dr = (DataRow)obj;

            // Each ItemArray access copies the whole row into a new array. The positions do not
            // follow the written order: HostId is column 1, WebId column 2 and Name column 3.
            info.AddValue("Id", dr.ItemArray[0]);
            info.AddValue("Name", dr.ItemArray[3]);
            info.AddValue("WebId", dr.ItemArray[2]);
            info.AddValue("HostId", dr.ItemArray[1]);
            // This cast unboxes, so the column's runtime type must equal the enum's underlying
            // type. A DBNull value throws.
            info.AddValue("HostType", (EventHostType)dr.ItemArray[4]);
            if (!(dr.ItemArray[5] is DBNull))
            {
                // ItemId is left out completely when it is null.
                info.AddValue("ItemId", dr.ItemArray[5]);
            }
            info.AddValue("Type", (EventReceiverType)dr.ItemArray[6]);
            info.AddValue("SequenceNumber", dr.ItemArray[7]);
            info.AddValue("Assembly", dr.ItemArray[8]);
            info.AddValue("Class", dr.ItemArray[9]);
            if (!(dr.ItemArray[10] is DBNull))
            {
                // Data and Filter are always written. A null value becomes an empty string, so the
                // attribute is never missing.
                info.AddValue("Data", dr.ItemArray[10]);
            }
            else
            {
                info.AddValue("Data", "");
            }
            if (!(dr.ItemArray[11] is DBNull))
            {
                info.AddValue("Filter", dr.ItemArray[11]);
            }
            else
            {
                info.AddValue("Filter", "");
            }
            // Credential is passed through unchanged, even when it is DBNull.
            info.AddValue("Credential", dr.ItemArray[12]);
        }
    }
}
