/*
 * Computes the sample covariance of two equal-length collections: deviations from each mean are
 * multiplied pairwise, summed and divided by Count - 1. The mean-adjusted and cleaned overloads
 * pass their inner collections to that same calculation.
 */
using System;
using Algebra.Collections;

namespace Algebra.Statistics
{
	public class Covariance
	{
        #region Construction
		public Covariance()
		{}
        #endregion

        public static double Calculate ( NumberCollection Collection1 , NumberCollection Collection2 )
        {
            // Values are paired by index, so differing counts are rejected before any arithmetic.
            if ( Collection1.Count != Collection2.Count )
            {
                throw new ApplicationException("Covariance can not be calculated if collections are different size");
            }
            
            // Despite their names, sumXi and sumYi hold each collection's mean.
            double sumXi = Collection1.Avg;
            double sumYi = Collection2.Avg;

            double val = 0;

            for ( int i = 0; i < Collection1.Count; i++)
            {
                double Xi = Collection1[i] - sumXi;
                double Yi = Collection2[i] - sumYi;

                val +=  ( Xi * Yi ) ;
            }
            // Example: X = {1,2,3} and Y = {2,4,6} have means 2 and 4, products 2, 0 and 2, sum 4,
            // result 4 / 2 = 2. A single pair gives 0 / 0, which is NaN.
            return val / ( Collection1.Count - 1 );

        }

        public static double Calculate ( MeanAdjustedCollection Collection1 , MeanAdjustedCollection Collection2 )
        {
            return Calculate ( Collection1.Adjusted , Collection2.Adjusted );
        }

        public static double Calculate ( CleanedNumberCollection Collection1 , CleanedNumberCollection Collection2 )
        {
            return Calculate ( Collection1.Cleaned , Collection2.Cleaned );
        }
    }
}
