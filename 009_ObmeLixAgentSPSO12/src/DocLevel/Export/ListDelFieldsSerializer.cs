/*
 * Serializes a field row by writing only its column 1 value as FieldId. GetObjectData first
 * rejects null with ArgumentNullException and any non-DataRow with InvalidOperationException.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class ListDelFieldsSerializer : ExportSerializer
    {
        public ListDelFieldsSerializer(ExportContext context)
            : base(context)
        {
        }

        protected void GetDataFromDataSet(object obj, SerializationInfo info)
        {
            DataRow listField = (DataRow)obj;
            info.AddValue("FieldId", listField.ItemArray[1]);
        }

        public override void GetObjectData(object obj, SerializationInfo info)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            if (!(obj is DataRow))
                throw new InvalidOperationException();

            this.GetDataFromDataSet(obj, info);
        }
    }
}
