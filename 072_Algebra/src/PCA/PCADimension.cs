/*
 * Wraps one eigenvalue of a principal component analysis so it can be returned inside a
 * PCACalculationResult.
 */
namespace Algebra.PCA {
    using EPO.Framework.Objects;

    [ShortTypeName("PCADimension")]
    public class PCADimension {

        private double eigenValue;

        public PCADimension(double eigenValue) {
            this.eigenValue = eigenValue;
        }

        [Field]
        public double EigenValue {
            get { return eigenValue; }
            set { eigenValue = value; }
        }

    }
}
