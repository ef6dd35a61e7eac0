/*
 * Builds the analytic signal of a real sequence by FFT, and takes its magnitude as the amplitude
 * envelope, returned either in a new array or written over the input.
 */
using System;
using System.Numerics;
using MathNet.Numerics.IntegralTransforms;

namespace MiraRa.Utilities
{
    public static class HilbertTransform
    {
        // 会导致分配新的数组，时间较长，不推荐
        public static Complex[] HilbertAnalytic(double[] x)
        {
            // A null or empty input throws ArgumentException.
            if (x == null || x.Length == 0) throw new ArgumentException("x");

            int n = x.Length;
            var samples = new Complex[n];

            int i = 0;
            for (; i < n; i++) samples[i] = new Complex(x[i], 0);
            // Bluestein's algorithm accepts any length, not only powers of two.
            Fourier.BluesteinForward(samples, FourierOptions.Default);

            // Keeps DC, doubles positive-frequency bins and zeroes negative ones. For odd n, e.g.
            // 5, bins 1 and 2 are doubled and 3 and 4 zeroed; for even n, e.g. 6, bins 1 and 2 are
            // doubled, Nyquist bin 3 is kept and bins 4 and 5 are zeroed.
            if ((samples.Length & 1) == 1)
            {
                for (i = 1; i < (n + 1) / 2; i++) samples[i] *= 2;
                for (; i < n; i++) samples[i] = 0;
            }
            else
            {
                for (i = 1; i < n / 2; i++) samples[i] *= 2;
                ++i;
                for (; i < n; i++) samples[i] = 0;
            }
            Fourier.BluesteinInverse(samples, FourierOptions.Default);
            return samples;
        }

        public static double[] GetHilbertEnvelope(double[] samples)
        {
            var analyticSignal = HilbertAnalytic(samples);
            var result = new double[samples.Length];
            for (int i = 0; i < samples.Length; i++)
                result[i] = analyticSignal[i].Magnitude;
            return result;
        }

        // 直接修改原始数组，最有效率
        public static void HilbertEnvelope(double[] samples)
        {
            // The input is overwritten, although the analytic signal array is still allocated.
            var analyticSignal = HilbertAnalytic(samples);
            for (int i = 0; i < samples.Length; i++)
                samples[i] = analyticSignal[i].Magnitude;
        }
    }
}
