/*
 * Adds document-library values from the current data row to the serialization info, then hands off
 * to ListSerializer for the values common to all lists. Columns are read by position, so the row
 * layout must match these ordinals.
 */
using System;
using System.Runtime.Serialization;
using System.Data;
using System.Globalization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Seralizer for the document library
    /// </summary>
    class DocumentLibrarySerializer : ListSerializer
    {
        public DocumentLibrarySerializer(ExportContext context) : base(context)
        {
        }

        /// <summary>
        /// Retrieve the document library data
        /// </summary>
        protected override void GetDataFromDataSet(object obj, SerializationInfo info)
        {
            // Picks the row for this object by DataSetRow within the first table of its DataSet.
            ExportObject exportObject = (ExportObject)obj;
            DataRow row = exportObject.DataSet.Tables[0].Rows[exportObject.DataSetRow];
            
            // DocumentTemplateUrl
            if (!(row.ItemArray[28] is System.DBNull))
            {
                // A non-null value must be a string, or the cast throws.
                string str = (string)row.ItemArray[28];
                info.AddValue("DocumentTemplateUrl", str);
            }

            // IsCatalog
            ulong tp_Flags = Convert.ToUInt64(row.ItemArray[17], CultureInfo.InvariantCulture);
            // Tests bit 0x10 of the flags. For example, 0x18 & 0x10 = 0x10, so IsCatalog is true,
            // while 0x08 & 0x10 = 0, so it is false.
            info.AddValue("IsCatalog", ((tp_Flags & 0x10) > 0));
            
            // EmailInsertsFolder
            if (!(row.ItemArray[26] is System.DBNull))
            {
                // Stored as the raw column object with no conversion. A DBNull column omits the
                // key entirely.
                info.AddValue("EmailInsertsFolder", row.ItemArray[26]);
            }

            // The base adds its values to the same SerializationInfo after these. AddValue throws
            // on a repeated name, so the base must not add any of these keys.
            base.GetDataFromDataSet(exportObject, info);
        }

    }
}
