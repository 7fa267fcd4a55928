/*
 * Base for the export serializers: a subclass keeps the shared ExportContext and copies one
 * object's values into a SerializationInfo in GetObjectData.
 */
using System.Runtime.Serialization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    abstract class ExportSerializer
    {
        protected ExportContext m_context = null;

        protected ExportSerializer()
        {
        }

        public ExportSerializer(ExportContext context)
        {
            m_context = context;
        }

        abstract public void GetObjectData(object obj, SerializationInfo info);
    }
}
