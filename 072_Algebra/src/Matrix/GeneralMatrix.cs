using System.Linq;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Factorization;

namespace Algebra.Matrix
{
    /// <summary>
    /// A real m-by-n matrix (the JAMA form the code uses), the work done by MathNet.Numerics.
    /// </summary>
    public class GeneralMatrix
    {
        private readonly Matrix<double> matrix;

        internal GeneralMatrix(Matrix<double> matrix)
        {
            this.matrix = matrix;
        }

        /// <summary>
        /// An m-by-n matrix of zeros.
        /// </summary>
        public GeneralMatrix(int m, int n)
            : this(Matrix<double>.Build.Dense(m, n))
        {
        }

        /// <summary>
        /// An m-row matrix from a one-dimensional array packed by columns.
        /// </summary>
        public GeneralMatrix(double[] vals, int m)
            : this(Matrix<double>.Build.Dense(m, vals.Length / m, vals))
        {
        }

        public int RowDimension
        {
            get { return matrix.RowCount; }
        }

        public int ColumnDimension
        {
            get { return matrix.ColumnCount; }
        }

        /// <summary>
        /// The elements, row by row (a copy).
        /// </summary>
        public double[][] Array
        {
            get { return matrix.ToRowArrays(); }
        }

        public double GetElement(int i, int j)
        {
            return matrix[i, j];
        }

        public void SetElement(int i, int j, double s)
        {
            matrix[i, j] = s;
        }

        public GeneralMatrix Multiply(GeneralMatrix b)
        {
            return new GeneralMatrix(matrix * b.matrix);
        }

        public GeneralMatrix Transpose()
        {
            return new GeneralMatrix(matrix.Transpose());
        }

        public GeneralMatrix Inverse()
        {
            return new GeneralMatrix(matrix.Inverse());
        }

        public EigenvalueDecomposition Eigen()
        {
            return new EigenvalueDecomposition(matrix.Evd());
        }
    }

    /// <summary>
    /// Eigenvalues and eigenvectors of a matrix; for a symmetric one the eigenvalues ascend and
    /// column k of V is the eigenvector of eigenvalue k.
    /// </summary>
    public class EigenvalueDecomposition
    {
        private readonly Evd<double> evd;

        internal EigenvalueDecomposition(Evd<double> evd)
        {
            this.evd = evd;
        }

        public double[] RealEigenvalues
        {
            get { return evd.EigenValues.Select(c => c.Real).ToArray(); }
        }

        public GeneralMatrix GetV()
        {
            return new GeneralMatrix(evd.EigenVectors);
        }
    }
}
