/*
 * Writes a site collection's Id, taken from the export context's site, and the Url of the exported
 * object into the serialization info; an obj that is not an ExportObject fails the cast.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Serializes the site collection: its id and url.
    /// </summary>
    internal class SiteSerializer : ExportSerializer
    {
        public SiteSerializer(ExportContext context) : base(context) { }

        public override void GetObjectData(object obj, System.Runtime.Serialization.SerializationInfo info)
        {
            ExportObject exportObject = (ExportObject)obj;
            info.AddValue("Id", m_context.Site.ID);
            info.AddValue("Url", exportObject.Url);
        }
    }
}
