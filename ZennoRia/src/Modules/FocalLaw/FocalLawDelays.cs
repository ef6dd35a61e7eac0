/*
 * Fits a degree-4 polynomial of relative firing delay against position along the probe's
 * transducer base line, then evaluates it per element. The input is either element numbers with
 * times, where each element is placed at its centre, or traced beam paths, whose last segments are
 * intersected with the base line. Both routes turn raw times into delays by subtracting each from
 * the largest time. The static BuildFocalLawDelays methods return null when given fewer than four
 * inputs. GetDelays evaluates the requested elements and shifts the results so the smallest delay
 * is zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MiraRa;
using ZennoRia.PA;


namespace ZennoRia.Modules.FocalLaw
{
    public class FocalLawDelays
    {
        /// <summary>
        /// Each fitting step replaces this fitter whole, and GetDelay only reads it.
        /// </summary>
        private PolynomialFitter _fitter;
        /// <summary>
        /// Shift added to every element position by GetDelayOffset; the element/time constructor
        /// sets it and CalcFocalLaws zeroes it.
        /// </summary>
        private double transducerOffsetDistance = 0.0;
        public const int Degree = 4;

        public FocalLawDelays(PolynomialFitter fitter)
        {
            this._fitter = fitter;
        }

        private FocalLawDelays(IEnumerable<int> elements,
                              IEnumerable<double> times,
                              BeamNodePath nodePath,
                              PABeamset beamset)
        {
            {
                _fitter = new PolynomialFitter(Degree);

                esgLine tbline = beamset.Probe.TransducerBaseLine();
                esgPoint transducerTop = beamset.Probe.Wedge.GetInsetBufferBottomPointHACK();
                bool onLine = tbline.OnLine(ref transducerTop, 0.1);
                // The offset is stored before any positions are computed, so every element
                // position from GetDelayOffset includes this distance from the base line's start
                // to the inset buffer bottom point.
                transducerOffsetDistance = esgMath.Distance(transducerTop, tbline.StartPoint);

                // Times are flipped against the latest, so the element reached first waits
                // longest, as in CalcFocalLaws. Zip pairs elements and times by position and
                // drops any surplus from the longer sequence.
                var xCoords = elements.Select(x => GetDelayOffset(beamset.Probe.Transducer, x));
                var maxTime = times.Max();
                var yCoords = times.Select(x => maxTime - x);
                var pointsEnumerable = xCoords.Zip(yCoords, (x, y) => new PointD(x, y));
                _fitter = new PolynomialFitter(pointsEnumerable.ToList(), Degree);
            }
        }

        private FocalLawDelays(IEnumerable<BeamNodePath> pathTimes,
                               BeamNodePath nodePath,
                               PABeamset beamset)
        {
            _fitter = new PolynomialFitter(Degree);
            CalcFocalLaws(pathTimes, beamset);
        }


        public static FocalLawDelays BuildFocalLawDelays(IEnumerable<BeamNodePath> pathTimes,
                              BeamNodePath nodePath,
                              PABeamset beamset)
        {
            // Three or fewer paths give null instead of a fit; the sequence is enumerated here and
            // again in the constructor.
            if (pathTimes.Count() < Degree) return null;
            return new FocalLawDelays(pathTimes, nodePath, beamset);
        }

        public static FocalLawDelays BuildFocalLawDelays(IEnumerable<int> elements,
                              IEnumerable<double> times,
                              BeamNodePath nodePath,
                              PABeamset beamset)
        {
            // Only elements is counted here; if times is shorter, Zip keeps fewer pairs than this
            // check allowed for.
            if (elements.Count() < Degree) return null;
            return new FocalLawDelays(elements, times, nodePath, beamset);
        }
        public double GetDelay(double distanceFromFirstElementStart)
        {
            // The argument must be in the same frame as the fitted X values: the element-centre
            // distance including transducerOffsetDistance, or the scalar along the base line for
            // traced paths.
            return _fitter.CalcPoint(distanceFromFirstElementStart);
        }

        public double GetDelayOffset(PATransducer transducer, int elementNumber)
        {

            var pitchOffset = transducer.ElementWidth * 0.5;
            // Element numbers are 1-based and the result is the element's centre: with width 0.5,
            // pitch 0.6 and no offset, element 3 sits at 0.25 + 2 × 0.6 = 1.45.
            var result = pitchOffset + (elementNumber - 1) * transducer.ElementPitch;
            result += transducerOffsetDistance;
            return result;
        }

        public double GetDelay(PATransducer transducer, int elementNumber)
        {
            var result = GetDelay(GetDelayOffset(transducer, elementNumber));
            return result;
        }
        public Dictionary<int, double> GetDelays(PATransducer transducer, IEnumerable<int> elementNumbers)
        {
            var result = new Dictionary<int, double>();
            // Seeded with MaxValue so the first delay always replaces it; with no elements the
            // dictionary comes back empty.
            double minDelay = double.MaxValue;
            foreach (var element in elementNumbers)
            {
                var delay = GetDelay(transducer, element);
                minDelay = Math.Min(minDelay, delay);
                result[element] = delay;
            }
            // The second pass shifts each delay so the earliest-firing element is at zero: delays
            // 3, 1, 2 become 2, 0, 1.
            foreach (var element in elementNumbers)
            {
                result[element] -= minDelay;
            }
            return result;
        }
        private void CalcFocalLaws(IEnumerable<BeamNodePath> paths, PABeamset beamset)
        {
            var pointDsList = new List<PointD>();

            esgLine tbline = beamset.Probe.TransducerBaseLine();
            esgPoint transducerTop = paths.First().First().Point;

            // Zeroed so that GetDelayOffset adds no shift when delays for this fit are later read
            // back per element.
            transducerOffsetDistance = 0;

            // Get the distance of the focusing point on the tb line and its associated time from all the reverse ray tracings
            AxisRay tbAx = new AxisRay(tbline.StartPoint, tbline);
            foreach (var element in paths)
            {
                esgLine pathLine = element.getSegmentLine(-1);
                double t;
                // A path whose last segment gives no intersection with the axis is dropped, so the
                // fit can use fewer points than were passed in. If no path intersects, Max below
                // throws on the empty list.
                if (tbAx.GetIntersectionScalar(pathLine, out t))
                {
                    double travelTime = element.CalcTravelTime();
                    pointDsList.Add(new PointD(t, travelTime));
                }
            }

            //normalize
            double maxTravelTime = pointDsList.Max(x => x.Y);
            // Math.Abs(Y − max) equals max − Y, so the slowest path gets zero delay: times 10, 12,
            // 15 become 5, 3, 0.
            var normTimes = pointDsList.Select(p => new PointD(p.X, Math.Abs(p.Y - maxTravelTime)));
            _fitter = new PolynomialFitter(normTimes.ToList(), Degree);
        }
    }
}
