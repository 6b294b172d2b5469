using System;

namespace Norbetor.Dart.Hpd.Mathematics
{
    public static class Conversion
    {
        /// <summary>
        /// The reference pressure of sound pressure level, 20 micropascals.
        /// </summary>
        private const double ReferencePressure = 20e-6;

        public static double PascalsToSPL(double pressure)
        {
            return PascalsToSPL(pressure, ReferencePressure);
        }

        /// <summary>
        /// The level in dB of a pressure relative to the reference pressure.
        /// </summary>
        public static double PascalsToSPL(double pressure, double reference)
        {
            return 20 * Math.Log10(pressure / reference);
        }
    }
}
