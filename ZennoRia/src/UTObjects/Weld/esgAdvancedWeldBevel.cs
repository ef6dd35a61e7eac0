/*
 * Builds a welded joint's cross-section and its inspection zones from a stack of bevel regions, or
 * from a single K-fill or offset-fill description. BuildWeldBevel walks the left half of the
 * profile from the piece bottom to the top surface: root fills, root, hot pass, fills, then upper
 * fill, each step starting from the last point added. It then mirrors that half to the right side
 * and records a list of region faces. BuildWeldZones reads those faces and the stored top points
 * of each stage, so it must run after BuildWeldBevel on the same piece. It then splits the faces
 * into WeldZone objects, either by region type or by fixed counts. The rest of the class builds
 * cap lines and arcs, drawing bounds and layers, HTML report tables, and XML save and load for all
 * settings, regions and zones.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using SYTAREX.Services;
using SYTAREX.UI.Services;
using MiraRa;
using ZennoRia.Controls;
using ZennoRia.UTObjects;
using ZennoRia.UTObjects.Weld;
using ZennoRia.UTObjects.Weld.Regions;

namespace ZennoRia.UTObjects.Weld
{
    /// <summary>
    /// A weld bevel whose outline is generated from region objects rather than edited point by
    /// point. The region fields, the generation temporaries and the zone settings below are all
    /// read by the build and zone methods, so changing one kind of region or setting takes effect
    /// only on the next BuildWeldBevel call.
    /// </summary>
    public class esgAdvancedWeldBevel : esgWeldBevel
    {
        /// <summary>
        /// Upper fill is the topmost region of a stacked bevel; its face is extended until it meets
        /// the top surface at Y = 0.
        /// </summary>
        private WeldBevelRegionUpperFill _upperFill;
        private WeldBevelRegionHotPass _hotPass;
        /// <summary>
        /// Root rises straight up; its GapWidth also sets where the left profile starts
        /// horizontally, at minus half the gap.
        /// </summary>
        private WeldBevelRegionRoot _root;
        /// <summary>
        /// A K-fill or offset fill replaces the whole stacked layout: when either is set,
        /// HasRegions is false and the stacked fields are not used for geometry.
        /// </summary>
        private WeldBevelRegionKFill _kFill;
        private WeldBevelRegionOffsetFill _offsetFill;
        /// <summary>
        /// Both caps are created by the default constructor. A null cap means the bevel has no cap
        /// on that side, which the cap builders and reports check through HasTopCap and
        /// HasBottomCap.
        /// </summary>
        private WeldBevelRegionCap _topCap, _bottomCap;
        /// <summary>
        /// Fills are stored top to bottom. AddFills walks this list from the end, so the last
        /// element sits directly on the hot pass and the first sits just under the upper fill.
        /// </summary>
        private List<WeldBevelRegionFill> _fills = new List<WeldBevelRegionFill>();
        /// <summary>
        /// Root fills are also stored top to bottom. AddRootFills starts at the piece bottom with
        /// the last element, so element 0 ends directly under the root.
        /// </summary>
        private List<WeldBevelRegionRootFill> _rootFills = new List<WeldBevelRegionRootFill>();

        // Generation temporary variables

        private esgPoint _pointPieceBottom;
        /// <summary>
        /// Top of the root-fill stack after the horizontal shift. When there are no root fills it
        /// is the piece-bottom point itself.
        /// </summary>
        private esgPoint _pointRootFillTop;
        /// <summary>
        /// Top of the root, read by BuildWeldZones for the volumetric split and the count-mode hot
        /// pass. If there is no root, it equals the previous stage's top.
        /// </summary>
        private esgPoint _pointRootTop;
        /// <summary>
        /// Top of the hot pass. Zone generation uses its Y to divide hot-pass and fill volumetrics,
        /// and uses it as the start point for count-mode fill zones.
        /// </summary>
        private esgPoint _pointHotPassTop;
        /// <summary>
        /// Top of the fill stack; it equals the hot-pass top when there are no fills.
        /// </summary>
        private esgPoint _pointFillTop;
        /// <summary>
        /// Top of the upper fill, on the Y = 0 surface. Count-mode zone generation measures the cap
        /// zone down from here.
        /// </summary>
        private esgPoint _pointUpperFillTop;
        /// <summary>
        /// Set true only for stacked-region bevels. K-fill and offset-fill builds set it false so
        /// that volumetric zones are skipped.
        /// </summary>
        private bool _buildVolumetrics;
        /// <summary>
        /// Faces collected during a build, in the order the regions are visited from the bottom up.
        /// Each one carries a name prefix, a maximum zone length and a zone type. The list is
        /// cleared at the start of each build.
        /// </summary>
        private List<WeldFace> _regionFaces = new List<WeldFace>();

        /// <summary>
        /// Points tagged as left or right by AddWeldPoint. They parallel the shared Points list but
        /// are kept per side.
        /// </summary>
        private List<esgPoint> _leftPoints = new List<esgPoint>();
        private List<esgPoint> _rightPoints = new List<esgPoint>();

        // Saved Zonal Preferences

        private bool _ufOverlap;
        /// <summary>
        /// Zone-generation switches. They are read only by the Add* face builders and by
        /// BuildWeldZones, and they are saved as XML attributes.
        /// </summary>
        private bool _rootOverlap;
        /// <summary>
        /// When true, the volumetric zones start at the piece bottom instead of at the root top.
        /// </summary>
        private bool _vrOverlap;
        /// <summary>
        /// When true, each volumetric zone's target X is moved onto the region face found at the
        /// zone's height.
        /// </summary>
        private bool _vrWeldBevelSnap;
        /// <summary>
        /// When true, the volumetrics are split at the hot-pass top into separate "V" and "VHP"
        /// groups.
        /// </summary>
        private bool _vrSeperateFillAndHP;
        /// <summary>
        /// Adds one extra "CNF" fill zone near the upper-fill notch during region-type generation.
        /// </summary>
        private bool _capNotchFillEnabled;

        // Saved Volumetric Zone Settings
        private bool _showZones = true;
        /// <summary>
        /// When true, BuildWeldBevel regenerates the zones at the end of every build.
        /// </summary>
        private bool _autoGenerate = true;
        /// <summary>
        /// Current zones. Zones flagged Manual survive regeneration; all others are rebuilt each
        /// time.
        /// </summary>
        private List<WeldZone> _zones = new List<WeldZone>();
        /// <summary>
        /// 1 generates zones by region type and 2 by fixed counts. Any other value keeps only the
        /// manual zones, in reversed order.
        /// </summary>
        private int _zoneGenerationMode = 1;

        /// <summary>
        /// Longest zone allowed along each kind of face. A face longer than its limit is split into
        /// equal zones no longer than the limit.
        /// </summary>
        private double _ufZoneMaxLength = 1.2;
        private double _fillZoneMaxLength = 3.5;
        private double _hotPassZoneMaxLength = 3.5;
        private double _rootZoneMaxLength = 1.2;
        private double _volumetricZoneMaxHeight = 8;

        /// <summary>
        /// Distance from the end of the upper-fill notch back down the face, used to place the
        /// cap-notch-fill target.
        /// </summary>
        private double _capNotchFillOffset = 2.0;

        /// <summary>
        /// Count-mode settings: the numbers of fill and volumetric zones, the hot-pass shift and
        /// the arc angle, and the depths kept clear at the top, the bottom, the cap and the root.
        /// </summary>
        private int _numFillZones = 5;
        private int _numVolZones = 5;
        private double _hotPassOverlap = 0.0;
        private double _hotPassAngle = 50.0;
        private double _topVolDepth = 3;
        private double _bottomVolDepth = 3;
        private double _capZoneDepth = 2;
        private double _rootZoneDepth = 2;

        /// <summary>
        /// ShowZones is set through its setter; false is always accepted there. Both caps are
        /// created here, so every chained constructor starts with top and bottom caps unless it
        /// replaces them.
        /// </summary>
        public esgAdvancedWeldBevel() {
            ShowZones = false;
            _Category = GeometryCategories.WeldBevel;
            _topCap = new WeldBevelRegionCap(WeldBevelRegionCap.CapTypes.Top);
            _bottomCap = new WeldBevelRegionCap(WeldBevelRegionCap.CapTypes.Bottom);
        }

        /// <summary>
        /// Any region may be passed as null. Each Add* step skips a null region and returns the
        /// previous top point.
        /// </summary>
        public esgAdvancedWeldBevel(WeldBevelRegionUpperFill upperFill, WeldBevelRegionHotPass hotPass, WeldBevelRegionRoot root) : this()
        {
            this._upperFill = upperFill;
            this._hotPass = hotPass;
            this._root = root;
        }
        /// <summary>
        /// The lists are stored as given. Because List is a reference type, later changes by the
        /// caller to the same list objects show up in this bevel.
        /// </summary>
        public esgAdvancedWeldBevel(WeldBevelRegionUpperFill upperFill, WeldBevelRegionHotPass hotPass, WeldBevelRegionRoot root, List<WeldBevelRegionFill> fills, List<WeldBevelRegionRootFill> rootFills) : this(upperFill, hotPass, root)
        {
            this._fills = fills;
            this._rootFills = rootFills;
        }
        /// <summary>
        /// Replacing the default caps here lets a caller pass null to build a bevel without one or
        /// both caps.
        /// </summary>
        public esgAdvancedWeldBevel(WeldBevelRegionUpperFill upperFill, WeldBevelRegionHotPass hotPass, WeldBevelRegionRoot root, List<WeldBevelRegionFill> fills, List<WeldBevelRegionRootFill> rootFills, WeldBevelRegionCap topCap, WeldBevelRegionCap bottomCap) : this(upperFill, hotPass, root, fills, rootFills)
        {
            this._topCap = topCap;
            this._bottomCap = bottomCap;
        }
        /// <summary>
        /// A K-fill bevel leaves every stacked region null, so HasRegions is false and
        /// BuildWeldBevel takes the K-fill path.
        /// </summary>
        public esgAdvancedWeldBevel(WeldBevelRegionKFill kFill) : this()
        {
            this._kFill = kFill;
        }
        public esgAdvancedWeldBevel(WeldBevelRegionKFill kFill, WeldBevelRegionCap topCap, WeldBevelRegionCap bottomCap) : this(kFill)
        {
            this._topCap = topCap;
            this._bottomCap = bottomCap;
        }
        /// <summary>
        /// An offset-fill bevel likewise leaves the stacked regions null and is built by
        /// AddOffsetFill.
        /// </summary>
        public esgAdvancedWeldBevel(WeldBevelRegionOffsetFill offsetFill) : this()
        {
            this._offsetFill = offsetFill;
        }
        public esgAdvancedWeldBevel(WeldBevelRegionOffsetFill offsetFill, WeldBevelRegionCap topCap, WeldBevelRegionCap bottomCap) : this(offsetFill)
        {
            this._topCap = topCap;
            this._bottomCap = bottomCap;
        }

        #region Factory Geometries

        /// <summary>
        /// Preset geometries follow. Each one builds a bevel, adds any extra fills, and may
        /// override the zone limits or cap sizes on the new instance. This preset has no hot pass,
        /// so the root fill sits at the bottom and the root leads straight to the upper fill.
        /// </summary>
        public static esgAdvancedWeldBevel HourGlass1()
        {
            esgAdvancedWeldBevel bevel = new esgAdvancedWeldBevel(new WeldBevelRegionUpperFill(37f), null, new WeldBevelRegionRoot(6.6f, 10));
            bevel.AddRootFill(new WeldBevelRegionRootFill(37f, 6.7f));
            return bevel;
        }
        public static esgAdvancedWeldBevel HourGlass2()
        {
            // With no root, the gap width is 0. The root fill therefore starts on the centre line
            // at the piece bottom and the upper fill continues straight from its top.
            esgAdvancedWeldBevel bevel = new esgAdvancedWeldBevel(new WeldBevelRegionUpperFill(45f), null, null);
            bevel.AddRootFill(new WeldBevelRegionRootFill(45f, 10));
            return bevel;
        }
        public static esgAdvancedWeldBevel Flair1()
        {
            // Only a root and an upper fill, so the profile is a vertical root step followed by
            // one slanted face to the surface.
            esgAdvancedWeldBevel bevel = new esgAdvancedWeldBevel(new WeldBevelRegionUpperFill(30f), null, new WeldBevelRegionRoot(10, 10));
            return bevel;
        }
        public static esgAdvancedWeldBevel Flair2()
        {
            // An upper-fill angle of 0 makes its direction 90 degrees, so the upper face rises
            // vertically above the root.
            esgAdvancedWeldBevel bevel = new esgAdvancedWeldBevel(new WeldBevelRegionUpperFill(0f), null, new WeldBevelRegionRoot(5, 10));
            bevel.AddRootFill(new WeldBevelRegionRootFill(30, 10));
            return bevel;
        }
        public static esgAdvancedWeldBevel JTypeStandard()
        {
            // The caps already exist from the default constructor, so their Height and Overlap can
            // be set here without a null check. VrOverlap makes the volumetric zones start at the
            // piece bottom.
            esgAdvancedWeldBevel bevel = new esgAdvancedWeldBevel(new WeldBevelRegionUpperFill(5f), new WeldBevelRegionHotPassJType(2.4f), new WeldBevelRegionRoot(1.5f));
            bevel._ufZoneMaxLength = 2.0;
            bevel._fillZoneMaxLength = 3.5;
            bevel._hotPassZoneMaxLength = 3.5;
            bevel._rootZoneMaxLength = 2.0;
            bevel._volumetricZoneMaxHeight = 6.5;
            bevel._topCap.Height = 2f;
            bevel._topCap.Overlap = 3f;
            bevel._bottomCap.Height = 1f;
            bevel._bottomCap.Overlap = 2f;
            bevel._vrOverlap = true;
            return bevel;
        }
        public static esgAdvancedWeldBevel JTypeComplex()
        {
            // Fills are added top to bottom: the 5 degree fill ends up lowest, sitting on the hot
            // pass, and the 30 degree fill sits above it under the upper fill.
            esgAdvancedWeldBevel bevel = new esgAdvancedWeldBevel(new WeldBevelRegionUpperFill(5f), new WeldBevelRegionHotPassJType(3.2f), new WeldBevelRegionRoot(1.15f));
            bevel.AddFill(new WeldBevelRegionFill(30f, 2f));
            bevel.AddFill(new WeldBevelRegionFill(5f, 5f));

            bevel.AddRootFill(new WeldBevelRegionRootFill(45f, 2f));
            bevel._topCap.Overlap = 4f;
            bevel._bottomCap.Overlap = 4f;
            return bevel;
        }
        public static esgAdvancedWeldBevel VTypeStandard()
        {
            // A V-type hot pass is a straight slanted face, built the same way as a fill.
            esgAdvancedWeldBevel bevel = new esgAdvancedWeldBevel(new WeldBevelRegionUpperFill(30f), new WeldBevelRegionHotPassVType(30f, 2.12f), new WeldBevelRegionRoot(2f, 2f));
            bevel._ufZoneMaxLength = 1.2;
            bevel._fillZoneMaxLength = 2.5;
            bevel._hotPassZoneMaxLength = 3.5;
            bevel._rootZoneMaxLength = 2.2;
            bevel._volumetricZoneMaxHeight = 8.0;
            bevel._topCap.Overlap = 5f;
            bevel._bottomCap.Overlap = 5f;
            return bevel;
        }
        public static esgAdvancedWeldBevel VTypeComplex()
        {
            esgAdvancedWeldBevel bevel = new esgAdvancedWeldBevel(new WeldBevelRegionUpperFill(15f), new WeldBevelRegionHotPassVType(45f, 3f), new WeldBevelRegionRoot(3f, 3f));
            bevel.AddFill(new WeldBevelRegionFill(30f, 7f));
            bevel._topCap.Overlap = 5f;
            bevel._bottomCap.Overlap = 5f;
            return bevel;
        }
        public static esgAdvancedWeldBevel CrcTypeStandard()
        {
            // Localized display names replace the region defaults; the root below also gets "LCP"
            // as its zone-name prefix.
            WeldBevelRegionRootFill rootFill1 = new WeldBevelRegionRootFill(37.5f, 1.27f);
            rootFill1.Name = StaticLocalization.GetLocalizedString("Root");

            // A zero gap width means the root rises along the centre line from wherever the root
            // fills end.
            WeldBevelRegionRoot lcpRoot1 = new WeldBevelRegionRoot(1.27f, 0);
            lcpRoot1.Name = StaticLocalization.GetLocalizedString("LCP");
            lcpRoot1.Prefix = "LCP";

            esgAdvancedWeldBevel bevel = new esgAdvancedWeldBevel(new WeldBevelRegionUpperFill(5f), new WeldBevelRegionHotPassVType(45f, 3.3f), lcpRoot1);
            bevel.AddRootFill(rootFill1);
            bevel._ufZoneMaxLength = 1.2;
            bevel._fillZoneMaxLength = 2.5;
            bevel._hotPassZoneMaxLength = 3.5;
            bevel._rootZoneMaxLength = 2.2;
            bevel._volumetricZoneMaxHeight = 8;
            bevel._topCap.Overlap = 4f;
            bevel._bottomCap.Overlap = 4f;
            return bevel;
        }
        /// <summary>
        /// Two root fills are added; rootFill2 is added last, so it is the lowest one, starting at
        /// the piece bottom.
        /// </summary>
        public static esgAdvancedWeldBevel CrcTypeComplex() {
            WeldBevelRegionFill fill1 = new WeldBevelRegionFill(5f, 6f);
            WeldBevelRegionRoot lcpRoot1 = new WeldBevelRegionRoot(2f, 0);
            lcpRoot1.Name = StaticLocalization.GetLocalizedString("LCP");
            lcpRoot1.Prefix = "LCP";
            WeldBevelRegionRootFill rootFill1 = new WeldBevelRegionRootFill(45f, 2f);
            rootFill1.Name = StaticLocalization.GetLocalizedString("Root");
            WeldBevelRegionRootFill rootFill2 = new WeldBevelRegionRootFill(15f, 2f);
            rootFill2.Name = StaticLocalization.GetLocalizedString("Root");
            esgAdvancedWeldBevel bevel = new esgAdvancedWeldBevel(new WeldBevelRegionUpperFill(15f), new WeldBevelRegionHotPassVType(40f, 3f), lcpRoot1);
            bevel.AddFill(fill1);
            bevel.AddRootFill(rootFill1);
            bevel.AddRootFill(rootFill2);
            bevel._topCap.Overlap = 4f;
            bevel._bottomCap.Overlap = 4f;
            return bevel;
        }
        public static esgAdvancedWeldBevel KType1() {
            // ShowZones=false is set again explicitly. K-fill bevels skip volumetric zones but
            // still get face zones if auto-generation is on.
            esgAdvancedWeldBevel bevel = new esgAdvancedWeldBevel(new WeldBevelRegionKFill(60.0f,7.0f,60.0f,7.0f, false));
            bevel.ShowZones = false;
            return bevel;
        }
        public static esgAdvancedWeldBevel OffsetType1() {
            // Offset-fill bevels also set _buildVolumetrics false during the build.
            esgAdvancedWeldBevel bevel = new esgAdvancedWeldBevel(new WeldBevelRegionOffsetFill(45.0f,45.0f,7.0f, false));
            bevel.ShowZones = false;
            return bevel;
        }

        #endregion

        /// <summary>
        /// Plain accessors. Setting a region does not rebuild anything; the outline and zones
        /// change only on the next BuildWeldBevel.
        /// </summary>
        public WeldBevelRegionUpperFill UpperFill { get { return _upperFill; } set { _upperFill = value; } }
        public List<WeldBevelRegionFill> Fills { get { return _fills; } set { _fills = value; } }
        public WeldBevelRegionHotPass HotPass { get { return _hotPass; } set { _hotPass = value; } }
        public WeldBevelRegionRoot Root { get { return _root; } set { _root = value; } }
        public List<WeldBevelRegionRootFill> RootFills { get { return _rootFills; } set { _rootFills = value; } }
        public WeldBevelRegionKFill KFill { get { return _kFill; } set { _kFill = value; } }
        public WeldBevelRegionOffsetFill OffsetFill { get { return _offsetFill; } set { _offsetFill = value; } }

        public WeldBevelRegionCap TopCap { get { return _topCap; } set { _topCap = value; } }
        public WeldBevelRegionCap BottomCap { get { return _bottomCap; } set { _bottomCap = value; } }
        /// <summary>
        /// Cap presence is defined purely by non-null cap objects. Cap lines and report rows branch
        /// on these flags.
        /// </summary>
        public bool HasTopCap { get { return _topCap != null; } }
        public bool HasBottomCap { get { return _bottomCap != null; } }

        /// <summary>
        /// Stacked regions in the order root fills, root, hot pass, fills, upper fill. The K-fill
        /// and offset fill are never included, so for those bevels this holds only whatever stays
        /// in the default lists. AddWeldRegionBackgroundsToLayer draws one band per entry.
        /// </summary>
        public List<WeldBevelRegion> AllRegions
        {
            get
            {
                List<WeldBevelRegion> regions = new List<WeldBevelRegion>();
                regions.AddRange(RootFills);
                if (Root != null) regions.Add(Root);
                if (HotPass != null) regions.Add(HotPass);
                regions.AddRange(Fills);
                if (UpperFill != null) regions.Add(UpperFill);
                return regions;
            }
        }

        /// <summary>
        /// Left points always extend into negative X
        /// </summary>
        public List<WeldZone> LeftZones
        {
            // Left zones are kept as they are, and each Symmetric zone yields a new Left copy with
            // the same face and target. Right-only zones are skipped.
            get
            {
                List<WeldZone> weldZones = new List<WeldZone>();
                foreach (WeldZone zone in _zones)
                {
                    if (zone.Side == WeldZone.ZoneSides.Left) weldZones.Add(zone);
                    if (zone.Side == WeldZone.ZoneSides.Symmetric)
                    {
                        WeldZone newZone = new WeldZone(zone.Name, zone.Face, zone.Type, zone.Target, WeldZone.ZoneSides.Left, zone.Manual);
                        weldZones.Add(newZone);
                    }
                }
                return weldZones;
            }
        }
        /// <summary>
        /// Right points always extend into positive X
        /// </summary>
        public List<WeldZone> RightZones
        {
            // Each Symmetric zone is mirrored to the right: the target X is negated and a copy of
            // the face is flipped about the origin. For example, a target at (-3, -5) becomes (3,
            // -5). The stored symmetric zone is left unchanged.
            get
            {
                List<WeldZone> weldZones = new List<WeldZone>();
                foreach (WeldZone zone in _zones)
                {
                    if (zone.Side == WeldZone.ZoneSides.Right) weldZones.Add(zone);
                    if (zone.Side == WeldZone.ZoneSides.Symmetric) {
                        esgPoint target = new esgPoint(-zone.TargetX, zone.TargetY);
                        esgLine face = new esgLine(zone.Face.Start.X, zone.Face.Start.Y, zone.Face.End.X, zone.Face.End.Y);
                        face.FlipH(new esgPoint(0, 0));
                        WeldZone newZone = new WeldZone(zone.Name, face, zone.Type, target, WeldZone.ZoneSides.Right, zone.Manual);
                        weldZones.Add(newZone);
                    }
                }
                return weldZones;
            }
        }
        /// <summary>
        /// Side lists filled by AddWeldPoint during the last build. They are cleared at the start
        /// of each BuildWeldBevel.
        /// </summary>
        public List<esgPoint> LeftPoints { get { return _leftPoints; } }
        public List<esgPoint> RightPoints { get { return _rightPoints; } }

        // ZONAL PROPERTIES

        public List<WeldZone> Zones { get { return _zones; } set { _zones = value; } }
        /// <summary>
        /// Zone settings read by BuildWeldZones and by the Add* face builders. Changing them has no
        /// effect until zones are regenerated.
        /// </summary>
        public int ZoneGenerationMode { get { return _zoneGenerationMode; } set { _zoneGenerationMode = value; } }
        public double UfZoneMaxLength { get { return _ufZoneMaxLength; } set { _ufZoneMaxLength = value; } }
        public double FillZoneMaxLength { get { return _fillZoneMaxLength; } set { _fillZoneMaxLength = value; } }
        public double HotPassZoneMaxLength { get { return _hotPassZoneMaxLength; } set { _hotPassZoneMaxLength = value; } }
        public double RootZoneMaxLength { get { return _rootZoneMaxLength; } set { _rootZoneMaxLength = value; } }
        public double VolumetricZoneMaxHeight { get { return _volumetricZoneMaxHeight; } set { _volumetricZoneMaxHeight = value; } }

        public bool UfOverlap { get { return _ufOverlap; } set { _ufOverlap = value; } }
        public bool RootOverlap { get { return _rootOverlap; } set { _rootOverlap = value; } }
        public bool VrOverlap { get { return _vrOverlap; } set { _vrOverlap = value; } }
        public bool VrWeldBevelSnap { get { return _vrWeldBevelSnap; } set { _vrWeldBevelSnap = value; } }
        public bool VrSeperateFillAndHP { get { return _vrSeperateFillAndHP; } set { _vrSeperateFillAndHP = value; } }
        public bool CapNotchFillEnabled { get { return _capNotchFillEnabled; } set { _capNotchFillEnabled = value; } }
        public double CapNotchFillOffset { get { return _capNotchFillOffset; } set { _capNotchFillOffset = value; } }

        public int NumFillZones { get { return _numFillZones; } set { _numFillZones = value; } }
        public int NumVolZones { get { return _numVolZones; } set { _numVolZones = value; } }
        public double HotPassOverlap { get { return _hotPassOverlap; } set { _hotPassOverlap = value; } }
        public double TopVolDepth { get { return _topVolDepth; } set { _topVolDepth = value; } }
        public double BottomVolDepth { get { return _bottomVolDepth; } set { _bottomVolDepth = value; } }

        /// <summary>
        /// Turning zones on is ignored unless the zonal module flag is set; turning them off always
        /// works.
        /// </summary>
        public bool ShowZones
        {
            get
            {
                return _showZones;
            }
            set
            {
                // An early return leaves _showZones unchanged, so a request for true without the
                // module keeps whatever value was there.
                if (value == true && !Controller.MODULE_Zonal) return;
                _showZones = value;
            }
        }
        public bool AutoGenerate { get { return _autoGenerate; } set { _autoGenerate = value; } }

        /// <summary>
        /// Both flags are true exactly when neither the K-fill nor the offset fill is set.
        /// BuildWeldBevel uses HasRegions to choose the stacked build path.
        /// </summary>
        public bool IsSymmetric { get { return _kFill == null && _offsetFill == null; } }
        public bool HasRegions { get { return _kFill == null && _offsetFill == null; } }

        /// <summary>
        /// Total designed height of the weld regions. For a K-fill it is upper plus lower height;
        /// for an offset fill it is the fill height; otherwise it is the sum of every stacked
        /// region's height, with the upper fill not counted.
        /// </summary>
        public float MinHeight
        {
            get
            {
                float h = 0;
                if (_kFill != null)
                {
                    h += _kFill.LowerHeight;
                    h += _kFill.UpperHeight;
                    return h;
                }
                else if (_offsetFill != null)
                {
                    h += _offsetFill.FillHeight;
                    return h;
                }
                else
                {
                    if (_fills != null)
                    {
                        foreach (WeldBevelRegionFill region in _fills)
                        {
                            h += region.Height;
                        }
                    }
                    if (_hotPass != null)
                    {
                        if (_hotPass is WeldBevelRegionHotPassJType)
                        {
                            WeldBevelRegionHotPassJType hotPass = (WeldBevelRegionHotPassJType)_hotPass;
                            if (hotPass.AutoHeight)
                            {
                                // An auto-height J hot pass is as tall as the part of its arc
                                // below the fill angle. With radius 4 and a last fill angle of 30
                                // degrees the height is 4 - 4 × sin 30° = 2. This matches the
                                // point AddHotPass places on the arc.
                                float a = GetLastFillAngle();
                                h += hotPass.Radius - ((float)(hotPass.Radius * Math.Sin(esgMath.Radians(a))));
                            }
                            else h += hotPass.Height;
                        }
                        else if (_hotPass is WeldBevelRegionHotPassVType)
                        {
                            WeldBevelRegionHotPassVType hotPass = (WeldBevelRegionHotPassVType)_hotPass;
                            h += hotPass.Height;
                        }
                    }
                    // A null root or a null root-fill list adds nothing, so a bevel with only an
                    // upper fill has a MinHeight of 0.
                    if (_root != null) h += _root.Height;
                    if (_rootFills != null)
                    {
                        foreach (WeldBevelRegionRootFill region in _rootFills)
                        {
                            h += region.Height;
                        }
                    }
                    return h;
                }
            }
        }

        /// <summary>
        /// The list is created lazily if a setter left it null. A fill appended here becomes the
        /// lowest fill, directly above the hot pass.
        /// </summary>
        public void AddFill(WeldBevelRegionFill fill)
        {
            if (_fills == null) _fills = new List<WeldBevelRegionFill>();
            _fills.Add(fill);
        }
        /// <summary>
        /// An appended root fill becomes the lowest root fill, starting at the piece bottom.
        /// </summary>
        public void AddRootFill(WeldBevelRegionRootFill RootFill)
        {
            if (_rootFills == null) _rootFills = new List<WeldBevelRegionRootFill>();
            _rootFills.Add(RootFill);
        }
        /// <summary>
        /// Angle of the fill that sits directly on the hot pass, which is the last list element.
        /// Without fills it falls back to the upper-fill angle, and without that to 0. The J hot
        /// pass uses this angle to decide where its arc ends.
        /// </summary>
        private float GetLastFillAngle()
        {
            if (Fills != null && Fills.Count > 0)
            {
                WeldBevelRegionFill lastfill = Fills.Last();
                return lastfill.Angle;
            }
            else if (UpperFill != null) return UpperFill.Angle;
            else return 0.0f;
        }
        /// <summary>
        /// Resets the listed regions so that a K-fill or offset fill loaded from XML is not mixed
        /// with stacked regions read earlier in the same load. Caps are not touched.
        /// </summary>
        private void ClearRegions()
        {
            _upperFill = null;
            _hotPass = null;
            _root = null;
            _fills = new List<WeldBevelRegionFill>();
            _rootFills = new List<WeldBevelRegionRootFill>();
            _kFill = null;
        }

        /// <summary>
        /// Rebuilds the outline from scratch. The Add* steps must run in this order because each
        /// one starts from LastPoint and returns the new top that the next stage uses. The
        /// generation temporaries set here are read later by BuildWeldZones.
        /// </summary>
        public void BuildWeldBevel(SubjectPiece theSubjectPiece)
        {
            // All point and face lists are cleared first, so repeated builds do not stack old
            // geometry.
            _leftPoints.Clear();
            _rightPoints.Clear();
            Points.Clear();
            _regionFaces.Clear();

            if (HasRegions)
            {
                float rootGapWidth = 0;
                if (_root != null) rootGapWidth = _root.GapWidth;

                // Start of the left profile. For example, a gap of 2 and a thickness of 10 gives
                // (-1, -10).
                _pointPieceBottom = new esgPoint(-(rootGapWidth / 2), -theSubjectPiece.Thickness);

                _pointRootFillTop = AddRootFills(_pointPieceBottom);
                _pointRootTop = AddRoot();
                _pointHotPassTop = AddHotPass();
                _pointFillTop = AddFills();
                _pointUpperFillTop = AddUpperFill();

                // The left side was built bottom-up. Reversing it makes Points run from the
                // top-left surface down to the piece bottom, so that MirrorPoints can continue
                // across the bottom and back up the right side.
                Points.Reverse();
                _leftPoints.Reverse();

                // After mirroring, Points goes top-left, bottom-left, bottom-right, top-right, and
                // ClosePolygon joins the ends across the top.
                MirrorPoints();

                ClosePolygon();
                _buildVolumetrics = true;
            }
            else if (_kFill != null)
            {
                AddKFill(theSubjectPiece);
                _buildVolumetrics = false;
            }
            else if (_offsetFill != null)
            {
                AddOffsetFill(theSubjectPiece);
                _buildVolumetrics = false;
            }

            // Zones are regenerated only when AutoGenerate is on; otherwise the existing zone list
            // is kept as it was loaded or edited.
            if (_autoGenerate) BuildWeldZones(theSubjectPiece);
        }

        /// <summary>
        /// Extends the upper-fill face from the current top until it meets the surface line Y = 0.
        /// It records the face, plus a short manual "notch" face at its top end.
        /// </summary>
        private esgPoint AddUpperFill()
        {
            // With no upper fill, the profile ends where the last stage ended.
            if (_upperFill == null) return LastPoint;

            esgPoint p2 = LastPoint;
            // Direction of the upper face. For example, an angle of 30 gives 120 degrees. From
            // (-1, -5) the face rises 5 and shifts 5 × tan 30° ≈ 2.89 outward, meeting the surface
            // at about (-3.89, 0).
            float fillAngle90 = UpperFill.Angle + 90;
            esgPoint p1 = p2.Project(999, fillAngle90);
            esgLine fillLine = new esgLine(p2, p1);
            // The face is extended 999 units and intersected with a 1998-wide horizontal line, so
            // the intersection exists only for geometry inside that range.
            esgLine topLine = new esgLine(-999, 0, 999, 0);
            esgPoint intercept;
            fillLine.Intersect(topLine, out intercept, false);
            AddWeldPoint(ref intercept);

            _upperFill.PointBottom = p2;
            _upperFill.PointTop = intercept;

            // If the whole face is shorter than the notch limit, the notch takes the full face and
            // no separate fill face is added.
            double maxlength = _ufZoneMaxLength;
            bool buildFace = true;
            esgLine faceCheck = new esgLine(p2, intercept);
            if (faceCheck.Length < maxlength) { maxlength = faceCheck.Length; buildFace = false; }

            // l2 is maxlength back down the face from the surface point, where the notch begins.
            esgPoint l2 = intercept.Project(maxlength, fillAngle90 + 180);

            // With UfOverlap the fill face runs the full length and overlaps the notch. Otherwise
            // it stops at l2 where the notch starts. Either way it is split using the fill limit
            // and typed Fill.
            if (buildFace)
            {
                if (_ufOverlap)
                    _regionFaces.Add(new WeldFace(p2, intercept, _upperFill.Prefix, _fillZoneMaxLength, WeldZone.ZoneTypes.Fill));
                else
                    _regionFaces.Add(new WeldFace(p2, l2, _upperFill.Prefix, _fillZoneMaxLength, WeldZone.ZoneTypes.Fill));
            }

            // The notch is a manual face with its target at the surface intercept, so it becomes
            // exactly one zone. Being non-combinable, it is never merged with a neighbouring face
            // of the same angle.
            WeldFace notch = new WeldFace(l2, intercept, _upperFill.Prefix, _ufZoneMaxLength, intercept, WeldZone.ZoneTypes.UpperFill);
            notch.Combinable = false;
            notch.Manual = true;

            _regionFaces.Add(notch);

            return intercept;
        }
        /// <summary>
        /// Climbs the fills from the lowest, the last element, to the highest. Each fill's face
        /// goes from the current top to a new top and is recorded as a Fill face.
        /// </summary>
        private esgPoint AddFills()
        {
            if (_fills == null || _fills.Count < 1) return LastPoint;

            esgPoint p1 = LastPoint;
            for (int i = _fills.Count - 1; i >= 0; i--)
            {
                WeldBevelRegionFill fill = _fills[i];
                // A face at fill angle θ runs at θ + 90 degrees. Dividing the height by the sine
                // gives the slanted length that gains exactly that height. For example, θ = 30 and
                // height 7 give a = 120 and a length of 7 / 0.866 ≈ 8.08.
                float a = fill.Angle + 90;
                float fillHeight = fill.Height;
                double fillWidth = fillHeight / Math.Sin(esgMath.Radians(a));
                esgPoint p2 = p1.Project(fillWidth, a);

                AddWeldPoint(ref p2);

                fill.PointBottom = p1;
                fill.PointTop = p2;
                _regionFaces.Add(new WeldFace(p1, p2, fill.Prefix, _fillZoneMaxLength, WeldZone.ZoneTypes.Fill));

                // The next fill starts where this one ended, so the stack is continuous.
                p1 = p2;
            }
            return p1;
        }
        /// <summary>
        /// Adds the hot pass, either as a J-type arc or as a V-type straight face, and returns its
        /// top. Other hot-pass subclasses add nothing and return the starting point.
        /// </summary>
        private esgPoint AddHotPass()
        {
            if (_hotPass == null) return LastPoint;

            // p4 starts as p1, so a hot-pass type that matches neither branch returns the current
            // top unchanged.
            esgPoint p1 = LastPoint, p4 = p1;
            if (HotPass is WeldBevelRegionHotPassJType)
            {
                WeldBevelRegionHotPassJType hotPass = (WeldBevelRegionHotPassJType)HotPass;
                bool autoHeight = hotPass.AutoHeight;
                float height = hotPass.Height;
                float width = hotPass.LandingWidth;
                float r = hotPass.Radius;
                float angle = 0.0f;

                // The arc centre defaults to a point one radius straight above the start point.
                esgPoint c = new esgPoint(p1.X, p1.Y + r);

                // A positive landing width adds a flat step outward (direction 180) before the arc
                // begins, and the centre moves with it.
                if (width > 0)
                {
                    esgPoint p1Adjust = p1.Project(width, 180);
                    AddWeldPoint(ref p1Adjust);
                    p1 = p1Adjust;
                    c = new esgPoint(p1.X, p1.Y + r);
                }
                else if (width < 0)
                {
                    // A negative landing cuts the arc short. The centre moves inward by the
                    // landing amount and is lowered so the circle still passes through p1. For
                    // example, r = 4 and width = -2 give an arc angle of asin 0.5 = 30°, cy = 4 ×
                    // cos 30° ≈ 3.46, and a centre at (p1.X + 2, p1.Y + 3.46). -width must not
                    // exceed r, or Math.Asin returns NaN.
                    double arcAngle = Math.Asin(-width / r);
                    double cy = Math.Cos(arcAngle) * r;
                    angle = (float) esgMath.Degrees(arcAngle);
                    c = new esgPoint(p1.X - width, p1.Y + cy);
                }
                // The centre is stored with X negated, which is the right-side position. The
                // count-mode zone code negates it back.
                hotPass.PointCenter = new esgPoint(-c.X, c.Y);

                // By default the arc ends where its tangent meets the fill above. With a last fill
                // angle of 30, the end angle is 210 degrees.
                double fillAngle = 180 + GetLastFillAngle();

                // A fixed height sets the end angle instead, capped at one radius. With r = 4 and
                // height 2, asin(0.5) = 30° gives 210 degrees again; a height equal to r gives
                // 180, level with the centre.
                if (!autoHeight)
                {
                    if (height > r) height = r;
                    fillAngle = 180 + esgMath.Degrees(Math.Asin((r - height) / r));
                }

                // End point on the circle. With r = 4 at 210 degrees it lies 3.46 outward and 2
                // below the centre, which is 2 above p1, matching MinHeight.
                double hpx = c.X + (r * Math.Cos(esgMath.Radians(fillAngle)));
                double hpy = c.Y + (r * Math.Sin(esgMath.Radians(fillAngle)));

                p4 = new esgPoint(hpx, hpy);

                // Bisects the arc between its end angle and its lowest point (270 minus the
                // landing angle). For an end at 210 with no negative landing this is 240 degrees.
                // p3 is the arc midpoint used as a profile point and as the zone target.
                double circleAngle = ((270 - fillAngle - angle) / 2) + fillAngle;

                esgPoint p3 = c.Project(r, circleAngle, PointTypes.TopBar);

                p3.PointType = PointTypes.TopBar;
                hotPass.PointRadius = new esgPoint(-p3.X, p3.Y);

                // The midpoint is added before the end point, so the polyline follows the arc
                // through p3.
                AddWeldPoint(ref p3);
                AddWeldPoint(ref p4);

                hotPass.PointBottom = p1;
                hotPass.PointTop = p4;

                // The hot-pass face is a copy of the chord from p1 to p4, moved so it is centred
                // on the arc midpoint. It is manual and non-combinable, so it produces a single
                // zone aimed at p3.
                esgLine faceLine = new esgLine(p1, p4);
                esgLine hpFaceLine = new esgLine(p3.Project(faceLine.Length / 2, faceLine.Angle), p3.Project(faceLine.Length / 2, faceLine.Angle - 180));

                WeldFace hotPassFace = new WeldFace(hpFaceLine.End, hpFaceLine.Start, hotPass.Prefix, _hotPassZoneMaxLength, p3, WeldZone.ZoneTypes.HotPass);
                hotPassFace.Combinable = false;
                hotPassFace.Manual = true;
                _regionFaces.Add(hotPassFace);
            }
            else if (HotPass is WeldBevelRegionHotPassVType)
            {
                WeldBevelRegionHotPassVType hotPass = (WeldBevelRegionHotPassVType)HotPass;

                // A V-type hot pass is built exactly like a fill: its slanted length is height /
                // sin(angle + 90), and it is recorded as one HotPass face.
                float a = hotPass.Angle + 90;
                float fillHeight = hotPass.Height;
                double fillWidth = fillHeight / Math.Sin(esgMath.Radians(a));

                p4 = p1.Project(fillWidth, a);
                AddWeldPoint(ref p4);

                hotPass.PointBottom = p1;
                hotPass.PointTop = p4;
                _regionFaces.Add(new WeldFace(p1, p4, hotPass.Prefix, _hotPassZoneMaxLength, WeldZone.ZoneTypes.HotPass));

            }
            return p4;
        }
        /// <summary>
        /// Adds the root as a vertical step of Root.Height above the current top. When the root is
        /// the first region with a face (no root fills), it also adds the bottom notch.
        /// </summary>
        private esgPoint AddRoot()
        {
            if (_root == null) return LastPoint;

            esgPoint p1 = LastPoint;
            float height = Root.Height;
            esgPoint p2 = p1.Project(height, 90);
            AddWeldPoint(ref p2);

            esgRectangle region = new esgRectangle(-20, p1.Y, 20, p2.Y);
            region.FillStyle = new SolidBrush(Color.FromArgb(200, WeldBevelRegionRoot.Color));
            region.LineColor = Color.FromArgb(255, WeldBevelRegionRoot.Color);

            // Region end points are stored on the root object itself, so reports and background
            // bands can use them after the build.
            _root.PointBottom = p1;
            _root.PointTop = p2;

            bool buildFace = true;
            esgPoint faceBottom = p1;

            // No faces yet means no root fill came before, so the root holds the lowest face. A
            // manual Root notch is added from p1 up to the root limit, targeted at p1. If the
            // whole root is shorter than that limit, the notch covers all of it and no RootFill
            // face follows.
            if (!(_regionFaces.Count>0)) {
                double maxlength = _rootZoneMaxLength;
                esgLine faceCheck = new esgLine(p1, p2);
                if (faceCheck.Length < maxlength) { maxlength = faceCheck.Length; buildFace = false; }
                esgPoint bottomPoint = p1.Project(maxlength, 90);
                WeldFace notch = new WeldFace(p1, bottomPoint, _root.Prefix, _rootZoneMaxLength, p1, WeldZone.ZoneTypes.Root);
                notch.Combinable = false;
                notch.Manual = true;
                _regionFaces.Add(notch);
                faceBottom = bottomPoint;
            }

            // RootOverlap makes the RootFill face start at p1 and overlap the notch; otherwise it
            // starts where the notch ends.
            if (buildFace)
            {
                if (_rootOverlap)
                    _regionFaces.Add(new WeldFace(p1, p2, _root.Prefix, _fillZoneMaxLength, WeldZone.ZoneTypes.RootFill));
                else
                    _regionFaces.Add(new WeldFace(faceBottom, p2, _root.Prefix, _fillZoneMaxLength, WeldZone.ZoneTypes.RootFill));
            }

            return p2;
        }
        /// <summary>
        /// Builds the root-fill steps from the piece bottom. It first lays them out as a separate
        /// polyline, then shifts everything left by that polyline's width so the top step ends
        /// where the profile started. Only after the shift are the points added to the outline.
        /// </summary>
        private esgPoint AddRootFills(esgPoint pointPieceBottom)
        {
            esgCompositPolyline stairstep = new esgCompositPolyline();
            esgPoint lastPoint = pointPieceBottom;
            // Keeps the start on or below the top surface, matching AddWeldPoint's clamp.
            if (lastPoint.Y > 0) lastPoint.Y = 0;
            stairstep.AddPoint(lastPoint);

            // With no root fills, the piece-bottom point becomes the first outline point, giving
            // AddRoot and later stages a LastPoint to start from.
            if (_rootFills == null || !(_rootFills.Count > 0)) { AddWeldPoint(ref pointPieceBottom); return LastPoint; }

            for (int i = _rootFills.Count - 1; i >= 0; i--)
            {
                WeldBevelRegionRootFill fill = _rootFills[i];

                float fillHeight = fill.Height;
                // For angles between 0 and 180 the sine of 270 - angle is negative, so fillWidth
                // is negative and the step runs opposite the 270 - angle heading, up and toward
                // the centre line. For example, angle 45 and height 2 give a width of about -2.83,
                // moving about 2 across and 2 up.
                float a = 270 - fill.Angle;
                double fillWidth = fillHeight / Math.Sin(esgMath.Radians(a));
                esgPoint thisPoint = lastPoint.Project(fillWidth, a);

                if (thisPoint.Y > 0) thisPoint.Y = 0;

                stairstep.AddPoint(thisPoint);

                esgRectangle region = new esgRectangle(-20, lastPoint.Y, 20, thisPoint.Y);
                region.FillStyle = new SolidBrush(Color.FromArgb(200, WeldBevelRegionRootFill.Color));
                region.LineColor = Color.FromArgb(255, WeldBevelRegionRootFill.Color);

                fill.PointBottom = lastPoint;
                fill.PointTop = thisPoint;

                bool buildFace = true;
                esgPoint faceBottom = lastPoint;

                // Only the first step processed, the lowest root fill, finds the face list empty.
                // It gets a manual Root notch along its own direction, measured from the piece
                // bottom. If that step is shorter than the root limit, the notch covers it whole
                // and no RootFill face is added for it.
                if (!(_regionFaces.Count > 0))
                {
                    double maxlength = _rootZoneMaxLength;
                    esgLine faceCheck = new esgLine(lastPoint, thisPoint);
                    if (faceCheck.Length < maxlength) { maxlength = faceCheck.Length; buildFace = false; }
                    esgPoint bottomPoint = lastPoint.Project(maxlength, pointPieceBottom.Angle(thisPoint));
                    WeldFace notch = new WeldFace(lastPoint, bottomPoint, fill.Prefix, _rootZoneMaxLength, lastPoint, WeldZone.ZoneTypes.Root);
                    notch.Combinable = false;
                    notch.Manual = true;
                    _regionFaces.Add(notch);
                    faceBottom = bottomPoint;
                }

                // Each step is recorded as a RootFill face. With RootOverlap it covers the full
                // step; otherwise it starts after the notch.
                if (buildFace)
                {
                    if (_rootOverlap)
                        _regionFaces.Add(new WeldFace(lastPoint, thisPoint, fill.Prefix, _fillZoneMaxLength, WeldZone.ZoneTypes.RootFill));
                    else
                        _regionFaces.Add(new WeldFace(faceBottom, thisPoint, fill.Prefix, _fillZoneMaxLength, WeldZone.ZoneTypes.RootFill));
                }

                lastPoint = thisPoint;
            }

            // Shifting left by the stairstep width moves the top of the last step back onto the
            // starting X. For example, steps that moved +2 across from (-1, -10) are shifted by
            // -2, so they run from (-3, -10) up to (-1, -8). The root and the stages above then
            // continue from the gap edge.
            stairstep.Move((-stairstep.Width), 0);

            // The stored region points were captured before the shift, so they are moved by the
            // same amount here.
            foreach (WeldBevelRegionRootFill fill in _rootFills)
            {
                esgPoint tempP1 = fill.PointBottom;
                tempP1.X = tempP1.X - stairstep.Width;
                fill.PointBottom = tempP1;
                esgPoint tempP2 = fill.PointTop;
                tempP2.X = tempP2.X - stairstep.Width;
                fill.PointTop = tempP2;
            }

            // _regionFaces was cleared at the start of the build and root fills come first, so
            // every face in it at this point belongs to the root fills. Their faces and targets
            // are shifted to match.
            foreach (WeldFace face in _regionFaces)
            {
                face.Move((-stairstep.Width), 0);
                esgPoint tempF = face.Target;
                tempF.X = tempF.X - stairstep.Width;
                face.Target = tempF;
            }

            // The shifted stairstep, starting point included, is added to the outline only now, so
            // LastPoint is the top of the root fills.
            foreach (esgPoint point in stairstep.Points)
            {
                esgPoint p = new esgPoint(point);
                AddWeldPoint(ref p);
            }

            return LastPoint;
        }
        /// <summary>
        /// Builds a K-fill outline directly. One side stays straight along the centre line and the
        /// other side carries an upper and a lower bevel. Pairs of points 0.01 apart (p1/p2 and
        /// p4/p5) keep the two sides distinct at the centre.
        /// </summary>
        private void AddKFill(SubjectPiece theSubjectPiece)
        {
            esgPoint p1 = new esgPoint(0, -_kFill.UpperHeight);
            esgPoint p2 = new esgPoint(0.01, -_kFill.UpperHeight);

            // The upper bevel rises UpperHeight to the surface. For example, UpperAngle 60 gives a
            // = 30 and a length of 7 / 0.5 = 14, which adds about 12.12 across and 7 up, ending at
            // Y = 0.
            float a = 90 - _kFill.UpperAngle;
            double fillWidth = _kFill.UpperHeight / Math.Sin(esgMath.Radians(a));
            esgPoint p3 = p2.Project(fillWidth, a);

            esgPoint p4 = new esgPoint(0, _kFill.LowerHeight - theSubjectPiece.Thickness);
            esgPoint p5 = new esgPoint(0.01, _kFill.LowerHeight - theSubjectPiece.Thickness);

            // With LowerAngle 60, b = 330 and its sine is -0.5, so fillWidth is -14. Projecting
            // -fillWidth along 330 degrees goes about 12.12 across and 7 down, from the lower
            // centre point to the piece bottom.
            float b = 270 + _kFill.LowerAngle;
            fillWidth = _kFill.LowerHeight / Math.Sin(esgMath.Radians(b));
            esgPoint p6 = p5.Project((-fillWidth), b);

            esgPoint p7 = new esgPoint(0, 0);
            esgPoint p8 = new esgPoint(0, -theSubjectPiece.Thickness);

            // In mirror mode the bevelled points are negated in X and placed on the left, while
            // the right side runs straight down the centre line.
            if (_kFill.Mirror)
            {
                esgPoint p2m = new esgPoint(-p3.X, p3.Y);
                esgPoint p5m = new esgPoint(-p6.X, p6.Y);

                AddWeldPoint(ref p2m);
                AddWeldPoint(ref p1);
                AddWeldPoint(ref p4);
                AddWeldPoint(ref p5m);
                AddWeldPoint(ref p8, true);
                AddWeldPoint(ref p5, true);
                AddWeldPoint(ref p2, true);
                AddWeldPoint(ref p7, true);

                // The lower bevel face is typed RootFill, the upper two bevel faces are Fill, and
                // the straight side gets one Fill face spanning the full thickness. Each face is
                // tagged with its side, so zones go only to that side.
                _regionFaces.Add(new WeldFace(p5m, p5, "F", _fillZoneMaxLength, WeldZone.ZoneTypes.RootFill, WeldZone.ZoneSides.Left));
                _regionFaces.Add(new WeldFace(p5, p2, "F", _fillZoneMaxLength, WeldZone.ZoneTypes.Fill, WeldZone.ZoneSides.Left));
                _regionFaces.Add(new WeldFace(p2, p2m, "F", _fillZoneMaxLength, WeldZone.ZoneTypes.Fill, WeldZone.ZoneSides.Left));
                _regionFaces.Add(new WeldFace(p8, p7, "F", _fillZoneMaxLength, WeldZone.ZoneTypes.Fill, WeldZone.ZoneSides.Right));
            }
            else
            {
                // Non-mirror mode: the left points all sit at X = 0 (shifted to -0.00001 by
                // AddWeldPoint), and the bevels are added on the right.
                AddWeldPoint(ref p7);
                AddWeldPoint(ref p1);
                AddWeldPoint(ref p4);
                AddWeldPoint(ref p8);
                AddWeldPoint(ref p6, true);
                AddWeldPoint(ref p5, true);
                AddWeldPoint(ref p2, true);
                AddWeldPoint(ref p3, true);

                _regionFaces.Add(new WeldFace(p8, p7, "F", _fillZoneMaxLength, WeldZone.ZoneTypes.Fill, WeldZone.ZoneSides.Left));

                _regionFaces.Add(new WeldFace(p6, p5, "F", _fillZoneMaxLength, WeldZone.ZoneTypes.RootFill, WeldZone.ZoneSides.Right));
                _regionFaces.Add(new WeldFace(p5, p2, "F", _fillZoneMaxLength, WeldZone.ZoneTypes.Fill, WeldZone.ZoneSides.Right));
                _regionFaces.Add(new WeldFace(p2, p3, "F", _fillZoneMaxLength, WeldZone.ZoneTypes.Fill, WeldZone.ZoneSides.Right));
            }
            // All K-fill faces are non-combinable, so each produces its own zones even when
            // neighbouring faces share an angle.
            foreach (WeldFace face in _regionFaces) face.Combinable = false;

            ClosePolygon();
        }
        /// <summary>
        /// Builds an offset-fill outline around the mid-depth point p1 on the centre line. A
        /// contact line through p1 reaches the top at p2 and the bottom at p5. Fill faces at
        /// FillAngle join that line to each surface, starting FillHeight from each surface (p3 to
        /// p4 at the top, p6 to p7 at the bottom).
        /// </summary>
        private void AddOffsetFill(SubjectPiece theSubjectPiece)
        {
            float r = theSubjectPiece.Thickness / 2;

            esgPoint p1 = new esgPoint(0, -r);
            float pangle = 90 + _offsetFill.ContactAngle;
            // The sine of 90 + ContactAngle makes the contact line gain exactly r vertically. For
            // example, a thickness of 20 and ContactAngle 45 give r = 10, a length of about 14.14,
            // p2 at about (-10, 0) and p5 at about (10, -20).
            double pwidth = r / Math.Sin(esgMath.Radians(pangle));
            esgPoint p2 = p1.Project(pwidth, pangle);
            float pangle2 = 270 + _offsetFill.ContactAngle;
            esgPoint p5 = p1.Project(pwidth, pangle2);

            // Using r - FillHeight instead of r stops the contact line FillHeight short of each
            // surface. With FillHeight 7 in the example above, p3 is about (-3, -7) and p6 is
            // about (3, -13).
            double fwidth = (r - _offsetFill.FillHeight) / Math.Sin(esgMath.Radians(pangle));
            esgPoint p3 = p1.Project(fwidth, pangle);
            esgPoint p6 = p1.Project(fwidth, pangle2);

            float fangle = 90 - _offsetFill.FillAngle;
            // Each fill face gains FillHeight at FillAngle from the vertical, reaching the top
            // surface from p3 and the bottom surface from p6.
            double fwidth2 = _offsetFill.FillHeight / Math.Sin(esgMath.Radians(fangle));
            esgPoint p4 = p3.Project(fwidth2, fangle);
            float fangle2 = 270 - _offsetFill.FillAngle;
            esgPoint p7 = p6.Project(fwidth2, fangle2);

            // Mirror mode negates every X so the offset leans the other way; the left and right
            // point roles swap accordingly.
            if (_offsetFill.Mirror)
            {
                esgPoint p4m = new esgPoint(-p4.X, p4.Y);
                esgPoint p3m = new esgPoint(-p3.X, p3.Y);
                esgPoint p5m = new esgPoint(-p5.X, p5.Y);
                esgPoint p7m = new esgPoint(-p7.X, p7.Y);
                esgPoint p6m = new esgPoint(-p6.X, p6.Y);
                esgPoint p2m = new esgPoint(-p2.X, p2.Y);

                AddWeldPoint(ref p4m);
                AddWeldPoint(ref p3m);
                AddWeldPoint(ref p5m);
                AddWeldPoint(ref p7m, true);
                AddWeldPoint(ref p6m, true);
                AddWeldPoint(ref p2m, true);

                _regionFaces.Add(new WeldFace(p5m, p3m, "F", _fillZoneMaxLength, WeldZone.ZoneTypes.RootFill, WeldZone.ZoneSides.Left));
                _regionFaces.Add(new WeldFace(p3m, p4m, "F", _fillZoneMaxLength, WeldZone.ZoneTypes.Fill, WeldZone.ZoneSides.Left));
                _regionFaces.Add(new WeldFace(p7m, p6m, "F", _fillZoneMaxLength, WeldZone.ZoneTypes.RootFill, WeldZone.ZoneSides.Right));
                _regionFaces.Add(new WeldFace(p6m, p2m, "F", _fillZoneMaxLength, WeldZone.ZoneTypes.Fill, WeldZone.ZoneSides.Right));
            }
            else
            {
                AddWeldPoint(ref p2);
                AddWeldPoint(ref p6);
                AddWeldPoint(ref p7);
                AddWeldPoint(ref p5, true);
                AddWeldPoint(ref p3, true);
                AddWeldPoint(ref p4, true);


                // Each side gets a RootFill face along the contact line and a Fill face for its
                // bevel, tagged to that side.
                _regionFaces.Add(new WeldFace(p7, p6, "F", _fillZoneMaxLength, WeldZone.ZoneTypes.RootFill, WeldZone.ZoneSides.Left));
                _regionFaces.Add(new WeldFace(p6, p2, "F", _fillZoneMaxLength, WeldZone.ZoneTypes.Fill, WeldZone.ZoneSides.Left));

                _regionFaces.Add(new WeldFace(p5, p3, "F", _fillZoneMaxLength, WeldZone.ZoneTypes.RootFill, WeldZone.ZoneSides.Right));
                _regionFaces.Add(new WeldFace(p3, p4, "F", _fillZoneMaxLength, WeldZone.ZoneTypes.Fill, WeldZone.ZoneSides.Right));
            }

            // As with the K-fill, faces are non-combinable so they are zoned independently.
            foreach (WeldFace face in _regionFaces) face.Combinable = false;

            ClosePolygon();
        }
        /// <summary>
        /// Returns null when there is no top cap. Otherwise it returns an arc spanning the top cap
        /// line with the cap's height, coloured like the bevel unless showColor is false.
        /// </summary>
        public esgArc3pt BuildTopCapGeometry(SubjectPiece subjectPiece, bool showColor = true)
        {
            if (!HasTopCap) return null;

            esgLine topCapLine = BuildTopCapLine(subjectPiece);

            esgArc3pt topCapGeometry = new esgArc3pt(topCapLine.Start, topCapLine.End, _topCap.Height);
            topCapGeometry.Reflective = true;

            if (showColor)
            {
                topCapGeometry.FillStyle = this.FillStyle;
                topCapGeometry.LineColor = this.LineColor;
            }

            return topCapGeometry;
        }
        /// <summary>
        /// Same as the top cap, but spanning the bottom cap line and always outlined in dim grey
        /// when coloured.
        /// </summary>
        public esgArc3pt BuildBottomCapGeometry(SubjectPiece subjectPiece, bool showColor = true)
        {
            if (!HasBottomCap) return null;

            esgLine bottomCapLine = BuildBottomCapLine(subjectPiece);
            esgArc3pt bottomCapGeometry = new esgArc3pt(bottomCapLine.Start, bottomCapLine.End, _bottomCap.Height);
            bottomCapGeometry.Reflective = true;

            if (showColor)
            {
                bottomCapGeometry.FillStyle = this.FillStyle;
                bottomCapGeometry.LineColor = Color.DimGray;
            }

            return bottomCapGeometry;
        }
        /// <summary>
        /// With a cap, extends the top edge outward by the overlap on each side; AutoWidth replaces
        /// the overlap with a quarter of the HAZ width (for example 12 gives 3). Without a cap, it
        /// returns the bare top edge marked Reflective. Both GetWeldBounds and the cap report rely
        /// on this line.
        /// </summary>
        public esgLine BuildTopCapLine(SubjectPiece subjectPiece)
        {
            if (HasTopCap)
            {
                float overlap = _topCap.Overlap;
                if (_topCap.AutoWidth) overlap = subjectPiece.HAZWidth / 4;
                esgPoint tempTop1 = TopLeftPoint.Project(overlap, 180);
                esgPoint tempTop2 = TopRightPoint.Project(overlap, 0);

                return new esgLine(tempTop1, tempTop2);
            }
            else
            {
                esgLine topCapLine = new esgLine(TopLeftPoint, TopRightPoint);
                topCapLine.Reflective = true;
                return topCapLine;
            }
        }
        /// <summary>
        /// Mirrors BuildTopCapLine for the bottom. In both branches the line runs from right to
        /// left, opposite to the top line's direction.
        /// </summary>
        public esgLine BuildBottomCapLine(SubjectPiece subjectPiece)
        {
            if (HasBottomCap)
            {
                float overlap = _bottomCap.Overlap;
                if (_bottomCap.AutoWidth) overlap = subjectPiece.HAZWidth / 4;
                esgPoint tempBottom1 = BottomLeftPoint.Project(overlap, 180);
                esgPoint tempBottom2 = BottomRightPoint.Project(overlap, 0);

                return new esgLine(tempBottom2, tempBottom1);
            }
            else
            {
                esgLine bottomCapLine = new esgLine(BottomRightPoint, BottomLeftPoint);
                bottomCapLine.Reflective = true;
                return bottomCapLine;
            }
        }

        // Zones

        public void BuildWeldZones(SubjectPiece theSubjectPiece)
        {
            // Discards generated zones and keeps only manual ones, then regenerates according to
            // the mode. The whole list is reversed at the end, so the newest generated zones come
            // first.
            List<WeldZone> manualZones = new List<WeldZone>();
            foreach (WeldZone zone in _zones) { if (zone.Manual) manualZones.Add(zone); }
            _zones = manualZones;

            switch (_zoneGenerationMode)
            {
                case 1: // By Region Type

                    if (_buildVolumetrics)
                    {
                        // Volumetric root zones lie on the centre line from the piece bottom to
                        // the root top, split into pieces no taller than the volumetric limit, all
                        // named "VR".
                        _zones.AddRange(BuildZonesFromRegionFace(new esgPoint(0, -theSubjectPiece.Thickness), new esgPoint(0, this._pointRootTop.Y), _volumetricZoneMaxHeight, WeldZone.ZoneTypes.VolumetricRoot, "VR"));
                        esgPoint weldBevelPoint = new esgPoint(0, 0);
                        // VrOverlap makes the other volumetrics also start at the piece bottom,
                        // overlapping the VR range.
                        esgPoint fillAndHPStart = (_vrOverlap) ? new esgPoint(0, -theSubjectPiece.Thickness) : new esgPoint(0, this._pointRootTop.Y);
                        IEnumerable<WeldZone> remainingVolumetrics;
                        if (this.VrSeperateFillAndHP)
                        {
                            // The split is at the hot-pass top: "V" covers from there to the
                            // surface and "VHP" covers from the start point up to the hot-pass
                            // top.
                            List<WeldZone> fillVolumetrics = BuildZonesFromRegionFace(new esgPoint(0, this._pointHotPassTop.Y), new esgPoint(0, weldBevelPoint.Y), _volumetricZoneMaxHeight, WeldZone.ZoneTypes.Volumetric, "V");
                            List<WeldZone> hotPassVolumetrics = BuildZonesFromRegionFace(fillAndHPStart, new esgPoint(0, this._pointHotPassTop.Y), _volumetricZoneMaxHeight, WeldZone.ZoneTypes.Volumetric, "VHP");
                            // Union is evaluated lazily, but over two built lists it yields the
                            // same zone objects each time. The TargetX changes made in the snap
                            // loop are therefore what AddRange adds. Union drops any zone that
                            // equals an earlier one.
                            remainingVolumetrics = fillVolumetrics.Union(hotPassVolumetrics);
                        }
                        else
                        {
                            remainingVolumetrics = BuildZonesFromRegionFace(fillAndHPStart, weldBevelPoint, _volumetricZoneMaxHeight, WeldZone.ZoneTypes.Volumetric,"V");
                        }
                        
                        // For each volumetric zone, a long horizontal line at the target Y is
                        // intersected with the region faces whose vertical span contains that Y.
                        // The first intersection sets the target X. If no face is in range, the
                        // target X becomes 0.
                        if (this.VrWeldBevelSnap)
                        {
                            foreach (WeldZone currentVR in remainingVolumetrics)
                            {
                                esgLine weldBevelLine = new esgLine(-10000.0, currentVR.TargetY, 10000.0, currentVR.TargetY);
                                esgPoint weldBevelPoint2 = new esgPoint(0.0, 0.0);
                                IEnumerable<WeldFace> faces = from fc in _regionFaces
                                                              where currentVR.TargetY >= fc.Bottom && currentVR.TargetY <= fc.Top
                                                              select fc;
                                foreach (WeldFace f in faces)
                                {
                                    if (f.Intersect(weldBevelLine, out weldBevelPoint2, true)) {
                                        break;
                                    }
                                }
                                currentVR.TargetX = weldBevelPoint2.X;
                            }
                        }
                        _zones.AddRange(remainingVolumetrics);
                    }
                    // Adds one "CNF" Fill zone on the last upper-fill notch face. Its target is
                    // CapNotchFillOffset back down the face from the notch's end.
                    if (this.CapNotchFillEnabled)
                    {
                        WeldFace lastFace = _regionFaces.Where(f => f.Type == WeldZone.ZoneTypes.UpperFill).LastOrDefault();
                        if (lastFace != null)
                        {
                            esgPoint cnfTarget = lastFace.End.Project(this.CapNotchFillOffset,lastFace.Angle + 180);
                            WeldZone capNotchFillZone = new WeldZone("CNF", lastFace, WeldZone.ZoneTypes.Fill, cnfTarget);
                            _zones.Add(capNotchFillZone);
                        }
                    }
                    // Walks the faces in build order. Consecutive faces with exactly equal angles
                    // that are both combinable are merged into one face, from the first start to
                    // the latest end and named after the latest. Any other face flushes the
                    // pending one into zones, so two stacked fills at the same angle become one
                    // evenly split face.
                    WeldFace longestFace = null;
                    foreach (WeldFace regionFace in _regionFaces)
                    {
                        if (longestFace == null) {
                            longestFace = regionFace;
                        }
                        else if (regionFace.Angle == longestFace.Angle && regionFace.Combinable == true && longestFace.Combinable == true) {
                            longestFace = new WeldFace(longestFace.Start, regionFace.End, regionFace.Name, regionFace.MaxZoneLength, regionFace.Type);
                        }
                        else
                        {
                            _zones.AddRange(BuildZonesFromRegionFace(longestFace));
                            longestFace = regionFace;
                        }
                    }
                    // Flushes the last pending face, which the loop never reaches.
                    if (longestFace != null) _zones.AddRange(BuildZonesFromRegionFace(longestFace));
                    // Numbers duplicate names so repeated prefixes from split faces become
                    // distinct.
                    IndexZoneNames(_zones);

                    break;
                case 2: // By # of Zones

                    // Count mode supports only an upper fill, hot pass and root. It shows a
                    // message and returns early, which also skips the final reversal.
                    if (_rootFills.Count > 0 || _fills.Count > 0 || _kFill != null || _offsetFill != null)
                    {
                        MessageBox.Show("Zones By Count zone generation cannot be used for complex bevels (Fill,Root Fill, K-Fill and Offset Fill regions not accepted)");
                        return;
                    }

                    // The volumetric range excludes the top and bottom depths and is divided into
                    // _numVolZones - 1 gaps. For example, thickness 20 with depths 3 and 3 leaves
                    // 14; five zones give a spacing of 3.5 and centres at -17, -13.5, -10, -6.5
                    // and -3.
                    double totalHeight = Document.SubjectPiece.Thickness - _topVolDepth - _bottomVolDepth;
                    double volHeight = totalHeight / (_numVolZones-1);
                    for (int i = 0; i < _numVolZones; i++)
                    {
                        double middle = -Document.SubjectPiece.Thickness + _bottomVolDepth + (volHeight * i);
                        string name = string.Format("V{0}", i + 1);
                        esgPoint target = new esgPoint(0, middle);
                        esgLine line = new esgLine(new esgPoint(0, middle - (volHeight / 2)), new esgPoint(0, middle + (volHeight / 2)));

                        _zones.Add(new WeldZone(name, line, WeldZone.ZoneTypes.Volumetric, target));
                    }
                    // The root zone rises _rootZoneDepth from the piece bottom at the left gap
                    // edge, targeted at that bottom corner.
                    if (_root != null) {
                        string name = "R";
                        esgPoint target = new esgPoint(-_root.GapWidth / 2, -Document.SubjectPiece.Thickness);
                        esgLine line = new esgLine(target, new esgPoint(-_root.GapWidth / 2, -Document.SubjectPiece.Thickness + _rootZoneDepth));
                        _zones.Add(new WeldZone(name, line, WeldZone.ZoneTypes.Root, target));
                    }
                    // Fill zones start at the hot-pass top unless one of the branches below moves
                    // this point.
                    esgPoint hpTop = this._pointHotPassTop;
                    if (HotPass is WeldBevelRegionHotPassJType)
                    {
                        // For a J hot pass, the fill start is pushed along the upper-fill
                        // direction by HotPassOverlap.
                        hpTop = this._pointHotPassTop.Project(this._hotPassOverlap, -90 + _upperFill.Angle);
                        WeldBevelRegionHotPassJType hpj = (WeldBevelRegionHotPassJType)_hotPass;

                        double a = _hotPassAngle;
                        // PointCenter was stored with X negated, so negating it restores the
                        // left-side centre. The HP target lies on the arc at _hotPassAngle below
                        // the centre; at 50 degrees that is 0.643 R across and 0.766 R down.
                        double cx = -hpj.PointCenter.X - hpj.Radius * Math.Cos(esgMath.Radians(a));
                        double cy = hpj.PointCenter.Y - hpj.Radius * Math.Sin(esgMath.Radians(a));

                        string name = "HP";
                        esgPoint target = new esgPoint(cx, cy);
                        // The HP zone line has the hot pass's calculated height and is centred on
                        // the target.
                        esgLine line = new esgLine(target.Project(_hotPass.CalculatedHeight/2, -90 + a), target.Project(_hotPass.CalculatedHeight/2, 90 + a));
                        _zones.Add(new WeldZone(name, line, WeldZone.ZoneTypes.HotPass, target));
                    }
                    else if (this._hotPass is WeldBevelRegionHotPassVType)
                    {
                        WeldBevelRegionHotPassVType v = (WeldBevelRegionHotPassVType) this._hotPass;
                        // When the V hot pass has the same angle as the upper fill, no HP zone is
                        // made and fill zones start directly at the root top.
                        if (v.Angle == this._upperFill.Angle)
                        {
                            hpTop = this._pointRootTop;
                        }
                        else
                        {
                            hpTop = this._pointHotPassTop.Project(this._hotPassOverlap, -90 + _upperFill.Angle);
                            string name = "HP";
                            esgLine line = new esgLine(this._pointRootTop, this._pointHotPassTop);
                            esgPoint target = line.Center;
                            _zones.Add(new WeldZone(name, line, WeldZone.ZoneTypes.HotPass, target));
                        }
                    }
                    // Converts the cap depth to a length along the slanted upper face. For
                    // example, depth 2 at 30 degrees gives 2 / cos 30° ≈ 2.31.
                    double capDepth = CapZoneDepth/ Math.Cos(esgMath.Radians(_upperFill.Angle));
                    esgPoint capBottom = this._pointUpperFillTop.Project(capDepth, (-90 + _upperFill.Angle));
                    // The span from the fill start to the cap bottom is divided evenly. For
                    // example, a span of 10 with 5 zones gives a zone height of 2 and targets at
                    // 1, 3, 5, 7 and 9 along the face direction.
                    double fillZoneHeight = hpTop.Distance(capBottom)/this._numFillZones;
                    for (int i = 0; i < this._numFillZones; i++)
                    {
                        esgPoint target = hpTop.Project((fillZoneHeight/2) + (fillZoneHeight*i), 90 + _upperFill.Angle);
                        string name = string.Format("F{0}", i + 1);
                        esgLine line = new esgLine(target.Project(fillZoneHeight/2, -90 + _upperFill.Angle), target.Project(fillZoneHeight / 2, 90 + _upperFill.Angle));

                        _zones.Add(new WeldZone(name, line, WeldZone.ZoneTypes.Fill, target));
                    }
                    {
                        // The cap zone runs from capDepth below the upper-fill top up to that top,
                        // which is also its target.
                        string name = "C";
                        esgPoint target = this._pointUpperFillTop;
                        esgLine line = new esgLine(target.Project(capDepth, (-90 + _upperFill.Angle)), target);
                        _zones.Add(new WeldZone(name, line, WeldZone.ZoneTypes.UpperFill, target));
                    }

                    break;

                default:
                    break;
            }
            // Reverses the list in place of a sort, so zones appear in the opposite order to their
            // generation, manual zones last.
            List<WeldZone> reverseList = new List<WeldZone>();
            for (int i = _zones.Count - 1; i >= 0; i--) reverseList.Add(_zones[i]);
            _zones = reverseList;
        }

        /// <summary>
        /// Wraps two points in a temporary face carrying the given limit and type, then splits it.
        /// The explicit name makes every piece take that name and type.
        /// </summary>
        private List<WeldZone> BuildZonesFromRegionFace(esgPoint pointBottom, esgPoint pointTop, double maxLength, WeldZone.ZoneTypes type, string name = "")
        {
            WeldFace face = new WeldFace(pointBottom, pointTop, name, maxLength, type);
            return BuildZonesFromRegionFace(face, name);
        }
        /// <summary>
        /// Turns one face into zones. A manual face becomes a single zone with its own target and
        /// side. Any other face is cut into equal pieces no longer than its limit, each targeted at
        /// its centre.
        /// </summary>
        private List<WeldZone> BuildZonesFromRegionFace(WeldFace face, string name = "")
        {
            List<WeldZone> newZones = new List<WeldZone>();

            if (face.Manual)
            {
                string zoneName = "";
                if (name != "") zoneName = name; else zoneName = face.Name;
                WeldZone zone = new WeldZone(zoneName, face, face.Type, face.Target, face.Side);
                newZones.Add(zone);
            }
            else
            {
                // Both values are rounded to 4 places first, so a length of 7.00000001 with a
                // limit of 3.5 gives 2 zones, not 3. A length of 8.08 with a limit of 3.5 gives
                // ceiling(2.31) = 3 zones of about 2.69. A zero-length face gives 0 zones.
                int zoneCount = (int)Math.Ceiling(Math.Round(face.Length, 4) / Math.Round(face.MaxZoneLength, 4));
                double zoneLength = face.Length / zoneCount;
                esgPoint start = face.Start;

                for (int z = 0; z < zoneCount; z++)
                {
                    esgPoint end = start.Project(zoneLength, face.Angle);
                    esgLine zone = new esgLine(start, end);

                    string zoneName = "";
                    WeldZone.ZoneTypes zoneType = WeldZone.ZoneTypes.Fill;
                    // An explicit name applies to every piece along with the face's type.
                    // Otherwise each piece takes the name and type of the first region face whose
                    // Start.Y to End.Y range contains the piece's end Y, rounded to 2 places and
                    // exclusive at the bottom. If none matches, the name stays empty and the type
                    // stays Fill.
                    if (name != "")
                    { //Name passed in is not empty
                        zoneName = name;
                        zoneType = face.Type;
                    }
                    else
                    {
                        foreach (WeldFace regionFace in _regionFaces)
                        { //Name is empty; attempt to match with region face
                            if (Math.Round(zone.End.Y, 2) > Math.Round(regionFace.Start.Y, 2) && Math.Round(zone.End.Y, 2) <= Math.Round(regionFace.End.Y, 2))
                            {
                                zoneName = regionFace.Name;
                                zoneType = regionFace.Type;
                                break;
                            }
                        }
                    }
                    WeldZone weldZone = new WeldZone(zoneName, zone, zoneType, zone.Center, face.Side);
                    newZones.Add(weldZone);
                    // Pieces are laid end to end from the face start, so their total equals the
                    // face length.
                    start = end;
                }              
            }
            return newZones;
        }
        /// <summary>
        /// Groups zones by name and appends a 1-based counter only to names that occur more than
        /// once, in list order. For example, "F", "F", "HP" become "F1", "F2", "HP". Unique names
        /// are left alone.
        /// </summary>
        private void IndexZoneNames(List<WeldZone> zones)
        {
            Dictionary<string, List<WeldZone>> dict = new Dictionary<string, List<WeldZone>>();
            foreach (WeldZone zone in zones)
            {
                if (!dict.ContainsKey(zone.Name)) dict[zone.Name] = new List<WeldZone>();
                dict[zone.Name].Add(zone);
            }
            foreach (KeyValuePair<string, List<WeldZone>> kvp in dict) {
                int acc = 1;
                if (kvp.Value.Count > 1) {
                    foreach (WeldZone zone in kvp.Value) {
                        zone.Name = String.Format("{0}{1}", zone.Name, acc);
                        ++acc;
                    }
                }
            }

        }
        

        /// <summary>
        /// Computes a symmetric drawing box. The leftmost and lowest outline points are taken,
        /// starting from 0 so the origin is always inside. The left edge is pushed out by the HAZ
        /// width, the top cap adds height and may widen the box, the bottom cap adds depth, and a
        /// shown backer bar widens it to half its width. The right edge is the negated left edge.
        /// </summary>
        public void GetWeldBounds(out esgPoint topLeft, out esgPoint bottomRight)
        {
            double upMost = 0, sideMost = 0, downMost = 0;

            foreach (esgPoint p in Points)
            {
                if (p.X < sideMost) sideMost = p.X;
                if (p.Y < downMost) downMost = p.Y;
            }

            // For example, a leftmost point at -6 with a HAZ width of 10 puts the left edge at
            // -16. The top cap line then changes it only if it starts further out than that.
            sideMost -= Document.SubjectPiece.HAZWidth;

            if (HasTopCap)
            {
                upMost += TopCap.Height;
                esgLine topCapLine = BuildTopCapLine(Document.SubjectPiece);
                if (topCapLine.Start.X < sideMost) sideMost = topCapLine.Start.X;
            }

            if (HasBottomCap)
            {
                downMost -= BottomCap.Height;
            }

            if (Document.SubjectPiece.BackerBarShow) {
                sideMost = Math.Min(sideMost, (-Document.SubjectPiece.BackerBarWidth / 2));
            }

            topLeft = new esgPoint(sideMost, upMost);
            bottomRight = new esgPoint(-sideMost, downMost);
        }

        /// <summary>
        /// Draws one tinted band per stacked region, from its top Y to its bottom Y and 2 units
        /// wider than the weld bounds on each side. It uses the region points stored by the last
        /// build.
        /// </summary>
        public void AddWeldRegionBackgroundsToLayer(esgLayer Layer)
        {
            esgPoint p1, p2;
            GetWeldBounds(out p1, out p2);

            double h = p2.X + 2;

            foreach (WeldBevelRegion region in AllRegions)
            {
                esgRectangle area = new esgRectangle(-h, region.PointTop.Y, h, region.PointBottom.Y);
                area.FillStyle = new SolidBrush(Color.FromArgb(200, region.GetColor()));
                area.LineColor = Color.FromArgb(255, region.GetColor());
                Layer.Add(area);
            }
        }
        /// <summary>
        /// The alternate style draws only the left zones, in the dimension-line colour; the normal
        /// style draws both sides.
        /// </summary>
        public void AddWeldZonesToLayer(esgLayer Layer, bool alternateStyle = false)
        {
            if (alternateStyle)
            {
                foreach (WeldZone zone in LeftZones) AddWeldZoneToLayer(Layer, zone, WeldZone.ZoneSides.Left, -20, Controller.Options.DimensionLineColor, true);
            }
            else
            {

                foreach (WeldZone zone in LeftZones) AddWeldZoneToLayer(Layer, zone, WeldZone.ZoneSides.Left, -20, Color.DarkGray);
                foreach (WeldZone zone in RightZones) AddWeldZoneToLayer(Layer, zone, WeldZone.ZoneSides.Right, +20, Color.DarkGray);
            }
        }
        /// <summary>
        /// Right-side faces are reversed before drawing, so both sides' zone lines run in matching
        /// directions relative to the centre line.
        /// </summary>
        private void AddWeldZoneToLayer(esgLayer Layer, WeldZone zone, WeldZone.ZoneSides side, double xPos, Color color, bool alternateStyle = false)
        {
            esgLine scaledFace = zone.Face;
            if (side == WeldZone.ZoneSides.Right) scaledFace = new esgLine(zone.Face.End, zone.Face.Start);

            esgZone zoneGeo = new esgZone(scaledFace, zone.Target, zone.Name);

            zoneGeo.LineColor = Controller.Options.DimensionLineColor;
            Layer.Add(zoneGeo);
        }

        /// <summary>
        /// Returns the first zone with that exact name in the current list order, or null.
        /// </summary>
        public WeldZone GetZoneByName(string zoneName)
        {
            foreach (WeldZone zone in _zones) if (zone.Name == zoneName) return zone;
            return null;
        }

        //Report Strings
        public string RegionsTable
        {
            // HTML summary of the bevel's regions, with a separate layout for K-fill, offset fill
            // and stacked bevels, plus an optional cap table. The Radius and Landing columns
            // appear only for a J hot pass, so every stacked row adds two filler cells in that
            // case to keep the columns aligned.
            get
            {
                StringBuilder html = new StringBuilder();
                if (_kFill != null)
                {
                    html.AppendFormat("<table border=0 cellSpacing=0 cellPadding=4>"); //Table Start

                    html.AppendFormat("<tr>");
                    html.AppendFormat("<td class='header'>Upper Height</td>");
                    html.AppendFormat("<td class='header'>Upper Angle</td>");
                    html.AppendFormat("<td class='header'>Lower Height</td>");
                    html.AppendFormat("<td class='header'>Lower Angle</td>");
                    html.AppendFormat("</tr>");

                    html.AppendFormat("<tr>");
                    // Values are printed in inches or millimetres according to the preferred-units
                    // option; angles are printed as they are.
                    if (Controller.Options.PreferedUnits() == ValueScaleUnit.IN)
                    {
                        html.AppendFormat("<td class='row'>{0:0.##}\"</td>", _kFill.UpperHeightIN);
                        html.AppendFormat("<td class='row'>{0:0.##}°</td>", _kFill.UpperAngle);
                        html.AppendFormat("<td class='row'>{0:0.##}\"</td>", _kFill.LowerHeightIN);
                        html.AppendFormat("<td class='row'>{0:0.##}°</td>", _kFill.LowerAngle);
                    }
                    else
                    {
                        html.AppendFormat("<td class='row'>{0:0.##}mm</td>", _kFill.UpperHeight);
                        html.AppendFormat("<td class='row'>{0:0.##}°</td>", _kFill.UpperAngle);
                        html.AppendFormat("<td class='row'>{0:0.##}mm</td>", _kFill.LowerHeight);
                        html.AppendFormat("<td class='row'>{0:0.##}°</td>", _kFill.LowerAngle);
                    }
                    html.AppendFormat("</tr>");

                    html.AppendFormat("</table>");
                }
                else if (_offsetFill != null)
                {
                    html.AppendFormat("<table border=0 cellSpacing=0 cellPadding=4>"); //Table Start

                    html.AppendFormat("<tr>");
                    html.AppendFormat("<td class='header'>Fill Height</td>");
                    html.AppendFormat("<td class='header'>Fill Angle</td>");
                    html.AppendFormat("<td class='header'>Contact Angle</td>");
                    html.AppendFormat("</tr>");

                    html.AppendFormat("<tr>");
                    if (Controller.Options.PreferedUnits() == ValueScaleUnit.IN)
                    {
                        html.AppendFormat("<td class='row'>{0:0.##}\"</td>", _offsetFill.FillHeightIN);
                        html.AppendFormat("<td class='row'>{0:0.##}°</td>", _offsetFill.FillAngle);
                        html.AppendFormat("<td class='row'>{0:0.##}°</td>", _offsetFill.ContactAngle);
                    }
                    else
                    {
                        html.AppendFormat("<td class='row'>{0:0.##}mm</td>", _offsetFill.FillHeight);
                        html.AppendFormat("<td class='row'>{0:0.##}°</td>", _offsetFill.FillAngle);
                        html.AppendFormat("<td class='row'>{0:0.##}°</td>", _offsetFill.ContactAngle);
                    }
                    html.AppendFormat("</tr>");

                    html.AppendFormat("</table>");
                }
                else
                {
                    html.AppendFormat("<table border=0 cellSpacing=0 cellPadding=4>"); //Table Start

                    //Header Row
                    html.AppendFormat("<tr>");
                    html.AppendFormat("<td class='header'>Region</td>");
                    html.AppendFormat("<td class='header'>Angle</td>");
                    html.AppendFormat("<td class='header'>Height</td>");
                    html.AppendFormat("<td class='header'>Gap</td>");
                    if (HotPass is WeldBevelRegionHotPassJType)
                    {
                        html.AppendFormat("<td class='header'>Radius</td>");
                        html.AppendFormat("<td class='header right'>Landing</td>");
                    }
                    html.AppendFormat("</tr>");

                    if (_upperFill != null)
                    {
                        // Row colours come from each region class's Color name. The upper-fill
                        // height is printed from CalculatedHeight with an mm suffix in both unit
                        // modes.
                        html.AppendFormat("<tr style='background-color: {0}'>", WeldBevelRegionUpperFill.Color.Name);
                        html.AppendFormat("<td class='row'>{0}</td>", _upperFill.Name);
                        html.AppendFormat("<td class='row'>{0:0.##}°</td>", _upperFill.Angle);
                        html.AppendFormat("<td class='row'>{0:0.##}mm</td>", _upperFill.CalculatedHeight);
                        html.AppendFormat("<td class='row'>&nbsp;</td>");
                        if (HotPass is WeldBevelRegionHotPassJType)
                        {
                            html.AppendFormat("<td class='row'>&nbsp;</td>");
                            html.AppendFormat("<td class='row right'>&nbsp;</td>");
                        }
                        html.AppendFormat("</tr>");
                    }

                    if (_fills != null)
                    {
                        foreach (WeldBevelRegionFill region in _fills)
                        {
                            html.AppendFormat("<tr style='background-color: {0}'>", WeldBevelRegionFill.Color.Name);
                            html.AppendFormat("<td class='row'>{0}</td>", region.Name);
                            html.AppendFormat("<td class='row'>{0:0.##}°</td>", region.Angle);
                            if (Controller.Options.PreferedUnits() == ValueScaleUnit.IN)
                                html.AppendFormat("<td class='row'>{0:0.##}\"</td>", region.HeightIN);
                            else
                                html.AppendFormat("<td class='row'>{0:0.##}mm</td>", region.Height);
                            html.AppendFormat("<td class='row'>&nbsp;</td>");

                            if (HotPass is WeldBevelRegionHotPassJType)
                            {
                                html.AppendFormat("<td class='row'>&nbsp;</td>");
                                html.AppendFormat("<td class='row right'>&nbsp;</td>");
                            }
                            html.AppendFormat("</tr>");
                        }
                    }

                    if (_hotPass != null)
                    {
                        if (_hotPass is WeldBevelRegionHotPassJType)
                        {
                            WeldBevelRegionHotPassJType hotPass = (WeldBevelRegionHotPassJType)_hotPass;
                            // An auto-height J hot pass shows its calculated height in mm,
                            // overriding the fixed height and the unit choice made just above.
                            string hpHeight = hotPass.Height.ToString("0.##") + "mm";
                            if (Controller.Options.PreferedUnits() == ValueScaleUnit.IN) hpHeight = hotPass.HeightIN.ToString("0.##") + "\"";
                            if (hotPass.AutoHeight) hpHeight = hotPass.CalculatedHeight.ToString("0.##") + "mm";

                            html.AppendFormat("<tr style='background-color: {0}'>", WeldBevelRegionHotPass.Color.Name);
                            html.AppendFormat("<td class='row'>{0}</td>", hotPass.Name);
                            html.AppendFormat("<td class='row'>&nbsp;</td>");
                            html.AppendFormat("<td class='row'>{0}</td>", hpHeight);
                            html.AppendFormat("<td class='row'>&nbsp;</td>");
                            if (Controller.Options.PreferedUnits() == ValueScaleUnit.IN)
                            {
                                html.AppendFormat("<td class='row'>{0:0.##}\"</td>", hotPass.RadiusIN);
                                html.AppendFormat("<td class='row right'>{0:0.##}\"</td>", hotPass.LandingWidthIN);
                            }
                            else
                            {
                                html.AppendFormat("<td class='row'>{0:0.##}mm</td>", hotPass.Radius);
                                html.AppendFormat("<td class='row right'>{0:0.##}mm</td>", hotPass.LandingWidth);
                            }
                            html.AppendFormat("</tr>");
                        }
                        else if (_hotPass is WeldBevelRegionHotPassVType)
                        {
                            WeldBevelRegionHotPassVType hotPass = (WeldBevelRegionHotPassVType)_hotPass;
                            html.AppendFormat("<tr style='background-color: {0}'>", WeldBevelRegionHotPass.Color.Name);
                            html.AppendFormat("<td class='row'>{0}</td>", hotPass.Name);
                            html.AppendFormat("<td class='row'>{0:0.##}°</td>", hotPass.Angle);

                            if (Controller.Options.PreferedUnits() == ValueScaleUnit.IN)
                                html.AppendFormat("<td class='row'>{0:0.##}\"</td>", hotPass.HeightIN);
                            else
                                html.AppendFormat("<td class='row'>{0:0.##}mm</td>", hotPass.Height);
                            html.AppendFormat("<td class='row'>&nbsp;</td>");
                            html.AppendFormat("</tr>");
                        }
                    }

                    if (_root != null)
                    {
                        html.AppendFormat("<tr style='background-color: {0}'>", WeldBevelRegionRoot.Color.Name);
                        html.AppendFormat("<td class='row'>{0}</td>", _root.Name);
                        html.AppendFormat("<td class='row'>&nbsp;</td>");
                        if (Controller.Options.PreferedUnits() == ValueScaleUnit.IN)
                        {
                            html.AppendFormat("<td class='row'>{0:0.##}\"</td>", _root.HeightIN);
                            html.AppendFormat("<td class='row'>{0:0.##}\"</td>", _root.GapWidthIN);
                        }
                        else
                        {
                            html.AppendFormat("<td class='row'>{0:0.##}mm</td>", _root.Height);
                            html.AppendFormat("<td class='row'>{0:0.##}mm</td>", _root.GapWidth);
                        }
                        if (HotPass is WeldBevelRegionHotPassJType)
                        {
                            html.AppendFormat("<td class='row'>&nbsp;</td>");
                            // The landing cell for the root row is left empty without a
                            // non-breaking space.
                            html.AppendFormat("<td class='row right'></td>");
                        }
                        html.AppendFormat("</tr>");
                    }
                    if (_rootFills != null)
                    {
                        foreach (WeldBevelRegionRootFill region in _rootFills)
                        {
                            html.AppendFormat("<tr style='background-color: {0}'>", WeldBevelRegionRootFill.Color.Name);
                            html.AppendFormat("<td class='row'>{0}</td>", region.Name);
                            html.AppendFormat("<td class='row'>{0:0.##}°</td>", region.Angle);
                            if (Controller.Options.PreferedUnits() == ValueScaleUnit.IN)
                                html.AppendFormat("<td class='row'>{0:0.##}\"</td>", region.HeightIN);
                            else
                                html.AppendFormat("<td class='row'>{0:0.##}mm</td>", region.Height);
                            html.AppendFormat("<td class='row'>&nbsp;</td>");
                            if (HotPass is WeldBevelRegionHotPassJType)
                            {
                                html.AppendFormat("<td class='row'>&nbsp;</td>");
                                html.AppendFormat("<td class='row right'>&nbsp;</td>");
                            }
                            html.AppendFormat("</tr>");
                        }
                    }
                    html.AppendFormat("</table>"); //Table End
                }
                // The cap table lists each existing cap's height, the length of its cap line as
                // its width, and its overlap. In inch mode the width is divided by 25.4 mm per
                // inch.
                if (HasTopCap || HasBottomCap)
                {
                    html.AppendFormat("<br />");
                    html.AppendFormat("<table border=0 cellSpacing=0 cellPadding=4>"); //Table Start
                    //Header Row
                    html.AppendFormat("<tr>");
                    html.AppendFormat("<td class='header'>Cap</td>");
                    html.AppendFormat("<td class='header'>Height</td>");
                    html.AppendFormat("<td class='header'>Width</td>");
                    html.AppendFormat("<td class='header'>Overlap</td>");
                    html.AppendFormat("</tr>");
                    if (HasTopCap)
                    {
                        html.AppendFormat("<tr>");
                        html.AppendFormat("<td class='row'>Top</td>");

                        if (Controller.Options.PreferedUnits() == ValueScaleUnit.IN)
                        {
                            html.AppendFormat("<td class='row'>{0:0.##}\"</td>", TopCap.HeightIN);
                            html.AppendFormat("<td class='row'>{0:0.##}\"</td>", BuildTopCapLine(Document.SubjectPiece).Length / 25.4f);
                            html.AppendFormat("<td class='row'>{0:0.##}\"</td>", TopCap.OverlapIN);
                        }
                        else
                        {
                            html.AppendFormat("<td class='row'>{0:0.##}mm</td>", TopCap.Height);
                            html.AppendFormat("<td class='row'>{0:0.##}mm</td>", BuildTopCapLine(Document.SubjectPiece).Length);
                            html.AppendFormat("<td class='row'>{0:0.##}mm</td>", TopCap.Overlap);
                        }
                        html.AppendFormat("</tr>");
                    }
                    if (HasBottomCap)
                    {
                        html.AppendFormat("<tr>");
                        html.AppendFormat("<td class='row'>Bottom</td>");

                        if (Controller.Options.PreferedUnits() == ValueScaleUnit.IN)
                        {
                            html.AppendFormat("<td class='row'>{0:0.##}\"</td>", BottomCap.HeightIN);
                            html.AppendFormat("<td class='row'>{0:0.##}\"</td>", BuildBottomCapLine(Document.SubjectPiece).Length / 25.4f);
                            html.AppendFormat("<td class='row'>{0:0.##}\"</td>", BottomCap.OverlapIN);
                        }
                        else
                        {
                            html.AppendFormat("<td class='row'>{0:0.##}mm</td>", BottomCap.Height);
                            html.AppendFormat("<td class='row'>{0:0.##}mm</td>", BuildBottomCapLine(Document.SubjectPiece).Length);
                            html.AppendFormat("<td class='row'>{0:0.##}mm</td>", BottomCap.Overlap);
                        }
                        html.AppendFormat("</tr>");
                    }
                    html.AppendFormat("</table>"); //Table End
                }
                return html.ToString();
            }
        }
        public string ZonesTable
        {
            get
            {
                // One row per zone in current list order, using the zone's own label properties;
                // only the unit suffix is chosen here.
                StringBuilder html = new StringBuilder();

                html.AppendFormat("<table border=0 cellSpacing=0 cellPadding=4>"); //Table Start

                //Header Row
                html.AppendFormat("<tr>");
                html.AppendFormat("<td class='header'>Zone</td>");
                html.AppendFormat("<td class='header'>Angle</td>");
                html.AppendFormat("<td class='header'>Length</td>");
                html.AppendFormat("<td class='header'>Height</td>");
                html.AppendFormat("<td class='header right'>Depth</td>");
                html.AppendFormat("</tr>");

                foreach (WeldZone z in Zones)
                {
                    html.AppendFormat("<tr>");
                    html.AppendFormat("<td class='row'>{0}</td>", z.Name);
                    html.AppendFormat("<td class='row'>{0}°</td>", z.AngleLabel);
                    string unit = "mm";
                    if (Controller.Options.PreferedUnits() == ValueScaleUnit.IN) unit = "\"";
                    html.AppendFormat("<td class='row'>{0}{1}</td>", z.LengthLabel, unit);
                    html.AppendFormat("<td class='row'>{0}{1}</td>", z.HeightLabel, unit);
                    html.AppendFormat("<td class='row right'>{0}{1}</td>",z.DepthLabel,unit);
                    html.AppendFormat("</tr>");
                }
                html.AppendFormat("</table>"); //Table End

                return html.ToString();
            }
        }

        /// <summary>
        /// Count-mode depths and the J hot-pass target angle used by BuildWeldZones mode 2.
        /// </summary>
        public double CapZoneDepth { get { return _capZoneDepth; } set { _capZoneDepth = value; } }
        public double RootZoneDepth { get { return _rootZoneDepth; } set { _rootZoneDepth = value; } }
        public double HotPassAngle { get { return _hotPassAngle; }  set { _hotPassAngle = value; } }

        // Load & Save

        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            // Create a Polyline Node
            XmlElement PolylineNode = base.BuildXMLNode(doc);

            // Marks the node as an advanced bevel and saves every zone setting as an attribute.
            // The attribute names, including "BottonVolDepth", must match the keys read in
            // XMLNodeLoad.
            sytarexXML.AddAttribute(PolylineNode, "Type", "Advanced");

            sytarexXML.AddAttribute(PolylineNode, "ZoneGenerationMode", this._zoneGenerationMode);
            sytarexXML.AddAttribute(PolylineNode, "UfMax", this._ufZoneMaxLength);
            sytarexXML.AddAttribute(PolylineNode, "FillMax", this._fillZoneMaxLength);
            sytarexXML.AddAttribute(PolylineNode, "HotPassMax", this._hotPassZoneMaxLength);
            sytarexXML.AddAttribute(PolylineNode, "RootMax", this._rootZoneMaxLength);
            sytarexXML.AddAttribute(PolylineNode, "VolumetricMax", this._volumetricZoneMaxHeight);

            sytarexXML.AddAttribute(PolylineNode, "UfOverlap", this._ufOverlap);
            sytarexXML.AddAttribute(PolylineNode, "RootOverlap", this._rootOverlap);
            sytarexXML.AddAttribute(PolylineNode, "VrOverlap", this._vrOverlap);
            sytarexXML.AddAttribute(PolylineNode, "VrWeldBevelSnap", this._vrWeldBevelSnap);
            sytarexXML.AddAttribute(PolylineNode, "VrSeperateFillAndHP", this._vrSeperateFillAndHP);

            sytarexXML.AddAttribute(PolylineNode, "NumFillZones", this._numFillZones);
            sytarexXML.AddAttribute(PolylineNode, "NumVolZones", this._numVolZones);
            sytarexXML.AddAttribute(PolylineNode, "HotPassOverlap", this._hotPassOverlap);
            sytarexXML.AddAttribute(PolylineNode, "HotPassAngle", this._hotPassAngle);

            sytarexXML.AddAttribute(PolylineNode, "TopVolDepth", this._topVolDepth);
            sytarexXML.AddAttribute(PolylineNode, "BottonVolDepth", this._bottomVolDepth);
            sytarexXML.AddAttribute(PolylineNode, "CapZoneDepth", this._capZoneDepth);
            sytarexXML.AddAttribute(PolylineNode, "RootZoneDepth", this._rootZoneDepth);
            


            // Save Regions
            if(_upperFill != null) PolylineNode.AppendChild(_upperFill.BuildXMLNode(doc));
            // Each region writes its own element. The Fills and RootFills containers are written
            // whenever the lists exist, even if empty.
            if (_hotPass != null) PolylineNode.AppendChild(_hotPass.BuildXMLNode(doc));
            if (_root != null) PolylineNode.AppendChild(_root.BuildXMLNode(doc));
            if (_fills != null)
            {
                XmlElement Fills = doc.CreateElement("Fills");
                foreach (WeldBevelRegionFill fill in _fills)
                {
                    Fills.AppendChild(fill.BuildXMLNode(doc));
                }
                PolylineNode.AppendChild(Fills);
            }
            if (_rootFills != null)
            {
                XmlElement RootFills = doc.CreateElement("RootFills");
                foreach (WeldBevelRegionRootFill fill in _rootFills)
                {
                    RootFills.AppendChild(fill.BuildXMLNode(doc));
                }
                PolylineNode.AppendChild(RootFills);
            }
            if (_kFill != null) PolylineNode.AppendChild(_kFill.BuildXMLNode(doc));
            if (_offsetFill != null) PolylineNode.AppendChild(_offsetFill.BuildXMLNode(doc));
            // Caps are written under explicit element names so the loader can tell top from
            // bottom.
            if (_topCap != null) PolylineNode.AppendChild(_topCap.BuildXMLNode(doc, "TopCap"));
            if (_bottomCap != null) PolylineNode.AppendChild(_bottomCap.BuildXMLNode(doc, "BottomCap"));


            //Save Zones
            sytarexXML.AddAttribute(PolylineNode, "ShowZones", _showZones);
            // Zones follow the regions as one "Zones" element holding each zone's own node.
            sytarexXML.AddAttribute(PolylineNode, "AutoGenerate", _autoGenerate);

            XmlElement Zones = doc.CreateElement("Zones");
            PolylineNode.AppendChild(Zones);
            foreach (WeldZone zone in _zones) Zones.AppendChild(zone.BuildXMLNode(doc));


            return PolylineNode;
        }
        /// <summary>
        /// Restores settings, regions, caps and zones. Attribute defaults match the field
        /// initializers, so files without an attribute load with the same values as a new bevel.
        /// </summary>
        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);

            this._zoneGenerationMode = Node.GetAttributeInt("ZoneGenerationMode", 1);
            this._ufZoneMaxLength = Node.GetAttributeDouble("UfMax", 1.2);
            this._fillZoneMaxLength = Node.GetAttributeDouble("FillMax", 3.5);
            this._hotPassZoneMaxLength = Node.GetAttributeDouble("HotPassMax", 3.5);
            this._rootZoneMaxLength = Node.GetAttributeDouble("RootMax", 1.2);
            this._volumetricZoneMaxHeight = Node.GetAttributeDouble("VolumetricMax", 8);

            this._ufOverlap = Node.GetAttributeBool("UfOverlap", false);
            this._rootOverlap = Node.GetAttributeBool("RootOverlap", false);
            this._vrOverlap = Node.GetAttributeBool("VrOverlap", false);
            this._vrWeldBevelSnap = Node.GetAttributeBool("VrWeldBevelSnap", false);
            this._vrSeperateFillAndHP = Node.GetAttributeBool("VrSeperateFillAndHP", false);

            this._numFillZones = Node.GetAttributeInt("NumFillZones", 5);
            this._numVolZones = Node.GetAttributeInt("NumVolZones", 5);
            this._hotPassOverlap = Node.GetAttributeDouble("HotPassOverlap", 0);
            this._hotPassAngle = Node.GetAttributeDouble("HotPassAngle", 50);

            this._topVolDepth = Node.GetAttributeDouble("TopVolDepth", 3);
            this._bottomVolDepth = Node.GetAttributeDouble("BottonVolDepth", 3);
            this._capZoneDepth = Node.GetAttributeDouble("CapZoneDepth", 2);
            this._rootZoneDepth = Node.GetAttributeDouble("RootZoneDepth", 2);

            // Files carrying "TargetSize" use an older attribute set, and those values override
            // the limits read above.
            if (sytarexXML.AttributeExists(Node, "TargetSize")) // Old Pre-save format
            {
                this._fillZoneMaxLength = Node.GetAttributeDouble("TargetSize", 3.5);
                this._ufZoneMaxLength = Node.GetAttributeDouble("NotchSize", 1.2);
                this._volumetricZoneMaxHeight = Node.GetAttributeDouble("VolumetricSize", 8);
            }
            // Regions            
            XmlElement UpperFillNode = Node.FindNode("UpperFill");
            if (UpperFillNode != null)
            {
                _upperFill = new WeldBevelRegionUpperFill();
                _upperFill.XMLNodeLoad(UpperFillNode);
            }

            XmlElement RootNode = Node.FindNode("Root");
            if (RootNode != null)
            {
                _root = new WeldBevelRegionRoot();
                _root.XMLNodeLoad(RootNode);
            }
            XmlElement HotPassNode = Node.FindNode("HotPass");
            if (HotPassNode != null)
            {
                // The hot-pass element's Type picks the subclass: "J" or a missing value loads a J
                // type, and "V" or "CRC" loads a V type.
                string hotPassType = sytarexXML.GetAttribute(HotPassNode, "Type", "J");
                if (hotPassType == "J") _hotPass = new WeldBevelRegionHotPassJType();
                else if (hotPassType == "V" || hotPassType == "CRC") _hotPass = new WeldBevelRegionHotPassVType();

                _hotPass.XMLNodeLoad(HotPassNode);
            }

            XmlElement FillNode = Node.FindNode("Fills");
            if (FillNode != null)
            {
                _fills = new List<WeldBevelRegionFill>();
                // Every child element is read as one region in file order, keeping the
                // top-to-bottom ordering that AddFills and AddRootFills rely on.
                foreach (XmlElement f in FillNode.ChildNodes)
                {
                    WeldBevelRegionFill fill = new WeldBevelRegionFill();
                    fill.XMLNodeLoad(f);
                    _fills.Add(fill);
                }
            }
            XmlElement RootFillNode = Node.FindNode("RootFills");
            if (RootFillNode != null)
            {
                _rootFills = new List<WeldBevelRegionRootFill>();
                foreach (XmlElement f in RootFillNode.ChildNodes)
                {
                    WeldBevelRegionRootFill fill = new WeldBevelRegionRootFill();
                    fill.XMLNodeLoad(f);
                    _rootFills.Add(fill);
                }
            }
            XmlElement KFillNode = Node.FindNode("KFill");
            if (KFillNode != null)
            {
                // A K-fill clears the stacked regions read above, so the loaded bevel takes the
                // K-fill path in BuildWeldBevel.
                ClearRegions();
                _kFill = new WeldBevelRegionKFill();
                _kFill.XMLNodeLoad(KFillNode);
            }
            XmlElement OffsetFillNode = Node.FindNode("OffsetFill");
            if (OffsetFillNode != null)
            {
                ClearRegions();
                _offsetFill = new WeldBevelRegionOffsetFill();
                _offsetFill.XMLNodeLoad(OffsetFillNode);
            }

            // Caps
            XmlElement TopCapNode = Node.FindNode("TopCap");
            // A missing cap element sets that cap to null, so a loaded bevel can lack caps even
            // though new instances always start with both.
            if (TopCapNode != null)
            {
                _topCap = new WeldBevelRegionCap(WeldBevelRegionCap.CapTypes.Top);
                _topCap.XMLNodeLoad(TopCapNode);
            }
            else _topCap = null;
            XmlElement BottomCapNode = Node.FindNode("BottomCap");
            if (BottomCapNode != null)
            {
                _bottomCap = new WeldBevelRegionCap(WeldBevelRegionCap.CapTypes.Bottom);
                _bottomCap.XMLNodeLoad(BottomCapNode);
            }
            else _bottomCap = null;

            // Zones
            bool zonesPref = Node.GetAttributeBool("ShowZones", false);
            // Zones are shown only if the file asked for it and the zonal module is available.
            _showZones = (zonesPref && Controller.MODULE_Zonal);

            _autoGenerate = Node.GetAttributeBool("AutoGenerate", true);
            _zones = new List<WeldZone>();
            // Any exception while reading zones is swallowed. Zones read before the failure remain
            // in the list and the load still completes.
            try
            {
                XmlElement ZoneNode = Node.FindNode("Zones");
                if (ZoneNode != null)
                {
                    foreach (XmlElement z in ZoneNode.ChildNodes)
                    {
                        WeldZone zone = new WeldZone();
                        zone.XMLNodeLoad(z);
                        _zones.Add(zone);
                    }
                }
            }
            catch (Exception)
            {
                // pre-volumetric save format
            }
        }

        /// <summary>
        /// Every outline point goes through here. Y is clamped to the top surface at 0. A left-side
        /// point exactly on the centre line is nudged to -0.00001 so it stays on the negative side,
        /// while right-side points keep X = 0. The point goes to the shared Points list and to its
        /// side's list.
        /// </summary>
        private void AddWeldPoint(ref esgPoint thePoint, bool right = false)
        {
            if (thePoint.Y > 0) thePoint.Y = 0;

            if (thePoint.X == 0 && !right) thePoint.X = -0.00001;

            AddPoint(thePoint);
            if (right) _rightPoints.Add(thePoint);
            else _leftPoints.Add(thePoint);
        }

        /// <summary>
        /// Appends the mirror of the current outline, walking backwards from the last point so the
        /// right side runs bottom-up. The start index is fixed before any point is added, so newly
        /// appended points are not mirrored again. Each copy keeps its PointType and is tagged as a
        /// right point.
        /// </summary>
        public void MirrorPoints()
        {
            for (int i = Points.Count - 1; i >= 0; i--)
            {
                esgPoint thePoint = new esgPoint(-Points[i].X, Points[i].Y, Points[i].PointType);              
                AddWeldPoint(ref thePoint, true);
            }
        }
    }
}
