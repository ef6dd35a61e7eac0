/*
 * Builds an XML exchange file describing the material, weld, piece geometry and PA and TOFD
 * probes, and draws the inspection scene on a CAD surface as a side, top or 3D view. Render picks
 * the view from _ViewMode. The side view rebuilds the controller's set of ray-traceable geometry
 * from the piece, its visible layers, reflective defects and overlays, then points the ray
 * tracer's scene at that set and collects transducer face lines. The 3D view runs the side-view
 * render first and then extrudes or revolves the resulting layers. Each probe's overlay is kept in
 * _overlays and reused by cloning when one of the matching view type exists. UpdateTrialState and
 * OnResize adjust toolbar and menu items.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;

using MiraRa;
using ZennoRia;
using ZennoRia.PA;
using ZennoRia.Defects;
using ZennoRia.CalBlock;
using ZennoRia.TOFD;

namespace ZennoRia
{
    public partial class BeamToolView : System.Windows.Forms.UserControl,  System.Windows.Forms.IMessageFilter
    {
        /// <summary>
        /// Writes the whole document to FileName in one pass: Material, Weld, then either
        /// WeldGeometry for a plate or Scene for other modes, then Probes. Numbers go through
        /// ToString or string.Format with the current culture, so the decimal separator in the file
        /// follows the machine's regional settings.
        /// </summary>
        private void TDScanExportConfiguration(string FileName)
        {
            XmlDocument X = new XmlDocument();
            XmlElement RootElement = X.CreateElement("TDScanExchange");
            RootElement.SetAttribute("Version", "1");
            X.AppendChild(RootElement);

            XmlElement xmlMaterial = X.CreateElement("Material");
            // A single space makes the element non-empty, so it is saved as a start and end tag
            // pair rather than a self-closing tag. The other attribute-only elements below get the
            // same treatment.
            xmlMaterial.InnerText = " ";

            xmlMaterial.SetAttribute("Name", Document.SubjectPiece.MaterialName);
            // Velocities are multiplied by 1000 before writing, so a stored 5.9 is written as
            // 5900. The wedge velocities below are scaled the same way; thickness is written
            // unscaled.
            xmlMaterial.SetAttribute("Compression", string.Format("{0}", Document.SubjectPiece.VelocityLong * 1000.0F));
            xmlMaterial.SetAttribute("Shear", string.Format("{0}", Document.SubjectPiece.VelocityShear * 1000.0F));
            xmlMaterial.SetAttribute("Thickness", string.Format("{0}", Document.SubjectPiece.Thickness));
            RootElement.AppendChild(xmlMaterial);

            XmlElement xmlWeld = X.CreateElement("Weld");
            xmlWeld.InnerText = " ";

            // Cap values are written as the Top bevels and root values as the Bottom bevels, right
            // side before left.
            xmlWeld.SetAttribute("BevelTopRightWidth", Document.SubjectPiece.RightCapWidth.ToString());
            xmlWeld.SetAttribute("BevelTopRightHeight", Document.SubjectPiece.RightCapHeight.ToString());
            xmlWeld.SetAttribute("BevelTopRightAngle", Document.SubjectPiece.RightCapAngle.ToString());
            xmlWeld.SetAttribute("BevelTopLeftWidth", Document.SubjectPiece.LeftCapWidth.ToString());
            xmlWeld.SetAttribute("BevelTopLeftHeight", Document.SubjectPiece.LeftCapHeight.ToString());
            xmlWeld.SetAttribute("BevelTopLeftAngle", Document.SubjectPiece.LeftCapAngle.ToString());
            xmlWeld.SetAttribute("BevelBottomRightWidth", Document.SubjectPiece.RightRootWidth.ToString());
            xmlWeld.SetAttribute("BevelBottomRightHeight", Document.SubjectPiece.RightRootHeight.ToString());
            xmlWeld.SetAttribute("BevelBottomRightAngle", Document.SubjectPiece.RightRootAngle.ToString());
            xmlWeld.SetAttribute("BevelBottomLeftWidth", Document.SubjectPiece.LeftRootWidth.ToString());
            xmlWeld.SetAttribute("BevelBottomLeftHeight", Document.SubjectPiece.LeftRootHeight.ToString());
            xmlWeld.SetAttribute("BevelBottomLeftAngle", Document.SubjectPiece.LeftRootAngle.ToString());

            xmlWeld.SetAttribute("RootGapHeight", Document.SubjectPiece.WeldGeometry.RootGapHeight.ToString());
            xmlWeld.SetAttribute("RootGapWidth", Document.SubjectPiece.WeldGeometry.RootGapWidth.ToString());

            RootElement.AppendChild(xmlWeld);


            // A plate is described by the weld point string alone; every other mode gets a Scene
            // element instead.
            if (Document.PieceMode == PieceTypeEnum.Plate)
            {
                XmlElement xmlGeometry = X.CreateElement("WeldGeometry");
                xmlGeometry.InnerText = " ";

                xmlGeometry.SetAttribute("Points", Document.SubjectPiece.WeldGeometry.PointsString);
                RootElement.AppendChild(xmlGeometry);
            }
            else
            {
                XmlElement xmlScene = X.CreateElement("Scene");
                // In modes other than Custom, the piece's built-in side view is rendered into a
                // temporary layer and saved first. A Custom piece has no built-in outline, so only
                // its side-view geometry layers, saved next, describe it.
                if (Document.PieceMode != PieceTypeEnum.Custom)
                {
                    esgLayer geomLayer =  new esgLayer("");
                    Document.SubjectPiece.RenderSideView(geomLayer, false);
                    
                    geomLayer.XMLSave(xmlScene);
                }
                Document.SubjectPiece.SideViewGeometryLayers.XMLSave(xmlScene);
                RootElement.AppendChild(xmlScene);
            }

            XmlElement xmlProbes = X.CreateElement("Probes");
            // Counts only PA and TOFD probes, in list order starting at 1. Probes of any other
            // type are skipped and take no number, so a list of PA, UT, TOFD yields Numbers 1 and
            // 2.
            int probecount = 0;
            foreach (ZennoRia.UTObjects.ProbeBase Pr in Document.Probes)
            {
                if (Pr is PAProbe)
                {
                    probecount++;
                    PAProbe P = (PAProbe)Pr;
                    XmlElement xmlProbe = X.CreateElement("Probe");

                    xmlProbe.SetAttribute("Number", probecount.ToString());
                    xmlProbe.SetAttribute("Type", "PA");

                    xmlProbe.SetAttribute("Name", P.Name);
                    xmlProbe.SetAttribute("ID", P.ID);
                    xmlProbes.AppendChild(xmlProbe);

                    XmlElement xmlTransducer = X.CreateElement("Transducer");
                    xmlTransducer.InnerText = " ";

                    xmlTransducer.SetAttribute("Name", P.Transducer.PartNumber);
                    xmlTransducer.SetAttribute("Frequency", P.Transducer.Frequency.ToString());
                    xmlTransducer.SetAttribute("Elements_X", P.Transducer.TotalElements.ToString());
                    xmlTransducer.SetAttribute("Pitch_X", P.Transducer.ElementPitch.ToString());
                    // The transducer is written as a single row: the Y element count and Y pitch
                    // are fixed at 0.
                    xmlTransducer.SetAttribute("Elements_Y", "0");
                    xmlTransducer.SetAttribute("Pitch_Y", "0");
                    xmlProbe.AppendChild(xmlTransducer);

                    XmlElement xmlWedge = X.CreateElement("Wedge");
                    xmlWedge.InnerText = " ";

                    xmlWedge.SetAttribute("Name", P.Wedge.PartNumber);
                    xmlWedge.SetAttribute("Velocity", string.Format("{0}",P.Wedge.Velocity * 1000.0F));
                    xmlWedge.SetAttribute("Angle", P.Wedge.Angle.ToString());
                    xmlWedge.SetAttribute("X", P.Wedge.X.ToString());
                    xmlWedge.SetAttribute("Xt", P.Wedge.Xt.ToString());
                    xmlWedge.SetAttribute("Z", P.Wedge.Z.ToString());

                    // A mirrored probe is written with a skew of 180 and any other probe with 0.
                    if (P.Mirrored) xmlWedge.SetAttribute("Skew", "180");
                    else xmlWedge.SetAttribute("Skew", "0");

                    // HOff and VOff come from the probe's position, not from the wedge part.
                    xmlWedge.SetAttribute("HOff", P.FrontPositionWithOffset.ToString());
                    xmlWedge.SetAttribute("VOff", P.SidePosition.ToString());

                    xmlWedge.SetAttribute("El_At_Bottom", "true");
                    xmlProbe.AppendChild(xmlWedge);

                    // Each beamset becomes an element named for its concrete type, and a beamset
                    // matching none of the four types adds nothing. Linear and FMC sets write
                    // ElementStep, sectorial sets write AngleMin and AngleMax in place of
                    // RefractedAngle, and single-beam sets add catch element and catch probe
                    // attributes.
                    foreach( PABeamset B  in P.Beamsets)
                    {
                        if (B is PABeamsetLinear)
                        {
                            PABeamsetLinear Bl = (PABeamsetLinear)B;
                            XmlElement xmlBeamset = X.CreateElement("LinearBeamset");
                            xmlBeamset.InnerText = " ";

                            xmlBeamset.SetAttribute("Name", B.Label);
                            xmlBeamset.SetAttribute("VelocityMode", Bl.VelocityMode.ToString());
                            xmlBeamset.SetAttribute("StartElement", Bl.StartElement.ToString());
                            xmlBeamset.SetAttribute("ElementStep", Bl.ElementStep.ToString());
                            xmlBeamset.SetAttribute("ApertureElements", Bl.ApertureElements.ToString());
                            xmlBeamset.SetAttribute("NumBeams", Bl.NumBeams.ToString());
                            xmlBeamset.SetAttribute("RefractedAngle", Bl.RefractedAngle.ToString());
                            xmlBeamset.SetAttribute("FocusType", Bl.FocusType.ToString());
                            xmlBeamset.SetAttribute("FocusLength", Bl.FocusLength.ToString());
                            xmlBeamset.SetAttribute("GateStart", Bl.GateStart.ToString());
                            xmlBeamset.SetAttribute("GateLength", Bl.GateLength.ToString());

                            xmlProbe.AppendChild(xmlBeamset);
                        }
                        else if( B is PABeamsetSectorial)
                        {
                            PABeamsetSectorial Bs = (PABeamsetSectorial)B;
                            XmlElement xmlBeamset = X.CreateElement("SectorialBeamset");
                            xmlBeamset.InnerText = " ";

                            xmlBeamset.SetAttribute("Name", B.Label);
                            xmlBeamset.SetAttribute("VelocityMode", Bs.VelocityMode.ToString());
                            xmlBeamset.SetAttribute("StartElement", Bs.StartElement.ToString());
                            xmlBeamset.SetAttribute("ApertureElements", Bs.ApertureElements.ToString());
                            xmlBeamset.SetAttribute("NumBeams", Bs.NumBeams.ToString());
                            xmlBeamset.SetAttribute("AngleMin", Bs.AngleMin.ToString());
                            xmlBeamset.SetAttribute("AngleMax", Bs.AngleMax.ToString());
                            xmlBeamset.SetAttribute("FocusType", Bs.FocusType.ToString());
                            xmlBeamset.SetAttribute("FocusLength", Bs.FocusLength.ToString());
                            xmlBeamset.SetAttribute("GateStart", Bs.GateStart.ToString());
                            xmlBeamset.SetAttribute("GateLength", Bs.GateLength.ToString());

                            xmlProbe.AppendChild(xmlBeamset);

                        }
                        else if (B is PABeamsetSingle)
                        {
                            PABeamsetSingle Bs = (PABeamsetSingle)B;
                            XmlElement xmlBeamset = X.CreateElement("SingleBeamBeamset");
                            xmlBeamset.InnerText = " ";

                            xmlBeamset.SetAttribute("Name", B.Label);
                            xmlBeamset.SetAttribute("VelocityMode", Bs.VelocityMode.ToString());
                            xmlBeamset.SetAttribute("StartElement", Bs.StartElement.ToString());
                            xmlBeamset.SetAttribute("ApertureElements", Bs.ApertureElements.ToString());
                            xmlBeamset.SetAttribute("NumBeams", Bs.NumBeams.ToString());
                            xmlBeamset.SetAttribute("RefractedAngle", Bs.RefractedAngle.ToString());
                            xmlBeamset.SetAttribute("FocusType", Bs.FocusType.ToString());
                            xmlBeamset.SetAttribute("FocusLength", Bs.FocusLength.ToString());
                            xmlBeamset.SetAttribute("GateStart", Bs.GateStart.ToString());
                            xmlBeamset.SetAttribute("GateLength", Bs.GateLength.ToString());
                            xmlBeamset.SetAttribute("CatchElementStart", Bs.CatchElementStart.ToString());
                            xmlBeamset.SetAttribute("CatchElementEnd", Bs.CatchElementEnd.ToString());
                            xmlBeamset.SetAttribute("CatchElementEnd", Bs.CatchElementEnd.ToString());
                            xmlBeamset.SetAttribute("CatchProbeID", Bs.CatchProbeID);


                            xmlProbe.AppendChild(xmlBeamset);
                        }
                        if (B is ZennoRia.PA.PABeamsetFMC)
                        {
                            ZennoRia.PA.PABeamsetFMC Bs = (ZennoRia.PA.PABeamsetFMC)B;
                            XmlElement xmlBeamset = X.CreateElement("FMCBeamset");
                            xmlBeamset.InnerText = " ";

                            xmlBeamset.SetAttribute("Name", B.Label);
                            xmlBeamset.SetAttribute("VelocityMode", Bs.VelocityMode.ToString());
                            xmlBeamset.SetAttribute("StartElement", Bs.StartElement.ToString());
                            xmlBeamset.SetAttribute("ApertureElements", Bs.ApertureElements.ToString());
                            xmlBeamset.SetAttribute("ElementStep", Bs.ElementStep.ToString());
                            xmlBeamset.SetAttribute("NumBeams", Bs.NumBeams.ToString());

                            
                            xmlProbe.AppendChild(xmlBeamset);
                        }
                    }
                }

                // A TOFD probe uses its own TOFDProbe element, with PCS, side position and
                // refracted angle on the probe itself. It shares the running Number with PA probes
                // and carries no beamsets.
                if (Pr is TOFDProbe)
                {
                    probecount++;
                    TOFDProbe Tp = (TOFDProbe)Pr;
                    XmlElement xmlProbe = X.CreateElement("TOFDProbe");

                    xmlProbe.SetAttribute("Number", probecount.ToString());
                    xmlProbe.SetAttribute("Type", "TOFD");
                    xmlProbe.SetAttribute("Name", Tp.Name);
                    xmlProbe.SetAttribute("PCS", Tp.PCS.ToString());
                    xmlProbe.SetAttribute("SidePosition", Tp.SidePosition.ToString());
                    xmlProbe.SetAttribute("RefractedAngle", Tp.RefractedAngle().ToString());
                    xmlProbes.AppendChild(xmlProbe);

                    XmlElement xmlTransducer = X.CreateElement("Transducer");
                    xmlTransducer.InnerText = " ";

                    xmlTransducer.SetAttribute("Name", Tp.Transducer.PartNumber);
                    xmlTransducer.SetAttribute("Frequency", Tp.Transducer.Frequency.ToString());
                    xmlTransducer.SetAttribute("Diameter", Tp.Transducer.Diameter.ToString());
                    xmlProbe.AppendChild(xmlTransducer);

                    XmlElement xmlWedge = X.CreateElement("Wedge");
                    xmlWedge.InnerText = " ";

                    xmlWedge.SetAttribute("Name", Tp.Wedge.PartNumber);
                    xmlWedge.SetAttribute("Velocity", string.Format("{0}", Tp.Wedge.Velocity * 1000.0F));
                    xmlWedge.SetAttribute("Angle", Tp.Wedge.Angle.ToString());
                    xmlWedge.SetAttribute("Length", Tp.Wedge.Length.ToString());
                    xmlWedge.SetAttribute("FrontHeight", Tp.Wedge.FrontHeight.ToString());
                    xmlWedge.SetAttribute("BackHeight", Tp.Wedge.BackHeight.ToString());

                    xmlWedge.SetAttribute("HOff", Tp.FrontPositionWithOffset.ToString());
                    xmlWedge.SetAttribute("VOff", Tp.SidePosition.ToString());

                    xmlWedge.SetAttribute("El_At_Bottom", "true");

                    xmlWedge.SetAttribute("Inset", Tp.Wedge.TransducerInset.ToString());
                    xmlWedge.SetAttribute("MaterialName", Tp.Wedge.MaterialName);
                    // SoundPathLength is the length of the beam path the wedge constructs at
                    // export time, not a stored value.
                    xmlWedge.SetAttribute("SoundPathLength", Tp.Wedge.ConstructBeamPath().Length.ToString());

                    xmlProbe.AppendChild(xmlWedge); 
                }
            }
            RootElement.AppendChild(xmlProbes);

            // XmlTextWriter with a null encoding writes UTF-8. Indented formatting puts each
            // element on its own line, and Close flushes and releases the file.
            XmlTextWriter W = new XmlTextWriter(FileName, null);

            W.Formatting = Formatting.Indented;

            X.Save(W);
            W.Close();
            W = null;
        }

        /// <summary>
        /// Returns without drawing in the designer, and whenever the drawing set has a current
        /// drawing. Side and ISO modes are matched explicitly; any other view mode falls through to
        /// the top view.
        /// </summary>
        public void Render()
        {
            if (this.DesignMode) return;

            if (Document.DrawingSet.CurrentDrawing != null) return;

            if (_ViewMode == ViewModes.Side ) RenderSideView(CadSurface.RenderSurface);
            else if (_ViewMode == ViewModes.ISO) Render3DView(CadSurface.RenderSurface);
            else RenderTopView(CadSurface.RenderSurface);
        }

        /// <summary>
        /// Rebuilds the side view in a fixed order: reflective set, probe graphics and overlays,
        /// piece, transducer faces, defects and targets, ray-trace scene, beams, then visualization
        /// graphics. With RenderProbe false, probe graphics, overlays, transducer faces and beams
        /// are all left out.
        /// </summary>
        public void RenderSideView(RenderSurface TheCadSurface, bool RenderProbe = true)
        {
            if (this.SuspendRender) return;
            
            System.Diagnostics.Debug.Print("RenderSideView");
            DateTime dStart = DateTime.Now;
            

            // The surface takes the piece's own side-view layer collection, so clearing the
            // overlay and system layers empties the piece's layers of those kinds. Other layers in
            // the collection are left as they are.
            TheCadSurface.Layers = Document.CurrentPiece.SideViewGeometryLayers;
            TheCadSurface.Layers.OverlayLayer.Clear();
            TheCadSurface.Layers.SystemLayer.Clear();
            
            UpdatePieceParameters();

            // Starts from an empty reflective set. A Custom subject piece never replaces it, and
            // PieceGeometries is then set to that same layer object, so every geometry later added
            // to the reflective set also appears in PieceGeometries.
            Controller.ReflectiveGeometries = new esgLayer("");
            if (Document.CurrentPiece is SubjectPiece)
            {
                if (Document.PieceMode != PieceTypeEnum.Custom)
                {
                    // ReflectiveGeometry is called a second time to fill PieceGeometries rather
                    // than reusing this result.
                    Controller.ReflectiveGeometries = Document.CurrentPiece.ReflectiveGeometry();
                    Controller.PieceGeometries = Document.CurrentPiece.ReflectiveGeometry();
                }
                
                if (Document.PieceMode == PieceTypeEnum.Custom)
                {
                    Controller.PieceGeometries = Controller.ReflectiveGeometries;
                }

            }
            else if( Document.CurrentPiece is CalBlockPiece)
            {
                // A calibration block sets only the reflective set; PieceGeometries keeps whatever
                // it held before.
                Controller.ReflectiveGeometries = Document.CurrentPiece.ReflectiveGeometry();
            }

            // Hidden layers of the piece are left out of the ray-trace set.
            foreach (esgLayer layer in Document.CurrentPiece.SideViewGeometryLayers)
            {
                if (layer.Visible) AddReflectiveGeometries(layer);
            }

            // Defects join the ray-trace set only when they are both visible and marked
            // reflective.
            if (Document.Defects.Visible && Document.Defects.Reflective)
            {
                AddReflectiveGeometries(Document.Defects.GetReflectiveGeometries());
            }

            // layerProbe is a field replaced on every render. RenderSideView is called for every
            // probe without the DisplayOnDrawing check that governs overlays, faces and beams.
            layerProbe = new esgLayer("");
            if (RenderProbe)
            {
                foreach (ZennoRia.UTObjects.ProbeBase P in Document.Probes)
                {
                    P.RenderSideView(layerProbe);


                    // TOFD probes never get an overlay. A stored overlay for this probe is cloned
                    // and reused only if it is a side-view overlay, which carries its state across
                    // redraws, and the result replaces the dictionary entry. The dictionary is
                    // shared with the top view, so after a top-view render the type check fails
                    // and a fresh side-view overlay is made.
                    if (!(P is TOFDProbe) && (P.DisplayOnDrawing || Controller.IgnoreRenderVisibility))
                    {
                        UTObjects.esgProbeSideView PSV = new UTObjects.esgProbeSideView(P);

                        if (this._overlays.ContainsKey(P) && this._overlays[P] is UTObjects.esgProbeSideView) PSV = (UTObjects.esgProbeSideView)this._overlays[P].Clone();
                        TheCadSurface.Layers.OverlayLayer.Add(PSV);
                        _overlays[P] = PSV;
                    }

                }

                
                TheCadSurface.Layers.SystemLayer.AddRange(layerProbe);
            }

            layerPiece = new esgLayer("");
            if (Document.CurrentPiece is SubjectPiece)
            {
                if (Document.PieceMode != PieceTypeEnum.Custom) Document.CurrentPiece.RenderSideView(layerPiece);
            }
            else if (Document.CurrentPiece is CalBlockPiece)
            {
                Document.CurrentPiece.RenderSideView(layerPiece);
            }
           
            TheCadSurface.Layers.SystemLayer.AddRange(layerPiece);


            // The three face lists are cleared on every render and refilled only when probes are
            // drawn, so with RenderProbe false they stay empty. Each face line carries its probe
            // in TagObject. Every face goes to TransducerFaces; PA probes also go to the PA list,
            // and every other kind, TOFD included, goes to the UT list.
            Controller.TransducerFaces.Clear();
            Controller.PATransducerFaces.Clear();
            Controller.UTTransducerFaces.Clear();
            if (RenderProbe)
            {
                foreach (ZennoRia.UTObjects.ProbeBase P in Document.Probes)
                {
                    if (!P.DisplayOnDrawing && !Controller.IgnoreRenderVisibility) continue;

                    esgLine tL = P.TransducerBaseLine();
                    tL.TagObject = P;
                    Controller.TransducerFaces.Add(tL);

                    if (P is PAProbe) Controller.PATransducerFaces.Add(tL);
                    else Controller.UTTransducerFaces.Add(tL);
                }
            }


            if (Document.CurrentPiece is SubjectPiece)
            {


                // layerDefects is replaced on each render and left empty when defects are hidden.
                // Each defect receives the collection's position, size and annotation visibility
                // flags.
                layerDefects = new esgLayer("");
                if (Document.Defects.Visible)
                {
                    foreach (Defect D in Document.Defects)
                        D.RenderSideView(layerDefects, Document.Defects.DimensionPositionVisible, Document.Defects.DimensionSizeVisible, Document.Defects.AnnotationVisible);
                }
                TheCadSurface.Layers.SystemLayer.MoveGeometries(layerDefects);


                layerTargets = new esgLayer("");
                if (Document.ZonalCalBlock.ShowOnMainSurface)
                {
                    List<ZoneTarget> targs = Document.ZonalCalBlock.AllTargets;

                    foreach (ZoneTarget T in targs)
                    {
                        esgGraphic G = T.SideTarget;
                        layerTargets.Add(G);
                    }

                    // Two dashed gray lines mark the overlap width on either side of x = 0,
                    // running from y = 0 down to minus the thickness. With OverlapWidth 5 and
                    // Thickness 20 they run from (-5, 0) to (-5, -20) and from (5, 0) to (5, -20).
                    // The lines go to the system layer while the targets go to the overlay layer.
                    esgLine L1 = new esgLine(-Document.ZonalCalBlock.OverlapWidth,0, -Document.ZonalCalBlock.OverlapWidth, -Document.SubjectPiece.Thickness);
                    L1.LineColor = Color.Gray;
                    L1.LineDashStyle = DashStyle.Dash;
                    TheCadSurface.Layers.SystemLayer.Add(L1);
                    esgLine L2 = new esgLine(Document.ZonalCalBlock.OverlapWidth, 0, Document.ZonalCalBlock.OverlapWidth, -Document.SubjectPiece.Thickness);
                    L2.LineColor = Color.Gray;
                    L2.LineDashStyle = DashStyle.Dash;
                    TheCadSurface.Layers.SystemLayer.Add(L2);
                }
                TheCadSurface.Layers.OverlayLayer.MoveGeometries(layerTargets);
            }

            // The overlay layer, now holding probe overlays and targets, is scanned only after
            // they are added. Its graphics join the ray-trace set only if flagged reflective or
            // refractive and traceable.
            AddReflectiveGeometries(TheCadSurface.Layers.OverlayLayer);


            // Assigned after every addition above, and as the same layer object, so the ray
            // tracer's scene holds the full set built in this render.
            Controller.srvRayTrace._layerScene = Controller.ReflectiveGeometries;

            if (RenderProbe)
            {
                // Beamsets are drawn after the ray-trace scene is assigned. Only probes displayed
                // on the drawing are included, or all probes when visibility is ignored.
                layerBeams = new esgLayer("");
                foreach (ZennoRia.UTObjects.ProbeBase P in Document.Probes)
                {
                    if (P.DisplayOnDrawing || Controller.IgnoreRenderVisibility)
                        P.AddBeamsetsToDrawing(layerBeams);
                }
                TheCadSurface.Layers.SystemLayer.MoveGeometries(layerBeams);
            }
           

            esgLayer VisLayer = new esgLayer("");
            Controller._VisualizationManager.RenderToLayer(VisLayer);
            // Each visualization graphic is inserted at index 0, which puts them ahead of all
            // other system graphics in reverse order: a layer of a, b, c ends up starting c, b, a.
            foreach (esgGraphic G in VisLayer) TheCadSurface.Layers.SystemLayer.Insert(0,G);
            TheCadSurface.RefreshDrawing();


            
        }

        /// <summary>
        /// Walks the layer recursively and adds to the controller's ray-trace set; groups are
        /// opened and only their leaf graphics are tested. A leaf is added only when it is
        /// reflective or refractive and CanRayTrace is set. Providers add the geometry they
        /// construct; lines, arcs, circles, ellipses, polylines and rectangles are added as the
        /// same object; any other graphic is broken into its lines, and a null or empty line array
        /// adds nothing.
        /// </summary>
        public void AddReflectiveGeometries(esgLayer Layer)
        {
            // Creates the set when it is null, so the method can be called before any render has
            // set it.
            if (Controller.ReflectiveGeometries == null) Controller.ReflectiveGeometries = new esgLayer("");
            
            foreach (esgGraphic G in Layer)
            {
                if (G is esgGroup) AddReflectiveGeometries((G as esgGroup).Graphics);
                else
                {
                    if ((G.Reflective || G.Refractive) && G.CanRayTrace)
                    {
                        if (G is IIsRaytraceGeometryProvider)
                        {
                            Controller.ReflectiveGeometries.Add((G as IIsRaytraceGeometryProvider).ConstructRayTraceGeometry());
                        }
                        else if (G is esgArc3pt || G is esgEllipse || G is esgCircle || G is esgPolyline || G is esgRectangle2
                            || G is esgLine)
                        {
                            Controller.ReflectiveGeometries.Add(G);
                        }
                        else
                        {
                            esgLine[] Lines = G.Lines();
                            
                            if (Lines!=null)
                                if (Lines.Length > 0)
                                {
                                    foreach (esgLine L in Lines)
                                    {
                                        // Lines split from a graphic are marked reflective even
                                        // when the source was only refractive.
                                        L.Reflective = true;
                                        Controller.ReflectiveGeometries.Add(L);
                                    }
                                }
                        }


                    }
                }
            }
        }

        
        /// <summary>
        /// Redraws the top view from the piece's top-view layers. Unlike the side view, it sets up
        /// no transducer faces, no ray-trace scene and no beams, and it adds no visible user layers
        /// to the reflective set.
        /// </summary>
        public void RenderTopView(RenderSurface TheCadSurface, bool ShowProbes=true)
        {       if (this.SuspendRender) return;


                TheCadSurface.Layers = Document.CurrentPiece.TopViewGeometryLayers;
            
                UpdatePieceParameters();

                TheCadSurface.Layers.SystemLayer.Clear();

            
                // The reflective set is rebuilt from the piece for every non-Custom mode, whatever
                // the piece type, and left empty for Custom.
                Controller.ReflectiveGeometries = new esgLayer("");
                if (Document.PieceMode != PieceTypeEnum.Custom)
                {
                    Controller.ReflectiveGeometries = Document.CurrentPiece.ReflectiveGeometry();
                }
                
                layerProbe = new esgLayer("");
                // Cleared before the probe loop, so only overlays made in this render remain.
                TheCadSurface.Layers.OverlayLayer.Clear();

                if (ShowProbes)
                {
                    foreach (ZennoRia.UTObjects.ProbeBase P in Document.Probes)
                    {
                        P.RenderTopView(layerProbe);

                        // As in the side view, a stored overlay is cloned only when it is a
                        // top-view overlay. A side-view overlay left by the other view is replaced
                        // by a new top-view overlay.
                        if (!(P is TOFDProbe) && (P.DisplayOnDrawing || Controller.IgnoreRenderVisibility))
                        {
                            UTObjects.esgProbeTopView PV = new UTObjects.esgProbeTopView(P);
                            if (this._overlays.ContainsKey(P) && this._overlays[P] is UTObjects.esgProbeTopView) PV = (UTObjects.esgProbeTopView)this._overlays[P].Clone();
                            TheCadSurface.Layers.OverlayLayer.Add(PV);
                            _overlays[P] = PV;
                        }

                    }
                }

                layerPiece = new esgLayer("");
                layerPiece.Name = "Piece";

                if (Document.CurrentPiece is SubjectPiece)
                {
                    // A Custom piece draws no built-in outline in the top view either, while its
                    // defects and targets are still collected.
                    if (Document.PieceMode != PieceTypeEnum.Custom) Document.CurrentPiece.RenderTopView(layerPiece);

                    layerDefects = new esgLayer("");
                    if (Document.Defects.Visible)
                    {
                        foreach (Defect D in Document.Defects)
                            D.RenderTopView(layerDefects, Document.Defects.DimensionPositionVisible, Document.Defects.DimensionSizeVisible, Document.Defects.AnnotationVisible);
                    }

                    layerTargets = new esgLayer("");
                    // Only the target graphics are drawn here; the overlap lines appear in the
                    // side view alone.
                    if (Document.ZonalCalBlock.ShowOnMainSurface)
                    {
                        List<ZoneTarget> targs = Document.ZonalCalBlock.AllTargets;

                        foreach (ZoneTarget T in targs)
                        {
                            layerTargets.Add(T.TopTarget);
                        }
                    }
                }
                else if (Document.CurrentPiece is CalBlockPiece)
                {
                    Document.CurrentPiece.RenderTopView(layerPiece);
                }

                // Piece, probes and defects go into the system layer in that order; the piece and
                // probes are also kept for the DXF export, as the side view keeps them. Targets go
                // to the overlay layer.
                TheCadSurface.Layers.SystemLayer.AddRange(layerPiece);
                TheCadSurface.Layers.SystemLayer.AddRange(layerProbe);
                TheCadSurface.Layers.SystemLayer.MoveGeometries(layerDefects);
                TheCadSurface.Layers.OverlayLayer.MoveGeometries(layerTargets);


                TheCadSurface.RefreshDrawing();
        }

        /// <summary>
        /// Draws the side view onto the given surface first, then clears the 3D viewport and loads
        /// the surface's layers, overlay layer and system layer, in that order. The layers are read
        /// through Drawing rather than the parameter; these are the same when Render is the caller,
        /// since it passes CadSurface's own surface. A piece that is neither type draws nothing.
        /// </summary>
        public void Render3DView(RenderSurface TheCadCurface)
        {
            Document.SubjectPiece.ReflectiveGeometry();

            if (Document.CurrentPiece is SubjectPiece)
            {
            

            
                RenderSideView(TheCadCurface);

                // A Custom piece extrudes from the normal, and every other mode extrudes from the
                // thickness.
                if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Custom) viewport3D.ExtrudeFromMode = ExtrudeFromModes.Normal;
                else viewport3D.ExtrudeFromMode = ExtrudeFromModes.Thickness;

                // A circumferential piece is revolved about a point half the OD below y = 0, with
                // the default depth set to the circumference, so an OD of 100 gives about 314.16.
                // Other modes clear any revolve and extrude by the piece length.
                if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Circumferential)
                {
                    viewport3D.DefaultExtrudeDepth = Document.SubjectPiece.OD * Math.PI;
                    esgPoint P = new esgPoint(0, -Document.SubjectPiece.OD / 2 );
                    viewport3D.SetupRevolve(P);
                }
                else
                { 
                    viewport3D.ClearRevolve();
                    viewport3D.DefaultExtrudeDepth = Document.SubjectPiece.Length;
                }


                viewport3D.Clear();
                viewport3D.LoadDrawing(this.Drawing.RenderSurface.Layers);
                viewport3D.LoadDrawing(this.Drawing.RenderSurface.Layers.OverlayLayer);
                viewport3D.LoadDrawing(this.Drawing.RenderSurface.Layers.SystemLayer);

                viewport3D.RefreshView();
            }
            else if (Document.CurrentPiece is CalBlockPiece)
            {
                // A calibration block is loaded the same way, but the extrude mode, depth and
                // revolve settings stay as last set.
                RenderSideView(TheCadCurface);
                viewport3D.Clear();
                viewport3D.LoadDrawing(this.Drawing.RenderSurface.Layers);
                viewport3D.LoadDrawing(this.Drawing.RenderSurface.Layers.OverlayLayer);
                viewport3D.LoadDrawing(this.Drawing.RenderSurface.Layers.SystemLayer);

                viewport3D.RefreshView();
            }
        }
        /// <summary>
        /// Exposes the control's CAD surface; the 3D view reads its layers through this property.
        /// </summary>
        public CADSurface Drawing
        {
            get { return CadSurface; }
        }

        /// <summary>
        /// Items are only ever disabled here: when trial mode is off nothing re-enables them. Only
        /// the surface's TrialMode flag follows the controller in both directions.
        /// </summary>
        public void UpdateTrialState()
        {
            if (Controller.TrialMode)
            {
                cmdWorkspaceSave.Enabled = false;
                mnuFileSaveWorkspace.Enabled = false;
                cmdFileSaveAs.Enabled = false;
                cmdWorkspaceNew.Enabled = false;
                cmdFileNewWorkspace.Enabled = false;
                cmdAddProbe.Enabled = false;
                cmdPieceType.Enabled = false;
                mnuSnapshot.Enabled = false;
                cmdFileExportDrawing.Enabled = false;
                cmdHelpDeactivate.Enabled = false;
                CadSurface.EditGeometryMenu = false;

                cmdFileReport.Enabled = false;
                cmdFileDocInfo.Enabled = false;
                cmdWeldProperties.Enabled=false;
                cmdSnapShot.Enabled=false;
                cmdInstrument.Enabled=false;
                mnuFileExport.Enabled = false;
                mnuFileImport.Enabled = false;
                mnuFilePrint.Enabled=false;
                mnuFilePageSetup.Enabled = false;
                mnuFilePrintPreview.Enabled=false;
                mnuEdit.Enabled=false;
                mnuDrawingSet.Enabled=false;
                mnuTools.Enabled=false;
                cmdToolsGeometryInspector.Enabled=false;
                mnuToolsCommandPrompt.Enabled=false;
                cmdToolsDeleteDuplicateGeometries.Enabled=false;
                cmdShowDefectTable.Enabled=false;
                probeList.Enabled=false;
            }

            CadSurface.TrialMode = Controller.TrialMode;
        }

        /// <summary>
        /// Widths above 1300 show text on the report, document info and defect table buttons, and
        /// widths above 1000 show text on the piece type, weld, instrument and add probe buttons.
        /// At 1200 only the second group has text, and widths of exactly 1300 or 1000 count as
        /// narrow.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (this.Width > 1300)
            {
                this.cmdFileReport.DisplayStyle = cmdFileDocInfo.DisplayStyle = cmdShowDefectTable.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            else
            {
                this.cmdFileReport.DisplayStyle = cmdFileDocInfo.DisplayStyle = cmdShowDefectTable.DisplayStyle = ToolStripItemDisplayStyle.Image;
            }

            if (this.Width > 1000)
            {
                this.cmdPieceType.DisplayStyle = cmdWeldProperties.DisplayStyle=cmdInstrument.DisplayStyle = cmdAddProbe.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            else
            {
                this.cmdPieceType.DisplayStyle = cmdWeldProperties.DisplayStyle = cmdInstrument.DisplayStyle = cmdAddProbe.DisplayStyle = ToolStripItemDisplayStyle.Image;
            }

        }

        private void frmMain_Resize(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Fits both the 2D surface and, when it exists, the 3D viewport.
        /// </summary>
        private void cmdZoomFit_Click(System.Object sender, System.EventArgs e)
        {
            CadSurface.ZoomFit();
            if (this.viewport3D != null) this.viewport3D.ZoomFit();
        }
    }
}
