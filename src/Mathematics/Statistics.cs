using System;

namespace Norbetor.Dart.Hpd.Mathematics
{
    public static class Statistics
    {
        /// <summary>
        /// The mean; NaN for no values.
        /// </summary>
        public static double Mean(double[] values)
        {
            double sum = 0;
            foreach (double value in values)
            {
                sum += value;
            }
            return sum / values.Length;
        }

        /// <summary>
        /// The sample standard deviation (n - 1); NaN for fewer than two values.
        /// </summary>
        public static double StandardDeviation(double[] values)
        {
            if (values.Length < 2)
            {
                return double.NaN;
            }
            double mean = Mean(values);
            double sum = 0;
            foreach (double value in values)
            {
                sum += (value - mean) * (value - mean);
            }
            return Math.Sqrt(sum / (values.Length - 1));
        }
    }
}
