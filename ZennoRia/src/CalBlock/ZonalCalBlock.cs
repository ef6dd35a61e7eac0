/*
 * Draws the side view of the calibration block into the surface's current layer and annotates it
 * with dimensions. Each target in SymmetricTargets is filtered by its category's include flag,
 * drawn if that category is visible, and then turned into position, angle and width dimensions.
 * Position dimensions are not added at once: they are gathered into sorted dictionaries keyed by
 * coordinate, and only after the block edges are drawn and the layer extents refreshed are they
 * given staggered bar heights. Bracket dimensions are then appended, every dimension gets the same
 * text and line scale, and the whole layer is mirrored horizontally when _zBlock is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MiraRa;

namespace ZennoRia.CalBlock
{
    public partial class ZonalCalBlock
    {
        public void RenderSide(RenderSurface surface, bool clToStartDims, bool surfaceToStartDims, bool angleDims, bool widthDims,
                               bool includeNotches = true, bool includeFills = true, bool includeVolumetrics = true, bool includeTOFD = true,
                               bool includeTransverse = true, bool includeMisc = true, bool includeSlot = true)
        {
            // All graphics, edges and dimensions go into this one layer, which is captured before
            // drawing starts.
            esgLayer layer = surface.CurrentLayer;

            // Collects every position and bracket dimension so that their scale can be set and
            // they can be added to the layer in one pass at the end, after their bar heights are
            // known.
            List<esgDimension> dimensions = new List<esgDimension>();

            // Each dictionary holds one stack of dimensions keyed by the coordinate they measure
            // (an X for horizontal stacks, a Y for vertical ones), so sorted traversal gives the
            // stacking order. Two targets with the same key share a slot and the later one
            // replaces the earlier.
            SortedDictionary<double, esgDimension> sDims = new SortedDictionary<double, esgDimension>();
            SortedDictionary<double, esgDimension> wpsDims = new SortedDictionary<double, esgDimension>();
            SortedDictionary<double, esgDimension> wtsDims = new SortedDictionary<double, esgDimension>();
            SortedDictionary<double, esgDimension> hDims = new SortedDictionary<double, esgDimension>();
            SortedDictionary<double, esgDimension> vwtsDims = new SortedDictionary<double, esgDimension>();
            SortedDictionary<double, esgDimension> vhDims = new SortedDictionary<double, esgDimension>();

            // The category checks below are independent ifs, so a type is tested against each
            // category in turn; any `continue` drops the rest of the work for that target,
            // including its dimensions.
            foreach (var def in SymmetricTargets)
            {
                esgGraphic target;

                //adding ids to layer
                if (ZoneTargetBuilder.IsTargetNotchHPCLCP(def.Type))
                {
                    // The include flag removes a category entirely, while the Visible flag only
                    // controls drawing the graphic; a hidden target still gets dimensions when its
                    // DimsVisible flag is set.
                    if (!includeNotches) continue;

                    if (NotchesVisible)    
                        layer.Add(def.SideTarget);
                    if (!NotchesDimsVisible) continue;
                }
                if (ZoneTargetBuilder.IsTargetStrictlyFill(def.Type))
                {
                    if (!includeFills) continue;

                    if (FillsVisible)
                        layer.Add(def.SideTarget);
                    if (!FillsDimsVisible) continue;
                }
                if (ZoneTargetBuilder.IsTargetVolumetric(def.Type))
                {
                    if (!includeVolumetrics) continue;

                    if (VolumetricsVisible)
                        layer.Add(def.SideTarget);
                    if (!VolumetricsDimsVisible) continue;
                }
                if (ZoneTargetBuilder.IsTargetTOFD(def.Type))
                {
                    if (!includeTOFD) continue;
                      
                    if (TOFDVisible)
                        layer.Add(def.SideTarget);
                    if (!TOFDDimsVisible) continue;
                }
                if (ZoneTargetBuilder.IsTargetTransverse(def.Type))
                {
                    if (!includeTransverse) continue;

                    if (TransverseVisible)
                        layer.Add(def.SideTarget);
                    if (!TransverseDimsVisible) continue;
                }
                if (ZoneTargetBuilder.IsTargetMisc(def.Type))
                {
                    if (!includeMisc) continue;

                    if (MiscVisible)
                        layer.Add(def.SideTarget);
                    if (MiscDimsVisible)
                    {
                        // A WTStrip gets a single vertical dimension at x = -OverlapWidth from its
                        // Y up to the top surface at 0, and then skips the generic dimension code.
                        // Other misc types with dims visible fall through to it.
                        if (def.Type == CalBlockTargetTypes.WTStrip)
                        {
                            if (surfaceToStartDims)
                            {
                                esgDimension dim = new esgDimension();
                                dim.Start = new esgPoint(-OverlapWidth, def.Y);
                                dim.End = new esgPoint(-OverlapWidth, 0);
                                wtsDims[def.Y] = dim;
                            }
                            continue;
                        }
                    }
                    else continue;
                }
                if (ZoneTargetBuilder.IsTargetSlot(def.Type))
                {
                    if (!includeSlot) continue;

                    if (SlotVisible)
                        layer.Add(def.SideTarget);
                    if (!SlotDimsVisible) continue;
                }

                //dimensions
                target = def.SideTarget;
                // The notch geometry comes from the side graphic's start and end points, not from
                // the definition.
                if (target is esgTargetNotch)
                {
                    esgTargetNotch notch = (esgTargetNotch)target;

                    double hp = notch.Start.X;
                    double ly = notch.Start.Y;
                    double re = notch.End.X;
                    double pc = notch.End.Y;
                    // Targets counted as ID by type and angle are measured down to the surface at
                    // -_thickness and go into wpsDims and hDims; all others are measured up to y =
                    // 0 and go into sDims and wtsDims.
                    if (ZoneTargetBuilder.IsTargetID(def.Type, def.Angle)) //HPiz
                    {
                        //horizontal
                        if (re > 0)
                        {
                            // The sign of the end X chooses whether the horizontal dimension runs
                            // 0→hp or hp→0; both forms are keyed by hp.
                            if (clToStartDims)
                            {
                                esgDimension dim = new esgDimension();
                                dim.Start = new esgPoint(0, ly);
                                dim.End = new esgPoint(hp, ly);
                                wpsDims[hp] = dim;
                            }
                            // Vertical dimension from the notch start down to the bottom surface,
                            // keyed by depth so it stacks with the other ID depth dimensions.
                            if (surfaceToStartDims)
                            {
                                esgDimension dim = new esgDimension();
                                dim.Start = new esgPoint(hp, ly);
                                dim.End = new esgPoint(hp, -_thickness);
                                hDims[ly] = dim;
                            }
                        }
                        else
                        {
                            if (clToStartDims)
                            {
                                esgDimension dim = new esgDimension();
                                dim.Start = new esgPoint(hp, ly);
                                dim.End = new esgPoint(0, ly);
                                wpsDims[hp] = dim;
                            }
                            if (surfaceToStartDims)
                            {
                                esgDimension dim = new esgDimension();
                                dim.Start = new esgPoint(hp, ly);
                                dim.End = new esgPoint(hp, -_thickness);
                                hDims[ly] = dim;
                            }
                        }

                        if (angleDims)
                        {
                            // Only oblique targets get an angle arc; at 0°, 90° or 180° the
                            // remainder is 0 and the arc is skipped.
                            if (def.Angle % 90 != 0)
                            {
                                esgAngle angle = new esgAngle();
                                angle.Center = new esgPoint(hp, ly);
                                // Radius-2 arc from straight up (90°) to the reversed target axis
                                // (notch.Angle + 180).
                                angle.Start = angle.Center.Project(2, 90);
                                angle.End = angle.Center.Project(2, notch.Angle + 180);

                                angle.TextScale = 0.25F;
                                angle.LineScale = 0.25F;
                                layer.Add(angle);
                            }

                            // A positive NotchAngle adds a second arc of that size next to the
                            // target angle. For example, Angle 45 and NotchAngle 30 give an arc
                            // from 135° to 105°.
                            if (def.NotchAngle > 0)
                            {
                                esgAngle angle = new esgAngle();
                                angle.Center = new esgPoint(hp, ly);
                                angle.Start = angle.Center.Project(2, 180 - def.Angle);
                                angle.End = angle.Center.Project(2, 180 - def.NotchAngle - def.Angle);

                                angle.TextScale = 0.25F;
                                angle.LineScale = 0.25F;
                                layer.Add(angle);
                            }
                        }
                    }
                    else //HPorth
                    {
                        //horizontal
                        if (re > 0)
                        {
                            if (clToStartDims)
                            {
                                esgDimension dim = new esgDimension();
                                dim.Start = new esgPoint(0, ly);
                                dim.End = new esgPoint(hp, ly);
                                sDims[hp] = dim;
                            }
                            if (surfaceToStartDims)
                            {
                                esgDimension dim = new esgDimension();
                                dim.Start = new esgPoint(hp, ly);
                                dim.End = new esgPoint(hp, 0);
                                wtsDims[ly] = dim;
                            }

                        }
                        else
                        {
                            if (clToStartDims)
                            {
                                esgDimension dim = new esgDimension();
                                dim.Start = new esgPoint(hp, ly);
                                dim.End = new esgPoint(0, ly);
                                sDims[hp] = dim;
                            }
                            if (surfaceToStartDims)
                            {
                                esgDimension dim = new esgDimension();
                                dim.Start = new esgPoint(hp, ly);
                                dim.End = new esgPoint(hp, 0);
                                wtsDims[ly] = dim;
                            }
                        }

                        if (angleDims)
                        {
                            if (def.Angle % 90 != 0)
                            {
                                esgAngle angle = new esgAngle();
                                angle.Center = new esgPoint(hp, ly);
                                // The OD variant measures from straight down (270°) instead of
                                // straight up.
                                angle.Start = angle.Center.Project(2, 270);
                                angle.End = angle.Center.Project(2, notch.Angle + 180);
                                angle.TextScale = 0.25F;
                                angle.LineScale = 0.25F;
                                layer.Add(angle);
                            }

                            if (def.NotchAngle > 0)
                            {
                                esgAngle angle = new esgAngle();
                                angle.Center = new esgPoint(hp, ly);
                                // For example, Angle 45 and NotchAngle 30 give an arc from -45° to
                                // -15°.
                                angle.Start = angle.Center.Project(2, -def.Angle);
                                angle.End = angle.Center.Project(2, def.NotchAngle - def.Angle);
                                angle.TextScale = 0.25F;
                                angle.LineScale = 0.25F;
                                layer.Add(angle);
                            }
                        }
                    }

                    //width
                    if (widthDims)
                    {
                        esgDimension widthDim = new esgDimension();
                        // The width is dimensioned off the end of the shorter side line: it starts
                        // 0.5 beyond that end along the target axis and spans def.Width
                        // perpendicular to it. The bar is pushed out by the length difference plus
                        // 2 so it clears the longer side.
                        esgLine s1 = notch.Side1Line, s2 = notch.Side2Line;
                        if (s1.Length > s2.Length)
                        {
                            // When s2 is shorter the span turns +90° and the bar height is
                            // negative. For example, s1 = 10 and s2 = 7 give BarHeight = -(3 + 2)
                            // = -5.
                            widthDim = new esgDimension(s2.End.Project(0.5, notch.Angle), s2.End.Project(0.5, notch.Angle).Project(def.Width, notch.Angle + 90), 0, 0.8F, "");
                            widthDim.BarHeight = -(Math.Abs(s1.Length - s2.Length) + 2);
                        }
                        else
                        {
                            // When s1 is the shorter side, or both are equal, the span turns -90°
                            // and the bar height is positive; equal sides give BarHeight 2.
                            widthDim = new esgDimension(s1.End.Project(0.5, notch.Angle), s1.End.Project(0.5, notch.Angle).Project(def.Width, notch.Angle - 90), 0, 0.8F, "");
                            widthDim.BarHeight = Math.Abs(s1.Length - s2.Length) + 2;
                        }

                        widthDim.TextPosition = esgDimension.TextPositions.Parallel;
                        widthDim.TextScale = 0.25F;
                        widthDim.LineScale = 0.25F;
                        layer.Add(widthDim);
                    }
                }
                if (target is esgTargetFlatHole)
                {
                    esgTargetFlatHole hole = (esgTargetFlatHole)target;
                    double hp = hole.Start.X;
                    double ly = hole.Start.Y;
                    double re = hole.End.X;
                    double pc = hole.End.Y;
                    // Unlike notches, flat holes always measure depth from y = 0 and use sDims and
                    // wtsDims; the sign of the start X only sets the direction of the horizontal
                    // dimension.
                    if (hp > 0) //PiBH, PiC
                    {
                        //horizontal
                        if (clToStartDims)
                        {
                            esgDimension dim = new esgDimension();
                            dim.Start = new esgPoint(0, ly);
                            dim.End = new esgPoint(hp, ly);
                            sDims[hp] = dim;
                        }
                        if (surfaceToStartDims)
                        {
                            esgDimension dim = new esgDimension();
                            dim.Start = new esgPoint(hp, ly);
                            dim.End = new esgPoint(hp, 0);
                            wtsDims[ly] = dim;
                        }
                    }
                    else //PiL, PiNR, PO
                    {
                        //horizontal
                        if (clToStartDims)
                        {
                            esgDimension dim = new esgDimension();
                            dim.Start = new esgPoint(hp, ly);
                            dim.End = new esgPoint(0, ly);
                            sDims[hp] = dim;
                        }
                        if (surfaceToStartDims)
                        {
                            esgDimension dim = new esgDimension();
                            dim.Start = new esgPoint(hp, ly);
                            dim.End = new esgPoint(hp, 0);
                            wtsDims[ly] = dim;
                        }
                    }

                    // Here the ID test only changes the reference direction of the angle arc, 90°
                    // for ID and 270° otherwise.
                    if (ZoneTargetBuilder.IsTargetID(def.Type, def.Angle)) //PiL
                    {
                        if (angleDims)
                        {
                            if (def.Angle % 90 != 0)
                            {
                                esgAngle angle = new esgAngle();
                                angle.Center = new esgPoint(hp, ly);
                                angle.Start = angle.Center.Project(2, 90);
                                angle.End = angle.Center.Project(2, hole.Angle + 180);
                                angle.TextScale = 0.25F;
                                angle.LineScale = 0.25F;
                                layer.Add(angle);
                            }
                        }
                    }
                    else //PiBH
                    {
                        if (angleDims)
                        {
                            if (def.Angle % 90 != 0)
                            {
                                esgAngle angle = new esgAngle();
                                angle.Center = new esgPoint(hp, ly);
                                angle.Start = angle.Center.Project(2, 270);
                                angle.End = angle.Center.Project(2, hole.Angle + 180);
                                angle.TextScale = 0.25F;
                                angle.LineScale = 0.25F;
                                layer.Add(angle);
                            }
                        }
                    }

                    //width
                    if (widthDims)
                    {
                        esgDimension widthDim = new esgDimension();
                        // Same width construction as for notches, using the hole's own side lines
                        // and angle.
                        esgLine s1 = hole.Side1Line, s2 = hole.Side2Line;
                        if (s1.Length > s2.Length)
                        {
                            widthDim = new esgDimension(s2.End.Project(0.5, hole.Angle), s2.End.Project(0.5, hole.Angle).Project(def.Width, hole.Angle + 90), 0, 0.8F, "");
                            widthDim.BarHeight = -(Math.Abs(s1.Length - s2.Length) + 2);
                        }
                        else
                        {
                            widthDim = new esgDimension(s1.End.Project(0.5, hole.Angle), s1.End.Project(0.5, hole.Angle).Project(def.Width, hole.Angle - 90), 0, 0.8F, "");
                            widthDim.BarHeight = Math.Abs(s1.Length - s2.Length) + 2;
                        }

                        widthDim.TextPosition = esgDimension.TextPositions.Parallel;
                        widthDim.TextScale = 0.25F;
                        widthDim.LineScale = 0.25F;
                        layer.Add(widthDim);
                    }
                }
                else if (target is esgTargetSideHole)
                {
                    esgTargetSideHole shole = (esgTargetSideHole)target;
                    // Side holes are located by their center point; both the horizontal and the
                    // vertical dimension are anchored at the center X.
                    double sp = shole.Center.X;
                    double ly = shole.Center.Y;
                    double hp = shole.Center.X;
                    double rel = shole.Center.Y;
                    // A center exactly at X = 0 takes the else branch and gives a zero-length
                    // horizontal dimension, which the length filter below drops.
                    if (hp > 0) //SDH
                    {
                        //horizontal
                        if (clToStartDims)
                        {
                            esgDimension dim = new esgDimension();
                            dim.Start = new esgPoint(0, ly);
                            dim.End = new esgPoint(hp, ly);
                            sDims[hp] = dim;
                        }
                        if (surfaceToStartDims)
                        {
                            esgDimension dim = new esgDimension();
                            dim.Start = new esgPoint(sp, ly);
                            dim.End = new esgPoint(sp, 0);
                            wtsDims[ly] = dim;
                        }
                    }
                    else
                    {
                        //horizontal
                        if (clToStartDims)
                        {
                            esgDimension dim = new esgDimension();
                            dim.Start = new esgPoint(hp, ly);
                            dim.End = new esgPoint(0, ly);
                            sDims[hp] = dim;
                        }
                        if (surfaceToStartDims)
                        {
                            esgDimension dim = new esgDimension();
                            dim.Start = new esgPoint(sp, ly);
                            dim.End = new esgPoint(sp, 0);
                            wtsDims[ly] = dim;
                        }
                    }
                }
            }

            //plottings edges
            RenderEdges(layer);

            //bringing to the position
            layer.RefreshExtents();
            // Extents must be refreshed after the edges are drawn so that the side stacks start
            // outside the full drawn width. left and right are the clearances beyond the overlap
            // on each side.
            double left = -(layer.Extents.Left + _overlapWidth), right = layer.Extents.Right - _overlapWidth;

            double barHeight = 0;
            // Descending X order: the farthest target gets bar level 1, the next 2, and so on.
            // Subtracting Start.Y removes the target's own depth from the offset; for example, ly
            // = -10 on the second bar gives 2 + 10 = 12.
            foreach (esgDimension dim in sDims.Values.Reverse())
            {
                // Dimensions that round to zero length at three decimals are dropped but do not
                // use up a bar level.
                if (Math.Round(dim.Length, 3) == 0) continue;

                dim.BarHeight = ++barHeight - dim.Start.Y;
                dimensions.Add(dim);
            }
            // _overlapWidth + left reduces to -Extents.Left. With Extents.Left = -30 the first
            // depth dimension gets 31 + Start.X, which moves the stack past the left edge whatever
            // the target's X.
            barHeight = _overlapWidth + left;
            foreach (esgDimension dim in wtsDims.Values.Reverse())
            {
                if (Math.Round(dim.Length, 3) == 0) continue;

                dim.BarHeight = ++barHeight + dim.Start.X;
                dimensions.Add(dim);
            }
            // This stack starts at -right and counts outward one unit per dimension, without any
            // per-dimension offset.
            barHeight = -right;
            foreach (esgDimension dim in vwtsDims.Values.Reverse())
            {
                if (Math.Round(dim.Length, 3) == 0) continue;

                dim.BarHeight = --barHeight;
                dimensions.Add(dim);
            }
            barHeight = 0;
            foreach (esgDimension dim in wpsDims.Values.Reverse())
            {
                if (Math.Round(dim.Length, 3) == 0) continue;

                // ID stacks are offset below the block: each level counts down from 0 and also
                // subtracts the target's Y and _thickness to reach the bottom surface.
                dim.BarHeight = --barHeight - dim.Start.Y - _thickness;
                dimensions.Add(dim);
            }
            // -_overlapWidth - left reduces to Extents.Left. This stack is not reversed, so depths
            // are taken in ascending order and each steps one further from the start value.
            barHeight = -_overlapWidth - left;
            foreach (esgDimension dim in hDims.Values)
            {
                if (Math.Round(dim.Length, 3) == 0) continue;

                dim.BarHeight = --barHeight - dim.Start.X;
                dimensions.Add(dim);
            }
            // This stack starts at right and steps outward by one per dimension.
            barHeight = right;
            foreach (esgDimension dim in vhDims.Values)
            {
                if (Math.Round(dim.Length, 3) == 0) continue;

                dim.BarHeight = ++barHeight;
                dimensions.Add(dim);
            }

            //bracket
            if (BracketEnabled)
            {
                // The bracket dimension is a vertical span at x = _overlapWidth from the bottom
                // surface raised by BracketOffsetBottom up to BracketOffsetTop, drawn with a fixed
                // bar height of -5.
                esgDimension bdim = new esgDimension(new esgPoint(_overlapWidth, -_thickness + BracketOffsetBottom), new esgPoint(_overlapWidth, BracketOffsetTop), 0, 0.8F, "");
                bdim.BarHeight = -5;
                dimensions.Add(bdim);

                // A nonzero bottom offset adds a second span covering the gap between the bottom
                // surface and the bracket's lower end. Min and Max keep the start below the end
                // whichever sign the offset has.
                if (BracketOffsetBottom != 0)
                {
                    double a = (-_thickness + BracketOffsetBottom), b = -_thickness;
                    esgDimension bdim1 = new esgDimension(new esgPoint(_overlapWidth, Math.Min(a, b)), new esgPoint(_overlapWidth, Math.Max(a, b)), 0, 0.8F, "");
                    bdim1.BarHeight = -5;
                    dimensions.Add(bdim1);
                }
            }

            // The bracket dimensions also get their scale here; the width and angle dimensions
            // were scaled and added earlier.
            foreach (esgDimension d in dimensions)
            {
                d.TextScale = 0.25F;
                d.LineScale = 0.25F;
                layer.Add(d);
            }

            // The flip runs last so targets, edges and all dimensions are mirrored together about
            // the origin.
            if (!_zBlock) surface.CurrentLayer.FlipH(new esgPoint(0, 0));
        }
    }
}
