using System;
using System.Diagnostics;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// responsible for uniquely identifying a list template in a specific site
    /// </summary>
    [DebuggerDisplay("Type = {Type},Name = {TemplateName}")]
    internal class ListTemplateSubKey
    {
        public static readonly ListTemplateSubKey InvalidKey = new ListTemplateSubKey(-1, null);

        private int m_type;
        // name of the list template
        private string m_name;
        private int m_hashCode = 0;

        public ListTemplateSubKey(int type, string name)
        {
            m_type = type;
            m_name = name;
        }

        /// <summary>
        /// Type and name define equality; the name is compared without regard to case.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (Object.ReferenceEquals(this, obj))
            {
                return true;
            }
            ListTemplateSubKey other = obj as ListTemplateSubKey;
            if (other == null)
            {
                return false;
            }
            // no need to compare the base type since Template Name and type should be unique for 
            // a list instance. If they are the same, but the base type is different it is a bad data in site metadata catalog 
            return this.m_type == other.m_type && String.Equals(this.m_name, other.m_name, StringComparison.InvariantCultureIgnoreCase);
        }

        public override int GetHashCode()
        {
            // The hash is lowered to match the case-insensitive equality; zero means not yet
            // computed, so a real hash of zero is recomputed on every call.
            if (m_hashCode == 0)
            {
                String temp = String.Format("{0}{1}", m_type, m_name);
                m_hashCode = temp.ToLower().GetHashCode();
            }
            return m_hashCode;
        }
    }

    /// <summary>
    /// responsible for uniquely identifying a list template in a specific site and also if exists, the meta base case.
    /// </summary>
    [DebuggerDisplay("Type = {SubKey.Type},Name = {SubKey.TemplateName},BaseType={BaseType}")]
    internal class ListTemplateKey
    {
        public static readonly ListTemplateKey InvalidKey = new ListTemplateKey(ListTemplateSubKey.InvalidKey, ListBaseType.Invalid);

        private ListBaseType m_baseType;
        private ListTemplateSubKey m_subKey;

        public ListTemplateKey(int type, string tmplName, ListBaseType baseType)
        {
            m_subKey = new ListTemplateSubKey(type, tmplName);
            m_baseType = baseType;
        }

        public ListTemplateKey(ListTemplateSubKey subKey, ListBaseType baseType)
        {
            m_subKey = subKey;
            m_baseType = baseType;
        }

        public ListTemplateSubKey SubKey
        {
            get { return m_subKey; }
        }
        public ListBaseType BaseType
        {
            get { return m_baseType; }
        }
        
        public override bool Equals(object obj)
        {
            if (Object.ReferenceEquals(this, obj))
            {
                return true;
            }
            ListTemplateKey other = obj as ListTemplateKey;
            if (other == null)
            {
                return false;
            }

            return Object.Equals(this.m_subKey, other.m_subKey) && m_baseType == other.m_baseType;
        }

        /// <summary>
        /// Hashing only the sub key keeps keys that differ only by base type in the same bucket,
        /// which agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return m_subKey.GetHashCode();
        }
    }
}
