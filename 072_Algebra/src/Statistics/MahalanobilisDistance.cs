/*
 * Measures how far a measurement lies from reference data, scaled by the spread and co-variation
 * of the reference columns. Each reference collection is one dimension. A matrix is filled
 * pairwise with CorrelationVariance.Calculate and inverted, then the difference between the
 * measurement and the column averages is pushed through it to give a single number, whose root is
 * returned. The static Calculate overloads rebuild the matrix on every call, while LocalCalculate
 * builds it once per instance and reuses it until ResetLocalCalculate. Both paths can append
 * intermediate matrices to a text log file.
 */
namespace Algebra.Statistics {
    using System;
    using System.IO;
    using Algebra.Matrix;
    using Algebra.Collections;

    /// <summary>
    /// Mahalanobilis distance.
    /// </summary>
    public class MahalanobilisDistance {

        /// <summary>
        /// Matrix built from the reference on the first LocalCalculate after construction or a
        /// reset.
        /// </summary>
        private GeneralMatrix localCoVarMatrix;
        /// <summary>
        /// Inverse of that matrix, reused by every later LocalCalculate until a reset.
        /// </summary>
        private GeneralMatrix localInvertedCoVarMatrix;
        /// <summary>
        /// Stays true until LocalCalculate has built both matrices; ResetLocalCalculate sets it
        /// back.
        /// </summary>
        private bool CalculateReference = true;
        /// <summary>
        /// Reference saved with the cached matrices. Its averages, not those of later calls'
        /// Reference arguments, are subtracted from the measurement.
        /// </summary>
        private NumberCollection[] usedReference;

        /// <summary>
        /// Construct new MahalanobilisDistance.
        /// </summary>
        public MahalanobilisDistance() {
        }

        /// <summary>
        /// Log intermediate results.
        /// </summary>
        private static bool LogInfo = false;

        /// <summary>
        /// Appends the step name and a separator to the log file, followed by the matrix row by row
        /// when gm is not null. Passing null writes only the name, which the error path uses to
        /// record a message.
        /// </summary>
        private static void ShowMatrix(GeneralMatrix gm, string StepName) {
            using(StreamWriter sw = new StreamWriter(@"B:\MahaLog.txt", true)) {
                sw.WriteLine(@"");
                sw.WriteLine(StepName);
                sw.WriteLine(@"****************************************************");
                if (gm != null) {
                    for (int row = 0; row < gm.RowDimension; row++) {
                        for (int col = 0; col < gm.ColumnDimension; col++) {
                            // Each element is tab-separated, right-aligned in 10 characters with 6
                            // decimals.
                            sw.Write("\t{0,10:F6}", gm.Array[row][col]);
                        }
                        sw.WriteLine();
                    }
                    sw.WriteLine(@"****************************************************");
                }
            }
        }

        /// <summary>
        /// Calculate the mahalanobilis distance between the Reference points and the Measurement.
        /// </summary>
        /// <param name="Reference">Reference data.</param>
        /// <param name="Measurment">Measured data to compare.</param>
        /// <param name="Log">True: log the intermediate results.</param>
        /// <returns>The mahalanobilis distance between the Reference points and the Measurment.</returns>
        public static double Calculate(NumberCollection[] Reference, double[] Measurment, bool Log) {
            // LogInfo is static, so this setting stays in effect for every later static Calculate
            // call until it is changed again.
            LogInfo = Log;
            return Calculate(Reference, Measurment);
        }

        /// <summary>
        /// Resets the distance calculation. Has to be called if reference set is changed.
        /// </summary>
        public void ResetLocalCalculate() {
            // The next LocalCalculate then rebuilds the matrices from its own Reference argument.
            this.CalculateReference = true;
        }

        /// <summary>
        /// Calculate the mahalanobilis distance between the Reference points and the Measurement.
        /// </summary>
        /// <param name="Reference">Reference data.</param>
        /// <param name="xMeasurment">Measured data to compare.</param>
        /// <param name="LogInfo">True: log the intermediate results.</param>
        /// <returns>The mahalanobilis distance between the Reference points and the Measurment.</returns>
        public double LocalCalculate(NumberCollection[] Reference, double[] xMeasurment, bool LogInfo) {
            // The parameter LogInfo hides the static field, so only this argument controls logging
            // here. LogPlace names the current step so that a caught exception can be logged with
            // it. Any exception in the body, including the size checks below, is caught, and the
            // method then returns double.MaxValue instead of throwing.
            string LogPlace = string.Empty;
            try {
                if (LogInfo) {
                    using (StreamWriter log = new StreamWriter(@"B:\MahaLog.txt", true)) {
                        log.WriteLine(@"_____________________________________________________________________________");
                        log.WriteLine(@"#############################################");
                        log.WriteLine(@"Mahalanobis Steps for this Calculations :");
                        log.WriteLine(@"#############################################");
                        foreach (NumberCollection nc in Reference) {
                            log.WriteLine(@"*****Reference***********");
                            log.WriteLine(@"Name     {0}", nc.Name);
                            log.WriteLine(@"Count    {0}", nc.Count);
                            log.WriteLine(@"Min      {0}", nc.Min);
                            log.WriteLine(@"Max      {0}", nc.Max);
                            log.WriteLine(@"Avg      {0}", nc.Avg);
                            log.WriteLine(@"Range    {0}", nc.Range);
                            log.WriteLine(@"Std      {0}", nc.Std);
                            log.WriteLine(@"VarCoeff {0}", nc.VarCoeff);
                        }
                        log.WriteLine(@"");
                        log.WriteLine(@"*****Measurement***********");
                        for (int baseE = 0; baseE < xMeasurment.Length; baseE++) {
                            log.WriteLine(@"{0} - {1}", baseE, xMeasurment[baseE]);
                        }
                        log.WriteLine("");
                        log.WriteLine(@"#############################################");
                        log.WriteLine("");
                    }
                }

                // Reference needs exactly one collection per measured value.
                if (Reference.Length != xMeasurment.Length) {
                    throw new ApplicationException(@"Mahanobilis Distance can not be calculated if Referencedata is a different size then the Measurement");
                }

                bool breakup = false;
                foreach (NumberCollection nc in Reference) {
                    // Each collection needs more points than there are dimensions: with 3 measured
                    // values, every reference collection needs at least 4 numbers.
                    if (nc.Count <= xMeasurment.Length) breakup = true;
                }

                if (breakup) {
                    throw new ApplicationException(@"Mahanobilis Distance can not be calculated if number of Referencepoints are less or equal to datalenght");
                }

                //Calculate CovarianceMatrix
                if (this.CalculateReference) {
                    // This block runs only while CalculateReference is true, so the first call
                    // after construction or a reset fixes the matrix. Later calls with a different
                    // Reference reuse the old one.
                    LogPlace = @"localCoVarMatrix";
                    localCoVarMatrix = new GeneralMatrix(Reference.Length, Reference.Length);
                    for (int xe = 0; xe < Reference.Length; xe++) {
                        for (int ye = 0; ye < Reference.Length; ye++) {
                            localCoVarMatrix.SetElement(xe, ye, CorrelationVariance.Calculate(Reference[xe], Reference[ye]));
                        }
                    }
                    if (LogInfo) ShowMatrix(localCoVarMatrix, string.Format("{0} -> Covar [CorrelationVariance.Calculate(Reference[RowCounter],Reference[ColumnCounter])]", Reference[0].Name));

                    LogPlace = @"localInvertedCoVarMatrix";
                    // If the inversion throws, CalculateReference stays true, so the next call
                    // tries to build the matrices again.
                    this.localInvertedCoVarMatrix = localCoVarMatrix.Inverse();
                    if (LogInfo) ShowMatrix(localInvertedCoVarMatrix, string.Format(@"{0} -> InvertedCovar [CoVarMatrix.Inverse()]", Reference[0].Name));

                    // Set only after both matrices exist, which keeps the cache and usedReference
                    // in step.
                    CalculateReference = false;
                    usedReference = Reference;
                }


                GeneralMatrix SingleValueDistance = new GeneralMatrix(Reference.Length, 1);
                LogPlace = @"SingleValueDistance";
                // Uses usedReference rather than Reference, so the averages match the cached
                // inverse.
                for (int di = 0; di < usedReference.Length; di++) {
                    SingleValueDistance.SetElement(di, 0, xMeasurment[di] - usedReference[di].Avg);
                }
                if (LogInfo) ShowMatrix(SingleValueDistance, string.Format("{0} -> SingleValueDistance [Measurment[DatapointCounter] - Reference[DatapointCounter].Avg]", Reference[0].Name));


                LogPlace = @"Distances";
                // Multiplying the inverse by the n×1 difference vector d gives another n×1 vector,
                // and its transpose times d below gives a 1×1 matrix. With an identity inverse and
                // d = (3, 4), this is 9 + 16 = 25.
                GeneralMatrix Distances = localInvertedCoVarMatrix.Multiply(SingleValueDistance);
                if (LogInfo) ShowMatrix(Distances, string.Format("{0} -> Distances [(SingleValue multiplied with InvertedCova)]", Reference[0].Name));


                LogPlace = "MahanobilisDistance";
                var mahanobilisDistance = Distances.Transpose().Multiply(SingleValueDistance);
                if (LogInfo) ShowMatrix(mahanobilisDistance, string.Format(@"{0} -> Mahalanobis Distance [Distances.Transpose().Multiply(SingleValueDistance)]", Reference[0].Name));

                LogPlace = "Calc Val";
                double mahaValue = mahanobilisDistance.GetElement(0, 0);

                LogPlace = "Calc Distance";
                // Abs keeps a slightly negative rounding result from producing NaN; the example
                // above returns 5.
                return Math.Sqrt(Math.Abs(mahaValue));
            } catch (Exception e) {
                // Logs the failing step and the message in the form step->message.
                if (LogInfo) ShowMatrix(null, string.Format(@"{1}->{0}", e.Message, LogPlace));
            }

            // Reached only after an exception; callers can treat double.MaxValue as "no usable
            // distance".
            return double.MaxValue;

        }


        /// <summary>
        /// Calculate the mahalanobilis distance between the Reference points and the Measurement.
        /// </summary>
        /// <param name="Reference">Reference data.</param>
        /// <param name="Measurment">Measured data to compare.</param>
        /// <returns>The mahalanobilis distance between the Reference points and the Measurment.</returns>
        public static double Calculate(NumberCollection[] Reference, double[] Measurment) {
            // Controlled by the static LogInfo, which only the three-argument overload sets.
            if (LogInfo) {
                using (StreamWriter log = new StreamWriter(@"B:\MahaLog.txt", true)) {
                    log.WriteLine(@"#############################################");
                    log.WriteLine(@"Mahalanobis Steps for these numbers :");
                    foreach (NumberCollection nc in Reference) {
                        log.WriteLine(@"*****Reference***********");
                        log.WriteLine(@"Name {0}", nc.Name);
                        log.WriteLine(@"Count {0}", nc.Count);
                        log.WriteLine(@"Avg {0}", nc.Avg);
                        log.WriteLine(@"Std {0}", nc.Std);
                        log.WriteLine(@"VarCoeff{0}", nc.VarCoeff);
                    }
                    log.WriteLine(@"*****Measurement***********");
                    for (int baseE = 0; baseE < Measurment.Length; baseE++) {
                        log.WriteLine(@"{0} - {1}", baseE, Measurment[baseE]);
                    }

                    log.WriteLine(@"#############################################");
                }
            }

            // Unlike in LocalCalculate, these exceptions and any thrown by the inversion reach the
            // caller.
            if (Reference.Length != Measurment.Length) {
                throw new ApplicationException(@"Mahanobilis Distance can not be calculated if Referencedata is a different size then the Measurement");
            }

            bool breakup = false;
            foreach (NumberCollection nc in Reference) {
                if (nc.Count <= Measurment.Length) breakup = true;
            }

            if (breakup) {
                throw new ApplicationException(@"Mahanobilis Distance can not be calculated if number of Referencepoints are less or equal to datalenght");
            }

            //Calculate CovarianceMatrix
            GeneralMatrix covarCollection = new GeneralMatrix(Reference.Length, Reference.Length);

            for (int xe = 0; xe < Reference.Length; xe++) {
                for (int ye = 0; ye < Reference.Length; ye++) {
                    covarCollection.SetElement(xe, ye, CorrelationVariance.Calculate(Reference[xe], Reference[ye]));
                }
            }

            if (LogInfo) ShowMatrix(covarCollection, string.Format("{0} -> Covar [CorrelationVariance.Calculate(Reference[RowCounter],Reference[ColumnCounter])]", Reference[0].Name));

            // Rebuilt on every call, so changes to the reference take effect without any reset.
            GeneralMatrix invertedCoVarMatrix = covarCollection.Inverse();
            if (LogInfo) ShowMatrix(invertedCoVarMatrix, string.Format(@"{0} -> InvertedCovar [CoVarMatrix.Inverse()]", Reference[0].Name));

            GeneralMatrix SingleValueDistance = new GeneralMatrix(Reference.Length, 1);
            for (int di = 0; di < Reference.Length; di++) {
                SingleValueDistance.SetElement(di, 0, Measurment[di] - Reference[di].Avg);
            }

            if (LogInfo) ShowMatrix(SingleValueDistance, string.Format("{0} -> SingleValueDistance [Measurment[DatapointCounter] - Reference[DatapointCounter].Avg]", Reference[0].Name));

            GeneralMatrix Distances = invertedCoVarMatrix.Multiply(SingleValueDistance);
            if (LogInfo) ShowMatrix(Distances, string.Format("{0} -> Distances [(SingleValue multiplied with InvertedCova)]", Reference[0].Name));

            var mahanobilisDistance = Distances.Transpose().Multiply(SingleValueDistance);
            if (LogInfo) ShowMatrix(mahanobilisDistance, string.Format(@"{0} -> Mahalanobis Distance [Distance.Transpose().Multiply(SingleValueDistance)]", Reference[0].Name));

            double mahaValue = mahanobilisDistance.GetElement(0, 0);
            // Follows the same steps as LocalCalculate and gives the same result, but from freshly
            // computed averages and a fresh matrix.
            return Math.Sqrt(Math.Abs(mahaValue));
        }


        /// <summary>
        /// Calculate the mahalanobilis distance between the Cleaned (without Outliers) Reference points and the Measurement.
        /// </summary>
        /// <param name="Reference">Reference data.</param>
        /// <param name="Measurment">Measured data to compare.</param>
        /// <returns>The mahalanobilis distance between the Reference points and the Measurment.</returns>
        public static double Calculate(CleanedNumberCollection[] Reference, double[] Measurment) {
            NumberCollection[] cleanedReference = new NumberCollection[Reference.Length];

            for (int baseE = 0; baseE < Reference.Length; baseE++) {
                // The matrix and averages come from the outlier-free numbers only.
                cleanedReference[baseE] = Reference[baseE].Cleaned;
            }

            return Calculate(cleanedReference, Measurment);
        }


        /// <summary>
        /// Calculate the mahalanobilis distance between the Mean Ajusted Reference points and the Measurement.
        /// </summary>
        /// <param name="Reference">Reference data.</param>
        /// <param name="Measurment">Measured data to compare.</param>
        /// <returns>The mahalanobilis distance between the Reference points and the Measurment.</returns>
        public static double Calculate(MeanAdjustedCollection[] Reference, double[] Measurment) {
            NumberCollection[] adjustedReference = new NumberCollection[Reference.Length];

            for (int baseE = 0; baseE < Reference.Length; baseE++) {
                // The measurement is compared against the Adjusted numbers, which are centred and
                // possibly scaled.
                adjustedReference[baseE] = Reference[baseE].Adjusted;
            }

            return Calculate(adjustedReference, Measurment);
        }





    }
}
