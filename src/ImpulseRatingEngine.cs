/*
 * Turns calibration and test recordings at the 130, 150 and 170 levels into summary statistics and
 * a PNG chart stored on an ImpulseRating. It derives one transfer spectrum per ear channel from
 * the 150 calibration. That spectrum is the mean ratio of the ear spectrum to the free-field
 * spectrum, and it is applied to each free-field spectrum to estimate the ear waveform. Each
 * estimated peak is then compared with the peak measured on that ear channel. Every result must
 * first pass through AnalyzeImpulseResult, which sets the peak index, DC offset and analysis
 * window the transforms depend on.
 */
using System;
using System.Collections.Generic;
using Norbetor.Dart.Hpd.ObjectModel;
using Norbetor.Dart.Hpd.Mathematics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections.ObjectModel;
using System.IO;

namespace Norbetor.Dart.Hpd.Calculator {
    /// <summary>
    /// Holds only static members; the private constructor keeps callers from creating instances,
    /// and all working state lives in locals of each call.
    /// </summary>
    public sealed class ImpulseRatingEngine {
        /// <summary>
        /// Non-constructable.
        /// </summary>
        private ImpulseRatingEngine() { }

        /// <summary>
        /// Builds a fresh ImpulseRating, fills it through AnalyzeImpulseTest, then strips the raw
        /// samples from the test and draws the chart from values already on the rating. The test
        /// object is changed in place: its channels gain estimated peaks and noise-reduction values
        /// and lose their Data arrays. A null test throws ArgumentNullException before anything is
        /// touched.
        /// </summary>
        public static ImpulseRating GetRating(ImpulseTest impulseTest) {
            if (impulseTest == null) {
                throw new ArgumentNullException("impulseTest");
            }

            // SETUP EMPTY RESULT
            ImpulseRating rating = new ImpulseRating();

            // COMPUTE THE RATING FOR THE LIST OF IMPULSETESTS
            AnalyzeImpulseTest(impulseTest, rating);

            // DUMP ALL WAVEFORM DATA BEFORE SERIALIZATION
            foreach (ImpulseTestResult result in impulseTest.TestData) {
                // Clearing has to follow AnalyzeImpulseTest, which reads Data for every channel it
                // uses; once cleared, analysing the same test again would dereference null arrays
                // for any result at a handled level.
                foreach (ChannelData channel in result.Channels) {
                    channel.Data = null;
                }
            }
            foreach (ImpulseTestResult result in impulseTest.CalibrationData) {
                foreach (ChannelData channel in result.Channels) {
                    channel.Data = null;
                }
            }

            // RENDER THE NOISE REDUCTION GRAPH
            RenderNoiseReductionGraph(rating, impulseTest);

            // RETURN THE RATING
            return rating;
        }

        /// <summary>
        /// Computes the rating for the incoming list of ImpulseResult data.
        /// ImpulseTestResults are treated intelligently and buckets are created for separate levels and hearing protectors.
        /// </summary>
        /// <param name="test">A list of ImpulseTestResults that are to be averaged.</param>
        public static void AnalyzeImpulseTest(ImpulseTest test, ImpulseRating rating) {

            // TEMPORARY VARIABLES
            double averageSum, standardDeviation;
            // Expects every calibration and test result to have been through AnalyzeImpulseResult,
            // because Transform and the peak reads below use StartIndex, StopIndex, PeakIndex and
            // DC without recomputing them.
            ChannelData channel = null;
            double[] fft = null;

            // WAVEFORM STATISTICS AS USED BY THE ENE ANALYZER
            Fourier fourier = new Fourier();

            // TRANSFORMED CALIBRATION DATA
            List<double[]> freeFieldFft130 = new List<double[]>();
            // Spectra are interleaved real and imaginary pairs as produced by Transform, one array
            // per calibration result, in the order the results are listed.
            List<double[]> leftEarFft150 = new List<double[]>();
            List<double[]> freeFieldFft170 = new List<double[]>();

            // TRANSFORMED TEST DATA
            List<double[]> fft130 = new List<double[]>();
            List<double[]> fft150 = new List<double[]>();
            List<double[]> fft170 = new List<double[]>();

            // SAMPLE NUMBER MAPPED TO LEVEL DATA
            List<int> sample130 = new List<int>();
            // Each sample list grows in step with the matching test spectrum list, so position i
            // in sample130, fft130, actual130 and actual130R all refer to the same test result;
            // the per-sample grouping near the end relies on this.
            List<int> sample150 = new List<int>();
            List<int> sample170 = new List<int>();

            // CHANNELS USED TO CALCULATE ACTUAL PEAK PRESSURES
            List<ChannelData> actual130 = new List<ChannelData>();
            // The lists without a suffix hold the left ear channel and the R lists the right ear
            // channel of each test result; these measured channels are what the estimates are
            // compared with.
            List<ChannelData> actual150 = new List<ChannelData>();
            List<ChannelData> actual170 = new List<ChannelData>();

            // CHANNELS USED TO CALCULATE ACTUAL PEAK PRESSURES
            List<ChannelData> actual130R = new List<ChannelData>();
            List<ChannelData> actual150R = new List<ChannelData>();
            List<ChannelData> actual170R = new List<ChannelData>();

            // 150 CALIBRATION FFT OF THE FREE FIELD AND THE RIGHT EAR
            List<double[]> freeFieldFft150 = new List<double[]>();
            // Entry k of freeFieldFft150 is paired with entry k of leftEarFft150 and
            // rightEarFft150, since all three are added from the same calibration result.
            List<double[]> rightEarFft150 = new List<double[]>();

            // CHANNELS USED TO CALCULATE ERROR IN PEAK PRESSURE ESTIMATION
            List<ChannelData> leftEar130 = new List<ChannelData>();
            List<ChannelData> rightEar130 = new List<ChannelData>();
            List<ChannelData> leftEar150 = new List<ChannelData>();
            List<ChannelData> rightEar150 = new List<ChannelData>();
            List<ChannelData> leftEar170 = new List<ChannelData>();
            List<ChannelData> rightEar170 = new List<ChannelData>();

            // FOR ALL CALIBRATION DATA
            foreach (ImpulseTestResult result in test.CalibrationData) {

                // PROCESS EACH LEVEL
                switch (result.Level) {
                    // Results at any level other than 130, 150 or 170 fall through the switch and
                    // play no part in the rating.
                    case 130:
                        // At 130 and 170 the calibration only keeps the two ear channels for the
                        // error check. The free-field channel is kept as the input.
                        channel = result.GetChannel(ChannelPosition.AtfLeftEar);
                        leftEar130.Add(channel);
                        channel = result.GetChannel(ChannelPosition.AtfRightEar);
                        rightEar130.Add(channel);
                        channel = result.GetChannel(ChannelPosition.FreeField);
                        fft = Transform(fourier, result, channel);
                        freeFieldFft130.Add(fft);
                        break;
                    case 150:
                        // Only the 150 calibration gives transfer functions. For each ear channel,
                        // its spectrum is divided by the free-field spectrum. The mean of these
                        // ratios is then applied to the free-field spectra of every level.
                        channel = result.GetChannel(ChannelPosition.AtfLeftEar);
                        fft = Transform(fourier, result, channel);
                        leftEarFft150.Add(fft);
                        leftEar150.Add(channel);
                        channel = result.GetChannel(ChannelPosition.AtfRightEar);
                        fft = Transform(fourier, result, channel);
                        rightEarFft150.Add(fft);
                        rightEar150.Add(channel);
                        channel = result.GetChannel(ChannelPosition.FreeField);
                        fft = Transform(fourier, result, channel);
                        freeFieldFft150.Add(fft);
                        break;
                    case 170:
                        channel = result.GetChannel(ChannelPosition.AtfLeftEar);
                        leftEar170.Add(channel);
                        channel = result.GetChannel(ChannelPosition.AtfRightEar);
                        rightEar170.Add(channel);
                        channel = result.GetChannel(ChannelPosition.FreeField);
                        fft = Transform(fourier, result, channel);
                        freeFieldFft170.Add(fft);
                        break;
                }
            }

            // SET AVERAGE PEAKS TO 0
            rating.LowAveragePeak = 0;
            // The three fields act as running sums of peak magnitude in pascals while the test
            // loop runs, and are replaced by SPL values after it.
            rating.MidAveragePeak = 0;
            rating.HighAveragePeak = 0;

            // FOR ALL TEST SAMPLES DATA
            foreach (ImpulseTestResult result in test.TestData) {

                // PROCESS EACH LEVEL
                switch (result.Level) {
                    case 130:
                        channel = result.GetChannel(ChannelPosition.AtfLeftEar);
                        actual130.Add(channel);
                        channel = result.GetChannel(ChannelPosition.AtfRightEar);
                        actual130R.Add(channel);
                        channel = result.GetChannel(ChannelPosition.FreeField);
                        fft = Transform(fourier, result, channel);
                        fft130.Add(fft);
                        // Peak magnitude in pascals, taken from the DC-removed free-field channel.
                        // The sum is turned into a mean and then into SPL after the loop.
                        rating.LowAveragePeak += Math.Abs(channel.Data[channel.PeakIndex] - channel.DC);
                        // Sample is used later as a one-based index into the per-sample arrays, so
                        // it must lie between 1 and test.SampleCount.
                        sample130.Add(result.Sample);
                        break;
                    case 150:
                        channel = result.GetChannel(ChannelPosition.AtfLeftEar);
                        actual150.Add(channel);
                        channel = result.GetChannel(ChannelPosition.AtfRightEar);
                        actual150R.Add(channel);
                        channel = result.GetChannel(ChannelPosition.FreeField);
                        fft = Transform(fourier, result, channel);
                        fft150.Add(fft);
                        rating.MidAveragePeak += Math.Abs(channel.Data[channel.PeakIndex] - channel.DC);
                        sample150.Add(result.Sample);
                        break;
                    case 170:
                        channel = result.GetChannel(ChannelPosition.AtfLeftEar);
                        actual170.Add(channel);
                        channel = result.GetChannel(ChannelPosition.AtfRightEar);
                        actual170R.Add(channel);
                        channel = result.GetChannel(ChannelPosition.FreeField);
                        fft = Transform(fourier, result, channel);
                        fft170.Add(fft);
                        rating.HighAveragePeak += Math.Abs(channel.Data[channel.PeakIndex] - channel.DC);
                        sample170.Add(result.Sample);
                        break;
                }
            }

            // DIVIDE RAW VALUES BY ACTUAL COUNT
            rating.LowAveragePeak = (float)Conversion.PascalsToSPL(rating.LowAveragePeak / fft130.Count);
            // Each level's sum is divided by that level's spectrum count in single precision; with
            // no test results at a level this is 0/0, which is NaN before PascalsToSPL sees it.
            rating.MidAveragePeak = (float)Conversion.PascalsToSPL(rating.MidAveragePeak / fft150.Count);
            rating.HighAveragePeak = (float)Conversion.PascalsToSPL(rating.HighAveragePeak / fft170.Count);

            // COMPUTE MEAN OF FREE FIELD FFT RATIO
            double[] leftTransfer = CalculateMeanOfFftRatios(leftEarFft150, freeFieldFft150);
            // One transfer spectrum per ear serves every level. Its length fixes how many bins
            // EstimateWaveForms reads from each free-field spectrum.
            double[] rightTransfer = CalculateMeanOfFftRatios(rightEarFft150, freeFieldFft150);

            // CALCULATE WAVE FORMS FOR RIGHT LEFT
            List<double[]> waveForm1301 = EstimateWaveForms(fourier, leftTransfer, freeFieldFft130);
            // EstimateWaveForms walks the transfer length, so each free-field spectrum must be at
            // least that long; this holds when every result's window spans the same number of
            // samples and so pads to the same power of two.
            List<double[]> waveForm1302 = EstimateWaveForms(fourier, rightTransfer, freeFieldFft130);

            // CALCULATE ERROR IN PEAK PRESSURE ESTIMATION
            double[] left130 = CalculateErrorInPeakEstimate(CalculateEstimatedPeaks(waveForm1301), leftEar130);
            double[] right130 = CalculateErrorInPeakEstimate(CalculateEstimatedPeaks(waveForm1302), rightEar130);

            // CALCULATE WAVE FORMS FOR RIGHT LEFT
            List<double[]> waveForm1501 = EstimateWaveForms(fourier, leftTransfer, freeFieldFft150);
            List<double[]> waveForm1502 = EstimateWaveForms(fourier, rightTransfer, freeFieldFft150);

            // CALCULATE ERROR IN PEAK PRESSURE ESTIMATION
            double[] left150 = CalculateErrorInPeakEstimate(CalculateEstimatedPeaks(waveForm1501), leftEar150);
            double[] right150 = CalculateErrorInPeakEstimate(CalculateEstimatedPeaks(waveForm1502), rightEar150);

            // CALCULATE WAVE FORMS FOR RIGHT LEFT
            List<double[]> waveForm1701 = EstimateWaveForms(fourier, leftTransfer, freeFieldFft170);
            List<double[]> waveForm1702 = EstimateWaveForms(fourier, rightTransfer, freeFieldFft170);

            // CALCULATE ERROR IN PEAK PRESSURE ESTIMATION
            double[] left170 = CalculateErrorInPeakEstimate(CalculateEstimatedPeaks(waveForm1701), leftEar170);
            double[] right170 = CalculateErrorInPeakEstimate(CalculateEstimatedPeaks(waveForm1702), rightEar170);

            // CALCULATE WAVE FORMS FOR RIGHT LEFT
            List<double[]> waveFormLeft = EstimateWaveForms(fourier, leftTransfer, fft130);
            // For the test results the estimated ear peaks are kept, because they are written back
            // onto the channels and their errors feed the statistics.
            List<double[]> waveFormRight = EstimateWaveForms(fourier, rightTransfer, fft130);

            // CALCULATE ERROR IN PEAK PRESSURE ESTIMATION
            double[] estimatedPeakLeft = CalculateEstimatedPeaks(waveFormLeft);
            double[] estimatedPeakRight = CalculateEstimatedPeaks(waveFormRight);
            // Left estimates are checked against the left ear channels and right estimates against
            // the right ones; both channel lists have fft130.Count entries, matching the estimate
            // lengths, so the length check inside passes.
            double[] errorLeft = CalculateErrorInPeakEstimate(estimatedPeakLeft, actual130);
            double[] errorRight = CalculateErrorInPeakEstimate(estimatedPeakRight, actual130R);

            // BUILD LEFT-RIGHT ERROR LIST
            double[] errorList = new double[errorLeft.Length + errorRight.Length];
            Array.Copy(errorLeft, errorList, errorLeft.Length);
            // The pooled list holds all left errors first and then all right errors, so the mean
            // and spread treat both ears as one population of 2 × fft130.Count values.
            Array.Copy(errorRight, 0, errorList, errorLeft.Length, errorRight.Length);

            // PERFORM STATISTIC COMPUTATIONS
            averageSum = Statistics.Mean(errorList);
            standardDeviation = Statistics.StandardDeviation(errorList);
            rating.LowAverageNoiseReduction = Convert.ToSingle(averageSum);
            rating.LowStandardDeviation = Convert.ToSingle(standardDeviation);
            // 1.28 is the standard normal quantile for 90 percent one-sided, so lower and upper
            // mark the 10th and 90th percentiles under a normal fit; a mean of 30 and deviation of
            // 5 gives 23.6 and 36.4.
            rating.LowLowerNoiseReduction = Convert.ToSingle(averageSum - 1.28 * standardDeviation);
            rating.LowUpperNoiseReduction = Convert.ToSingle(averageSum + 1.28 * standardDeviation);

            // STORE ERROR IN PEAK PRESSURE ESTIMATION
            for (int i = 0; i < estimatedPeakLeft.Length; i++) {
                // Index i matches the order in which channels were added, so each test channel
                // receives its own estimate and error; the right-ear arrays have the same length
                // because both come from fft130.
                actual130[i].EstimatedPeak = (float)estimatedPeakLeft[i];
                actual130R[i].EstimatedPeak = (float)estimatedPeakRight[i];
                actual130[i].ImpulseNoiseReduction = (float)errorLeft[i];
                actual130R[i].ImpulseNoiseReduction = (float)errorRight[i];
            }

            // CALCULATE WAVE FORMS FOR RIGHT LEFT
            List<double[]> waveFormLeft2 = EstimateWaveForms(fourier, leftTransfer, fft150);
            List<double[]> waveFormRight2 = EstimateWaveForms(fourier, rightTransfer, fft150);

            // CALCULATE ERROR IN PEAK PRESSURE ESTIMATION
            double[] estimatedPeakLeft2 = CalculateEstimatedPeaks(waveFormLeft2);
            double[] estimatedPeakRight2 = CalculateEstimatedPeaks(waveFormRight2);
            // Same pairing as at 130: left estimates against actual150, right estimates against
            // actual150R, filling the Mid fields below.
            double[] errorLeft2 = CalculateErrorInPeakEstimate(estimatedPeakLeft2, actual150);
            double[] errorRight2 = CalculateErrorInPeakEstimate(estimatedPeakRight2, actual150R);

            // BUILD LEFT-RIGHT ERROR LIST
            double[] errorList2 = new double[errorLeft2.Length + errorRight2.Length];
            Array.Copy(errorLeft2, errorList2, errorLeft2.Length);
            Array.Copy(errorRight2, 0, errorList2, errorLeft2.Length, errorRight2.Length);

            // PERFORM STATISTIC COMPUTATIONS
            averageSum = Statistics.Mean(errorList2);
            standardDeviation = Statistics.StandardDeviation(errorList2);
            rating.MidAverageNoiseReduction = Convert.ToSingle(averageSum);
            rating.MidStandardDeviation = Convert.ToSingle(standardDeviation);
            rating.MidLowerNoiseReduction = Convert.ToSingle(averageSum - 1.28 * standardDeviation);
            rating.MidUpperNoiseReduction = Convert.ToSingle(averageSum + 1.28 * standardDeviation);

            // STORE ERROR IN PEAK PRESSURE ESTIMATION
            for (int i = 0; i < estimatedPeakLeft2.Length; i++) {
                actual150[i].EstimatedPeak = (float)estimatedPeakLeft2[i];
                actual150R[i].EstimatedPeak = (float)estimatedPeakRight2[i];
                actual150[i].ImpulseNoiseReduction = (float)errorLeft2[i];
                actual150R[i].ImpulseNoiseReduction = (float)errorRight2[i];
            }

            // CALCULATE WAVE FORMS FOR RIGHT LEFT
            List<double[]> waveFormLeft3 = EstimateWaveForms(fourier, leftTransfer, fft170);
            // The 170 level repeats the same steps and fills the High fields, which the ratings
            // below compare with the other two levels.
            List<double[]> waveFormRight3 = EstimateWaveForms(fourier, rightTransfer, fft170);

            // CALCULATE ERROR IN PEAK PRESSURE ESTIMATION
            double[] estimatedPeakLeft3 = CalculateEstimatedPeaks(waveFormLeft3);
            double[] estimatedPeakRight3 = CalculateEstimatedPeaks(waveFormRight3);
            double[] errorLeft3 = CalculateErrorInPeakEstimate(estimatedPeakLeft3, actual170);
            double[] errorRight3 = CalculateErrorInPeakEstimate(estimatedPeakRight3, actual170R);

            // BUILD LEFT-RIGHT ERROR LIST
            double[] errorList3 = new double[errorLeft3.Length + errorRight3.Length];
            Array.Copy(errorLeft3, errorList3, errorLeft3.Length);
            Array.Copy(errorRight3, 0, errorList3, errorLeft3.Length, errorRight3.Length);

            // PERFORM STATISTIC COMPUTATIONS
            averageSum = Statistics.Mean(errorList3);
            standardDeviation = Statistics.StandardDeviation(errorList3);
            rating.HighAverageNoiseReduction = Convert.ToSingle(averageSum);
            rating.HighStandardDeviation = Convert.ToSingle(standardDeviation);
            rating.HighLowerNoiseReduction = Convert.ToSingle(averageSum - 1.28 * standardDeviation);
            rating.HighUpperNoiseReduction = Convert.ToSingle(averageSum + 1.28 * standardDeviation);

            // STORE ERROR IN PEAK PRESSURE ESTIMATION
            for (int i = 0; i < estimatedPeakLeft3.Length; i++) {
                actual170[i].EstimatedPeak = (float)estimatedPeakLeft3[i];
                actual170R[i].EstimatedPeak = (float)estimatedPeakRight3[i];
                actual170[i].ImpulseNoiseReduction = (float)errorLeft3[i];
                actual170R[i].ImpulseNoiseReduction = (float)errorRight3[i];
            }

            // DETERMINE IF HIGH LEVEL IPIL IS PREDICTIVE
            rating.HighRating = rating.HighUpperNoiseReduction;
            // HighRating ends as the largest of the three upper bounds: upper values 36.4, 38.0
            // and 35.1 for high, mid and low give 38.0.
            if (rating.HighRating < rating.MidUpperNoiseReduction) {
                rating.HighRating = rating.MidUpperNoiseReduction;
            }
            if (rating.HighRating < rating.LowUpperNoiseReduction) {
                rating.HighRating = rating.LowUpperNoiseReduction;
            }

            // DETERMINE IF LOW LEVEL IPIL IS PREDICTIVE
            rating.LowRating = rating.HighLowerNoiseReduction;
            // LowRating mirrors this with the smallest lower bound: lower values 22.0, 20.5 and
            // 23.6 for high, mid and low give 20.5.
            if (rating.LowRating > rating.MidLowerNoiseReduction) {
                rating.LowRating = rating.MidLowerNoiseReduction;
            }
            if (rating.LowRating > rating.LowLowerNoiseReduction) {
                rating.LowRating = rating.LowLowerNoiseReduction;
            }

            // ALLOCATE PER SAMPLE STATISTICS
            List<double>[] sampleStats13 = new List<double>[test.SampleCount];
            List<double>[] sampleStats15 = new List<double>[test.SampleCount];
            List<double>[] sampleStats17 = new List<double>[test.SampleCount];
            for (int i = 0; i < test.SampleCount; i++) {
                sampleStats13[i] = new List<double>();
                sampleStats15[i] = new List<double>();
                sampleStats17[i] = new List<double>();
            }

            // SORT ERRORS INTO PROPER SAMPLES
            for (int i = 0; i < sample130.Count; i++) {
                // Sample numbers are one-based, so sample 3 lands in slot 2; each test result adds
                // two values, its left error then its right error.
                int index = sample130[i] - 1;
                sampleStats13[index].Add(errorLeft[i]);
                sampleStats13[index].Add(errorRight[i]);
            }
            for (int i = 0; i < sample150.Count; i++) {
                int index = sample150[i] - 1;
                sampleStats15[index].Add(errorLeft2[i]);
                sampleStats15[index].Add(errorRight2[i]);
            }
            for (int i = 0; i < sample170.Count; i++) {
                int index = sample170[i] - 1;
                sampleStats17[index].Add(errorLeft3[i]);
                sampleStats17[index].Add(errorRight3[i]);
            }

            // CALCULATE STATISTICS PER SAMPLE
            for (int i = 0; i < test.SampleCount; i++) {
                // Each call appends one mean and one deviation, so the entries added here are in
                // sample order, with the k-th added entry belonging to sample k; anything already
                // in the collections stays ahead of them.
                CalculateSampleSummary(rating.LowSampleAverages, rating.LowSampleStandardDeviations, sampleStats13[i].ToArray());
                CalculateSampleSummary(rating.MidSampleAverages, rating.MidSampleStandardDeviations, sampleStats15[i].ToArray());
                CalculateSampleSummary(rating.HighSampleAverages, rating.HighSampleStandardDeviations, sampleStats17[i].ToArray());
            }

        }

        /// <summary>
        /// Finds each channel's absolute peak, DC offset and peak SPL. It then sets the analysis
        /// window from the free-field peak, starting 10 ms before it and ending 300 ms after it.
        /// </summary>
        public static void AnalyzeImpulseResult(ImpulseTestResult result) {

            // LOOP TO FIND PEAK INDICIES
            double peak;
            int index;
            // For each channel the loop keeps the first index of the largest absolute sample; an
            // all-zero array leaves the index at 0.
            foreach (ChannelData channelData in result.Channels) {
                peak = 0.0;
                index = 0;
                for (int i = 0; i < channelData.Data.Length; i++) {
                    if (Math.Abs(channelData.Data[i]) > peak) {
                        peak = Math.Abs(channelData.Data[i]);
                        index = i;
                    }
                }
                // After the peak index is stored, CalculateDC reads the StartIndex the result
                // holds on entry, since this method assigns the new window only after the loop;
                // the peak SPL uses that DC level.
                channelData.PeakIndex = index;

                // CALCULATE DC ON 10MS WINDOW
                channelData.DC = CalculateDC(result, channelData.Data);

                // CALCULATE PEAK PRESSURE
                channelData.ActualPeak = (float)Conversion.PascalsToSPL(Math.Abs(channelData.Data[channelData.PeakIndex] - channelData.DC));
            }

            // ESTABLISH START AND STOP LOCATIONS FOR THE ANALYSIS WINDOW
            ChannelData cd = result.GetChannel(ChannelPosition.FreeField);
            // With a sample rate of 100000 the window starts 1000 samples before the free-field
            // peak and ends 30000 after it, 31001 samples inclusive. Convert.ToInt32 rounds to
            // nearest, halves to even. Transform reads from StartIndex onward, so the start is
            // expected to be non-negative.
            result.StartIndex = cd.PeakIndex - Convert.ToInt32(result.SampleRate * 0.01);
            result.StopIndex = cd.PeakIndex + Convert.ToInt32(result.SampleRate * 0.3);
        }

        /// <summary>
        /// Appends the mean and standard deviation of one sample's pooled left and right errors to
        /// the paired collections, so the two collections grow together.
        /// </summary>
        private static void CalculateSampleSummary(Collection<float> meanList, Collection<float> stdevList, double[] data) {
            // CALCULATE MEAN
            double mean = Statistics.Mean(data);
            meanList.Add(Convert.ToSingle(mean));

            // CALCULATE STANDARD DEVIATION FOR DATA -- NOT FOR THE MEAN OF THE DATA
            double temp = Statistics.StandardDeviation(data);
            stdevList.Add(Convert.ToSingle(temp));
        }

        /// <summary>
        /// Searches the list of channels for a specific channel used by the hardware.
        /// </summary>
        private static ChannelData GetChannel(List<ChannelData> channels, ChannelPosition position) {
            // Returns the first channel at the given position, or null when none matches; later
            // duplicates are ignored.
            foreach (ChannelData channel in channels) {
                if (channel.Position == position) {
                    return channel;
                }
            }
            return null;
        }

        /// <summary>
        /// Performs the actual fft pipline to modify the signal in place for calculations.
        /// </summary>
        /// <param name="fourier">The fourier channel class previously created.</param>
        /// <param name="result">The rest data that the channel data is attached to.</param>
        /// <param name="channel">The channel data.</param>
        private static double[] Transform(Fourier fourier, ImpulseTestResult result, ChannelData channel) {
            // SYNCHRONIZE THE NUMBER OF POINTS
            int points = result.StopIndex - result.StartIndex + 1;
            // The window length counts both ends, then is raised to a power of two for the
            // transform: 31001 points pad to 32768.
            int newPoints = CalculatePaddedLength(points);

            // COPY THE WINDOW'S X,Y DATA TO THE USE IN THE TRANSFORM; THE PADDING AFTER IT STAYS ZERO
            double[] temp = new double[newPoints * 2];
            int j = result.StartIndex;
            // Real slots take the DC-removed samples and imaginary slots zero. The copy stops
            // early if the window runs past the data, and the padding keeps the zeros the new
            // array starts with.
            for (int i = 0; i < points * 2 && j < channel.Data.Length; i += 2) {
                temp[i] = channel.Data[j++] - channel.DC;
                temp[i + 1] = 0.0;
            }

            // EXECUTE THE TRANSFORM
            fourier.TableFFT(temp, true);
            // TableFFT works on temp in place, so the array returned is the spectrum as
            // interleaved real and imaginary pairs, twice the padded length long.
            return temp;
        }

        /// <summary>
        /// A power of two is kept; any other length rounds up to the next power of two because Log2
        /// returns the bit count: 31001 has 15 bits, giving 1 &lt;&lt; 15 = 32768. Lengths 1 and 0
        /// map to 2 and 1.
        /// </summary>
        private static int CalculatePaddedLength(int dataLength) {
            int newLength;
            int exponent;
            if (IsPowerOfTwo(dataLength)) {
                // KEEP LENGTH
                newLength = dataLength;
                exponent = Log2(newLength) - 1;
            } else {
                // CALCULATE NEXT POWER OF TWO
                exponent = Log2(dataLength);
                newLength = 1 << exponent;
            }
            return newLength;
        }

        /// <summary>
        /// Performs log base 2 on the incoming integer value.
        /// </summary>
        private static int Log2(int n) {
            // Counts the bits needed to hold n, one more than the floor of its base-2 logarithm:
            // Log2(8) is 4 and Log2(5) is 3. Zero and negative inputs return 0.
            int result = 0;
            while (n > 0) {
                result++;
                n = n >> 1;
            }
            return result;
        }

        /// <summary>
        /// A simple method that test a number to see if it is a power of two.
        /// </summary>
        private static bool IsPowerOfTwo(int n) {
            // Clearing the lowest set bit leaves zero only for powers of two, so 8 passes and 12
            // fails; 1 is rejected by the n > 1 test.
            return n > 1 && (n & (n - 1)) == 0;
        }

        /// <summary>
        /// Implements the DC shift dependent on the incoming data set and the times selected.
        /// Calculates the average of a 10ms window.
        /// </summary>
        private static float CalculateDC(ImpulseTestResult result, float[] data) {
            float dc = 0.0f;
            // Averages round(SampleRate × 0.0095) samples starting at StartIndex, for example 950
            // samples at 100000 per second, summed in single precision.
            int stop = result.StartIndex + Convert.ToInt32(result.SampleRate * 0.0095);
            for (int i = result.StartIndex; i < stop; i++) {
                dc += data[i];
            }
            // If the count rounds to zero the result is 0/0, which is NaN in float arithmetic.
            return dc / (stop - result.StartIndex);
        }

        /// <summary>
        /// A simple method to calculate the mean of each side of the IPIL chart.
        /// </summary>
        private static double CalculateMeanIpil(double[] ipilLeft, double[] ipilRight) {
            // Pools both arrays into one mean: left [10, 20] and right [30, 40] give 100 / 4 = 25.
            // Unequal lengths throw, and two empty arrays give 0/0, which is NaN.
            if (ipilLeft.Length != ipilRight.Length) {
                throw new ArgumentException("Left and right arrays must be of same length.");
            }
            double mean = 0;
            for (int i = 0; i < ipilLeft.Length; i++) {
                mean += ipilLeft[i];
                mean += ipilRight[i];
            }
            mean /= ipilLeft.Length * 2;
            return mean;
        }

        /// <summary>
        /// Position i of the estimates pairs with channel i, so both must come from the same
        /// ordered results, and a length mismatch throws. The measured peak is found as in the peak
        /// sums, and it goes with the estimate to the two-argument PascalsToSPL, whose value
        /// becomes the per-channel result.
        /// </summary>
        private static double[] CalculateErrorInPeakEstimate(double[] estimatedPeaks, List<ChannelData> actual) {
            if (estimatedPeaks.Length != actual.Count) {
                throw new ArgumentException("Estimate and actual arrays must be of same length.");
            }

            // CREATE A BUFFER TO RESTORE ERROR DATA
            double[] results = new double[estimatedPeaks.Length];

            double real;
            double estimate;

            for (int i = 0; i < estimatedPeaks.Length; i++) {
                real = Math.Abs(actual[i].Data[actual[i].PeakIndex] - actual[i].DC);
                estimate = estimatedPeaks[i];
                results[i] = Conversion.PascalsToSPL(estimate, real);
            }

            return results;
        }

        private static double[] CalculateEstimatedPeaks(List<double[]> estimateWaveforms) {
            // Entries start at zero, so each becomes the largest absolute value of its waveform,
            // and an empty waveform gives 0.
            double[] result = new double[estimateWaveforms.Count];

            for (int i = 0; i < estimateWaveforms.Count; i++) {
                double[] waveform = estimateWaveforms[i];
                for (int j = 0; j < waveform.Length; j++) {
                    double temp = Math.Abs(waveform[j]);
                    if (temp > result[i]) {
                        result[i] = temp;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// For each free-field spectrum the transfer spectrum is applied bin by bin, the product is
        /// taken back to the time domain by fourier.FFT, and only the real parts are kept as the
        /// estimated waveform.
        /// </summary>
        private static List<double[]> EstimateWaveForms(Fourier fourier,
            double[] transferFunction, List<double[]> freeFft) {

            List<double[]> waveForms = new List<double[]>();

            for (int i = 0; i < freeFft.Count; i++) {

                double[] temp = new double[transferFunction.Length];
                double[] signal = freeFft[i];

                // j steps by two because real and imaginary parts sit side by side; only the first
                // transferFunction.Length entries of each signal are read.
                for (int j = 0; j < transferFunction.Length; j += 2) {
                    ComplexMultiply(transferFunction, j, signal, j, temp, j);
                }

                // CONVERT TO TIME DOMAIN
                fourier.FFT(temp, false);

                // EXTRACT REAL DIMENSION
                double[] hearingProtector = new double[temp.Length / 2];
                // Real parts sit at even indices, so a 65536-entry buffer yields a 32768-sample
                // waveform.
                for (int j = 0; j < hearingProtector.Length; j++) {
                    hearingProtector[j] = temp[j * 2];
                }

                // SAVE LIST OF HEARING PROTECTORS
                waveForms.Add(hearingProtector);
            }

            return waveForms;
        }

        /// <summary>
        /// Averages the complex ratio numerator/denominator bin by bin over pairs at the same list
        /// position. The list counts must match, the first numerator fixes the output length, and a
        /// zero denominator bin throws DivideByZeroException from ComplexDivide.
        /// </summary>
        private static double[] CalculateMeanOfFftRatios(List<double[]> numeratorFft, List<double[]> denominatorFft) {
            if (numeratorFft.Count != denominatorFft.Count) {
                throw new ArgumentException("Numerator and denominator arrays must be of same length.");
            }

            // Indexing element 0 throws ArgumentOutOfRangeException when the lists are empty,
            // which here means no 150 calibration was given.
            double[] result = new double[numeratorFft[0].Length];

            // CALCULATE SUM OF RATIOS
            for (int j = 0; j < numeratorFft.Count; j++) {
                double[] numerator = numeratorFft[j];
                double[] denominator = denominatorFft[j];

                // PERFORM COMPLEX DIVISION
                for (int i = 0; i < numerator.Length; i += 2) {
                    double[] temp = new double[2];
                    ComplexDivide(numerator, i, denominator, i, temp, 0);
                    result[i] += temp[0];
                    result[i + 1] += temp[1];
                }
            }

            // DIVIDE SUM OF RATIOS
            double[] denom = new double[2];
            // The count is used as a complex number with zero imaginary part, so both parts are
            // scaled: a sum of 6+3i over 3 results gives 2+1i.
            denom[0] = numeratorFft.Count;
            for (int i = 0; i < result.Length; i += 2) {
                // Quotient and numerator share one array here, which works because ComplexDivide
                // copies its inputs to locals before writing; afterwards only the real part of bin
                // 0 is zeroed, and its imaginary part remains.
                ComplexDivide(result, i, denom, 0, result, i);
            }

            // FEDGE 0 BIN
            result[0] = 0.0;

            // RETURN RESULT
            return result;
        }

        /// <summary>
        /// Computes (a+bi)/(c+di) as ((ac+bd) + (bc−ad)i)/(c²+d²), reading and writing pairs at the
        /// given offsets: (1+2i)/(1+1i) gives 1.5+0.5i. A denominator with both parts zero throws
        /// DivideByZeroException.
        /// </summary>
        private static void ComplexDivide(
            double[] numerator, int n, double[] denominator, int d, 
            double[] quotient, int q) {

            double numeratorReal = numerator[n];
            double numeratorImaginary = numerator[n + 1];
            double denominatorReal = denominator[d];
            double denominatorImaginary = denominator[d + 1];
            double denominatorMagnitude = denominatorReal * denominatorReal +
                denominatorImaginary * denominatorImaginary;
            if (denominatorMagnitude == 0) {
                throw new DivideByZeroException();
            }
            quotient[q] = (numeratorReal * denominatorReal + numeratorImaginary * denominatorImaginary) / denominatorMagnitude;
            quotient[q + 1] = (numeratorImaginary * denominatorReal - numeratorReal * denominatorImaginary) / denominatorMagnitude;
        }

        /// <summary>
        /// Computes (a+bi)(c+di) = (ac−bd) + (ad+bc)i at the given offsets, for example
        /// (1+2i)(3+4i) = −5+10i; inputs are read before the product is written.
        /// </summary>
        private static void ComplexMultiply(double[] operand1, int o1, double[] operand2, int o2, double[] product, int p) {
            double realPart1 = operand1[o1];
            double imagPart1 = operand1[o1 + 1];
            double realPart2 = operand2[o2];
            double imagPart2 = operand2[o2 + 1];
            product[p] = realPart1 * realPart2 - imagPart1 * imagPart2;
            product[p + 1] = realPart1 * imagPart2 + imagPart1 * realPart2;
        }

        /// <summary>
        /// Draws the three levels on a grid whose x axis starts at 120 dB and advances 10 dB per
        /// column, and whose y axis runs from 0 to 50 dB of noise reduction in 5 dB rows. Upper
        /// bounds get dashed lines and white diamonds, lower bounds solid lines and orange-red
        /// diamonds. The result is saved as PNG bytes on the rating.
        /// </summary>
        private static void RenderNoiseReductionGraph(ImpulseRating rating, ImpulseTest test) {

            // X-AXIS => SPL DIVISIONS
            int betaDiv = 6;
            // Y-AXIS => NOISE REDUCTION DIVISIONS
            int splDiv = 10;
            // IMAGE WIDTH & HEIGHT
            int height = 20 * splDiv;
            // With 6 columns and 10 rows the plot area is 252 by 200 pixels, so a column is 42
            // pixels (10 dB) and a row 20 pixels (5 dB); with the margins the bitmap is 297 by
            // 280.
            int width = 42 * betaDiv;

            int left = 35;
            int top = 10;
            int right = 10;
            int bottom = 70;

            // CREATE GRAPH BITMAP
            Image image = new Bitmap(width + left + right, height + top + bottom);
            Graphics g = Graphics.FromImage(image);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // CLEAR BITMAP
            g.FillRectangle(Brushes.White, 0, 0, image.Width, image.Height);
            g.FillRectangle(Brushes.LightSteelBlue, left, top, width, height);
            g.DrawRectangle(Pens.Black, left, top, width, height);

            // DRAW Y-AXIS LINES
            for (int i = 0; i < betaDiv - 1; i++) {
                // Five interior vertical lines at 42-pixel steps split the six columns; the border
                // rectangle forms the outer edges.
                int x1 = left + (width / betaDiv) * (i + 1);
                int y1 = top + 1;
                int x2 = left + (width / betaDiv) * (i + 1);
                int y2 = top + height - 1;
                g.DrawLine(Pens.White, x1, y1, x2, y2);
            }

            // DRAW X-AXIS LINES
            for (int j = 0; j < splDiv - 1; j++) {
                int x1 = left + 1;
                // Nine horizontal lines every 20 pixels split the ten rows.
                int y1 = top + (height / splDiv) * (j + 1);
                int x2 = left + width - 1;
                int y2 = top + (height / splDiv) * (j + 1);
                g.DrawLine(Pens.White, x1, y1, x2, y2);
            }

            // DRAW X-AXIS VALUES
            for (int i = 1; i < betaDiv; i++) {
                int x = 0;
                if ((i >= 1) && (i <= 5)) {
                    // Labels 130 to 170 sit under the interior lines, shifted 4 pixels left to
                    // roughly centre the text.
                    x = left + (width / betaDiv) * i - 4;
                } else {
                    x = left + (width / betaDiv) * i - 8;
                }
                int y = top + height + 4;
                g.DrawString(Convert.ToString(120 + i * 10), SystemFonts.DefaultFont, Brushes.Black, x, y);
            }

            // DRAW X-AXIS TITLE
            g.DrawString("Peak Sound Pressure Level (dB SPL)", SystemFonts.DefaultFont, Brushes.Black, 80, height + 27);

            // DRAW Y-AXIS VALUES
            for (int j = 0; j <= splDiv; j++) {
                int x = 16;
                // Labels 0 to 50 in steps of 5 run from bottom to top, each lifted 6 pixels to
                // line up with its grid line.
                int y = top + height - 6 - j * (height / splDiv);
                g.DrawString(Convert.ToString(j * 5), SystemFonts.DefaultFont, Brushes.Black, x, y);
            }

            // DRAW Y-AXIS TITLE
            StringFormat f = new StringFormat();
            f.FormatFlags = StringFormatFlags.DirectionVertical;
            // DirectionVertical turns the title sideways along the left margin, starting 70 pixels
            // above the plot's vertical middle.
            g.DrawString("Impulsive Noise Reduction (dB)", SystemFonts.DefaultFont, Brushes.Black, 0, top + height / 2 - 70, f);

            // DEFINE PEN STYLES
            Pen dashPen = Pens.Black.Clone() as Pen;
            // The shared Pens.Black cannot be changed, so clones are made and restyled; both are
            // disposed at the end.
            dashPen.DashStyle = DashStyle.Dash;
            dashPen.Width = 2;
            Pen solidPen = Pens.Black.Clone() as Pen;
            solidPen.Width = 2;

            // DRAW TOP LINES
            RenderNoiseReductionGraphLine(betaDiv, splDiv, left, top, height, width,
                rating.HighAveragePeak, rating.MidAveragePeak,
                rating.HighUpperNoiseReduction, rating.MidUpperNoiseReduction,
                rating.HighLowerNoiseReduction, rating.MidLowerNoiseReduction,
                dashPen, solidPen, g);
            // Together with the call above this joins high to mid and mid to low at their average
            // peaks, drawing each upper bound dashed and each lower bound solid.
            RenderNoiseReductionGraphLine(betaDiv, splDiv, left, top, height, width,
                rating.MidAveragePeak, rating.LowAveragePeak,
                rating.MidUpperNoiseReduction, rating.LowUpperNoiseReduction,
                rating.MidLowerNoiseReduction, rating.LowLowerNoiseReduction,
                dashPen, solidPen, g);

            // DRAW DIAMONDS
            RenderNoiseReductionGraphPoint(betaDiv, splDiv, left, top, height, width, 
                rating.HighAveragePeak, rating.HighUpperNoiseReduction, rating.HighLowerNoiseReduction, g);
            // Each level gets a white diamond at its upper bound and an orange-red one at its
            // lower bound, both at the x position of its average peak.
            RenderNoiseReductionGraphPoint(betaDiv, splDiv, left, top, height, width,
                rating.MidAveragePeak, rating.MidUpperNoiseReduction, rating.MidLowerNoiseReduction, g);
            RenderNoiseReductionGraphPoint(betaDiv, splDiv, left, top, height, width,
                rating.LowAveragePeak, rating.LowUpperNoiseReduction, rating.LowLowerNoiseReduction, g);

            // ADD LEGEND
            RenderDiamond(30, height + 48, 3, Brushes.White, Pens.Black, g);
            // Legend rows 48 and 60 pixels below the plot height pair the white diamond and dashed
            // line with the 10th percentile label, and the orange-red diamond and solid line with
            // the 90th.
            RenderDiamond(30, height + 60, 3, Brushes.OrangeRed, Pens.Black, g);
            g.DrawLine(dashPen, 34, height + 48, 60, height + 48);
            g.DrawLine(solidPen, 34, height + 60, 60, height + 60);
            g.DrawString("10th Percentile of Users", SystemFonts.DefaultFont, Brushes.Black, 62, height + 42);
            g.DrawString("90th Percentile of Users", SystemFonts.DefaultFont, Brushes.Black, 62, height + 54);

            // SAVE STREAM TO RATING
            MemoryStream stream = new MemoryStream();
            // The PNG bytes are copied out with ToArray before the stream and drawing objects are
            // disposed.
            image.Save(stream, ImageFormat.Png);
            rating.NoiseReductionGraphData = stream.ToArray();
            stream.Dispose();
            f.Dispose();
            dashPen.Dispose();
            solidPen.Dispose();
            g.Dispose();
            image.Dispose();
        }

        /// <summary>
        /// Draws a square turned 45 degrees with corners r pixels above, right of, below and left
        /// of (x, y); filling first and outlining second keeps the border visible.
        /// </summary>
        internal static void RenderDiamond(int x, int y, int r, Brush fill, Pen stroke, Graphics g) {
            Point a = new Point();
            Point b = new Point();
            Point c = new Point();
            Point d = new Point();
            a.X = x;
            a.Y = y - r;
            b.X = x + r;
            b.Y = y;
            c.X = x;
            c.Y = y + r;
            d.X = x - r;
            d.Y = y;
            g.FillPolygon(fill, new Point[] { a, b, c, d });
            g.DrawPolygon(stroke, new Point[] { a, b, c, d });
        }

        private static void RenderNoiseReductionGraphPoint(
            int n, int m, int left, int top, int height, int width,
            float betaGroup, float betaHigh, float betaLow,
            Graphics g) {

            // DRAW HIGH POINT
            int x = Convert.ToInt32(left + 2 + ((betaGroup - 120) / 10) * width / n - 2);
            int y = Convert.ToInt32(top + 2 + height - (betaHigh / 5) * height / m - 2);
            RenderDiamond(x, y, 3, Brushes.White, Pens.Black, g);

            // DRAW LOW POINT
            x = Convert.ToInt32(left + 2 + ((betaGroup - 120) / 10) * width / n - 2);
            y = Convert.ToInt32(top + 2 + height - (betaLow / 5) * height / m - 2);
            RenderDiamond(x, y, 3, Brushes.OrangeRed, Pens.Black, g);
        }

        private static void RenderNoiseReductionGraphLine(
            int n, int m, int left, int top, int height, int width,
            float betaGroup1, float betaGroup2, float betaHigh1, float betaHigh2,
            float betaLow1, float betaLow2, Pen dashPen, Pen solidPen, Graphics g) {

            // DRAW HIGH LINE
            Point a = new Point(), b = new Point();
            // Uses the same mapping as the diamonds but one pixel up and to the left, so each line
            // runs from one level's average peak to the next.
            a.X = Convert.ToInt32(left + ((betaGroup1 - 120) / 10) * width / n - 1);
            a.Y = Convert.ToInt32(top + height - (betaHigh1 / 5) * height / m - 1);
            b.X = Convert.ToInt32(left + ((betaGroup2 - 120) / 10) * width / n - 1);
            b.Y = Convert.ToInt32(top + height - (betaHigh2 / 5) * height / m - 1);
            g.DrawLine(dashPen, a, b);

            // DRAW LOW LINE
            a.X = Convert.ToInt32(left + ((betaGroup1 - 120) / 10) * width / n - 1);
            a.Y = Convert.ToInt32(top + height - (betaLow1 / 5) * height / m - 1);
            b.X = Convert.ToInt32(left + ((betaGroup2 - 120) / 10) * width / n - 1);
            b.Y = Convert.ToInt32(top + height - (betaLow2 / 5) * height / m - 1);
            g.DrawLine(solidPen, a, b);

        }
    }
}
