/*
 * Draws a zone marker: an arrow line from a target point (Start) to a tail (End), a face line
 * crossing it at right angles at the target, and a label past the tail. The face's placement comes
 * from its length and an alignment saying whether the target sits at its start, end or middle.
 * FaceStart and FaceEnd derive the face ends from these values and the line's angle, and drawing,
 * hit testing, handles and XML saving all read them. Scale sizes the arrowhead, the face end ticks
 * and the label text.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml;
using SYTAREX.Services;

namespace MiraRa
{
    public class esgZone : esgLine
    {
        private double _faceLength;
        private string _label;
        /// <summary>
        /// World-unit size for the arrowhead (Scale/2), the face end ticks (Scale/8 each way) and
        /// the label height (Scale/2).
        /// </summary>
        public float Scale = 1f;
        private HorizontalAlign _faceAlign = HorizontalAlign.Center;

        public esgZone()
            : base()
        {
            // Defaults are a 5-unit centred face and an empty label.
            _faceLength = 5;
            _label = "";
            LineColor = Color.Green;
        }

        /// <summary>
        /// The tail sits 1 unit from the target at the face angle plus 90, so the zone line stands
        /// perpendicular to the face.
        /// </summary>
        public esgZone(esgLine face, esgPoint target, string label)
            : base(target, target.Project(1, face.Angle + 90), GeometryCategories.None)
        {
            
            _faceLength = face.Length;            
            _label = label;

            // Alignment records where the target lies on the face: at its start gives Left, at its
            // end gives Right, anywhere else keeps Center.
            if (target == face.Start)
                _faceAlign = HorizontalAlign.Left;
            else if (target == face.End)
                _faceAlign = HorizontalAlign.Right;

            LineColor = Color.Green;
        }

        public override string GeometryTypeName { get { return "Zone"; } }
        public override Bitmap GeometryGlyph { get { return Properties.Resources.GeometryZone; } }

        public esgPoint Target { get { return Start; } }
        public esgPoint Tail { get { return End; } }
        
        public esgPoint FaceStart
        {
            get
            {
                // Left puts the face start on the target, Right puts it the full length away at
                // Angle+90, and Center puts it half the length away: length 5 gives 2.5 on each
                // side.
                if (_faceAlign == HorizontalAlign.Left)
                    return Start;
                else if (_faceAlign == HorizontalAlign.Right)
                    return Start.Project(_faceLength, this.Angle + 90);
                else
                    return Start.Project(_faceLength / 2, this.Angle + 90);
            }
        }

        public esgPoint FaceEnd
        {
            get
            {
                // Mirror of FaceStart on the Angle−90 side, so FaceStart to FaceEnd spans
                // _faceLength for every alignment.
                if (_faceAlign == HorizontalAlign.Left)
                    return Start.Project(_faceLength, this.Angle - 90);
                else if (_faceAlign == HorizontalAlign.Right)
                    return Start;
                else
                    return Start.Project(_faceLength / 2, this.Angle - 90);
            }
        }

        public string Label { get { return _label; } set { _label = value; } }
        public double FaceLength { get { return _faceLength; } set { _faceLength = value; } }
        public HorizontalAlign FaceAlign { get { return _faceAlign; } set { _faceAlign = value; } }

        public override esgGraphic Clone()
        {
            // Zone fields are set by the initialiser, then Copy(this) brings over the line's own
            // state.
            esgZone clone = new esgZone { _faceLength = _faceLength, _label = _label, Scale = Scale, _faceAlign = _faceAlign };
            clone.Copy(this);
            return clone;
        }

        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            //CHECK ZERO LENGTH LINE 
            if ((InEdit && Start == End)) return;

            esgPoint ViewTarget = (esgPoint)Surface.TransWorldToView(Start);
            esgPoint ViewTail = (esgPoint)Surface.TransWorldToView(End);
            esgPoint ViewFaceStart = (esgPoint)Surface.TransWorldToView(FaceStart);
            esgPoint ViewFaceEnd = (esgPoint)Surface.TransWorldToView(FaceEnd);
            // Arrowhead strokes run Scale/2 from the target at 35° either side of the line angle.
            esgPoint UA1 = (esgPoint)Surface.TransWorldToView(Start.Project((float)Scale / 2, this.Angle + 35D));
            esgPoint UA2 = (esgPoint)Surface.TransWorldToView(Start.Project((float)Scale / 2, this.Angle - 35D));
            // Ticks of Scale/8 each way along the line mark both face ends.
            esgPoint SDA1 = (esgPoint)Surface.TransWorldToView(FaceStart.Project((float)Scale / 8, this.Angle));
            esgPoint SDA2 = (esgPoint)Surface.TransWorldToView(FaceStart.Project((float)Scale / 8, this.Angle + 180));
            esgPoint SDA3 = (esgPoint)Surface.TransWorldToView(FaceEnd.Project((float)Scale / 8, this.Angle));
            esgPoint SDA4 = (esgPoint)Surface.TransWorldToView(FaceEnd.Project((float)Scale / 8, this.Angle + 180));
            
            dc.DrawLine(LineStyle, ViewTarget, ViewTail);
			dc.DrawLine(LineStyle, ViewFaceStart, ViewFaceEnd);
						
			dc.DrawLine(LineStyle, ViewTarget, UA1);
			dc.DrawLine(LineStyle, ViewTarget, UA2);
			dc.DrawLine(LineStyle, SDA1, SDA2);
            dc.DrawLine(LineStyle, SDA3, SDA4);

            //TEXT
            esgPoint ViewTextPoint = (esgPoint)Surface.TransWorldToView(End.Project(0.5, this.Angle));
            // The label is centred 0.5 units past the tail. Font height is view pixels per world
            // unit times Scale/2, so the text stays Scale/2 world units tall at any zoom: 800 px
            // over 200 units with Scale 1 gives a 2-pixel font.
            using(Font font = new Font("Arial Unicode MS", (float)(Surface.Width / Surface.Extents.Width) * (0.5f * Scale), GraphicsUnit.Pixel))
            {                                    
                using(StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
				    sf.LineAlignment = StringAlignment.Center;
                    dc.DrawString(_label, font, new SolidBrush(Color), ViewTextPoint, sf);
                    if (_Hilighted)
                        dc.DrawString(_label, font, HilightBrush, ViewTextPoint);
                }
            }
			
            // The highlight covers the zone line and arrowhead, not the face.
            if (_Hilighted)
            {
                dc.DrawLine(HilightPen, ViewTarget, ViewTail);
				dc.DrawLine(HilightPen, ViewTarget, UA1);
				dc.DrawLine(HilightPen, ViewTarget, UA2);
            }
        }
		
		/// <summary>
		/// The hit region covers only the zone line and the face; the arrowhead and ticks are not
		/// part of it.
		/// </summary>
		protected internal override void CreateInteractiveRegion(RenderSurface Surface)
		{
            esgPoint ViewTarget = (esgPoint)Surface.TransWorldToView(Start);
            esgPoint ViewTail = (esgPoint)Surface.TransWorldToView(End);
            esgPoint SDA1 = (esgPoint)Surface.TransWorldToView(FaceStart);
            esgPoint SDA2 = (esgPoint)Surface.TransWorldToView(FaceEnd);

            AreaPath = new GraphicsPath();
            AreaPath.AddLine((float)ViewTarget.X, (float)ViewTarget.Y, (float)ViewTail.X, (float)ViewTail.Y);
            AreaPath.AddLine((float)SDA1.X, (float)SDA1.Y, (float)SDA2.X, (float)SDA2.Y);

            #pragma warning disable 1058
            // The lines are widened by AreaPen so clicks near them count; if Widen throws, the
            // region is built from the bare lines.
            try { AreaPath.Widen(AreaPen); }
			#pragma warning restore 1058
			catch { }
			AreaRegion = new Region(AreaPath);
		}

        #region External

            public override int HandleCount { get { return 4; } }

            /// <summary>
            /// Handles are 1 for the target, 2 for the tail and 3 for the face start; 4 or any
            /// other number gives the face end.
            /// </summary>
            public override esgPoint GetHandle(int handleNumber, double Scale)
            {
                if (handleNumber == 1) return Start;
                else if (handleNumber == 2) return End;
                else if (handleNumber == 3) return FaceStart;
                else return FaceEnd;
            }

            public override Cursor GetHandleCursor(int handleNumber)
            {
                // Dragging the tail turns the zone, hence the rotate cursor; every other handle
                // moves it.
                if (handleNumber == 2)
                    return new Cursor(this.GetType(), "Cursors.curRotate.cur");
                else
                    return Cursors.SizeAll;
            }

            public override Cursor GetHandleCursor(esgPoint HandlePoint)
            {
                return Cursors.Default;
            }

            public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
            {
                // Handles 1, 3 and 4 translate the whole zone by the handle's offset: FaceStart at
                // (0,5) dragged to (1,5) moves everything by (1,0). Handle 2 moves only the tail,
                // which changes Angle and so turns the face.
                if (handleNumber == 1)
                    Move(point.X - Start.X, point.Y - Start.Y, Surface);
                else if (handleNumber == 2)
                    End = point;
                else if (handleNumber == 3)
                    Move(point.X - FaceStart.X, point.Y - FaceStart.Y, Surface);
                else if (handleNumber == 4)
                    Move(point.X - FaceEnd.X, point.Y - FaceEnd.Y, Surface);

                Invalidate();
            }

            public override esgPoint OrthoRefPoint(int Handle)
            {
                // The ortho reference for the target handle is the tail; for every other handle it
                // is the target.
                if (Handle == 1) return End;
                else return Start;
            }

        #endregion

        #region XML

            public override void XMLNodeSave(XmlElement Node)
            {
                base.XMLNodeSave(Node);
                // The Target attribute holds XMLString; face length and label are stored by value,
                // and the alignment by its enum name.
                Node.AddAttribute("Target", XMLString);
                Node.AddAttribute("Label", _label);
                Node.AddAttribute("FaceLength", _faceLength);
                Node.AddAttribute("FaceAlign", _faceAlign.ToString());
            }

            public override void XMLNodeLoad(XmlElement Node)
            {
                // LineStyle gets a black pen before the base load, so any style the base load sets
                // is applied over it.
                LineStyle = new Pen(Color.Black);
                base.XMLNodeLoad(Node);
                XMLString = Node.GetAttribute("Target");
                _label = Node.GetAttribute("Label");
                // Face length is read with 0 as its default, and a missing or unrecognised
                // FaceAlign falls back to Center.
                _faceLength = Node.GetAttributeDouble("FaceLength", 0);
                HorizontalAlign align;
                _faceAlign = Enum.TryParse(Node.GetAttribute("FaceAlign"), out align) ? align : HorizontalAlign.Center;
            }

        #endregion
    }
}
