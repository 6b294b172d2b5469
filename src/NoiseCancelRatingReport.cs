/*
 * Writes one report page as nested table, row, cell and text elements through an XmlTextWriter.
 * WriteRatingReport finds the project's noise-cancel rating and MIRE test. It then writes a header
 * table, with the rating box, values table and two octave band tables on the left and the graph on
 * the right, followed by a second table holding the per-subject MIRE data for the device On and
 * Off. Each private helper writes one complete table and closes every element it opens, so the
 * helpers can be called one after another inside an open cell. All methods are static and keep no
 * state between calls.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
using Norbetor.Dart.Hpd.ObjectModel;

namespace Norbetor.Dart.Hpd.Calculator
{
    /// <summary>
    /// This class is used to create the "Noise Cancelling Rating Report -
    /// MIRE Test" page of the HPD Report.  The class is thread-safe.
    /// </summary>
    public sealed class NoiseCancelRatingReport
    {
        #region Constructors

        /// <summary>
        /// This is a private constructor to prevent the defaut public
        /// constructor from being available.
        /// </summary>
        private NoiseCancelRatingReport()
        {
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns true when the page was written, and false when the device has no
        /// NoiseCancelRating; in that case nothing at all has been written. The writer must be at a
        /// point where a table element may start, and on return every element opened here has been
        /// closed again. project and project.Device are used without null checks, and tempFolder is
        /// handed only to the graph call.
        /// </summary>
        public static bool WriteRatingReport(HpdCalcProject project,
            XmlTextWriter writer, string tempFolder)
        {
            NoiseCancelRating rating = null;
            MireTest mireTest = null;

            // The exact type comparison means a subclass of NoiseCancelRating is not matched; only
            // the first match in Ratings order is used, and later ones are ignored.
            foreach (Rating r in project.Device.Ratings)
            {
                if (r.GetType() == typeof(NoiseCancelRating))
                {
                    rating = r as NoiseCancelRating;
                    break;
                }
            }
            // Tests follow the same rule: the first item whose runtime type is exactly MireTest is
            // used, and mireTest stays null if there is none.
            foreach (DeviceTest test in project.Device.Tests)
            {
                if (test.GetType() == typeof(MireTest))
                {
                    mireTest = test as MireTest;
                    break;
                }
            }

            // Only the rating decides whether the page exists; a missing MIRE test just leaves the
            // data section below without content.
            if (rating != null)
            {
                //Add the page header that has the rating information in a
                //box and the rating graph
                writer.WriteStartElement("table");
                writer.WriteAttributeString("width", "100%");

                // The left cell is fixed at width 330 and holds, in the order they are written,
                // the rating box, the values table and the On and Off octave band tables.
                writer.WriteStartElement("row");
                writer.WriteStartElement("cell");
                writer.WriteAttributeString("width", "330");
                // The paddings are written as the cell's first child, before any content: 30 on
                // the left, 0 at top and bottom.
                writer.WriteStartElement("paddings");
                writer.WriteAttributeString("left", "30");
                writer.WriteAttributeString("top", "0");
                writer.WriteAttributeString("bottom", "0");
                writer.WriteEndElement();  //paddings
                BasicRatingReport.DrawRatingBox(rating,
                    "Noise Cancelling-On Noise Reduction Rating", writer);
                // The values table is written into the same open cell directly after the rating
                // box markup.
                BasicRatingReport.DrawValuesTable(rating, writer);

                // The On table is written first, so it precedes the Off table in the markup.
                NoiseCancelRatingReport.DrawOctiveBand(rating, true, writer);
                NoiseCancelRatingReport.DrawOctiveBand(rating, false, writer);

                // Closing the left cell here lets the right cell follow in the same row.
                writer.WriteEndElement();  //cell
                // The right cell sets no width, only right alignment and a padding of 30 on its
                // right edge, mirroring the 30 on the left cell's left edge.
                writer.WriteStartElement("cell");
                writer.WriteAttributeString("align", "right");
                writer.WriteStartElement("paddings");
                writer.WriteAttributeString("right", "30");
                writer.WriteAttributeString("top", "0");
                writer.WriteAttributeString("bottom", "0");
                writer.WriteEndElement();  //paddings

                // This is the only call in the class that receives tempFolder, which is passed
                // through unchanged.
                BasicRatingReport.DrawReportGraph(rating,
                    "Noise Cancelling-On Noise Reduction Graph", writer,
                    tempFolder);

                // Cell, row and table are closed in that order, so the header table is complete
                // before the data section opens a table of its own.
                writer.WriteEndElement();  //cell
                writer.WriteEndElement();  //row
                writer.WriteEndElement();  //table
                // The second table is opened even without a MIRE test, so the page always contains
                // this section's table, row and cell, even if empty.
                writer.WriteStartElement("table");
                writer.WriteAttributeString("width", "100%");

                //Add the data table pages
                writer.WriteStartElement("row");
                // The data cell pads 30 on both sides, matching the outer paddings used in the
                // header cells.
                writer.WriteStartElement("cell");
                writer.WriteStartElement("paddings");
                writer.WriteAttributeString("right", "30");
                writer.WriteAttributeString("left", "30");
                writer.WriteEndElement();  //paddings

                // On is printed before Off here, even though in TestData the Off block comes
                // first. The order on the page and the order of storage are independent. Without
                // a MIRE test the cell stays empty.
                if (mireTest != null)
                {
                    // Each call writes a complete titled table into this one cell and reads its
                    // own half of the same TestData.
                    NoiseCancelRatingReport.DrawDataTable(mireTest, true,
                        writer);
                    NoiseCancelRatingReport.DrawDataTable(mireTest, false,
                        writer);
                }

                writer.WriteEndElement();  //cell
                writer.WriteEndElement();  //row
                writer.WriteEndElement();  //table
                
                // True only means the page was written; the MIRE section may still be empty.
                return true;
            }
            else
            {
                // The writer is untouched on this path, so the caller's document is unchanged.
                return false;
            }
        }

        /// <summary>
        /// Writes a titled, bordered table for one half of the MIRE results: a heading row, a
        /// header of Subject, Trial and seven frequency columns, then one row per trial of each
        /// subject, with a dashed row between subjects. TestData is read by index and must hold at
        /// least 2 × SubjectCount × TrialCount results, with all Off results first. Within each
        /// half the results are ordered by subject, then by trial.
        /// </summary>
        private static void DrawDataTable(MireTest mireTest, bool deviceOn,
            XmlTextWriter writer)
        {
            // The outer table has two rows: one for the heading text and one whose single cell
            // holds the bordered data table.
            writer.WriteStartElement("table");
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            // The heading is large, left-aligned text; its paddings (10 above, 2 below) are
            // written as a child of the text element here, not of the cell.
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "left");
            writer.WriteAttributeString("style", "large");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("bottom", "2");
            writer.WriteAttributeString("top", "10");
            writer.WriteEndElement();  //paddings
            writer.WriteString("MIRE Data - Device " +
                (deviceOn ? "On" : "Off"));
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteEndElement();  //row
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            writer.WriteStartElement("table");
            // The inner table gets a padding of 5 on every side and a black border of width 1 on
            // all four edges.
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("right", "5");
            writer.WriteAttributeString("left", "5");
            writer.WriteAttributeString("top", "5");
            writer.WriteAttributeString("bottom", "5");
            writer.WriteEndElement();  //paddings
            writer.WriteStartElement("borders");
            writer.WriteStartElement("top");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();  //top
            writer.WriteStartElement("bottom");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();  //bottom
            writer.WriteStartElement("left");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();  //left
            writer.WriteStartElement("right");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();  //right
            writer.WriteEndElement();  //borders
            // The header holds nine cells: Subject, Trial and the seven bands from 125 Hz to 8000
            // Hz. Every data row and separator row below must keep this same count of nine.
            writer.WriteStartElement("header");
            writer.WriteStartElement("cell");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("bottom", "4");
            writer.WriteEndElement();  //paddings
            // Only the Subject and Trial header cells have a bottom padding of 4; the frequency
            // header cells have none and are right-aligned, like the values below them.
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteString("Subject");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("bottom", "4");
            writer.WriteEndElement();  //paddings
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteString("Trial");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("125 Hz");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("250 Hz");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("500 Hz");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("1000 Hz");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("2000 Hz");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("4000 Hz");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("8000 Hz");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteEndElement();  //header
            // The offset selects the half of TestData: 0 for Off, SubjectCount × TrialCount for
            // On. With 3 subjects and 2 trials, the Off block spans indexes 0 to 5 and the On
            // block 6 to 11.
            int offset = deviceOn ? mireTest.SubjectCount * mireTest.
                TrialCount : 0;

            // If SubjectCount or TrialCount is 0, no rows are written and the table has only its
            // header.
            for (int i = 0; i < mireTest.SubjectCount; i++)
            {
                for (int j = 0; j < mireTest.TrialCount; j++)
                {
                    // Index = offset + subject × TrialCount + trial. With 3 subjects, 2 trials and
                    // deviceOn true, subject i = 1, trial j = 1 reads 6 + 1 × 2 + 1 = 9.
                    MireTestResult result = mireTest.TestData[offset + i *
                        mireTest.TrialCount + j];

                    // A separator row goes before the first trial of every subject except the
                    // first, so there is no dash row at the start or the end of the table.
                    if (j == 0 && i > 0)
                    {
                        writer.WriteStartElement("row");

                        // Nine dash cells, one for each header column.
                        for (int k = 0; k < 9; k++)
                        {
                            writer.WriteStartElement("cell");
                            writer.WriteStartElement("text");
                            writer.WriteAttributeString("style", "normal");
                            writer.WriteString("----------------------");
                            writer.WriteEndElement();  //text
                            writer.WriteEndElement();  //cell
                        }

                        writer.WriteEndElement();  //row
                    }

                    // Each trial produces exactly one data row of nine cells.
                    writer.WriteStartElement("row");
                    writer.WriteStartElement("cell");
                    writer.WriteStartElement("text");
                    writer.WriteAttributeString("style", "normal");
                    writer.WriteAttributeString("align", "center");

                    // The subject number, 1-based, appears only on a subject's first trial row.
                    // Later trial rows still write an empty text element, so the row keeps nine
                    // cells.
                    if (j == 0)
                    {
                        writer.WriteString((i + 1).ToString());
                    }

                    writer.WriteEndElement();  //text
                    writer.WriteEndElement();  //cell
                    writer.WriteStartElement("cell");
                    writer.WriteStartElement("text");
                    writer.WriteAttributeString("style", "normal");
                    writer.WriteAttributeString("align", "center");
                    // Trial numbers are shown 1-based: j = 0 prints 1.
                    writer.WriteString((j + 1).ToString());
                    writer.WriteEndElement();  //text
                    writer.WriteEndElement();  //cell
                    // Each of the seven value cells has a right padding of 10 and right-aligned
                    // text, in the same frequency order as the header, from 125 Hz up.
                    writer.WriteStartElement("cell");
                    writer.WriteStartElement("paddings");
                    writer.WriteAttributeString("right", "10");
                    writer.WriteEndElement();  //paddings
                    writer.WriteStartElement("text");
                    writer.WriteAttributeString("style", "normal");
                    writer.WriteAttributeString("align", "right");
                    // N2 gives two decimals with the current culture's group and decimal
                    // separators; for example, 1234.5 becomes 1,234.50 under en-US.
                    writer.WriteString(
                        result.Frequency125HZ.ToString("N2"));
                    writer.WriteEndElement();  //text
                    writer.WriteEndElement();  //cell
                    writer.WriteStartElement("cell");
                    writer.WriteStartElement("paddings");
                    writer.WriteAttributeString("right", "10");
                    writer.WriteEndElement();  //paddings
                    writer.WriteStartElement("text");
                    writer.WriteAttributeString("style", "normal");
                    writer.WriteAttributeString("align", "right");
                    writer.WriteString(
                        result.Frequency250HZ.ToString("N2"));
                    writer.WriteEndElement();  //text
                    writer.WriteEndElement();  //cell
                    writer.WriteStartElement("cell");
                    writer.WriteStartElement("paddings");
                    writer.WriteAttributeString("right", "10");
                    writer.WriteEndElement();  //paddings
                    writer.WriteStartElement("text");
                    writer.WriteAttributeString("style", "normal");
                    writer.WriteAttributeString("align", "right");
                    writer.WriteString(
                        result.Frequency500HZ.ToString("N2"));
                    writer.WriteEndElement();  //text
                    writer.WriteEndElement();  //cell
                    writer.WriteStartElement("cell");
                    writer.WriteStartElement("paddings");
                    writer.WriteAttributeString("right", "10");
                    writer.WriteEndElement();  //paddings
                    writer.WriteStartElement("text");
                    writer.WriteAttributeString("style", "normal");
                    writer.WriteAttributeString("align", "right");
                    writer.WriteString(
                        result.Frequency1000HZ.ToString("N2"));
                    writer.WriteEndElement();  //text
                    writer.WriteEndElement();  //cell
                    writer.WriteStartElement("cell");
                    writer.WriteStartElement("paddings");
                    writer.WriteAttributeString("right", "10");
                    writer.WriteEndElement();  //paddings
                    writer.WriteStartElement("text");
                    writer.WriteAttributeString("style", "normal");
                    writer.WriteAttributeString("align", "right");
                    writer.WriteString(
                        result.Frequency2000HZ.ToString("N2"));
                    writer.WriteEndElement();  //text
                    writer.WriteEndElement();  //cell
                    writer.WriteStartElement("cell");
                    writer.WriteStartElement("paddings");
                    writer.WriteAttributeString("right", "10");
                    writer.WriteEndElement();  //paddings
                    writer.WriteStartElement("text");
                    writer.WriteAttributeString("style", "normal");
                    writer.WriteAttributeString("align", "right");
                    writer.WriteString(
                        result.Frequency4000HZ.ToString("N2"));
                    writer.WriteEndElement();  //text
                    writer.WriteEndElement();  //cell
                    writer.WriteStartElement("cell");
                    writer.WriteStartElement("paddings");
                    writer.WriteAttributeString("right", "10");
                    writer.WriteEndElement();  //paddings
                    writer.WriteStartElement("text");
                    writer.WriteAttributeString("style", "normal");
                    writer.WriteAttributeString("align", "right");
                    writer.WriteString(
                        result.Frequency8000HZ.ToString("N2"));
                    writer.WriteEndElement();  //text
                    writer.WriteEndElement();  //cell
                    writer.WriteEndElement();  //row
                }
            }

            // Closes the inner table, its cell and row, then the outer table opened at the top of
            // the method.
            writer.WriteEndElement();  //table
            writer.WriteEndElement();  //cell
            writer.WriteEndElement();  //row
            writer.WriteEndElement();  //table
        }
        /// <summary>
        /// Writes a table for the rating's octave band results: a heading, a row of band labels,
        /// then one row for standard deviation and one for mean attenuation. The heading ends in On
        /// or Off according to deviceOn. Each value is formatted with N2 into one of seven
        /// right-aligned cells of width 30.
        /// </summary>
        private static void DrawOctiveBand(NoiseCancelRating rating,
            bool deviceOn, XmlTextWriter writer)
        {
            // The heading text is built from two WriteString calls, which end up as one text run:
            // the fixed title, then the device state.
            writer.WriteStartElement("table");
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "10");
            writer.WriteEndElement();  //paddings
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "large");
            writer.WriteString("Octave Band Sound Attenuation");
            writer.WriteString(" - Device " + (deviceOn ? "On" : "Off"));
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteEndElement();  //row
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            writer.WriteStartElement("table");
            // Only top and bottom borders are written here, unlike the four-sided MIRE data table.
            writer.WriteStartElement("borders");
            writer.WriteStartElement("top");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();  //top
            writer.WriteStartElement("bottom");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();  //bottom
            writer.WriteEndElement();  //borders
            // The first column holds the row label and has no width; each of the seven value
            // columns is fixed at 30.
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "left");
            writer.WriteString("Frequency (HZ)");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("125");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("250");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("500");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("1000");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("2000");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("4000");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("8000");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteEndElement();  //row
            // The standard deviation row comes before the mean attenuation row, and both list the
            // bands in the same order as the label row.
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "left");
            writer.WriteString("Standard Deviation (dB)");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            // Values are read directly from the rating's per-band properties; nothing is
            // calculated in this method.
            writer.WriteString(
                rating.StandardDeviation125Hz.ToString("N2"));
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(
                rating.StandardDeviation250Hz.ToString("N2"));
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(
                rating.StandardDeviation500Hz.ToString("N2"));
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(
                rating.StandardDeviation1000Hz.ToString("N2"));
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(
                rating.StandardDeviation2000Hz.ToString("N2"));
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(
                rating.StandardDeviation4000Hz.ToString("N2"));
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(
                rating.StandardDeviation8000Hz.ToString("N2"));
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteEndElement();  //row
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "left");
            writer.WriteString("Mean Attenuation (dB)");
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.MeanAttenuation125Hz.ToString("N2"));
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.MeanAttenuation250Hz.ToString("N2"));
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.MeanAttenuation500Hz.ToString("N2"));
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.MeanAttenuation1000Hz.ToString("N2"));
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.MeanAttenuation2000Hz.ToString("N2"));
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.MeanAttenuation4000Hz.ToString("N2"));
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.MeanAttenuation8000Hz.ToString("N2"));
            writer.WriteEndElement();  //text
            writer.WriteEndElement();  //cell
            writer.WriteEndElement();  //row
            // Four closes undo the inner table, its cell, the second row and the outer table, in
            // reverse order of opening.
            writer.WriteEndElement();  //table
            writer.WriteEndElement();  //cell
            writer.WriteEndElement();  //row
            writer.WriteEndElement();  //table
        }

        #endregion Methods
    }
}
