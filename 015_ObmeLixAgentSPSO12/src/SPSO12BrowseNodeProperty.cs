/*
 * Holds one named property of a browse node as a key and a value, both fixed at construction and
 * readable through ISPSO12BrowseNodeProperty. The class is marked Serializable.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    internal class SPSO12BrowseNodeProperty : ISPSO12BrowseNodeProperty
    {
        #region Constructors...
        /// <summary>
        /// Stores both arguments as given, without checking either for null.
        /// </summary>
        internal SPSO12BrowseNodeProperty(string key, ISPSO12BrowseNodePropertyValue value)
        {
            SPSO12Log.Verbose("SPSO12BrowseNodeProperty.SPSO12BrowseNodeProperty() Entered");

            m_Key = key;
            m_Value = value;

            SPSO12Log.Verbose("SPSO12BrowseNodeProperty.SPSO12BrowseNodeProperty() Exited");
        }
        #endregion

        #region ISPSO12BrowseNodeProperty Members
        public string Key
        {
            get { return m_Key; }
        }

        public ISPSO12BrowseNodePropertyValue Value
        {
            get { return m_Value; }
        }
        #endregion

        #region Member Variables...
        private readonly string m_Key;
        private readonly ISPSO12BrowseNodePropertyValue m_Value;
        #endregion
    }
}
