/*
 * Derives a covariance-style value from two collections by multiplying their Correlation result by
 * each collection's Std. The cleaned and mean-adjusted overloads unwrap their inner collections
 * and forward to the plain overload.
 */
using Algebra.Collections;

namespace Algebra.Statistics
{
	public class CorrelationVariance
	{
        #region Construction
		public CorrelationVariance()
		{}
        #endregion

        public static double Calculate ( NumberCollection Collection1 , NumberCollection Collection2 )
        {
            // Example: a correlation of 0.5 with Std values 2 and 3 gives 0.5 × 2 × 3 = 3.
            return Correlation.Calculate ( Collection1 , Collection2 ) * Collection1.Std * Collection2.Std;
        }

        public static double Calculate ( CleanedNumberCollection Collection1 , CleanedNumberCollection Collection2 )
        {
            return Calculate ( Collection1.Cleaned , Collection2.Cleaned );
        }

        public static double Calculate ( MeanAdjustedCollection Collection1 , MeanAdjustedCollection Collection2 )
        {
            return Calculate ( Collection1.Adjusted , Collection2.Adjusted );
        }
    }
}
