namespace ObmeLix.Agent.SPSO12
{
    using Microsoft.SharePoint;
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;
    using System;

    /// <summary>
    /// This class is an implementation of 
    /// SPSO12 Browse Node property value for serialization.
    /// </summary>
    [Serializable]    
    internal class SPSO12BrowseNodePropertyValue : ISPSO12BrowseNodePropertyValue
    {
        /// <summary>
        /// Exactly one of these three fields is set by each constructor and the other two stay
        /// null, which is what the Is* properties rely on.
        /// </summary>
        readonly private string m_String;
        readonly private ISPSO12StringArrayList m_StringArrayList;
        readonly private ISPSO12BrowseNodePropertyList m_ISPSO12BrowseNodePropertyList;

        /// <summary>
        /// Constructor that has string property parameter.
        /// </summary>
        /// <param name="value">A string data.</param>
        internal SPSO12BrowseNodePropertyValue(string value)
        {
            SPSO12Log.Verbose("SPSO12BrowseNodePropertyValue.SPSO12BrowseNodePropertyValue() Entered");
            // A null string leaves every field null, so all three Is* checks return false and the
            // value reads as empty rather than as a string.
            m_String = value;
            m_StringArrayList = null;
            m_ISPSO12BrowseNodePropertyList = null;

            SPSO12Log.Verbose("SPSO12BrowseNodePropertyValue.SPSO12BrowseNodePropertyValue() String inputed");
            SPSO12Log.Verbose("SPSO12BrowseNodePropertyValue.SPSO12BrowseNodePropertyValue() Exited");
        }

        /// <summary>
        /// Constructor that has ISPSO12StringArrayList property parameter.
        /// </summary>
        /// <param name="stringArrayList">A ISPSO12StringArrayList data.</param>
        internal SPSO12BrowseNodePropertyValue(ISPSO12StringArrayList stringArrayList)
        {
            SPSO12Log.Verbose("SPSO12BrowseNodePropertyValue.SPSO12BrowseNodePropertyValue() Entered");
            m_String = null;
            // Passing a null list gives the same all-null state as a null string; callers cannot
            // tell the two apart afterwards.
            m_StringArrayList = stringArrayList;
            m_ISPSO12BrowseNodePropertyList = null;

            SPSO12Log.Verbose("SPSO12BrowseNodePropertyValue.SPSO12BrowseNodePropertyValue() ISPSO12StringArrayList inputed");
            SPSO12Log.Verbose("SPSO12BrowseNodePropertyValue.SPSO12BrowseNodePropertyValue() Exited");
        }

        /// <summary>
        /// Constructor that has SPSO12BrowseNodePropertyList property parameter.
        /// </summary>
        /// <param name="value">A ISPSO12BrowseNodePropertyList data.</param>
        internal SPSO12BrowseNodePropertyValue(ISPSO12BrowseNodePropertyList value)
        {
            SPSO12Log.Verbose("SPSO12BrowseNodePropertyValue.SPSO12BrowseNodePropertyValue() Entered");
            m_String = null;
            m_StringArrayList = null;
            m_ISPSO12BrowseNodePropertyList = value;

            SPSO12Log.Verbose("SPSO12BrowseNodePropertyValue.SPSO12BrowseNodePropertyValue() ISPSO12BrowseNodePropertyList inputed");
            SPSO12Log.Verbose("SPSO12BrowseNodePropertyValue.SPSO12BrowseNodePropertyValue() Exited");
        }

        /// <summary>
        /// A boolean value to check whether the object is a string.
        /// </summary>
        public bool IsString
        {
            get
            {
                // The type test is a null test, so it stays right only while the constructors keep
                // the other two fields null.
                return (null != m_String);
            }
        }

        /// <summary>
        /// A boolean value to check whether the object is a ISPSO12StringArrayList.
        /// </summary>
        public bool IsStringArrayList
        {
            get
            {
                return (null != m_StringArrayList);
            }
        }

        /// <summary>
        /// A boolean value to check whether the object is a ISPSO12BrowseNodePropertyList.
        /// </summary>
        public bool IsISPSO12BrowseNodePropertyList
        {
            get
            {
                return (null != m_ISPSO12BrowseNodePropertyList);
            }
        }

        /// <summary>
        /// Get string data.
        /// </summary>
        public string StringValue
        {
            get
            {
                // Returns null whenever the value holds a list, so check IsString first instead of
                // treating null as an empty text.
                return m_String;
            }
        }

        /// <summary>
        /// Get ISPSO12StringArrayList data.
        /// </summary>
        public ISPSO12StringArrayList StringArrayListValue
        {
            get
            {
                return m_StringArrayList;
            }
        }

        /// <summary>
        /// Get ISPSO12BrowseNodePropertyList data.
        /// </summary>
        public ISPSO12BrowseNodePropertyList ISPSO12BrowseNodePropertyListValue
        {
            get
            {
                return m_ISPSO12BrowseNodePropertyList;
            }
        }
    }
}
