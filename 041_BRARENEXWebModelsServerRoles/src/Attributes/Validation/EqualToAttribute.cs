using System.Web.Mvc;
using BRARENEX.Common.Helpers;

namespace BRARENEX.Web.Attributes.Validation
{
    /// <summary>
    /// The value must equal the named other property's (a confirmation field); the message is the
    /// text under the key in the resource group.
    /// </summary>
    public class EqualToAttribute : CompareAttribute
    {
        private readonly string _group;
        private readonly string _key;

        public EqualToAttribute(string otherProperty, string group, string key) : base(otherProperty)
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
