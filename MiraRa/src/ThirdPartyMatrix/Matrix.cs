/*
 * Holds a dense matrix of doubles and offers transposition, column copies, multiplication, linear
 * solving and inversion, plus an extension that turns an array into a one-column matrix. SolveWith
 * runs Gaussian elimination with partial pivoting on copies of both operands, then
 * back-substitutes each right-hand column. Invert builds an identity and hands it to SolveWith.
 * The fields are public and the indexer reaches the same array, so callers may also write the
 * array directly.
 */
using System;

namespace ThirdPartyMatrix
{
    /// <summary>
    /// Dense rows x cols matrix of doubles; solving and inverting use LU decomposition with
    /// partial pivoting.
    /// </summary>
    public class Matrix
    {
        public int rows;
        public int cols;
        /// <summary>
        /// Storage indexed [row, col]; sized rows x cols by the constructor.
        /// </summary>
        public double[,] mat;

        public Matrix(int rows, int cols)
        {
            this.rows = rows;
            this.cols = cols;
            mat = new double[rows, cols];
        }

        public double this[int row, int col]
        {
            get { return mat[row, col]; }
            set { mat[row, col] = value; }
        }

        public Matrix TransposeClone()
        {
            // New cols x rows matrix; the source is left unchanged.
            Matrix t = new Matrix(cols, rows);
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++)
                    t[j, i] = mat[i, j];
            return t;
        }

        public double[] GetColumn(int col)
        {
            double[] c = new double[rows];
            for (int i = 0; i < rows; i++) c[i] = mat[i, col];
            return c;
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            // Shapes must chain: a 2x3 times a 3x1 gives a 2x1 result, each entry a sum over k.
            if (a.cols != b.rows) throw new ArgumentException("a.cols!=b.rows");
            Matrix r = new Matrix(a.rows, b.cols);
            for (int i = 0; i < a.rows; i++)
                for (int j = 0; j < b.cols; j++)
                {
                    double s = 0;
                    for (int k = 0; k < a.cols; k++) s += a.mat[i, k] * b.mat[k, j];
                    r.mat[i, j] = s;
                }
            return r;
        }

        /// <summary>
        /// Solves this * X = B for X (this must be square); throws when this is singular.
        /// </summary>
        public Matrix SolveWith(Matrix B)
        {
            if (rows != cols || B.rows != rows) throw new ArgumentException("Matrix sizes do not match");
            int n = rows;
            // Elimination works on clones, so neither this nor B is changed by solving.
            double[,] a = (double[,])mat.Clone();
            double[,] x = (double[,])B.mat.Clone();
            for (int k = 0; k < n; k++)
            {
                // Partial pivoting: picks the row at or below k with the largest absolute value in
                // column k.
                int p = k;
                for (int i = k + 1; i < n; i++)
                    if (Math.Abs(a[i, k]) > Math.Abs(a[p, k])) p = i;
                // Only an exactly zero pivot throws; a tiny nonzero pivot passes and can yield
                // huge results.
                if (a[p, k] == 0) throw new InvalidOperationException("Matrix is singular");
                if (p != k)
                {
                    for (int j = 0; j < n; j++) { double t = a[k, j]; a[k, j] = a[p, j]; a[p, j] = t; }
                    // The same rows of the right-hand side swap too, keeping each equation paired
                    // with its values.
                    for (int j = 0; j < B.cols; j++) { double t = x[k, j]; x[k, j] = x[p, j]; x[p, j] = t; }
                }
                for (int i = k + 1; i < n; i++)
                {
                    // Example: a[i,k]=6 and a[k,k]=3 give f=2, and subtracting twice row k zeroes
                    // a[i,k].
                    double f = a[i, k] / a[k, k];
                    if (f == 0) continue;
                    // Starts at column k because columns left of k are already zero in these rows.
                    for (int j = k; j < n; j++) a[i, j] -= f * a[k, j];
                    for (int j = 0; j < B.cols; j++) x[i, j] -= f * x[k, j];
                }
            }
            Matrix r = new Matrix(n, B.cols);
            for (int j = 0; j < B.cols; j++)
                for (int i = n - 1; i >= 0; i--)
                {
                    // Back substitution runs bottom-up, using r entries already found for rows
                    // below i.
                    double s = x[i, j];
                    for (int k = i + 1; k < n; k++) s -= a[i, k] * r.mat[k, j];
                    r.mat[i, j] = s / a[i, i];
                }
            return r;
        }

        public Matrix Invert()
        {
            // A non-square matrix makes SolveWith throw ArgumentException; a singular one throws
            // InvalidOperationException.
            Matrix identity = new Matrix(rows, rows);
            for (int i = 0; i < rows; i++) identity[i, i] = 1;
            return SolveWith(identity);
        }
    }
}

namespace MiraRa
{
    public static class MatrixVectorExtensions
    {
        // A column matrix (n x 1) holding the array's values.
        public static ThirdPartyMatrix.Matrix MakeVector(this double[] values)
        {
            // An empty array gives a 0x1 matrix.
            ThirdPartyMatrix.Matrix m = new ThirdPartyMatrix.Matrix(values.Length, 1);
            for (int i = 0; i < values.Length; i++) m[i, 0] = values[i];
            return m;
        }
    }
}
