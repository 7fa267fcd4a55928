/*
 * Turns a table of labelled rows into principal component results. Each column of the
 * PCADataCollection becomes one dimension of a PricipalComponentAnalysis, optionally centred and
 * scaled first. The per-dimension arrays that the analysis returns are regrouped by row, so every
 * input row ends up as one PCAComponent. That component holds the row's score on each kept
 * component and carries the row's Group and Label. The sorted eigenvalues are wrapped as
 * PCADimension entries. Calculate keeps the components chosen by input.Percentage, while
 * CalculateAll asks for as many components as there are columns.
 */
namespace Algebra.PCA {
    using System;
    using System.Collections.Generic;
    using Algebra.Matrix;
    using Algebra.Collections;
    using EPO.Framework.Objects;
    using System.Collections;


    [ShortTypeName("PCACalcResult")]
    public class PCACalculationResult {

        /// <summary>
        /// One entry per eigenvalue, in the order SortedEigenValues returns them.
        /// </summary>
        PCADimension[] dimensions;
        /// <summary>
        /// One entry per distinct input row, each holding that row's values on the kept components.
        /// </summary>
        PCAComponent[] components;

        double percentageUsed;

        public PCACalculationResult(PCADimension[] dimensions, PCAComponent[] components) {
            this.dimensions = dimensions;
            this.components = components;
        }


        [Field]
        public PCADimension[] Dimensions {
            get { return dimensions; }
            set { dimensions = value; }
        }

        [Field]
        public PCAComponent[] Components {
            get { return components; }
            set { components = value; }
        }

        [Field]
        public double PercentageUsed {
            get { return percentageUsed; }
            set { percentageUsed = value; }
        }


        /// <summary>
        /// Builds the analysis from the columns of input, keeps components according to
        /// input.Percentage, and returns the per-row scores together with the eigenvalues.
        /// </summary>
        public static PCACalculationResult Calculate(PCADataCollection input) {

            // Empty input gives null, not an empty result, so callers must check for it.
            if (input.Count == 0) return null;


            PricipalComponentAnalysis pc = new PricipalComponentAnalysis();

            // The column count is read from the first row only, and every other row needs at least
            // that many values or the indexing below throws. For example, 3 rows of 4 values give
            // 4 dimensions of 3 numbers each.
            for (int currentDimension = 0; currentDimension < input[0].Values.Length; currentDimension++) {
                NumberCollection currentData = new NumberCollection(input.Count);

                foreach (PCAData data in input) {
                    currentData.Add(data.Values[currentDimension]);
                }

                // CenterData with ScaleData subtracts each column's average and divides by its
                // standard deviation. CenterData alone only subtracts the average. Without
                // CenterData, the column's own AutoScaledList or TheList is passed in.
                if (input.CenterData) {
                    if (input.ScaleData) {
                        pc.AddDimension(new MeanAdjustedCollection(currentData, true));
                    } else {
                        pc.AddDimension(new MeanAdjustedCollection(currentData, false));
                    }
                } else {
                    if (input.ScaleData) {
                        pc.AddDimension(currentData.AutoScaledList);
                    } else {
                        pc.AddDimension(currentData.TheList);
                    }
                }

            }

            List<PCAComponent> resultPCAComponents = new List<PCAComponent>();
            List<PCADimension> resultPCADimensions = new List<PCADimension>();


            // Maps each PCAData to the PCAComponent collecting its scores. PCAData does not
            // override Equals, so keys match by reference.
            Hashtable DataToComponent = new Hashtable();


            // Each array in the result holds one value per input row, so position vectorPos in it
            // belongs to input[vectorPos].
            ArrayList dimensionResults = pc.CalculateXPercent(input.Percentage);

            for (int dimension = 0; dimension < dimensionResults.Count; dimension++) {
                double[] currenDimension = (double[])dimensionResults[dimension];
                for (int vectorPos = 0; vectorPos < currenDimension.Length; vectorPos++) {
                    PCAData currentData = input[vectorPos];
                    PCAComponent comp = DataToComponent[currentData] as PCAComponent;
                    if(comp == null) {
                        // Created on the first pass over a row, with one slot per returned
                        // component array; later passes fill slot dimension through AddVal.
                        comp = new PCAComponent(
                                currentData.Group,
                                currentData.Label, new double[dimensionResults.Count]
                            );
                    }
                    comp.AddVal(currenDimension[vectorPos],dimension);
                    DataToComponent[currentData] = comp;
                }
            }

            // Hashtable enumeration order is not tied to insertion order, so Components need not
            // follow the input row order. Group and Label identify each row.
            foreach (DictionaryEntry entry in DataToComponent) {
                PCAData currentData = entry.Key as PCAData;
                PCAComponent comp = entry.Value as PCAComponent;

                resultPCAComponents.Add(new PCAComponent(
                                currentData.Group,
                                currentData.Label,
                                comp.Values
                              ));
            }


            // Eigenvalues are requested with the same percentage, and each one becomes one
            // PCADimension in the returned order.
            double[] currentEigenvalues = pc.SortedEigenValues(input.Percentage);

            for (int dimension = 0; dimension < currentEigenvalues.Length; dimension++) {
                double e = (double) currentEigenvalues[dimension];
                resultPCADimensions.Add(new PCADimension(e));
            }


            PCACalculationResult result = new PCACalculationResult(resultPCADimensions.ToArray(), resultPCAComponents.ToArray());

            return result;
        }


        /// <summary>
        /// Runs the same pipeline as Calculate, but requests one component per column instead of
        /// choosing components by percentage.
        /// </summary>
        public static PCACalculationResult CalculateAll(PCADataCollection input) {

            if (input.Count == 0) return null;

            PricipalComponentAnalysis pc = new PricipalComponentAnalysis();

            for (int currentDimension = 0; currentDimension < input[0].Values.Length; currentDimension++) {
                NumberCollection currentData = new NumberCollection(input.Count);

                foreach (PCAData data in input) {
                    currentData.Add(data.Values[currentDimension]);
                }

                if (input.CenterData) {
                    if (input.ScaleData) {
                        pc.AddDimension(new MeanAdjustedCollection(currentData, true));
                    } else {
                        pc.AddDimension(new MeanAdjustedCollection(currentData, false));
                    }
                } else {
                    if (input.ScaleData) {
                        pc.AddDimension(currentData.AutoScaledList);
                    } else {
                        pc.AddDimension(currentData.TheList);
                    }
                }

            }

            List<PCAComponent> resultPCAComponents = new List<PCAComponent>();
            List<PCADimension> resultPCADimensions = new List<PCADimension>();


            Hashtable DataToComponent = new Hashtable();



            // Asks for as many components as the first row has values, e.g. 4 for rows of 4
            // numbers.
            ArrayList dimensionResults = pc.CalculateXComponent(input[0].Values.Length);

            for (int dimension = 0; dimension < dimensionResults.Count; dimension++) {
                double[] currenDimension = (double[])dimensionResults[dimension];
                for (int vectorPos = 0; vectorPos < currenDimension.Length; vectorPos++) {
                    PCAData currentData = input[vectorPos];
                    PCAComponent comp = DataToComponent[currentData] as PCAComponent;
                    if (comp == null) {
                        comp = new PCAComponent(
                                currentData.Group,
                                currentData.Label, new double[dimensionResults.Count]
                            );
                    }
                    comp.AddVal(currenDimension[vectorPos], dimension);
                    DataToComponent[currentData] = comp;
                }

            }

            foreach (DictionaryEntry entry in DataToComponent) {
                PCAData currentData = entry.Key as PCAData;
                PCAComponent comp = entry.Value as PCAComponent;

                resultPCAComponents.Add(new PCAComponent(
                                currentData.Group,
                                currentData.Label,
                                comp.Values
                              ));
            }


            // Eigenvalues here are still requested with input.Percentage, unlike the component
            // request above.
            double[] currentEigenvalues = pc.SortedEigenValues(input.Percentage);

            for (int dimension = 0; dimension < currentEigenvalues.Length; dimension++) {
                double e = (double) currentEigenvalues[dimension];
                resultPCADimensions.Add(new PCADimension(e));
            }


            PCACalculationResult result = new PCACalculationResult(resultPCADimensions.ToArray(), resultPCAComponents.ToArray());

            return result;


        }
    }
}
