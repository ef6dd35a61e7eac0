/*
 * Runs the interactive tool for placing an esgArc3ptDimension with three clicks or command-line
 * entries: start point, end point, then height. intPoint counts completed steps from 0 to 3 and
 * selects both the mouse-move preview and the prompt. The arc goes on the current layer in edit
 * mode from Init onward, so it previews while drawn; Stop takes it off again unless the tool
 * completed, and EndDraw keeps it only after all three steps.
 */
using System;
using System.Drawing;
using SYTAREX;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MiraRa
{
	internal class esgToolDrawArcDimension : esgTool
	{
		internal int intPoint;
		internal esgArc3ptDimension theArc;

		public override Cursor ToolCursor()
		{
			return new Cursor(this.GetType(), "Cursors.curDrawArc.cur");
		}

		public override void Init(string Command)
		{
			base.Init(Command);
			Surface.ClearSelection();
			this.intPoint = 0;
			// Default properties are copied first, then the pen is replaced, so the green line
			// overrides the default.
			this.theArc = new esgArc3ptDimension();
			this.theArc.Copy(Surface.DefaultGraphicProperties);
			this.theArc.LineStyle = new Pen(Color.Green);
			this.theArc.InEdit = true;
			Surface.Layers.CurrentLayer.Add(this.theArc);
			this.UpdatePrompt();
		}

		public override void Stop()
		{
			if (!this._blnComplete)
			{
				Surface.Layers.CurrentLayer.Remove(this.theArc);
				this.theArc = null;
			}
		}
		public override void OnMouseMove(ToolEventArgs e)
		{
			// Before the first click the arc collapses onto the cursor with zero height.
			if (this.intPoint == 0)
			{
				this.theArc.Start = e.Snap;
				this.theArc.End = e.Snap;
				this.theArc.Height = 0;
			}
			if (this.intPoint == 1)
			{
				this.theArc.End = e.Snap;
				// Preview height is a quarter of the chord: points 40 apart give a height of 10.
				this.theArc.Height = esgMath.Distance(this.theArc.Start, this.theArc.End) / 4;
			}
			if (this.intPoint == 2)
			{
				// The third step reuses the height handle, so height and arc direction follow the
				// cursor exactly as in handle editing.
				this.theArc.MoveHandleTo(Surface, e.Snap, 2);
			}
		}

		protected override void ProcessToolClick(ToolEventArgs e)
		{
			this.intPoint++;
			if (this.intPoint == 3)
			{
				EndDraw();
			}
			else
			{
				UpdatePrompt();
			}
		}

		private void UpdatePrompt()
		{
			if (this.intPoint == 0)
			{
				Surface.RaisePrompt("Select the start point of the arc.");
				Surface.CLIPrompt("Starting Point", "PointStart");
			}
			else if (this.intPoint == 1)
			{
				Surface.RaisePrompt("Select the end point of the arc.");
				Surface.CLIPrompt("Ending Point", "PointEnd");
			}
			else if (this.intPoint == 2)
			{
				Surface.RaisePrompt("Select the height of the arc.");
				Surface.CLIPrompt("Radius", "Radius");
			}
		}
		/// <summary>
		/// Ending before the first point aborts with Finalize(true); ending after one or two points
		/// removes the arc and finalizes with false.
		/// </summary>
		public override void EndDraw()
		{
			if (this.intPoint == 0)
			{
				Stop();
				Finalize(true);
				return;
			}
			if (this.intPoint < 3)
			{
				Stop();
				Finalize(false);
				return;
			}
			this.theArc.InEdit = false; //must be TRUE while we're drawing it or it won't be correct
			this.theArc.Selected = true;

			Surface.RaiseGeometriesChanged("Add Arc Dimension", true);
			Finalize(false);
		}
		public override esgPoint LastPoint()
		{
			// Returns the start point only while the end point is being placed, and an empty point
			// otherwise.
			if (this.intPoint == 1)
			{
				return this.theArc.Start;
			}
			else
			{
				return esgPoint.EmptyPoint;
			}
		}
		public override void OnCLICommand(string Command, string Parameter = "")
		{
			if (Command == "cancel")
			{
				Stop();
				Finalize(true);
				return;
			}
			try
			{
				// Parameter names match the second arguments given to CLIPrompt in UpdatePrompt.
				if (Parameter == "PointStart")
				{
					// An empty point leaves the step unchanged so the same prompt stays active.
					esgPoint p = this.CLIProcessPointComand(Command, PointPlacementTypes.Relative);
					if (!p.IsEmpty)
					{
						theArc.Start = p;
						this.theArc.End = p;
						this.theArc.Height = 0;
						this.intPoint = 1;
						this.UpdatePrompt();
					}
				}
				else if (Parameter == "PointEnd")
				{
					esgPoint p = this.CLIProcessPointComand(Command, PointPlacementTypes.Relative);
					// As with the start point, an empty result here is rejected.
					if (!p.IsEmpty)
					{
						this.theArc.End = p;
						this.intPoint = 2;
						this.UpdatePrompt();
					}
				}
				else if (Parameter == "Radius")
				{
					// Text that cannot be read as a number becomes 0 before unit conversion; the
					// value is set as the arc radius and the drawing ends at once.
					this.theArc.Radius =  this.ConvertToBaseUnit(SYTAREX.Services.SafeDataCaster.ToDouble(Command, 0));
					this.intPoint = 3;
					this.EndDraw();
				}
			}
			catch (Exception)
			{
				return;
			}
		}
	}
}
