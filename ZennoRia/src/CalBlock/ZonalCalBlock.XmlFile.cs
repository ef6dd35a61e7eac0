/*
 * Loads and saves the settings of a zonal calibration block as XML. XMLFileLoad parses a file,
 * finds the ZonalCalBlock element and passes it to XMLNodeLoad, which overwrites the block's
 * fields from that element's attributes and child elements, one group at a time. Each attribute
 * read passes a fallback value, so files that lack the later groups still load. Child elements
 * named after a builder are handed to that builder object to read itself. The target position
 * maps, details, revision histories and zone target lists are rebuilt on every load, and
 * BuildEdges runs once the sizes and spacings are read; XMLFileSave writes the single element from
 * BuildXMLNode out to a file.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using SYTAREX.Services;
using System.Reflection;
using System.Drawing.Imaging;
using System.Xml.Xsl;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;

namespace ZennoRia.CalBlock {
    public partial class ZonalCalBlock {
        /// <summary>
        /// Fills this block from a ZonalCalBlock element by assigning its fields in place, in the
        /// order of the regions below. Fields are set as they are read, so an exception part way
        /// through leaves the earlier groups updated and the later ones as they were. Lists and
        /// dictionaries are replaced rather than merged, and _positionOffsets is written entry by
        /// entry into the existing structure. _autoPositioning is read before the target positions
        /// that depend on it, and BuildEdges runs only after the sizes, spacings and details are
        /// in.
        /// </summary>
        public void XMLNodeLoad(XmlElement nodeCalBlock) {
            #region New to Version 1.43
                // Defaults to true, so a file without AutoGenerate turns generation on.
                _autoGenerate = nodeCalBlock.GetAttributeBool("AutoGenerate", true);
            #endregion
            #region New to Version 1.39
				// The block sizes default to 0 when the attribute is missing, while AutoLength and
				// ZBlock default to true.
				_width = nodeCalBlock.GetAttributeDouble("Width", 0);
				_overlapWidth = nodeCalBlock.GetAttributeDouble("OverlapWidth", 0);
				_autoLength = nodeCalBlock.GetAttributeBool("AutoLength", true);
				_usWingLength = nodeCalBlock.GetAttributeDouble("USWingLength", 0);
				_usCenterLength = nodeCalBlock.GetAttributeDouble("USCenterLength", 0);
				_dsCenterLength = nodeCalBlock.GetAttributeDouble("DSCenterLength", 0);
				_dsWingLength = nodeCalBlock.GetAttributeDouble("DSWingLength", 0);
				_zBlock = nodeCalBlock.GetAttributeBool("ZBlock", true);
			#endregion

            #region New to Version 2.0
                // foreach over an XmlElement casts every child node to XmlElement, so the children
                // here must all be elements. A child whose name matches no case is skipped, and a
                // repeated builder element is loaded into the same builder again, once per
                // occurrence.
                foreach(XmlElement nodeSubElement in nodeCalBlock) {
                    switch(nodeSubElement.Name) {
                        #region Feature Builder Data
                        // Each case passes the child to one builder field that already exists. The
                        // builder objects are reused, not created here, so any data the child does
                        // not set keeps the builder's current value.
                        case "CenterNotchBuilder":
                            _centerNotchBuilder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "CapNotch05Builder":
                            _capNotch05Builder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "CapNotch10Builder":
                            _capNotch10Builder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "CapNotchHazBuilder":
                            _capNotchHAZBuilder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "RootNotch05Builder":
                            _rootNotch05Builder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "RootNotch10Builder":
                            _rootNotch10Builder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "RootNotch15Builder":
                            _rootNotch15Builder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "RootNotchHazBuilder":
                            _rootNotchHAZBuilder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "FillsBuilder":
                            _fillsBuilder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "VolumetricsBuilder":
                            _volumetricsBuilder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "VolumetricRootsBuilder":
                            _volumetricRootsBuilder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "HotPassBuilder":
                            _hotPassBuilder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "RootFillsBuilder":
                            _rootFillsBuilder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "WTStripBuilder":
                            _wtStripBuilder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "TOFDODBuilder":
                            _TOFDODBuilder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "TOFDOD2Builder":
                            _TOFDOD2Builder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "TOFDIDBuilder":
                            _TOFDIDBuilder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "TransODBuilder":
                            _transODBuilder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "TransIDBuilder":
                            _transIDBuilder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "SDHODBuilder":
                            _sdhODBuilder.XMLNodeLoad(nodeSubElement);
                            break;
                        case "SDHIDBuilder":
                            _sdhIDBuilder.XMLNodeLoad(nodeSubElement);
                            break;
                        #endregion
                    }
                }
				
				// Every visibility flag and dimension flag in this group defaults to true, so an
				// older file shows everything.
				_notchesVisible = nodeCalBlock.GetAttributeBool("NotchesVisible", true);
				_notchesDimsVisible = nodeCalBlock.GetAttributeBool("NotchesDimsVisible", true);
                _fillsVisible = nodeCalBlock.GetAttributeBool("FillsVisible", true);
				_fillsDimsVisible = nodeCalBlock.GetAttributeBool("FillsDimsVisible", true);
				_volumetricsVisible = nodeCalBlock.GetAttributeBool("VolumetricsVisible", true);
				_volumetricsDimsVisible = nodeCalBlock.GetAttributeBool("VolumetricsDimsVisible", true);
				_TOFDVisible = nodeCalBlock.GetAttributeBool("TOFDVisible", true);
				_TOFDDimsVisible = nodeCalBlock.GetAttributeBool("TOFDDimsVisible", true);
				_transverseVisible = nodeCalBlock.GetAttributeBool("TransverseVisible", true);
				_transverseDimsVisible = nodeCalBlock.GetAttributeBool("TransverseDimsVisible", true);
				_miscVisible = nodeCalBlock.GetAttributeBool("MiscVisible", true);
				_miscDimsVisible = nodeCalBlock.GetAttributeBool("MiscDimsVisible", true);
                _slotVisible = nodeCalBlock.GetAttributeBool("SlotVisible", true);
				_slotDimsVisible = nodeCalBlock.GetAttributeBool("SlotDimsVisible", true);
				// This value is read before the target position block further down, which loads
				// manual positions only when it is false.
				_autoPositioning = nodeCalBlock.GetAttributeBool("AutoPositioning", true);
				// Symmetrical and OverlapFills default to false while OverlapNotches defaults to
				// true. Both thresholds default to 5.0 when absent.
				_symmetrical = nodeCalBlock.GetAttributeBool("Symmetrical", false);
                _overlapNotches = nodeCalBlock.GetAttributeBool("OverlapNotches", true);
                _overlapFills = nodeCalBlock.GetAttributeBool("OverlapFills", false);
                _overlapFillsThreshold = nodeCalBlock.GetAttributeDouble("OverlapFillsThreshold", 5.0);
                _overlapVolumetrics = nodeCalBlock.GetAttributeBool("OverlapVolumetrics", false);
                _overlapVolumetricsThreshold = nodeCalBlock.GetAttributeDouble("OverlapVolumetricsThreshold", 5.0);
            #endregion
            #region New to Version 3.0
				// The older DimensionFromCenter flag maps true to Center and false to US. A
				// PositionFrom attribute read next overrides it. If neither attribute exists,
				// _positionFrom keeps the value it had before this load.
				if (nodeCalBlock.AttributeExists("DimensionFromCenter")) {
                    var bDimensionFromCenter = nodeCalBlock.GetAttributeBool("DimensionFromCenter", true);
                    _positionFrom = bDimensionFromCenter ? PositionFrom.Center : PositionFrom.US;
                }
                if (nodeCalBlock.AttributeExists("PositionFrom"))
                {
                    // Only the exact strings US, DS and Center are matched, case sensitively. Any
                    // other value leaves _positionFrom as the DimensionFromCenter step or the
                    // earlier state set it.
                    var positionfrom = nodeCalBlock.GetAttribute("PositionFrom");
                    if (positionfrom == "US") _positionFrom = PositionFrom.US;
                    else if (positionfrom == "DS") _positionFrom = PositionFrom.DS;
                    else if (positionfrom == "Center") _positionFrom = PositionFrom.Center;
                }

				// Both maps are recreated on every load, so with auto positioning on they end up
				// empty and positions from an earlier file are dropped.
				_usTargetPositions = new Dictionary<string, double>();
				_dsTargetPositions = new Dictionary<string, double>();
				if (!_autoPositioning) {
                    XmlNode nodeUSTargetPositions = nodeCalBlock.SelectSingleNode("USTargetPositions");
					if (nodeUSTargetPositions != null) {
                        // Entries are keyed by the Name attribute through the indexer, so a
                        // repeated name keeps the last Position seen. For example, two
                        // TargetPosition elements named A with Position 10 then 12 leave A = 12. A
                        // missing Position reads as 0.
                        foreach(XmlElement nodeTargetPosition in nodeUSTargetPositions.SelectNodes("TargetPosition"))
                            _usTargetPositions[nodeTargetPosition.GetAttribute("Name")] = nodeTargetPosition.GetAttributeDouble("Position", 0);
					}

                    // Handled in the same way as the US list, but filled into its own map, so the
                    // same name may hold different upstream and downstream positions.
                    XmlNode nodeDSTargetPositions = nodeCalBlock.SelectSingleNode("DSTargetPositions");
                    if (nodeDSTargetPositions != null)
                    {
                        foreach (XmlElement nodeTargetPosition in nodeDSTargetPositions.SelectNodes("TargetPosition"))
                            _dsTargetPositions[nodeTargetPosition.GetAttribute("Name")] = nodeTargetPosition.GetAttributeDouble("Position", 0);
                    }
                }

                // ShowWeld and the OD position dims default to on. The HAZ display, ID position
                // dims, notch edge dims, wing or stream separation and the view options default to
                // off.
                _showWeld = nodeCalBlock.GetAttributeBool("ShowWeld", true);
                _showHAZ = nodeCalBlock.GetAttributeBool("ShowHAZ", false);
				_showUSODPositionDims = nodeCalBlock.GetAttributeBool("ShowUSODPositionDims", true);
				_showUSIDPositionDims = nodeCalBlock.GetAttributeBool("ShowUSIDPositionDims", false);
				_showDSODPositionDims = nodeCalBlock.GetAttributeBool("ShowDSODPositionDims", true);
				_showDSIDPositionDims = nodeCalBlock.GetAttributeBool("ShowDSIDPositionDims", false);
                _showNotchEdgeDims = nodeCalBlock.GetAttributeBool("ShowNotchEdgeDims", false);
                _separateWings = nodeCalBlock.GetAttributeBool("SeparateWings", false);
                _separateStreams = nodeCalBlock.GetAttributeBool("SeparateStreams", false);
				_showOnMainSurface = nodeCalBlock.GetAttributeBool("ShowOnMainSurface", false);
				_horizontalTopView = nodeCalBlock.GetAttributeBool("HorizontalTopView", false);

				// The stream labels fall back to the words Upstream and Downstream when the
				// attributes are absent.
				_upstreamLabel = nodeCalBlock.GetAttributeString("UpstreamLabel", "Upstream");
				_downstreamLabel = nodeCalBlock.GetAttributeString("DownstreamLabel", "Downstream");

				// The spacing table is keyed first by the type spacing from and then by the type
				// spacing to, and the attribute name joins the two short names. For example
				// SpacingWingNotch fills [WingEdge][Notch], while SpacingNotchWing fills
				// [Notch][WingEdge] as a separate value. Seven types by seven gives 49 entries,
				// each defaulting to 0. Writing goes through the outer indexer, so each outer
				// entry must already exist before this runs.
				_positionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.Notch] = nodeCalBlock.GetAttributeDouble("SpacingEdgeNotch", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.FlatBottomHole] = nodeCalBlock.GetAttributeDouble("SpacingEdgeFBH", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.Center] = nodeCalBlock.GetAttributeDouble("SpacingEdgeCenter", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.Transverse] = nodeCalBlock.GetAttributeDouble("SpacingEdgeTrans", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.WTStrip] = nodeCalBlock.GetAttributeDouble("SpacingEdgeWT", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.WingEdge] = nodeCalBlock.GetAttributeDouble("SpacingEdgeWing", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.Edge] = nodeCalBlock.GetAttributeDouble("SpacingEdgeEdge", 0);

				_positionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.Notch] = nodeCalBlock.GetAttributeDouble("SpacingWingNotch", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.FlatBottomHole] = nodeCalBlock.GetAttributeDouble("SpacingWingFBH", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.Center] = nodeCalBlock.GetAttributeDouble("SpacingWingCenter", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.Transverse] = nodeCalBlock.GetAttributeDouble("SpacingWingTrans", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.WTStrip] = nodeCalBlock.GetAttributeDouble("SpacingWingWT", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.WingEdge] = nodeCalBlock.GetAttributeDouble("SpacingWingWing", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.Edge] = nodeCalBlock.GetAttributeDouble("SpacingWingEdge", 0);

				_positionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.Notch] = nodeCalBlock.GetAttributeDouble("SpacingWTNotch", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.FlatBottomHole] = nodeCalBlock.GetAttributeDouble("SpacingWTFBH", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.Center] = nodeCalBlock.GetAttributeDouble("SpacingWTCenter", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.Transverse] = nodeCalBlock.GetAttributeDouble("SpacingWTTrans", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.WTStrip] = nodeCalBlock.GetAttributeDouble("SpacingWTWT", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.WingEdge] = nodeCalBlock.GetAttributeDouble("SpacingWTWing", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.Edge] = nodeCalBlock.GetAttributeDouble("SpacingWTEdge", 0);

				_positionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.Notch] = nodeCalBlock.GetAttributeDouble("SpacingTransNotch", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.FlatBottomHole] = nodeCalBlock.GetAttributeDouble("SpacingTransFBH", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.Center] = nodeCalBlock.GetAttributeDouble("SpacingTransCenter", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.Transverse] = nodeCalBlock.GetAttributeDouble("SpacingTransTrans", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.WTStrip] = nodeCalBlock.GetAttributeDouble("SpacingTransWT", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.WingEdge] = nodeCalBlock.GetAttributeDouble("SpacingTransWing", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.Edge] = nodeCalBlock.GetAttributeDouble("SpacingTransEdge", 0);

				_positionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.Notch] = nodeCalBlock.GetAttributeDouble("SpacingCenterNotch", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.FlatBottomHole] = nodeCalBlock.GetAttributeDouble("SpacingCenterFBH", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.Center] = nodeCalBlock.GetAttributeDouble("SpacingCenterCenter", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.Transverse] = nodeCalBlock.GetAttributeDouble("SpacingCenterTrans", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.WTStrip] = nodeCalBlock.GetAttributeDouble("SpacingCenterWT", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.WingEdge] = nodeCalBlock.GetAttributeDouble("SpacingCenterWing", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.Edge] = nodeCalBlock.GetAttributeDouble("SpacingCenterEdge", 0);

				_positionOffsets[CalBlockSimpleTargetTypes.FlatBottomHole][CalBlockSimpleTargetTypes.Notch] = nodeCalBlock.GetAttributeDouble("SpacingFBHNotch", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.FlatBottomHole][CalBlockSimpleTargetTypes.FlatBottomHole] = nodeCalBlock.GetAttributeDouble("SpacingFBHFBH", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.FlatBottomHole][CalBlockSimpleTargetTypes.Center] = nodeCalBlock.GetAttributeDouble("SpacingFBHCenter", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.FlatBottomHole][CalBlockSimpleTargetTypes.Transverse] = nodeCalBlock.GetAttributeDouble("SpacingFBHTrans", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.FlatBottomHole][CalBlockSimpleTargetTypes.WTStrip] = nodeCalBlock.GetAttributeDouble("SpacingFBHWT", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.FlatBottomHole][CalBlockSimpleTargetTypes.WingEdge] = nodeCalBlock.GetAttributeDouble("SpacingFBHWing", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.FlatBottomHole][CalBlockSimpleTargetTypes.Edge] = nodeCalBlock.GetAttributeDouble("SpacingFBHEdge", 0);

				_positionOffsets[CalBlockSimpleTargetTypes.Notch][CalBlockSimpleTargetTypes.Notch] = nodeCalBlock.GetAttributeDouble("SpacingNotchNotch", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Notch][CalBlockSimpleTargetTypes.FlatBottomHole] = nodeCalBlock.GetAttributeDouble("SpacingNotchFBH", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Notch][CalBlockSimpleTargetTypes.Center] = nodeCalBlock.GetAttributeDouble("SpacingNotchCenter", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Notch][CalBlockSimpleTargetTypes.Transverse] = nodeCalBlock.GetAttributeDouble("SpacingNotchTrans", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Notch][CalBlockSimpleTargetTypes.WTStrip] = nodeCalBlock.GetAttributeDouble("SpacingNotchWT", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Notch][CalBlockSimpleTargetTypes.WingEdge] = nodeCalBlock.GetAttributeDouble("SpacingNotchWing", 0);
				_positionOffsets[CalBlockSimpleTargetTypes.Notch][CalBlockSimpleTargetTypes.Edge] = nodeCalBlock.GetAttributeDouble("SpacingNotchEdge", 0);
            #endregion
            #region New to Version 4.0
                // The bracket is off by default. Its length defaults to 30.0, its offsets to 0.0
                // and its hole diameter to 15.0.
                _bracketEnabled = nodeCalBlock.GetAttributeBool("BracketEnabled", false);
				_bracketLength = nodeCalBlock.GetAttributeDouble("BracketLength", 30.0);
				_bracketOffsetTop = nodeCalBlock.GetAttributeDouble("BracketOffsetTop", 0.0);
				_bracketOffsetBottom = nodeCalBlock.GetAttributeDouble("BracketOffsetBottom", 0.0);
				_bracketHoleDiameter = nodeCalBlock.GetAttributeDouble("BracketHoleDiameter", 15.0);

				// All eight inner and outer X and Y bracket dimensions default to 15.0 when the
				// attribute is missing.
				_bracketWInnerInnerX = nodeCalBlock.GetAttributeDouble("BracketWInnerInnerX", 15.0);
				_bracketWInnerInnerY = nodeCalBlock.GetAttributeDouble("BracketWInnerInnerY", 15.0);
				_bracketWInnerOuterX = nodeCalBlock.GetAttributeDouble("BracketWInnerOuterX", 15.0);
				_bracketWInnerOuterY = nodeCalBlock.GetAttributeDouble("BracketWInnerOuterY", 15.0);
				_bracketWOuterInnerX = nodeCalBlock.GetAttributeDouble("BracketWOuterInnerX", 15.0);
				_bracketWOuterInnerY = nodeCalBlock.GetAttributeDouble("BracketWOuterInnerY", 15.0);
				_bracketWOuterOuterX = nodeCalBlock.GetAttributeDouble("BracketWOuterOuterX", 15.0);
				_bracketWOuterOuterY = nodeCalBlock.GetAttributeDouble("BracketWOuterOuterY", 15.0);
                
                // The fields are named _showReport... but the attributes are ShowZones and
                // ShowColors, so any rename must keep those attribute names.
                _showReportZones = nodeCalBlock.GetAttributeBool("ShowZones", true);
                _showReportColors = nodeCalBlock.GetAttributeBool("ShowColors", true);
                // GetDefaultFrameTemplateFile is evaluated as an argument before the read, so it
                // runs on every load even when the attribute is present.
                _reportFrameTemplate = nodeCalBlock.GetAttributeString("ReportFrameTemplate", GetDefaultFrameTemplateFile());

                // With no Details child, the twelve fixed keys are taken from root attributes of
                // the same names. XmlElement.GetAttribute returns an empty string for an absent
                // attribute, so all twelve keys are always present in this case.
                _details = new Dictionary<string, string>();
                var nodeDetails = nodeCalBlock.SelectSingleNode("Details");
                if (nodeDetails == null)
                {
                    _details["Title"] = nodeCalBlock.GetAttribute("Title");
                    _details["Author"] = nodeCalBlock.GetAttribute("Author");
                    _details["Date"] = nodeCalBlock.GetAttribute("Date");
                    _details["Status"] = nodeCalBlock.GetAttribute("Status");
                    _details["Material"] = nodeCalBlock.GetAttribute("Material");
                    _details["RevNo"] = nodeCalBlock.GetAttribute("RevNo");
                    _details["RevDate"] = nodeCalBlock.GetAttribute("RevDate");
                    _details["RevIntl"] = nodeCalBlock.GetAttribute("RevIntl");
                    _details["FileName"] = nodeCalBlock.GetAttribute("FileName");
                    _details["Scale"] = nodeCalBlock.GetAttribute("Scale");
                    _details["PartNo"] = nodeCalBlock.GetAttribute("PartNo");
                    _details["Assembly"] = nodeCalBlock.GetAttribute("Assembly");
                }
                else
                {
                    // With a Details child, its attributes are copied one to one. This means the
                    // keys are whatever attribute names the file holds: there may be more or fewer
                    // than twelve, and the root-level ones are ignored.
                    foreach (XmlAttribute attr in nodeDetails.Attributes)
                        _details[attr.Name] = attr.Value;
                }

                // An absent disclaimer yields an empty string, not null.
                _reportDisclaimer = nodeCalBlock.GetAttributeString("ReportDisclaimer", "");

                _revisionHistories = new List<RevisionHistory>();
                var nodeRevisionHistories = nodeCalBlock.SelectSingleNode("RevisionHistories");
                if (nodeRevisionHistories != null)
                {
                    // Every child node of RevisionHistories becomes one entry in document order,
                    // whatever its name. An entry lacking Description, Author or Date gets an
                    // empty string for that field.
                    foreach(XmlNode nodeRevisionHistory in nodeRevisionHistories.ChildNodes)
                    {
                        _revisionHistories.Add(new RevisionHistory(nodeRevisionHistory.GetAttributeString("Description", ""), nodeRevisionHistory.GetAttributeString("Author", ""), nodeRevisionHistory.GetAttributeString("Date", "")));
                    }
                }
				// This runs after the sizes, spacings and details above are loaded. The zone
				// target lists below are still the ones from before this load when it runs.
				BuildEdges();
			#endregion
            #region New to Version 5.0
                // The manual list is replaced, then filled from ManualZoneTargets, or from
                // ManualAutoTargets when the first element is absent. If both elements are
                // present, only ManualZoneTargets is read.
                _manualZoneTargets = new List<ZoneTarget>();
                var nodeManualZoneTargets = nodeCalBlock.SelectSingleNode("ManualZoneTargets");
                if (nodeManualZoneTargets == null) nodeManualZoneTargets = nodeCalBlock.SelectSingleNode("ManualAutoTargets");
                if (nodeManualZoneTargets != null)
                {
                    // The ZoneTarget children are added first and the AutoTarget children after,
                    // so mixed children are not kept in document order. For example, an
                    // AutoTarget, then a ZoneTarget, then an AutoTarget give the list ZoneTarget,
                    // AutoTarget, AutoTarget. Both kinds are parsed by ZoneTarget.XMLLoad.
                    var nodeZoneTargets = nodeManualZoneTargets.SelectNodes("ZoneTarget");
                    foreach (XmlElement nodeZoneTarget in nodeZoneTargets) _manualZoneTargets.Add(ZoneTarget.XMLLoad(nodeZoneTarget));
                    var nodeAutoTargets = nodeManualZoneTargets.SelectNodes("AutoTarget");
                    foreach (XmlElement nodeAutoTarget in nodeAutoTargets) _manualZoneTargets.Add(ZoneTarget.XMLLoad(nodeAutoTarget));
                }

                // The auto list is replaced too, so a file loaded into a block that holds targets
                // does not add its targets to them.
                _autoZoneTargets = new List<ZoneTarget>();
                // Only ZoneTarget children are read here, and a missing AutoZoneTargets element
                // leaves the list empty.
                var nodeAutoZoneTargets = nodeCalBlock.SelectSingleNode("AutoZoneTargets");
                if (nodeAutoZoneTargets != null)
                {
                    var nodeZoneTargets = nodeAutoZoneTargets.SelectNodes("ZoneTarget");
                    foreach (XmlElement nodeZoneTarget in nodeZoneTargets) _autoZoneTargets.Add(ZoneTarget.XMLLoad(nodeZoneTarget));
                }
            #endregion
        }

        /// <summary>
        /// XmlDocument.Load throws on an unreadable file or malformed XML before any field is
        /// touched. In that case the block is left exactly as it was.
        /// </summary>
        public void XMLFileLoad(string FileSpec) {
			XmlDocument doc = new XmlDocument();
			doc.Load(FileSpec);

            // The element found here is passed straight to XMLNodeLoad with no check of its own,
            // so XMLNodeLoad receives whatever FindNode returns.
            var nodeCalBlock = sytarexXML.FindNode(doc, "ZonalCalBlock", false);
			XMLNodeLoad(nodeCalBlock);
		}

		/// <summary>
		/// Builds a new document whose only root is the element from BuildXMLNode, created with
		/// this document as its owner. It then writes it to FileSpec, replacing any existing file
		/// there.
		/// </summary>
		public void XMLFileSave(string FileSpec) {
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(BuildXMLNode(doc));
			doc.Save(FileSpec);
		}
	}
}
