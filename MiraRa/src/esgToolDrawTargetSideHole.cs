/*
 * Draws and defines a side-hole target: a circle marked with a dotted cross at its centre. The
 * tool adds a new esgTargetSideHole to the current layer at Init, lets it follow the cursor, and
 * commits it on the first click with its current radius. On the command line, a centre point and
 * then a typed radius set it instead. esgTargetSideHole keeps the radius, exposes it doubled as
 * BoreSize, and carries Position and ZLength values through its copies.
 */
using System;
using System.Windows.Forms;
using SYTAREX.Services;

namespace MiraRa
{
    class esgToolDrawTargetSideHole : esgTool
	{
		/// <summary>
		/// 0 before the centre is fixed, 1 after a typed centre while the radius follows the
		/// cursor, higher once committed.
		/// </summary>
		int intPoints;
		esgTargetSideHole theCircle;

        public override System.Windows.Forms.Cursor ToolCursor()
        {
            return new System.Windows.Forms.Cursor(this.GetType(), "Cursors.curDrawCircle.cur");
        }

        public override void Init(string Command)
		{
            base.Init(Command);
            Surface.ClearSelection();
			intPoints = 0;
			_blnLeftMouseDown = false;
            theCircle = new esgTargetSideHole();
            theCircle.Copy(Surface.DefaultGraphicProperties);
            // Added to the layer immediately for preview; Stop removes it unless drawing finished.
            Surface.Layers.CurrentLayer.Add(theCircle);

            //TOOL STATUS
            Surface.RaisePrompt("Select the center point of the hole.");
            Surface.CLIPrompt("Center Point", "PointStart");
		}

        public override void Stop()
		{
			if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theCircle);
				theCircle = null;
            }
		}

        public override void OnMouseMove(ToolEventArgs e)
		{
            // The circle follows the cursor as a preview until its centre is placed.
            if (intPoints == 0)
                theCircle.Center = e.Snap;

            if (intPoints == 1)
			{
                // At the radius prompt the radius follows the cursor from the typed centre.
                theCircle.Radius = (float)theCircle.Center.Distance(e.Snap);
				
                //TOOLTIP READOUT
                Surface.ToolTipText(theCircle.Readout(Surface));
			}
		}

        protected override void ProcessToolClick(ToolEventArgs e)
        {
            // Only the first click acts: it fixes the centre and commits without asking for a
            // radius.
            intPoints++;

            //GET CENTER
            if (intPoints == 1)
            {
				theCircle.Center = e.Snap;
                EndDraw();
            }
        }

        public override void EndDraw()
		{
			// With no centre placed, the circle is removed and the tool cancelled; otherwise the
			// circle is selected, taken out of edit mode and reported as "Add Circle".
			if (intPoints == 0)
			{
				Stop();
                Finalize(true);
            }
            else
            {
                theCircle.Selected = true;
                theCircle.InEdit = false;
                Surface.RaiseGeometriesChanged("Add Circle", true);
                Finalize(false);
            }
		}

        public override esgPoint LastPoint()
        {
            if (intPoints == 1)
                return theCircle.Center;
            else
                return esgPoint.EmptyPoint;
        }

        public override void OnCLICommand(string Command, string Parameter = "")
        {
            if (Command == "cancel")
            {
                // Cancel always removes the circle here, even after a centre has been typed.
                Stop();
                Finalize(true);
                return;
            }

            try
            {
                //CENTER
                if (Parameter == "PointStart")
                {
                    // The centre is read as a relative point, and the radius is reset to 0 so the
                    // cursor-driven preview grows from the centre.
                    esgPoint point = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                    if (!point.IsEmpty)
                    {
                        theCircle.Center = point;
                        theCircle.Radius = 0d;
                        intPoints++;

                        //SET STATUS
                        Surface.RaisePrompt("Select radius of the circle.");
                        Surface.CLIPrompt("Radius", "Radius");
                    }
                }

                //RADIUS
                else if (Parameter == "Radius")
                {
                    // The typed value is converted to base units and used as the radius, not the
                    // diameter, and the hole is then committed.
                    theCircle.Radius = ConvertToBaseUnit(Command.ToDouble(0d));
                    intPoints++;
                    EndDraw();
                }
            }
            catch (Exception) { }
        }
    }

    /// <summary>
    /// Circle target that can be ray traced, carrying Position and ZLength alongside its centre and
    /// radius.
    /// </summary>
    public class esgTargetSideHole : esgCircle
    {
        #region Member Variables

        private double _position;
        private double _zLength;

        #endregion


        #region Constructor

        public esgTargetSideHole() 
            : base() 
        {
            // A default radius of 2 gives a BoreSize of 4.
            Radius = 2d;
            CanRayTrace = true;
        }

        /// <summary>
        /// Writes _Radius directly, bypassing the Radius property setter.
        /// </summary>
        public esgTargetSideHole(esgPoint Center, double Radius)
        {
            CanRayTrace = true;
            this.Center = Center;
            _Radius = Radius;
        }

        public esgTargetSideHole(System.Drawing.Color Color, float Weight, esgPoint Center, double Radius)
        {
            CanRayTrace = true;
            this.Center = Center;
            _Radius = Radius;
            _Pen = new System.Drawing.Pen(Color, Weight);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Lightweight copy holding only centre, radius, Reflective, Position and ZLength, without
        /// calling base.Copy.
        /// </summary>
        public virtual esgTargetSideHole CloneGeometry()
        {
            return new esgTargetSideHole(Center, _Radius) { Reflective = Reflective, Position = Position, ZLength = ZLength };
        }

        public override esgGraphic Clone()
        {
            esgTargetSideHole clone = new esgTargetSideHole();
            clone.Copy(this);
            return clone;
        }

        public void Copy(esgTargetSideHole Source)
        {
            // Hole-specific values are set first, then base.Copy brings across the circle's shared
            // properties.
            Center = Source.Center;
            _Radius = Source._Radius;
            Position = Source.Position;
            ZLength = Source.ZLength;
            base.Copy(Source);
        }

        public override void Draw(RenderSurface Surface, System.Drawing.Graphics dc)
        {
            base.Draw(Surface, dc);

            // Crosshair arms reach BoreSize/4, which is half the radius, each way from the centre.
            // Radius 2 gives BoreSize 4 and arms of 1, so each stroke spans 2 units.
            System.Drawing.Pen CPen = new System.Drawing.Pen(System.Drawing.Color.Gray);
            CPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            dc.DrawLine(CPen, Surface.TransWorldToView(Center.Project(BoreSize / 4, 180, PointTypes.Vertex)), Surface.TransWorldToView(Center.Project(BoreSize / 4, 0, PointTypes.Vertex)));
            dc.DrawLine(CPen, Surface.TransWorldToView(Center.Project(BoreSize / 4, 90, PointTypes.Vertex)), Surface.TransWorldToView(Center.Project(BoreSize / 4, 270, PointTypes.Vertex)));
        }

        #endregion

        #region Properties

        public override string GeometryTypeName { get { return "TargetSideHole"; } }
        public override System.Drawing.Bitmap GeometryGlyph { get { return Properties.Resources.DrawSideHole; } }

        /// <summary>
        /// Diameter view of the radius: setting 10 stores a radius of 5.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public double BoreSize { get { return _Radius * 2; } set { _Radius = value / 2d; } }
        public double Position { get { return _position; } set { _position = value; } }
        public double ZLength { get { return _zLength; } set { _zLength = value; } }
        /// <summary>
        /// A single handle is exposed for this circle.
        /// </summary>
        public override int HandleCount { get { return 1; } }

        #endregion
    }
}
