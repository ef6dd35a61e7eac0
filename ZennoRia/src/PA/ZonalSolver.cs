/*
 * Generates the beams of a zonal beamset from the weld zones on the beamset's side, reading
 * per-zone settings from the document's solver options. For each zone the options supply a list of
 * parameter sets, and each set yields one beam. Setup fills the beam from the zone and parameters,
 * then Solve searches path type and inspection angle until the beam passes every check. The second
 * SolveBeams overload re-solves a single existing beam against its named zone and reinserts it.
 * SolveBeamParameters carries one instruction's values through that pipeline.
 */
using System;
using System.Collections.Generic;
using MiraRa;
using ZennoRia.UTObjects.Weld;

namespace ZennoRia.PA
{
    /// <summary>
    /// Places the zonal beamset's beams on the weld zones of its side, one per matching solver
    /// instruction, searching the inspection angle from the optimum outwards.
    /// </summary>
    public class ZonalSolver
    {
        public class SolveBeamParameters
        {
            public PAReceiveModes ReceiveMode;
            public double AngleOptimal, AngleMin, AngleMax;
            public int BeamAperture;
            public PathTypes PathType;
            public double Gain, GlobalGain, GateThreshold, ReflectorSize, SizingCorrectionFactor;
            public List<Presentations> Presentations;

            public SolveBeamParameters(PAReceiveModes receiveMode, double angleOptimal, double angleMin, double angleMax, int beamAperture, PathTypes pathType, double gain, double globalGain, double gateThreshold, double reflectorSize, double sizingCorrectionFactor, List<Presentations> presentations)
            {
                ReceiveMode = receiveMode;
                AngleOptimal = angleOptimal;
                AngleMin = angleMin;
                AngleMax = angleMax;
                BeamAperture = beamAperture;
                PathType = pathType;
                Gain = gain;
                GlobalGain = globalGain;
                GateThreshold = gateThreshold;
                ReflectorSize = reflectorSize;
                SizingCorrectionFactor = sizingCorrectionFactor;
                Presentations = presentations;
            }
        }

        /// <summary>
        /// The beamset that receives the beams and whose Side selects the zone list. The options
        /// are read once, at construction, from the document.
        /// </summary>
        private readonly PABeamsetZonal _beamset;
        private readonly ZonalSolverOptions _options;

        public ZonalSolver(PABeamsetZonal beamset)
        {
            _beamset = beamset;
            _options = Document.ZonalSolverOptions;
        }

        private List<WeldZone> SideZones()
        {
            esgAdvancedWeldBevel weld = Document.SubjectPiece.AdvancedWeldBevel;
            // Without an advanced weld bevel there are no zones, so SolveBeams adds no beams.
            if (weld == null) return new List<WeldZone>();
            return _beamset.Side == WeldZone.ZoneSides.Right ? weld.RightZones : weld.LeftZones;
        }

        /// <summary>
        /// Adds a solved beam for every instruction that handles each zone, in zone order. Beams
        /// that find no valid path are kept (and show as invalid).
        /// </summary>
        public void SolveBeams()
        {
            foreach (WeldZone zone in SideZones())
            {
                List<SolveBeamParameters> parameters = _options.GetSolveBeamParameters(zone);
                for (int i = 0; i < parameters.Count; i++)
                {
                    PABeamZonal beam = _beamset.AddBeam();
                    // The first beam on a zone takes the plain zone name and later ones get a
                    // suffix counting from 2: zone A yields A, A-2, A-3.
                    beam.Label = i == 0 ? zone.Name : zone.Name + "-" + (i + 1);
                    Setup(beam, zone, parameters[i]);
                    // Setup runs before Solve so that the target Solve measures against is already
                    // on the beam.
                    Solve(beam, parameters[i]);
                }
            }
        }

        /// <summary>
        /// Re-solves one beam on its own zone, keeping the user's settings other than the angles,
        /// and puts it back at index.
        /// </summary>
        public void SolveBeams(PABeamZonal solveBeam, int index)
        {
            WeldZone zone = SideZones().Find(z => z.Name == solveBeam.ZoneName);
            if (zone != null)
            {
                List<SolveBeamParameters> parameters = _options.GetSolveBeamParameters(zone);
                // Prefers the parameter set with the beam's receive mode and falls back to the
                // first set. With no sets at all, the beam is not re-solved.
                SolveBeamParameters p = parameters.Find(x => x.ReceiveMode == solveBeam.ReceiveMode) ?? (parameters.Count > 0 ? parameters[0] : null);
                if (p != null)
                {
                    // Only the target data is refreshed from the zone. Aperture, gain and the
                    // other settings already on the beam stay as they are.
                    solveBeam.Target = zone.Target;
                    solveBeam.TargetAngle = zone.Angle;
                    solveBeam.TargetSide = zone.Side;
                    Solve(solveBeam, p);
                }
            }
            // The beam is added back even when its zone is not found or no parameters apply. The
            // index is clamped to the current count so it cannot point past the end.
            _beamset.AddBeam(solveBeam, Math.Min(index, _beamset.Beams.Count));
        }

        private void Setup(PABeamZonal beam, WeldZone zone, SolveBeamParameters p)
        {
            beam.ZoneName = zone.Name;
            beam.Target = zone.Target;
            beam.TargetAngle = zone.Angle;
            beam.TargetSide = zone.Side;
            beam.ReceiveMode = p.ReceiveMode;
            beam.ApertureElements = p.BeamAperture;
            beam.Gain = p.Gain;
            beam.GlobalGain = p.GlobalGain;
            beam.GateThreshold = p.GateThreshold;
            beam.ReflectorSize = p.ReflectorSize;
            beam.SizingCorrectionFactor = p.SizingCorrectionFactor;
            // A new list, so later edits to the beam's presentations do not touch the parameter
            // set's list.
            beam.BeamPresentations = new List<Presentations>(p.Presentations);
            bool volumetric = zone.Type == WeldZone.ZoneTypes.Volumetric || zone.Type == WeldZone.ZoneTypes.VolumetricRoot;
            // Volumetric and volumetric-root zones use the Vol distances; every other zone type
            // uses the Fill distances.
            double before = volumetric ? _options.DistanceBeforeWeldVol : _options.DistanceBeforeWeldFill;
            double after = volumetric ? _options.DistanceAfterWeldVol : _options.DistanceAfterWeldFill;
            // The gate starts at the before distance and covers both distances: before 3 and after
            // 5 give offset 3 and length 8.
            beam.GateOffset = before;
            beam.GateLength = (float)(before + after);
        }

        /// <summary>
        /// Tries the path types the instruction allows (direct before skipped) and the inspection
        /// angles from the optimum outwards; the first beam that reaches the probe, fits its
        /// elements, stays under the catch-angle limit and passes within the target threshold wins.
        /// </summary>
        private bool Solve(PABeamZonal beam, SolveBeamParameters p)
        {
            // Transmit and receive share the skip limit, the skip state and the angle on every
            // try.
            beam.TxMaxSkips = beam.RxMaxSkips = _options.MaxSkips;
            // For Either, direct is tried first and skipped second, so a direct solution at any
            // angle wins over any skipped one.
            bool[] skippedOptions = p.PathType == PathTypes.Direct ? new[] { false } : p.PathType == PathTypes.Skipped ? new[] { true } : new[] { false, true };
            foreach (bool skipped in skippedOptions)
                foreach (double angle in SearchAngles(p))
                {
                    beam.TxSkipped = beam.RxSkipped = skipped;
                    beam.TxInspectionAngle = angle;
                    beam.RxInspectionAngle = angle;
                    // Each candidate is rendered into a fresh unnamed layer before its validity,
                    // refracted angle and focus point are read.
                    beam.RenderToLayer(new esgLayer(""));
                    if (beam.Valid && beam.RefractedAngle <= _options.MaxCatchAngle && beam.ValidateElements(false)
                        && beam.TxFocusPoint.Distance(beam.Target) <= _options.TargetThreshold)
                        return true;
                }
            // If no candidate passes, the beam keeps the last path type and angle tried.
            return false;
        }

        private IEnumerable<double> SearchAngles(SolveBeamParameters p)
        {
            // The 0.01 floor keeps the loop advancing when the configured increment is zero or
            // negative.
            double step = Math.Max(0.01, _options.AngleIncrement);
            // The optimum is clamped into AngleMin..AngleMax before the search starts.
            double optimal = Math.Min(p.AngleMax, Math.Max(p.AngleMin, p.AngleOptimal));
            yield return optimal;
            // Alternates outward, upper side first, until both sides leave the range: optimum 60,
            // range 45..70 and step 5 yield 60, 65, 55, 70, 50, 45.
            for (double d = step; optimal - d >= p.AngleMin || optimal + d <= p.AngleMax; d += step)
            {
                if (optimal + d <= p.AngleMax) yield return optimal + d;
                if (optimal - d >= p.AngleMin) yield return optimal - d;
            }
        }
    }
}
