using System;

using Algebra.Collections;

namespace Algebra.Statistics
{
	/// <summary>
	/// Summary description for Correlation.
	/// </summary>
	public class Correlation
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public Correlation()
		{
		}

		/// <summary>
		/// Calculate Correlation Using Both Collections
		/// </summary>
		/// <param name="Collection1"></param>
		/// <param name="Collection2"></param>
		/// <returns></returns>
		public static double Calculate(NumberCollection Collection1,NumberCollection Collection2)
		{
			// Only the first MinimalSize pairs are used when the lengths differ, but each Avg
			// covers its whole collection.
			int MinimalSize = Math.Min(Collection1.Count, Collection2.Count);

			/// Correlation wont work with as little as 2 points !
			if (MinimalSize >= 3)
			{
				double YValue, YValue2, StdvX, StdvY, SumStdvXY;

				YValue = 0.0;  
				YValue2 = 0.0;
				StdvX = 0.0;
				StdvY = 0.0;
				SumStdvXY = 0.0;

				for(int i = 0; i < MinimalSize; i++)
				{
					YValue = (Collection1[i] - Collection1.Avg);
					YValue2 = (Collection2[i] - Collection2.Avg);

					StdvX += YValue * YValue;
					StdvY += YValue2 * YValue2;
					SumStdvXY += YValue * YValue2;
				}

				/// Divide By Zero Error Check
				if (StdvX == 0.0 || StdvY == 0.0)
					throw new System.ApplicationException("Correlation Divide By Zero Exception");		// Cannot Find Correlation!
				else
					return (SumStdvXY / Math.Sqrt(StdvX * StdvY));
			}
			else
				return 0.0;			// No Correlation With Only 2 Points!
		}

		/// <summary>
		/// Calculate Correlation Using Cleaned Collections
		/// </summary>
		/// <param name="Collection1"></param>
		/// <param name="Collection2"></param>
		/// <returns></returns>
		public static double Calculate(CleanedNumberCollection Collection1,CleanedNumberCollection Collection2)
		{
			return Calculate(Collection1.Cleaned,Collection2.Cleaned);
		}

		/// <summary>
		/// Calculate Correlation Using Mean Adjusted Collections
		/// </summary>
		/// <param name="Collection1"></param>
		/// <param name="Collection2"></param>
		/// <returns></returns>
		public static double Calculate(MeanAdjustedCollection Collection1,MeanAdjustedCollection Collection2)
		{
			return Calculate(Collection1.Adjusted,Collection2.Adjusted);
		}
	}
}
