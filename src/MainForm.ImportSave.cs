/*
 * Imports impulse test files from a folder, pastes REAT and MIRE results from text into grids, and
 * copies the form's controls into the project model before saving. Two ProcessFile workers parse
 * the queued XML files and return each result or a ProcessFileException through a second
 * synchronized queue. The UI thread validates each item, checks that every expected file exists,
 * shows problems as an HTML report and stores the accepted results. SaveProject calls
 * UpdateProject, which rebuilds features, manufacturer, tests and ratings, and calculates an
 * impulse rating only when none exists; importing removes the old one so it is recalculated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;


using Norbetor.Dart.Hpd.ObjectModel;

namespace Norbetor.Dart.Hpd.Calculator
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Runs only when the folder dialog returns OK. Results are stored in mImpulseTest even
        /// when the validation report lists problems, but only files that passed every per-file
        /// check are kept.
        /// </summary>
        private void ImportImpulseData()
        {
            DialogResult d = dlgImportFolder.ShowDialog();

            if (d == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;

                mImpulseTest.ImportFolder = dlgImportFolder.SelectedPath;

                // Each data type keeps two views of the accepted files. The BindingList keeps
                // arrival order and feeds the grids. The SortedDictionary, keyed by Id, detects
                // duplicates, drives the completeness checks and sets the order in which results
                // are saved.
                BindingList<ImpulseTestResult> testData = new BindingList<ImpulseTestResult>();
                SortedDictionary<string, ImpulseTestResult> testDataLookup
                    = new SortedDictionary<string, ImpulseTestResult>();

                BindingList<ImpulseTestResult> calibrationData = new BindingList<ImpulseTestResult>();
                SortedDictionary<string, ImpulseTestResult> calibrationDataLookup
                    = new SortedDictionary<string, ImpulseTestResult>();

                // Collects every problem found during the import; an empty list at the end is what
                // makes the import count as successful.
                List<ImpulseDataException> list = new List<ImpulseDataException>();

                string[] files = Directory.GetFiles(dlgImportFolder.SelectedPath, "*.xml");
                // Holds the protector value taken from the first processed file; every later file
                // is compared against it.
                string protector = null;

                // Progress is sized to one step per file, and each item taken from the output
                // queue advances it once, whether it parsed or not.
                StartProcessing("Importing Impulse data ...", files.Length);

                // Holds the level fixed for each calibration set, indexed by set number minus one.
                // A value of 0 means no accepted file has fixed the level yet, and it cannot clash
                // with a real level because only 130, 150 and 170 pass validation.
                int[] calibrationSetLevels =
                    new int[(int)nCalibrationSets.Value];

                // New synchronized queues replace those of any earlier import, and ProcessFile
                // reads them from the form when it starts. All file names are enqueued before the
                // workers start, so a worker that finds the input queue empty can stop.
                mInputQueue = Queue.Synchronized(new Queue());
                mOutputQueue = Queue.Synchronized(new Queue());


                foreach (string s in files)
                {
                    mInputQueue.Enqueue(s);
                }

                // Two workers share the input queue, so results arrive in completion order, not in
                // file order.
                for (int i = 0; i < 2; i++)
                {
                    Thread t = new Thread(ProcessFile);
                    t.Start(this);
                }

                // Each worker enqueues exactly one item per file it dequeues, so taking
                // files.Length items consumes every file. With no files this loop is skipped, and
                // the checks below report every expected file as missing.
                for (int i = 0; i < files.Length; i++)
                {
                    // Polls every 10 ms on this thread until a worker has produced an item.
                    while (mOutputQueue.Count == 0)
                    {
                        Thread.Sleep(10);
                    }
                    bool isValid = true;
                    object result = mOutputQueue.Dequeue();
                    // A ProcessFileException means ImpulseTestResult.Open threw for that file. It
                    // is reported with only the file name, and the remaining validation is
                    // skipped.
                    ProcessFileException pfe = result as ProcessFileException;

                    if (pfe != null)
                    {
                        isValid = false;
                        list.Add(new ImpulseDataException("Invalid data file", pfe.FileName));
                        IncrementProcessing("Processed file " + pfe.FileName);
                    }
                    else
                    {
                        {
                            // Open the file and extract the impulse data
                            ImpulseTestResult impulseResult = result as ImpulseTestResult;

                            IncrementProcessing("Processed file " + impulseResult.FileName);

                            // Validate file.
                            // Every check below appends its own message rather than stopping, so
                            // one file can produce several report rows.
                            if (impulseResult.DataType != "Test" && impulseResult.DataType != "Calibration")
                            {
                                // A DataType other than Test or Calibration skips the
                                // type-specific checks below but still runs the shared ones. Such
                                // a file can never be added.
                                isValid = false;
                                list.Add(new ImpulseDataException("Invalid DataType value: " + impulseResult.DataType,
                                                                  impulseResult.FileName, "DataType"));
                            }

                            // Insertion and Sample are checked only for test files. Calibration
                            // files are checked only for Shot, against the calibration shot count.
                            if (impulseResult.DataType == "Test")
                            {
                                // Insertion
                                if (impulseResult.Insertion < 1 || impulseResult.Insertion > nInsertions.Value)
                                {
                                    isValid = false;
                                    list.Add(new ImpulseDataException("Invalid Insertion value: " + impulseResult.Insertion,
                                                                      impulseResult.FileName, "Insertion"));
                                }

                                // Sample
                                if (impulseResult.Sample < 1 || impulseResult.Sample > nSamples.Value)
                                {
                                    isValid = false;
                                    list.Add(new ImpulseDataException("Invalid Sample value: " + impulseResult.Sample,
                                                                      impulseResult.FileName, "Sample"));
                                }

                                // Shot
                                if (impulseResult.Shot < 1 || impulseResult.Shot > nShots.Value)
                                {
                                    isValid = false;
                                    list.Add(new ImpulseDataException("Invalid Shot value: " + impulseResult.Shot,
                                                                      impulseResult.FileName, "Shot"));
                                }
                            }
                            else if (impulseResult.DataType == "Calibration")
                            {
                                // Shot
                                if (impulseResult.Shot < 1 || impulseResult.Shot> nCalibrationShots.Value)
                                {
                                    isValid = false;
                                    list.Add(new ImpulseDataException("Invalid Shot value: " + impulseResult.Shot,
                                                                      impulseResult.FileName, "Shot"));
                                }
                            }

                            // Set
                            if (impulseResult.CalibrationSet < 1 || impulseResult.CalibrationSet > nCalibrationSets.Value)
                            {
                                // This check applies to both data types, and it keeps the later
                                // calibrationSetLevels indexing in range for accepted files.
                                isValid = false;
                                list.Add(new ImpulseDataException("Invalid CalibrationSet value: "
                                                                  + impulseResult.CalibrationSet,
                                                                  impulseResult.FileName, "CalibrationSet"));

                            }

                            // Level
                            if (impulseResult.Level != 130 && impulseResult.Level != 150 && impulseResult.Level != 170)
                            {
                                // Only the three levels 130, 150 and 170 are accepted; the
                                // completeness loop below expects one test file at each of them.
                                isValid = false;
                                list.Add(new ImpulseDataException("Invalid Level value: " + impulseResult.Level,
                                                                  impulseResult.FileName, "Level"));
                            }

                            // Protector
                            if (protector == null)
                                protector = impulseResult.Protector;
                            // The expected value comes from whichever file reaches this point
                            // first, so it depends on worker timing. With 20 files naming one
                            // protector and 1 naming another, the lone file is flagged if it
                            // arrives after any of the 20, but all 20 are flagged if it arrives
                            // first. A first file with a null protector leaves protector null, and
                            // the next file sets it instead.
                            if (impulseResult.Protector != protector)
                            {
                                isValid = false;
                                list.Add(new ImpulseDataException("Invalid Protector value: " + impulseResult.Protector,
                                                                  impulseResult.FileName, "Protector"));
                            }

                            // Channels
                            if (!(impulseResult.Channels.Count == 3))
                            {
                                // Exactly three channels are required; the loop below checks each
                                // channel's position and data separately.
                                isValid = false;
                                list.Add(new ImpulseDataException("Invalid number of Channels: "
                                    + impulseResult.Channels.Count,
                                                                  impulseResult.FileName, "Channel"));
                            }

                            // Analyze channel impulse. A file without its Source channel is
                            // already reported by the channel count and is not analyzed.
                            if (impulseResult.GetChannel(ChannelPosition.Source) != null)
                                ImpulseRatingEngine.AnalyzeImpulseResult(impulseResult);

                            // Check for sufficient room to trim the front of the signal                        
                            if (impulseResult.StartIndex < 0)
                            {
                                // StartIndex is checked after the analysis step above, and a
                                // negative value is reported as insufficient signal before the
                                // trigger.
                                isValid = false;
                                list.Add(new ImpulseDataException("Insufficient pre-trigger signal",
                                                                 impulseResult.FileName, "Channel"));
                            }

                            // Channels
                            foreach (ChannelData c in impulseResult.Channels)
                            {
                                // Problems found in a channel carry its position, so the report's
                                // Channel column shows which channel failed.
                                if (c.Position != ChannelPosition.External &&
                                    c.Position != ChannelPosition.EarCanal &&
                                    c.Position != ChannelPosition.Source)
                                {
                                    isValid = false;
                                    list.Add(new ImpulseDataException("Invalid Position value:" + c.Position,
                                        impulseResult.FileName, "Position", c.Position));
                                }
                                if (c.Data.Length == 0)
                                {
                                    isValid = false;
                                    list.Add(new ImpulseDataException("Missing channel data",
                                                                      impulseResult.FileName, "Data", c.Position));
                                }

                                // Check channel length
                                if (!(impulseResult.StopIndex < c.Data.Length))
                                {
                                    // StopIndex must be a valid index into every channel's data.
                                    // For example, a StopIndex of 4999 needs at least 5000 samples
                                    // in each channel.
                                    isValid = false;
                                    list.Add(new ImpulseDataException("Signal too short",
                                                                      impulseResult.FileName, "Data", c.Position));
                                }
                            }

                            if (impulseResult.DataType == "Test")
                            {
                                // Only accepted files are in the lookups. A second file with the
                                // same Id as an accepted one is reported here, and the first
                                // accepted copy is kept.
                                if (testDataLookup.ContainsKey(impulseResult.Id))
                                {
                                    isValid = false;
                                    list.Add(new ImpulseDataException("Duplicate test data file found",
                                                                      impulseResult.FileName));
                                }
                            }
                            else if (impulseResult.DataType == "Calibration")
                            {
                                if (calibrationDataLookup.ContainsKey(impulseResult.Id))
                                {
                                    isValid = false;
                                    list.Add(new ImpulseDataException("Duplicate calibration data file found",
                                                                      impulseResult.FileName));
                                }
                            }

                            // Add the result to the data set.
                            if (isValid)
                            {
                                // A valid file's DataType is Test or Calibration, so the else
                                // branch handles calibration files.
                                if (impulseResult.DataType == "Test")
                                {
                                    testDataLookup.Add(impulseResult.Id, impulseResult);
                                    testData.Add(impulseResult);
                                }
                                else
                                {
                                    calibrationDataLookup.Add(impulseResult.Id, impulseResult);
                                    calibrationData.Add(impulseResult);
                                    // The first accepted file in a set fixes that set's level. A
                                    // later file with a different level is reported and taken out
                                    // again, so it is not saved.
                                    if (calibrationSetLevels[impulseResult.CalibrationSet - 1] == 0)
                                    {
                                        // CalibrationSet passed the range check from 1 to
                                        // nCalibrationSets, so the index falls within the array.
                                        calibrationSetLevels[impulseResult.CalibrationSet - 1] = impulseResult.Level;
                                    }
                                    else
                                    {
                                        if (calibrationSetLevels[impulseResult.CalibrationSet - 1] != impulseResult.Level)
                                        {
                                            list.Add(new ImpulseDataException(
                                                "Level for calibration data file does not match other files in same set.",
                                                     impulseResult.FileName, "Level"));
                                            // The file is taken out of both collections right
                                            // after being added, so it is neither shown in the
                                            // calibration grid nor saved. The first file's level
                                            // remains the level for the set.
                                            calibrationDataLookup.Remove(impulseResult.Id);
                                            calibrationData.Remove(impulseResult);
                                        }
                                    }
                                }


                            }

                        }
                    }
                }

                // Update the datagrids with the imported files.
                gridCalibrationFiles.DataSource = calibrationData;
                gridTestFiles.DataSource = testData;

                // Compare data to make sure all insertions, samples, shots and levels are accounted for                
                for (int i = 1; i <= nInsertions.Value; i++)
                {
                    for (int j = 1; j <= nSamples.Value; j++)
                    {
                        for (int k = 1; k <= nShots.Value; k++)
                        {
                            // Steps of 20 give exactly the three valid levels 130, 150 and 170.
                            // With 2 insertions, 3 samples and 4 shots, 2 × 3 × 4 × 3 = 72 test
                            // files are expected.
                            for (int l = 130; l <= 170; l += 20)
                            {
                                // A blank result carrying only these fields is used to compute the
                                // Id to look up, so an imported file matches only when its Id
                                // equals the Id of a result with these values.
                                ImpulseTestResult tr = new ImpulseTestResult();
                                tr.DataType = "Test";
                                tr.Insertion = i;
                                tr.Sample = j;
                                tr.Shot = k;
                                tr.Level = l;
                                if (!testDataLookup.ContainsKey(tr.Id))
                                {
                                    list.Add(new ImpulseDataException(
                                        string.Format("Missing test file for level {0}, shot {1}, insertion {2}, sample {3}",
                                                      l, k, i, j)));

                                }
                                else
                                {
                                    tr = testDataLookup[tr.Id];
                                    // The stored test file supplies its CalibrationSet. A set with
                                    // no accepted calibration file still holds 0, so it is
                                    // reported as a mismatch for every test file that names it.
                                    if (calibrationSetLevels[tr.CalibrationSet - 1] != tr.Level)
                                    {
                                        list.Add(new ImpulseDataException("Level for calibration set does not match test file.",
                                                                          tr.FileName, "Level"));
                                    }
                                }
                            }
                        }
                    }
                }


                // Every calibration set and every shot of each set is checked for missing files.
                for (int i = 1; i <= nCalibrationSets.Value; i++)
                {
                    for (int k = 1; k <= nCalibrationShots.Value; k++)
                    {
                        // Calibration files are expected per set and shot only, and no level is
                        // set on the lookup result. For example, 2 sets of 5 shots expect 10
                        // files.
                        ImpulseTestResult tr = new ImpulseTestResult();
                        tr.DataType = "Calibration";
                        tr.CalibrationSet = i;
                        tr.Shot = k;
                        if (!calibrationDataLookup.ContainsKey(tr.Id))
                        {
                            list.Add(new ImpulseDataException(
                                     String.Format("Missing calibration file for set {0}, shot {1}", i, k)));
                        }
                    }
                }
                StopProcessing();

                // Validate results
                if (list.Count == 0)
                {
                    MessageBox.Show("Import successful!");
                }
                else
                {
                    // Builds one HTML table row per problem. A missing file name or field shows as
                    // a non-breaking space, and the channel cell is blank when the position is
                    // Unknown.
                    StringBuilder sb = new StringBuilder();
                    sb.Append("<h1>HPDCalc Impulse Data Import Validation Report</h1>");
                    sb.Append("<table border='1'><tr><th>Message</th><th>File Name</th><th>Field</th><th>Channel</th></tr>");
                    foreach (ImpulseDataException e in list)
                    {
                        sb.Append("<tr><td>");
                        sb.Append(e.Message);
                        sb.Append("</td><td>");
                        sb.Append(e.FileName == null ? "&nbsp;" : e.FileName);
                        sb.Append("</td><td>");
                        sb.Append(e.ElementName == null ? "&nbsp;" : e.ElementName);
                        sb.Append("</td><td>");
                        sb.Append(e.ChannelPosition == ChannelPosition.Unknown ? "&nbsp;" : e.ChannelPosition.ToString());
                        sb.Append("</td></tr>");
                    }
                    sb.Append("</table>");
                    // ShowDialog blocks until the report is closed, and only then are the accepted
                    // results stored.
                    ValidationReportForm vrf = new ValidationReportForm(sb.ToString());
                    vrf.ShowDialog();
                }

                // Save results
                mImpulseTest.CalibrationData.Clear();
                // Saved results follow the SortedDictionary's Id order, not the arrival order
                // shown in the grids.
                foreach (ImpulseTestResult tr in calibrationDataLookup.Values)
                {
                    mImpulseTest.CalibrationData.Add(tr);
                }

                mImpulseTest.TestData.Clear();
                foreach (ImpulseTestResult tr in testDataLookup.Values)
                {
                    mImpulseTest.TestData.Add(tr);
                }

                // Removing the first ImpulseRating makes UpdateProject calculate a new one from
                // the imported data, since it computes an impulse rating only when none exists.
                // The loop stops right after the removal, so it never goes on enumerating a
                // collection it has changed.
                foreach (Rating tr in mProject.Device.Ratings)
                {

                    ImpulseRating rating = tr as ImpulseRating;
                    if (rating != null)
                    {
                        mProject.Device.Ratings.Remove(rating);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Worker loop. It takes file names from the form's input queue until the queue looks
        /// empty, opens each file with ImpulseTestResult.Open, and enqueues either the result or a
        /// ProcessFileException carrying the message, the inner exception and the bare file name.
        /// </summary>
        private static void ProcessFile(object context)
        {
            Queue input = (context as MainForm).mInputQueue;
            Queue output = (context as MainForm).mOutputQueue;

            // Count and Dequeue are separate calls, so both workers can see the last remaining
            // name. The one that loses gets an InvalidOperationException from Dequeue, which is
            // caught, so it rechecks the count and exits.
            while (input.Count > 0)
            {
                try
                {
                    string s = input.Dequeue() as string;
                    try
                    {
                        ImpulseTestResult result = ImpulseTestResult.Open(s);
                        output.Enqueue(result);
                    }
                    catch (Exception ex)
                    {
                        // Any exception from Open still produces one output item, so the UI
                        // thread's count of expected items still holds.
                        ProcessFileException pfe = new ProcessFileException(ex.Message, ex, Path.GetFileName(s));
                        output.Enqueue(pfe);
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>
        /// Reads exactly SubjectCount × TrialCount comma-separated rows, subject by subject with
        /// trials inside. Each row has 9 cells: subject, trial, and the seven values from 125 Hz to
        /// 8000 Hz. Any problem shows a message and returns before the grid or reatTest.TestData is
        /// touched, so the previous data stays. For 10 subjects and 3 trials, 30 rows are read, and
        /// row 5 must read subject 2, trial 2.
        /// </summary>
        private void PasteGridData(DataGridView grid, ReatTest reatTest, TextReader reader)
        {
            // Store the grid data in a temp collection until validation is complete.
            Collection<ReatTestResult> testData = reatTest.TestData;
            int trialCount = reatTest.TrialCount;
            int subjectCount = reatTest.SubjectCount;

            Collection<ReatTestResult> tempData = new Collection<ReatTestResult>();
            for (int subject = 1; subject <= subjectCount; subject++)
            {
                for (int trial = 1; trial <= trialCount; trial++)
                {
                    string row = reader.ReadLine();
                    if (row == null)
                    {
                        // tempData.Count is the number of rows already accepted. Here it serves as
                        // the count found, and plus one it gives the 1-based number of the row
                        // being reported.
                        MessageBox.Show("Only found " + tempData.Count.ToString() + " rows, expected " + Convert.ToString(subjectCount * trialCount));
                        return;
                    }

                    string[] cells = row.Split(',');
                    if (cells.Length != 9)
                    {
                        MessageBox.Show("Found " + cells.Length.ToString() + " columns on row " + Convert.ToString(tempData.Count + 1) + ". Expected 9.");
                        return;
                    }

                    ReatTestResult tmpResult = new ReatTestResult(subject, trial);
                    try
                    {
                        // Convert.ToInt32 and Convert.ToSingle throw FormatException for text that
                        // is not a number, and that exception is caught below.
                        int dataSubject = Convert.ToInt32(cells[0]);
                        int dataTrial = Convert.ToInt32(cells[1]);

                        if (dataSubject != subject)
                        {
                            MessageBox.Show("Subject # mismatch on row " + Convert.ToString(tempData.Count + 1) + ". Found " + dataSubject.ToString() + ". Expected " + subject.ToString());
                            return;
                        }
                        if (dataTrial != trial)
                        {
                            MessageBox.Show("Trial # mismatch on row " + Convert.ToString(tempData.Count + 1) + ". Found " + dataTrial.ToString() + ". Expected " + trial.ToString());
                            return;
                        }

                        tmpResult.Frequency125HZ = Convert.ToSingle(cells[2]);
                        tmpResult.Frequency250HZ = Convert.ToSingle(cells[3]);
                        tmpResult.Frequency500HZ = Convert.ToSingle(cells[4]);
                        tmpResult.Frequency1000HZ = Convert.ToSingle(cells[5]);
                        tmpResult.Frequency2000HZ = Convert.ToSingle(cells[6]);
                        tmpResult.Frequency4000HZ = Convert.ToSingle(cells[7]);
                        tmpResult.Frequency8000HZ = Convert.ToSingle(cells[8]);
                    }
                    catch (FormatException ex)
                    {
                        MessageBox.Show(ex.Message, "Data format error on row " + Convert.ToString(tempData.Count + 1));
                        return;
                    }
                    tempData.Add(tmpResult);
                }
            }

            // One line past the expected rows is read. Anything other than an empty line or a lone
            // NUL character triggers a warning, but the parsed rows are still applied.
            string temp = reader.ReadLine();
            if (temp != null && temp.Length > 0 && temp != "\0")
            {
                MessageBox.Show("Warning: Extra data found starting at row " + Convert.ToString(tempData.Count + 1) + " was ignored.");
            }

            // Update the grid with the new data
            grid.DataSource = tempData;

            // Save the data in the internal custom collection list
            testData.Clear();
            // The grid is bound to tempData, while the test's own collection is cleared and
            // refilled with the parsed rows.
            foreach (ReatTestResult r in tempData)
            {
                testData.Add(r);
            }
        }

        /// <summary>
        /// Works like the REAT version but makes two passes over all subjects and trials, with 10
        /// cells per row. The third cell is the device-on flag, which must read 0 in the first pass
        /// and 1 in the second. For 10 subjects and 3 trials, 60 rows are read: rows 1 to 30 carry
        /// 0, and row 31 must read subject 1, trial 1, flag 1.
        /// </summary>
        private void PasteGridData(DataGridView grid, MireTest mireTest, TextReader reader)
        {
            // Store the grid data in a temp collection until validation is complete.
            Collection<MireTestResult> testData = mireTest.TestData;
            int trialCount = mireTest.TrialCount;
            int subjectCount = mireTest.SubjectCount;

            Collection<MireTestResult> tempData = new Collection<MireTestResult>();

            // First pass is device off, second pass is device on
            for(int pass = 0; pass < 2; pass++)
            {
                for (int subject = 1; subject <= subjectCount; subject++)
                {
                    for (int trial = 1; trial <= trialCount; trial++)
                    {
                        string row = reader.ReadLine();
                        if (row == null)
                        {
                            // The expected total counts the rows of both passes.
                            MessageBox.Show("Only found " + tempData.Count.ToString() + " rows, expected " + Convert.ToString(subjectCount * trialCount * 2));
                            return;
                        }

                        string[] cells = row.Split(',');
                        if (cells.Length != 10)
                        {
                            MessageBox.Show("Found " + cells.Length.ToString() + " columns on row " + Convert.ToString(tempData.Count + 1) + ". Expected 10.");
                            return;
                        }

                        // switch on device on/off
                        MireTestResult tmpResult = new MireTestResult(subject, trial, (pass == 1));
                        try
                        {
                            int dataSubject = Convert.ToInt32(cells[0]);
                            int dataTrial = Convert.ToInt32(cells[1]);
                            int dataDeviceOn = Convert.ToInt32(cells[2]);


                            if (dataSubject != subject)
                            {
                                MessageBox.Show("Subject # mismatch on row " + Convert.ToString(tempData.Count + 1) + ". Found " + dataSubject.ToString() + ". Expected " + subject.ToString());
                                return;
                            }
                            if (dataTrial != trial)
                            {
                                MessageBox.Show("Trial # mismatch on row " + Convert.ToString(tempData.Count + 1) + ". Found " + dataTrial.ToString() + ". Expected " + trial.ToString());
                                return;
                            }
                            // The flag is compared with the pass number as an integer, so only 0
                            // and 1 are accepted, each in its own half of the rows.
                            if (dataDeviceOn != pass)
                            {
                                MessageBox.Show("Device On mismatch on row " + Convert.ToString(tempData.Count + 1) + ". Found " + dataDeviceOn.ToString() + ". Expected " + pass.ToString());
                                return;
                            }


                            tmpResult.Frequency125HZ = Convert.ToSingle(cells[3]);
                            tmpResult.Frequency250HZ = Convert.ToSingle(cells[4]);
                            tmpResult.Frequency500HZ = Convert.ToSingle(cells[5]);
                            tmpResult.Frequency1000HZ = Convert.ToSingle(cells[6]);
                            tmpResult.Frequency2000HZ = Convert.ToSingle(cells[7]);
                            tmpResult.Frequency4000HZ = Convert.ToSingle(cells[8]);
                            tmpResult.Frequency8000HZ = Convert.ToSingle(cells[9]);
                        }
                        catch (FormatException ex)
                        {
                            MessageBox.Show(ex.Message, "Data format error on row " + Convert.ToString(tempData.Count + 1));
                            return;
                        }
                        tempData.Add(tmpResult);
                    }
                }
            }

            // As in the REAT version, trailing data only causes a warning and does not stop the
            // rows from being applied.
            string temp = reader.ReadLine();
            if (temp != null && temp.Length > 0 && temp != "\0")
            {
                MessageBox.Show("Warning: Extra data found starting at row " + Convert.ToString(tempData.Count + 1) + " was ignored.");
            }

            // Update the grid with the new data
            grid.DataSource = tempData;

            // Save the data in the internal custom collection list
            testData.Clear();
            foreach (MireTestResult r in tempData)
            {
                testData.Add(r);
            }
        }

        /// <summary>
        /// Asks for a path when none is set or the current one ends in .nrrc (compared
        /// case-insensitively), so such a project is never written back to that path. Cancelling
        /// the dialog returns before the model is updated. An IOException from Save is shown, and
        /// UpdateUI still runs afterwards; other exceptions are not caught here.
        /// </summary>
        private void SaveProject()
        {
            if (mProjectPath == null || mProjectPath.Length == 0 || mProjectPath.ToLower().EndsWith(".nrrc"))
            {
                // Show save as dialog
                DialogResult d = dlgSaveProject.ShowDialog();
                if (d == DialogResult.Cancel)
                    return;
                mProjectPath = dlgSaveProject.FileName;
            }

            // The model is refreshed from the controls before Save, so edits made since the last
            // update are written.
            UpdateProject();

            try
            {
                mProject.Save(mProjectPath);
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, "Error saving project");
            }

            UpdateUI();
        }

        /// <summary>
        /// Rebuilds the device model from the form on each call. Features, manufacturer and tests
        /// are cleared or replaced, and the basic and noise-cancel ratings are removed and
        /// recalculated. An existing impulse rating is kept unless there is no impulse test.
        /// </summary>
        private void UpdateProject()
        {
            // Update the underlying project data model
            mProject.Device.Name = txtName.Text;
            mProject.Device.Model = txtModel.Text;
            mProject.Device.CountryOfManufacture = cbCountryOfManufacture.SelectedValue as string;
            mProject.Device.DeviceImage = picImage.Tag as Image;

            // Features are cleared first, so the list always mirrors the current checkbox, radio
            // button and tree states.
            mProject.Device.Features.Clear();
            if (cbPassiveLinear.Checked)
            {
                mProject.Device.Features.Add(new Feature("PassiveLinear", "Attenuation"));
            }
            if (cbPassiveNonlinear.Checked)
            {
                mProject.Device.Features.Add(new Feature("PassiveNonlinear", "Attenuation"));
            }
            if (cbActiveNoiseReduction.Checked)
            {
                mProject.Device.Features.Add(new Feature("ActiveNoiseReduction", "Attenuation"));
            }
            if (cbElectronic.Checked)
            {
                mProject.Device.Features.Add(new Feature("Electronic", "Attenuation"));
            }
            if (cbHearingEnhancement.Checked)
            {
                mProject.Device.Features.Add(new Feature("HearingEnhancement", "Attenuation"));
            }
            if (cbFlatFrequencyResponse.Checked)
            {
                mProject.Device.Features.Add(new Feature("FlatFrequencyResponse", "Attenuation"));
            }

            // Add device type
            if (rbEarmuff.Checked)
            {
                // The else-if chain adds at most one DeviceType feature: the first checked button
                // in this order, or none when no button is checked.
                mProject.Device.Features.Add(new Feature("Earmuff", "DeviceType"));
            }
            else if (rbEarplug.Checked)
            {
                mProject.Device.Features.Add(new Feature("Earplug", "DeviceType"));
            }
            else if (rbBanded.Checked)
            {
                mProject.Device.Features.Add(new Feature("Banded", "DeviceType"));
            }
            else if (rbHelmet.Checked)
            {
                mProject.Device.Features.Add(new Feature("Helmet", "DeviceType"));
            }
            else if (rbCustomManufactured.Checked)
            {
                mProject.Device.Features.Add(new Feature("CustomManufactured", "DeviceType"));
            }

            // Only the second level of the tree is read. Each checked child's Tag is cast to
            // Feature, and its code and group are copied into a new Feature.
            foreach (TreeNode node in treeFeatures.Nodes)
            {
                foreach (TreeNode node2 in node.Nodes)
                {
                    if (node2.Checked)
                    {
                        Feature f = node2.Tag as Feature;
                        mProject.Device.Features.Add(new Feature(f.Code, f.GroupCode));
                    }

                }

            }

            // A new Manufacturer object replaces the previous one on every update, so only the
            // fields set below carry over.
            mProject.Device.Manufacturer = new Manufacturer();
            mProject.Device.Manufacturer.Name = txtManufacturer.Text;
            mProject.Device.Manufacturer.Address1 = txtAddress1.Text;
            mProject.Device.Manufacturer.Address2 = txtAddress2.Text;
            mProject.Device.Manufacturer.City = txtCity.Text;
            if (cbCountry.SelectedItem != null)
            {
                mProject.Device.Manufacturer.Country = (cbCountry.SelectedItem as Country).Code;
            }
            else
            {
                // With no country selected, US is used, which then routes the state through the
                // list branch below.
                mProject.Device.Manufacturer.Country = "US";
            }

            mProject.Device.Manufacturer.Website = txtWebsite.Text;
            // US and CA take the state from the list, and it is emptied when none is selected.
            // Other countries keep the value typed into txtState.
            if (cbState.SelectedItem != null || (mProject.Device.Manufacturer.Country != "US" &&
                mProject.Device.Manufacturer.Country != "CA"))
            {
                if (mProject.Device.Manufacturer.Country == "US" ||
                    mProject.Device.Manufacturer.Country == "CA")
                {
                    mProject.Device.Manufacturer.StateProvince = (cbState.SelectedItem as StateProvince).Code;
                }
                else
                {
                    mProject.Device.Manufacturer.StateProvince = txtState.Text;
                }
            }
            else
            {
                mProject.Device.Manufacturer.StateProvince = string.Empty;
            }

            mProject.Device.Manufacturer.ZipPostal = txtZip.Text;
            mProject.Device.Manufacturer.PhoneNumber = txtPhone.Text;

            // Tests are re-added with fixed Ids 1, 2 and 3, and the ratings below record these Ids
            // as ReatTestId and MireTestId.
            mProject.Device.Tests.Clear();
            if (HasReatTest())
            {
                mReatTest.Id = 1;
                mReatTest.SubjectCount = Convert.ToInt32(nTestSubjects.Value);
                mReatTest.TrialCount = Convert.ToInt32(nReatTrialsPerSubject.Value);
                mProject.Device.Tests.Add(mReatTest);
            }

            if (HasMireTest())
            {
                mMireTest.Id = 2;
                mMireTest.SubjectCount = Convert.ToInt32(nTestSubjects.Value);
                mMireTest.TrialCount = Convert.ToInt32(nMireTrialsPerSubject.Value);
                mProject.Device.Tests.Add(mMireTest);
            }

            if (HasImpulseTest())
            {
                mImpulseTest.Id = 3;
                mImpulseTest.TestShotCount = Convert.ToInt32(nShots.Value);
                mImpulseTest.InsertionCount = Convert.ToInt32(nInsertions.Value);
                mImpulseTest.CalibrationShotCount = Convert.ToInt32(nCalibrationShots.Value);
                mImpulseTest.CalibrationSetCount = Convert.ToInt32(nCalibrationSets.Value);
                mImpulseTest.SampleCount = Convert.ToInt32(nSamples.Value);
                mProject.Device.Tests.Add(mImpulseTest);
            }

            BasicRating existingRating = null;
            foreach (Rating baseR in mProject.Device.Ratings)
            {
                // existingRating is overwritten on each pass, so after the loop it is non-null
                // only if the break was taken on a BasicRating.
                existingRating = baseR as BasicRating;
                if (existingRating != null)
                {
                    break;
                }
            }
            // Any old basic rating is removed even without a REAT test, so a project without one
            // ends up with no basic rating.
            if (existingRating != null)
            {
                mProject.Device.Ratings.Remove(existingRating);
            }

            if (HasReatTest())
            {
                // The rating is calculated from the REAT data and then stamped with the test
                // number, date and lab from the form.
                existingRating = BasicRatingEngine.GetRating(mReatTest);
                existingRating.TestNumber = txtTest.Text;
                existingRating.TestDate = dtTestDate.Value;
                existingRating.Lab = new Lab();
                existingRating.Lab.Name = txtTestLab.Text;
                existingRating.ReatTestId = mReatTest.Id;

                mProject.Device.Ratings.Add(existingRating);
            }

            NoiseCancelRating ncr = null;
            foreach (Rating baseR in mProject.Device.Ratings)
            {
                ncr = baseR as NoiseCancelRating;
                if (ncr != null)
                {
                    break;
                }
            }
            if (ncr != null)
            {
                mProject.Device.Ratings.Remove(ncr);
            }

            // A noise-cancel rating needs both REAT and MIRE tests; without both, the removal
            // above leaves none.
            if (HasReatTest() && HasMireTest())
            {
                ncr = NoiseCancelRatingEngine.GetRating(mReatTest, mMireTest);
                ncr.TestNumber = txtTest.Text;
                ncr.TestDate = dtTestDate.Value;
                ncr.Lab = new Lab();
                ncr.Lab.Name = txtTestLab.Text;
                ncr.ReatTestId = mReatTest.Id;
                ncr.MireTestId = mMireTest.Id;

                mProject.Device.Ratings.Add(ncr);
            }

            // Get the impulse rating
            ImpulseRating ir = null;
            // Unlike the other ratings, an existing impulse rating is reused as it is.
            // ImportImpulseData removes it after each import, so a new calculation happens only
            // then or when none exists yet.
            foreach (Rating baseR in mProject.Device.Ratings)
            {
                ir = baseR as ImpulseRating;
                if (ir != null)
                {
                    break;
                }
            }

            if (HasImpulseTest())
            {
                if (ir == null)
                {
                    // GetImpulseRating runs on its own thread while this thread waits in 200 ms
                    // Join steps. Application.DoEvents runs between the steps so the form keeps
                    // processing messages, and StopProcessing runs once the thread ends.
                    Thread t = new Thread(GetImpulseRating);
                    t.Start(this);

                    StartProcessing("Calculating Impulse Rating ...");

                    while (!t.Join(200))
                    {
                        Application.DoEvents();
                    }
                    StopProcessing();
                }
            }
            else if (ir != null)
            {
                // Without an impulse test, the existing impulse rating is removed.
                mProject.Device.Ratings.Remove(ir);
            }
        }
    }
}
