/*
 * Rescales the current selection interactively. The user clicks two reference points, which
 * position a temporary dimension graphic added to the current layer. The user then enters the true
 * distance in a dialog, and each selected graphic is scaled uniformly about the first point by
 * entered length over measured length. Init creates the dimension, mouse moves drag its handles,
 * clicks advance the point count, and EndDraw shows the dialog and removes the dimension once it
 * closes.
 */
using System.Drawing;
using MiraRa.Tools;

namespace MiraRa
{
	/// <summary>
	/// Summary description for esgToolScale.
	/// </summary>
	internal class esgToolScale : esgTool, ISelectSetTool
	{
		private esgDimension theDimension;
		/// <summary>
		/// Points clicked so far: 0 before the first click, 1 while the second point is placed, 2
		/// when picking is done.
		/// </summary>
		private int			   intPoints;

		public override System.Windows.Forms.Cursor ToolCursor()
		{
			System.Windows.Forms.Cursor cur;
			cur = new System.Windows.Forms.Cursor(this.GetType(),
				"Cursors.curDrawDimLinear.cur");
			return cur;
		}

		public override void Init(string Command)
		{
			Surface.CLIPrompt("","");
			Surface.AllowSnapSelected = true;
			base.Init (Command);
			intPoints = 0;
			_blnLeftMouseDown = false;
			theDimension = new esgDimension();
			theDimension.Copy(Surface.DefaultGraphicProperties);
			theDimension.LineStyle = new Pen(Color.Green);
			theDimension.TextScale = .75f;
			theDimension.FillStyle = new SolidBrush(Color.White);
			theDimension.InEdit = true;
			Surface.Layers.CurrentLayer.Add(theDimension);
			Surface.RaisePrompt(
				   "Select first reference point");
		}

		public override void Stop()
		{
			// The dimension is removed only if the tool did not complete.
			if(!_blnComplete)	
			{
				Surface.Layers.CurrentLayer.Remove(theDimension);
				theDimension = null;
			}	
		}

		public override void OnMouseMove(ToolEventArgs e)
		{
			// After the first click, handles 2 and 3 move together with the cursor; after the
			// second click, only handle 3 moves.
			if(intPoints == 1)
			{
				theDimension.MoveHandleTo(Surface, e.Snap, 2);
				theDimension.MoveHandleTo(Surface, e.Snap, 3);
				Surface.ToolTipText(theDimension.Readout(Surface));
			}
			if(intPoints == 2)
			{
				theDimension.MoveHandleTo(Surface, e.Snap, 3);
				Surface.ToolTipText(theDimension.Readout(Surface));
			}
		}

		protected override void ProcessToolClick(ToolEventArgs e)
		{
			intPoints++;
			if(intPoints == 1)
			{
				theDimension.Start = e.Snap;
				theDimension.End = e.Snap;
				theDimension.Center = e.Snap;
				Surface.RaisePrompt("Select second reference point.");
				return;
			}
			if(intPoints == 2)
			{
				EndDraw();
				return;
			}
		}

        public override void EndDraw()
        {
            // Ending with no points finalizes with true; ending after one point finalizes with
            // false; the dialog appears only after two points.
            if (intPoints == 0)
            { Stop(); Finalize(true); return; }
            else
            if (intPoints < 2)
            { Stop(); Finalize(false); return; }
            else
            using (MiraRa.Tools.frmInteractiveScale dlg = new MiraRa.Tools.frmInteractiveScale())
            {
                dlg.Distance.Value = (float)theDimension.Length;
                // The upper limit of the distance input is set to twice the measured length.
                dlg.Distance.Max = dlg.Distance.Value * 2f;
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK && theDimension.Length != 0)
                {
                    Surface.Layers.CurrentLayer.Remove(theDimension);
                    // Scale factor is entered length over measured length, e.g. measured 50 and
                    // entered 100 gives s = 2. A zero-length pick (both clicks on the same point)
                    // is handled like a cancel.
                    double s = dlg.Distance.ValueMM / theDimension.Length;
                    foreach (esgGraphic v in Surface.Layers.Selection)
                    {
                        v.Scale(theDimension.Start, s, s);
                    }
                    Finalize(false);
                    Surface.RaiseGeometriesChanged("Scale Geometries", true, null);
                }
                else
                { Surface.Layers.CurrentLayer.Remove(theDimension); Finalize(true); }
            }
        }

        public override esgPoint LastPoint()
        {
            // In both cases this returns Center, which holds the first pick because it is set only
            // on the first click; otherwise EmptyPoint is returned.
            if (intPoints == 1)
                return theDimension.Center;
            else
            if (intPoints == 2)
                return theDimension.Center;
            return esgPoint.EmptyPoint;
        }
    }
}
