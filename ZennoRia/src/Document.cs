/*
 * Holds the whole open workspace as process-wide static state: the inspected piece, the
 * calibration block piece, the probe list, defects, drawing set, zonal calibration block and
 * solver options. The static constructor builds every part once, and New later replaces or clears
 * them and then notifies the Controller. WorkspaceXML turns that state into one XML string and
 * back. Its getter writes a Workspace root with one child section per part. Its setter dispatches
 * each child element by name to the matching part's loader. Because New reassigns these static
 * fields, code should read them again after a New rather than keep old references.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using SYTAREX.Services;
using ZennoRia.Defects;
using static SYTAREX.Services.Utility;
using System.Diagnostics;
using ZennoRia.UTObjects;
using ZennoRia.UTObjects.Base;
using ZennoRia.UTObjects.Traditional;
using ZennoRia.PA;
using ZennoRia.CalBlock;
using ZennoRia.TOFD;

namespace ZennoRia
{
    /// <summary>
    /// Has no instances; every member is static, so one workspace exists per process.
    /// </summary>
    static internal class Document
    {
        /// <summary>
        /// PieceMode reads and writes through this field, so it must never be null; the static
        /// constructor and New both assign it.
        /// </summary>
        public static SubjectPiece SubjectPiece;
        public static CalBlockPiece CalBlock;

        /// <summary>
        /// The static constructor and New set this to the same instance as SubjectPiece; nothing in
        /// this class points it at CalBlock.
        /// </summary>
        internal static PieceBase CurrentPiece;

        /// <summary>
        /// Holds probes of every kind in insertion order; UTProbes and PAProbes filter it, and
        /// WorkspaceXML writes the probes in this order.
        /// </summary>
        public static List<ProbeBase>Probes = new List<ProbeBase>();
        public static WorkspaceInformation DrawingInfo;
        public static DefectCollection Defects;
        public static DrawingSet DrawingSet;
        public static ZonalCalBlock ZonalCalBlock;
        public static ZonalSolverOptions ZonalSolverOptions;

        /// <summary>
        /// A plain flag with no side effects; nothing in this class sets or clears it, and New
        /// leaves it untouched.
        /// </summary>
        static private bool _changed;
        static public bool Changed
        {
            get 
            {
                return _changed;
            }
            set
            {
                _changed = value;
            }
        }

        /// <summary>
        /// Forwards to whatever SubjectPiece currently holds, so once New replaces the piece, the
        /// mode belongs to the new one.
        /// </summary>
        public static PieceTypeEnum PieceMode
        {
            get
            {
                return SubjectPiece.PieceMode;
            }
            set
            {
                SubjectPiece.PieceMode = value;
            }
        }

        /// <summary>
        /// Runs once on first use of the class, so every part exists before the first load or save.
        /// The three transducer-face lists on Controller are also started empty here, and New does
        /// not recreate them.
        /// </summary>
        static Document()
        {
            CurrentPiece = SubjectPiece = new SubjectPiece();

            CalBlock = new CalBlockPiece();            

            DrawingInfo = new WorkspaceInformation();

            Defects = new DefectCollection();

            DrawingSet = new DrawingSet();
           
            ZonalCalBlock = new ZonalCalBlock();

            ZonalSolverOptions = new ZonalSolverOptions();

            Controller.TransducerFaces = new List<MiraRa.esgLine>();
            Controller.PATransducerFaces = new List<MiraRa.esgLine>();
            Controller.UTTransducerFaces = new List<MiraRa.esgLine>();
        }

        /// <summary>
        /// Filters Probes lazily through yield, so each enumeration sees the list as it is at that
        /// moment. Adding or removing probes while iterating makes the List enumerator throw
        /// InvalidOperationException.
        /// </summary>
        public static IEnumerable<UTProbe> UTProbes
        {
            get
            {
                foreach (var probe in Probes)
                {
                    if (probe is UTProbe)
                    {
                        var probeUT = (UTProbe)probe;
                        yield return probeUT;
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy filter as UTProbes, keeping only PAProbe instances.
        /// </summary>
        public static IEnumerable<PAProbe> PAProbes
        {
            get
            {
                foreach (var probe in Probes)
                {
                    if (probe is PAProbe)
                    {
                        var probePA = (PAProbe)probe;
                        yield return probePA;
                    }
                }

            }
        }

        /// <summary>
        /// Creates the probe class that matches the type and appends it to Probes. It returns that
        /// same instance so the caller can configure it; the XML loader relies on this to register
        /// each probe before parsing its node.
        /// </summary>
        public static ProbeBase AddProbe(ProbeTypes probeType)
        {
            ProbeBase probe = null;
            if (probeType == ProbeTypes.PA)
                probe = new PAProbe();
            else
            if (probeType == ProbeTypes.UT)
                probe = new UTProbe();
            else
            if (probeType == ProbeTypes.TOFD)
                probe = new TOFDProbe();

            Probes.Add(probe);

            return probe;
        }

        /// <summary>
        /// Inner XML of the InspectionWare section as last loaded; the getter writes it back
        /// unchanged, so that section round-trips without being parsed. New does not reset it.
        /// </summary>
        static string _XMLInspectionWare = "";
        public static string WorkspaceXML
        {
            get
            {
                // The root element is built detached and attached to the document only after the
                // layer sections are written; the parts serialised after that receive the document
                // and append to this root.
                XmlDocument document = new XmlDocument();

                var workspaceNode = document.CreateElement("Workspace");
                workspaceNode.AddAttribute("Version", Controller.SoftwareVersion);
                workspaceNode.AddAttribute("SchemaVersion", Controller.SchemaVersion);
                workspaceNode.AddAttribute("BuildVersion", FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion);

                DrawingInfo.PopulateXMLNode(workspaceNode);

                {
                    var node = document.CreateElement("InspectionWare");
                    node.InnerXml = _XMLInspectionWare;
                    workspaceNode.AppendChild(node);
                }

                // Stores the piece mode as its integer enum value; the setter casts the same
                // integer back to PieceTypeEnum.
                workspaceNode.AddAttribute("CustomPiece", (int)SubjectPiece.PieceMode);
                XmlElement pieceNode = SubjectPiece.BuildXMLNode(document);
                workspaceNode.AppendChild(pieceNode);

                workspaceNode.AppendChild(CalBlock.BuildXMLNode(document));
                // Outside diameter derived from the piece node as twice the wall thickness plus
                // the ID attribute. For example, Thickness 10 and ID 100 give PipeDiameter 120.
                double thickness = pieceNode.GetAttributeDouble("Thickness");
                double _ID = pieceNode.GetAttributeDouble("ID");
                workspaceNode.AddAttribute("PipeDiameter", thickness * 2d + _ID);
                workspaceNode.AddAttribute("WallThickness", thickness);
                // Probes are written as sibling elements in list order, and the setter recreates
                // them in that same order.
                foreach (var probe in Probes)
                {
                    workspaceNode.AppendChild(probe.BuildXMLNode(document));
                }

                // Side-view layers go under Layers and top-view layers under RedlinesTop; the
                // setter maps those names back to the same collections.
                var node1 = workspaceNode.AddElement("Layers");
                SubjectPiece.SideViewGeometryLayers.XMLSave(node1);

                node1 = workspaceNode.AddElement("RedlinesTop");
                SubjectPiece.TopViewGeometryLayers.XMLSave(node1);

                node1 = workspaceNode.AddElement("CalBlockSideViewGeometryLayers");
                CalBlock.SideViewGeometryLayers.XMLSave(node1);

                node1 = workspaceNode.AddElement("CalBlockTopViewGeometryLayers");
                CalBlock.TopViewGeometryLayers.XMLSave(node1);

                document.AppendChild(workspaceNode);

                // Defects and ZonalSolverOptions build their nodes from the document and return
                // them, whereas DrawingSet is handed the root and writes into it itself.
                var defectsNode = Defects.XMLSave(document);
                workspaceNode.AppendChild(defectsNode);

                var node2 = ZonalCalBlock.BuildXMLNode(document);
                workspaceNode.AppendChild(node2);

                var node3 = ZonalSolverOptions.XMLSave(document);
                workspaceNode.AppendChild(node3);

                DrawingSet.XmlSave(workspaceNode);                

                return document.OuterXml;
            }
            set
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(value);

                // Reads attributes from the document's first child, which the getter makes the
                // Workspace root. The schema version is stored on Controller before any part is
                // parsed.
                Controller.CurrentSchemaVersion = document.FirstChild.GetAttributeInt("SchemaVersion");
                // The mode is applied before the Piece node is parsed, so SubjectPiece already
                // carries the stored mode while it reads its geometry.
                SubjectPiece.PieceMode = (PieceTypeEnum)document.FirstChild.GetAttributeInt("CustomPiece");                

                DrawingInfo.ParseXMLNode((XmlElement)document.FirstChild);

                // Each child is dispatched by a case-insensitive name match; an element whose name
                // matches none of the branches is skipped.
                foreach (XmlElement node in document.FirstChild)
                {
                    if (String.Compare(node.Name, "Piece", true) == 0)
                    {
                        SubjectPiece.ParseXMLNode(node);
                    }
                    else
                    if (String.Compare(node.Name, "CalBlockPiece", true) == 0)
                    {
                        CalBlock.ParseXMLNode(node);
                    }
                    else
                    if (String.Compare(node.Name, "InspectionWare", true) == 0)
                    {
                        _XMLInspectionWare = node.InnerXml;
                    }
                    else
                    if (String.Compare(node.Name, "Probe", true) == 0)
                    {
                        ProbeBase probe = null;
                        // Type is read with "PA" given as the fallback. A value other than PA,
                        // TOFD or UT leaves probe null, so nothing is added and the node is
                        // ignored.
                        var probeType = node.GetAttributeString("Type", "PA");

                        // Recognised types go through AddProbe, which appends to Probes. The list
                        // is not cleared here, so loading over a workspace that already has probes
                        // keeps them and adds the loaded ones after them.
                        if (probeType == "PA")
                            probe = AddProbe(ProbeTypes.PA);

                        if (probeType == "TOFD")
                            probe = AddProbe(ProbeTypes.TOFD);

                        if (probeType == "UT")
                            probe = AddProbe(ProbeTypes.UT);

                        if (probe != null)
                            probe.ParseXMLNode(node);
                    }
                    else
                    if (String.Compare(node.Name, "Layers", true) == 0)
                    {
                        SubjectPiece.SideViewGeometryLayers.XMLLoad(node);
                    }
                    else
                    if (String.Compare(node.Name, "RedlinesTop", true) == 0)
                    {
                        SubjectPiece.TopViewGeometryLayers.XMLLoad(node);
                    }
                    else
                    if (String.Compare(node.Name, "PieceGeoemtries", true) == 0)
                    {
                        // PieceGeoemtries and Redlines are also read into the side-view layers,
                        // the same target as Layers; when several are present, each loads into
                        // that collection in document order.
                        SubjectPiece.SideViewGeometryLayers.XMLLoad(node);
                    }
                    else
                    if (String.Compare(node.Name, "Redlines", true) == 0)
                    {
                        SubjectPiece.SideViewGeometryLayers.XMLLoad(node);
                    }
                    else
                    if (String.Compare(node.Name, "DefectCollection", true) == 0)
                    {
                        Defects.XMLLoad(node);
                    }
                    else
                    if (String.Compare(node.Name, "CalBlockSideViewGeometryLayers", true) == 0)
                    {
                        CalBlock.SideViewGeometryLayers.XMLLoad(node);
                    }
                    else
                    if (String.Compare(node.Name, "CalBlockTopViewGeometryLayers", true) == 0)
                    {
                        CalBlock.TopViewGeometryLayers.XMLLoad(node);
                    }
                    else
                    if (String.Compare(node.Name, "ZonalSolverOptions", true) == 0)
                    {
                        ZonalSolverOptions.XMLLoad(node);
                    }
                    else
                    if (String.Compare(node.Name, "ZonalCalBlock", true) == 0)
                    {
                        ZonalCalBlock.XMLNodeLoad(node);
                    }
                    else
                    if (String.Compare(node.Name, "CalBlock", true) == 0)
                    {
                        // An element named CalBlock is loaded into ZonalCalBlock, just like
                        // ZonalCalBlock itself; the calibration block piece is read from
                        // CalBlockPiece instead.
                        ZonalCalBlock.XMLNodeLoad(node);
                    }
                    else
                    if (String.Compare(node.Name, "DrawingSet", true) == 0)
                    {
                        DrawingSet.XmlLoad(node);

                        
                    }
                }
            }
        }

        /// <summary>
        /// Resets the workspace to an empty plate. Probes and defects are cleared, the other parts
        /// are replaced with fresh instances, and the author is set to the current OS user name.
        /// </summary>
        public static void New()
        {
            Controller.ReflectiveGeometries = null;
            Probes.Clear();
            Defects.Reset();
            ZonalSolverOptions = new ZonalSolverOptions();
            ZonalCalBlock = new ZonalCalBlock();
            // SubjectPiece must be replaced before PieceMode is set, because PieceMode writes into
            // whatever SubjectPiece holds at that moment.
            CurrentPiece = SubjectPiece = new SubjectPiece();
            CalBlock = new CalBlockPiece();
            PieceMode = PieceTypeEnum.Plate;

            DrawingSet = new DrawingSet();
            ZonalCalBlock = new ZonalCalBlock();

            SubjectPiece.SideViewGeometryLayers.Clear();
            SubjectPiece.TopViewGeometryLayers.Clear();

            CalBlock.SideViewGeometryLayers.Clear();
            CalBlock.TopViewGeometryLayers.Clear();

            PieceMode = PieceTypeEnum.Plate;
            DrawingInfo = new WorkspaceInformation();
            DrawingInfo.Author = Environment.UserName;            

            // Called last, so anything it triggers sees the fully reset state.
            Controller.OnNewDocument();
        }
    }
}
