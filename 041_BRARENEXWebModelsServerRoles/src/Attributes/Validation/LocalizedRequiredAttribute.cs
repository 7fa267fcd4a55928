using System.ComponentModel.DataAnnotations;
using BRARENEX.Common.Helpers;

namespace BRARENEX.Web.Attributes.Validation
{
    /// <summary>
    /// A required field whose message is the text under the key in the resource group.
    /// </summary>
    public class LocalizedRequiredAttribute : RequiredAttribute
    {
        private readonly string _group;
        private readonly string _key;

        public LocalizedRequiredAttribute(string group, string key)
        {
            _group = group;
            _key = key;
        }

        public override string FormatErrorMessage(string name)
        {
            return LocalizedText.Get(_group, _key) ?? base.FormatErrorMessage(name);
        }
    }
}
