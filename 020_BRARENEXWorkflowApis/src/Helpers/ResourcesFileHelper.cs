using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Helpers
{
    /// <summary>
    /// Texts of the repository and workflow answers by key; an unknown key is its own text.
    /// </summary>
    public static class ResourcesFileHelper
    {
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "ItemNotFound", "ItemNotFound" },
            { "ItemNotFoundMessage", "{0} not found." },
            { "ItemConflict", "ItemConflict" },
            { "ItemConflictMessage", "{0} already exists." },
            { "NoQuota", "NoQuota" },
            { "NoQuotaMessage", "There is no quota left for another {0}." }
        };

        public static string GetResourceByKey(string key) => key != null && Texts.TryGetValue(key, out var text) ? text : key;
    }
}
