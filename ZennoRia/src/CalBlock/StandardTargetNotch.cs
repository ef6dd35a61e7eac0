/*
 * Describes a rectangular notch whose offset, Z position, depth and length are each resolved on
 * every read, either from an absolute value or from a factor of the current block's thickness or
 * D, so the notch follows later block changes. The anchor corner picks the face and the edge the
 * offset is measured from, and the target face picks where the notch starts along the length.
 * TargetGeometry turns these into a cross-section extruded along the length, which the side view
 * and the reflective pass use; the top view draws the same footprint as a rectangle.
 */
using SYTAREX.Services;
using MiraRa;
using System.Xml;
using ZennoRia.Controls.Misc_IU;

namespace ZennoRia.CalBlock
{
	/// <summary>
	/// A rectangular notch cut into the top (TL, TR anchors) or bottom (BL, BR) face of the block.
	/// X is measured from the anchor's side edge to the notch centre, Depth into the thickness, and
	/// Z (kept in Zabs/Zfactor with YMode) along the block length from the target face.
	/// </summary>
	internal class StandardTargetNotch : StandardTarget
	{
		/// <summary>
		/// Each quantity is a triple of absolute value, factor and mode. Resolve reads only one of
		/// the first two, but both are copied and saved, so switching the mode brings the other
		/// back.
		/// </summary>
		private float _Xabs = 10f;
		private float _Xfactor = 0.5f;
		private FactorModes _Xmode = FactorModes.T;

		/// <summary>
		/// This triple is read through the Y property and saved as ZAbs, ZFactor and YMode.
		/// </summary>
		private float _Zabs = 10f;
		private float _Zfactor = 0.5f;
		private FactorModes _Ymode = FactorModes.T;

		private float _DepthAbs = 2f;
		private float _DepthFactor = 0.1f;
		private FactorModes _Depthmode = FactorModes.Absolute;

		private float _LengthAbs = 25f;
		private float _LengthFactor = 1f;
		private FactorModes _Lengthmode = FactorModes.Absolute;

		private float _width = 1f;

		public StandardTargetNotch()
		{
			_name = "Notch";
			_anchor = TargetAnchorCorners.TL;
		}

		public float Xabs { get { return _Xabs; } set { _Xabs = value; } }
		public float Xfactor { get { return _Xfactor; } set { _Xfactor = value; } }
		public FactorModes XMode { get { return _Xmode; } set { _Xmode = value; } }
		public float Zabs { get { return _Zabs; } set { _Zabs = value; } }
		public float Zfactor { get { return _Zfactor; } set { _Zfactor = value; } }
		public FactorModes YMode { get { return _Ymode; } set { _Ymode = value; } }
		public float DepthAbs { get { return _DepthAbs; } set { _DepthAbs = value; } }
		public float DepthFactor { get { return _DepthFactor; } set { _DepthFactor = value; } }
		public FactorModes DepthMode { get { return _Depthmode; } set { _Depthmode = value; } }
		public float LengthAbs { get { return _LengthAbs; } set { _LengthAbs = value; } }
		public float LengthFactor { get { return _LengthFactor; } set { _LengthFactor = value; } }
		public FactorModes LengthMode { get { return _Lengthmode; } set { _Lengthmode = value; } }
		public float Width { get { return _width; } set { _width = value; } }

		/// <summary>
		/// Thickness and D are read from the block at each call. Example: mode T, factor 0.5 and
		/// thickness 20 give 10; any mode other than T or D returns the absolute value.
		/// </summary>
		private static float Resolve(FactorModes mode, float factor, float abs)
		{
			if (mode == FactorModes.T) return factor * Document.CalBlock.Thickness;
			else if (mode == FactorModes.D) return factor * Document.CalBlock.D;
			else return abs;
		}

		/// <summary>
		/// Hides the base X. Through a StandardTarget reference the base auto-property is seen;
		/// through this class the resolved value is. Y and Length work the same way.
		/// </summary>
		public new float X { get { return Resolve(_Xmode, _Xfactor, _Xabs); } }
		// The Z position along the block length; the panel shows it on the slider captioned Z.
		public new float Y { get { return Resolve(_Ymode, _Zfactor, _Zabs); } }
		public float Depth { get { return Resolve(_Depthmode, _DepthFactor, _DepthAbs); } }
		public new float Length { get { return Resolve(_Lengthmode, _LengthFactor, _LengthAbs); } }

		public override StandardTarget Clone()
		{
			StandardTargetNotch cloned = new StandardTargetNotch();
			cloned.Copy(this);
			return cloned;
		}

		/// <summary>
		/// Clone binds here because it passes a StandardTargetNotch. A call made with a
		/// StandardTarget-typed argument resolves to the base Copy and copies only the shared
		/// fields.
		/// </summary>
		public virtual void Copy(StandardTargetNotch Source)
		{
			base.Copy(Source);
			_Xabs = Source._Xabs; _Xfactor = Source._Xfactor; _Xmode = Source._Xmode;
			_Zabs = Source._Zabs; _Zfactor = Source._Zfactor; _Ymode = Source._Ymode;
			_DepthAbs = Source._DepthAbs; _DepthFactor = Source._DepthFactor; _Depthmode = Source._Depthmode;
			_LengthAbs = Source._LengthAbs; _LengthFactor = Source._LengthFactor; _Lengthmode = Source._Lengthmode;
			_width = Source._width;
		}

		public override XmlElement BuildXMLNode(XmlDocument doc)
		{
			XmlElement node = doc.CreateElement("StandardTargetNotch");
			PopulateXMLNode(node);
			return node;
		}

		protected override void PopulateXMLNode(XmlElement node)
		{
			base.PopulateXMLNode(node);
			node.AddAttribute("XAbs", _Xabs);
			node.AddAttribute("ZAbs", _Zabs);
			node.AddAttribute("DepthAbs", _DepthAbs);
			node.AddAttribute("LengthAbs", _LengthAbs);
			node.AddAttribute("XFactor", _Xfactor);
			node.AddAttribute("ZFactor", _Zfactor);
			node.AddAttribute("DepthFactor", _DepthFactor);
			node.AddAttribute("LengthFactor", _LengthFactor);
			node.AddAttribute("XMode", (int)_Xmode);
			node.AddAttribute("YMode", (int)_Ymode);
			node.AddAttribute("DepthMode", (int)_Depthmode);
			node.AddAttribute("LengthMode", (int)_Lengthmode);
			node.AddAttribute("Width", _width);
		}

		/// <summary>
		/// Absent attributes read as 0, including the four modes, rather than the constructor's
		/// values. The base call runs first, and Name is then read again with Notch as the
		/// fallback.
		/// </summary>
		public override void ParseXMLNode(XmlElement node)
		{
			base.ParseXMLNode(node);
			_name = node.GetAttributeString("Name", "Notch");
			_Xabs = node.GetAttributeFloat("XAbs", 0f);
			_Zabs = node.GetAttributeFloat("ZAbs", 0f);
			_DepthAbs = node.GetAttributeFloat("DepthAbs", 0f);
			_LengthAbs = node.GetAttributeFloat("LengthAbs", 0f);
			_Xfactor = node.GetAttributeFloat("XFactor", 0f);
			_Zfactor = node.GetAttributeFloat("ZFactor", 0f);
			_DepthFactor = node.GetAttributeFloat("DepthFactor", 0f);
			_LengthFactor = node.GetAttributeFloat("LengthFactor", 0f);
			_Xmode = (FactorModes)node.GetAttributeInt("XMode", 0);
			_Ymode = (FactorModes)node.GetAttributeInt("YMode", 0);
			_Depthmode = (FactorModes)node.GetAttributeInt("DepthMode", 0);
			_Lengthmode = (FactorModes)node.GetAttributeInt("LengthMode", 0);
			_width = node.GetAttributeFloat("Width", 0f);
		}

		private bool OnTop { get { return _anchor == TargetAnchorCorners.TL || _anchor == TargetAnchorCorners.TR; } }
		private bool FromLeft { get { return _anchor == TargetAnchorCorners.TL || _anchor == TargetAnchorCorners.BL; } }

		/// <summary>Start of the notch along the block length: from the front face, from the back face, or centred.</summary>
		private double ZStart
		{
			get
			{
				// Example with block length 100, notch Length 25 and Y 10: Middle gives 37.5, Back
				// gives 100 - 10 - 25 = 65, and any other face gives 10.
				if (_TargetFace == CalTargetFaces.Middle) return (Document.CalBlock.Length - Length) / 2;
				if (_TargetFace == CalTargetFaces.Back) return Document.CalBlock.Length - Y - Length;
				return Y;
			}
		}

		/// <summary>The notch cross-section; an anchor outside the four corners gives null.</summary>
		private esgPolygon TargetGeometry(esgRegion Block)
		{
			// Callers skip a null geometry, so a None anchor adds nothing to the side view or the
			// reflective layer.
			if (_anchor == TargetAnchorCorners.None) return null;
			double cx = FromLeft ? Block.Left + X : Block.Right - X;
			double face = OnTop ? Block.Top : Block.Bottom;
			// A top-face notch goes Depth below the face and a bottom-face one Depth above it; for
			// example, face 0 and Depth 2 on top give -2.
			double bottom = OnTop ? face - Depth : face + Depth;

			// Width wide and centred on cx; ZStart and Length extrude the section along the block,
			// and Reflective adds it to the traced surfaces.
			esgPolygon poly = new esgPolygon();
			poly.AddPoint(cx - Width / 2, face);
			poly.AddPoint(cx - Width / 2, bottom);
			poly.AddPoint(cx + Width / 2, bottom);
			poly.AddPoint(cx + Width / 2, face);
			poly.ClosePolygon();
			poly.ExtrudeZ = ZStart;
			poly.ExtrudeDepth = Length;
			poly.Reflective = true;
			return poly;
		}

		private void AddDim(esgLayer Layer, esgPoint a, esgPoint b, float barHeight, FactorModes mode, float factor)
		{
			esgDimension dim = new esgDimension(a, b, barHeight, 0.8f);
			// Text is set only when factors are shown and the mode is not Absolute; for example,
			// factor 0.5 in mode T gives 0.5T plus a line break. Otherwise the dimension keeps its
			// own text.
			if (Document.CalBlock.ShowDimFactors && mode != FactorModes.Absolute)
				dim.Text = string.Format("{0}{1}\n", FactorString(factor), mode);
			Layer.Add(dim);
		}

		public override void RenderSideView(esgLayer Layer)
		{
			if (!_visible) return;

			esgRegion Block = Document.CalBlock.BlockSideRegion;
			esgPolygon tGeom = TargetGeometry(Block);
			if (tGeom == null) return;
			tGeom.Name = "_Notch";
			tGeom.Hilighted = _hilight;

			if (Document.CalBlock.ShowDimensions || _hilight)
			{
				double cx = FromLeft ? Block.Left + X : Block.Right - X;
				double face = OnTop ? Block.Top : Block.Bottom;
				double bottom = OnTop ? face - Depth : face + Depth;
				// X from the anchor edge to the notch centre, then the depth beside the notch.
				AddDim(Layer, new esgPoint(FromLeft ? Block.Left : Block.Right, face), new esgPoint(cx, face), OnTop ? 5 : -5, _Xmode, _Xfactor);
				AddDim(Layer, new esgPoint(cx + Width / 2, face), new esgPoint(cx + Width / 2, bottom), 5, _Depthmode, _DepthFactor);
			}
			Layer.Add(tGeom);
		}

		public override void RenderTopView(esgLayer Layer)
		{
			if (!_visible) return;

			esgRegion Block = Document.CalBlock.BlockTopRegion;
			double cx = FromLeft ? Block.Left + X : Block.Right - X;
			esgRectangle rect = new esgRectangle(cx - Width / 2, Block.Bottom + ZStart, cx + Width / 2, Block.Bottom + ZStart + Length);
			// A notch on the bottom face is hidden in the top view, so it is dashed.
			if (!OnTop) rect.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			rect.Hilighted = _hilight;
			Layer.Add(rect);

			if (Document.CalBlock.ShowDimensions || _hilight)
			{
				AddDim(Layer, rect.TopRight, rect.BottomRight, 5, _Lengthmode, _LengthFactor);
				// A Middle notch is centred, so it gets no offset dimension from a face.
				if (_TargetFace != CalTargetFaces.Middle)
				{
					// Front is measured from Block.Bottom to the rectangle's bottom and Back from
					// Block.Top to its top, both at the rectangle's right edge.
					esgPoint edge = _TargetFace == CalTargetFaces.Front ? new esgPoint(rect.Right, Block.Bottom) : new esgPoint(rect.Right, Block.Top);
					esgPoint end = _TargetFace == CalTargetFaces.Front ? rect.BottomRight : rect.TopRight;
					AddDim(Layer, edge, end, 5, _Ymode, _Zfactor);
				}
			}
		}

		public override void AppendReflectiveGeometry(esgLayer Layer, esgRegion Block)
		{
			// Uses the region it is given rather than the side region, and adds the notch whether
			// or not it is visible.
			esgPolygon tGeom = TargetGeometry(Block);
			if (tGeom != null) Layer.Add(tGeom);
		}
	}
}
