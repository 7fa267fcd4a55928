namespace Algebra.Collections {

    /// <summary>
    /// Stores a collection of numbers together with its mean adjusted values.
    /// </summary>
    public class MeanAdjustedCollection {

        /// <summary>
        /// Holds the original values alongside their centred copy, and optionally the version
        /// scaled by the standard deviation.
        /// </summary>
        private bool autoscale;
        private string name;
        private NumberCollection adjusted = new NumberCollection();
        private NumberCollection normal = new NumberCollection();
        /// <summary>
        /// Creates a new mean adjusted collection
        /// </summary>
        /// <param name="baseData">Datapoints of the original collection</param>
        public MeanAdjustedCollection(NumberCollection baseData) {
            // A copy is kept so that later changes to baseData do not alter Normal or Adjusted.
            this.normal = baseData.Clone();
            this.name = baseData.Name;
            this.Autoscale = false;
            this.Adjust();
        }

        /// <summary>
        /// Creates a new mean adjusted collection
        /// </summary>
        /// <param name="baseData">Datapoints of the original collection</param>
        /// <param name="autoscale">Adjust std</param>
        public MeanAdjustedCollection(NumberCollection baseData, bool autoscale) {
            this.normal = baseData.Clone();
            this.name = baseData.Name;
            this.Autoscale = autoscale;
            this.Adjust();
        }

        /// <summary>
        /// Scale the adjusted values by the std
        /// </summary>
        public bool Autoscale {
            get { return this.autoscale; }
            set { this.autoscale = value; }
        }

        /// <summary>
        /// Name of the collection
        /// </summary>
        public string Name {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// The adjusted values
        /// </summary>
        public NumberCollection Adjusted {
            get { return this.adjusted; }
        }

        /// <summary>
        /// The normal values
        /// </summary>
        public NumberCollection Normal {
            get { return this.normal; }
        }

        /// <summary>
        /// Computed once in the constructor, so changing Autoscale afterwards does not recompute
        /// Adjusted.
        /// </summary>
        private void Adjust() {
            NumberCollection localTempCol = new NumberCollection();

            for (int xe = 0; xe < normal.Count; xe++) {
                // Example: for 1, 2, 3 the mean is 2 and the values become -1, 0, 1.
                localTempCol.Add(normal[xe] - normal.Avg);
            }

            if (this.Autoscale) {
                for (int xe = 0; xe < localTempCol.Count; xe++) {
                    // When std is 0 (all values equal), dividing 0 by 0 yields NaN.
                    this.adjusted.Add(localTempCol[xe] / normal.Std);
                }
            } else {
                this.adjusted = localTempCol;
            }
        }

    }
}
