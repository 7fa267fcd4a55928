/*
 * Wraps a SerializationInfo so callers can add values, skip database nulls and test whether a name
 * has been added. Contains builds a sorted list of entry names on its first call and
 * binary-searches that list afterwards. The list is never rebuilt, so names added after the first
 * Contains call are not found.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Data;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    internal class SerializationInfoHelper
    {
        private SerializationInfo m_info;
        private List<string> m_infoEntries;


        private SerializationInfoHelper()
        {
        }

        public SerializationInfoHelper(SerializationInfo info)
        {
            m_info = info;
        }

        public void AddValue(string entryName, object entryValue)
        {
            m_info.AddValue(entryName, entryValue);
        }

        public void AddValue(string entryName, int column, DataRow row, bool nullable)
        {
            // A DBNull column adds no entry, so the name is simply absent from the info.
            if (!(row.ItemArray[column] is DBNull))
            {
                AddValue(entryName, row.ItemArray[column]);
            }
        }

        public bool Contains(string entryName)
        {
            if (m_infoEntries == null)
            {
                PopulateEntriesList();
            }
           
            // BinarySearch uses the same default string comparer as the Sort in
            // PopulateEntriesList; it finds matches only because the two agree.
            return m_infoEntries.BinarySearch(entryName) >= 0;
        }

        private void PopulateEntriesList()
        {
            m_infoEntries = new List<string>(m_info.MemberCount);
            foreach (SerializationEntry se in m_info)
            {
                m_infoEntries.Add(se.Name); 
            }

            m_infoEntries.Sort();
        }

        public SerializationInfo Info
        {
            get
            {
                return m_info;
            }
        }

    }
}
