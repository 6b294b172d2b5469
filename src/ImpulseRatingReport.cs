/*
 * Emits the impulse noise reduction section of a device report as nested layout elements (table,
 * row, cell, text, grid, image) through a writer the caller owns. WriteRatingReport is the entry
 * point. It picks the device's impulse rating and impulse test, then lays out two bands. The first
 * is a two-column band: the rating box and two variability tables on the left, the graph image on
 * the right. The second is a full-width band holding the per-shot data table. Each drawing helper
 * closes every element it opens, in matching order, so helpers called one after another end up as
 * siblings. The graph is saved to a file in the supplied temporary folder and referenced by path.
 * Each data-table cell is found by searching the test results for a sample, fitting, shot and
 * level.
 */
using System.IO;
using System.Windows.Forms;
using Norbetor.Dart.Hpd.Calculator;
using Norbetor.Dart.Hpd.ObjectModel;
using System.Xml;

namespace Norbetor.Dart.Hpd.Calculator
{
	/// <summary>
	/// Static-only helper that turns an ImpulseRating and its matching ImpulseTest into layout XML.
	/// It has no fields, so each call works only from its arguments and from the writer's current
	/// position.
	/// </summary>
	public sealed class ImpulseRatingReport
	{
        /// <summary>
        /// The private constructor blocks instantiation. Every member is static and is reached
        /// through the class name, as in ImpulseRatingReport.WriteRatingReport(project, writer,
        /// folder).
        /// </summary>
        private ImpulseRatingReport() { }

        /// <summary>
        /// Returns true after writing two sibling table elements at the writer's current position.
        /// Returns false, with nothing written, when the device has no ImpulseRating. The method
        /// neither flushes nor closes the writer, and the writer must sit where a table element may
        /// appear. project and project.Device are dereferenced without a check, so both must be
        /// non-null. tempFolder must also be non-null when the rating carries a graph, because it
        /// is passed to Path.Combine.
        /// </summary>
        public static bool WriteRatingReport(HpdCalcProject project, XmlTextWriter writer, string tempFolder)
        {
            // Both locals start null and are only replaced by a matching entry, so null after the
            // loops means the device has no entry of that type.
            ImpulseRating rating = null;
            ImpulseTest impulseTest = null;
            // Every rating is checked and the loop never stops early, so the last ImpulseRating in
            // the collection is used. For ratings [impulse A, other B, impulse C] the report shows
            // C. Ratings of other types fail the as-cast and are skipped.
            foreach (Rating workingRating in project.Device.Ratings)
            {
                if (workingRating as ImpulseRating != null)
                {
                    rating = workingRating as ImpulseRating;
                }
            }
            // The test is picked the same way, so the last ImpulseTest wins. It stays null when
            // the device has none; the sample summary then has no sample rows and the data table
            // is left out.
            foreach (DeviceTest workingTest in project.Device.Tests)
            {
                if (workingTest as ImpulseTest != null)
                {
                    impulseTest = workingTest as ImpulseTest;
                }
            }
            // The rating alone decides whether anything is written. A device with an ImpulseTest
            // but no ImpulseRating still gets false and an untouched writer. A rating without a
            // test still produces the layout, minus the parts that read the test.
            if (rating != null)
            {
                // First band: one full-width row with two cells. The left cell stacks the three
                // summary tables and the right cell holds the graph.
                writer.WriteStartElement("table");
                writer.WriteAttributeString("width", "100%");
                writer.WriteStartElement("row");
                writer.WriteStartElement("cell");
                // The left column has a fixed width of 330, and the right cell takes whatever
                // remains of the 100% table width.
                writer.WriteAttributeString("width", "330");

                // Paddings are written as a child element of the cell before its content. This
                // insets the left column by 30 with no vertical padding.
                writer.WriteStartElement("paddings");
                writer.WriteAttributeString("left", "30");
                writer.WriteAttributeString("top", "0");
                writer.WriteAttributeString("bottom", "0");
                writer.WriteEndElement();

                // The call order fixes the vertical order in the left column: rating box, overall
                // variability table, then the per-sample summary. Each helper closes everything it
                // opens, so the next one starts as a sibling inside this cell.
                DrawRatingBox(rating, writer);
                DrawValuesTable(rating, writer);
                DrawSampleValuesTable(rating, impulseTest, writer);
                // Closes the left cell, so the next start element becomes the second cell of the
                // same row.
                writer.WriteEndElement();
                writer.WriteStartElement("cell");
                // Right alignment pushes the 225-wide graph table toward the right side, inset by
                // 30 through the paddings below.
                writer.WriteAttributeString("align", "right");

                writer.WriteStartElement("paddings");
                writer.WriteAttributeString("right", "30");
                writer.WriteAttributeString("top", "0");
                writer.WriteAttributeString("bottom", "0");
                writer.WriteEndElement();

                // When the rating carries no graph image, this call writes nothing and the right
                // cell holds only its paddings.
                DrawReportImpulseGraph(rating, impulseTest, "Impulse Noise Reduction Graph", writer, tempFolder);

                // Closes the right cell, the row and the first table, in that order. XmlTextWriter
                // ends the innermost open element on each call, so adding or removing one of these
                // calls moves every later element under a different parent.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();

                // The second band is a separate full-width table, so the data table spans the
                // whole width under both columns instead of sitting inside one of them.
                writer.WriteStartElement("table");
                writer.WriteAttributeString("width", "100%");
                writer.WriteStartElement("row");
                writer.WriteStartElement("cell");

                // The 30 insets on both sides match the outer paddings of the first band's cells.
                writer.WriteStartElement("paddings");
                writer.WriteAttributeString("right", "30");
                writer.WriteAttributeString("left", "30");
                writer.WriteEndElement();

                // Once a rating exists, this cell and its table are written even without a test.
                // In that case the cell holds only its paddings.
                if (impulseTest != null)
                    DrawDataTable(rating, impulseTest, writer);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Draws the boxed headline rating. It writes a title row, then a grid with a black border
        /// and rounded corners. The grid holds two cells split 40% and 60%: the left shows the
        /// rating range and the right the fixed caption. Unlike the other helpers it is public. It
        /// needs only the rating and a writer positioned where a table may appear.
        /// </summary>
        public static void DrawRatingBox(ImpulseRating rating, XmlTextWriter writer)
        {
            writer.WriteStartElement("table");
            writer.WriteAttributeString("width", "100%");
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            // The title uses the large style with 10 above and 2 below. Here paddings is nested
            // inside the text element, whereas WriteRatingReport places paddings inside cells.
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "left");
            writer.WriteAttributeString("style", "large");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("bottom", "2");
            writer.WriteAttributeString("top", "10");
            writer.WriteEndElement();
            writer.WriteString("Impulse Noise Reduction Rating");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            // The grid draws the visible box. Its four one-unit side borders and four corner
            // entries together form the frame.
            writer.WriteStartElement("grid");
            writer.WriteAttributeString("width", "100%");
            writer.WriteAttributeString("keep_solid", "true");
            writer.WriteStartElement("borders");
            writer.WriteStartElement("top");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteStartElement("bottom");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteStartElement("left");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteStartElement("right");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            // All four corners share radius 10, width 4 and solid black. Change them together to
            // keep the box symmetric.
            writer.WriteStartElement("corners");
            writer.WriteStartElement("left_top");
            writer.WriteAttributeString("radius", "10");
            writer.WriteAttributeString("width", "4");
            writer.WriteAttributeString("color", "black");
            writer.WriteAttributeString("pattern", "solid");
            writer.WriteEndElement();
            writer.WriteStartElement("right_top");
            writer.WriteAttributeString("radius", "10");
            writer.WriteAttributeString("width", "4");
            writer.WriteAttributeString("color", "black");
            writer.WriteAttributeString("pattern", "solid");
            writer.WriteEndElement();
            writer.WriteStartElement("left_bottom");
            writer.WriteAttributeString("radius", "10");
            writer.WriteAttributeString("width", "4");
            writer.WriteAttributeString("color", "black");
            writer.WriteAttributeString("pattern", "solid");
            writer.WriteEndElement();
            writer.WriteStartElement("right_bottom");
            writer.WriteAttributeString("radius", "10");
            writer.WriteAttributeString("width", "4");
            writer.WriteAttributeString("color", "black");
            writer.WriteAttributeString("pattern", "solid");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            // Two column definitions come before the row, and the row below has exactly two cells
            // to match them.
            writer.WriteStartElement("column");
            writer.WriteAttributeString("width", "40%");
            writer.WriteEndElement();
            writer.WriteStartElement("column");
            writer.WriteAttributeString("width", "60%");
            writer.WriteEndElement();
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "2");
            writer.WriteEndElement();
            writer.WriteStartElement("block");
            writer.WriteAttributeString("style", "larger");
            // The range text rounds LowRating and HighRating to whole numbers with the current
            // culture's N0 format and joins them with a hyphen. For example, 21.8 and 30.2 print
            // as 22-30. Values of 1000 or more would gain group separators.
            writer.WriteString(rating.LowRating.ToString("N0") + "-" + rating.HighRating.ToString("N0"));
            writer.WriteEndElement();
            writer.WriteStartElement("block");
            writer.WriteAttributeString("style", "normal");
            // The unit sits in its own block so it can use the normal style while the number uses
            // larger. The two leading spaces keep it apart from the range.
            writer.WriteString("  DECIBELS");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("cell");
            // A left border on the second cell draws the divider between the range and the caption
            // inside the box.
            writer.WriteStartElement("borders");
            writer.WriteStartElement("left");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteAttributeString("style", "cap");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "4");
            writer.WriteAttributeString("left", "10");
            writer.WriteAttributeString("right", "10");
            writer.WriteAttributeString("bottom", "4");
            writer.WriteEndElement();
            // The caption is a fixed string and reads no rating field, so it stays the same
            // whatever numbers appear beside it.
            writer.WriteString("THE NOISE REDUCTION RATINGS FOR THIS DEVICE REPRESENT THE RANGE OF LEVELS OF PROTECTION USERS MAY ACHIEVE BASED ON USER FIT.  THE LOWER RATING IS THE 90TH PERCENTILE, THE UPPER RATING IS THE 10TH PERCENTILE.");
            // Unwinds text, cell, inner row, grid, outer cell, outer row and table, leaving the
            // writer at the depth it had on entry.
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Adds a titled image table for rating.NoiseReductionGraph, or writes nothing when that
        /// graph is null. The image is saved to disk first, and the XML only names the file. The
        /// file therefore has to stay in place until the XML is consumed.
        /// </summary>
        private static void DrawReportImpulseGraph(ImpulseRating rating, ImpulseTest test, string title, XmlTextWriter writer, string tempFolder)
        {
            // The file name is fixed, so every call with the same tempFolder writes to the same
            // path.
            string tempImagePath = Path.Combine(tempFolder, "impulseReductionGraph.dat");

            if (rating.NoiseReductionGraph != null)
            {
                writer.WriteStartElement("table");
                // A table width of 225 leaves a small margin around the 220-wide image below.
                writer.WriteAttributeString("width", "225");
                writer.WriteStartElement("row");
                writer.WriteStartElement("cell");
                writer.WriteStartElement("text");
                writer.WriteAttributeString("align", "left");
                writer.WriteAttributeString("style", "large");
                writer.WriteStartElement("paddings");
                writer.WriteAttributeString("bottom", "0");
                writer.WriteAttributeString("top", "10");
                writer.WriteEndElement();
                // The title comes from the caller; WriteRatingReport passes a fixed heading.
                writer.WriteString(title);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteStartElement("row");
                writer.WriteStartElement("cell");

                // Saves the image in its own raw format rather than converting it; the .dat
                // extension plays no part in the encoding. This happens before the image element
                // is written, so the path in the XML names a file that already exists.
                rating.NoiseReductionGraph.Save(tempImagePath, rating.NoiseReductionGraph.RawFormat);
                writer.WriteStartElement("image");
                // The source attribute carries the combined path exactly as built, so a relative
                // tempFolder stays relative in the XML.
                writer.WriteAttributeString("source", tempImagePath);
                writer.WriteAttributeString("width", "220");
                writer.WriteAttributeString("keep_ratio", "true");

                writer.WriteStartElement("compressor");
                writer.WriteAttributeString("type", "flate");
                writer.WriteEndElement();

                // Closes the image, cell and row, then the table opened at the top. This returns
                // the writer to its depth on entry.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Builds the per-shot data table. It writes a title row, then a bordered inner table with
        /// three parts: a header row giving the mean peak for each of three levels, a column-title
        /// row, and one data row per sample, fitting and shot. impulseTest must be non-null, since
        /// its counts and TestData are read without a check. WriteRatingReport tests for null
        /// before calling.
        /// </summary>
        private static void DrawDataTable(ImpulseRating rating, ImpulseTest impulseTest, XmlTextWriter writer)
        {
            writer.WriteStartElement("table");
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "left");
            writer.WriteAttributeString("style", "large");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("bottom", "2");
            writer.WriteAttributeString("top", "10");
            writer.WriteEndElement();
            writer.WriteString("Impulse Test Data");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");

            // The inner table is padded by 5 on every side and bordered on all four sides.
            writer.WriteStartElement("table");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("right", "5");
            writer.WriteAttributeString("left", "5");
            writer.WriteAttributeString("top", "5");
            writer.WriteAttributeString("bottom", "5");
            writer.WriteEndElement();
            writer.WriteStartElement("borders");
            writer.WriteStartElement("top");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteStartElement("bottom");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteStartElement("left");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteStartElement("right");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteEndElement();

            // The header has nine cells to line up with the nine data columns. Three cells sit
            // over Sample, Fitting and Shot. Then, for each level, the mean peak sits over the
            // Peak SPL column and the unit over the Noise Reduction column.
            writer.WriteStartElement("header");

            // These three header cells hold empty text, which still produces text elements and
            // keeps each cell in its column position.
            writer.WriteStartElement("cell");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("bottom", "4");
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteString("");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("bottom", "4");
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteString("");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("");
            writer.WriteEndElement();
            writer.WriteEndElement();

            // Low, mid and high average peaks are rounded to whole numbers with N0, and the unit
            // goes in the next cell. For example, 131.6 prints as 132 with dB beside it.
            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(string.Format("{0:N0}", rating.LowAveragePeak));
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("align", "left");
            writer.WriteString(" dB");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(string.Format("{0:N0}", rating.MidAveragePeak));
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("align", "left");
            writer.WriteString(" dB");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(string.Format("{0:N0}", rating.HighAveragePeak));
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("align", "left");
            writer.WriteString(" dB");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();

            // Column titles. The Fitting column shows the insertion counter from the loops below.
            writer.WriteStartElement("row");

            writer.WriteStartElement("cell");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("bottom", "4");
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("align", "center");
            writer.WriteString("Sample");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("bottom", "4");
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("align", "center");
            writer.WriteString("Fitting");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("align", "center");
            writer.WriteString("Shot");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("align", "center");
            // The string holds a line feed between the two words, and it is written into the text
            // content as is.
            writer.WriteString("Peak\nSPL");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("align", "center");
            writer.WriteString("Noise Reduction");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("align", "center");
            writer.WriteString("Peak\nSPL");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("align", "center");
            writer.WriteString("Noise Reduction");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("align", "center");
            writer.WriteString("Peak\nSPL");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("align", "center");
            writer.WriteString("Noise Reduction");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();

            
            // Rows nest sample, then insertion, then shot, each counting from 1 up to its count
            // inclusive. For example, 5 samples, 3 insertions and 2 shots give 5 x 3 x 2 = 30
            // rows, starting Sample 1, Fitting 1, Shot 1, then Shot 2. A count of zero produces no
            // rows. Stored results must use the same 1-based numbering, or every lookup comes back
            // empty and shows NA.
            for (int sample = 1; sample <= impulseTest.SampleCount; sample++)
            {
                for (int insertion = 1; insertion <= impulseTest.InsertionCount; insertion++)
                {
                    for (int shot = 1; shot <= impulseTest.TestShotCount; shot++)
                    {

                        // Each data row has nine cells, matching the header and column-title rows.
                        writer.WriteStartElement("row");

                        writer.WriteStartElement("cell");
                        writer.WriteStartElement("text");
                        writer.WriteAttributeString("style", "normal");
                        writer.WriteAttributeString("align", "center");
                        writer.WriteString(sample.ToString());
                        writer.WriteEndElement();
                        writer.WriteEndElement();

                        writer.WriteStartElement("cell");
                        writer.WriteStartElement("text");
                        writer.WriteAttributeString("style", "normal");
                        writer.WriteAttributeString("align", "center");
                        writer.WriteString(insertion.ToString());
                        writer.WriteEndElement();
                        writer.WriteEndElement();

                        writer.WriteStartElement("cell");
                        writer.WriteStartElement("text");
                        writer.WriteAttributeString("style", "normal");
                        writer.WriteAttributeString("align", "center");
                        writer.WriteString(shot.ToString());
                        writer.WriteEndElement();
                        writer.WriteEndElement();

                        // Level 130 fills the first Peak SPL and Noise Reduction pair, under
                        // LowAveragePeak. Levels 150 and 170 fill the next two pairs in the same
                        // order.
                        ImpulseTestResult testShot = FindResult(impulseTest, insertion, sample, shot, 130);
                        // A right padding of 10 keeps the right-aligned number off the cell edge.
                        // The same setting is repeated for all six value cells.
                        writer.WriteStartElement("cell");
                        writer.WriteStartElement("paddings");
                        writer.WriteAttributeString("right", "10");
                        writer.WriteEndElement();
                        writer.WriteStartElement("text");
                        writer.WriteAttributeString("style", "normal");
                        writer.WriteAttributeString("align", "right");
						// Peak SPL comes from the free-field channel alone, rounded to one
						// decimal. "NA" is shown when the shot or that channel is missing.
						ChannelData freeField = testShot == null ? null : testShot.GetChannel(ChannelPosition.FreeField);
						writer.WriteString(freeField == null ? "NA" : freeField.ActualPeak.ToString("N1"));
                        writer.WriteEndElement();
                        writer.WriteEndElement();

                        writer.WriteStartElement("cell");
                        writer.WriteStartElement("paddings");
                        writer.WriteAttributeString("right", "10");
                        writer.WriteEndElement();
                        writer.WriteStartElement("text");
                        writer.WriteAttributeString("style", "normal");
                        writer.WriteAttributeString("align", "right");
						ChannelData leftEar = testShot == null ? null : testShot.GetChannel(ChannelPosition.AtfLeftEar);
						ChannelData rightEar = testShot == null ? null : testShot.GetChannel(ChannelPosition.AtfRightEar);
						// Noise reduction is the plain mean of the left and right ear
						// channels, computed in float. For example, 20.0 and 24.5 give 22.25,
						// which prints as "22.3" (one decimal, current culture). If either channel
						// is missing, "NA" is shown instead of a one-sided value.
						writer.WriteString(leftEar == null || rightEar == null ? "NA" : ((leftEar.ImpulseNoiseReduction + rightEar.ImpulseNoiseReduction) / 2.0F).ToString("N1"));
                        writer.WriteEndElement();
                        writer.WriteEndElement();

                        // testShot, freeField, leftEar and rightEar are reused for each level, but
                        // each is reassigned before it is read. A shot missing at this level
                        // therefore prints NA rather than a value left over from level 130.
                        testShot = FindResult(impulseTest, insertion, sample, shot, 150);

                        writer.WriteStartElement("cell");
                        writer.WriteStartElement("paddings");
                        writer.WriteAttributeString("right", "10");
                        writer.WriteEndElement();
                        writer.WriteStartElement("text");
                        writer.WriteAttributeString("style", "normal");
                        writer.WriteAttributeString("align", "right");
						freeField = testShot == null ? null : testShot.GetChannel(ChannelPosition.FreeField);
						writer.WriteString(freeField == null ? "NA" : freeField.ActualPeak.ToString("N1"));
                        writer.WriteEndElement();
                        writer.WriteEndElement();

                        writer.WriteStartElement("cell");
                        writer.WriteStartElement("paddings");
                        writer.WriteAttributeString("right", "10");
                        writer.WriteEndElement();
                        writer.WriteStartElement("text");
                        writer.WriteAttributeString("style", "normal");
                        writer.WriteAttributeString("align", "right");
						leftEar = testShot == null ? null : testShot.GetChannel(ChannelPosition.AtfLeftEar);
						rightEar = testShot == null ? null : testShot.GetChannel(ChannelPosition.AtfRightEar);
						writer.WriteString(leftEar == null || rightEar == null ? "NA" : ((leftEar.ImpulseNoiseReduction + rightEar.ImpulseNoiseReduction) / 2.0F).ToString("N1"));
                        writer.WriteEndElement();
                        writer.WriteEndElement();

                        // The same lookup for level 170 fills the last pair of columns.
                        testShot = FindResult(impulseTest, insertion, sample, shot, 170);

                        writer.WriteStartElement("cell");
                        writer.WriteStartElement("paddings");
                        writer.WriteAttributeString("right", "10");
                        writer.WriteEndElement();
                        writer.WriteStartElement("text");
                        writer.WriteAttributeString("style", "normal");
                        writer.WriteAttributeString("align", "right");
						freeField = testShot == null ? null : testShot.GetChannel(ChannelPosition.FreeField);
						writer.WriteString(freeField == null ? "NA" : freeField.ActualPeak.ToString("N1"));
                        writer.WriteEndElement();
                        writer.WriteEndElement();

                        writer.WriteStartElement("cell");
                        writer.WriteStartElement("paddings");
                        writer.WriteAttributeString("right", "10");
                        writer.WriteEndElement();
                        writer.WriteStartElement("text");
                        writer.WriteAttributeString("style", "normal");
                        writer.WriteAttributeString("align", "right");
						leftEar = testShot == null ? null : testShot.GetChannel(ChannelPosition.AtfLeftEar);
						rightEar = testShot == null ? null : testShot.GetChannel(ChannelPosition.AtfRightEar);
						writer.WriteString(leftEar == null || rightEar == null ? "NA" : ((leftEar.ImpulseNoiseReduction + rightEar.ImpulseNoiseReduction) / 2.0F).ToString("N1"));
                        writer.WriteEndElement();
                        writer.WriteEndElement();

                        // Closes the data row, so each innermost iteration writes exactly one
                        // complete row.
                        writer.WriteEndElement();
                    }
                }
            }

            // Closes the inner table, its cell and row, and then the outer table opened at the
            // top.
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Returns the first entry in test.TestData whose Insertion, Sample, Shot and Level all
        /// match, or null when none does. If duplicates exist, only the first is ever shown. The
        /// scan is linear, and DrawDataTable calls it three times per row, so the work grows with
        /// the row count times the size of TestData. Note the argument order: insertion, sample,
        /// shot, level.
        /// </summary>
        private static ImpulseTestResult FindResult(ImpulseTest test, int insertion, int sample, int shot, int level)
        {
            foreach (ImpulseTestResult testShot in test.TestData)
            {
                if (testShot.Insertion == insertion && testShot.Sample == sample && testShot.Shot == shot && testShot.Level == level) return testShot;
            }

            return null;
        }

        /// <summary>
        /// Draws the overall variability table. It writes a title row, then an inner table bordered
        /// top and bottom. The inner table's first row gives the mean peak per level, and its next
        /// four rows come from the single-value DrawValuesTableRow overload. Every row has a
        /// caption cell followed by low, mid and high value cells, in that order.
        /// </summary>
        private static void DrawValuesTable(ImpulseRating rating, XmlTextWriter writer)
        {
            writer.WriteStartElement("table");
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "10");
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "large");
            writer.WriteString("Variability of Impulsive Noise Reduction");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            // With borders only at top and bottom, the table reads as a band of rows without side
            // lines.
            writer.WriteStartElement("table");
            writer.WriteStartElement("borders");
            writer.WriteStartElement("top");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteStartElement("bottom");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteEndElement();
            
            // SECTION 1 : AVERAGES
            writer.WriteStartElement("row");
            // Only the first row's cells get bottom borders, which separates the peak levels from
            // the statistics rows below.
            writer.WriteStartElement("cell");
            writer.WriteStartElement("borders");
            writer.WriteStartElement("bottom");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteAttributeString("style", "small");
            writer.WriteString("Mean Peak Impulse Sound Pressure Level");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("cell");
            // Value cells are 40 wide, the same as in DrawValuesTableRow, so these values line up
            // with the columns beneath them.
            writer.WriteAttributeString("width", "40");
            writer.WriteStartElement("borders");
            writer.WriteStartElement("bottom");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteAttributeString("style", "small");
            // {0:N0} dB rounds the peak to a whole number; for example, 149.7 prints as 150 dB.
            writer.WriteString(string.Format("{0:N0} dB", rating.LowAveragePeak));
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "40");
            writer.WriteStartElement("borders");
            writer.WriteStartElement("bottom");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteAttributeString("style", "small");
            writer.WriteString(string.Format("{0:N0} dB", rating.MidAveragePeak));

            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "40");
            writer.WriteStartElement("borders");
            writer.WriteStartElement("bottom");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteAttributeString("style", "small");
            writer.WriteString(string.Format("{0:N0} dB", rating.HighAveragePeak));

            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();
            // The 90th percentile row reads the Lower fields and the 10th percentile row reads the
            // Upper fields. This matches the rating box caption, which calls the lower rating the
            // 90th percentile. Keep the pairing if rows are reordered.
            DrawValuesTableRow("Mean Impulse Noise Reduction", rating.LowAverageNoiseReduction, rating.MidAverageNoiseReduction, rating.HighAverageNoiseReduction, writer);
            DrawValuesTableRow("Standard Deviation Impulse Noise Reduction", rating.LowStandardDeviation, rating.MidStandardDeviation, rating.HighStandardDeviation, writer);
            DrawValuesTableRow("90th Percentile Impulse Noise Reduction", rating.LowLowerNoiseReduction, rating.MidLowerNoiseReduction, rating.HighLowerNoiseReduction, writer);
            DrawValuesTableRow("10th Percentile Impulse Noise Reduction", rating.LowUpperNoiseReduction, rating.MidUpperNoiseReduction, rating.HighUpperNoiseReduction, writer);

            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Uses the same layout as DrawValuesTable, but below the mean peak row it writes one row
        /// per sample. Each sample row shows mean and standard deviation for each level, using the
        /// seven-value overload. test supplies only SampleCount; the values come from the rating's
        /// per-sample collections.
        /// </summary>
        private static void DrawSampleValuesTable(ImpulseRating rating, ImpulseTest test, XmlTextWriter writer)
        {
            writer.WriteStartElement("table");
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "10");
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "large");
            writer.WriteString("Variability Summary by Sample");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            // Bordered top and bottom like the overall table, so the two tables read alike.
            writer.WriteStartElement("table");
            writer.WriteStartElement("borders");
            writer.WriteStartElement("top");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteStartElement("bottom");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteEndElement();

            // SECTION 1 : AVERAGES
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            writer.WriteStartElement("borders");
            writer.WriteStartElement("bottom");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteAttributeString("style", "small");
            writer.WriteString("Mean Peak Impulse Sound Pressure Level");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("cell");
            // These three 40-wide cells line up with the value cells written by the seven-value
            // row overload.
            writer.WriteAttributeString("width", "40");
            writer.WriteStartElement("borders");
            writer.WriteStartElement("bottom");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteAttributeString("style", "small");
            writer.WriteString(string.Format("{0:N0} dB", rating.LowAveragePeak));
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "40");
            writer.WriteStartElement("borders");
            writer.WriteStartElement("bottom");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteAttributeString("style", "small");
            writer.WriteString(string.Format("{0:N0} dB", rating.MidAveragePeak));

            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "40");
            writer.WriteStartElement("borders");
            writer.WriteStartElement("bottom");
            writer.WriteAttributeString("width", "1");
			writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteAttributeString("style", "small");
            writer.WriteString(string.Format("{0:N0} dB", rating.HighAveragePeak));

            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();

            // The null check sits in the loop condition, so a missing test skips the loop instead
            // of throwing. With SampleCount 3, the rows read Sample 1 to Sample 3 and use indices
            // 0, 1 and 2.
            for (int i = 0; test != null && i < test.SampleCount; i++)
            {
                // Each of the six per-sample collections must hold an entry for every index below
                // test.SampleCount. They are indexed from 0, while the caption counts from 1.
                DrawValuesTableRow(string.Format("Sample {0}", i + 1), rating.LowSampleAverages[i],rating.LowSampleStandardDeviations[i], rating.MidSampleAverages[i], rating.MidSampleStandardDeviations[i], rating.HighSampleAverages[i], rating.HighSampleStandardDeviations[i], writer);
            }

            // Closes the inner table, its cell and row, and then the outer table.
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one statistics row showing mean ± standard deviation for each of the three
        /// levels, after a left-aligned caption cell. The mean is rounded to a whole number and the
        /// deviation to one decimal.
        /// </summary>
        private static void DrawValuesTableRow(string caption, float low, float lowsd, float mid, float midsd, float high, float highsd, XmlTextWriter writer)
        {
            writer.WriteStartElement("row");

            writer.WriteStartElement("cell");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "5");
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "left");
            writer.WriteString(caption);
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "40");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "5");
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            // For example, low 23.4 and lowsd 2.26 print as 23±2.3 where the current culture uses
            // a point as the decimal sign; other cultures change that separator.
            writer.WriteString(string.Format("{0:N0}±{1:N1}", low, lowsd));
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "40");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "5");
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(string.Format("{0:N0}±{1:N1}", mid, midsd));
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "40");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "5");
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(string.Format("{0:N0}±{1:N1}", high, highsd));
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Single-value overload used by the overall table. It writes a caption plus three values,
        /// each shown with one decimal.
        /// </summary>
        private static void DrawValuesTableRow(string caption, float low, float mid, float high, XmlTextWriter writer)
        {
            writer.WriteStartElement("row");

            writer.WriteStartElement("cell");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "5");
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "left");
            writer.WriteString(caption);
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "40");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "5");
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            // N1 keeps one decimal, so 18.27 prints as 18.3. The width of 40 matches the mean peak
            // cells in the table's first row.
            writer.WriteString(string.Format("{0:N1}", low));
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "40");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "5");
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(string.Format("{0:N1}", mid));
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "40");
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "5");
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(string.Format("{0:N1}", high));
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
	}
}
