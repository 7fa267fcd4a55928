namespace Algebra.Collections {
    using System;

    /// <summary>
    /// Stores a number collection. Supports outlier remval which returns a cleaned (but not sorted) collection.
    /// </summary>
    public class CleanedNumberCollection {

        /// <summary>
        /// Keeps a copy of a number collection with outliers removed; the removed values are stored
        /// separately.
        /// </summary>
        private string name;
        private double threshold;
        private NumberCollection cleaned = null;
        private NumberCollection outliers = new NumberCollection();

        /// <summary>
        /// Creates a new collection and cleans it directly
        /// </summary>
        /// <param name="baseData">Numbers of the original collection</param>
        /// <param name="Threshold">Acceptable threshold to reevaluate outlier (std + outlier > threshold)</param>
        public CleanedNumberCollection(NumberCollection baseData, double Threshold) {
            // Cleaning works on a copy, so baseData is never changed.
            this.cleaned = baseData.Clone();
            this.name = baseData.Name;
            this.threshold = Threshold;

            // Empty input is not cleaned. The other constructor does no such check.
            if (this.cleaned.Count > 0) {
                this.Clean();
            }

        }

        /// <summary>
        /// Creates a new and cleans it according to the parameters
        /// </summary>
        /// <param name="baseData">Numbers of the original collection</param>
        /// <param name="Threshold">Acceptable threshold to reevaluate outlier (std + outlier > threshold)</param>
        /// <param name="DoClean">Start cleaning the collection now?</param>
        public CleanedNumberCollection(NumberCollection baseData, double Threshold, bool DoClean) {
            this.cleaned = baseData.Clone();
            this.name = baseData.Name;
            this.threshold = Threshold;

            if (DoClean) {
                this.Clean();
            }
        }

        /// <summary>
        /// Name or label of this collection
        /// </summary>
        public string Name {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Cleaned collection
        /// </summary>
        public NumberCollection Cleaned {
            get { return this.cleaned; }
        }

        /// <summary>
        /// List of outliers that were removed
        /// </summary>
        public NumberCollection Outliers {
            get { return this.outliers; }
        }


        /// <summary>
        /// Check if this value would be an outlier
        /// </summary>
        /// <param name="value">Value to check</param>
        /// <returns>Is outlier or not</returns>
        public bool IsOutlier(double value) {
            if (this.cleaned.Count > 0) {
                // A value counts as an outlier when it lies more than threshold standard
                // deviations from the mean of the cleaned values.
                return Math.Abs(this.Cleaned.Avg - value) > (this.cleaned.Std * this.threshold);
            } else
                return false;
        }


        /// <summary>
        /// Check if this value would be an outlier
        /// </summary>
        /// <param name="value">Value to check</param>
        /// <param name="Threshold">Threshold for usage</param>
        /// <returns>Is outlier or not</returns>
        public bool IsOutlier(double value, double Threshold) {
            if (this.cleaned.Count > 0) {
                return Math.Abs(this.Cleaned.Avg - value) > (this.cleaned.Std * Threshold);
            } else
                return false;
        }

        /// <summary>
        /// Sorts the copy, then repeatedly removes whichever end lies farther from the mean. A
        /// removed value that is close enough to the remaining mean is put back at the end, and
        /// cleaning stops.
        /// </summary>
        private void Clean() {
            this.cleaned.Sort();
            // This limit starts from the std of the full data and is recomputed only after a
            // candidate falls under it.
            double val = this.cleaned.Std * this.threshold;

            // With fewer than two values left, nothing more is removed.
            while (this.cleaned.Count >= 2) {

                double middle = this.cleaned.Avg;
                double lowest = this.cleaned[0];
                double highest = this.cleaned[this.cleaned.Count - 1];
                double dLowest = middle - lowest;
                double dHighest = highest - middle;
                int pos;
                double diff;
                if (dLowest > dHighest) {
                    pos = 0;
                    diff = lowest;
                } else {

                    pos = this.cleaned.Count - 1;
                    diff = highest;
                }
                // remove one part
                this.cleaned.RemoveAt(pos);
                double curVal = Math.Abs(diff - this.cleaned.Avg);

                if (curVal <= val) {
                    val = this.cleaned.Std * this.threshold;
                    if (curVal <= val) {
                        // Re-adding at the end breaks the sort order, which is why the cleaned
                        // collection is not sorted afterwards.
                        this.cleaned.Add(diff);
                        return;
                    }
                }
                this.outliers.Add(diff);
            }
        }
    }
}
