/*
 * An attribute that carries one string, which is set through the constructor and read back through
 * the get-only Value property.
 */
using System;

namespace BRARENEX.Workflow.Apis.Helper.Enums
{
    public class StringValueAttribute : Attribute
    {
        #region Properties

        public string Value
        {
            get { return _value; }
        }

        #endregion

        #region Private

        private string _value;

        #endregion

        #region Construct

        public StringValueAttribute(string value)
        {
            _value = value;
        }

        #endregion
    }
}
