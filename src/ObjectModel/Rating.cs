using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Xml.Serialization;

namespace Norbetor.Dart.Hpd.ObjectModel
{
    /// <summary>
    /// A noise reduction rating: its range in whole decibels, the test it came from and its graph.
    /// </summary>
    [XmlInclude(typeof(BasicRating)), XmlInclude(typeof(NoiseCancelRating)), XmlInclude(typeof(ImpulseRating))]
    public abstract class Rating
    {
        public Lab Lab { get; set; }

        public string TestNumber { get; set; }

        public DateTime TestDate { get; set; }

        public float LowRating { get; set; }

        public float HighRating { get; set; }

        /// <summary>
        /// The noise reduction graph as PNG bytes.
        /// </summary>
        public byte[] NoiseReductionGraphData { get; set; }

        [XmlIgnore]
        public Image NoiseReductionGraph
        {
            get
            {
                return ImageData.FromBytes(NoiseReductionGraphData);
            }
        }
    }

    /// <summary>
    /// The rating of passive attenuation from a REAT test, at the four spectral balance points.
    /// </summary>
    public class BasicRating : Rating
    {
        public BasicRating()
        {
        }

        /// <summary>
        /// Builds the rating from M trials of N subjects, and for each spectral balance point i its
        /// mean protection A[i], the variance Sb2[i] of the subjects' mean protections and its
        /// spectral balance F[i]. The 10th and 90th percentile noise reductions lie 1.28 standard
        /// deviations of a new user above and below the mean.
        /// </summary>
        public BasicRating(double m, double n, double[] a, double[] sb2, double[] f)
        {
            float[] high = new float[4];
            float[] low = new float[4];
            for (int i = 0; i < 4; i++)
            {
                double spread = 1.28 * Math.Sqrt(sb2[i] * (1 + 1 / n));
                high[i] = (float)(a[i] + spread);
                low[i] = (float)(a[i] - spread);
            }
            SpectralBalance1 = (float)f[0];
            SpectralBalance2 = (float)f[1];
            SpectralBalance3 = (float)f[2];
            SpectralBalance4 = (float)f[3];
            NoiseReductionHigh1 = high[0];
            NoiseReductionHigh2 = high[1];
            NoiseReductionHigh3 = high[2];
            NoiseReductionHigh4 = high[3];
            NoiseReductionLow1 = low[0];
            NoiseReductionLow2 = low[1];
            NoiseReductionLow3 = low[2];
            NoiseReductionLow4 = low[3];
            LowRating = (float)Math.Round(Math.Min(Math.Min(low[0], low[1]), Math.Min(low[2], low[3])));
            HighRating = (float)Math.Round(Math.Max(Math.Max(high[0], high[1]), Math.Max(high[2], high[3])));
        }

        public int ReatTestId { get; set; }

        public float SpectralBalance1 { get; set; }
        public float SpectralBalance2 { get; set; }
        public float SpectralBalance3 { get; set; }
        public float SpectralBalance4 { get; set; }

        public float NoiseReductionHigh1 { get; set; }
        public float NoiseReductionHigh2 { get; set; }
        public float NoiseReductionHigh3 { get; set; }
        public float NoiseReductionHigh4 { get; set; }

        public float NoiseReductionLow1 { get; set; }
        public float NoiseReductionLow2 { get; set; }
        public float NoiseReductionLow3 { get; set; }
        public float NoiseReductionLow4 { get; set; }

        public float MeanAttenuation125Hz { get; set; }
        public float MeanAttenuation250Hz { get; set; }
        public float MeanAttenuation500Hz { get; set; }
        public float MeanAttenuation1000Hz { get; set; }
        public float MeanAttenuation2000Hz { get; set; }
        public float MeanAttenuation4000Hz { get; set; }
        public float MeanAttenuation8000Hz { get; set; }

        public float StandardDeviation125Hz { get; set; }
        public float StandardDeviation250Hz { get; set; }
        public float StandardDeviation500Hz { get; set; }
        public float StandardDeviation1000Hz { get; set; }
        public float StandardDeviation2000Hz { get; set; }
        public float StandardDeviation4000Hz { get; set; }
        public float StandardDeviation8000Hz { get; set; }
    }

    /// <summary>
    /// The rating of passive and active attenuation together, from a REAT and a MIRE test.
    /// </summary>
    public class NoiseCancelRating : BasicRating
    {
        public NoiseCancelRating()
        {
        }

        public NoiseCancelRating(double m, double n, double[] a, double[] sb2, double[] f)
            : base(m, n, a, sb2, f)
        {
        }

        public int MireTestId { get; set; }
    }

    /// <summary>
    /// The rating of impulsive noise reduction at peak levels of 130 (Low), 150 (Mid) and 170
    /// (High) dB.
    /// </summary>
    public class ImpulseRating : Rating
    {
        private readonly Collection<float> mLowSampleAverages = new Collection<float>();
        private readonly Collection<float> mMidSampleAverages = new Collection<float>();
        private readonly Collection<float> mHighSampleAverages = new Collection<float>();
        private readonly Collection<float> mLowSampleStandardDeviations = new Collection<float>();
        private readonly Collection<float> mMidSampleStandardDeviations = new Collection<float>();
        private readonly Collection<float> mHighSampleStandardDeviations = new Collection<float>();

        public int ImpulseTestId { get; set; }

        public float LowAveragePeak { get; set; }
        public float MidAveragePeak { get; set; }
        public float HighAveragePeak { get; set; }

        public float LowAverageNoiseReduction { get; set; }
        public float MidAverageNoiseReduction { get; set; }
        public float HighAverageNoiseReduction { get; set; }

        public float LowStandardDeviation { get; set; }
        public float MidStandardDeviation { get; set; }
        public float HighStandardDeviation { get; set; }

        public float LowLowerNoiseReduction { get; set; }
        public float MidLowerNoiseReduction { get; set; }
        public float HighLowerNoiseReduction { get; set; }

        public float LowUpperNoiseReduction { get; set; }
        public float MidUpperNoiseReduction { get; set; }
        public float HighUpperNoiseReduction { get; set; }

        public Collection<float> LowSampleAverages { get { return mLowSampleAverages; } }
        public Collection<float> MidSampleAverages { get { return mMidSampleAverages; } }
        public Collection<float> HighSampleAverages { get { return mHighSampleAverages; } }

        public Collection<float> LowSampleStandardDeviations { get { return mLowSampleStandardDeviations; } }
        public Collection<float> MidSampleStandardDeviations { get { return mMidSampleStandardDeviations; } }
        public Collection<float> HighSampleStandardDeviations { get { return mHighSampleStandardDeviations; } }
    }
}
