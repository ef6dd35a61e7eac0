/*
 * Holds the settings for solving phased-array beams across the zones of a weld: a list of zone
 * instructions, angle and threshold limits, distances before and after the weld, and the
 * presentation lists for fill and volumetric zones. The constructor builds a default instruction
 * table and gives each presentation list one default entry. GetSolveBeamParameters turns each
 * instruction that handles a given zone into a ZonalSolver.SolveBeamParameters, choosing the
 * presentation list by the zone's type. Clone and Copy give a copy with its own cloned
 * instructions, and XMLSave and XMLLoad, with their file wrappers, carry every field through one
 * ZonalSolverOptions element that holds a nested Instructions element.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ZennoRia.UTObjects.Weld;
using SYTAREX.Services;
using System.Linq;

namespace ZennoRia.PA {
    public class ZonalSolverOptions {
        /// <summary>
        /// Filled by InitInstructions in the constructor, replaced by Copy, and cleared and
        /// refilled by XMLLoad; GetSolveBeamParameters emits its results in this list's order.
        /// </summary>
        private List<ZonalSolverInstruction> _instructions;
        /// <summary>
        /// These starting values hold only for new instances, because XMLLoad overwrites each of
        /// them from attributes.
        /// </summary>
        private float _angleIncrement = 0.25f;
        private float _targetThreshold = 0.25f;
        private int _maxCatchAngle = 78;
        private int _maxSkips = 6;
        private float _distanceBeforeWeldFill = 5f;
        private float _distanceAfterWeldFill = 2f;
        private float _distanceBeforeWeldVol = 5f;
        private float _distanceAfterWeldVol = 2f;
        /// <summary>
        /// Starts empty here; the constructor adds WeldPlot to the fill list and BScan to the
        /// volumetric list, and XMLLoad falls back to those same single values when the saved
        /// attribute is blank.
        /// </summary>
        private List<Presentations> _presentationsFill = new List<Presentations>();
        private List<Presentations> _presentationsVol = new List<Presentations>();

        public ZonalSolverOptions() {
            InitInstructions();

            _presentationsFill.Add(Presentations.WeldPlot);
            _presentationsVol.Add(Presentations.BScan);
        }

        /// <summary>
        /// The setter stores the caller's list reference rather than a copy, so later changes the
        /// caller makes to that list show up in these options.
        /// </summary>
        public List<ZonalSolverInstruction> Instructions {
            get { return _instructions; }
            set { _instructions = value; }
        }

        public float AngleIncrement {
            get { return _angleIncrement; }
            set { _angleIncrement = value; }
        }

        public float TargetThreshold {
            get { return _targetThreshold; }
            set { _targetThreshold = value; }
        }

        public int MaxCatchAngle {
            get { return _maxCatchAngle; }
            set { _maxCatchAngle = value; }
        }

        public float DistanceBeforeWeldFill {
            get { return _distanceBeforeWeldFill; }
            set { _distanceBeforeWeldFill = value; }
        }

        public float DistanceAfterWeldFill {
            get { return _distanceAfterWeldFill; }
            set { _distanceAfterWeldFill = value; }
        }

        public float DistanceBeforeWeldVol {
            get { return _distanceBeforeWeldVol; }
            set { _distanceBeforeWeldVol = value; }
        }

        public float DistanceAfterWeldVol {
            get { return _distanceAfterWeldVol; }
            set { _distanceAfterWeldVol = value; }
        }

        public int MaxSkips {
            get { return _maxSkips; }
            set { _maxSkips = value; }
        }

        public List<Presentations> PresentationsFill {
            get { return _presentationsFill; }
            set { _presentationsFill = value; }
        }

        public List<Presentations> PresentationsVol {
            get { return _presentationsVol; }
            set { _presentationsVol = value; }
        }

        /// <summary>
        /// The getter joins the enum names with ", " and the setter splits on that same separator,
        /// so the two round-trip; for example, [WeldPlot, BScan] becomes "WeldPlot, BScan" and
        /// parses back to the same list.
        /// </summary>
        public string PresentationsFillLabel {
            get {
                if (_presentationsFill.Count > 0)
                    return string.Join(", ", _presentationsFill);
                else
                    return "";
            }
            set {
                List<Presentations> presentations = new List<Presentations>();

                // Splits only on a comma followed by one space, and a null value throws here; an
                // empty string yields one empty token that fails to parse, so the list ends up
                // empty.
                string[] vals = value.Split(new string[] {", "}, StringSplitOptions.None);

                foreach (string item in vals) {
                    Presentations p;

                    // Parsing ignores case, and any token that does not parse is skipped without
                    // an error.
                    if (Enum.TryParse(item, true, out p))
                        presentations.Add(p);
                }

                // Distinct drops repeats and keeps the first occurrence of each, so "BScan, bscan,
                // WeldPlot" gives [BScan, WeldPlot].
                _presentationsFill = presentations.Distinct().ToList();
            }
        }

        /// <summary>
        /// Mirrors PresentationsFillLabel for the volumetric list, with the same separator,
        /// case-insensitive parsing and removal of repeats.
        /// </summary>
        public string PresentationsVolLabel {
            get {
                if (_presentationsVol.Count > 0)
                    return string.Join(", ", _presentationsVol);
                else
                    return "";
            }
            set {
                List<Presentations> presentations = new List<Presentations>();

                string[] vals = value.Split(new string[] { ", " }, StringSplitOptions.None);

                foreach (string item in vals) {
                    Presentations p;

                    if (Enum.TryParse(item, true, out p))
                        presentations.Add(p);
                }

                _presentationsVol = presentations.Distinct().ToList();
            }
        }

        /// <summary>
        /// The new instance first builds the default instructions in its constructor, and Copy then
        /// replaces them with clones of this object's instructions.
        /// </summary>
        public ZonalSolverOptions Clone() {
            ZonalSolverOptions clone = new ZonalSolverOptions();
            clone.Copy(this);

            return clone;
        }

        /// <summary>
        /// Each instruction is cloned, so edits to the copy's instructions do not reach Source; the
        /// presentation lists become new lists holding the same enum values.
        /// </summary>
        public void Copy(ZonalSolverOptions Source) {
            _instructions = new List<ZonalSolverInstruction>();

            foreach (ZonalSolverInstruction item in Source.Instructions) {
                _instructions.Add(item.Clone());
            }

            _angleIncrement = Source.AngleIncrement;
            _targetThreshold = Source.TargetThreshold;
            _maxCatchAngle = Source.MaxCatchAngle;
            _maxSkips = Source.MaxSkips;
            _distanceBeforeWeldFill = Source.DistanceBeforeWeldFill;
            _distanceAfterWeldFill = Source.DistanceAfterWeldFill;
            _distanceBeforeWeldVol = Source.DistanceBeforeWeldVol;
            _distanceAfterWeldVol = Source.DistanceAfterWeldVol;
            _presentationsFill = new List<Presentations>(Source.PresentationsFill);
            _presentationsVol = new List<Presentations>(Source.PresentationsVol);
        }

        /// <summary>
        /// Discards any current instructions and rebuilds the default table; the zone types Root
        /// and Fills each get three entries, and each entry that handles a zone yields its own
        /// parameter set.
        /// </summary>
        public void InitInstructions() {
            _instructions = new List<ZonalSolverInstruction>();
            
            _instructions.Add(new ZonalSolverInstruction(ZoneTypes.Root, 0, 1, 55, 50, 60, 20, PathTypes.Direct, PAReceiveModes.PulseEcho, 30, 0, 20, 1, 1));
            _instructions.Add(new ZonalSolverInstruction(ZoneTypes.Root, 0, 1, 65, 60, 70, 20, PathTypes.Direct, PAReceiveModes.PulseEcho, 30, 0, 20, 1, 1));
            _instructions.Add(new ZonalSolverInstruction(ZoneTypes.Root, 1, 90, 20, PathTypes.Direct, PAReceiveModes.PulseEcho, 30, 0, 20, 1, 1));

            _instructions.Add(new ZonalSolverInstruction(ZoneTypes.HotPass, 25, 65, 12, PathTypes.SkipsMinimized, PAReceiveModes.PulseEcho, 30, 0, 20, 3, 0.8));

            _instructions.Add(new ZonalSolverInstruction(ZoneTypes.Fills, 0, 1, 60, 50, 70, 12, PathTypes.Direct, PAReceiveModes.PitchCatchAuto, 30, 0, 20, 3, 0.8));
            _instructions.Add(new ZonalSolverInstruction(ZoneTypes.Fills, 1, 15, 55, 36, 78, 12, PathTypes.Skipped, PAReceiveModes.PitchCatchAuto, 30, 0, 20, 3, 0.8));
            _instructions.Add(new ZonalSolverInstruction(ZoneTypes.Fills, 15, 65, 12, PathTypes.SkipsMinimized, PAReceiveModes.PulseEcho, 30, 0, 20, 3, 0.8));

            _instructions.Add(new ZonalSolverInstruction(ZoneTypes.UpperFill, 0, 90, 20, PathTypes.Skipped, PAReceiveModes.PulseEcho, 30, 0, 20, 1, 1));

            _instructions.Add(new ZonalSolverInstruction(ZoneTypes.FirstVolumetricRoot, 0, 0, 60, 50, 65, 12, PathTypes.Direct, PAReceiveModes.PulseEcho, 30, 4, 20, 1, 1));
            _instructions.Add(new ZonalSolverInstruction(ZoneTypes.VolumetricRoots, 0, 0, 45, 40, 50, 12, PathTypes.Direct, PAReceiveModes.PulseEcho, 30, 8, 20, 1.5, 0.8));
            _instructions.Add(new ZonalSolverInstruction(ZoneTypes.FirstVolumetric, 0, 0, 50, 45, 50, 12, PathTypes.Skipped, PAReceiveModes.PulseEcho, 30, 8, 20, 1.5, 0.8));
            _instructions.Add(new ZonalSolverInstruction(ZoneTypes.Volumetrics, 0, 0, 45, 40, 50, 12, PathTypes.Skipped, PAReceiveModes.PulseEcho, 30, 8, 20, 1.5, 0.8));
            _instructions.Add(new ZonalSolverInstruction(ZoneTypes.Volumetrics, 1, 90, 12, PathTypes.SkipsMinimized, PAReceiveModes.PulseEcho, 30, 8, 20, 1.5, 0.8));
        }

        /// <summary>
        /// Builds one parameter set for each instruction whose HandlesZone accepts the zone, in
        /// list order; a zone that no instruction handles gives an empty list.
        /// </summary>
        public List<ZonalSolver.SolveBeamParameters> GetSolveBeamParameters(WeldZone zone) {
            List<ZonalSolver.SolveBeamParameters> parameters = new List<ZonalSolver.SolveBeamParameters>();

            foreach (ZonalSolverInstruction instruction in _instructions) {
                if (instruction.HandlesZone(zone)) {
                    PAReceiveModes receiveMode = instruction.ReceiveMode;

                    // With no optimal angle set, the range is 45 to 135 around 90; UpperFill
                    // narrows it to 45 to 90 and Root to 90 to 135, while every other zone type
                    // keeps the full range.
                    double angleOptimal = 90;
                    double angleMin = angleOptimal - 45;
                    double angleMax = angleOptimal + 45;

                    // When an optimal angle is set, the instruction's own minimum and maximum are
                    // used as they stand, and the zone-type narrowing below is skipped.
                    if (instruction.BeamAngleOptimal.HasValue) {
                        angleOptimal = instruction.BeamAngleOptimal.Value;
                        angleMin = instruction.BeamAngleMin;
                        angleMax = instruction.BeamAngleMax;
                    }
                    else {
                        if (instruction.ZoneType == ZoneTypes.UpperFill) {
                            angleMax = angleOptimal;
                        }
                        else if (instruction.ZoneType == ZoneTypes.Root) {
                            angleMin = angleOptimal;
                        }
                    }

                    int beamAperture = instruction.BeamAperture;
                    PathTypes pathType = instruction.PathType;

                    double gain = instruction.Gain;
                    double globalGain = instruction.GlobalGain;
                    double gateThreshold = instruction.GateThreshold;
                    double reflectorSize = instruction.ReflectorSize;

                    double sizingCorrectionFactor = instruction.SizingCorrectionFactor;

                    // The list handed on is this object's own presentation list, not a copy, so
                    // every parameter set built for the same kind of zone shares one list object.
                    List<Presentations> presentations = new List<Presentations>();
                    // This tests the weld zone's type, not the instruction's ZoneType; only
                    // Volumetric and VolumetricRoot zones get the volumetric list, and every other
                    // zone gets the fill list.
                    if (zone.Type == WeldZone.ZoneTypes.Volumetric || zone.Type == WeldZone.ZoneTypes.VolumetricRoot)
                        presentations = _presentationsVol;
                    else
                        presentations = _presentationsFill;

                    parameters.Add(new ZonalSolver.SolveBeamParameters(receiveMode, angleOptimal, angleMin, angleMax, beamAperture, pathType, gain, globalGain, gateThreshold, reflectorSize, sizingCorrectionFactor, presentations));
                }
            }

            return parameters;
        }

        /// <summary>
        /// The element from XMLSave becomes the document's root before the document is written to
        /// FileSpec.
        /// </summary>
        public void XMLFileSave(string FileSpec) {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(XMLSave(doc));
            doc.Save(FileSpec);
        }

        public void XMLFileLoad(string FileSpec) {
            XmlDocument doc = new XmlDocument();
            doc.Load(FileSpec);
            // Only the ZonalSolverOptions element found in the loaded document is passed on; the
            // rest of the file is ignored.
            XmlElement node = doc.FindNode("ZonalSolverOptions");

            XMLLoad(node);
        }

        /// <summary>
        /// Every scalar field is overwritten from attributes of the same name that XMLSave writes.
        /// </summary>
        public void XMLLoad(XmlNode node) {
            _angleIncrement = node.GetAttributeFloat("AngleIncrement");
            _targetThreshold = node.GetAttributeFloat("TargetThreshold");
            _maxCatchAngle = node.GetAttributeInt("MaxCatchAngle");
            _maxSkips = node.GetAttributeInt("MaxSkips");

            _distanceBeforeWeldFill = node.GetAttributeFloat("DistanceBeforeWeldFill");
            _distanceAfterWeldFill = node.GetAttributeFloat("DistanceAfterWeldFill");
            _distanceBeforeWeldVol = node.GetAttributeFloat("DistanceBeforeWeldVol");
            _distanceAfterWeldVol = node.GetAttributeFloat("DistanceAfterWeldVol");

            // A missing or blank attribute falls back to the single default, and a value that is
            // present goes through the label setter, so unknown names are dropped and repeats are
            // removed.
            string presFill = node.GetAttributeString("PresentationsFill", "");
            if (string.IsNullOrEmpty(presFill))
                PresentationsFillLabel = Presentations.WeldPlot.ToString();
            else
                PresentationsFillLabel = presFill;

            string presVol = node.GetAttributeString("PresentationsVol", "");
            if (string.IsNullOrEmpty(presVol))
                PresentationsVolLabel = Presentations.BScan.ToString();
            else
                PresentationsVolLabel = presVol;

            // The current instructions are cleared before reading, so a loaded node replaces the
            // defaults entirely rather than adding to them.
            _instructions.Clear();

            // An Instructions child is required, because SelectSingleNode returns null without one
            // and the loop below would then throw after the list was already cleared.
            XmlNode instructionsNode = node.SelectSingleNode("Instructions");

            // Each Instruction element is parsed by ZonalSolverInstruction.XMLLoad and appended in
            // document order, which keeps the order XMLSave wrote.
            foreach (XmlElement instructionNode in instructionsNode.SelectNodes("Instruction")) {
                _instructions.Add(ZonalSolverInstruction.XMLLoad(instructionNode));
            }
        }

        /// <summary>
        /// The element is created by doc but not inserted into it; the caller must attach it, as
        /// XMLFileSave does by making it the root.
        /// </summary>
        public XmlElement XMLSave(XmlDocument doc) {
            XmlElement node = doc.CreateElement("ZonalSolverOptions");

            node.AddAttribute("AngleIncrement", _angleIncrement);
            node.AddAttribute("TargetThreshold", _targetThreshold);
            node.AddAttribute("MaxCatchAngle", _maxCatchAngle);
            node.AddAttribute("MaxSkips", _maxSkips);

            node.AddAttribute("DistanceBeforeWeldFill", _distanceBeforeWeldFill);
            node.AddAttribute("DistanceAfterWeldFill", _distanceAfterWeldFill);
            node.AddAttribute("DistanceBeforeWeldVol", _distanceBeforeWeldVol);
            node.AddAttribute("DistanceAfterWeldVol", _distanceAfterWeldVol);

            // An empty list saves as an empty string, which XMLLoad reads as blank and replaces
            // with the default WeldPlot or BScan, so an empty list does not survive a save and
            // load.
            node.AddAttribute("PresentationsFill", PresentationsFillLabel);
            node.AddAttribute("PresentationsVol", PresentationsVolLabel);

            XmlElement instructionsNode = doc.CreateElement("Instructions");
            node.AppendChild(instructionsNode);

            // Each instruction appends its own child element to instructionsNode, which XMLLoad
            // later reads back as Instruction elements.
            foreach (ZonalSolverInstruction instruction in _instructions) {
                instruction.XmlSave(instructionsNode);
            }

            return node;
        }
    }
}
