/*
 * Turns REAT results into a BasicRating. For each of four NSRG groups it finds the protection that
 * every result gives against every reference noise of that group, then takes the pooled mean and
 * the variance of the per-subject means. These go with the fixed spectral balances to the rating's
 * constructor. Calculate then fills per-band means and sample standard deviations from the raw
 * results and draws a PNG graph from values the rating exposes. NoiseCancelRatingEngine reuses
 * Calculate with noiseCancel set, so both ratings follow this path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using Norbetor.Dart.Hpd.Mathematics;
using Norbetor.Dart.Hpd.ObjectModel;

namespace Norbetor.Dart.Hpd.Calculator
{
    /// <summary>
    /// Computes the basic noise reduction rating of a REAT test against the reference noises of
    /// the four spectral balance groups.
    /// </summary>
    public sealed class BasicRatingEngine
    {
        /// <summary>
        /// The nominal spectral balance (C-A, dB) of each reference noise group.
        /// </summary>
        private static readonly double[] SpectralBalances = { -1, 2, 6, 13 };

        /// <summary>
        /// Private, so the type is never instantiated; every member is static.
        /// </summary>
        private BasicRatingEngine()
        {
        }

        public static BasicRating GetRating(ReatTest reatTest)
        {
            if (reatTest == null)
            {
                throw new ArgumentNullException("reatTest");
            }
            // Passes false, so a plain BasicRating is built; NoiseCancelRatingEngine passes true
            // instead.
            return Calculate(reatTest.TestData, reatTest.SubjectCount, reatTest.TrialCount, false);
        }

        /// <summary>
        /// For each group: A is the mean protection of every result against every NSRG noise of the
        /// group, and Sb2 the sample variance of the subjects' mean protections. The rating also
        /// gets each band's mean and standard deviation and its graph.
        /// </summary>
        internal static BasicRating Calculate(IList<ReatTestResult> results, int subjectCount, int trialCount, bool noiseCancel)
        {
            List<ReferenceNoise> noises = LoadReferenceNoises();
            double[] a = new double[4];
            double[] sb2 = new double[4];
            // Groups run 1 to 4 and are stored at index group - 1, so each slot of a and sb2 lines
            // up with the same slot of SpectralBalances.
            for (int group = 1; group <= 4; group++)
            {
                List<double> protections = new List<double>();
                // Sorted by subject id. Every subject in the results gets an entry even when no
                // noise falls in the group, and its empty list then gives a NaN mean (0 / 0).
                SortedDictionary<int, List<double>> subjects = new SortedDictionary<int, List<double>>();
                foreach (ReatTestResult result in results)
                {
                    if (!subjects.ContainsKey(result.Subject))
                    {
                        subjects[result.Subject] = new List<double>();
                    }
                    foreach (ReferenceNoise noise in noises)
                    {
                        // A noise counts only when it is flagged NSRG and its group matches; other
                        // rows of the CSV are read but not used here.
                        if (noise.IsNsrgNoise && noise.NsrgGroup == group)
                        {
                            double protection = noise.CalculateProtection(result);
                            protections.Add(protection);
                            // Each protection goes into both the pooled list and its subject's
                            // list. A weights every result equally, so a subject with more trials
                            // weighs more, while Sb2 counts each subject once.
                            subjects[result.Subject].Add(protection);
                        }
                    }
                }
                List<double> subjectMeans = new List<double>();
                foreach (List<double> subject in subjects.Values)
                {
                    subjectMeans.Add(Statistics.Mean(subject.ToArray()));
                }
                a[group - 1] = Statistics.Mean(protections.ToArray());
                // Squaring the sample standard deviation gives the sample variance. Example:
                // subject means 20 and 24 give deviations -2 and 2 and a sum of squares of 8;
                // divided by n - 1 = 1, Sb2 = 8. With fewer than two subjects it is NaN.
                sb2[group - 1] = Math.Pow(Statistics.StandardDeviation(subjectMeans.ToArray()), 2);
            }

            // The flag selects the NoiseCancelRating subtype, which NoiseCancelRatingEngine relies
            // on when it casts the result back.
            BasicRating rating = noiseCancel
                ? new NoiseCancelRating(trialCount, subjectCount, a, sb2, SpectralBalances)
                : new BasicRating(trialCount, subjectCount, a, sb2, SpectralBalances);

            // Transposes the results into one row per band, so each band's statistics come from
            // one array with a value per result.
            double[][] bands = new double[7][];
            for (int band = 0; band < 7; band++)
            {
                bands[band] = new double[results.Count];
            }
            for (int i = 0; i < results.Count; i++)
            {
                float[] values = GetBands(results[i]);
                for (int band = 0; band < 7; band++)
                {
                    bands[band][i] = values[band];
                }
            }
            // Band statistics use the raw results, not the reference noises. With no results every
            // mean is NaN; with one result every deviation is NaN.
            rating.MeanAttenuation125Hz = (float)Statistics.Mean(bands[0]);
            rating.MeanAttenuation250Hz = (float)Statistics.Mean(bands[1]);
            rating.MeanAttenuation500Hz = (float)Statistics.Mean(bands[2]);
            rating.MeanAttenuation1000Hz = (float)Statistics.Mean(bands[3]);
            rating.MeanAttenuation2000Hz = (float)Statistics.Mean(bands[4]);
            rating.MeanAttenuation4000Hz = (float)Statistics.Mean(bands[5]);
            rating.MeanAttenuation8000Hz = (float)Statistics.Mean(bands[6]);
            rating.StandardDeviation125Hz = (float)Statistics.StandardDeviation(bands[0]);
            rating.StandardDeviation250Hz = (float)Statistics.StandardDeviation(bands[1]);
            rating.StandardDeviation500Hz = (float)Statistics.StandardDeviation(bands[2]);
            rating.StandardDeviation1000Hz = (float)Statistics.StandardDeviation(bands[3]);
            rating.StandardDeviation2000Hz = (float)Statistics.StandardDeviation(bands[4]);
            rating.StandardDeviation4000Hz = (float)Statistics.StandardDeviation(bands[5]);
            rating.StandardDeviation8000Hz = (float)Statistics.StandardDeviation(bands[6]);

            RenderNoiseReductionGraph(rating);
            return rating;
        }

        /// <summary>
        /// The seven octave-band values of a result, 125 Hz to 8000 Hz.
        /// </summary>
        internal static float[] GetBands(ReatTestResult result)
        {
            // This order sets the band indices 0 to 6 that Calculate and NoiseCancelRatingEngine
            // use.
            return new float[] {
                result.Frequency125HZ, result.Frequency250HZ, result.Frequency500HZ, result.Frequency1000HZ,
                result.Frequency2000HZ, result.Frequency4000HZ, result.Frequency8000HZ };
        }

        /// <summary>
        /// Reads the embedded ReferenceNoises.csv: source, the seven band levels, the index flag,
        /// the NSRG flag and the NSRG group, one noise a line.
        /// </summary>
        private static List<ReferenceNoise> LoadReferenceNoises()
        {
            List<ReferenceNoise> noises = new List<ReferenceNoise>();
            // The name must match the embedded resource exactly; otherwise the stream is null and
            // the StreamReader constructor throws ArgumentNullException.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Norbetor.Dart.Hpd.Calculator.ReferenceNoises.csv");
            using (StreamReader reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] cells = line.Split(',');
                    // Lines with fewer than eleven cells, such as blank lines, are skipped and
                    // cells past the eleventh are ignored. A non-numeric level or group makes
                    // Convert.ToInt32 throw FormatException.
                    if (cells.Length < 11)
                    {
                        continue;
                    }
                    // Each flag is true only when its cell is exactly "1"; any other text,
                    // including "1" with spaces, reads as false.
                    ReferenceNoise noise = new ReferenceNoise(cells[0],
                        Convert.ToInt32(cells[1]), Convert.ToInt32(cells[2]), Convert.ToInt32(cells[3]),
                        Convert.ToInt32(cells[4]), Convert.ToInt32(cells[5]), Convert.ToInt32(cells[6]),
                        Convert.ToInt32(cells[7]), cells[8] == "1", cells[9] == "1");
                    noise.NsrgGroup = Convert.ToInt32(cells[10]);
                    noises.Add(noise);
                }
            }
            return noises;
        }

        /// <summary>
        /// Draws a PNG of the 10th (dashed) and 90th (solid) percentile noise reduction against
        /// the spectral balance, from -4 to 16 dB across and 0 to 50 dB up.
        /// </summary>
        private static void RenderNoiseReductionGraph(BasicRating rating)
        {
            // The plot area is 250 by 200 pixels at offset (35, 10). The bitmap adds 10 pixels on
            // the right and 70 below for labels and the legend, giving 295 by 280.
            int width = 250, height = 200, left = 35, top = 10;
            Image image = new Bitmap(width + left + 10, height + top + 70);
            Graphics g = Graphics.FromImage(image);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillRectangle(Brushes.White, 0, 0, image.Width, image.Height);
            g.FillRectangle(Brushes.LightSteelBlue, left, top, width, height);
            g.DrawRectangle(Pens.Black, left, top, width, height);
            for (int i = 0; i <= 5; i++)
            {
                int x = left + i * width / 5;
                g.DrawLine(Pens.White, x, top + 1, x, top + height - 1);
                g.DrawString(Convert.ToString(-4 + i * 4), SystemFonts.DefaultFont, Brushes.Black, x - 6, top + height + 4);
            }
            for (int j = 0; j <= 10; j++)
            {
                // Counted up from the bottom edge, 20 pixels apart, labelled 0 to 50 in steps of
                // 5.
                int y = top + height - j * height / 10;
                g.DrawLine(Pens.White, left + 1, y, left + width - 1, y);
                g.DrawString(Convert.ToString(j * 5), SystemFonts.DefaultFont, Brushes.Black, 12, y - 6);
            }
            g.DrawString("Spectral Balance C-A (dB)", SystemFonts.DefaultFont, Brushes.Black, 90, height + 27);
            StringFormat f = new StringFormat();
            f.FormatFlags = StringFormatFlags.DirectionVertical;
            g.DrawString("Noise Reduction (dB)", SystemFonts.DefaultFont, Brushes.Black, 0, top + height / 2 - 50, f);

            // With fewer than two subjects the spread, and so the rating, is not a number: the
            // graph then shows its axes only.
            if (float.IsNaN(rating.LowRating) || float.IsNaN(rating.HighRating))
            {
                SaveGraph(rating, image);
                return;
            }
            float[] balances = { rating.SpectralBalance1, rating.SpectralBalance2, rating.SpectralBalance3, rating.SpectralBalance4 };
            float[] highs = { rating.NoiseReductionHigh1, rating.NoiseReductionHigh2, rating.NoiseReductionHigh3, rating.NoiseReductionHigh4 };
            float[] lows = { rating.NoiseReductionLow1, rating.NoiseReductionLow2, rating.NoiseReductionLow3, rating.NoiseReductionLow4 };
            Point[] high = new Point[4];
            Point[] low = new Point[4];
            for (int i = 0; i < 4; i++)
            {
                // Maps balances -4 to 16 onto the plot width: a balance of 6 gives 35 + (10 / 20)
                // * 250 = 160. Nothing is clamped, so out-of-range points fall outside the plot
                // area.
                int x = Convert.ToInt32(left + (balances[i] + 4) / 20 * width);
                // Y grows downward, so the reduction is subtracted from the bottom edge: 25 dB
                // gives 10 + 200 - 25 / 50 * 200 = 110.
                high[i] = new Point(x, Convert.ToInt32(top + height - highs[i] / 50 * height));
                low[i] = new Point(x, Convert.ToInt32(top + height - lows[i] / 50 * height));
            }
            Pen dashPen = new Pen(Color.Black, 2);
            dashPen.DashStyle = DashStyle.Dash;
            Pen solidPen = new Pen(Color.Black, 2);
            // High values get the dashed pen and white markers, low values the solid pen and
            // orange-red markers, matching the legend drawn below.
            g.DrawLines(dashPen, high);
            g.DrawLines(solidPen, low);
            for (int i = 0; i < 4; i++)
            {
                ImpulseRatingEngine.RenderDiamond(high[i].X, high[i].Y, 3, Brushes.White, Pens.Black, g);
                ImpulseRatingEngine.RenderDiamond(low[i].X, low[i].Y, 3, Brushes.OrangeRed, Pens.Black, g);
            }
            ImpulseRatingEngine.RenderDiamond(30, height + 48, 3, Brushes.White, Pens.Black, g);
            ImpulseRatingEngine.RenderDiamond(30, height + 60, 3, Brushes.OrangeRed, Pens.Black, g);
            g.DrawLine(dashPen, 34, height + 48, 60, height + 48);
            g.DrawLine(solidPen, 34, height + 60, 60, height + 60);
            g.DrawString("10th Percentile of Users", SystemFonts.DefaultFont, Brushes.Black, 62, height + 42);
            g.DrawString("90th Percentile of Users", SystemFonts.DefaultFont, Brushes.Black, 62, height + 54);

            SaveGraph(rating, image);
        }

        private static void SaveGraph(BasicRating rating, Image image)
        {
            // The PNG bytes become the rating's graph data, which both paths of
            // RenderNoiseReductionGraph set.
            MemoryStream stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            rating.NoiseReductionGraphData = stream.ToArray();
        }
    }
}
