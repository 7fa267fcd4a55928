using System;
using System.Collections.Generic;
using System.Globalization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// A content type id, "0x" followed by one part per generation: two hex digits for a built-in
    /// child, or "00" and a 32-digit GUID for a custom child. "0x0101" is a child of "0x01".
    /// </summary>
    public class DLContentTypeId
    {
        private readonly string m_id;

        public static readonly DLContentTypeId RootContentTypeId = new DLContentTypeId("0x");

        public DLContentTypeId(string id)
        {
            m_id = "0x" + id.Substring(2).ToUpperInvariant();
        }

        public DLContentTypeId(byte[] id)
        {
            m_id = "0x" + (id == null ? string.Empty : BitConverter.ToString(id).Replace("-", string.Empty));
        }

        public byte[] ToByteArray()
        {
            byte[] bytes = new byte[(m_id.Length - 2) / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = byte.Parse(m_id.Substring(2 + i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return bytes;
        }

        // The lengths of the parts after "0x", oldest generation first.
        private List<int> Parts()
        {
            List<int> parts = new List<int>();
            int pos = 2;
            while (pos < m_id.Length)
            {
                int len = (m_id.Length - pos >= 34 && m_id.Substring(pos, 2) == "00") ? 34 : 2;
                parts.Add(len);
                pos += len;
            }
            return parts;
        }

        public int Generations
        {
            get { return Parts().Count; }
        }

        public DLContentTypeId Parent
        {
            get
            {
                List<int> parts = Parts();
                return parts.Count == 0 ? this : new DLContentTypeId(m_id.Substring(0, m_id.Length - parts[parts.Count - 1]));
            }
        }

        // A custom content type has a GUID part in its id.
        public bool IsCustom
        {
            get { return Parts().Contains(34); }
        }

        // True for this id and every id below it.
        public bool IsChildOf(DLContentTypeId id)
        {
            return m_id.StartsWith(id.m_id, StringComparison.Ordinal);
        }

        // This id and its ancestors, with the root on top.
        public Stack<DLContentTypeId> GetFamilyIds()
        {
            Stack<DLContentTypeId> ids = new Stack<DLContentTypeId>();
            DLContentTypeId id = this;
            ids.Push(id);
            while (id.Generations > 0)
            {
                id = id.Parent;
                ids.Push(id);
            }
            return ids;
        }

        public override bool Equals(object obj)
        {
            DLContentTypeId other = obj as DLContentTypeId;
            return other != null && other.m_id == m_id;
        }

        public override int GetHashCode()
        {
            return m_id.GetHashCode();
        }

        public static bool operator ==(DLContentTypeId a, DLContentTypeId b)
        {
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(DLContentTypeId a, DLContentTypeId b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return m_id;
        }
    }

    /// <summary>
    /// The ids of the built-in content types the export looks for.
    /// </summary>
    public static class BuiltInContentTypeId
    {
        public static readonly DLContentTypeId System = new DLContentTypeId("0x");
        public static readonly DLContentTypeId WorkflowTask = new DLContentTypeId("0x010801");
        public static readonly DLContentTypeId WorkflowHistory = new DLContentTypeId("0x0109");
    }
}
