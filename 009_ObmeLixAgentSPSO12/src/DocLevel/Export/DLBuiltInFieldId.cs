/*
 * Maps the internal names of built-in fields to their fixed GUIDs. Lookup is exact and
 * case-sensitive, and any other name, null included, gives Guid.Empty. InstanceID is also public
 * on its own, so code can compare against it without a lookup.
 */
using System;
using System.Collections.Generic;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// The fixed ids of the built-in fields, by internal field name.
    /// </summary>
    internal static class DLBuiltInFieldId
    {
        /// <summary>
        /// Static initializers run in the order they are written, so this field must stay above
        /// s_ids; moved below, the table's "InstanceID" entry would hold Guid.Empty.
        /// </summary>
        public static readonly Guid InstanceID = new Guid("50a54da4-1528-4e67-954a-e2d24f1e9efb");

        /// <summary>
        /// The default string comparer is ordinal and case-sensitive, so "title" or "id" is not
        /// found.
        /// </summary>
        private static readonly Dictionary<string, Guid> s_ids = new Dictionary<string, Guid>
        {
            { "ID", new Guid("1d22ea11-1e32-424e-89ab-9fedbadb6ce1") },
            { "Title", new Guid("fa564e0f-0c70-4ab9-b863-0177e6ddd247") },
            { "ContentType", new Guid("c042a256-787d-4a6f-8a8a-cf6ab767f12d") },
            { "ContentTypeId", new Guid("03e45e84-1992-4d42-9116-26f756012634") },
            { "Created", new Guid("8c06beca-0777-48f7-91c7-6da68bc07b69") },
            { "Modified", new Guid("28cf69c5-fa48-462a-b5cd-27b6f9d2bd5f") },
            { "Author", new Guid("1df5e554-ec7e-46a6-901d-d85a3881cb18") },
            { "Editor", new Guid("d31655d1-1d5b-4511-95a1-7a09e9b75bf2") },
            { "FileLeafRef", new Guid("8553196d-ec8d-4564-9861-3dbe931050c8") },
            { "FileRef", new Guid("94f89715-e097-4e8b-ba79-ea02aa8b7adb") },
            { "File_x0020_Type", new Guid("39360f11-34cf-4356-9945-25c44e68dade") },
            { "FSObjType", new Guid("30bb605f-5bae-48fe-b4e3-1f81d9772af9") },
            { "_ModerationStatus", new Guid("fdc3b2ed-5bf2-4835-a4bc-b885f3396a61") },
            { "_UIVersionString", new Guid("dce8262a-3ae9-45aa-aab4-83bd75fb738a") },
            { "InstanceID", InstanceID },
        };

        // Guid.Empty for a name that is no built-in field.
        public static Guid GetBuiltinId(string name)
        {
            Guid id;
            // A null name returns Guid.Empty before TryGetValue is reached, because TryGetValue
            // throws on a null key.
            return name != null && s_ids.TryGetValue(name, out id) ? id : Guid.Empty;
        }
    }
}
