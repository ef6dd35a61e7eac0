/*
 * Models a side-drilled hole target on a calibration block, whose X, Y and depth each come from a
 * factor times the block's Thickness or D, or from an absolute value, as chosen by a per-axis
 * mode. Clone and Copy duplicate that state, and PopulateXMLNode and ParseXMLNode round-trip it
 * through XML attributes. The side view draws the hole as a circle placed from the anchor corner,
 * plus optional dimensions. The top view draws a dashed depth line inside a rectangle as wide as
 * the hole. TargetGeometry builds the circle used by both the side view and
 * AppendReflectiveGeometry, extruded along Z from the front or back face.
 */
using System.Linq;
using SYTAREX.Services;
using MiraRa;
using System.Xml;
using System.Drawing.Drawing2D;

namespace ZennoRia.CalBlock
{
	internal class StandardTargetSDH : StandardTarget                   // Side Drilled Hole class
    {
        private float _Xabs = 10f;				// Absolute measure from block corner
		public float Xabs { get { return _Xabs; } set { _Xabs = value; } }

		private float _Xfactor = 0.5f;			// Factor of mode out of corner
		/// <summary>
		/// Selects how X is resolved: T or D scales _Xfactor by the block dimension, and any other
		/// mode uses _Xabs.
		/// </summary>
		private FactorModes _Xmode = FactorModes.T;

		private float _Yabs = 10f;					// Absolute measure from block corner
		public float Yabs { get { return _Yabs; } set { _Yabs = value; } }

		private float _Yfactor = 0.5f;			// Factor of mode out of corner
		private FactorModes _Ymode = FactorModes.T;

		private float _DepthAbs = 20f;
		public float DepthAbs { get { return _DepthAbs; } set { _DepthAbs = value; } }

		private float _DepthFactor = 0.5f;
		private FactorModes _Depthmode = FactorModes.T;

		private float _diameter = 2f;
		public float Diameter { get { return _diameter; } set { _diameter = value; } }

		public FactorModes XMode { get { return _Xmode; } set { _Xmode = value; } }
		public FactorModes YMode { get { return _Ymode; } set { _Ymode = value; } }
		public FactorModes DepthMode { get { return _Depthmode; } set { _Depthmode = value; } }

		/// <summary>
		/// Resolved each time it is read from the live block size. For example, mode T with factor
		/// 0.5 on a block of Thickness 40 gives 20, so resizing the block moves the hole unless the
		/// mode is absolute.
		/// </summary>
		public float X
		{
			get
			{ if (_Xmode == FactorModes.T) return _Xfactor * Document.CalBlock.Thickness;
				else if (_Xmode == FactorModes.D) return _Xfactor * Document.CalBlock.D;
				else return _Xabs; }
		}
		public float Y
		{
			get
			{ if (_Ymode == FactorModes.T) return _Yfactor * Document.CalBlock.Thickness;
				else if (_Ymode == FactorModes.D) return _Yfactor * Document.CalBlock.D;
				else return _Yabs; }
		}

		public float Depth
		{
			get
			{ if (_Depthmode == FactorModes.T) return _DepthFactor * Document.CalBlock.Thickness;
				else if (_Depthmode == FactorModes.D) return _DepthFactor * Document.CalBlock.D;
				else return _DepthAbs; }
		}


		public float Xfactor { get { return _Xfactor; } set { _Xfactor = value; } }
		public float Yfactor { get { return _Yfactor; } set { _Yfactor = value; } }
		public float DepthFactor { get { return _DepthFactor; } set { _DepthFactor = value; } }

		/// <summary>
		/// A new instance is created and filled through Copy, so all SDH fields and the base state
		/// carry over to the clone.
		/// </summary>
		public override StandardTarget Clone()
		{
			StandardTargetSDH cloned = new StandardTargetSDH();
			cloned.Copy(this);
			return cloned;
		}
		/// <summary>
		/// Base state is copied first, then every position, depth and diameter field. This overload
		/// takes the SDH type, so callers holding only a StandardTarget reference reach it through
		/// Clone.
		/// </summary>
		public virtual void Copy(StandardTargetSDH Source)
		{
			base.Copy(Source);
			this._Xabs = Source._Xabs;
			this._Xfactor = Source._Xfactor;
			this._Xmode = Source._Xmode;

			this._Yabs = Source._Yabs;
			this._Yfactor = Source._Yfactor;
			this._Ymode = Source._Ymode;

			this._DepthAbs = Source._DepthAbs;
			this._DepthFactor = Source._DepthFactor;
			this._Depthmode = Source._Depthmode;

			this._diameter = Source._diameter;
		}

		public override XmlElement BuildXMLNode(XmlDocument doc)
		{
			XmlElement node = doc.CreateElement("StandardTargetSDH");
			PopulateXMLNode(node);
			return node;
		}
		protected override void PopulateXMLNode(XmlElement node)
		{
			base.PopulateXMLNode(node);
			node.AddAttribute("XAbs", _Xabs);
			node.AddAttribute("YAbs", _Yabs);
			node.AddAttribute("DepthAbs", _DepthAbs);

			node.AddAttribute("XFactor", _Xfactor);
			node.AddAttribute("YFactor", _Yfactor);
			node.AddAttribute("DepthFactor", _DepthFactor);

			// The diameter value is written under the attribute name Radius, and ParseXMLNode
			// reads it back from the same name, so saved files keep diameter units.
			node.AddAttribute("Radius", _diameter);

			node.AddAttribute("XMode", (int)_Xmode);
			node.AddAttribute("YMode", (int)_Ymode);
			node.AddAttribute("DepthMode", (int)_Depthmode);
		}

		/// <summary>
		/// Missing attributes load as 0, not as the field initializers, so an element without XAbs
		/// gets an absolute X of 0 rather than 10.
		/// </summary>
		public override void ParseXMLNode(XmlElement node)
		{
			base.ParseXMLNode(node);
			// Runs after the base parse so that a missing Name falls back to "Side Drilled Hole".
			_name = node.GetAttributeString("Name", "Side Drilled Hole");

			_Xabs = node.GetAttributeFloat("XAbs", 0f);
			_Yabs = node.GetAttributeFloat("YAbs", 0f);
			_DepthAbs = node.GetAttributeFloat("DepthAbs", 0f);

			_Xfactor = node.GetAttributeFloat("XFactor", 0f);
			_Yfactor = node.GetAttributeFloat("YFactor", 0f);
			_DepthFactor = node.GetAttributeFloat("DepthFactor", 0f);

			_Xmode = (FactorModes)node.GetAttributeInt("XMode", 0);
			_Ymode = (FactorModes)node.GetAttributeInt("YMode", 0);
			_Depthmode = (FactorModes)node.GetAttributeInt("DepthMode", 0);

			_diameter = node.GetAttributeFloat("Radius", 0f);
		}

		public override void RenderSideView(esgLayer Layer)
		{
			if (!_visible) return;

			esgRegion SBlock = Document.CalBlock.BlockSideRegion;
			// The circle sits at the anchored centre point in the side-view region of the block.
			esgCircle tGeom = TargetGeometry(SBlock);
			tGeom.Name = "_SDH";
			tGeom.Hilighted = _hilight;

			// Dimensions appear when the block shows them globally or when this target is
			// highlighted.
			if (Document.CalBlock.ShowDimensions || _hilight)
			{
				if (_anchor == Controls.Misc_IU.TargetAnchorCorners.BL)
				{
					// Horizontal dimension from the hole centre to the block's left edge, giving
					// the X offset. The start handle is hidden so that only the edge end shows a
					// handle.
					esgDimension dim = new esgDimension(tGeom.X, tGeom.Y, SBlock.Left, tGeom.Y, 0.8f);
					dim.BarHeight = 0;
					dim.ShowStartHandle = false;
					if (Document.CalBlock.ShowDimFactors && XMode!=FactorModes.Absolute)
					{
						// Factor text is set only for non-absolute modes. It is the formatted
						// factor followed by the mode name, for example the factor then T.
						dim.Text = string.Format("{0}{1}\n", FactorString(Xfactor), XMode);
					}
					Layer.Add(dim);

					dim = new esgDimension(tGeom.X, tGeom.Y, tGeom.X, SBlock.Bottom, 0.8f);
					dim.BarHeight = 0;
					dim.ShowStartHandle = false;
					if (Document.CalBlock.ShowDimFactors && YMode != FactorModes.Absolute)
					{
						dim.Text = string.Format("{0}{1}\n", FactorString(Yfactor), YMode);
					}
					Layer.Add(dim);

					// Vertical dimension across the circle from top to bottom, so it measures the
					// diameter.
					dim = new esgDimension(tGeom.X, tGeom.Top, tGeom.X, tGeom.Bottom, 0.8f);
					dim.BarHeight = 5;
					dim.TextPosition = esgDimension.TextPositions.Parallel;
					Layer.Add(dim);
				}
				else if (_anchor == Controls.Misc_IU.TargetAnchorCorners.BR)
				{
					esgDimension dim = new esgDimension(tGeom.X, tGeom.Y, SBlock.Right, tGeom.Y, 0.8f);
					dim.BarHeight = 0;
					dim.ShowStartHandle = false;
					if (Document.CalBlock.ShowDimFactors && XMode != FactorModes.Absolute)
					{
						dim.Text = string.Format("{0}{1}\n", FactorString(Xfactor), XMode);
					}
					Layer.Add(dim);

					dim = new esgDimension(tGeom.X, tGeom.Y, tGeom.X, SBlock.Bottom, 0.8f);
					dim.BarHeight = 0;
					dim.ShowStartHandle = false;
					if (Document.CalBlock.ShowDimFactors && YMode != FactorModes.Absolute)
					{
						dim.Text = string.Format("{0}{1}\n", FactorString(Yfactor), YMode);
					}
					Layer.Add(dim);

					dim = new esgDimension(tGeom.X, tGeom.Bottom, tGeom.X, tGeom.Top, 0.8f);
					dim.BarHeight = 5;
					dim.TextPosition = esgDimension.TextPositions.Parallel;
					Layer.Add(dim);
				}
				else if (_anchor == Controls.Misc_IU.TargetAnchorCorners.TL)
				{
					esgDimension dim = new esgDimension(tGeom.X, tGeom.Y, SBlock.Left, tGeom.Y, 0.8f);
					dim.BarHeight = 0;
					dim.ShowStartHandle = false;
					if (Document.CalBlock.ShowDimFactors && XMode != FactorModes.Absolute)
					{
						dim.Text = string.Format("{0}{1}\n", FactorString(Xfactor), XMode);
					}
					Layer.Add(dim);

					dim = new esgDimension(tGeom.X, tGeom.Y, tGeom.X, SBlock.Top, 0.8f);
					dim.BarHeight = 0;
					dim.ShowStartHandle = false;
					if (Document.CalBlock.ShowDimFactors && YMode != FactorModes.Absolute)
					{
						dim.Text = string.Format("{0}{1}\n", FactorString(Yfactor), YMode);
					}
					Layer.Add(dim);

					dim = new esgDimension(tGeom.X, tGeom.Top, tGeom.X, tGeom.Bottom, 0.8f);
					dim.BarHeight = 5;
					dim.TextPosition = esgDimension.TextPositions.Parallel;
					Layer.Add(dim);
				}
				else if (_anchor == Controls.Misc_IU.TargetAnchorCorners.TR)
				{
					esgDimension dim = new esgDimension(tGeom.X, tGeom.Y, SBlock.Right, tGeom.Y, 0.8f);
					dim.BarHeight = 0;
					dim.ShowStartHandle = false;
					if (Document.CalBlock.ShowDimFactors && XMode != FactorModes.Absolute)
					{
						dim.Text = string.Format("{0}{1}\n", FactorString(Xfactor), XMode);
					}
					Layer.Add(dim);

					dim = new esgDimension(tGeom.X, tGeom.Y, tGeom.X, SBlock.Top, 0.8f);
					dim.BarHeight = 0;
					dim.ShowStartHandle = false;
					if (Document.CalBlock.ShowDimFactors && YMode != FactorModes.Absolute)
					{
						dim.Text = string.Format("{0}{1}\n", FactorString(Yfactor), YMode);
					}
					Layer.Add(dim);

					dim = new esgDimension(tGeom.X, tGeom.Bottom, tGeom.X, tGeom.Top, 0.8f);
					dim.BarHeight = 5;
					dim.TextPosition = esgDimension.TextPositions.Parallel;
					Layer.Add(dim);
				}
			}

			// The circle is added after its dimensions.
			Layer.Add(tGeom);
		}

		/// <summary>
		/// Only X and Depth matter in this view. Y is the position within the block's side face,
		/// which does not show from above.
		/// </summary>
		public override void RenderTopView(esgLayer Layer)
		{
			if (!_visible) return;
			esgRegion Block = Document.CalBlock.BlockTopRegion;

			esgLine depthLine = null;
			// A front-face hole starts at the block's bottom edge and runs up by Depth. A
			// back-face hole starts at the top edge and runs down.
			if (_TargetFace == CalTargetFaces.Front)
			{
				// BL and TL measure X from the left edge. Every other anchor value, including BR
				// and TR, measures it from the right.
				if ((_anchor == Controls.Misc_IU.TargetAnchorCorners.BL) || (_anchor == Controls.Misc_IU.TargetAnchorCorners.TL))
				{
					depthLine = new esgLine(Block.Left + X, Block.Bottom, Block.Left + X, Block.Bottom + Depth);
				}
				else
				{
					depthLine = new esgLine(Block.Right - X, Block.Bottom, Block.Right - X, Block.Bottom + Depth);
				}
			}
			else        // Back
			{
				if ((_anchor == Controls.Misc_IU.TargetAnchorCorners.BL) || (_anchor == Controls.Misc_IU.TargetAnchorCorners.TL))
				{
					depthLine = new esgLine(Block.Left + X, Block.Top, Block.Left + X, Block.Top - Depth);
				}
				else
				{
					depthLine = new esgLine(Block.Right - X, Block.Top, Block.Right - X, Block.Top - Depth);
				}
			}

			if (depthLine != null)
			{
				depthLine.LineStyle.DashStyle = DashStyle.Dash;
				Layer.Add(depthLine);
				// The rectangle is centred on the depth line and is Diameter wide. With Diameter 2
				// it spans one unit either side of the line, so it outlines the drilled bore.
				esgRectangle rect = new esgRectangle(depthLine.Start.X - Diameter / 2, depthLine.Start.Y, depthLine.End.X + Diameter / 2, depthLine.End.Y);
				Layer.Add(rect);
				rect.Hilighted = _hilight;

				if (Document.CalBlock.ShowDimensions || _hilight)
				{
					// Depth dimension along the rectangle's right side, from its top-right to its
					// bottom-right corner.
					esgDimension dim = new esgDimension(rect.TopRight, rect.BottomRight, 5, 0.8f);
					if (Document.CalBlock.ShowDimFactors && DepthMode != FactorModes.Absolute)
					{
						dim.Text = string.Format("{0}{1}\n", FactorString(DepthFactor), DepthMode);
					}
					Layer.Add(dim);

					// Second dimension runs from the block corner on the drilled face to the start
					// of the depth line, so it shows the X offset. Its end points are ordered
					// differently for each face and side.
					if (_TargetFace ==  CalTargetFaces.Front)
					{
						if ((_anchor == Controls.Misc_IU.TargetAnchorCorners.BL) || (_anchor == Controls.Misc_IU.TargetAnchorCorners.TL))
						{
							dim = new esgDimension(depthLine.Start, Block.BottomLeft, 5, 0.8f);
						}
						else
						{
							dim = new esgDimension(Block.BottomRight, depthLine.Start, 5, 0.8f);
						}
					}
					else        // Back
					{
						if ((_anchor == Controls.Misc_IU.TargetAnchorCorners.BL) || (_anchor == Controls.Misc_IU.TargetAnchorCorners.TL))
						{
							dim = new esgDimension(Block.TopLeft, depthLine.Start, 5, 0.8f);
						}
						else
						{
							dim = new esgDimension(depthLine.Start, Block.TopRight, 5, 0.8f);
						}
					}

					if (Document.CalBlock.ShowDimFactors && XMode != FactorModes.Absolute)
					{
						dim.Text = string.Format("{0}{1}\n", FactorString(Xfactor), XMode);
					}
					Layer.Add(dim);
				}
			}
		}

		/// <summary>
		/// The circle is built in the caller's region rather than the side-view region, so the
		/// reflective model uses whatever block outline it is given.
		/// </summary>
		public override void AppendReflectiveGeometry(esgLayer Layer, esgRegion Block)
		{
			Layer.Add(TargetGeometry(Block));
		}

		/// <summary>
		/// X is added from Left or subtracted from Right, and Y is added from Bottom or subtracted
		/// from Top, by anchor. For example, with BR, Right 100, Bottom 0, X 10 and Y 5, the point
		/// is (90, 5). An unknown anchor yields EmptyPoint.
		/// </summary>
		private esgPoint TargetPoint(esgRegion rectBlock)
		{
			if (this._anchor == Controls.Misc_IU.TargetAnchorCorners.BL)
			{
				return new esgPoint(rectBlock.Left + this.X, rectBlock.Bottom + this.Y, PointTypes.Normal);
			}
			else if (this._anchor == Controls.Misc_IU.TargetAnchorCorners.BR)
			{
				return new esgPoint(rectBlock.Right - this.X, rectBlock.Bottom + this.Y, PointTypes.Normal);
			}
			else if (this._anchor == Controls.Misc_IU.TargetAnchorCorners.TL)
			{
				return new esgPoint(rectBlock.Left + this.X, rectBlock.Top - this.Y, PointTypes.Normal);
			}
			else if (this._anchor == Controls.Misc_IU.TargetAnchorCorners.TR)
			{
				return new esgPoint(rectBlock.Right - this.X, rectBlock.Top - this.Y, PointTypes.Normal);
			}
			else
				return esgPoint.EmptyPoint;
		}

		/// <summary>
		/// The circle radius is half of _diameter. The extrusion covers Depth along Z, starting at
		/// 0 for a front-face hole.
		/// </summary>
		private esgCircle TargetGeometry(esgRegion rectBlock)
		{
			esgCircle tGeom = new esgCircle(TargetPoint(rectBlock), _diameter / 2);

			if (_TargetFace == CalTargetFaces.Front)
			{
				tGeom.ExtrudeZ = 0;
			}
			else
			{
				// A back-face hole ends at the far face. For example, with Length 100 and Depth 20
				// it starts at Z 80 and extrudes 20 to reach 100.
				tGeom.ExtrudeZ = Document.CalBlock.Length - this.Depth;
			}
			tGeom.ExtrudeDepth = this.Depth;
			// Marked reflective so this geometry takes part in reflection handling where
			// AppendReflectiveGeometry collects it.
			tGeom.Reflective = true;

			return tGeom;
		}
	}
}
