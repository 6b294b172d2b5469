using System;

namespace Norbetor.Dart.Hpd.Mathematics
{
    /// <summary>
    /// The complex fast Fourier transform, in place, on interleaved real and imaginary parts. The
    /// length of the data is twice a power of two. The inverse is scaled by 1/n, so a forward
    /// transform followed by the inverse gives the input back.
    /// </summary>
    public class Fourier
    {
        private double[] mCosTable;
        private double[] mSinTable;

        /// <summary>
        /// Computes the twiddle factors on each call.
        /// </summary>
        public void FFT(double[] data, bool forward)
        {
            int n = data.Length / 2;
            double[] cos = new double[n / 2];
            double[] sin = new double[n / 2];
            for (int k = 0; k < n / 2; k++)
            {
                cos[k] = Math.Cos(2 * Math.PI * k / n);
                sin[k] = Math.Sin(2 * Math.PI * k / n);
            }
            Transform(data, forward, cos, sin);
        }

        /// <summary>
        /// Keeps the twiddle factors of the last length in a table, for many transforms of one
        /// length.
        /// </summary>
        public void TableFFT(double[] data, bool forward)
        {
            int n = data.Length / 2;
            if (mCosTable == null || mCosTable.Length != n / 2)
            {
                mCosTable = new double[n / 2];
                mSinTable = new double[n / 2];
                for (int k = 0; k < n / 2; k++)
                {
                    mCosTable[k] = Math.Cos(2 * Math.PI * k / n);
                    mSinTable[k] = Math.Sin(2 * Math.PI * k / n);
                }
            }
            Transform(data, forward, mCosTable, mSinTable);
        }

        private static void Transform(double[] data, bool forward, double[] cos, double[] sin)
        {
            int n = data.Length / 2;
            if (n < 1 || (n & (n - 1)) != 0)
            {
                throw new ArgumentException("The number of complex points must be a power of two.", "data");
            }

            // Bit-reversal permutation.
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1)
                {
                    j ^= bit;
                }
                j |= bit;
                if (i < j)
                {
                    Swap(data, 2 * i, 2 * j);
                    Swap(data, 2 * i + 1, 2 * j + 1);
                }
            }

            double sign = forward ? -1 : 1;
            for (int length = 2; length <= n; length <<= 1)
            {
                int step = n / length;
                for (int start = 0; start < n; start += length)
                {
                    for (int k = 0; k < length / 2; k++)
                    {
                        double wr = cos[k * step];
                        double wi = sign * sin[k * step];
                        int a = 2 * (start + k);
                        int b = 2 * (start + k + length / 2);
                        double tr = data[b] * wr - data[b + 1] * wi;
                        double ti = data[b] * wi + data[b + 1] * wr;
                        data[b] = data[a] - tr;
                        data[b + 1] = data[a + 1] - ti;
                        data[a] += tr;
                        data[a + 1] += ti;
                    }
                }
            }

            if (!forward)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] /= n;
                }
            }
        }

        private static void Swap(double[] data, int a, int b)
        {
            double temp = data[a];
            data[a] = data[b];
            data[b] = temp;
        }
    }
}
