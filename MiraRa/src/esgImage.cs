/*
 * Places a picture in a rectangle, stretched to the box between Start and End in view space. The
 * picture can be clipped to CropPolygon and faded by Alpha, and a hatched placeholder is drawn
 * when no image is loaded. Flips mirror both the rectangle and the pixels. Dragging a handle
 * scales the rectangle about the opposite handle, and corner handles keep the aspect ratio. The
 * pixels are stored in the XML node as a Base64 attribute next to the alpha value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using MiraRa.Properties;
using System.Xml;
using SYTAREX.Services;
using System.Windows.Forms;


namespace MiraRa
{
    public class esgImage : esgRectangle
    {

        public SYTAREX.UI.Misc.CompressedImage Image = new SYTAREX.UI.Misc.CompressedImage();
        /// <summary>
        /// Transparency from 0 (opaque) to 1; Draw uses 1 minus this as opacity.
        /// </summary>
        public float Alpha = (float)0.0;
        /// <summary>
        /// When set, drawing is clipped to this polygon's area path.
        /// </summary>
        public esgPolygon CropPolygon;
        public esgImage() : base()
        {
            CanRayTrace = false;
        }
        public esgImage(double StartX, double StartY,double EndX,double EndY,Image Image = null) : base(StartX,StartY,EndX,EndY)
        {
            CanRayTrace = false;
            if (Image != null)
               this.LoadImage(Image);

        }
        public esgImage(esgPoint Start,esgPoint End, Image Image = null) : base(Start,End )
        {
            CanRayTrace = false;
            if (Image != null)
                this.LoadImage(Image);
        }

        public override string GeometryTypeName { get { return "Bitmap"; } }
        public override Bitmap GeometryGlyph { get { return Resources.GeometryBitmap; } }

        public override esgGraphic Clone()
        {
            esgImage geo = new esgImage();
            geo.Copy(this);
            return geo;
        }
        public void Copy(esgImage Source)
        {
            base.Copy(Source);
            // The compressed image is cloned, so the copy gets its own image.
            this.Image = Source.Image.Clone();
            Alpha = Source.Alpha;
        }

        public override void FlipH(esgPoint Center)
        {
            base.FlipH(Center);         
            // After the base mirrors the rectangle, the pixels are mirrored left to right to
            // match.
            Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
            Invalidate();
        }
        public override void FlipV(esgPoint Center)
        {
            base.FlipV(Center);
            // Rotating 180 degrees and then flipping in X mirrors the pixels top to bottom.
            Image.RotateFlip(RotateFlipType.Rotate180FlipX);            
            Invalidate();
        }
        public override esgLine[] Lines()
        {
            return new esgLine[0];                    
        }
        public bool PickPicture()
        {
            try
            {
                OpenFileDialog FileDialog = new OpenFileDialog();
                FileDialog.Title = "Select Image";
                // The first filter entry accepts all four formats at once.
                FileDialog.Filter =  "All Supported|*.jpg;*.gif;*.bmp;*.png|JPEG (*.jpg)|*.jpg|GIF (*.gif)|*.gif|BMP (*.bmp)|*.bmp|PNG (*.png)|*.png";
                if (FileDialog.ShowDialog() == DialogResult.Cancel)
                {
                    return false;
                }
                // Cancel, or any exception while loading, returns false.
                Image.FileLoad(FileDialog.FileName);
                if (this.Image == null)
                    return false;
                else
                    return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override bool PointInInteractiveRegion(esgPoint PointView,RenderSurface Surface)
        {
           
           PointView = Surface.TransViewToWorld(PointView);
           // Tests in world coordinates against the rectangle bounds, with Top as the larger Y.
           // CropPolygon is not considered.
           return (PointView.X >= this.Left && PointView.X <= Right & PointView.Y <= Top && PointView.Y >= this.Bottom);            
        }
        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);
            Node.AddAttribute("Bitmap", Image.Base64);
            Node.AddAttribute("Alpha", Alpha);
        }
        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);
            Image.Base64 = Node.GetAttribute("Bitmap");
            Alpha = Node.GetAttributeFloat("Alpha");
        }
        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            PointF A = Surface.TransWorldToView(this.Start);
            PointF B = Surface.TransWorldToView(this.End);
            Image I = Image.Image;
            PointF UL = new PointF();
            // The upper left corner takes the smaller of each coordinate, so the box comes out
            // right whichever corner Start is.
            if (A.X < B.X)
                UL.X = A.X;
            else
                UL.X = B.X;
            if (A.Y < B.Y)
                UL.Y = A.Y;
            else
                UL.Y = B.Y;
            SizeF Size = new SizeF(Math.Abs(B.X - A.X), Math.Abs(B.Y - A.Y));

            //- Apply clipping polygon as necessary 
            System.Drawing.Drawing2D.GraphicsPath Path;
            if (CropPolygon != null)
            {
                // The clip stays on dc until the ResetClip at the end of Draw.
                Path = CropPolygon.ConstructAreaPath(Surface);
                dc.SetClip(Path);
            }


            if (I == null)
                dc.FillRectangle(new HatchBrush(HatchStyle.OutlinedDiamond, Color.Black, Color.White), UL.X, UL.Y, Size.Width, Size.Height);
            else
            {
                float o = 1 - Alpha;
                // Alpha outside 0 to 1 is drawn fully opaque; Alpha 0.25 gives an opacity of 0.75.
                if (o > 1 || o < 0)
                    o = 1;
                if (o < 1f)
                {
                    ImageAttributes imageAtt = new ImageAttributes();
                    ColorMatrix cm = new ColorMatrix();
                    // Matrix33 multiplies each pixel's alpha, so 0.75 lets a quarter of the
                    // background show through.
                    cm.Matrix33 = o;
                    imageAtt.SetColorMatrix(cm);
                    dc.DrawImage(I, new Rectangle((int)UL.X, (int)UL.Y, (int)Size.Width, (int)Size.Height),
                                    0, 0, I.Width, I.Height, GraphicsUnit.Pixel, imageAtt);
                }
                else
                    dc.DrawImage(I, UL.X, UL.Y, Size.Width, Size.Height);
           }

            //- Reset the clip on the graphics surface ------------------------
            if (CropPolygon != null)
                dc.ResetClip();
        }
        /// <summary>
        /// Movement for the image is a bit strange.  We use the rectangle 
        /// </summary>
        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            // For an unknown handle, Anchor stays the default point and both scales stay 1.
            esgPoint Anchor = new esgPoint();
            esgPoint p = this.GetHandle(handleNumber);

            double xScale = 1;
            double yScale = 1;
            esgRectangle oldRect;
            esgRectangle curRect;
            switch (handleNumber)
            {

                case 1: //upper_left:
                    // Corner handles scale about the opposite corner and use the larger of the two
                    // ratios for both axes. A 100 by 50 box dragged to 150 by 60 gives 1.5 and
                    // 1.2, so both become 1.5.
                    Anchor = this.GetHandle(5);

                    oldRect = new esgRectangle(Anchor, p);
                    curRect = new esgRectangle(Anchor, point);
                    xScale = curRect.Width / oldRect.Width;
                    yScale = curRect.Height / oldRect.Height;
                    if (yScale < xScale)
                        yScale = xScale;
                    else
                        xScale = yScale;

                    break;
                case 2: // upper_middle:
                    Anchor = this.GetHandle(6);
                    // Edge handles scale one axis by the ratio of distances from the opposite edge
                    // handle.
                    yScale = Anchor.Distance(point) / Anchor.Distance(p);
                    break;
                case 3: //upper_right:
                    Anchor = this.GetHandle(7);
                    oldRect = new esgRectangle(Anchor, p);
                    curRect = new esgRectangle(Anchor, point);
                    xScale = curRect.Width / oldRect.Width;
                    yScale = curRect.Height / oldRect.Height;
                    if (yScale < xScale)
                        yScale = xScale;
                    else
                        xScale = yScale;
                    break;

                case 4: // right_middle:
                    Anchor = this.GetHandle(8);
                    xScale = Anchor.Distance(point) / Anchor.Distance(p);
                    break;

                case 5: //- Lower Right -----------------------------------
                    Anchor = this.GetHandle(1);
                    oldRect = new esgRectangle(Anchor, p);
                    curRect = new esgRectangle(Anchor, point);
                    // Only this corner checks for a zero width or height; that ratio then stays at
                    // 1 before the two are equalized.
                    if (oldRect.Width > 0)
                        xScale = curRect.Width / oldRect.Width;
                    if (oldRect.Height > 0)
                        yScale = curRect.Height / oldRect.Height;
                    if (yScale < xScale)
                        yScale = xScale;
                    else
                        xScale = yScale;
                    break;
                case 6: // lower_middle:
                    Anchor = this.GetHandle(2);
                    yScale = Anchor.Distance(point) / Anchor.Distance(p);
                    break;

                case 7: //lower_left:
                    Anchor = this.GetHandle(3);
                    oldRect = new esgRectangle(Anchor, p);
                    curRect = new esgRectangle(Anchor, point);
                    xScale = curRect.Width / oldRect.Width;
                    yScale = curRect.Height / oldRect.Height;
                    if (yScale < xScale)
                        yScale = xScale;
                    else
                        xScale = yScale;
                    break;

                case 8:// left_middle:
                    Anchor = this.GetHandle(4);
                    xScale = Anchor.Distance(point) / Anchor.Distance(p);
                    break;
                case 9: //center handle
                    // The center handle moves the image by the offset from its current center and
                    // returns without scaling.
                    Anchor = point - this.GetHandle(9);
                    this.Move(Anchor.X, Anchor.Y,null);
                    Invalidate();
                    return;

                default:
                    break;
            }
            // The base Scale resizes the rectangle about the anchor.
            Scale(Anchor, xScale, yScale);
            Invalidate();
        }
        public void LoadImage(string FileName)
        {
            Image.FileLoad(FileName);
        }

        public void LoadImage(Image Image)
        {
            // Replaces the held picture directly, without reading a file.
            this.Image.Image = Image;
        }
        /// <summary>
        /// We consider that it is an error to add a bitmap more than once to any one drawing. 
        /// </summary>
        public override bool IsGeometryDuplicate(esgGraphic Compare)
        {
            if (!(Compare is esgImage))
                return false;
            // Only another image can be a duplicate; the rectangle comparison decides the rest.
            return base.IsGeometryDuplicate(Compare);
        }
    }
}
