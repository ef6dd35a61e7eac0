/*
 * Shows a picture on a rotatable rectangle, stored as a compressed image with a transparency value
 * and optional clipping. Draw maps the bitmap either onto the rectangle through its view-space top
 * left and angle or, when _overrideTransform is set, onto the parallelogram the override
 * transforms give for (0,0)-(Width,Height). Both ways first intersect the Graphics clip with a
 * region that BuildClip assembles from ClipPath and then from each ClipObject in list order, and
 * they restore the old clip afterwards. The bitmap travels through XML as Base64 text. Hit testing
 * uses the rectangle's outline, not line segments.
 */
using System;
using System.Xml;
using System.Drawing;
using SYTAREX;
using SYTAREX.Services;
using SYTAREX.UI.Misc;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections.Generic;

namespace MiraRa
{
    public class esgImage2 : esgRectangle2
    {
        public CompressedImage Image = new CompressedImage();
        /// <summary>
        /// Transparency, not opacity: drawing uses 1 - Alpha, so 0 is fully opaque and 0.25 draws
        /// at 75 percent. Values that give an opacity outside 0 to 1 draw opaque.
        /// </summary>
        public float Alpha;
        // World outline the picture is clipped to, and further clips combined with it.
        protected internal esgPolygon _clipPath;
        /// <summary>
        /// Applied after ClipPath in list order. Each entry supplies a world GraphicsPath or a
        /// geometry, plus the CombineMode used to merge it into the clip.
        /// </summary>
        public List<ClipObject> _clipObjects = new List<ClipObject>();
        // When set, the picture spans (0,0)-(Width,Height) mapped by _overrideTransform and then
        // _overrideBackBottomTrans, instead of the rectangle's own placement.
        protected Matrix2 _overrideTransform;
        protected Matrix2 _overrideBackBottomTrans;

        public esgPolygon ClipPath
        {
            get { return _clipPath; }
            set { _clipPath = value; }
        }
        public esgImage2()
        {
            // Pictures are kept out of ray tracing; the sized constructors below set the same
            // flag.
            CanRayTrace = false;
        }
        public esgImage2(double StartX, double StartY, double EndX, double EndY, Image Image = null)
            : base(StartX, StartY, EndX, EndY)
        {
            CanRayTrace = false;
            if (Image != null)
            {
                this.LoadImage(Image);
            }
        }
        public esgImage2(esgPoint Start, esgPoint End, Image Image = null)
            : base(Start, End)
        {
            CanRayTrace = false;
            if (Image != null)
            {
                this.LoadImage(Image);
            }
        }
        public esgImage2(esgPoint Start, esgPoint End, double Height, Image Image)
            : base(Start, End, Height)
        {
            CanRayTrace = false;
            if (Image != null)
            {
                this.LoadImage(Image);
            }
        }
        public esgImage2(double StartX, double StartY, double EndX, double EndY, double Height, Image Image)
            : base(StartX, StartY, EndX, EndY, Height)
        {
            CanRayTrace = false;
            if (Image != null)
            {
                this.LoadImage(Image);
            }
        }
        public esgImage2(esgImage objImage)
        {
            // Converts a corner-based esgImage. Start and End become the Center of the left edge
            // and of the right edge, and the height is taken from the left edge.
            this.Copy(objImage);
            esgLine line1 = new esgLine(objImage.Start, new esgPoint(objImage.Start.X, objImage.End.Y, PointTypes.Vertex), GeometryCategories.None);
            esgLine line2 = new esgLine(new esgPoint(objImage.End.X, objImage.Start.Y, PointTypes.Vertex), objImage.End, GeometryCategories.None);
            Start = line1.Center;
            End = line2.Center;
            this._Height = line1.Height;
            Image = objImage.Image;
            Alpha = objImage.Alpha;
        }
        //Overrided Methods
        //-------------------------------------------------------------------------
        public override string GeometryTypeName
        {
            get { return "Bitmap2"; }
        }
        public override Bitmap GeometryGlyph
        {
            get { return MiraRa.Properties.Resources.GeometryBitmap; }
        }
        public override esgGraphic Clone()
        {
            esgImage2 objClone = new esgImage2();
            objClone.Copy(this);
            return objClone;
        }
        public void Copy(esgImage2 Source)
        {
            base.Copy(Source);
            // The image is cloned and the clip list is rebuilt as a new list, so adding or
            // removing clip objects on the copy leaves the source's list unchanged.
            this.Image = Source.Image.Clone();
            Alpha = Source.Alpha;
            _clipPath = Source._clipPath;
            _clipObjects = new List<ClipObject>(Source._clipObjects);
            _overrideTransform = Source._overrideTransform;
            _overrideBackBottomTrans = Source._overrideBackBottomTrans;
        }

        // Moves the picture so its top left corner sits on point.
        public void MoveHandleTo(RenderSurface Surface, esgPoint point, ParentOffsetModes Mode)
        {
            // Mode is not used. The shift is point minus the current TopLeft, so TopLeft (2,5) and
            // point (3,3) move the picture by (1,-2).
            esgPoint topLeft = TopLeft;
            Move(point.X - topLeft.X, point.Y - topLeft.Y, Surface);
        }
        public void LoadImage(string FileName)
        {
            Image.FileLoad(FileName);
        }
        public void LoadImage(Image Image)
        {
            this.Image.Image = Image;
        }
        public override void FlipH(esgPoint Center)
        {
            base.FlipH(Center);
            Image.RotateFlip(RotateFlipType.Rotate180FlipX);
            Invalidate();
        }
        public override void FlipV(esgPoint Center)
        {
            base.FlipV(Center);
            Image.RotateFlip(RotateFlipType.Rotate180FlipX);
            Invalidate();
        }
        public override esgLine[] Lines()
        {
            // A picture reports no line segments; its clickable area comes from
            // CreateInteractiveRegion.
            return new esgLine[0];
        }
        public bool PickPicture(System.Windows.Forms.Control Parent)
        {
            // Returns true only when a file was chosen and the load did not throw; cancelling or
            // any exception gives false.
            try
            {
                System.Windows.Forms.OpenFileDialog OpenDlg = new System.Windows.Forms.OpenFileDialog();
                OpenDlg.Title = "Select Image";
                OpenDlg.Filter = "All Supported|*.jpg;*.gif;*.bmp;*.png|JPEG (*.jpg)|*.jpg|GIF (*.gif)|*.gif|BMP (*.bmp)|*.bmp|PNG (*.png)|*.png";
                if (OpenDlg.ShowDialog(Parent) != System.Windows.Forms.DialogResult.Cancel)
                {
                    Image.FileLoad(OpenDlg.FileName);
                    if (Image == null)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            catch (Exception) { return false; }
        }
                

        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);
            // The whole bitmap is embedded as Base64 text next to the base rectangle's attributes.
            Node.AddAttribute("Bitmap", Image.Base64);
            Node.AddAttribute("Alpha", Alpha);
        }

        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);
            Image.Base64 = Node.GetAttribute("Bitmap");
            // A missing Alpha loads as 0, which draws fully opaque.
            Alpha = Node.GetAttributeFloat("Alpha",0f);
        }

        public override void Draw(RenderSurface Surface, System.Drawing.Graphics dc)
        {

            Image bmp = Image.Image;
            // Without a bitmap, the base rectangle drawing is used and no clip is applied.
            if (bmp == null)
            {
                base.Draw(Surface, dc);
                return;
            }

            // The previous clip is saved so both exits below can put it back after the picture's
            // clip has been intersected in.
            Region oldClip = dc.Clip;
            Region clip = BuildClip(Surface);
            if (clip != null) dc.SetClip(clip, CombineMode.Intersect);
            // Placed pictures skip the rectangle transform that follows.
            if (_overrideTransform != null)
            {
                DrawPlaced(Surface, dc, bmp);
                dc.Clip = oldClip;
                return;
            }

            PointF ptTopLeft = Surface.TransWorldToView(TopLeft);

            // Width and height are turned into view lengths and used as the drawn size from the
            // rotated origin.
            float Width = (float)Surface.TransWorldToView(this.Width); ;
            float Height = (float)Surface.TransWorldToView(this._Height);

            var orig = dc.Transform;

            // Moving the origin to the view top left and turning the axes by -Angle puts the
            // image's (0,0) on TopLeft, and its edges follow the rectangle's rotation.
            dc.TranslateTransform(ptTopLeft.X, ptTopLeft.Y);
            dc.RotateTransform((float)-Angle);


            //DRAW IMAGE
            //--------------------------------
            float fltNewAlpha = 1 - Alpha;
            // Alpha above 1 or below 0 pushes opacity out of range, and it is reset to opaque:
            // Alpha 1.5 gives -0.5, then 1.
            if (fltNewAlpha > 1 || fltNewAlpha < 0) { fltNewAlpha = 1; }
            // Only partial opacity goes through a ColorMatrix that keeps the colour channels and
            // scales alpha by the opacity. The target size is truncated to whole pixels here.
            if (fltNewAlpha < 1)
            {
                ImageAttributes imgAttr = new ImageAttributes();
                ColorMatrix clrMat = new ColorMatrix();
                clrMat.Matrix00 = 1;
                clrMat.Matrix11 = 1;
                clrMat.Matrix22 = 1;
                clrMat.Matrix33 = fltNewAlpha;
                clrMat.Matrix44 = 1;
                imgAttr.SetColorMatrix(clrMat);
                dc.DrawImage(bmp, new Rectangle(0, 0, (int)Width, (int)Height),
                    0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, imgAttr);
            }
            else
            {
                dc.DrawImage(bmp, 0, 0, Width, Height);
            }

            dc.ResetTransform();
            // The saved transform is put back so later drawing on the same Graphics is unaffected.
            dc.Transform = orig;
            //-----------------------------------
            dc.Clip = oldClip;
        }

        /// <summary>
        /// Maps a point from the picture's own coordinates to world space: first through
        /// _overrideTransform, then through _overrideBackBottomTrans when that is set. It needs
        /// _overrideTransform to be non-null.
        /// </summary>
        private esgPoint PlacedToWorld(double x, double y)
        {
            esgPoint p = new esgPoint(x, y);
            p.Transform(_overrideTransform);
            if (_overrideBackBottomTrans != null) p.Transform(_overrideBackBottomTrans);
            return p;
        }

        // Draws the picture into the parallelogram given by the override transforms.
        private void DrawPlaced(RenderSurface Surface, Graphics dc, Image bmp)
        {
            // GDI+ takes the destination upper-left, upper-right and lower-left corners. Placed
            // space runs upward, so the picture's top row maps from y = _Height and its lower left
            // from (0,0).
            PointF[] corners = {
                Surface.TransWorldToView(PlacedToWorld(0, _Height)),
                Surface.TransWorldToView(PlacedToWorld(Width, _Height)),
                Surface.TransWorldToView(PlacedToWorld(0, 0)) };
            ImageAttributes imgAttr = new ImageAttributes();
            float opacity = 1 - Alpha;
            // A new ColorMatrix starts as identity, so only the alpha scale changes. An opacity of
            // 1, or one outside 0 to 1, keeps the identity and draws opaque.
            if (opacity < 1 && opacity >= 0)
            {
                ColorMatrix clrMat = new ColorMatrix();
                clrMat.Matrix33 = opacity;
                imgAttr.SetColorMatrix(clrMat);
            }
            dc.DrawImage(bmp, corners, new RectangleF(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel, imgAttr);
        }

        // View-space clip from ClipPath and the clip objects; null when there is none.
        private Region BuildClip(RenderSurface Surface)
        {
            Region clip = null;
            // Fewer than three points cannot enclose an area and are ignored.
            if (_clipPath != null && _clipPath.Points.Count > 2)
            {
                PointF[] pts = new PointF[_clipPath.Points.Count];
                for (int i = 0; i < pts.Length; i++)
                {
                    esgPoint p = _clipPath.Points[i];
                    // With an override transform, the clip outline is read in the picture's own
                    // coordinates and follows its placement.
                    if (_overrideTransform != null) p = PlacedToWorld(p.X, p.Y);
                    pts[i] = Surface.TransWorldToView(p);
                }
                GraphicsPath path = new GraphicsPath();
                path.AddPolygon(pts);
                clip = new Region(path);
            }
            foreach (ClipObject co in _clipObjects)
            {
                // A stored world path takes precedence over the geometry, and entries that yield
                // no path are skipped.
                GraphicsPath path = co.clipPath != null ? ViewPath(Surface, co.clipPath) : ClipObjectPath(Surface, co.clipObject);
                if (path == null) continue;
                if (clip == null)
                {
                    // A new Region is infinite, which suits Intersect, Exclude and Complement. For
                    // Union and Xor it is emptied first, so the first path alone becomes the clip.
                    clip = new Region();
                    if (co.combineMode == CombineMode.Union || co.combineMode == CombineMode.Xor) clip.MakeEmpty();
                }
                switch (co.combineMode)
                {
                    case CombineMode.Union: clip.Union(path); break;
                    case CombineMode.Exclude: clip.Exclude(path); break;
                    case CombineMode.Complement: clip.Complement(path); break;
                    case CombineMode.Xor: clip.Xor(path); break;
                    // Replace drops everything combined so far, ClipPath included.
                    case CombineMode.Replace: clip = new Region(path); break;
                    // Intersect, and any mode not listed, narrows the clip to the path.
                    default: clip.Intersect(path); break;
                }
            }
            // A null result means Draw leaves the Graphics clip untouched.
            return clip;
        }

        // A world-coordinate path moved into view coordinates.
        private static GraphicsPath ViewPath(RenderSurface Surface, GraphicsPath world)
        {
            // Empty paths yield null so BuildClip skips them. Otherwise the point types are kept,
            // so curves and subpath breaks survive the conversion.
            if (world.PointCount == 0) return null;
            PointF[] pts = world.PathPoints;
            for (int i = 0; i < pts.Length; i++) pts[i] = Surface.TransWorldToView(pts[i]);
            return new GraphicsPath(pts, world.PathTypes);
        }

        private static GraphicsPath ClipObjectPath(RenderSurface Surface, esgGraphic g)
        {
            if (g == null) return null;
            GraphicsPath path = new GraphicsPath();
            if (g is esgPolyline)
            {
                // Polylines with fewer than three points are skipped; the rest clip to their drawn
                // outline filled as a polygon.
                if (((esgPolyline)g).Points.Count < 3) return null;
                path.AddPolygon(((esgPolyline)g).DrawPath(Surface));
                return path;
            }
            // Other shapes start from their world bounding box. It is converted to view and
            // normalised with Min and Max, so the rectangle is valid whichever corner ends up
            // higher or further left.
            esgRegion r = g.MBR();
            if (r.IsEmpty) return null;
            PointF a = Surface.TransWorldToView(r.TopLeft), b = Surface.TransWorldToView(r.BottomRight);
            RectangleF rect = RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
            // Circles and ellipses clip to the ellipse inscribed in that box, esgRectangle2 shapes
            // to their four corners, and anything else to the box itself.
            if (g is esgCircle || g is esgEllipse) path.AddEllipse(rect);
            else if (g is esgRectangle2)
            {
                esgRectangle2 r2 = (esgRectangle2)g;
                path.AddPolygon(new PointF[] { Surface.TransWorldToView(r2.TopLeft), Surface.TransWorldToView(r2.TopRight), Surface.TransWorldToView(r2.BottomRight), Surface.TransWorldToView(r2.BottomLeft) });
            }
            else path.AddRectangle(rect);
            return path;
        }

        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            AreaPath = new System.Drawing.Drawing2D.GraphicsPath();         
            // The whole rectangle outline from DrawPath is the hit area, so a click anywhere over
            // the picture selects it.
            AreaPath.AddPolygon(DrawPath(Surface));
            AreaRegion = new System.Drawing.Region(AreaPath);
        }

        public override bool IsGeometryDuplicate(esgGraphic Compare)
        {
            // Only another esgImage2 can match; the base comparison decides the rest.
            if (!(Compare is esgImage2))
            {
                return false;
            }
            return base.IsGeometryDuplicate(Compare);
        }

    }

    // How a preview position relates to the parent's offset; None places in world coordinates.
    public enum ParentOffsetModes
    {
        None
    }
}
