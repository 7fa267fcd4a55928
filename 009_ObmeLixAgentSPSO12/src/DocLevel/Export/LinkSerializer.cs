using System;
using System.Runtime.Serialization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// in the SharePoint export model, this serializer deals with the Link object.
    /// </summary>
    internal class LinkSerializer : ExportSerializer
    {
        public LinkSerializer(ExportContext context)
            : base(context)
        {
            return;
        }

        // Called by GetObjectData().        
        //
        // Given a data row and an in-progress SerializationInfo object, populate
        // the latter with the data from the former.
        //
        protected void GetDataFromDataSet(Object obj,
           SerializationInfo info)
        {
            // obj must be a DataRow. Any other type throws InvalidCastException.
            System.Data.DataRow dr = (System.Data.DataRow)obj;
            // Column 0 is not serialized. IsDirty is always written as false.
            info.AddValue("TargetId", dr.ItemArray[1]);
            info.AddValue("TargetUrl", dr.ItemArray[2]);
            info.AddValue("IsDirty", false);

            // Optional fields are written only when the row has exactly 11 columns and column 3 is
            // not null. Otherwise only the three values above are written.
            if (dr.ItemArray.Length == 11 && !dr.IsNull(3))
            {
                info.AddValue("WebPartId", dr.ItemArray[3]);

                // Null columns are omitted rather than written as null, so readers must tolerate
                // missing names.
                if (!dr.IsNull(4))
                {
                    info.AddValue("LinkNumber", dr.ItemArray[4]);
                }
                if (!dr.IsNull(5))
                {
                    info.AddValue("Type", dr.ItemArray[5]);
                }

                if (!dr.IsNull(6))
                {
                    info.AddValue("Security", dr.ItemArray[6]);
                }

                if (!dr.IsNull(7))
                {
                    info.AddValue("Dynamic", dr.ItemArray[7]);
                }

                if (!dr.IsNull(8))
                {
                    info.AddValue("ServerRel", dr.ItemArray[8]);
                }

                if (!dr.IsNull(9))
                {
                    info.AddValue("Level", dr.ItemArray[9]);
                }

                if (!dr.IsNull(10))
                {
                    info.AddValue("Search", dr.ItemArray[10]);
                }
            }
            return;
        }

        // Adds the values of the link data row to the SerializationInfo
        public override void GetObjectData(object obj, SerializationInfo info)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            GetDataFromDataSet(obj, info);
        }

    }
}
