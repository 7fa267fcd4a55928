/*
 * Represents a list node that carries its template type, base type, versioning flag and flags, and
 * loads its children, properties and field-column map from the provider on demand. Each lazy value
 * is fetched once and cached in its own field. FieldColumnString is derived from FieldColumns, so
 * reading it first also triggers the provider's fields-string call. Template and base type are
 * fixed at construction, while EnableVersioning and Flags are assigned afterwards by the code that
 * builds the node.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Catalog
{
    using System;
    using System.Collections.Generic;

    public class CtlList : CtlObject
    {
        #region MemberVariables
        private ListBaseType m_listBaseType;
        private ListTemplateType m_tmplType;
        private string m_columnString;
        private bool m_enableVersioning;
        private ulong m_flags;
        /// <summary>
        /// Maps field names to string pairs produced by ListItemFieldsHelper, and is null until
        /// FieldColumns is first read.
        /// </summary>
        private Dictionary<string, KeyValuePair<string, string>> m_fieldNameToColumns;
        #endregion



        /// <summary>
        /// The parent must not be null, since its serializer provider is read directly.
        /// </summary>
        public CtlList(Guid id, string name, string serverRelativeUrl, ListTemplateType tmplType, ListBaseType listBaseType, 
            CtlObject parent, ICtlProvider ctlProvider, object arg)
            : base(id, name, serverRelativeUrl, parent, ctlProvider, parent.SerializerProvider, arg)
        {
            m_tmplType = tmplType;
            m_listBaseType = listBaseType;
        }

        #region Properties
        public override CatalogItemType CtlType
        {
            get { return CatalogItemType.List; }
        }

        public override List<CtlObject> Children
        {
            get
            {
                if (m_children == null)
                {
                    m_children = CtlProvider.GetListChilds(this, m_arg);
                }
                return m_children;
            }
        }

        public override CtlProperty Property
        {
            get
            {
                if (m_prop == null)
                {
                    m_prop = m_ctlProvider.GetListProperty(this, m_arg);
                }
                return m_prop;
            }
        }

        public override bool HasChild
        {
            get
            {
                // Reading HasChild forces the Children load, so the first read costs a full
                // provider call.
                return Children.Count > 0;
            }
        }

        public ListBaseType BaseType
        {
            get
            {
                return m_listBaseType;
            }
        }

        public ListTemplateType TemplateType
        {
            get
            {
                return m_tmplType;
            }
        }

        public bool EnableVersioning
        {
            get { return m_enableVersioning; }
            set { m_enableVersioning = value; }
        }

        public ulong Flags
        {
            get { return m_flags; }
            set { m_flags = value; }
        }

        /// <summary>
        /// Entry function to obtain the fields(columns) Define in the List.
        /// </summary>
        internal IDictionary<string, KeyValuePair<string, string>> FieldColumns
        {
            get
            {
                if (m_fieldNameToColumns == null)
                {
                    // The raw fields string comes from the provider and is parsed once. Later
                    // reads return the same dictionary instance.
                    string fieldsString = m_ctlProvider.GetListFieldsString(this, m_arg);
                    m_fieldNameToColumns = ListItemFieldsHelper.GetFieldColumns(fieldsString);
                }
                return m_fieldNameToColumns;
            }
        }

        /// <summary>
        /// According the value of the Fields, generate our customized column format string.
        /// </summary>
        internal string FieldColumnString
        {
            get
            {
                // Null means the string has not been built yet. It is derived from FieldColumns
                // and then cached.
                if (m_columnString == null)
                {
                    m_columnString = ListItemFieldsHelper.GetFieldColumnString(FieldColumns);
                }
                return m_columnString;
            }
        }
        #endregion
    }
}
