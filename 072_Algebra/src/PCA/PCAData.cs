/*
 * Holds one labelled row for the principal component analysis: its Group and Label, its numbers
 * per column, and an object describing what kind of values they are.
 */
namespace Algebra.PCA {
    
    using System;
    using EPO.Framework.Objects;

    [ShortTypeName("PCAData")]
    public class PCAData {

        string group;
        string label;
        double[] values;
        object valueType;

        public PCAData() {
        }

        public PCAData(String group, String label, double[] values,object valueType) {
            this.group = group;
            this.label = label;
            // The constructor stores a copy of the array, so later changes to the caller's array
            // do not reach this row; the Values setter stores the array it is given.
            this.values = (double[])values.Clone();
            this.valueType = valueType;
        }

        [Field]
        public string Group {
            get { return group; }
            set { group = value; }
        }

        [Field]
        public string Label {
            get { return label; }
            set { label = value; }
        }

        [Field]
        public double[] Values {
            get { return values; }
            set { values = value; }
        }

        [Field]
        public object ValueType {
            get { return valueType; }
            set { valueType = value; }
        }

        /// <summary>
        /// Two rows match when they have the same number of values and equal ValueType;
        /// object.Equals treats two null types as equal.
        /// </summary>
        public bool AreValueTypesEqual(PCAData other) {
            return Values.Length == other.Values.Length && object.Equals(ValueType,other.ValueType);
        }

    }
}
