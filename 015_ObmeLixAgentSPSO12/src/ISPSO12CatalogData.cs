using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("36DCDB87-B3CB-4fd6-B1A2-B599DC0FC8BF")]
    public interface ISPSO12CatalogData
    {
        /// <summary>
        /// Serialize to xml.
        /// This function is used to serialize the object instance
        /// into xml string.
        /// </summary>
        /// <param name="serializedXml">The serialized output.</param>
        ISPSO12CallResultInformation SerializeXmlToString(ref String serializedXml);

        /// <summary>
        /// Files that must be present to restore this data.
        /// </summary>
        ISPSO12CatalogRelatedFileList CatalogRelatedFileList { get; }
    }
}
