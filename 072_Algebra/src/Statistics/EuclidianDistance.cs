/*
 * Computes straight-line distances between a measurement and reference data. The overloads taking
 * arrays of collections compare against the average of each collection; the cleaned and mean
 * adjusted variants first pick out their Cleaned or Adjusted numbers. The overloads taking a
 * single collection or list compare element by element instead. The RBF variants return the
 * squared distance without the root.
 */
namespace Algebra.Statistics {

    using System;
    using Algebra.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Calculating euclidian distance.
    /// </summary>
    public class EuclidianDistance {

        public EuclidianDistance() {
        }


        /// <summary>
        /// Gives the distance from the measurement to the point made of the collections' averages.
        /// With averages (1, 2) and measurement (4, 6) the result is sqrt(3² + 4²) = 5.
        /// </summary>
        public static double Calculate(NumberCollection[] Reference, double[] Measurment) {

            if (Reference.Length != Measurment.Length) {
                throw new ApplicationException(@"Euclidian Distance can not be calculated if Referencedata is a different size then the Measurement");
            }

            double dist = 0;

            for (int baseE = 0; baseE < Reference.Length; baseE++) {
                dist = dist + Math.Pow((Reference[baseE].Avg - Measurment[baseE]), 2);
            }

            return Math.Sqrt(dist);
        }

        /// <summary>
        /// Uses each collection's outlier-free numbers, so removed outliers do not shift the
        /// averages.
        /// </summary>
        public static double Calculate(CleanedNumberCollection[] Reference, double[] Measurment) {
            NumberCollection[] cleanedReference = new NumberCollection[Reference.Length];
            for (int baseE = 0; baseE < Reference.Length; baseE++) {
                cleanedReference[baseE] = Reference[baseE].Cleaned;
            }

            return Calculate(cleanedReference, Measurment);
        }

        /// <summary>
        /// Adjusted values are centred on their own average, so the averages used here are near
        /// zero.
        /// </summary>
        public static double Calculate(MeanAdjustedCollection[] Reference, double[] Measurment) {
            NumberCollection[] adjustedReference = new NumberCollection[Reference.Length];
            for (int baseE = 0; baseE < Reference.Length; baseE++) {
                adjustedReference[baseE] = Reference[baseE].Adjusted;
            }

            return Calculate(adjustedReference, Measurment);
        }

        /// <summary>
        /// Loops over Reference.Count, so Measurement needs at least that many entries and any
        /// extra entries are ignored. No length check is made here.
        /// </summary>
        public static double Calculate(NumberCollection Reference, double[] Measurement) {
            double dist = 0;
            for (int baseE = 0; baseE < Reference.Count; baseE++) {
                dist = dist + Math.Pow((Reference[baseE] - Measurement[baseE]), 2);
            }
            return Math.Sqrt(dist);
        }

        /// <summary>
        /// Applies the same element-wise rule to lists; Measurement must be at least as long as
        /// Reference.
        /// </summary>
        public static double Calculate(List<double> Reference, List<double> Measurement) {
            double dist = 0;
            for (int baseE = 0; baseE < Reference.Count; baseE++) {
                dist = dist + Math.Pow((Reference[baseE] - Measurement[baseE]), 2);
            }
            return Math.Sqrt(dist);
        }

        /// <summary>
        /// Returns the sum of squared differences without the square root. For example, (1, 2)
        /// against (4, 6) gives 25, not 5.
        /// </summary>
        public static double CalculateRBF(NumberCollection Reference, double[] Measurement) {
            double dist = 0;
            for (int baseE = 0; baseE < Reference.Count; baseE++) {
                dist = dist + Math.Pow((Reference[baseE] - Measurement[baseE]), 2);
            }
            return dist;
        }

        public static double CalculateRBF(List<double> Reference, List<double> Measurement) {
            double dist = 0;
            for (int baseE = 0; baseE < Reference.Count; baseE++) {
                dist = dist + Math.Pow((Reference[baseE] - Measurement[baseE]), 2);
            }
            return dist;
        }
    }
}
