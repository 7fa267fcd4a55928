/*
 * Serializes one view row into a SerializationInfo. GetObjectData accepts only a DataRow, whose
 * columns are read by their OrdProcGetParentWebMetaInfo ordinals. GetDataFromDataSet registers the
 * view ID with the context's ViewForms, then adds the name, the flags, a type derived from the
 * flags, many boolean switches, and optional columns only when they are not DBNull.
 * GetViewTypeFromFlags picks the first matching bit, and ViewTypeToString turns the result into an
 * upper-case name.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;
using System.Data;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class ViewSerializer : ExportSerializer
    {
        public ViewSerializer(ExportContext context)
            :base(context)
        {
        }

        protected void GetDataFromDataSet(object obj, SerializationInfo info)
        {
            DataRow row = (DataRow)obj;
            // The value at the ListId ordinal is turned into text and parsed as the view's GUID,
            // and text that is not a GUID throws. The same GUID is both registered with ViewForms
            // and exported as Name.
            Guid viewId = new Guid(row.ItemArray[(int)OrdProcGetParentWebMetaInfo.ListId].ToString());

            m_context.ViewForms.AddViewOrForms(viewId, WebPartType.View);

            info.AddValue("Name", viewId);

            // The column holds a boxed byte, so it is unboxed as byte before widening. DefaultView
            // is true only for PAGE_DEFAULTVIEW.
            PageType viewType = (PageType)Convert.ToInt32((byte)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.ListType]);
            info.AddValue("DefaultView", viewType == PageType.PAGE_DEFAULTVIEW);

            uint viewFlags = Convert.ToUInt32(row.ItemArray[(int)OrdProcGetParentWebMetaInfo.ViewFlags], CultureInfo.InvariantCulture);
            info.AddValue("Flags", viewFlags);

            // See ProcGetParentWebMetaInfo - Type is not returned in the XML
            // So may have to derive it from Flags
            string viewTypeString = GetViewTypeFromFlags(viewFlags);
            // Type is left out when none of the recognised bits is set.
            if (viewTypeString != null)
            {
                info.AddValue("Type", viewTypeString);
            }

            // Each of these columns must hold a boxed int because the cast unboxes it, and any
            // nonzero value becomes true.
            info.AddValue("Hidden", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.ViewHidden] != 0);
            info.AddValue("Threaded", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.ViewThreaded] != 0);
            info.AddValue("FPModified", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.ViewFPModified] != 0);
            info.AddValue("ReadOnly", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.ViewReadOnly] != 0);
            // The Scope column must hold a string. An empty one skips Scope, and Enum.Parse is
            // case-sensitive here and throws on an unknown name. A numeric string also parses, and
            // ToString then gives the member name when one exists.
            string scopeString = (string)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.Scope];
            if (!String.IsNullOrEmpty(scopeString))
            {
                info.AddValue("Scope", ((ViewScope)Enum.Parse(typeof(ViewScope), scopeString)).ToString());
            }
            info.AddValue("RecurrenceRowset", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.RecurrenceRowset] != 0);
            // ModerationType is added with its raw column value.
            info.AddValue("ModerationType", row.ItemArray[(int)OrdProcGetParentWebMetaInfo.ModerationType]);
            info.AddValue("Personal", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.Personal] != 0);
            info.AddValue("OrderedView", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.OrderedView] != 0);
            info.AddValue("MobileView", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.MobileView] != 0);
            info.AddValue("MobileDefaultView", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.MobileDefaultView] != 0);
            info.AddValue("DefaultViewForContentType", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.DefaultViewForContentType] != 0);
            info.AddValue("HackLockWeb", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.HackLockWeb] != 0);
            info.AddValue("FailIfEmpty", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.FailIfEmpty] != 0);
            info.AddValue("FreeForm", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.FreeForm] != 0);
            info.AddValue("FileDialog", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.FileDialog] != 0);
            info.AddValue("AggregateView", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.AggregateView] != 0);
            info.AddValue("IncludeRootFolder", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.IncludeRootFolder] != 0);
            info.AddValue("IncludeVersions", (int)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.IncludeVersions] != 0);

            if (!(row.ItemArray[(int)OrdProcGetParentWebMetaInfo.ListTitle] is DBNull))
            {
                info.AddValue("DisplayName", row.ItemArray[(int)OrdProcGetParentWebMetaInfo.ListTitle]);
            }

            // The content type ID is built from the column's bytes and left out when it equals the
            // built-in System content type.
            if (!(row.ItemArray[(int)OrdProcGetParentWebMetaInfo.ContentTypeId] is DBNull))
            {
                DLContentTypeId contentTypeId = new DLContentTypeId(row.ItemArray[(int)OrdProcGetParentWebMetaInfo.ContentTypeId] as Byte[]);
                if (!contentTypeId.Equals(BuiltInContentTypeId.System))
                {
                    info.AddValue("ContentTypeID", contentTypeId.ToString());
                }
            }

            // Url and FileId are always added, even when the column is DBNull.
            info.AddValue("Url", row.ItemArray[(int)OrdProcGetParentWebMetaInfo.Url]);

            info.AddValue("FileId", row.ItemArray[(int)OrdProcGetParentWebMetaInfo.FileId]);

            // Each of these optional columns is added raw and only when it is not DBNull.
            if (!(row.ItemArray[(int)OrdProcGetParentWebMetaInfo.BaseViewId] is DBNull))
            {
                info.AddValue("BaseViewID", row.ItemArray[(int)OrdProcGetParentWebMetaInfo.BaseViewId]);
            }
            if (!(row.ItemArray[(int)OrdProcGetParentWebMetaInfo.WebPartZoneId] is DBNull))
            {
                info.AddValue("WebPartZoneID", row.ItemArray[(int)OrdProcGetParentWebMetaInfo.WebPartZoneId]);
            }
            if (!(row.ItemArray[(int)OrdProcGetParentWebMetaInfo.IsIncluded] is DBNull))
            {
                info.AddValue("IsIncluded", row.ItemArray[(int)OrdProcGetParentWebMetaInfo.IsIncluded]);
            }
            if (!(row.ItemArray[(int)OrdProcGetParentWebMetaInfo.WebPartOrder] is DBNull))
            {
                info.AddValue("WebPartOrder", row.ItemArray[(int)OrdProcGetParentWebMetaInfo.WebPartOrder]);
            }
            if (!(row.ItemArray[(int)OrdProcGetParentWebMetaInfo.FrameState] is DBNull))
            {
                info.AddValue("FrameState", row.ItemArray[(int)OrdProcGetParentWebMetaInfo.FrameState]);
            }
            // SchemaXml is wrapped as an Element, while field and content type XML elsewhere use
            // Fragment.
            if (!(row.ItemArray[(int)OrdProcGetParentWebMetaInfo.SchemaXml] is DBNull))
            {
                info.AddValue("SchemaXml",
                    new XmlString(((string)row.ItemArray[(int)OrdProcGetParentWebMetaInfo.SchemaXml]), XmlStringType.Element), typeof(XmlString));
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for null and InvalidOperationException for anything that is
        /// not a DataRow.
        /// </summary>
        public override void GetObjectData(object obj, SerializationInfo info)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            if (!(obj is DataRow))
            {
                throw new InvalidOperationException();
            }
            GetDataFromDataSet(obj, info);
        }

        /// <summary>
        /// Bits are tested in a fixed order and the first match wins, so Grid takes precedence over
        /// Chart, Calendar, Gantt, Recurrence and Html. Recurrence is bit 0x2000, so a flags value
        /// with 0x1 set but not 0x2000, and none of the earlier bits, yields HTML.
        /// </summary>
        string GetViewTypeFromFlags(uint flags)
        {
            // Returns null when none of the six bits is set; for example, flags 0 or 0x2 give
            // null. Flags 0x20801 give GRID because 0x800 is tested before 0x20000 and 0x1.
            string result = null;

            if ((flags & 0x00000800u) != 0)
            {
                return ViewTypeToString(ViewType.Grid);
            }
            else if ((flags & 0x00020000u) != 0)
            {
                return ViewTypeToString(ViewType.Chart);
            }
            else if ((flags & 0x00080000u) != 0)
            {
                return ViewTypeToString(ViewType.Calendar);
            }
            else if ((flags & 0x04000000u) != 0)
            {
                return ViewTypeToString(ViewType.Gantt);
            }
            else if ((flags & 0x00002000u) != 0)
            {
                return ViewTypeToString(ViewType.Recurrence);
            }
            else if ((flags & 0x00000001u) != 0)
            {
                return ViewTypeToString(ViewType.Html);
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// Maps six ViewType members to upper-case names, and any other value gives null.
        /// </summary>
        public string ViewTypeToString(ViewType type)
        {
            string result = null;

            switch (type)
            {
                case ViewType.Grid:
                    return "GRID";

                case ViewType.Recurrence:
                    return "RECURRENCE";

                case ViewType.Html:
                    return "HTML";

                case ViewType.Calendar:
                    return "CALENDAR";

                case ViewType.Gantt:
                    return "GANTT";

                case ViewType.Chart:
                    return "CHART";

                default:
                    return result;
            }
        }
    }
}
