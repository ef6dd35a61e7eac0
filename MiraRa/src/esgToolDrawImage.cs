/*
 * Adds a picture by choosing a file first and then placing it with two clicks. Init adds a new
 * image to the current layer and removes it again if no picture is picked. The first click sets
 * Start and an initial End sized from the picture's pixel dimensions. Mouse moves then drag the
 * end corner with a size readout, and the second click calls EndDraw.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace MiraRa
{
    class esgToolDrawImage : esgTool
    {
        #region Member Variables

        /// <summary>
        /// 0 before the first click, 1 after it, and 2 when placement ends.
        /// </summary>
        private int intPoints;
        private esgImage _theImage;

        #endregion

        #region Constructors

        public esgToolDrawImage()
        {

        }

        #endregion

        #region Functions - Public

        public override void Stop()
        {
        }

        public override Cursor ToolCursor()
        {
            return new Cursor(this.GetType(), "Cursors.curDrawPicture.cur");
        }

        public override void Init(string Command)
        {
            base.Init(Command);

            _theImage = new esgImage();

            Surface.ClearSelection();

            intPoints = 0;
            _blnLeftMouseDown = false;

            Surface.Layers.CurrentLayer.Add(_theImage);
            Surface.RaisePrompt("Select the image to be added.");
            // The image joins the layer before the picker opens, so a declined pick must remove it
            // again.
            if (!_theImage.PickPicture())
            {
                Surface.Layers.CurrentLayer.Remove(_theImage);
                Finalize(true);
                return;
            }
            Surface.RaisePrompt("Select the start point of the image.");

            Surface.Focus();
        }

        public override void OnMouseMove(ToolEventArgs e)
        {
            if (intPoints == 1)
            {
                _theImage.EndPoint = e.Snap;
                // Width and height are rounded to one decimal and then printed with none.
                Surface.ToolTipText(string.Format("w:{0:0}mm   h:{1:0}mm", Math.Round(_theImage.Width, 1), Math.Round(_theImage.Height, 1)));
            }

        }
        protected override void ProcessToolClick(ToolEventArgs e)
        {
            intPoints = intPoints + 1;

            if (intPoints == 1)
            {
                _theImage.Start = e.Snap;
                // The initial End is a tenth of the pixel width to the right of Start and a tenth
                // of the pixel height below it; an 800 by 600 picture clicked at (0, 0) gets End
                // (80, -60).
                _theImage.End = new esgPoint(e.Snap.X + (_theImage.Image.Image.Width/10),e.Snap.Y - (_theImage.Image.Image.Height/10), PointTypes.Vertex);
                Surface.RaisePrompt("Select the end point of the image.");
            }
            else if (intPoints == 2)
            {
                EndDraw();
            }
        }

        public override esgPoint LastPoint()
        {
            if (intPoints == 1)
            {
                return _theImage.Start;
            }
            else
            {
                return esgPoint.EmptyPoint;
            }
        }



        #endregion

        #region Functions - Private

        public override void EndDraw()
        {
            // As in the callout tool: zero or one click cancels through Stop and Finalize, and two
            // clicks finish the placement and select the image.
            if (intPoints == 0)
            {
                Stop();
                Finalize(true);
            }
            else if (intPoints == 1)
            {
                Stop();
                Finalize(false);
            }
            else
            {
                Finalize(true);
                _theImage.InEdit = false;
                _theImage.Selected = true;
                Surface.RaiseGeometriesChanged("Add Image", true);
            }
        }

        #endregion
    }
}
