/*
 * Builds the 3D view of the zonal calibration block and manages its builders and targets.
 * Render3DView works out x extents for the upstream and downstream sides and z positions for the
 * wing and center sections. It then fills the surface's system layer with weld and HAZ outlines,
 * optional strips, brackets with bolt holes, plate sections and target graphics, mirroring the
 * result unless ZBlock is set. DisableAllBuilders switches off the builder fields, and
 * RemoveTarget drops a target from both target lists.
 */
using MiraRa;
using System;
using System.Collections.Generic;
using System.Linq;
using SYTAREX.UI.Misc;

namespace ZennoRia.CalBlock {
	public partial class ZonalCalBlock {

		public void Render3DView(RenderSurface surface) {
			// Upstream pieces span x from -_width/2 to _overlapWidth and downstream pieces from
			// -_overlapWidth to _width/2, so the sides overlap by twice _overlapWidth around x =
			// 0; width 100 and overlap 5 give -50..5 and -5..50.
			double usLeft = -_width / 2;
			double usRight= _overlapWidth;
			double dsLeft = _width / 2;
			double dsRight= -_overlapWidth;
			double usastart= 0d;
			double
			usaEnd= _usWingLength + _usCenterLength + _dsCenterLength;
			double				usbhalfStart= _usWingLength;
			double
				usbEnd=_usWingLength + _usCenterLength +_dsCenterLength + _dsWingLength;

			// By default z runs from 0 at the upstream end. Center mode puts z = 0 at the
			// upstream/downstream center joint, and DS mode at the downstream end, as the targets
			// are placed. Example: wings 100 and centers 50 give usastart 0, usbhalfStart 100,
			// usaEnd 200, usbEnd 300 by default, -150, -50, 50, 150 in center mode and -300, -200,
			// -100, 0 in DS mode.
			if (_positionFrom==PositionFrom.Center) {
				usastart = -(_usCenterLength + _usWingLength);
				usaEnd = _dsCenterLength;
				usbhalfStart = -_usCenterLength;
				usbEnd = _dsWingLength + _dsCenterLength;
			} else if (_positionFrom==PositionFrom.DS) {
				usastart = -TotalLength;
				usaEnd = -_dsWingLength;
				usbhalfStart = usastart + _usWingLength;
				usbEnd = 0;
			}

			// When a strip exists, its length is the inset kept free at both ends of the weld, HAZ
			// and outer wing plates, so the strips fill those ends.
			double weldInsetLength = 0d;
			if (_wtStrip != null)
				weldInsetLength = _wtStrip.Length;

			if (ShowWeld)
				surface.Layers.SystemLayer.Add(Document.SubjectPiece.WeldGeometry);

			if (ShowHAZ)
				Document.SubjectPiece.RenderHAZToLayer(surface.Layers.SystemLayer,false,true);

			// Runs before the strips, brackets and plates are added, so only graphics already in
			// the layer, such as the weld and HAZ, are stretched over the full length minus the
			// inset at each end. With total 300 and strip length 10 in default mode, they start at
			// z 10 with depth 280.
			foreach (esgGraphic g in surface.Layers.SystemLayer) {
				g.ExtrudeZ = usastart+weldInsetLength;
				g.ExtrudeDepth = USWingLength + USCenterLength + DSCenterLength + DSWingLength -  weldInsetLength*2;
			}

			if (_wtStrip != null) {

				// Spans the upstream x range from the top face down to the strip depth and fills
				// the first inset length from usastart.
				var usWTstrip = new esgPolygon();
				usWTstrip.AddPoint(usLeft, 0);
				usWTstrip.AddPoint(usRight, 0);
				usWTstrip.AddPoint(usRight, -_wtStrip.Depth);
				usWTstrip.AddPoint(usLeft, -_wtStrip.Depth);
				usWTstrip.ClosePolygon();
				usWTstrip.ExtrudeZ = usastart;
				usWTstrip.ExtrudeDepth = _wtStrip.Length;
				surface.Layers.SystemLayer.Add(usWTstrip);

				var dsWTStrip = new esgPolygon();
				dsWTStrip.AddPoint(dsRight, 0);
				dsWTStrip.AddPoint(dsLeft, 0);
				dsWTStrip.AddPoint(dsLeft, -_wtStrip.Depth);
				dsWTStrip.AddPoint(dsRight, -_wtStrip.Depth);
				dsWTStrip.ClosePolygon();
				// Starts one inset before usbEnd so the strip ends exactly at the far end of the
				// block.
				dsWTStrip.ExtrudeZ = usbEnd-weldInsetLength;
				dsWTStrip.ExtrudeDepth = weldInsetLength;
				surface.Layers.SystemLayer.Add(dsWTStrip);
			}

			// Each bracket reaches from BracketOffsetTop down to BracketOffsetBottom above the
			// bottom face and extends BracketLength outward: two after usaEnd and usbEnd, two
			// before usastart and usbhalfStart.
			if (BracketEnabled) {
				double bracketTop = BracketOffsetTop;
				double thickMinus = Thickness- BracketOffsetBottom;
				var usUp = new esgRectangle(usLeft, bracketTop, dsRight, -thickMinus);
				usUp.ExtrudeZ = usaEnd;
				usUp.ExtrudeDepth = BracketLength;
				var usDown = new esgRectangle(usLeft, bracketTop, usRight, -thickMinus);
				usDown.ExtrudeZ = usastart-BracketLength;
				usDown.ExtrudeDepth = BracketLength;
				var dsUp = new esgRectangle(dsLeft,  bracketTop, dsRight, -thickMinus);
				dsUp.ExtrudeZ = usbEnd;
				dsUp.ExtrudeDepth = BracketLength;
				var dsDown = new esgRectangle(dsLeft,  bracketTop, usRight, -thickMinus);
				dsDown.ExtrudeZ = usbhalfStart - BracketLength;
				dsDown.ExtrudeDepth = BracketLength;
				// Inserting at index 0 puts the brackets ahead of everything else in the layer.
				foreach (var r in new esgRectangle[] { usUp, usDown, dsUp, dsDown })
				{
					surface.Layers.SystemLayer.Insert(0,r);
				}

				Func<esgDimension> dimBuilder=()=>new esgDimension { TextScale = 2, LineScale = 2 };

				// Lays out each bracket in plan, with the y axis holding z, so hole centres can be
				// measured from the rectangle corners.
				esgRectangle topScan = new esgRectangle(usLeft, usaEnd, dsRight, usaEnd + BracketLength) { }
				, bottomScan = new esgRectangle(usLeft, usastart, usRight, usastart - BracketLength) { }, leftScan = new esgRectangle(dsLeft, usbEnd, dsRight, usbEnd + BracketLength)
					, rightScan = new esgRectangle(dsLeft, usbhalfStart, usRight, usbhalfStart - BracketLength);

				var radius = BracketHoleDiameter / 2;

				// Right chooses whether the inner hole is measured from the left or right edge,
				// and the outer hole uses the opposite edge; Up chooses whether both are measured
				// down from Top or up from Bottom.
				var TLWing = new { Rect = topScan, Up = false, Right = true, isV=false, innerX = BracketWInnerInnerX, innerY = BracketWInnerInnerY, outerX = BracketWInnerOuterX, outerY = BracketWInnerOuterY }
				; var LWingOu = new { Rect = bottomScan, Up = true, Right = false, isV=false, innerX = BracketWOuterInnerX, innerY = BracketWOuterInnerY, outerX = BracketWOuterOuterX, outerY = BracketWOuterOuterY }
				; var TRWing = new { Rect = rightScan, Up = false, Right = false, isV=true, innerX = BracketWInnerInnerX, innerY = BracketWInnerInnerY, outerX = BracketWInnerOuterX, outerY = BracketWInnerOuterY }
				; var RWingOu = new { Rect = leftScan, Up = true, Right = true, isV=true, innerX = BracketWOuterInnerX, innerY = BracketWOuterInnerY, outerX = BracketWOuterOuterX, outerY = BracketWOuterOuterY }
				;

				var xform = (Matrix3.RotateX(Angle.FromDegree(-90)) * Matrix3.RotateY(Angle.FromDegree(180))).AsArray;

				// tkBi is the bracket height and tBiz its bottom face: thickness 20, top offset 5
				// and bottom offset 2 give a bracket from 5 down to -18, so tkBi 23 and tBiz -18.
				// Each hole is extruded through that height, then turned by xform.
				double tkBi = Thickness + BracketOffsetTop - BracketOffsetBottom;
				double tBiz = bracketTop - tkBi;

				foreach (var obj in new[] { TLWing, LWingOu, TRWing, RWingOu }) {

					var r = obj.Rect;
					var hole = new esgCircle(new esgPoint(obj.Right ? r.Left + obj.innerX : r.Right-obj.innerX
						, obj.Up ? r.Top - obj.innerY : r.Bottom + obj.innerY, PointTypes.Normal), radius);
					var hole2 = new esgCircle(new esgPoint(!obj.Right ? r.Left + obj.outerX : r.Right-obj.outerX
						, obj.Up ? r.Top - obj.outerY : r.Bottom + obj.outerY, PointTypes.Normal), radius);
					hole.ExtrudeZ = tBiz;
					hole.ExtrudeDepth = tkBi;
					hole.Matrix3DTransform = xform;
					hole2.ExtrudeZ = tBiz;
					hole2.ExtrudeDepth = tkBi;
					hole2.Matrix3DTransform = xform;
					surface.Layers.SystemLayer.Insert(0, hole);
					surface.Layers.SystemLayer.Insert(0, hole2);
				}
			}
			// Runs at full Thickness from the end of the strip inset to the end of the upstream
			// wing; with no strip the inset is 0.
			var usA = new esgPolygon();
			usA.AddPoint(usLeft, 0);
			usA.AddPoint(usRight, 0);
			usA.AddPoint(usRight, -Thickness);
			usA.AddPoint(usLeft, -Thickness);
			usA.ClosePolygon();
			usA.ExtrudeZ = usastart + weldInsetLength;
			usA.ExtrudeDepth=USWingLength-weldInsetLength;
			surface.Layers.SystemLayer.Add(usA);

			// The center spans the full width; with separate streams it is drawn as two pieces
			// meeting at usbhalfStart + USCenterLength, otherwise as one piece over both center
			// lengths.
			if (_separateStreams) {
				var usB = new esgPolygon();
				usB.AddPoint(usLeft, 0);
				usB.AddPoint(dsLeft, 0);
				usB.AddPoint(dsLeft, -Thickness);
				usB.AddPoint(usLeft, -Thickness);
				usB.ClosePolygon();
				usB.ExtrudeZ = usbhalfStart;
				usB.ExtrudeDepth=USCenterLength;
				surface.Layers.SystemLayer.Add(usB);


				var dsCenter = new esgPolygon();
				dsCenter.AddPoint(usLeft, 0);
				dsCenter.AddPoint(dsLeft, 0);
				dsCenter.AddPoint(dsLeft, -Thickness);
				dsCenter.AddPoint(usLeft, -Thickness);
				dsCenter.ClosePolygon();
				dsCenter.ExtrudeZ = usbhalfStart + USCenterLength;
				dsCenter.ExtrudeDepth=DSCenterLength;
				surface.Layers.SystemLayer.Add(dsCenter);
			} else {
				var wholeCenter = new esgPolygon();
				wholeCenter.AddPoint(usLeft, 0);
				wholeCenter.AddPoint(dsLeft, 0);
				wholeCenter.AddPoint(dsLeft, -Thickness);
				wholeCenter.AddPoint(usLeft, -Thickness);
				wholeCenter.ClosePolygon();
				wholeCenter.ExtrudeZ = usbhalfStart;
				wholeCenter.ExtrudeDepth = USCenterLength + DSCenterLength;
				surface.Layers.SystemLayer.Add(wholeCenter);
			}

			// Starts at usaEnd, where the centers end, and stops one inset short of the block end,
			// where the downstream strip begins.
			var usC = new esgPolygon();
			usC.AddPoint(dsRight, 0);
			usC.AddPoint(dsLeft, 0);
			usC.AddPoint(dsLeft, -Thickness);
			usC.AddPoint(dsRight, -Thickness);
			usC.ClosePolygon();
			usC.ExtrudeZ = usaEnd;
			usC.ExtrudeDepth=DSWingLength-weldInsetLength;
			
			surface.Layers.SystemLayer.Add(usC);

			// A target's Primative, when set, is added in place of its side graphic.
			foreach (ZoneTarget zt in AllTargets) {
				esgGraphic displayPrim = zt.SideTarget;
				if (displayPrim.Primative != null)
					surface.Layers.SystemLayer.Add(displayPrim.Primative);
				else
					surface.Layers.SystemLayer.Add(displayPrim);

			}
			// Mirrors every graphic in the layer about the origin, after all pieces are added.
			if (!ZBlock)
				surface.Layers.SystemLayer.FlipH(new esgPoint(0, 0, PointTypes.Normal));
		}

		/// <summary>
		/// Sets Enabled to false on each of the nineteen builder fields.
		/// </summary>
		public void DisableAllBuilders() {
			_centerNotchBuilder.Enabled=false;
			_capNotch05Builder.Enabled=false;
			_capNotch10Builder.Enabled=false;
			_capNotchHAZBuilder.Enabled=false;
			_rootNotch05Builder.Enabled=false;
			_rootNotch10Builder.Enabled=false;
			_rootNotch15Builder.Enabled=false;
			_rootNotchHAZBuilder.Enabled=false;
			_fillsBuilder.Enabled=false;
			_hotPassBuilder.Enabled = false;
			_rootFillsBuilder.Enabled=false;
			_volumetricsBuilder.Enabled=false;
			_volumetricRootsBuilder.Enabled=false;
			_TOFDIDBuilder.Enabled=false;
			_TOFDODBuilder.Enabled=false;
			_TOFDOD2Builder.Enabled=false;
			_transODBuilder.Enabled=false;
			_transIDBuilder.Enabled=false;
			_wtStripBuilder.Enabled=false;
		}

		/// <summary>
		/// Checks both lists on their own, so a target held in both is removed from each, and one
		/// in neither leaves them unchanged.
		/// </summary>
		public void RemoveTarget(ZoneTarget target) {
			if (_manualZoneTargets.Contains(target))
				_manualZoneTargets.Remove(target);
			if (_autoZoneTargets.Contains(target))
				_autoZoneTargets.Remove(target);


		}
	}
}
