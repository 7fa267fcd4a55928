/*
 * Adds picture-library image size values from the current data row, then passes to
 * DocumentLibrarySerializer. That class adds its own values and calls ListSerializer, so one
 * picture library row collects keys from all three classes.
 */
using System;
using System.Runtime.Serialization;
using System.Data;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Seralizer for the picture library
    /// </summary>
    class PictureLibrarySerializer : DocumentLibrarySerializer
    {
        public PictureLibrarySerializer(ExportContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Retrieve the picture library data
        /// </summary>
        protected override void GetDataFromDataSet(object obj, SerializationInfo info)
        {
            ExportObject exportObject = (ExportObject)obj;
            // Uses the same table and row that the base class will read again from obj.
            DataRow row = exportObject.DataSet.Tables[0].Rows[exportObject.DataSetRow];

            // ThumbnailSize
            if (!(row.ItemArray[18] is System.DBNull))
            {
                // Each value is stored as its raw column object. A DBNull column leaves its key
                // out rather than writing a null.
                info.AddValue("ThumbnailSize", row.ItemArray[18]);
            }
            // WebImageWidth
            if (!(row.ItemArray[19] is System.DBNull))
            {
                info.AddValue("WebImageWidth", row.ItemArray[19]);
            }

            // WebImageHeight
            if (!(row.ItemArray[20] is System.DBNull))
            {
                info.AddValue("WebImageHeight", row.ItemArray[20]);
            }

            // Runs after these keys are added. No base class may add ThumbnailSize, WebImageWidth
            // or WebImageHeight, or AddValue throws on the repeat.
            base.GetDataFromDataSet(exportObject, info);
        }

    }
}
