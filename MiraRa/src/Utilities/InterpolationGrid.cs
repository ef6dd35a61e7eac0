/*
 * Stores scalar samples on a regular rectangular lattice and interpolates them bilinearly at any
 * point inside it. Input coordinates pass through one affine matrix into fractional grid indices,
 * where each cell is 1 wide. That matrix is the supplied transform, then a shift to the bounds'
 * bottom-left corner, then a scale by the spacings. Each coordinate-based public query converts
 * first and then calls a private "Local" method that works in those indices. Callers set known
 * samples, then call SetUnknownValues, which fills the gaps by repeated neighbour averaging and
 * finally computes the derivative arrays that CalcGradient and CalcAll read. The value arrays,
 * known and calculated flags and running min/max are shared by all these paths and by the bitmap
 * builders.
 */
using MiraRa;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace MiraRa.Utilities
{
    public class InterpolationGrid
    {
        #region Members
        /// <summary>
        /// Sample values indexed [x, y] in grid indices, holding both set and filled values and 0
        /// where nothing was stored. Writing this public field directly leaves the known flags and
        /// MinValue/MaxValue untouched.
        /// </summary>
        public double[,] _gridValues;
        /// <summary>
        /// Forward differences along x divided by _spacingX, written by dodcdx; every entry stays 0
        /// until SetUnknownValues reaches its final step.
        /// </summary>
        private double[,] _gridValuesdcdx;
        private double[,] _gridValuesdcdy;
        /// <summary>
        /// True where a value was set or filled by neighbour averaging; read by HasValue,
        /// ValueKnown, _CanInterpolateGridPoint and BuildImageDirect.
        /// </summary>
        private bool[,] _gridValueKnown;
        /// <summary>
        /// True only for points filled by SetUnknownValues, so _CanInterpolateGridPoint can refuse
        /// cells that rest on averaged values.
        /// </summary>
        private bool[,] _gridValueCalculated;
        /// <summary>
        /// Distance between neighbouring points in the frame reached after the supplied transform;
        /// the grid scale uses its reciprocal.
        /// </summary>
        private double _spacingX;
        private double _spacingY;
        private int _numPointsX;
        private int _numPointsY;
        private double _oneOverSpacingXY;
        private GridBounds _gridBounds;
        /// <summary>
        /// How far, in grid cells, a coordinate may lie from the nearest grid point for the set,
        /// known and index lookups to accept it.
        /// </summary>
        private double _tolerance = 0.05;
        private esgPolygon _border = null;
        /// <summary>
        /// NaN until the first value is stored.
        /// </summary>
        private double _maxValue = Double.NaN;
        private double _minValue = Double.NaN;
        /// <summary>
        /// Maps input coordinates to fractional indices: the supplied transform, then a shift
        /// putting the bounds' bottom-left at the origin, then a scale by 1/spacing.
        /// </summary>
        private Matrix2 _transToGrid = new Matrix2();
        /// <summary>
        /// Transform passed to the constructor; _CalcGradientLocal uses it to build its Y
        /// component.
        /// </summary>
        private Matrix2 _transToCartesian = new Matrix2();
        /// <summary>
        /// Inverse of _transToGrid, mapping indices back to input coordinates.
        /// </summary>
        Matrix2 _transFromGrid = new Matrix2();

        #endregion

        #region Properties

        public IEnumerable<esgPoint> BottomRowPoints
        {
            // The range is half-open, so a point exactly at Xmax is not yielded: Xmin 0, Xmax 10,
            // StepX 2.5 gives x = 0, 2.5, 5, 7.5.
            get { for (double x = Bounds.Xmin; x < Bounds.Xmax; x += Bounds.StepX) yield return new esgPoint(x, Bounds.Ymin, PointTypes.Vertex); }
        }

        public IEnumerable<esgPoint> TopRowPoints
        {
            get {
                // Steps y up until it reaches or passes Ymax, then back one step, giving the
                // highest Ymin + k·StepY below Ymax. With Ymin 0, Ymax 10, StepY 3 the loop
                // reaches 12 and settles on 9; with Ymax 9 it stops at 9 and settles on 6.
                double y = Bounds.Ymin;
                while (y < Bounds.Ymax)
                {
                    y += Bounds.StepY;
                }
                y -= Bounds.StepY;
                for (double x = Bounds.Xmin; x < Bounds.Xmax; x += Bounds.StepX) yield return new esgPoint(x, y, PointTypes.Vertex);
            }
        }
        /// <summary>
        /// Row 0 is the y of TopRowPoints and each higher row number moves one StepY down: with the
        /// top at 9 and StepY 3, row 2 is y = 3. No lower limit is checked, so a large row gives y
        /// below Ymin.
        /// </summary>
        public IEnumerable<esgPoint> RowPoints(int row)
        {
            double y = Bounds.Ymin;
            while (y < Bounds.Ymax)
            {
                y += Bounds.StepY;
            }
            y -= Bounds.StepY;
            for (int i = 0; i < row; i++)
            {
                y -= Bounds.StepY;
            }
            for (double x = Bounds.Xmin; x < Bounds.Xmax; x += Bounds.StepX) yield return new esgPoint(x, y, PointTypes.Vertex);
        }

        public IEnumerable<esgPoint> AllPoints
        {
            get
            {
                // Column by column, x outer and y inner, with both ranges half-open as in
                // BottomRowPoints.
                for (double x = Bounds.Xmin; x < Bounds.Xmax; x += Bounds.StepX)
                {
                    for (double y = Bounds.Ymin; y < Bounds.Ymax; y += Bounds.StepY)
                        yield return new esgPoint(x, y, PointTypes.Vertex);
                }
            }
        }

        public IEnumerable<Point> AllGridIndices
        {
            get
            {
                // Every index pair in the same x-outer order, padding points included;
                // BuildImageDirect walks this to visit each grid point once.
                for (int x = 0; x < _numPointsX; x++)
                    for (int y = 0; y < _numPointsY; y++)
                        yield return new Point(x, y);
            }
        }

        /// <summary>
        /// Covers the padded area added by expandBorderByCells, not just the rectangle given to the
        /// constructor.
        /// </summary>
        public GridBounds Bounds
        {
            get { return _gridBounds; }
        }

        public esgPolygon Border
        {
            get { return _border; }
        }

        public double MaxValue
        {
            get { return _maxValue; }
        }

        public double MinValue
        {
            get { return _minValue; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Makes an empty grid with the same spacing, counts, bounds, transform and border
        /// reference. The stored bounds already include any padding, so 0 is passed to avoid
        /// widening again. Passing copyData true throws NotSupportedException; values are never
        /// copied.
        /// </summary>
        public InterpolationGrid(InterpolationGrid grid, bool copyData = false)
        {
            if (copyData) throw new NotSupportedException();
            _New(grid._spacingX, grid._spacingY, grid._numPointsX, grid._numPointsY, grid.Bounds.Xmin, grid.Bounds.Ymin,
                grid.Bounds.Xmax, grid.Bounds.Ymax, grid._transToCartesian, grid._border, 0);
        }
        /// <summary>
        /// Spacing is span/(n-1): a rectangle from 0 to 10 with 11 points gives spacing 1. A count
        /// of 1 divides by zero.
        /// </summary>
        public InterpolationGrid(esgRectangle boundingRectangle, int numPointsX, int numPointsY, Matrix2 transformToCartesian, esgPolygon border = null,
            int expandBorderByCells = 1)
        {
            double xMin = boundingRectangle.Left;
            double yMin = boundingRectangle.Bottom;
            double xMax = boundingRectangle.Right;
            double yMax = boundingRectangle.Top;
            double spacingX = ((xMax - xMin) / (numPointsX - 1));
            double spacingY = ((yMax - yMin) / (numPointsY - 1));
            _New(spacingX, spacingY, numPointsX, numPointsY, xMin, yMin, xMax, yMax, transformToCartesian, border, expandBorderByCells);
        }

        /// <summary>
        /// The count is floor(span/spacing)+1 while the given max is kept: span 10 with spacing 3
        /// gives 4 points at 0, 3, 6, 9, yet Bounds still ends at 10.
        /// </summary>
        public InterpolationGrid(double spacingX, double spacingY, esgRectangle boundingRectangle, Matrix2 transformToCartesian, esgPolygon border = null,
            int expandBorderByCells = 1)
        {
            double xMin = boundingRectangle.Left;
            double yMin = boundingRectangle.Bottom;
            double xMax = boundingRectangle.Right;
            double yMax = boundingRectangle.Top;
            int numPointsX = ((int)((xMax - xMin) / spacingX)) + 1;
            int numPointsY = ((int)((yMax - yMin) / spacingY)) + 1;
            _New(spacingX, spacingY, numPointsX, numPointsY, xMin, yMin, xMax, yMax, transformToCartesian, border, expandBorderByCells);
        }

        /// <summary>
        /// Same derivation as the rectangle overload with point counts, taking the corners as
        /// separate numbers.
        /// </summary>
        public InterpolationGrid(int numPointsX, int numPointsY, double xMin, double yMin, double xMax, double yMax, Matrix2 transformToCartesian, esgPolygon border = null,
            int expandBorderByCells = 1)
        {
            double spacingX = ((xMax - xMin) / (numPointsX - 1));
            double spacingY = ((yMax - yMin) / (numPointsY - 1));
            _New(spacingX, spacingY, numPointsX, numPointsY, xMin, yMin, xMax, yMax, transformToCartesian, border, expandBorderByCells);
        }

        /// <summary>
        /// Same derivation as the rectangle overload with spacings; a partial last cell is dropped
        /// from the count.
        /// </summary>
        public InterpolationGrid(double spacingX, double spacingY, double xMin, double yMin, double xMax, double yMax, Matrix2 transformToCartesian, esgPolygon border = null,
            int expandBorderByCells = 1)
        {
            int numPointsX = ((int)((xMax - xMin) / spacingX)) + 1;
            int numPointsY = ((int)((yMax - yMin) / spacingY)) + 1;
            _New(spacingX, spacingY, numPointsX, numPointsY, xMin, yMin, xMax, yMax, transformToCartesian, border, expandBorderByCells);
        }

        /// <summary>
        /// Takes spacing and counts as given, with no check that they agree with the extent.
        /// </summary>
        public InterpolationGrid(double spacingX, double spacingY, int numPointsX, int numPointsY, double xMin, double yMin, double xMax, double yMax, Matrix2 transformToCartesian, esgPolygon border = null,
            int expandBorderByCells = 1)
        {
            _New(spacingX, spacingY, numPointsX, numPointsY, xMin, yMin, xMax, yMax, transformToCartesian, border, expandBorderByCells);
        }

        /// <summary>
        /// Pads every side by expandBorderByCells points before allocating: 11 points from 0 to 10
        /// at spacing 1 with one cell of padding become 13 points from -1 to 11. It then allocates
        /// the arrays and bounds and composes the transforms. Bounds must exist before the grid
        /// transform is built, since the shift to the origin comes from it.
        /// </summary>
        public void _New(double spacingX, double spacingY, int numPointsX, int numPointsY, double xMin, double yMin, double xMax, double yMax, Matrix2 transformToCartesian, esgPolygon border, int expandBorderByCells)
        {
            if (expandBorderByCells > 0)
            {
                numPointsX += expandBorderByCells * 2;
                numPointsY += expandBorderByCells * 2;
                xMin -= spacingX * expandBorderByCells;
                yMin -= spacingY * expandBorderByCells;
                xMax += spacingX * expandBorderByCells;
                yMax += spacingY * expandBorderByCells;
            }
            _spacingX = spacingX;
            _spacingY = spacingY;
            // Not read by any method in this class.
            _oneOverSpacingXY = 1d / (_spacingX * _spacingY); ;
            _gridValues = new double[numPointsX, numPointsY];
            _gridValueKnown = new bool[numPointsX, numPointsY];
            _gridValueCalculated = new bool[numPointsX, numPointsY];
            _gridValuesdcdx = new double[numPointsX, numPointsY];
            _gridValuesdcdy = new double[numPointsX, numPointsY];
            _numPointsX = numPointsX;
            _numPointsY = numPointsY;
            _border = border;
            _gridBounds = new GridBounds(this, xMin, yMin, xMax, yMax);
            _transToCartesian = transformToCartesian.Clone();
            _transToGrid = transformToCartesian.Clone();
            // Append order applies the shift after the supplied transform and the scale last: with
            // an identity transform, xMin -1 and spacing 0.5, x = 2 becomes (2 + 1) / 0.5 = 6.
            _transToGrid.Multiply(Bounds.TransBoundsBLToOrigin, System.Drawing.Drawing2D.MatrixOrder.Append);
            _transToGrid.Scale(1d / _spacingX, 1d / _spacingY, MatrixOrder.Append);
            _transFromGrid = _transToGrid.Clone();
            // _transFromGrid starts as a copy of the finished grid transform and is inverted in
            // place.
            _transFromGrid.Invert();
        }

        #endregion

        #region Methods

        //   Calculations

        public void TransformToGrid(ref double x, ref double y)
        {
            // Overwrites x and y in place with fractional grid indices.
            PointD.TransformXY(_transToGrid, ref x, ref y);
        }

        public Matrix2 GetTransformToGrid()
        {
            return _transToGrid.Clone();
        }
        public void TransformFromGrid(ref double x, ref double y)
        {
            // Overwrites x and y in place with input coordinates.
            PointD.TransformXY(_transFromGrid, ref x, ref y);
        }
        public Matrix2 GetTransformFromGrid()
        {
            return _transFromGrid.Clone();
        }

        public esgPoint TransformFromGrid(Point p)
        {
            // Integer indices are mapped through the inverse transform, so index (0, 0) lands on
            // Bounds' bottom-left in the input frame.
            double x = p.X;
            double y = p.Y;
            PointD.TransformXY(_transFromGrid, ref x, ref y);
            return new esgPoint(x, y, PointTypes.Vertex);
        }

        private bool CalcBottomLeftGridIndexes(double x, double y, out int xi, out int yi)
        {
            // Casting truncates toward zero, so values between -1 and 0 give index 0 and pass the
            // negative test; _CanInterpolateGridPoint tests the range first for that reason.
            xi = ((int)x);
            yi = ((int)y);
            if (xi < 0 || yi < 0)
            {
                return false;
            }
            else if (xi > (_numPointsX - 1) || yi > (_numPointsY - 1))
            {
                return false;
            }
            else
            {
                // An index on the last point is moved back one so the cell still has a right or
                // top corner: with 10 points x = 9.0 gives cell 8 with weight 1 on its right
                // corners.
                if (xi == _numPointsX - 1) xi = xi - 1;
                if (yi == _numPointsY - 1) yi = yi - 1;
                return true;
            }
        }

        /// <summary>
        /// Rounds each coordinate and succeeds only when both lie within the tolerance, which
        /// defaults to _tolerance: 3.04 rounds to 3 and passes, 3.06 fails. The index is not
        /// compared with the grid size here; callers index the arrays with it directly.
        /// </summary>
        private bool CalcClosestGridIndexes(double x, double y, out int xi, out int yi, double? toleranceX = null, double? toleranceY = null)
        {
            double pX, pY;
            toleranceX = toleranceX ?? _tolerance;
            toleranceY = toleranceY ?? _tolerance;
            pX = x;
            pY = y;
            xi = (int)Math.Round(pX);
            yi = (int)Math.Round(pY);
            double difx = (Math.Abs(pX - xi));
            if (difx > toleranceX) return false;
            double dify = (Math.Abs(pY - yi));
            if (dify > toleranceY) return false;
            return true;
        }

        public double GetValueByIndex(Point p)
        {
            // Raw read with no known-flag check, so an unset point returns 0.
            return _gridValues[p.X, p.Y];
        }

        public double GetValueByIndex(int xi, int yi)
        {
            return _gridValues[xi, yi];
        }

        public void SetValueByIndex(Point p, double val)
        {
            SetValueByIndex(p.X, p.Y, val);
        }

        /// <summary>
        /// Marks the point known and widens the running range of MinValue and MaxValue.
        /// </summary>
        public void SetValueByIndex(int xi, int yi, double val)
        {
            _gridValues[xi, yi] = val;
            _gridValueKnown[xi, yi] = true;
            // The first stored value replaces the NaN seeds, since Math.Min and Math.Max return
            // NaN whenever either argument is NaN.
            if (Double.IsNaN(_minValue))
                _minValue = val;
            _minValue = Math.Min(_minValue, val);
            if (Double.IsNaN(_maxValue))
                _maxValue = val;
            _maxValue = Math.Max(_maxValue, val);
        }

        /// <summary>
        /// Same bookkeeping as SetValueByIndex, but takes fractional grid coordinates, which must
        /// lie within _tolerance of a grid point or ApplicationException is thrown.
        /// </summary>
        private void _SetValueLocal(double x, double y, double val)
        {
            int xi, yi;
            if (!CalcClosestGridIndexes(x, y, out xi, out yi)) throw new System.ApplicationException("bad x,y");
            _gridValues[xi, yi] = val;
            _gridValueKnown[xi, yi] = true;
            if (Double.IsNaN(_minValue))
                _minValue = val;
            _minValue = Math.Min(_minValue, val);
            if (Double.IsNaN(_maxValue))
                _maxValue = val;
            _maxValue = Math.Max(_maxValue, val);
        }

        private bool HasValue(int xi, int yi, out double val)
        {
            val = 0d;
            // Out-of-range neighbours report false instead of throwing, so edge and corner points
            // just have fewer neighbours.
            if ((xi < 0) || (xi >= _numPointsX)) return false;
            if ((yi < 0) || (yi >= _numPointsY)) return false;
            if (!_gridValueKnown[xi, yi]) return false;
            val = _gridValues[xi, yi];
            return true;
        }

        private bool _ValueKnownLocal(double x, double y)
        {
            int xi, yi;
            if (!CalcClosestGridIndexes(x, y, out xi, out yi)) throw new System.ApplicationException("bad x,y");
            // Throws ApplicationException when the coordinates are not within _tolerance of a grid
            // point.
            return _gridValueKnown[xi, yi];
        }

        private Point _GetIndex(double x, double y)
        {
            int xi, yi;
            if (!CalcClosestGridIndexes(x, y, out xi, out yi)) throw new System.ApplicationException("bad x,y");
            return new Point(xi, yi);
        }

        /// <summary>
        /// Counts known orthogonal neighbours only, 0 to 4; diagonals are ignored.
        /// </summary>
        private int NumNeighbours(int xi, int yi)
        {
            int numNeigh = 0;
            double val;
            if (HasValue(xi - 1, yi, out val))
                numNeigh++;
            if (HasValue(xi, yi - 1, out val))
                numNeigh++;
            if (HasValue(xi + 1, yi, out val))
                numNeigh++;
            if (HasValue(xi, yi + 1, out val))
                numNeigh++;
            return numNeigh;
        }

        /// <summary>
        /// Plain mean of the known orthogonal neighbours: with the left neighbour 2, the top 4 and
        /// the rest unset, the result is 3.
        /// </summary>
        private double GetNeighbourAverage(int xi, int yi)
        {
            double val = 0d;
            double sum = 0d;
            int num = 0;
            if (HasValue(xi - 1, yi, out val))
            {
                ++num;
                sum += val;
            }
            if (HasValue(xi, yi - 1, out val))
            {
                ++num;
                sum += val;
            }
            if (HasValue(xi + 1, yi, out val))
            {
                ++num;
                sum += val;
            }
            if (HasValue(xi, yi + 1, out val))
            {
                ++num;
                sum += val;
            }
            // SetUnknownValues tests NumNeighbours first, so it never reaches this throw.
            if (num == 0) throw new System.ApplicationException("no neighbours found");
            return sum / (double)num;
        }

        /// <summary>
        /// Takes the lower-left cell, then moves up one index when the fraction exceeds 0.5: x =
        /// 4.6 gives 5, x = 4.5 stays 4. On the last point the clamped cell plus a fraction of 1
        /// lands back on the last index.
        /// </summary>
        private void _CalcClosestGridPointLocal(double x, double y, ref int xi, ref int yi)
        {
            int xBottomLeftIndex, yBottomLeftIndex;
            if (!CalcBottomLeftGridIndexes(x, y, out xBottomLeftIndex, out yBottomLeftIndex)) throw new System.ArgumentException("outside of grid");
            if ((x - xBottomLeftIndex) > 0.5)
                xi = xBottomLeftIndex + 1;
            else
                xi = xBottomLeftIndex;
            if ((y - yBottomLeftIndex) > 0.5)
                yi = yBottomLeftIndex + 1;
            else
                yi = yBottomLeftIndex;
        }

        /// <summary>
        /// Bilinear interpolation in grid units; each cell is 1 wide, so the four weights sum to 1.
        /// At x = 2.25, y = 3.5 in cell (2, 3) the weights are 0.375 bottom-left, 0.375 top-left,
        /// 0.125 top-right and 0.125 bottom-right. Unknown corners contribute their stored 0.
        /// </summary>
        private double _CalcValueLocal(double x, double y)
        {
            int ileft, ibottom;
            if (!CalcBottomLeftGridIndexes(x, y, out ileft, out ibottom)) throw new System.ArgumentException("outside of grid");
            int iright = ileft + 1;
            int itop = ibottom + 1;
            double xleft = ileft;
            double xright = iright;
            double ybottom = ibottom;
            double ytop = itop;
            double BL = _gridValues[ileft, ibottom] * (xright - x) * (ytop - y);
            double TL = _gridValues[ileft, itop] * (xright - x) * (y - ybottom);
            double TR = _gridValues[iright, itop] * (x - xleft) * (y - ybottom);
            double BR = _gridValues[iright, ibottom] * (x - xleft) * (ytop - y);
            double answer = BL + TL + TR + BR;
            return answer;
        }

        /// <summary>
        /// Uses the same bilinear weights as _CalcValueLocal but on the stored forward differences,
        /// so it returns (0, 0) until dodcdx has run.
        /// </summary>
        private PointD _CalcGradientLocaldc(double x, double y)
        {
            int ileft, ibottom;
            if (!CalcBottomLeftGridIndexes(x, y, out ileft, out ibottom)) throw new System.ArgumentException("outside of grid");
            int iright = ileft + 1;
            int itop = ibottom + 1;
            double xleft = ileft;
            double xright = iright;
            double ybottom = ibottom;
            double ytop = itop;
            double BLxx = _gridValuesdcdx[ileft, ibottom] * (xright - x) * (ytop - y);
            double TLxx = _gridValuesdcdx[ileft, itop] * (xright - x) * (y - ybottom);
            double TRxx = _gridValuesdcdx[iright, itop] * (x - xleft) * (y - ybottom);
            double BRxx = _gridValuesdcdx[iright, ibottom] * (x - xleft) * (ytop - y);
            double BLyy = _gridValuesdcdy[ileft, ibottom] * (xright - x) * (ytop - y);
            double TLyy = _gridValuesdcdy[ileft, itop] * (xright - x) * (y - ybottom);
            double TRyy = _gridValuesdcdy[iright, itop] * (x - xleft) * (y - ybottom);
            double BRyy = _gridValuesdcdy[iright, ibottom] * (x - xleft) * (ytop - y);
            PointD answer = new PointD
            {
                X = BLxx + TLxx + TRxx + BRxx,
                Y = BLyy + TLyy + TRyy + BRyy,
            };
            return answer;
        }

        /// <summary>
        /// One cell lookup feeds both the derivative and the value interpolation, so all three
        /// outputs come from the same cell.
        /// </summary>
        private void _CalcAll(double x, double y, ref double val, ref double dx, ref double dy)
        {
            int ileft, ibottom;
            if (!CalcBottomLeftGridIndexes(x, y, out ileft, out ibottom)) throw new System.ArgumentException("outside of grid");
            int iright = ileft + 1;
            int itop = ibottom + 1;
            double xleft = ileft;
            double xright = iright;
            double ybottom = ibottom;
            double ytop = itop;
            double BLxx = _gridValuesdcdx[ileft, ibottom] * (xright - x) * (ytop - y);
            double TLxx = _gridValuesdcdx[ileft, itop] * (xright - x) * (y - ybottom);
            double TRxx = _gridValuesdcdx[iright, itop] * (x - xleft) * (y - ybottom);
            double BRxx = _gridValuesdcdx[iright, ibottom] * (x - xleft) * (ytop - y);
            double BLyy = _gridValuesdcdy[ileft, ibottom] * (xright - x) * (ytop - y);
            double TLyy = _gridValuesdcdy[ileft, itop] * (xright - x) * (y - ybottom);
            double TRyy = _gridValuesdcdy[iright, itop] * (x - xleft) * (y - ybottom);
            double BRyy = _gridValuesdcdy[iright, ibottom] * (x - xleft) * (ytop - y);
            dx = BLxx + TLxx + TRxx + BRxx;
            dy = BLyy + TLyy + TRyy + BRyy;

            double BL = _gridValues[ileft, ibottom] * (xright - x) * (ytop - y);
            double TL = _gridValues[ileft, itop] * (xright - x) * (y - ybottom);
            double TR = _gridValues[iright, itop] * (x - xleft) * (y - ybottom);
            double BR = _gridValues[iright, ibottom] * (x - xleft) * (ytop - y);
            val = BL + TL + TR + BR;
        }

        /// <summary>
        /// Differentiates the bilinear surface directly instead of reading the stored differences,
        /// so the rates are per grid cell, not per unit of spacing. X is the x rate; Y combines the
        /// x and y rates using the components of (0, 1) after _transToCartesian.
        /// </summary>
        private PointD _CalcGradientLocal(double x, double y)
        {
            int ileft, ibottom;
            if (!CalcBottomLeftGridIndexes(x, y, out ileft, out ibottom)) throw new System.ArgumentException("outside of grid");
            int iright = ileft + 1;
            int itop = ibottom + 1;
            double xleft = ileft;
            double xright = iright;
            double ybottom = ibottom;
            double ytop = itop;
            double BLxx = -(_gridValues[ileft, ibottom] * (ytop - y));
            double TLxx = -(_gridValues[ileft, itop] * (y - ybottom));
            double TRxx = +(_gridValues[iright, itop] * (y - ybottom));
            double BRxx = +(_gridValues[iright, ibottom] * (ytop - y));
            double BLyy = -(_gridValues[ileft, ibottom] * (xright - x));
            double TLyy = +(_gridValues[ileft, itop] * (xright - x));
            double TRyy = +(_gridValues[iright, itop] * (x - xleft));
            double BRyy = -(_gridValues[iright, ibottom] * (x - xleft));
            PointD val = new PointD(0, 1);
            val.Transform(_transToCartesian);
            PointD answer = new PointD
            {
                X = BLxx + TLxx + TRxx + BRxx,
                Y = val.X * (BLxx + TLxx + TRxx + BRxx) + val.Y * (BLyy + TLyy + TRyy + BRyy)
            };
            return answer;
        }

        private bool _CanInterpolateGridPoint(double x, double y, bool allowCalculatedValues = false, bool allowUnknownValues = false)
        {
            // This explicit range test runs before the truncating cell lookup, so a coordinate
            // such as -0.5 is refused here.
            if (x < 0 || y < 0) return false;
            if (x > (this._numPointsX - 1) || y > (this._numPointsY - 1)) return false;
            int ileft, ibottom;
            if (!CalcBottomLeftGridIndexes(x, y, out ileft, out ibottom)) return false;
            int iright = ileft + 1;
            int itop = ibottom + 1;

            // With the defaults a cell is usable only when all four corners were set directly;
            // each flag relaxes one of the two corner tests.
            if (!allowCalculatedValues)
            {
                if (_gridValueCalculated[ileft, ibottom]) return false;
                if (_gridValueCalculated[ileft, itop]) return false;
                if (_gridValueCalculated[iright, ibottom]) return false;
                if (_gridValueCalculated[iright, itop]) return false;
            }

            if (!allowUnknownValues)
            {
                if (!_gridValueKnown[ileft, ibottom]) return false;
                if (!_gridValueKnown[ileft, itop]) return false;
                if (!_gridValueKnown[iright, ibottom]) return false;
                if (!_gridValueKnown[iright, itop]) return false;
            }
            return true;
        }

        //  Public functions

        public void SetValue(double x, double y, double val)
        {
            // The point must land within _tolerance grid cells of a grid point, or _SetValueLocal
            // throws.
            TransformToGrid(ref x, ref y);
            _SetValueLocal(x, y, val);
        }

        /// <summary>
        /// Calculate dc/dx and dc/dy for all points
        /// </summary>
        private void dodcdx()
        {
            // Forward difference per unit of spacing: the next point's value minus this one,
            // divided by the spacing. It needs at least two points along each axis.
            for (int ix = 0; ix < _numPointsX - 1; ix++)
            {
                for (int iy = 0; iy < _numPointsY - 1; iy++)
                {
                    _gridValuesdcdx[ix, iy] = (_gridValues[ix + 1, iy] - _gridValues[ix, iy]) / _spacingX;
                    _gridValuesdcdy[ix, iy] = (_gridValues[ix, iy + 1] - _gridValues[ix, iy]) / _spacingY;
                }
            }
            // The top row and right column have no next point and copy their neighbour. Rows are
            // copied first, so the top-right corner ends up with the differences of point (n-2,
            // m-2).
            for (int ix = 0; ix < _numPointsX; ix++)
            {
                _gridValuesdcdx[ix, _numPointsY - 1] = _gridValuesdcdx[ix, _numPointsY - 2];
                _gridValuesdcdy[ix, _numPointsY - 1] = _gridValuesdcdy[ix, _numPointsY - 2];
            }
             for (int iy = 0; iy < _numPointsY; iy++)
            {
                _gridValuesdcdx[_numPointsX - 1, iy] = _gridValuesdcdx[_numPointsX - 2, iy];
                _gridValuesdcdy[_numPointsX - 1, iy] = _gridValuesdcdy[_numPointsX - 2, iy];
            }
        }

        /// <summary>
        /// Fills unknown points layer by layer outward from the known ones. Each call gives every
        /// candidate with a known orthogonal neighbour the mean of those neighbours and flags it as
        /// calculated. It then drops the filled points and recurses, and computes the derivative
        /// arrays once no candidates remain.
        /// </summary>
        public void SetUnknownValues(HashSet<Point> cand = null)
        {
            if (null == cand)
            {
                cand = new HashSet<Point>();
                for (int ix = 0; ix < _numPointsX; ix++)
                {
                    for (int iy = 0; iy < _numPointsY; iy++)
                        if (!_gridValueKnown[ix, iy])
                            cand.Add(new Point(ix, iy));
                }
            }
            // With the default candidate set this means no value was ever set, leaving averaging
            // nothing to start from.
            if (cand.Count == _numPointsX * _numPointsY)
                throw new System.ApplicationException("no values set");
            if (!cand.Any()) // no unknown values
            {
                dodcdx();
                return;
            }
            HashSet<Point> done = new HashSet<Point>();
            // Points filled earlier in this loop already count as known for later ones, so the
            // set's enumeration order shapes the results. If any value is known, each pass fills
            // at least one point, so the recursion ends.
            foreach (Point p in cand)
            {
                // Points without known neighbours stay in cand and are retried in the next call,
                // after the layer around them has been filled.
                if (NumNeighbours(p.X, p.Y) <= 0) continue;
                double val = GetNeighbourAverage(p.X, p.Y);
                // The integer index is passed as grid coordinates, which round exactly; filled
                // values also widen MinValue and MaxValue, and so the normalised colour range.
                _SetValueLocal(p.X, p.Y, val);
                _gridValueCalculated[p.X, p.Y] = true;
                done.Add(p);

            }
            // Removal happens after the loop because a HashSet cannot be changed while it is being
            // enumerated.
            foreach (Point d in done)
                cand.Remove(d);
            SetUnknownValues(cand);
            // recursive
        }

        public double CalcValue(esgPoint point)
        {
            return CalcValue(point.X, point.Y);
        }

        /// <summary>
        /// Returns the nearest grid point both in input coordinates and as an index; throws
        /// ArgumentException outside the grid.
        /// </summary>
        public void CalcClosestGridPoint(esgPoint point, out esgPoint closest, out Point indices)
        {
            double x = point.X;
            double y = point.Y;
            TransformToGrid(ref x, ref y);
            int xi = 0;
            int yi = 0;
            _CalcClosestGridPointLocal(x, y, ref xi, ref yi);
            x = xi;
            y = yi;
            TransformFromGrid(ref x, ref y);
            closest = new esgPoint(x, y, PointTypes.Vertex);
            indices = new Point(xi, yi);
        }

        /// <summary>
        /// Overwrites x and y with the input coordinates of the nearest grid point and returns its
        /// index.
        /// </summary>
        public Point CalcClosestGridPoint(ref double x, ref double y)
        {
            // pass by ref to assign; grr
            TransformToGrid(ref x, ref y);
            int xi = 0;
            int yi = 0;
            _CalcClosestGridPointLocal(x, y, ref xi, ref yi);
            x = xi;
            y = yi;
            TransformFromGrid(ref x, ref y);
            var answer = new Point(xi, yi);
            return answer;

        }

        public bool ValueKnownAtIndex(Point point)
        {
            return _gridValueKnown[point.X, point.Y];
        }

        public Point GetIndex(esgPoint point)
        {
            double x = point.X;
            double y = point.Y;
            TransformToGrid(ref x, ref y);
            // Throws ApplicationException unless the point lies within _tolerance cells of a grid
            // point.
            return _GetIndex(x, y);
        }

        public bool ValueKnown(esgPoint point)
        {
            return ValueKnown(point.X, point.Y);
        }

        public bool ValueKnown(double x, double y)
        {
            TransformToGrid(ref x, ref y);
            return _ValueKnownLocal(x, y);
        }

        public double CalcValue(PointD point)
        {
            return CalcValue(point.X, point.Y);
        }

        /// <summary>
        /// Interpolates regardless of known flags and throws ArgumentException outside the grid;
        /// CanInterpolatePoint tells whether the corners hold real data.
        /// </summary>
        public double CalcValue(double x, double y)
        {
            TransformToGrid(ref x, ref y);
            return _CalcValueLocal(x, y);
        }

        public PointD CalcGradient(esgPoint point)
        {
            return CalcGradient(point.X, point.Y);
        }

        public PointD CalcGradient(PointD point)
        {
            return CalcGradient(point.X, point.Y);
        }

        public PointD CalcGradient(double x, double y)
        {
            // Reads the stored forward differences, per unit of spacing; these are meaningful only
            // after SetUnknownValues has finished.
            TransformToGrid(ref x, ref y);
            PointD grad = default(PointD);
            grad = _CalcGradientLocaldc(x, y);
            return grad;
        }

        public void CalcAll(double x, double y, ref double val, ref double dx, ref double dy)
        {
            TransformToGrid(ref x, ref y);
            _CalcAll(x, y, ref val, ref dx, ref dy);
        }

        public bool CanInterpolatePoint(double x, double y, bool allowCalculatedValues = false, bool allowUnknownValues = false)
        {
            // With both flags false, only cells whose four corners were set directly qualify.
            TransformToGrid(ref x, ref y);
            return _CanInterpolateGridPoint(x, y, allowCalculatedValues, allowUnknownValues);
        }
        public bool CanInterpolatePoint(esgPoint point, bool allowCalculatedValues = false, bool allowUnknownValues = false)
        {
            double x = point.X;
            double y = point.Y;
            TransformToGrid(ref x, ref y);
            return _CanInterpolateGridPoint(x, y, allowCalculatedValues, allowUnknownValues);
        }

        /// <summary>
        /// Create bitmap with each pixel value interpolated.
        /// </summary>
        /// <param name="colorFunc">Maps 0 to 1 range onto color.</param>
        public Bitmap BuildImage0To1Range(int width, int height, Func<double, Color> colorFunc, out Matrix2 transMatrix, bool useBorder = true)
        {
            // Rescales to 0–1 against the current range: with min 10 and max 30, a value of 25
            // becomes 0.75. When every stored value is equal the divisor is zero, so colorFunc
            // receives NaN.
            Func<double, Color> func = v => colorFunc.Invoke((v - _minValue) / (_maxValue - _minValue));
            Bitmap answer = BuildImage(width, height, func, out transMatrix, useBorder);
            return answer;
        }

        public Bitmap BuildImage0To1RangeDirect(Func<double, Color> colorFunc, out Matrix2 transMatrix, bool useBorder = true)
        {
            Func<double, Color> func = v => colorFunc.Invoke((v - _minValue) / (_maxValue - _minValue));
            Bitmap answer = BuildImageDirect(func, out transMatrix, useBorder);
            return answer;
        }

        /// <summary>
        /// Samples width × height evenly spaced points from Bounds' bottom-left to its top-right,
        /// both edges included: with width 3 the columns map to 0, half and all of Width.
        /// </summary>
        public Bitmap BuildImage(int width, int height, Func<double, Color> colorFunc, out Matrix2 transMatrix, bool useBorder = true)
        {
            // The same shift from origin to bounds that places each sample below is handed back to
            // the caller.
            transMatrix = Bounds.TransOriginToBoundsBL;
            BitmapHelper imageBuilder = new BitmapHelper(width, height);
            for (int xi = 0; xi < width; xi++)
            {
                for (int yi = height - 1; yi >= 0; yi--)
                {
                    double xp = (double)xi / ((double)(width - 1));
                    // Pixel row 0 is the top of the image, so the vertical fraction is flipped.
                    double yp = (1d - ((double)yi / ((double)(height - 1))));
                    esgPoint point = new esgPoint(xp * Bounds.Width, yp * Bounds.Height, PointTypes.Vertex);
                    point.Transform(Bounds.TransOriginToBoundsBL);
                    // Each pixel starts transparent and is coloured only when its cell can be
                    // interpolated with filled values allowed and, if useBorder is set and a
                    // border exists, the point lies inside it.
                    imageBuilder.SetPixel(xi, yi, Color.Transparent);
                    {
                        if (CanInterpolatePoint(point, allowCalculatedValues: true))
                        {
                            if ((!useBorder) || (null == _border) || (_border.ContainsPoint(point)))
                                imageBuilder.SetPixel(xi, yi, colorFunc(CalcValue(point.X, point.Y)));
                        }
                    }
                }
            }
            return imageBuilder.ToBitmap();
        }

        /// <summary>
        /// Draws one pixel per grid point, padding included, with no interpolation; unknown points
        /// stay transparent.
        /// </summary>
        public Bitmap BuildImageDirect(Func<double, Color> colorFunc, out Matrix2 transMatrix, bool useBorder = true)
        {
            transMatrix = Bounds.TransOriginToBoundsBL;
            int xwid = _numPointsX;
            int ywid = _numPointsY;
            BitmapHelper imageBuilder = new BitmapHelper(xwid, ywid);
            foreach (Point index in AllGridIndices)
            {
                int xi = index.X;
                // Flips rows so index y 0 is the bottom row: with 5 points, y 0 goes to pixel row
                // 4.
                int yi = _numPointsY - 1 - index.Y;
                imageBuilder.SetPixel(xi, yi, Color.Transparent);
                if (!_gridValueKnown[index.X, index.Y])
                    continue;

                if (useBorder && (Border != null))
                {
                    esgPoint point = TransformFromGrid(index);
                    // Points on the border outline within 0.1 also count, so grid points lying on
                    // the border are coloured.
                    if (Border.ContainsPoint(point) || Border.IsPointOnPolygonOutline(point, 0.1))
                        imageBuilder.SetPixel(xi, yi, colorFunc(_gridValues[index.X, index.Y]));
                }
                else
                {
                    imageBuilder.SetPixel(xi, yi, colorFunc(_gridValues[index.X, index.Y]));
                }

            }
            return imageBuilder.ToBitmap();
        }

        #endregion

        #region Nested Classes

        /// <summary>
        /// Rectangle of the padded grid in the frame after the supplied transform; point counts and
        /// spacing are read live from the parent grid. Its two matrices shift between that frame
        /// and one whose origin is the bottom-left corner.
        /// </summary>
        public class GridBounds
        {
            #region Members

            private double _xMin;
            private double _yMin;
            private double _xMax;
            private double _yMax;
            private InterpolationGrid _parent;
            private Matrix2 _transToOrigin = new Matrix2();
            private Matrix2 _transFromOrigin = new Matrix2();

            #endregion

            #region Constructors

            public GridBounds(InterpolationGrid parent, esgRectangle rect)
            {
                _parent = parent;
                _xMin = rect.BottomLeft.X;
                _yMin = rect.BottomLeft.Y;
                _xMax = rect.TopRight.X;
                _yMax = rect.TopRight.Y;
                // Translate takes floats, so the offsets are rounded to single precision.
                _transToOrigin.Translate((float)-_xMin, (float)-_yMin, MatrixOrder.Append);
                _transFromOrigin = _transToOrigin.CloneInverse();
            }

            public GridBounds(InterpolationGrid parent, double xMin, double yMin, double xMax, double yMax)
            {
                _parent = parent;
                _xMin = xMin;
                _yMin = yMin;
                _xMax = xMax;
                _yMax = yMax;
                _transToOrigin.Translate((float)-_xMin, (float)-_yMin, MatrixOrder.Append);
                _transFromOrigin = _transToOrigin.CloneInverse();
            }

            #endregion

            #region Methods

            /// <summary>
            /// Includes the padding points added by expandBorderByCells.
            /// </summary>
            public int TotalPoints => PointsX * PointsY;

            public int PointsX => _parent._numPointsX;

            public int PointsY => _parent._numPointsY;

            public double StepX => _parent._spacingX;

            public double StepY => _parent._spacingY;

            public double Width => _xMax - _xMin;
            public double Height => _yMax - _yMin;
            public double Xmin => _xMin;
            public double Ymin => _yMin;
            /// <summary>
            /// Recomputed from the minimum plus Width instead of returning _xMax directly.
            /// </summary>
            public double Xmax => _xMin + Width;
            public double Ymax => _yMin + Height;
            public esgPoint BottomLeft => new esgPoint(Xmin, Ymin, PointTypes.Vertex);
            public esgPoint TopRight => new esgPoint(_xMax, _yMax, PointTypes.Vertex);

            public Matrix2 TransBoundsBLToOrigin
            {
                // _New appends this shift to the supplied transform to build the grid transform.
                get { return _transToOrigin.Clone(); }
            }

            public Matrix2 TransOriginToBoundsBL
            {
                get { return _transFromOrigin.Clone(); }
            }

            #endregion
        }

        #endregion
    }
}
