/*
 * Stores doubles in a growable array buffer in which only the first count slots hold values, and
 * updates a running sum on every add and remove. Min, max and the two scaled copies are recomputed
 * lazily: each mutation sets needEvaluate, and the next read of Min, Max, ScaledList,
 * AutoScaledList or VarCoeff runs DoEvaluate once. Avg and Std are computed from the sum and the
 * buffer on each call. Enumeration, copying and cloning also read only the first count entries.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Algebra.Collections
{
	/// <summary>
	/// A class representing a collection of numbers
	/// </summary>
	[Serializable]
	public class NumberCollection: ICollection, ICloneable
	{
		string name="NumberColledction";
		
		/// <summary>
		/// Backing buffer, usually longer than count; slots at count and beyond are spare capacity.
		/// </summary>
		double[] thisList=null;
		double[] thisscaledList=null;
		double[] thisautoScaledList=null;
		/// <summary>
		/// Number of valid entries in thisList, as opposed to the buffer's length.
		/// </summary>
		int count=0;

		double min = 0;
		double max = 0;
		double sum = 0;
		/// <summary>
		/// True when min, max and the scaled lists no longer match thisList and must be rebuilt
		/// before they are read.
		/// </summary>
		bool needEvaluate = false;

		public NumberCollection() 
		{}
		
		public NumberCollection( string CollectionName )
		{
			name = CollectionName;
		}

		public NumberCollection( NumberCollection clone )
		{
			if( clone.count != 0 )
			{
				// Copy all members
				thisList  = (double[])clone.thisList.Clone();
				count   = clone.count;
				name    = clone.name;
				sum     = clone.sum;
				// A stale source copies only its flag, so this clone rebuilds min, max and the
				// scaled lists on its next read instead of copying out-of-date values.
				if( clone.needEvaluate )
				{
					needEvaluate = true;
				}
				else
				{
					needEvaluate = false;
					min    = clone.min;
					max    = clone.max;
					thisscaledList = (double[])clone.thisscaledList.Clone();
					thisautoScaledList = (double[])clone.thisautoScaledList.Clone();
				}
			}
		}
			
		public NumberCollection(int capacity)
		{
			thisList = new double[capacity];
		}

		public NumberCollection(int capacity, string CollectionName)
		{
			name = CollectionName;
			thisList = new double[capacity];
		}

		public NumberCollection(double[] values)
		{
			AddRange(values);
		}

		public NumberCollection(double[] values, string CollectionName)
		{
			name = CollectionName;
			AddRange(values);
		}

		public NumberCollection(ICollection values)
		{
			AddRange(values);
		}

		public NumberCollection(ICollection values, string CollectionName)
		{
			AddRange(values);
			name = CollectionName;
		}


		#region Properties

		public string Name { get { return name; } set { name=value; }}
		/// <summary>
		/// Returns the whole buffer, including any spare slots past Count.
		/// </summary>
		public double[] TheList { get { return thisList; } }
		public double[] ScaledList { get { CheckEvaluate(); return thisscaledList; } }
		public double[] AutoScaledList { get { CheckEvaluate(); return thisautoScaledList; } }
		public double this[int idx] 
		{
			get 
			{
				// The check is against count rather than the buffer length, so spare capacity
				// cannot be read through the indexer.
				if (idx < 0 || idx >= count)
					throw new System.ApplicationException( "Index out of Range");

				return thisList[idx];
			}
		}

		public int Count
		{
			get
			{
				return count;
			}
		}

		public double Avg
		{
			get 
			{
				if( count == 0 )
				{
					throw new System.ApplicationException( "Cannot calculate average for empty list");
				}
				return sum / count;
			}
		}

		public double Min 
		{ 
			get
			{ 
				CheckEvaluate(); 
				return min; 
			}
		}

		public double Max 
		{
			get 
			{
				CheckEvaluate(); 
				return max; 
			}
		}

		public double Sum { get { return sum; } }

		public double Range { get { return Max - Min; } }

		public double Std
		{
			get
			{
				if( count == 0 )
				{
					throw new System.ApplicationException( "Cannot calculate std for empty list");
				}

				double avg = Avg;
				// A single value has no spread, and without this check the n-1 divisor below would
				// be zero.
				if( Count == 1 )
				{
					return 0;
				}

				double sumsq = 0;
				for( int i=0; i<count; i++ )
				{
					sumsq += Math.Pow( avg - thisList[i], 2 );
				}

				// Bessel's correction n-1 for unbiased estimator
				return Math.Sqrt(sumsq / (count-1));
			}
		}

		public double VarCoeff
		{
			get
			{
				if( count == 0 )
				{
					throw new System.ApplicationException( "Cannot calculate varcoeff for empty list");
				}

				CheckEvaluate();
				// Expressed as a percentage: with std 1.414 and avg 3 the result is about 47.1.
				return 100 * Std / Avg;
			}
		}

		void CheckEvaluate()
		{
			if( needEvaluate )
			{
				DoEvaluate();
			}
		}

		void DoEvaluate()
		{
			// Sum is recomputed here from the buffer, so it also corrects the running total kept
			// by the add and remove methods.
			needEvaluate = false;
			sum = 0;
			min = 0;
			max = 0;

			thisscaledList = new double[count];
			thisautoScaledList = new double[count];

			// Compute sum, min and max
			for( int i=0; i < count; i++ )
			{
				double value = thisList[i];
				sum += value;
				if( i == 0 )
				{
					min = value;
					max = value;
				}
				else
				{
					min = Math.Min( min, value );
					max = Math.Max( max, value ); 
				}
			}

			for( int i=0; i < count; i++ )
			{
				// Avg and Std read sum and thisList directly, so they see the sum just rebuilt
				// above; for 2 and 4, scaled gives 0.667 and 1.333.
				thisscaledList[i] = this[i] / Avg;
				thisautoScaledList[i] = this[i] / Std;
			}
		}
		#endregion


		#region Reserve
		/// <summary>
		/// Reserve extra space for additional items
		/// </summary>
		/// <param name="extraCapacity">Number of spaces to add</param>
		public void Reserve( int extraCapacity )
		{
			if( thisList == null )
			{
				thisList = new double[extraCapacity + 10];
			}
			else
			{
				// Example: with count 100 and 1 extra in a full buffer of 100, the new length is 5
				// + 101*11/10 = 5 + 111 = 116.
				if( count + extraCapacity > thisList.Length )
				{
					// Allocate some extra space to avoid frequent reallocations
					double[] newlist = new double[ 5 + ( count + extraCapacity ) * 11/10 ];
					thisList.CopyTo( newlist, 0 );
					thisList = newlist;
				}
			}
		}
		#endregion


		#region Add
		public void Add( double value )
		{
			Reserve(1);
			thisList[count++] = value;
			sum += value;
			needEvaluate = true;
		}


		public void AddRange( double[] values )
		{
			Reserve( values.Length );

			// Copy the values to the end of the buffer
			values.CopyTo( thisList, count );
			// The running sum is extended here because Add and the other mutators keep it current
			// without a full re-evaluation.
			for( int i = 0; i < values.Length; i++ )
			{
				sum += values[i];
			}

			count += values.Length;
			needEvaluate = true;
		}


		public void AddRange( ICollection values )
		{
			Reserve( values.Count );
			// ICollection has no indexer, so the values are summed from the buffer after they are
			// copied into it.
			values.CopyTo( thisList, count );
			for( int i = 0; i < values.Count; i++ )
			{
				sum += thisList[ count + i ];
			}

			count += values.Count;
			needEvaluate = true;
		}
		#endregion

		/// <summary>
		/// Add a number of same values
		/// </summary>
		/// <param name="number">number of times to add</param>
		/// <param name="value">The value to add</param>
		public void AddTimes( int number, double value )
		{
			if( number > 0 )
			{
				Reserve( number );
				for( int i=0; i < number; i++ )
				{
					thisList[count++] = value;
				}
				// Adds the repeated value to the sum in one step; a count of zero or less changes
				// nothing.
				sum += number * value;
				needEvaluate = true;
			}
		}


		#region RemoveAt
		public void RemoveAt( int idx )
		{
			if (idx < 0 || idx >= count)
				throw new System.ApplicationException("Index out of Range");

			sum -= thisList[idx];
			// Shifts the tail left by one to close the gap; the buffer length stays the same.
			System.Array.Copy(thisList, idx+1, thisList, idx, count-idx-1);
			count--;
			needEvaluate = true;
		}
		#endregion


		public void Sort()
		{
			try
			{
				Array.Sort( thisList, 0, count );
				// Sorting changes the order of the scaled lists, so they have to be rebuilt.
				needEvaluate = true;
			} 
			catch( Exception ex )
			{
				Console.WriteLine( ex );
			}
		}


		#region ICollection overrides
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public void CopyTo(Array array, int index)
		{
			if (count > 0) System.Array.Copy(thisList, 0, array, index, count);
		}

		public object SyncRoot
		{
			get
			{
				return this;
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// The enumerator holds the current array reference and count, so a later reallocation
			// or removal is not seen by it.
			return new ListEnumerator(thisList, count);
		}

		public ListEnumerator GetEnumerator()
		{
			return new ListEnumerator(thisList, count);
		}


		object ICloneable.Clone()
		{
			return new NumberCollection(this);
		}

		public NumberCollection Clone()
		{
			return new NumberCollection(this);
		}

#endregion ICollection overrides

		#region Enumerator class
		public class ListEnumerator : IEnumerator
		{
			double[] list;
			int count;
			int index;

			public ListEnumerator( double[] list, int count )
			{
				this.list = list;
				this.count = count;
				// Starts before the first element, so MoveNext must be called before Current is
				// read.
				index = -1;
			}

			public void Reset()
			{
				index = -1;
			}

			public double Current
			{
				get
				{
					return list[index];
				}
			}

			Object IEnumerator.Current
			{
				get
				{
					return list[index];
				}
			}

			public bool MoveNext()
			{
				if( ++index < count ) return true;
				return false;
			}
		}
		#endregion


	}
}
