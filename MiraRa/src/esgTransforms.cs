/*
 * Matrix2 holds a 2D affine transform as six doubles in the element order of the GDI+ Matrix.
 * Rotate, scale, shear, translate, multiply, invert and the esgPoint overload of Transform copy
 * the elements into a System.Drawing.Drawing2D.Matrix, apply the operation and copy the result
 * back. Those operations therefore run in float precision, while the x,y overload of Transform and
 * TransformVector compute in doubles. BuildMatrixFromTransformActions solves for the transform
 * that maps three given points onto three target points. MatExtensions multiplies a matrix from
 * the ThirdPartyMatrix namespace by a vector.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using MiraRa.Utilities;

namespace MiraRa
{
  public class Matrix2
  {
    /// <summary>
    /// The layout is [0]=m11, [1]=m12, [2]=m21, [3]=m22, [4]=dx, [5]=dy, so x' = m0·x + m2·y + m4.
    /// </summary>
    private double[] _elements = new double[6];

    public Matrix2() // new identity
    {
      // A new GDI+ Matrix is the identity, so the elements start as 1, 0, 0, 1, 0, 0.
      Matrix tempMatrix = new Matrix();
      CopyToMe(tempMatrix);
    }

    #region Private methods

    private Matrix CopyFromMe()
    {
      // Each element is cast to float here, so every operation that passes through this method
      // loses precision beyond float.
      return new Matrix((float)_elements[0], (float)_elements[1],
                         (float)_elements[2], (float)_elements[3],
                         (float)_elements[4], (float)_elements[5]);
    }

    private void CopyToMe(Matrix tempMatrix)
    {
      _elements[0] = tempMatrix.Elements[0];
      _elements[1] = tempMatrix.Elements[1];
      _elements[2] = tempMatrix.Elements[2];
      _elements[3] = tempMatrix.Elements[3];
      _elements[4] = tempMatrix.Elements[4];
      _elements[5] = tempMatrix.Elements[5];
    }

    private Matrix GetMatrixCopy()
    {
      return CopyFromMe();
    }

    #endregion

    #region Public methods
    /// <summary>
    /// The live array is returned, so writing to it changes this matrix.
    /// </summary>
    public double[] Elements
    {
      get { return _elements; }
    }

    public Matrix2 Clone()
    {
        Matrix2 tempMatrix = new Matrix2();

        tempMatrix._elements[0] = _elements[0];
        tempMatrix._elements[1] = _elements[1];
        tempMatrix._elements[2] = _elements[2];
        tempMatrix._elements[3] = _elements[3];
        tempMatrix._elements[4] = _elements[4];
        tempMatrix._elements[5] = _elements[5];

        return tempMatrix;
    }

    public void Invert()
    {
        Matrix tempMatrix = CopyFromMe();
        tempMatrix.Invert();
        CopyToMe(tempMatrix);
    }

    public void Multiply(Matrix2 m, MatrixOrder order)
    {
        Matrix tempMatrix = CopyFromMe();
        tempMatrix.Multiply(m.GetMatrixCopy(), order);
        CopyToMe(tempMatrix);
    }

    public void Rotate(double angle, MatrixOrder order)
    {
        Matrix tempMatrix = CopyFromMe();
        // GDI+ Matrix.Rotate takes the angle in degrees.
        tempMatrix.Rotate((float)angle, order);
        CopyToMe(tempMatrix);
    }

    public void Scale(double scaleX, double scaleY, MatrixOrder order)
    {
        Matrix tempMatrix = CopyFromMe();
        tempMatrix.Scale((float)scaleX, (float)scaleY, order);
        CopyToMe(tempMatrix);
    }

    public void Shear(double shearX, double shearY, MatrixOrder order)
    {
        Matrix tempMatrix = CopyFromMe();
        tempMatrix.Shear((float)shearX, (float)shearY, order);
        CopyToMe(tempMatrix);
    }

    public void Translate(double offsetX, double offsetY, MatrixOrder order)
    {
        Matrix tempMatrix = CopyFromMe();
        tempMatrix.Translate((float)offsetX, (float)offsetY, order);
        CopyToMe(tempMatrix);
    }

    public void Transform(ref esgPoint point)
    {
        Matrix tempMatrix = CopyFromMe();
        System.Drawing.PointF[] ptList = { new System.Drawing.PointF((float)point.X, (float)point.Y) };
        tempMatrix.TransformPoints(ptList);
        point.X = ptList[0].X;
        point.Y = ptList[0].Y;
    }

    public void Transform(ref double x, ref double y)
    {
        double[] m = _elements;
        // The new x is held in a temporary because y still needs the old x. For example, the
        // identity with dx 5 maps (1,2) to (6,2).
        double tempX = m[0] * x + m[2] * y + m[4];
        y = m[1] * x + m[3] * y + m[5];
        x = tempX;
    }

    public void TransformVector(ref double x, ref double y)
    {
      double[] m = _elements;
      // The translation elements are left out, so an offset does not change directions.
      double tempX = m[0] * x + m[2] * y;
      y = m[1] * x + m[3] * y;
      x = tempX;
    }

    public Matrix2 CloneInverse()
    {
        Matrix2 clone = this.Clone();

        clone.Invert();

        return clone;
    }

    public double GetTransformedAngle(double angleInDegrees) {
        double theta = esgMath.Radians(angleInDegrees);
        double x = Math.Cos(theta);
        double y = Math.Sin(theta);

        TransformVector(ref x, ref y);

        esgPoint p = new esgPoint(x, y);
        // The angle comes from the transformed unit vector, which keeps reflection and shear in
        // the result.
        double transformedAngle = p.Angle();
        return transformedAngle;
    }

    public void TransformAngle(ref double angleInDegrees) {
        double theta = esgMath.Radians(angleInDegrees);
        double x = Math.Cos(theta);
        double y = Math.Sin(theta);
        double origX = x;
        double origY = y;

        TransformVector(ref x, ref y);

        // if x and y are unchanged, don't bother computing the angle again
        if (origX==x && origY==y) {
            return;
        }

        // The value stored here is in degrees. For example, a scale of (-1,1) turns 30 into the
        // direction (-0.866, 0.5), which gives 150.
        double radians = esgMath.Degrees(Math.Atan2(y, x));
        angleInDegrees = radians;
    }

    public void TransformAngles(List<double> anglesInDegrees) {
        if (anglesInDegrees == null) {
            return;
        }

        // GetTransformedAngle is handed to ModifyValues_ForValueType over the list, and a null
        // list is ignored.
        anglesInDegrees.ModifyValues_ForValueType(GetTransformedAngle);
    }

    public void Translate(esgPoint point, MatrixOrder order)
    {
        this.Translate(point.X, point.Y, order);
    }

    public void Transform(List<esgPoint> points) {
        if (points == null) {
            return;
        }

        points.ModifyValues_ForValueType((p) => p.CloneAndTransform(this));
    }

    public List<esgPoint> CloneAndTransform(List<esgPoint> points) {
        // A new list is built from the input, so the caller's list object is not passed to
        // Transform.
        List<esgPoint> tpoints = new List<esgPoint>(points);
        Transform(tpoints);
        return tpoints;
    }

    public static Matrix2 BuildMatrixFromTransformActions(esgPoint p1, esgPoint p2, esgPoint p3,
                                                esgPoint p1T, esgPoint p2T, esgPoint p3T)
    {
        return BuildMatrixFromTransformActions(p1.X, p1.Y, p2.X, p2.Y, p3.X, p3.Y, p1T.X, p1T.Y, p2T.X, p2T.Y, p3T.X, p3T.Y);

    }

    public static Matrix2 BuildMatrixFromTransformActions(double x1, double y1, double x2, double y2, double x3, double y3,
                                                 double x1t, double y1t, double x2t, double y2t, double x3t, double y3t)
    {
        // The columns of M are the source points as (x, y, 1), and the columns of N are the
        // targets. From N = T·M it follows that T = N·M⁻¹. The three source points must not be
        // collinear, otherwise M has no inverse.
        ThirdPartyMatrix.Matrix M = new ThirdPartyMatrix.Matrix(3, 3);
        M[0, 0] = x1;
        M[1, 0] = y1;
        M[2, 0] = 1;
        M[0, 1] = x2;
        M[1, 1] = y2;
        M[2, 1] = 1;
        M[0, 2] = x3;
        M[1, 2] = y3;
        M[2, 2] = 1;
        ThirdPartyMatrix.Matrix N = new ThirdPartyMatrix.Matrix(3, 3);
        N[0, 0] = x1t;
        N[1, 0] = y1t;
        N[2, 0] = 1;
        N[0, 1] = x2t;
        N[1, 1] = y2t;
        N[2, 1] = 1;
        N[0, 2] = x3t;
        N[1, 2] = y3t;
        N[2, 2] = 1;
        ThirdPartyMatrix.Matrix MInv = M.Invert();
        ThirdPartyMatrix.Matrix Transform = N * MInv;

        Matrix2 matrix = new Matrix2();
        // T is mapped into the GDI+ layout so that x' = T00·x + T01·y + T02. For example, targets
        // shifted by (2,3) from the sources give elements 4 and 5 of 2 and 3.
        matrix._elements[0] = Transform[0, 0];
        matrix._elements[2] = Transform[0, 1];
        matrix._elements[1] = Transform[1, 0];
        matrix._elements[3] = Transform[1, 1];
        matrix._elements[4] = Transform[0, 2];
        matrix._elements[5] = Transform[1, 2];
        return matrix;
    }

    #endregion

  }


  public static class MatExtensions {
    public static double[] MultVec(this ThirdPartyMatrix.Matrix mat, double[] vec) {
      // The result has one entry per row, and vec must hold at least cols entries.
      var newvec = new double[mat.rows];
      for (int i = 0; i < mat.rows; ++i) {
        newvec[i] = 0;
        for (int j = 0; j < mat.cols; ++j) {
          newvec[i] += mat.mat[i, j] * vec[j];
        }
      }
      return newvec;
    }
  }
}
