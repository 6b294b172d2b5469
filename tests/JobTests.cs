/*
 * Runs the calculator's own classes end to end (project files, validation, selection lists, the
 * rating engines, the math helpers and the report) against real files in a fresh temporary folder,
 * which SetUp creates and TearDown deletes with its contents. Helpers build the inputs.
 * ReadReatTest turns CSV rows into a REAT test, and SetBands fills the seven octave bands of a
 * result. CompleteProject assembles a device that the validation test expects to give no errors.
 * WriteImpulseFile writes synthetic impulse recordings for the impulse rating. Each test then
 * checks the results after a round trip, the validation keys, the rating numbers or the bytes
 * written.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

using NUnit.Framework;
using Norbetor.Dart.Hpd.Mathematics;
using Norbetor.Dart.Hpd.ObjectModel;

namespace Norbetor.Dart.Hpd.Calculator
{
    /// <summary>
    /// The program's jobs through its own classes: project files, validation, the MIRE and impulse
    /// ratings and the report.
    /// </summary>
    [TestFixture]
    public class JobTests
    {
        /// <summary>
        /// Set before each test and deleted recursively after it, so the files one test writes
        /// never reach another.
        /// </summary>
        private string mFolder;

        [SetUp]
        public void CreateFolder()
        {
            // GetRandomFileName gives a random name, so runs on the same machine do not share a
            // folder.
            mFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(mFolder);
        }

        [TearDown]
        public void DeleteFolder()
        {
            Directory.Delete(mFolder, true);
        }

        /// <summary>
        /// Reads a CSV from a TestData folder two levels above the working directory, given as a
        /// relative path with backslashes. Each line holds subject, trial, then the seven band
        /// values. The subject and trial counts become the largest numbers seen, so the file need
        /// not state them.
        /// </summary>
        private static ReatTest ReadReatTest(string name)
        {
            ReatTest test = new ReatTest();
            foreach (string line in File.ReadAllLines(@"..\..\TestData\" + name))
            {
                string[] cells = line.Split(',');
                // int.Parse throws on a malformed or short line, which fails the test rather than
                // skipping the row.
                ReatTestResult result = new ReatTestResult(int.Parse(cells[0]), int.Parse(cells[1]));
                SetBands(result, cells, 2, 0);
                test.TestData.Add(result);
                test.SubjectCount = Math.Max(test.SubjectCount, result.Subject);
                test.TrialCount = Math.Max(test.TrialCount, result.Trial);
            }
            return test;
        }

        /// <summary>
        /// Copies the seven cells starting at index first into the bands from 125 Hz to 8000 Hz, in
        /// that order, adding add to each. The invariant culture makes "13.8" parse the same under
        /// any locale. Example: with first 2, cells 2 through 8 are read, and cells 0 and 1 hold
        /// subject and trial.
        /// </summary>
        private static void SetBands(ReatTestResult result, string[] cells, int first, float add)
        {
            float[] v = new float[7];
            for (int i = 0; i < 7; i++)
            {
                v[i] = float.Parse(cells[first + i], CultureInfo.InvariantCulture) + add;
            }
            result.Frequency125HZ = v[0];
            result.Frequency250HZ = v[1];
            result.Frequency500HZ = v[2];
            result.Frequency1000HZ = v[3];
            result.Frequency2000HZ = v[4];
            result.Frequency4000HZ = v[5];
            result.Frequency8000HZ = v[6];
        }

        /// <summary>
        /// A device that passes validation: a US earplug with a REAT test and its rating.
        /// </summary>
        private static HpdCalcProject CompleteProject()
        {
            // The name, the model, one attenuation, device type and molding feature, and a full
            // address with a state for the US cover every key that the validation test expects an
            // empty device to fail on, so this project is expected to give no errors.
            HpdCalcProject project = new HpdCalcProject();
            project.Device = new Device();
            project.Device.Name = "QuietPlug";
            project.Device.Model = "QP-100";
            project.Device.Features.Add(new Feature("PassiveLinear", "Attenuation"));
            project.Device.Features.Add(new Feature("Earplug", "DeviceType"));
            project.Device.Features.Add(new Feature("PreMolded", "Molding"));
            Manufacturer m = project.Device.Manufacturer;
            m.Name = "Acme Hearing";
            m.Address1 = "1 Main St";
            m.City = "Springfield";
            m.Country = "US";
            m.StateProvince = "CA";
            m.ZipPostal = "12345";
            ReatTest test = ReadReatTest("Reat1.csv");
            test.Id = 1;
            project.Device.Tests.Add(test);
            // The rating is computed from this test's own data, so the low and high ratings
            // checked after a round trip (14 and 37) follow from Reat1.csv.
            BasicRating rating = BasicRatingEngine.GetRating(test);
            rating.TestNumber = "T-42";
            rating.TestDate = new DateTime(2026, 12, 1);
            rating.Lab = new Lab();
            rating.Lab.Name = "Acme Lab";
            project.Device.Ratings.Add(rating);
            return project;
        }

        /// <summary>
        /// Saves a project holding an image, a report path, a REAT test, a MIRE test and a rating,
        /// loads it back and checks a field of each kind. This includes the image's size and the
        /// order of tests and features.
        /// </summary>
        [Test]
        public void SavedProjectOpensWithEveryField()
        {
            HpdCalcProject project = CompleteProject();
            project.Device.DeviceImage = new Bitmap(40, 30);
            project.ReportPath = "report.pdf";
            MireTest mire = new MireTest();
            mire.SubjectCount = 3;
            mire.TrialCount = 1;
            // The MIRE test declares three subjects but holds one row, so saving and loading keep
            // data whatever its counts say.
            mire.TestData.Add(new MireTestResult(2, 1, true));
            project.Device.Tests.Add(mire);
            string path = Path.Combine(mFolder, "p.hpdcalc");

            project.Save(path);
            HpdCalcProject opened = HpdCalcProject.Load(path);

            Assert.AreEqual("QuietPlug", opened.Device.Name);
            Assert.AreEqual("CA", opened.Device.Manufacturer.StateProvince);
            Assert.AreEqual("report.pdf", opened.ReportPath);
            Assert.AreEqual(new Size(40, 30), opened.Device.DeviceImage.Size);
            Assert.AreEqual("PreMolded", opened.Device.Features[2].Code);
            ReatTest reat = (ReatTest)opened.Device.Tests[0];
            Assert.AreEqual(6, reat.TestData.Count);
            // 13.8 is the first band of Reat1.csv's first row, compared as a float with no
            // tolerance.
            Assert.AreEqual(13.8f, reat.TestData[0].Frequency125HZ);
            MireTest openedMire = (MireTest)opened.Device.Tests[1];
            Assert.AreEqual(1, openedMire.TestData.Count);
            Assert.IsTrue(openedMire.TestData[0].DeviceOn);
            BasicRating rating = (BasicRating)opened.Device.Ratings[0];
            Assert.AreEqual(14f, rating.LowRating);
            Assert.AreEqual(37f, rating.HighRating);
            Assert.AreEqual("Acme Lab", rating.Lab.Name);
            Assert.IsNotNull(rating.NoiseReductionGraph);
            Assert.IsTrue(opened.HasBasicRating());
            Assert.IsFalse(opened.HasNoiseCancelRating());
        }

        /// <summary>
        /// Writes the older project format by hand and checks that ToDevice maps its name,
        /// manufacturer and REAT rows into a Device. The XML gives only one band and leaves out
        /// most fields, and the load still succeeds.
        /// </summary>
        [Test]
        public void OlderProjectBecomesDevice()
        {
            string path = Path.Combine(mFolder, "old.nrrc");
            File.WriteAllText(path, "<NrrCalcProject><Name>OldMuff</Name><Model>OM-1</Model>"
                + "<Manufacturer><Name>Old Co</Name><Country>CA</Country></Manufacturer>"
                + "<ReatTest><SubjectCount>1</SubjectCount><TrialCount>1</TrialCount>"
                + "<ReatTestResult><Subject>1</Subject><Trial>1</Trial><Frequency125HZ>20</Frequency125HZ></ReatTestResult>"
                + "</ReatTest></NrrCalcProject>");

            Device device = NrrCalcProject.Load(path).ToDevice();

            Assert.AreEqual("OldMuff", device.Name);
            Assert.AreEqual("Old Co", device.Manufacturer.Name);
            Assert.AreEqual(20f, ((ReatTest)device.Tests[0]).TestData[0].Frequency125HZ);
        }

        /// <summary>
        /// An empty device must fail on every listed key. The complete project must then give none,
        /// so each later error follows from the change made just before it.
        /// </summary>
        [Test]
        public void ValidationNamesEachFailingField()
        {
            HpdCalcProject empty = new HpdCalcProject();
            empty.Device = new Device();
            Dictionary<string, string> errors = empty.Validate();
            foreach (string key in new[] { "DeviceName", "DeviceModel", "DeviceType", "AttenuationFeatures", "Manufacturer", "Address1", "Country", "City", "ZipPostal" })
            {
                Assert.IsTrue(errors.ContainsKey(key), key);
            }

            HpdCalcProject project = CompleteProject();
            Assert.AreEqual(0, project.Validate().Count);

            // A state is needed for the US and Canada only.
            project.Device.Manufacturer.StateProvince = "";
            Assert.IsTrue(project.Validate().ContainsKey("State"));
            // With the state still empty, switching the country from the US to "DE" removes the
            // error.
            project.Device.Manufacturer.Country = "DE";
            Assert.IsFalse(project.Validate().ContainsKey("State"));

            // Two device types, and data rows that do not match the counts.
            project.Device.Features.Add(new Feature("Earmuff", "DeviceType"));
            ((ReatTest)project.Device.Tests[0]).TestData.RemoveAt(0);
            MireTest mire = new MireTest();
            mire.SubjectCount = 3;
            project.Device.Tests.Add(mire);
            // DeviceType now fails because there are two types, and ReatData fails because a row
            // is missing against the counts. The MIRE test has three subjects and a trial count of
            // zero: only its trial count is reported, not its data, although it holds no rows.
            errors = project.Validate();
            Assert.IsTrue(errors.ContainsKey("DeviceType"));
            Assert.IsTrue(errors.ContainsKey("ReatData"));
            Assert.IsTrue(errors.ContainsKey("MireTrialCount"));
            Assert.IsFalse(errors.ContainsKey("MireData"));
        }

        /// <summary>
        /// Each Create call builds new objects (AreNotSame), so two combo boxes never share items,
        /// while GetCountry still finds equal entries by code in either list. The code "ON" is
        /// found only in the province list. CreateMap with no features still returns each category
        /// key, with an empty map under it.
        /// </summary>
        [Test]
        public void ListsServeEachComboBoxAlone()
        {
            Collection<Country> countries = Country.CreateCountryList();
            Collection<Country> other = Country.CreateCountryList();
            Assert.AreNotSame(countries[0], other[0]);
            Assert.AreEqual(Country.GetCountry(countries, "CA"), Country.GetCountry(other, "CA"));
            Assert.AreEqual(-1, StateProvince.GetStateProvinceIndex(StateProvince.CreateStateList(), "ON"));
            Assert.AreNotEqual(-1, StateProvince.GetStateProvinceIndex(StateProvince.CreateProvinceList(), "ON"));

            Dictionary<string, Dictionary<string, Feature>> map = Feature.CreateMap(new Feature[0]);
            Assert.AreEqual(0, map["Attenuation"].Count);
            Assert.AreEqual(0, map["DeviceType"].Count);
            Assert.IsTrue(map.ContainsKey("OtherFeatures"));
        }

        /// <summary>
        /// An active reduction of 10 dB in every band adds 10 dB to every REAT result.
        /// </summary>
        [Test]
        public void NoiseCancelRatingAddsActiveReduction()
        {
            // The shifted copy holds each REAT row with 10 added to all seven bands. Formatting
            // with "R" lets SetBands parse back the exact float before adding.
            ReatTest reat = ReadReatTest("Reat2.csv");
            ReatTest shifted = new ReatTest();
            shifted.SubjectCount = reat.SubjectCount;
            shifted.TrialCount = reat.TrialCount;
            MireTest mire = new MireTest();
            mire.SubjectCount = reat.SubjectCount;
            mire.TrialCount = 2;
            foreach (ReatTestResult result in reat.TestData)
            {
                ReatTestResult plus = new ReatTestResult(result.Subject, result.Trial);
                string[] cells = { result.Frequency125HZ.ToString("R", CultureInfo.InvariantCulture), result.Frequency250HZ.ToString("R", CultureInfo.InvariantCulture),
                    result.Frequency500HZ.ToString("R", CultureInfo.InvariantCulture), result.Frequency1000HZ.ToString("R", CultureInfo.InvariantCulture),
                    result.Frequency2000HZ.ToString("R", CultureInfo.InvariantCulture), result.Frequency4000HZ.ToString("R", CultureInfo.InvariantCulture),
                    result.Frequency8000HZ.ToString("R", CultureInfo.InvariantCulture) };
                SetBands(plus, cells, 0, 10);
                shifted.TestData.Add(plus);
            }
            for (int subject = 1; subject <= reat.SubjectCount; subject++)
            {
                for (int trial = 1; trial <= 2; trial++)
                {
                    MireTestResult off = new MireTestResult(subject, trial, false);
                    MireTestResult on = new MireTestResult(subject, trial, true);
                    // In each band the device-off row is 90 and the device-on row 80, both raised
                    // by the trial number, so the difference stays 10 dB. Example: trial 2 gives
                    // 92 off and 82 on.
                    SetBands(off, new[] { "90", "90", "90", "90", "90", "90", "90" }, 0, trial);
                    SetBands(on, new[] { "80", "80", "80", "80", "80", "80", "80" }, 0, trial);
                    mire.TestData.Add(off);
                    mire.TestData.Add(on);
                }
            }

            // The noise-cancel rating of the original REAT plus MIRE must equal the basic rating
            // of the shifted REAT. NoiseReductionLow4 is compared to within 0.01.
            NoiseCancelRating actual = NoiseCancelRatingEngine.GetRating(reat, mire);
            BasicRating expected = BasicRatingEngine.GetRating(shifted);

            Assert.AreEqual(expected.LowRating, actual.LowRating);
            Assert.AreEqual(expected.HighRating, actual.HighRating);
            Assert.AreEqual(expected.NoiseReductionLow4, actual.NoiseReductionLow4, 0.01);
            // Checks that the active reduction raised the rating above the one for the unshifted
            // data, so the equality above cannot hold with both sides left unshifted.
            Assert.Greater(actual.HighRating, BasicRatingEngine.GetRating(reat).HighRating);
        }

        /// <summary>
        /// Writes an impulse data file whose channels carry an impulse of the level's peak, the
        /// ear channels scaled by the gain given. The data ends past the analysis window's stop
        /// index but before the end of its power-of-two padding.
        /// </summary>
        private string WriteImpulseFile(string name, string dataType, int set, int shot, int level, double earGain)
        {
            StringBuilder xml = new StringBuilder("<ImpulseData><DataType>" + dataType + "</DataType><Protector>P</Protector>");
            xml.AppendFormat("<Insertion>1</Insertion><Sample>1</Sample><Shot>{0}</Shot><CalibrationSet>{1}</CalibrationSet>", shot, set);
            xml.AppendFormat("<Level>{0}</Level><SampleRate>10000</SampleRate>", level);
            // Seeded from set and shot, so each file's noise is the same on every run but differs
            // between files.
            Random random = new Random(set * 10 + shot);
            string[] positions = { "FreeField", "AtfLeftEar", "AtfRightEar" };
            for (int c = 0; c < 3; c++)
            {
                // The peak pressure in pascals is the level in dB SPL over a 20 µPa reference.
                // Example: 130 dB gives 20e-6 × 10^6.5 ≈ 63.2 Pa. The ear channels are multiplied
                // by earGain.
                double peak = 20e-6 * Math.Pow(10, level / 20.0) * (c == 0 ? 1 : earGain);
                xml.Append("<Channel><Position>" + positions[c] + "</Position><Data>");
                for (int i = 0; i < 3600; i++)
                {
                    // Each unit of t spans 10 samples, and the pulse starts at sample 150.
                    // peak·(1−t)·e^−t equals peak at t = 0, crosses zero at t = 1 (sample 160) and
                    // then decays as a negative tail.
                    double t = (i - 150) / 10.0;
                    double value = t < 0 ? 0 : peak * (1 - t) * Math.Exp(-t);
                    // Uniform noise of up to ±0.001 Pa is added to every sample. "R" formatting
                    // keeps each double exact in the text.
                    xml.Append((value + (random.NextDouble() - 0.5) * 0.002).ToString("R", CultureInfo.InvariantCulture)).Append(' ');
                }
                xml.Append("</Data></Channel>");
            }
            xml.Append("</ImpulseData>");
            string path = Path.Combine(mFolder, name);
            File.WriteAllText(path, xml.ToString());
            return path;
        }

        /// <summary>
        /// Open-ear calibrations and test shots whose ear channels are 30 dB below the free field
        /// give a noise reduction of 30 dB at every level.
        /// </summary>
        [Test]
        public void ImpulseRatingFromDataFiles()
        {
            ImpulseTest test = new ImpulseTest();
            test.SampleCount = 1;
            int[] levels = { 130, 150, 170 };
            for (int set = 1; set <= 3; set++)
            {
                for (int shot = 1; shot <= 2; shot++)
                {
                    // Calibration files use gain 1. Test files use 10^-1.5, which is
                    // 20·log10(10^-1.5) = −30 dB in amplitude, at the set's level of 130, 150 or
                    // 170 dB.
                    ImpulseTestResult calibration = ImpulseTestResult.Open(WriteImpulseFile("c" + set + shot + ".xml", "Calibration", set, shot, levels[set - 1], 1));
                    ImpulseTestResult result = ImpulseTestResult.Open(WriteImpulseFile("t" + set + shot + ".xml", "Test", set, shot, levels[set - 1], Math.Pow(10, -1.5)));
                    ImpulseRatingEngine.AnalyzeImpulseResult(calibration);
                    ImpulseRatingEngine.AnalyzeImpulseResult(result);
                    test.CalibrationData.Add(calibration);
                    test.TestData.Add(result);
                }
            }
            ImpulseTestResult first = test.TestData[0];
            Assert.AreEqual("t11.xml", first.FileName);
            // The Id joins the data type, the insertion, sample and shot (all 1 in t11.xml) and
            // the level 130.
            Assert.AreEqual("Test-1-1-1-130", first.Id);
            // The free-field peak read back from the file matches the 130 dB the file was built
            // from, within 0.1 dB.
            Assert.AreEqual(130, first.GetChannel(ChannelPosition.FreeField).ActualPeak, 0.1);
            Assert.AreSame(first.GetChannel(ChannelPosition.EarCanal), first.GetChannel(ChannelPosition.RightLeft));
            Assert.AreEqual(50, first.StartIndex);

            // The rating is taken only after every result has been analyzed and added.
            ImpulseRating rating = ImpulseRatingEngine.GetRating(test);

            // Every ear channel is 30 dB below the free field, so both average reductions come out
            // at 30. The middle level, 150, is the mid average peak. One high sample average
            // matches the single sample each file declares.
            Assert.AreEqual(30, rating.LowAverageNoiseReduction, 0.5);
            Assert.AreEqual(30, rating.HighAverageNoiseReduction, 0.5);
            Assert.AreEqual(150, rating.MidAveragePeak, 0.1);
            Assert.AreEqual(30, rating.LowRating, 1);
            Assert.AreEqual(1, rating.HighSampleAverages.Count);
        }

        [Test]
        public void FourierRoundTripAndEmptyStatistics()
        {
            // Even slots hold sin(i)+i and odd slots stay zero.
            double[] data = new double[32];
            for (int i = 0; i < data.Length; i += 2)
            {
                data[i] = Math.Sin(i) + i;
            }
            double[] copy = (double[])data.Clone();
            Fourier fourier = new Fourier();
            fourier.TableFFT(data, true);
            // The first output is the sum of the even-slot inputs. The ramp part is 0+2+…+30 =
            // 240, plus the sines summed by SumOfSines.
            Assert.AreEqual(240 + SumOfSines(copy), data[0], 1e-9);
            // The reverse transform must give back every input to within 1e-9, so the forward and
            // reverse pair, together with any scaling, leaves the data unchanged.
            fourier.FFT(data, false);
            for (int i = 0; i < data.Length; i++)
            {
                Assert.AreEqual(copy[i], data[i], 1e-9);
            }

            // 1 Pa is 20·log10(1/20e-6) ≈ 93.98 dB SPL. With a reference of 1, 10 gives
            // 20·log10(10) = 20 dB.
            Assert.AreEqual(93.98, Conversion.PascalsToSPL(1), 0.01);
            Assert.AreEqual(20, Conversion.PascalsToSPL(10, 1), 1e-9);
            // Empty input gives NaN rather than throwing.
            Assert.IsNaN(Statistics.Mean(new double[0]));
            Assert.IsNaN(Statistics.StandardDeviation(new double[0]));
            // For {1, 3} the mean is 2 and the squared deviations sum to 2. Dividing by n−1 = 1
            // and taking the root gives √2, the sample standard deviation.
            Assert.AreEqual(Math.Sqrt(2), Statistics.StandardDeviation(new double[] { 1, 3 }), 1e-12);
        }

        private static double SumOfSines(double[] data)
        {
            double sum = 0;
            for (int i = 0; i < data.Length; i += 2)
            {
                sum += Math.Sin(i);
            }
            return sum;
        }

        [Test]
        public void ReportIsWrittenAsPdf()
        {
            HpdCalcProject project = CompleteProject();
            string path = Path.Combine(mFolder, "report.pdf");

            ReportEngine.CreateReport(project, mFolder).Publish(path);

            byte[] bytes = File.ReadAllBytes(path);
            // A PDF file starts with "%PDF-", and a full report of a rated device passes 10000
            // bytes.
            Assert.AreEqual("%PDF-", Encoding.ASCII.GetString(bytes, 0, 5));
            Assert.Greater(bytes.Length, 10000);

            // Each rating's section is written even when the device holds no test of its kind.
            project.Device.Tests.Clear();
            project.Device.Ratings.Add(new NoiseCancelRating());
            project.Device.Ratings.Add(new ImpulseRating());
            string bare = Path.Combine(mFolder, "bare.pdf");
            ReportEngine.CreateReport(project, mFolder).Publish(bare);
            // The bare report has ratings but no tests, and must still produce a file of some
            // size.
            Assert.Greater(new FileInfo(bare).Length, 1000);
        }

        [Test]
        public void ReferenceNoisesAreEqualBySpectralBalance()
        {
            // Both noises are flat across all seven bands and differ only in name and level (80
            // against 90). They compare equal and hash alike, so equality looks at the shape of
            // the spectrum, not its level or name.
            ReferenceNoise quiet = new ReferenceNoise("A", 80, 80, 80, 80, 80, 80, 80, false, false);
            ReferenceNoise loud = new ReferenceNoise("B", 90, 90, 90, 90, 90, 90, 90, false, false);
            Assert.IsTrue(quiet == loud);
            Assert.AreEqual(quiet.GetHashCode(), loud.GetHashCode());
            ReferenceNoise none = null;
            // == and != accept a null side: null equals null and differs from a noise, without
            // throwing.
            Assert.IsTrue(none == null);
            Assert.IsTrue(none != quiet);
        }
    }
}
