/*
 * Builds a focal law file from a phased-array beamset for export. MakeFocalLaws first renders the
 * beamset with temporary display flags so that each beam carries calculated delays and a rendered
 * beam tree. It then turns each beam into one law: per-element transmit and receive delays in
 * nanoseconds, the exit point and focal depth in micrometres, and fixed hardware settings.
 * GetFocalLawFinder picks the wedge ray-trace corrections for high-temperature probes, and
 * GetFilterValue maps the beamset filter to a code. Options from frmSaveFocalLaw choose the
 * temperature mode and whether the refracted angle is zeroed.
 */
using System;
using ZennoRia.PA;
using System.Linq;
using MiraRa;
using MiraRa.Utilities;
using System.Collections.Generic;

namespace ZennoRia.Modules.FocalLaw
{
    class FocalLawHelper
    {
        /// <summary>
        /// Written as both TxDelay and RxDelay for an element in the law's span that has no delay
        /// entry.
        /// </summary>
        const int ElementDisabled = 65535;

        

        /// <summary>
        /// Truncates rather than rounds: t = 1.2345 µs gives 1234.5, stored as 1234 ns.
        /// </summary>
        static int getNanoSeconds(double t)
        {
            // the var t is in microseconds(as decimal)
            // Convert to nano seconds (integer)
            double nSecs = t * 1000;
            return (int)nSecs;
        }

        double doubleMod(double a, int b)
        {
            while (a < 0) //some how this works to force possative modulus
                a += b;

            while (a > b)
                a -= b;

            return a;
        }

        /// <summary>
        /// Wraps into 0–360 by whole turns: -30 becomes 330 and 725 becomes 5. Exactly 360 stays
        /// 360, because the second loop needs a value greater than 360.
        /// </summary>
        static float createLawAngle(double angle)
        {
            while (angle < 0) //some how this works to force possative modulus
                angle += 360;

            while (angle > 360)
                angle -= 360;

            return ((float)angle);
        }

        /// <summary>
        /// Truncates: 12.3456 mm gives 12345 µm.
        /// </summary>
        static int getMicroMeter(double mm)
        {
            return (int)(mm * 1000);
        }

        
        /// <summary>
        /// The finder gets beam corrections only when all three high-temperature conditions hold.
        /// In that case the wedge's ray-trace settings are enabled on the path toward the
        /// transducer and disabled on the path back from it. Otherwise the finder keeps its
        /// defaults.
        /// </summary>
        public static FocalLawFinder GetFocalLawFinder(ZennoRia.PA.PABeamset beamset)
        {

            FocalLawFinder f = new FocalLawFinder();
            if (Controller.MODULE_HighTemp && beamset.Probe.RenderHighTemp && beamset.Probe.Wedge.HighTempWedgeObject != null)
            {
                BeamCorrection b1 = new BeamCorrection(0, 0, 0, 0);
                b1.ObjectSettings[beamset.Probe.Wedge] = new RayTraceBlackBoxSettings() { Enabled = true };
                BeamCorrection b2 = new BeamCorrection(0, 0, 0, 0);
                b2.ObjectSettings[beamset.Probe.Wedge] = new RayTraceBlackBoxSettings() { Enabled = false };
                f.ToTransducerBeamCorrection = b1;
                f.FromTransducerBeamCorrection = b2;
            }
            return f;

        }

        public static void ShowMessage(string message)
        {
            frmInvalidSettingsMessage f = new frmInvalidSettingsMessage();
            f.MainMessage = message;
            f.ShowDialog();
        }


        static bool CompD(double a, double b, double tol = 0.01)
        {
            return System.Math.Abs(a - b) < tol;
        }

        /// <summary>
        /// Returns 0 for an empty filter type with no message. For any other type except "Band
        /// Pass", it matches the low/high pair within 0.01: 0.5/5 gives 1, 2/10 gives 2, and 5/15
        /// gives 3. For example, low 2.005 and high 10 gives 2. Band Pass and unmatched pairs show
        /// the warning and return 0.
        /// </summary>
        public static int GetFilterValue(ZennoRia.PA.PABeamset beamset)
        {
            if (beamset.FilterType == "")
                return 0;
            else
            {
                if (beamset.FilterType != "Band Pass")
                {
                    if (CompD(beamset.FilterLow, 0.5) && CompD(beamset.FilterHigh, 5))
                        return 1;
                    else if (CompD(beamset.FilterLow, 2) && CompD(beamset.FilterHigh, 10))
                        return 2;
                    else if (CompD(beamset.FilterLow, 5) && CompD(beamset.FilterHigh, 15))
                        return 3;
                }
                ShowMessage("$2179 Beamset filter settings not supported. No filter will be used.");
                return 0;
            }
        }

        /// <summary>
        /// Fills beam delays and beam trees before reading them, so the render must come first. It
        /// throws FocalLawExportException if a beam has no delays or no rendered beam tree, and
        /// ArgumentException for an unknown focus type. Laws are added to the file in beam order.
        /// </summary>
        public static LawFile MakeFocalLaws(ZennoRia.PA.PABeamset beamset, frmSaveFocalLaw.Options options, LawFileVersion version, int iterations = 100)
        {

            FocalLawFinder f = GetFocalLawFinder(beamset);

            var p = beamset.Probe;

            var matrix = p.GetBackBottomTransformMatrix();
            var  matrix2 = p.GetBackBottomTransformMatrixInverse();

            //force displayed to be problay there
            bool re_ht = beamset.Probe.RenderHighTemp;
            bool re_el = beamset.ShowElements;
            List<PABeam> beams;
            int res;

            // The finally block restores both display flags even if rendering throws. The options
            // therefore change only this export render, not the user's view.
            try
            {
                beamset.Probe.RenderHighTemp = options.UseHighTempFocalLaws;
                beamset.ShowElements = true;
                var layer = new esgLayer("");
                beamset.RenderToLayer(layer);
                // Zonal beamsets skip the focus calculation here. Their laws are built from the
                // first beam of each zone.
                if (!(beamset is PABeamsetZonal))
                    beamset.RenderFocusCalculations(layer, null, f, iterations, false, false);
            }
            finally
            {
                beamset.Probe.RenderHighTemp = re_ht;
                beamset.ShowElements = re_el;
            }

            beams = beamset.Beams;
            if ((beamset as PABeamsetZonal) != null)
                beams = (beamset as PABeamsetZonal).Beams.Select(bz => bz.Beams.First()).ToList();

            res = 0;
            int filter = FocalLawHelper.GetFilterValue(beamset);
            LawFile v = new LawFile();
            v.Version = version;

            foreach (PABeam beam in beams)
            {
                MiraRa.FocalLaw law = new MiraRa.FocalLaw();
                // A zonal beamset's law takes the wave mode, focus and catch of its own zone beam.
                PABeamset set = beamset is PABeamsetZonal zonal ? zonal.Beams[beams.IndexOf(beam)] : beamset;

                v.Add(law);

                var fDelays = beam.LastCalculatedDelays;
                if (fDelays == null)
                    throw new FocalLawExportException(FocalLawExportException.ErrorTypes.NullDelays);
                // Keys are absolute element indices within the aperture, not positions within the
                // law.
                var delays = fDelays.GetDelays(p.Transducer, Enumerable.Range(beam.StartElement, beam.ApertureElements));
                
                Dictionary<int, double> rxDelays = null;

				FocalLawDelays fCatchDelays = beam.LastCatchCalculatedDelays;
				int numElements = beam.ApertureElements;
				int delaysStart = beam.StartElement;
                var rbtree = beam.LastRenderedBeamTree ?? throw new FocalLawExportException(FocalLawExportException.ErrorTypes.NoBeamTree);
                BeamNodePath path = rbtree.GetBeamNodePathFromBeamset(beamset.VelocityMode);
                // One-way travel time in ns. A rendered catch beam tree adds its own path's time;
                // otherwise the else branches below double it for the round trip.
                res = getNanoSeconds(path.CalcTravelTime(new int[] { 0 }));

				if (fCatchDelays != null) 
				{
					rxDelays = fCatchDelays.GetDelays (p.Transducer, Enumerable.Range(beam.CatchElementStart, beam.CatchApetureElements));
					if (rxDelays != null) {
						// When a catch aperture exists, the law spans both apertures. With
						// transmit elements 10–25 and catch elements 20–35, delaysStart is 10 and
						// numElements is 26. The uncovered side of each aperture then gets
						// ElementDisabled.
						int firstElement = Math.Min (beam.StartElement, beam.CatchElementStart);
						int lastElement = Math.Max (beam.EndElement, beam.CatchElementEnd);

						delaysStart = firstElement;
						numElements = (lastElement - firstElement) + 1;
					}

                    if (beam.LastRenderedCatchBeamTree != null)
                    {
                        res += getNanoSeconds(beam.LastRenderedCatchBeamTree.GetBeamNodePathFromBeamset(beamset.VelocityMode).CalcTravelTime(new int[] { 0 }));
                    }
                    else
                    {
                        res *= 2;
                    }
                }
				else 
				{
					res *= 2;
				}
					
                // Law elements are numbered from 1 relative to delaysStart, so element 1 is
                // absolute index delaysStart.
                for (int i = 0; i < numElements; i++)
                {
                    Delay d = new Delay();
                    
                    d.ChannelGain = 0;
					d.Element = i + 1;
                    if (delays.ContainsKey(i + delaysStart))
                        d.TxDelay = getNanoSeconds(delays[i + delaysStart]);
                    else 
                        d.TxDelay = ElementDisabled;

					// Without catch delays, each element receives with its own transmit delay.
					if (rxDelays == null)
						d.RxDelay = d.TxDelay;
					else 
					{
						if (rxDelays.ContainsKey (i + delaysStart))
							d.RxDelay = getNanoSeconds (rxDelays [i + delaysStart]);
						else
							d.RxDelay = ElementDisabled;
					}

					d.Voltage = 45;
                    d.PulseWidth = 100;
					law.Add(d);
				}

                // Clones the path before trimming so that the beam tree's path stays whole. The
                // end of the first segment is then mapped through the inverse back-bottom matrix
                // into probe coordinates, and the wedge length is subtracted from X.
                var path2 = path.Clone();
                //trim to wedge
                path2.TrimToSegmentCount(1, false);

                var p2 = path2.Last().Point.CloneAndTransform(matrix2);
                law.ExitX = getMicroMeter(p2.X - beamset.Probe.Wedge.Length);
                law.ExitY = getMicroMeter(p2.Y);
                law.Filter = filter;

                var ra = MiraRa.esgMath.Radians( beam.RefractedAngle);
                // HalfPath projects the path length onto depth: 50 mm at 60° gives 25 mm, stored
                // as 25000. Projection divides the horizontal reach (focus length plus the exit
                // offset) by tan of the refracted angle. None stores 500000 µm.
                if (set.FocusType == FocusTypes.HalfPath)
                    law.FocalDepth = getMicroMeter(set.FocusLength * Math.Cos(ra));
                else if (set.FocusType == FocusTypes.Depth)
                    law.FocalDepth = getMicroMeter(set.FocusLength);
                else if (set.FocusType == FocusTypes.Projection)
                    law.FocalDepth = getMicroMeter((set.FocusLength + Math.Abs(p2.X-beamset.Probe.Wedge.Length))/ Math.Tan(ra));
                else if (set.FocusType == FocusTypes.None)
                    law.FocalDepth = 500000;
                else
                    throw new System.ArgumentException("beamset.FocusType", set.FocusType.ToString());
                // A 5 MHz transducer gives 5 × 1000 / 5 = 1000.
                law.Frequency = (int)(p.Transducer.Frequency * 1000 / 5);
                int daqStart = 107;
                int gateStart = 0;
                
                law.Cycles = 1;
                // With a one-way time of 4.5 µs and no catch, res is 9000 ns, so GlobalDelay is
                // 107 + 9000 + 0 = 9107.
                law.GlobalDelay = daqStart + res + gateStart;
                law.Mode = set.ShowCatch ? 0 : 1;
                law.NumElements = numElements;
                // Converts mm/µs to an integer: 3.2 gives 3200.
                if(set.VelocityMode == VelocityModes.TransverseOnly)
                    law.PieceVelocity = (int)(Document.CurrentPiece.VelocityShear * 1000);
                else
                    law.PieceVelocity = (int)(Document.CurrentPiece.VelocityLong * 1000);

                law.RAngle = options.SetRefractedAngleToZero ? 0 : createLawAngle(beam.RefractedAngle);
                law.RXFirstElement = delaysStart;


                // V2 files carry a beam skew of 900, and other versions carry 0. Probe skew is 0
                // in both cases.
                if (version == LawFileVersion.V2)
                {
                    //These are settings that just have to be set to these values for V2
                    law.ProbeSkew = 0;
                    law.BeamSkew = 900;
                }
                else
                {
                    law.ProbeSkew = 0;
                    law.BeamSkew = 0;
                }
                law.SumGain = 28;
                law.TXFirstElement = delaysStart;


            }
            return v;
        }

    }
}
