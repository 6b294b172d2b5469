/*
 * Checks BasicRatingEngine against expected values from CSV test data. ReatRatings reads the
 * expected file in line pairs and builds a project from the data file named in each pair. It then
 * compares the computed rating with one built from the pair through the shared column fields.
 */
using System;
using System.IO;
using System.Collections.ObjectModel;

using NUnit.Framework;
using Norbetor.Dart.Hpd.ObjectModel;

namespace Norbetor.Dart.Hpd.Calculator
{
    [TestFixture]
    public class UnitTests
    {
        /// <summary>
        /// The current expected line pair, split on commas; GetExpectedRating reads these, so both
        /// must be set before it is called.
        /// </summary>
        private string[] mColumns1, mColumns2;

        [Test]
        public void ReatRatings()
        {
            // The path is relative to the working directory.
            StreamReader file = new StreamReader(@"..\..\TestData\ReatExpected.csv");

            // Skips the header line.
            file.ReadLine();

            string line1 = file.ReadLine();
            string line2 = file.ReadLine();
            // Lines are consumed in pairs; a single line left over after the last full pair is
            // never used.
            while (line1 != null && line2 != null) {
                mColumns1 = line1.Split(',');
                mColumns2 = line2.Split(',');

                line1 = file.ReadLine();
                line2 = file.ReadLine();

                // The first column of the first line names the raw data file for this test.
                HpdCalcProject project = GetReatTestProject(@"..\..\TestData\" + mColumns1[0] + ".csv");
                ReatTest test = project.Device.Tests[0] as ReatTest;


                System.Console.WriteLine("{0} has {1} trials of {2} subjects", mColumns1[0], test.TrialCount, test.SubjectCount);
                BasicRating actual = BasicRatingEngine.GetRating(test);
                BasicRating expected = GetExpectedRating();

                CompareRatings(actual, expected);
            }

            file.Close();
        }

        /// <summary>
        /// No tolerance argument is passed to Assert.AreEqual.
        /// </summary>
        private static void CompareRatings(BasicRating actual, BasicRating expected)
        {
            Assert.AreEqual(expected.LowRating, actual.LowRating, "NRSa low value mismatch");
            Assert.AreEqual(expected.HighRating, actual.HighRating, "NRSa high value mismatch");
        }

       
        private BasicRating GetExpectedRating()
        {
            // N comes from the first line and M from the second; As reads columns 2 to 5 of the
            // second line, and Sb2s reads the same columns of the first line.
            double N = Convert.ToDouble(mColumns1[1]);
            double M = Convert.ToDouble(mColumns2[1]);
            double[] As = new double[4];
            double[] Sb2s = new double[4];
            double[] Fs = {-1, 2, 6, 13};

            int index;

            for (index = 0; index < 4; index++) {
                As[index] = Convert.ToDouble(mColumns2[2 + index]);
                Sb2s[index] = Convert.ToDouble(mColumns1[2 + index]);
            }

            // The constructor takes M before N.
            BasicRating rating = new BasicRating(M, N, As, Sb2s, Fs);

            return rating;
        }

        /// <summary>
        /// Each line holds a subject, a trial and seven values for 125 to 8000 Hz, with no header
        /// line. SubjectCount and TrialCount are raised to the largest numbers seen, and results
        /// are attached to the single ReatTest only after the whole file is read.
        /// </summary>
        private static HpdCalcProject GetReatTestProject(string filename)
        {
            StreamReader file = new StreamReader(filename);

            HpdCalcProject project = new HpdCalcProject();
            Collection<ReatTestResult> results = new Collection<ReatTestResult>();

            project.Device = new Device();

            ReatTest test = new ReatTest();

            project.Device.Tests.Add(test);

            string line = file.ReadLine();
            while (line != null) {
                string[] columns = line.Split(',');

                int subject = Convert.ToInt32(columns[0]);
                int trial = Convert.ToInt32(columns[1]);
                ReatTestResult result = new ReatTestResult(subject, trial);
                result.Frequency125HZ = Convert.ToSingle(columns[2]);
                result.Frequency250HZ = Convert.ToSingle(columns[3]);
                result.Frequency500HZ = Convert.ToSingle(columns[4]);
                result.Frequency1000HZ = Convert.ToSingle(columns[5]);
                result.Frequency2000HZ = Convert.ToSingle(columns[6]);
                result.Frequency4000HZ = Convert.ToSingle(columns[7]);
                result.Frequency8000HZ = Convert.ToSingle(columns[8]);

                results.Add(result);

                if (subject > test.SubjectCount) {
                    test.SubjectCount = subject;
                }
                if (trial > test.TrialCount) {
                    test.TrialCount = trial;
                }

                line = file.ReadLine();
                
            }

            file.Close();

            test.TestData = results;

            return project;
        }

    }

}
