using System;
using System.Runtime.Serialization;
using System.Data;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Custom serializer for the Personalization object, extracts data from database
    /// TP_WebPartPersonalization records into xml documents.
    /// </summary>
    internal class PersonalizationSerializer : ExportSerializer
    {
        public PersonalizationSerializer(ExportContext context) :
            base(context)
        {
        }

        /// <summary>
        /// This method extracts the necessary properties of a Personalization.
        /// </summary>
        /// <param name="obj">The DataRow for the personalization record.</param>
        /// <param name="info">WebPart element's attributes to be read into a SerializationInfo. </param>
        protected void GetDataFromDataSet(object obj, SerializationInfo info)  
        { 
            
            // Throws InvalidCastException if this is called directly with something other than a
            // DataRow.
            DataRow dr = (DataRow) obj; 
            

            info.AddValue("WebPartId", dr.ItemArray[0]);

            // Decision on whether the users are included or excluded is made 
            // at proc_DeplGetPrsnalizeData stage. 

            int userId = (int)dr.ItemArray[2];

            // The user id comes from column 2 by unboxing to int, which throws if that column is
            // null or not an int. Column 1 is the relation key and is not written.
            info.AddValue("UserId", userId); 

            // Registers the user so the user's data can be exported along with the
            // personalization.
            m_context.DataCache.AddUserGroupLookup(userId, false);

            // Optional columns are left out when null. The attribute is then absent rather than
            // empty.
            if (!dr.IsNull(3))
            {
                info.AddValue("WebPartOrder", dr.ItemArray[3]);
            }

            if (!dr.IsNull(4))
            {
                info.AddValue("WebPartZoneId", dr.ItemArray[4]);
            }

            if (!dr.IsNull(5))
            {
                info.AddValue("IsIncluded", dr.ItemArray[5]);
            }

            if (!dr.IsNull(6))
            {
                info.AddValue("FrameState", dr.ItemArray[6]);
            }
            if (!dr.IsNull(7))
            {
                info.AddValue("UserProperties", dr.ItemArray[7]);
            }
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

            // Non-DataRow input is rejected here with InvalidOperationException instead of failing
            // on a cast later.
            if (!(obj is DataRow))
            { 
                throw new InvalidOperationException();
            }
            GetDataFromDataSet(obj, info);
        }
    }
}
