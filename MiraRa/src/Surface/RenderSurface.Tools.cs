/*
 * Switches tools and turns mouse and keyboard input into tool events. StartTool is where every
 * tool change happens. The Draw methods set Reflective on the shared default graphic properties
 * before starting their tool. DrawViewPort raises a pending flag that TakeViewPort consumes on the
 * next geometry change. Every non-middle mouse event goes through ToolArgs, which updates
 * _ptMouseWorld and _ptSnap through CalcSnap; Render reads both for its markers. The middle button
 * and the wheel move the view directly, whatever tool is active.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiraRa
{
	public partial class RenderSurface
	{
		#region Tools
		/// <summary>
		/// Stops the active tool and hands input to the given one.
		/// </summary>
		public void StartTool(esgTool Tool, string Command = "")
		{
			// Stop runs only when a different tool object replaces the active one. Passing the
			// same instance just reinitialises it.
			if (_ActiveTool != null && _ActiveTool != Tool) _ActiveTool.Stop();
			// Any tool other than a rectangle tool cancels a pending viewport. DrawViewPort starts
			// a rectangle tool, so its flag survives this line.
			if (!(Tool is esgToolDrawRectangle)) _blnViewPortPending = false;
			_ActiveTool = Tool;
			// The surface is attached before the cursor and Init, so the tool can reach it during
			// Init. A null Command becomes an empty string.
			Tool.Surface = this;
			SetCursor(SafeCursor(Tool));
			Tool.Init(Command ?? "");
			ToolChanged?.Invoke(this, EventArgs.Empty);
			Invalidate();
		}

		private static Cursor SafeCursor(esgTool Tool)
		{
			// Any exception from ToolCursor falls back to the default cursor, so starting a tool
			// does not fail on its cursor.
			try { return Tool.ToolCursor(); }
			catch { return Cursors.Default; }   // cursor resources that cannot be read
		}

		public void StartDefaultTool()
		{
			// When CreateTool gives null for the default tool value, the arrow tool is used.
			StartTool(esgTool.CreateTool(_DefaultTool) ?? new esgToolArrow());
		}

		public void StartToolArrow() { StartTool(new esgToolArrow()); }
		public void StartToolPan() { StartTool(new esgToolPan()); }
		public void StartToolWindow() { StartTool(new esgToolWindow()); }

		public void SetCursor(Cursor theCursor)
		{
			Cursor = theCursor;
		}

		// Annotation starters draw non-reflective graphics; the piece starters draw reflective ones.
		private void StartDraw(esgTool Tool, string Command, bool Piece)
		{
			// The flag stays on the shared defaults until the next StartDraw. DrawLayer keeps
			// drawing reflective graphics even when annotations are hidden.
			_DefaultGraphicProperties.Reflective = Piece;
			StartTool(Tool, Command);
		}

		public void DrawLine(string Command = "") { StartDraw(new esgToolDrawLine(), Command, false); }
		public void DrawPieceLine(string Command = "") { StartDraw(new esgToolDrawLine(), Command, true); }
		public void DrawArc(string Command = "") { StartDraw(new esgToolDrawArc(), Command, false); }
		public void DrawPieceArc(string Command = "") { StartDraw(new esgToolDrawArc(), Command, true); }
		public void DrawCircle(string Command = "") { StartDraw(new esgToolDrawCircle(), Command, false); }
		public void DrawPieceCircle(string Command = "") { StartDraw(new esgToolDrawCircle(), Command, true); }
		public void DrawEllipse(string Command = "") { StartDraw(new esgToolDrawEllipse(), Command, false); }
		public void DrawPieceEllipse(string Command = "") { StartDraw(new esgToolDrawEllipse(), Command, true); }
		public void DrawRectangle(string Command = "") { StartDraw(new esgToolDrawRectangle(), Command, false); }
		public void DrawPieceRectangle(string Command = "") { StartDraw(new esgToolDrawRectangle(), Command, true); }
		public void DrawCenterRectangle(string Command = "") { StartDraw(new esgToolDrawCenterRectangle(), Command, false); }
		public void DrawPieceCenterRectangle(string Command = "") { StartDraw(new esgToolDrawCenterRectangle(), Command, true); }
		public void DrawPolyline(string Command = "") { StartDraw(new esgToolDrawCompositPolyline(), Command, false); }
		public void DrawPiecePolyline(string Command = "") { StartDraw(new esgToolDrawCompositPolyline(), Command, true); }
		public void DrawCompositPolyline(string Command = "") { StartDraw(new esgToolDrawCompositPolyline(), Command, false); }
		public void DrawPieceCompositPolyline(string Command = "") { StartDraw(new esgToolDrawCompositPolyline(), Command, true); }
		public void DrawPolygon(string Command = "") { StartDraw(new esgToolDrawCompositPolygon(), Command, false); }
		public void DrawPiecePolygon(string Command = "") { StartDraw(new esgToolDrawCompositPolygon(), Command, true); }
		public void DrawCompositPolygon(string Command = "") { StartDraw(new esgToolDrawCompositPolygon(), Command, false); }
		public void DrawPieceCompositPolygon(string Command = "") { StartDraw(new esgToolDrawCompositPolygon(), Command, true); }
		public void DrawText(string Command = "") { StartDraw(new esgToolDrawText(), Command, false); }
		public void DrawSymbol(string Command = "") { StartDraw(new esgToolDrawSymbol(), Command, false); }
		public void DrawImage(string Command = "") { StartDraw(new esgToolDrawImage2(), Command, false); }
		public void DrawDimLinear(string Command = "") { StartDraw(new esgToolDrawDimension(), Command, false); }
		public void DrawDimPoly(string Command = "") { StartDraw(new esgToolDrawPolyDimension(), Command, false); }
		public void DrawDimArc(string Command = "") { StartDraw(new esgToolDrawArcDimension(), Command, false); }
		public void DrawDimAngle(string Command = "") { StartDraw(new esgToolDrawAngle(), Command, false); }
		public void DrawDimCallOut(string Command = "") { StartDraw(new esgToolDrawCallOut(), Command, false); }
		public void DrawLegend(string Command = "") { StartDraw(new esgToolDrawLegend(), Command, false); }
		public void DrawFieldBox(string Command = "") { StartDraw(new esgToolDrawFieldBox(), Command, false); }
		public void DrawZone(string Command = "") { StartDraw(new esgToolDrawZone(), Command, false); }
		public void DrawTargetNotch(string Command = "") { StartDraw(new esgToolDrawTargetNotch(), Command, true); }
		public void DrawTargetSideHole(string Command = "") { StartDraw(new esgToolDrawTargetSideHole(), Command, true); }
		public void DrawTargetFlatHole(string Command = "") { StartDraw(new esgToolDrawTargetFlatHole(), Command, true); }

		/// <summary>
		/// Draws a rectangle and turns it into a viewport on the viewport layer.
		/// </summary>
		public void DrawViewPort(string Command = "")
		{
			// The flag is set before StartDraw because StartTool clears it for every tool except a
			// rectangle tool.
			_blnViewPortPending = true;
			StartDraw(new esgToolDrawRectangle(), Command, false);
		}

		private bool _blnViewPortPending;

		// Called on each change: the rectangle that DrawViewPort's tool adds becomes a viewport.
		private void TakeViewPort()
		{
			// This acts only while a viewport is pending and the rectangle tool is still active.
			// The flag is cleared before the search, so at most one rectangle is converted, even
			// when none is found.
			if (!_blnViewPortPending || !(_ActiveTool is esgToolDrawRectangle)) return;
			_blnViewPortPending = false;
			// The search runs from the end, so the most recently added plain esgRectangle is
			// taken; the exact type test skips subclasses. It leaves the current layer and comes
			// back as a viewport with the same corners.
			for (int i = CurrentLayer.Count - 1; i >= 0; i--)
			{
				if (CurrentLayer[i].GetType() != typeof(esgRectangle)) continue;
				esgRectangle r = (esgRectangle)CurrentLayer[i];
				CurrentLayer.RemoveAt(i);
				_Layers.ViewportLayer.Add(new esgViewPort(r.Start, r.End));
				return;
			}
		}
		#endregion

		#region Snapping
		/// <summary>
		/// Turns the direction From-To to the nearest multiple of OrthoTolerance, keeping the
		/// length along that direction.
		/// </summary>
		public esgPoint CalcSnapOrtho(esgPoint From, esgPoint To)
		{
			// A tolerance of 0 or less falls back to 90-degree steps. Example: From (0,0) to
			// (10,3) is about 16.7°, which rounds to 0 with a 45° step. The length becomes 10.44 ×
			// cos 16.7° ≈ 10, the projection of the pointer onto the snapped direction.
			double step = OrthoTolerance > 0 ? OrthoTolerance : 90;
			double angle = From.Angle(To);
			double snapped = Math.Round(angle / step) * step;
			double length = From.Distance(To) * Math.Cos((angle - snapped) * Math.PI / 180);
			return From.Project(length, snapped);
		}

		/// <summary>
		/// The point the active tool gets for a world point: geometry snaps within SnapTolerance
		/// first, else the grid, then ortho and the angle and distance constraints from the tool's
		/// last point.
		/// </summary>
		internal esgPoint CalcSnap(esgPoint World)
		{
			esgPoint best = esgPoint.EmptyPoint;
			// Starting at SnapTolerance keeps only candidates within tolerance. Keep accepts equal
			// distances, so a later candidate at the same distance wins.
			double bestDist = SnapTolerance;
			if (_blnSnapPoint || _blnSnapMidPoint || _blnSnapNearest)
			{
				foreach (esgGraphic g in _Layers.Snappable)
				{
					// Selected or in-edit graphics give no snap points unless AllowSnapSelected is
					// set.
					if ((g.Selected || g.InEdit) && !AllowSnapSelected) continue;
					esgPoint p;
					if (_blnSnapPoint && g.SnapPoint(World, SnapTolerance, out p)) Keep(World, p, ref best, ref bestDist);
					ISnapHelper h = g as ISnapHelper;
					if (h == null) continue;
					if (_blnSnapMidPoint && h.SnapMiddle(World, SnapTolerance, out p)) Keep(World, p, ref best, ref bestDist);
					// Nearest is tried only while nothing has been found, so a closer end or mid
					// point on a later graphic can still replace a nearest hit.
					if (_blnSnapNearest && best.IsEmpty && h.SnapNearest(World, SnapTolerance, out p)) Keep(World, p, ref best, ref bestDist);
				}
			}
			// Without a geometry snap, the point is rounded to the grid when grid snapping is on
			// and both spacings are positive. Example: X 23.6 with GridX 10 gives 20.
			if (best.IsEmpty)
			{
				best = new esgPoint(World.X, World.Y);
				if (_blnSnapGrid && GridX > 0 && GridY > 0)
					best = new esgPoint(Math.Round(World.X / GridX) * GridX, Math.Round(World.Y / GridY) * GridY);
			}

			// Ortho and constraints need a previous point from the tool; without one, the snapped
			// point is returned unchanged.
			esgPoint last = _ActiveTool == null ? esgPoint.EmptyPoint : _ActiveTool.LastPoint();
			if (!last.IsEmpty)
			{
				if (_blnSnapOrtho) best = CalcSnapOrtho(last, best);
				// Both constraints together give a fixed point; distance alone keeps the current
				// direction. Angle alone keeps the length projected on the fixed angle: last
				// (0,0), a point 10 away at 30° and a constraint of 0° give 10 × cos 30° ≈ 8.66
				// along 0°. These run after ortho and override its direction.
				if (_blnConstrainAngle || _blnConstrainDistance)
				{
					double angle = _blnConstrainAngle ? _fltConstrainAngleTo : last.Angle(best);
					double dist = _blnConstrainDistance ? _dblConstrainDistanceTo : last.Distance(best);
					if (_blnConstrainAngle && !_blnConstrainDistance)
						dist *= Math.Cos((last.Angle(best) - angle) * Math.PI / 180);
					best = last.Project(dist, angle);
				}
			}
			return best;
		}

		private static void Keep(esgPoint World, esgPoint p, ref esgPoint best, ref double bestDist)
		{
			double d = World.Distance(p);
			if (d <= bestDist)
			{
				bestDist = d;
				best = p;
			}
		}
		#endregion

		#region Input
		private ToolEventArgs ToolArgs(MouseEventArgs e)
		{
			// Each mouse event refreshes the shared world and snap points before the tool sees
			// them, and Render draws its snap marker from _ptSnap.
			esgPoint world = TransViewToWorld(e.X, e.Y);
			_ptMouseWorld = world;
			_ptSnap = CalcSnap(world);
			// Tools get both the raw world point and the snapped point, plus the view point as an
			// esgPoint.
			ToolEventArgs args = new ToolEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta, world, _ptSnap, new esgPoint(e.X, e.Y));
			args.ModifierKeys = ModifierKeys;
			_LastToolEventArgs = args;
			return args;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// The control takes focus on any click, so key events reach it afterwards.
			Focus();
			if (e.Button == MouseButtons.Middle)
			{
				// A middle-button press only records the pan anchor; the tool never sees it.
				_ptPanDown = e.Location;
				return;
			}
			_ActiveTool?.OnMouseDown(ToolArgs(e));
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			_ptMouseView = e.Location;
			if (e.Button == MouseButtons.Middle)
			{
				// A middle-button drag pans whatever tool is active.
				double s = TransformScale;
				// Pixels are divided by the scale to give world units, and Y changes sign because
				// world Y grows upward. Example: a 50-pixel drag right at 2 px/unit moves the
				// extents 25 units left. The anchor is reset on each move, so offsets add up step
				// by step.
				Extents.Offset(-(e.X - _ptPanDown.X) / s, (e.Y - _ptPanDown.Y) / s);
				_ptPanDown = e.Location;
				Invalidate();
				return;
			}
			ToolEventArgs args = ToolArgs(e);
			// The position readout shows the snapped point, formatted in the surface's units.
			PositionChanged?.Invoke(string.Format("X: {0}   Y: {1}", FormatDistance(args.Snap.X), FormatDistance(args.Snap.Y)));
			_ActiveTool?.OnMouseMove(args);
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Middle) return;
			esgTool tool = _ActiveTool;
			tool?.OnMouseUp(ToolArgs(e));
			Invalidate();
			// The host CAD control is told only after the tool has handled the release.
			CADSurface?.RenderSurfaceMouseUp();
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			// The tool gets the raw event, with no snap update. The double-click event fires only
			// when exactly one graphic is selected.
			_ActiveTool?.OnDoubleClick(e);
			if (_Layers.SingleItemSelected) GeometryDoubleClick?.Invoke(_Layers.FirstSelected);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (MouseWheelMode == MouseZoomModes.None || e.Delta == 0) return;
			if (MouseWheelMode == MouseZoomModes.Scroll || MouseWheelMode == MouseZoomModes.Pan)
			{
				// a tenth of the view per notch; across with SHIFT held
				double step = e.Delta / 120.0 / 10;
				if ((ModifierKeys & Keys.Shift) == Keys.Shift)
					Extents.Offset(-step * Extents.Width, 0);
				else
					Extents.Offset(0, step * Extents.Height);
				Invalidate();
				return;
			}
			// A forward notch zooms in by 0.8 and a backward notch zooms out by 1.25. Modes other
			// than CenterScreen zoom about the world point under the cursor, which stays in place.
			float factor = e.Delta > 0 ? 1 / 1.25f : 1.25f;
			if (MouseWheelMode == MouseZoomModes.CenterScreen)
				Zoom(factor);
			else
				Zoom(factor, TransViewToWorld(e.X, e.Y));
			SaveView();
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// Every key, including arrows and Tab, goes to OnKeyDown instead of being used for
			// focus navigation.
			return true;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			DoKeyDown(e, this);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			_ActiveTool?.OnKeyUp(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			_ActiveTool?.OnKeyPress(e);
		}

		/// <summary>
		/// Key handling shared with the command line: Delete removes the selection, other keys go
		/// to the active tool.
		/// </summary>
		public void DoKeyDown(KeyEventArgs e, object Sender)
		{
			// Delete removes the selection only with the arrow tool active and something selected.
			// That key then never reaches the tool; all other keys go to the tool and trigger a
			// repaint.
			if (e.KeyCode == Keys.Delete && _Layers.CountSelected > 0 && _ActiveTool is esgToolArrow)
			{
				_Layers.DeleteSelected();
				RaiseGeometriesChanged("Delete");
				RaiseSelectionChanged();
				return;
			}
			_ActiveTool?.OnKeyDown(e);
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// After a resize, the extents are reshaped to the new client shape about the same
			// centre.
			FixAspectRatio();
		}
		#endregion
	}
}
