/*
 * Builds a noise-cancel rating by adding each subject's measured active reduction to its passive
 * REAT results, then running the combined results through BasicRatingEngine.Calculate. MIRE
 * results are first folded into a per-subject, per-band sum of device-off minus device-on levels,
 * along with a count of device-off trials. Each REAT result then gets that sum divided by the
 * count.
 */
using System;
using System.Collections.Generic;
using Norbetor.Dart.Hpd.ObjectModel;

namespace Norbetor.Dart.Hpd.Calculator
{
    /// <summary>
    /// Computes the rating of passive and active attenuation together: each REAT result plus the
    /// active reduction that its subject's MIRE trials show.
    /// </summary>
    public sealed class NoiseCancelRatingEngine
    {
        private NoiseCancelRatingEngine()
        {
        }

        public static NoiseCancelRating GetRating(ReatTest reatTest, MireTest mireTest)
        {
            if (reatTest == null)
            {
                throw new ArgumentNullException("reatTest");
            }
            if (mireTest == null)
            {
                throw new ArgumentNullException("mireTest");
            }

            // A subject's active reduction in a band: the mean over its trials of the level with
            // the device off minus the level with the device on.
            Dictionary<int, double[]> reductions = new Dictionary<int, double[]>();
            // Counts only device-off results, so the quotient is a mean difference only when on
            // and off trials come in pairs.
            Dictionary<int, int> trials = new Dictionary<int, int>();
            foreach (MireTestResult result in mireTest.TestData)
            {
                if (!reductions.ContainsKey(result.Subject))
                {
                    reductions[result.Subject] = new double[7];
                    trials[result.Subject] = 0;
                }
                float[] levels = BasicRatingEngine.GetBands(result);
                for (int band = 0; band < 7; band++)
                {
                    // Example: in one band, off levels 80 and 82 and on levels 70 and 71 sum to 21
                    // over two off trials, so 10.5 dB is added.
                    reductions[result.Subject][band] += result.DeviceOn ? -levels[band] : levels[band];
                }
                if (!result.DeviceOn)
                {
                    trials[result.Subject]++;
                }
            }

            List<ReatTestResult> combined = new List<ReatTestResult>();
            foreach (ReatTestResult result in reatTest.TestData)
            {
                // A subject without MIRE results gets zero added, so its REAT values pass through
                // unchanged.
                double[] reduction = reductions.ContainsKey(result.Subject) ? reductions[result.Subject] : new double[7];
                // Max(1, ...) keeps the divisor nonzero when a subject has no device-off trials;
                // the raw sum is then added.
                int count = Math.Max(1, trials.ContainsKey(result.Subject) ? trials[result.Subject] : 0);
                ReatTestResult sum = new ReatTestResult(result.Subject, result.Trial);
                sum.Frequency125HZ = (float)(result.Frequency125HZ + reduction[0] / count);
                sum.Frequency250HZ = (float)(result.Frequency250HZ + reduction[1] / count);
                sum.Frequency500HZ = (float)(result.Frequency500HZ + reduction[2] / count);
                sum.Frequency1000HZ = (float)(result.Frequency1000HZ + reduction[3] / count);
                sum.Frequency2000HZ = (float)(result.Frequency2000HZ + reduction[4] / count);
                sum.Frequency4000HZ = (float)(result.Frequency4000HZ + reduction[5] / count);
                sum.Frequency8000HZ = (float)(result.Frequency8000HZ + reduction[6] / count);
                combined.Add(sum);
            }

            // The cast holds because Calculate builds a NoiseCancelRating when its last argument
            // is true.
            return (NoiseCancelRating)BasicRatingEngine.Calculate(combined, reatTest.SubjectCount, reatTest.TrialCount, true);
        }
    }
}
