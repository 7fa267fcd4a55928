/*
 * Writes one exported feature into SerializationInfo: its id, the definition name resolved by the
 * context's TemplateManager, then WebId only for web-scoped features and Properties only when
 * native properties are present. Each resolved definition is also registered with the
 * RequirementsManager, so serializing a feature records that definition as needed.
 */
using System;
using ObmeLix.Agent.SPSO12;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    internal class FeatureSerializer : ExportSerializer
    {
        public FeatureSerializer(ExportContext context) : base(context) { }

        public override void GetObjectData(object obj, System.Runtime.Serialization.SerializationInfo info)
        {
            ExportObject exportObject = (ExportObject)obj;
            DLRFeature dlrFeature = exportObject.SPObject as DLRFeature;
            info.AddValue("Id", dlrFeature.Id);

            string defName = m_context.TemplateManager.GetFeatureDefName(dlrFeature.Id);

            info.AddValue("FeatureDefinitionName", defName);

            // add this definition to the requirement information
            m_context.RequirementsManager.AddFeatureDefinition(dlrFeature.Id, defName);

            if (dlrFeature.ParentType == SPObjectType.Web)
            {
                info.AddValue("WebId", dlrFeature.WebId); 
            }

            if (!String.IsNullOrEmpty(dlrFeature.NativeProperties))
            {
                // The raw native property string is parsed, and its deployment XML form is what
                // gets written under Properties.
                DLFeaturePropertyCollection propertyCollection = new DLFeaturePropertyCollection(dlrFeature.NativeProperties);
                info.AddValue("Properties", propertyCollection.DeplPropertiesXml);
            }
        }
    }
}
