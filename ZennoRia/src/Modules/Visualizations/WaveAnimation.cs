/*
 * Builds a wave-field animation over each solid geometry for every beam path and its delay. _Run
 * first calls BuildFrequency, which turns a short windowed cosine pulse into a tapered half
 * spectrum and fixes _frames, then gives each geometry one grid per frame. CalculateValues runs
 * path by path. It shifts that spectrum by each grid point's value plus the delay, divided by
 * velocity, scales it by the reciprocal of that value, inverse-transforms it and adds it into the
 * frame grids. BuildGraphics then turns the grids into images, and UpdatePosition picks the frame
 * shown.
 */
using MiraRa;
using MiraRa.Utilities;
using SYTAREX.UI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Threading;
using static MiraRa.esgAnimatedImage2.ESBeamPath2;

namespace ZennoRia.Modules.Visualizations
{
    public class WaveAnimation : BeamPathVisualizationBase, IAnimatedObject
    {
        /// <summary>
        /// BuildFrequency sets this first to the time-domain sample count and then to the kept
        /// half; _Run, NumFrames and CalculateValues read it.
        /// </summary>
        private int _frames;

        public void UpdatePosition(int frameIndex, double position, bool playing)
        {
            // Calls are ignored until _complete is true; after that, every animated image in the
            // temporary layer shows the same frame index.
            if (!_complete)
                return;

            foreach (esgAnimatedImage2 image in _myTempLayer.OfType<esgAnimatedImage2>())
                image.SetImageFrame(frameIndex);

            Controller.View.CadSurface.RenderSurface.Invalidate();
        }

        public double StartPosition
        {
            get { return 0; }
        }

        public double EndPosition
        {
            get { return _animationTime; }
        }

        public int NumFrames
        {
            get { return _frames; }
        }

        public string PositionUnits
        {
            get { return _microSeconds; }
        }

        public double Speed
        {
            get { return 1; }
        }

        public string SpeedUnits
        {
            get { return _microSeconds + "/s"; }
        }

        /// <summary>
        /// Multiplying this by a frequency and a time and then exponentiating gives e^(-i2πft), the
        /// factor that delays a spectrum.
        /// </summary>
        Complex _minusi2pi = -Complex.ImaginaryOne * 2 * Math.PI; // for using in exponential function

        string _microSeconds = "µs";

        double _animationTime = 5;

        public WaveAnimation()
        {

            // take global option settings and apply to local
            switch (Controller.Options.RenderQuality)
            { // these are grid sizes in mm
                case RenderQuality.Low:
                    _gridSize = 2;
                    break;
                case RenderQuality.Medium:
                    _gridSize = 1;
                    break;
                case RenderQuality.High:
                    _gridSize = 0.5;
                    break;
                case RenderQuality.UltraHigh:
                    _gridSize = 0.25;
                    break;
            }
        }

        public override bool IsAnimation()
        {
            return true;
        }

        public override void _Run()
        {
            int totalGridPoints = SolidGeometries.Values.Select(gr => gr.grid0.Bounds.TotalPoints).Sum();
            _worker.Setup(_pathsAndDelays.Count * totalGridPoints * 2);

            double[] freqs; // holds frequency intervals

            // BuildFrequency also sets _frames, which the loop below uses to add one grid per
            // frame, so it has to come first.
            Complex[] frequencyContent = BuildFrequency(_probeFrequency, out freqs); // must do before running the animation

            foreach (ImgBackGround gr in SolidGeometries.Values)
            {
                for (int i = 0; i < _frames; i++) // add the image to the background frames
                    gr.grids.Add(new InterpolationGrid(gr.grid0, false));
            }

            foreach (var kvp in _pathsAndDelays)
            {
                CalculateValues(kvp.Key, kvp.Value, _frames, freqs, frequencyContent);
            }

            // The signed power 0.6 compresses large magnitudes more than small ones: 0.5 maps to
            // about 0.66, -0.5 to about -0.66, and 0 stays 0.
            Func<double, Func<double, double>> mapper = (minmax) =>
            {
                Func<double, double> mapper2 = (v) =>
                {
                    if (v > 0)
                        return Math.Pow(v, 0.6);
                    else if (v < 0)
                        return -Math.Pow(-v, 0.6);
                    else return 0;
                };
                return mapper2;
            };

            // A cancelled run stops here without building graphics, because CalculateValues
            // catches its cancellation exceptions.
            if (_worker.CancellationPending)
                return;

            List<esgGraphic> graphics = BuildGraphics(mapper);

            _myTempLayer.AddRange(graphics);

            _worker.ReportProgress(100);

            RenderComplete();
        }

        /// <summary>
        /// Builds a taper over length points on 0..1, with cosine ramps of width r/2 at each end
        /// and 1 between. With r = 1, a = b = 0.5, so x = 0 gives 0 and x = 0.5 gives 1, a full
        /// Hann shape.
        /// </summary>
        public double[] TukeyWindow(int length, double r)
        {
            double[] window = new double[length];
            double x = 0;
            double dx = 1.0 / (length - 1);
            double m = 2 * Math.PI / r;
            double a = r / 2;
            double b = 1 - a;

            for (int i = 0; i < length; i++)
            {
                x = i * dx;
                if (x <= a)
                    window[i] = 0.5 * (1 + Math.Cos(m * (x - a)));
                else if (x >= b)
                    window[i] = 0.5 * (1 + Math.Cos(m * (x - 1 + a)));
                else
                    window[i] = 1;
            }
            return window;
        }

        private Complex[] BuildFrequency(double freq, out double[] freqs)
        {
            // This gives fifteen samples per period. For freq = 5, dt = 1/75 and _frames = 5 /
            // (1/75) = 375, and the cast drops any fractional frame.
            double dt = 1.0 / (15 * freq);
            _frames = (int)(_animationTime / dt); // determines number of frames for animation

            Complex[] timeDomainContent = new Complex[_frames];
            // Only the first 20 samples are nonzero, so the pulse lasts about 20/15 ≈ 1.3 periods
            // at any frequency.
            double[] window = TukeyWindow(20, 1);

            // generate the time domain signal

            double time = 0;

            for (int i = 0; i < _frames; i++)
            {
                if (i < window.Length)
                    timeDomainContent[i] = Math.Cos(2 * Math.PI * freq * time) * window[i];
                else
                    timeDomainContent[i] = 0;
                time += dt;
            }

            // convert to frequency domain
            MathNet.Numerics.IntegralTransforms.Fourier.Forward(timeDomainContent, MathNet.Numerics.IntegralTransforms.FourierOptions.AsymmetricScaling);

            // normalize it so that it is consistent when we adjust number of frames

            Complex[] f_window = new Complex[_frames / 2];

            // Integer division keeps the lower half of the bins and drops the odd one: 375 samples
            // give 187.
            freqs = new double[_frames / 2];
            time = 0;

            for (int ff = 0; ff < _frames / 2; ff++)
            {
                f_window[ff] = timeDomainContent[ff];
                // The kept bins span 0 to the Nyquist frequency. For example, 187 bins with
                // dt = 1/75 give a step of 37.5/186, about 0.2.
                freqs[ff] = (double)ff / (f_window.Length - 1) * 1 / (2 * dt);
            }

            // Tapers the first and last eighth of the kept bins, so the spectrum falls to zero at
            // DC and at Nyquist.
            double[] f_window_tukey = TukeyWindow(f_window.Length, 0.25);
            for (int ff = 0; ff < f_window.Length; ff++)
                f_window[ff] *= f_window_tukey[ff];

            // From here on, the frame count equals the kept bin count, so each frame grid matches
            // one inverse-transform sample in CalculateValues.
            _frames = f_window.Length;

            return f_window;
        }

        private void CalculateValues(BeamNodePath path, double delay, int slices, double[] freqs, Complex[] frequencyContent, double progressReportScaling = 1)
        {

            foreach (var data in SolidGeometries.Values)
            {
                FermatHelper fh = new FermatHelper(data.Refract, path, data.grid0, null, Document.SubjectPiece, _worker, data.interfaceObject);
                // This runs first for each geometry, so grid0 holds this path's values before the
                // per-point loop below reads them.
                fh.DoFermat();
            }

            double vel = path.GetSegmentVelocity(0); // default to index of 0

            // Both parallel levels share this one token, so a cancel from any point stops both
            // loops.
            CancellationTokenSource cs = new CancellationTokenSource();

            // Interval Sum updating method, not parallelized between paths due to memory collisions
            try
            {
                SolidGeometries.Values.AsParallel().WithCancellation(cs.Token).ForAll(gr =>
                {
                    try
                    {
                        gr.grid0.AllGridIndices.AsParallel().WithCancellation(cs.Token).ForAll(p =>
                        {
                            if (gr.grid0.ValueKnownAtIndex(p))
                            {
                                double gridvalue = gr.grid0._gridValues[p.X, p.Y];
                                if (gridvalue > 0) // graph is in mm and we want µs, so convert by dividing by velocity
                                {
                                    Complex[] frequencyAtTime = new Complex[slices];
                                    Complex add_delay = gridvalue + delay;
                                    for (int i = 0; i < slices; i++)
                                    {
                                        // Each bin is multiplied by e^(-i2πf(d+delay)/vel). For
                                        // example, d = 10, delay = 0 and vel = 5 shift the pulse
                                        // by 2.
                                        Complex frequencyAtOmega = frequencyContent[i] * Complex.Exp(_minusi2pi * freqs[i] / vel * add_delay); // shifts over time
                                        // Dividing by the point's value makes the amplitude fall
                                        // as its reciprocal; the > 0 test above keeps this from
                                        // dividing by zero.
                                        frequencyAtTime[i] = frequencyAtOmega / gridvalue;
                                    }

                                    MathNet.Numerics.IntegralTransforms.Fourier.Inverse(frequencyAtTime, MathNet.Numerics.IntegralTransforms.FourierOptions.AsymmetricScaling); // time domain

                                    for (int i = 0; i < slices; i++)
                                    {
                                        // The value is added onto what earlier paths left, so the
                                        // frame grids hold the sum over all paths.
                                        double v = (frequencyAtTime[i]).Real + gr.grids[i].GetValueByIndex(p.X, p.Y);
                                        gr.grids[i].SetValueByIndex(p.X, p.Y, v);
                                    }
                                }
                            }

                            // Once the worker reports a pending cancellation, the shared token
                            // stops the remaining items, and each level catches the
                            // OperationCanceledException.
                            if (_worker.CancellationPending)
                                cs.Cancel();

                            _worker.CompletedOperation();
                        });
                    }
                    catch (OperationCanceledException) { }
                });
            }

            catch (OperationCanceledException) { }


        }
    }
}
