using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ObmeLix.Agent.SPSO12.DocLevel.Export;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    ///Serializing KeyValuePair type object "DictionaryEntry", which decreases the redundancy in oject serialization. 
    /// </summary>
    class DictionarySerializer : ExportSerializer
    {
        public DictionarySerializer(ExportContext context) : base(context)
        {
        }

        /// <summary>
        /// Serialize a dictionary entry
        /// </summary>
        public override void GetObjectData(object obj, SerializationInfo info)
        {
            // Entries whose value is already a MetaInfoProperty are serialized as they are; any
            // other value is wrapped using the key. The key must be a string, or the cast throws.
            DictionaryEntry curNode = (DictionaryEntry)obj;
            MetaInfoProperty metaInfo = curNode.Value as MetaInfoProperty;
            if (metaInfo == null)
            {
                metaInfo = new MetaInfoProperty((string)curNode.Key, curNode.Value);
            }
            metaInfo.Serialize(info);
        }
    }
}
