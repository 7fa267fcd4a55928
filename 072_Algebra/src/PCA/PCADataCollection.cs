/*
 * Keeps a list of PCAData items whose value types all match the first item, together with the
 * settings Percentage, ScaleData and CenterData. Result and AllResult are computed on first read
 * from the whole collection by PCACalculationResult and kept until Add or Clear changes the
 * contents. Add and Clear drop both cached results and then raise ContentsChanged, so a subscriber
 * that rereads Result gets a fresh calculation.
 */
using System;
using System.Collections.Generic;
using EPO.Framework.Objects;

namespace Algebra.PCA
{
    [ShortTypeName("PCADataList")]
    public class PCADataCollection : IEnumerable<PCAData>
    {
        private List<PCAData> list = new List<PCAData>();

        [FieldAttribute]
        public List<PCAData> List
        {
            get
            {
                return list;
            }
            set
            {
                // Assigning a new list skips the type check in InternalAdd, leaves any cached
                // result in place and raises no event.
                list = value;
            }
        }

        private PCACalculationResult result = null;
        private PCACalculationResult allresult = null;

        [FieldAttribute]
        public double Percentage
        {
            get
            {
                return percentage;
            }
            set
            {
                percentage = value;
                return;
            }
        }
        /// <summary>
        /// Starts at 99.9 unless set; setting it, ScaleData or CenterData leaves an already cached
        /// Result or AllResult unchanged.
        /// </summary>
        double percentage = 99.9;

        [FieldAttribute]
        public bool ScaleData
        {
            get
            {
                return scaleData;
            }
            set
            {
                scaleData = value;
                return;
            }
        }
        bool scaleData = false;

        [FieldAttribute]
        public bool CenterData
        {
            get
            {
                return centerData;
            }
            set
            {
                centerData = value;
                return;
            }
        }
        bool centerData = false;
           
        [FieldAttribute]
        public PCACalculationResult Result
        {
            get
            {
                // Computed from the current collection on first read; the setter lets
                // ForceRecalculate clear it by assigning null.
                if (result == null)
                {
                    result = PCACalculationResult.Calculate(this);
                }
                return result;
            }
            set
            {
                result = value;
                return; 
            }
        }

        [FieldAttribute]
        public PCACalculationResult AllResult
        {
            get
            {
                // Cached the same way; ForceRecalculate clears allresult after Add or Clear.
                if (allresult == null)
                {
                    allresult = PCACalculationResult.CalculateAll(this);
                }
                return allresult;
            }
        }

        private void ForceRecalculate()
        {
            Result = null;
            allresult = null;
            return;
        }

        private bool InternalAdd(PCAData data)
        {
            // An empty list accepts any item, and that first item fixes the value types; a later
            // item that does not match is rejected with false, and the list and caches stay as
            // they were.
            if (list.Count > 0 && list[0].AreValueTypesEqual(data) == false)
                return false;
            list.Add(data);
            return true;
        }

        public bool Add(PCAData data)
        {
            if (InternalAdd(data))
            {
                // The caches are dropped before the event fires, so a handler that reads Result
                // sees the added item.
                ForceRecalculate();
                OnContentsChanged(EventArgs.Empty);
                return true;
            }
            return false;
        }

        public void Clear()
        {
            // Clearing an empty list does nothing and raises no event.
            if (list.Count > 0)
            {
                list.Clear();
                ForceRecalculate();
                OnContentsChanged(EventArgs.Empty);
            }
        }

        public PCADataCollection Clone()
        {
            PCADataCollection ret = new PCADataCollection();

            foreach (PCAData pd in this)
            {
                // Each item is written to an XML string and rebuilt from it, then added through
                // Add with its type check; cached results are not carried over, so the clone
                // computes its own on first read.
                string s = XmlExporter.ExportToXmlString("data", pd);
                ret.Add((PCAData)XmlBuilder.BuildFromXmlString(null, s));
            }
            ret.Percentage = Percentage;
            ret.ScaleData = ScaleData;
            ret.CenterData = CenterData;

            return ret;
        }

        #region IEnumerable<PCAData> Members

        public IEnumerator<PCAData> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion


        public int Count
        {
            get
            {
                return list.Count;
            }
        }

        public PCAData this[int index]
        {
            get
            {
                return list[index];
            }
        }

        public event EventHandler ContentsChanged;
        
        protected void OnContentsChanged(EventArgs e)
        {
            // Within this class it is called from Add after an accepted item and from Clear on a
            // non-empty list.
            if (ContentsChanged != null)
                ContentsChanged(this, e);
        }
    }
}
