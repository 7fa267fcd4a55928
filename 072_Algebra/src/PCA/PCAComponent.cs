/*
 * Holds one named row of numbers: a group string, a label string and a double array, all exposed
 * as [Field] properties.
 */
using System;

namespace Algebra.PCA
{
	using EPO.Framework.Objects;

	[ShortTypeName("PCAComponent")]
	public class PCAComponent
	{
		string group;
		string label;
		double[] values;

		public PCAComponent(string group, string label, double[] values)
		{
			this.group = group;
			this.label = label;
			this.values = values;
		}

		[Field]
		public string Group
		{
			get
			{
				return this.group;
			}
			set
			{
				this.group = value;
			}
		}
		[Field]
		public string Label
		{
			get
			{
				return this.label;
			}
			set
			{
				this.label = value;
			}
		}
		[Field]
		public double[] Values
		{
			get
			{
				return this.values;
			}
			set
			{
				this.values = value;
			}
		}

		/// <summary>
		/// Overwrites the slot at Index in the existing array rather than appending. The array is
		/// never grown, so Index must lie within the length of the array passed in or set through
		/// Values.
		/// </summary>
		public void AddVal(double val, int Index)
		{
				values[Index] = val;
		}
	}
}
