using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;

namespace MiraRa
{
	/// <summary>
	/// A batch of esgPoint objects, with both a list index and a series of properties and methods
	/// that make it useful in representing a serial polyline geometry object.
	/// </summary>
	public class PointList : List<esgPoint>
	{
		#region - Properties -

		/// <summary>
		/// Returns the first point in the internal esgPoint array.
		/// </summary>
		[Category("Geometry")]
		public virtual esgPoint FirstPoint
		{
			get
			{
				return this[0];
			}
			set
			{
				this[0] = value;
			}
		}

		/// <summary>
		/// Returns the last point in the internal esgPoint array.
		/// </summary>
		[Category("Geometry")]
		public esgPoint LastPoint
		{
			get
			{
				// An empty list gives EmptyPoint and not an exception, unlike FirstPoint.
				if (Count == 0)
					return esgPoint.EmptyPoint;
				else
					return this[Count - 1];
			}
			set
			{
				// The setter has no empty-list guard; with Count 0 the index is -1 and it throws.
				this[Count - 1] = value;
			}
		}

		/// <summary>
		/// Returns a boolean value that indicates whether the polyline is closed.
		/// In other words, the first Point is the same as the last Point, and this
		/// polyline can be used for filing and boolean region ops.
		/// </summary>
		[Category("Geometry")]
		public bool Closed
		{
			get
			{
				return (FirstPoint == LastPoint);
			}
		}

		/// <summary>
		/// Returns the number of segments in the polyline, which is
		/// NumEntities - 1.
		/// </summary>
		[Category("Geometry")]
		public int NumSegments
		{
			get
			{
				return Count - 1;
			}
		}

		/// <summary>
		/// Returns double indicating the cumulative length of
		/// all of the segments.
		/// </summary>
		[Category("Geometry")]
		public double Length
		{
			get
			{
				double Result = 0;
				for (int n = 1; n < Count; n++)
				{
					// Straight-line distances between consecutive points, matching
					// esgCurve.Length.
					Result += Math.Sqrt(Math.Pow(this[n].X - this[n - 1].X, 2) + Math.Pow(this[n].Y - this[n - 1].Y, 2));
				}
				return Result;
			}
		}

		/// <summary>
		/// Formatted batch of points in the form of a string, X,Y;X,Y;...
		/// </summary>
		public string PointsString
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				for (int n = 0; n < Count; n++)
				{
					if (n > 0)
						sb.Append(';');
					sb.Append(this[n].XMLString);
				}

				return sb.ToString();
			}
			set
			{
				// Splitting on ';' gives one item per point; an empty string still becomes one
				// item and so one point.
				string[] items = value.Split(';');
				Clear();
				foreach (string item in items)
				{
					esgPoint p = new esgPoint();
					p.XMLString = item;
					Add(p);
				}
			}
		}

		/// <summary>
		/// Formatted batch of points in the form of a string, X,Y X,Y...
		/// , used for writing out svg
		/// </summary>
		public string PointsStringSVG
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				for (int n = 0; n < Count; n++)
				{
					if (n > 0)
						sb.Append(' ');
					sb.Append(this[n].SVGString);
				}

				return sb.ToString();
			}
		}

		/// <summary>
		/// Formatted batch of points in the form of a string, X,Y;X,Y;...
		/// </summary>
		public string PointsStringSimple
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				for (int n = 0; n < Count; n++)
				{
					if (n > 0)
						sb.Append(';');
					sb.Append(this[n].SVGString);
				}

				return sb.ToString();
			}
		}

		#endregion

		#region - Methods -

		/// <summary>
		/// Returns the segment at Index, where Index is 0 to NumSegments - 1.
		/// </summary>
		public esgLine Segment(int Index)
		{
			if (Count < 2)
				return null;
			// As in esgCurve, out-of-range indexes clamp to the last segment, and fewer than two
			// points return null.
			if (Index >= Count - 1)
				return LastSegment();
			return new esgLine(this[Index], this[Index + 1], GeometryCategories.None);
		}
		
		/// <summary>
		/// Assuming the polyline defines a 'polyline', return the first segment
		/// as an esgLine object.
		/// </summary>
		public esgLine FirstSegment()
		{
			return Segment(0);
		}

		/// <summary>
		/// Returns the last segment, with defining endpoints.
		/// </summary>
		public esgLine LastSegment()
		{
			return Segment(this.NumSegments - 1);
		}
		#endregion

		/// <summary>
		/// Enumerates through all the segments of a polyline/polygon.
		/// </summary>
		public IEnumerable<esgGraphic> Segments
		{
			get
			{
				for (int n = 0; n < NumSegments; n++)
				{
					yield return Segment(n);
				}
			}
		}

		public List<double> UniqueXList()
		{
			List<double> List = new List<double>();
			foreach (esgPoint P in this)
				if (!List.Contains(P.X))
					List.Add(P.X);
			return List;
		}

		public List<double> UniqueYList()
		{
			List<double> List = new List<double>();
			foreach (esgPoint P in this)
				if (!List.Contains(P.Y))
					List.Add(P.Y);
			return List;
		}
	}
}
