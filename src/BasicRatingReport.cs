/*
 * Lays out a noise reduction rating report as nested table, row and cell elements, written through
 * an XmlTextWriter the caller supplies. WriteRatingReport is the entry point: it looks up a
 * BasicRating and a ReatTest on the project's device and, only when a BasicRating exists, writes a
 * two-cell table of rating box, values, octave bands and graph, then a second table holding the
 * REAT data. Each helper opens and closes all of its own elements, so it leaves the writer at the
 * nesting depth it found and can be dropped into any open cell. The only other shared state is the
 * graph file that DrawReportGraph saves into tempFolder; the image element it emits points to that
 * file by path rather than holding the picture itself.
 */
using System;
using Norbetor.Dart.Hpd.ObjectModel;
using System.IO;
using System.Xml;

namespace Norbetor.Dart.Hpd.Calculator
{
    /// <summary>
    /// Holds only static members; the private constructor below keeps it from being instantiated,
    /// and sealed keeps it from being derived from.
    /// </summary>
    public sealed class BasicRatingReport
    {
        /// <summary>
        /// Private and empty so that no instance can be created; every member is called through the
        /// type name.
        /// </summary>
        private BasicRatingReport()
        {
        }       

        /// <summary>
        /// Returns true when a report was written and false when the device has no rating whose
        /// runtime type is exactly BasicRating, in which case the writer is left untouched. The
        /// caller must already have an element open that a table may go into, and tempFolder must
        /// be a writable folder, because the graph image is saved there. On success the writer ends
        /// at the same depth it started at.
        /// </summary>
        public static bool WriteRatingReport(HpdCalcProject project, XmlTextWriter writer, string tempFolder)
        {
            // Both stay null when nothing matches; a null basicRating sends the method to the
            // false branch, while a null reatTest only leaves the lower table empty.
            BasicRating basicRating = null;
            ReatTest reatTest = null;

            
            // GetType() == typeof(...) matches the exact runtime type only, so an object of a
            // class derived from BasicRating is skipped here, unlike an is check. The break keeps
            // the first match in collection order; any later BasicRating entries are ignored.
            foreach (Rating rating in project.Device.Ratings)
            {
                if (rating.GetType() == typeof(BasicRating))
                {
                    basicRating = rating as BasicRating;
                    break;
                }
            }

            
            // The same exact-type rule and first-match rule as the rating search above, applied to
            // the device's tests to find a ReatTest.
            foreach (DeviceTest test in project.Device.Tests)
            {
                if (test.GetType() == typeof(ReatTest))
                {
                    reatTest = test as ReatTest;
                    break;
                }
            }

            // Everything inside this branch is written only when a BasicRating was found. Without
            // one, no element is written at all, even when a REAT test exists.
            if (basicRating != null)
            {
                // First table: one row with two cells side by side, the left one holding three
                // stacked sections and the right one holding the graph.
                writer.WriteStartElement("table");
                writer.WriteAttributeString("width", "100%");                
                               
                writer.WriteStartElement("row");


                // XmlTextWriter attaches an attribute to the start tag that is still open, so
                // width has to be written before the paddings child element; once a child is
                // started, the cell's tag is closed and its attributes can no longer be added.
                writer.WriteStartElement("cell");
                writer.WriteAttributeString("width", "330");

                writer.WriteStartElement("paddings");
                writer.WriteAttributeString("left", "30");
                writer.WriteAttributeString("top", "0");
                writer.WriteAttributeString("bottom", "0");
                writer.WriteEndElement();

                // Each of these three calls writes a complete table of its own, so inside the left
                // cell they appear one beneath the other in this order: rating box, variability
                // values, octave band attenuation.
                DrawRatingBox(basicRating, "Basic Noise Reduction Rating", writer);
                DrawValuesTable(basicRating, writer);
                DrawOctiveBand(basicRating, writer);

                writer.WriteEndElement();

                // The right cell's right padding of 30 mirrors the left padding of 30 on the left
                // cell, so the two outer edges sit evenly inside the full-width table.
                writer.WriteStartElement("cell");
                writer.WriteAttributeString("align", "right");
                
                writer.WriteStartElement("paddings");
                writer.WriteAttributeString("right", "30");
                writer.WriteAttributeString("top", "0");
                writer.WriteAttributeString("bottom", "0");
                writer.WriteEndElement();
                // This call writes nothing if the rating has no graph, which leaves the right cell
                // holding only its paddings element.
                DrawReportGraph(basicRating, "Basic Noise Reduction Graph", writer, tempFolder);

                writer.WriteEndElement();


                // Closes the row and then the first table; these two end calls must match the row
                // and table opened at the top of this branch, or the second table would end up
                // nested inside the first.
                writer.WriteEndElement();

                writer.WriteEndElement();

                // Second table, one row and one cell spanning the full width, placed below the
                // first table so the REAT data has the whole page width to itself.
                writer.WriteStartElement("table");
                writer.WriteAttributeString("width", "100%");
                writer.WriteStartElement("row");

                writer.WriteStartElement("cell");
                writer.WriteStartElement("paddings");
                writer.WriteAttributeString("right", "30");
                writer.WriteAttributeString("left", "30");
                writer.WriteEndElement();
                // The right and left paddings of 30 line up with the left padding of the left cell
                // and the right padding of the right cell above. Without a REAT test the cell stays
                // empty.
                if (reatTest != null)
                    DrawDataTable(reatTest, writer);                
                
                writer.WriteEndElement();

                writer.WriteEndElement();

                writer.WriteEndElement();

                // Reached only after every element opened in this branch has been closed again.
                return true;
            }
            else { return false; }
        }

        /// <summary>
        /// Writes a two-row table, a title row and an image row, for the rating's graph, and saves
        /// the graph picture into tempFolder as a side effect. When the rating has no graph, it
        /// writes nothing and saves no file. The title is used both as visible text and as part of
        /// the file name.
        /// </summary>
        public static void DrawReportGraph(BasicRating rating, string title, XmlTextWriter writer, string tempFolder)
        {
            // The file name comes from the title alone, so with tempFolder "temp" and the title
            // "Basic Noise Reduction Graph" it is "Basic Noise Reduction Graph.dat" inside temp. A
            // second call with the same folder and title reuses the same name. The .dat ending
            // stays the same whatever format the graph is saved in.
            string graphFileName = Path.Combine(tempFolder, title + ".dat");     

            // The path is built before this check, but no file is written and no element is opened
            // when the graph is null.
            if (rating.NoiseReductionGraph != null)
            {
                // The table is 225 wide, and the image inside it is set to 220 wide.
                writer.WriteStartElement("table");
                writer.WriteAttributeString("width", "225");
                
                writer.WriteStartElement("row");
                writer.WriteStartElement("cell");
                writer.WriteStartElement("text");
                writer.WriteAttributeString("align", "left");
                writer.WriteAttributeString("style", "large");
                // These paddings sit inside the text element, not the cell, and give the title 10
                // above it and none below.
                writer.WriteStartElement("paddings");
                writer.WriteAttributeString("bottom", "0");
                writer.WriteAttributeString("top", "10");
                writer.WriteEndElement();
                writer.WriteString(title);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                
                writer.WriteStartElement("row");                
                writer.WriteStartElement("cell");                

                // The graph is saved in its own RawFormat before the image element that refers to
                // it is written, so the file named in the source attribute exists by the time the
                // element is emitted.
                rating.NoiseReductionGraph.Save(graphFileName, rating.NoiseReductionGraph.RawFormat);

                writer.WriteStartElement("image");
                // The image element carries only the file path, so whatever reads this XML needs
                // the saved file to still be present in tempFolder when it does.
                writer.WriteAttributeString("source", graphFileName);                
                writer.WriteAttributeString("width", "220");  
                writer.WriteAttributeString("keep_ratio", "true");

                // An empty compressor element with type flate is added as a child of the image
                // element.
                writer.WriteStartElement("compressor");
                writer.WriteAttributeString("type", "flate");
                writer.WriteEndElement();
                // Closes, in order, the image, the cell, the second row and the graph table.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
        /// <summary>
        /// Writes a titled table whose second row holds a bordered grid with rounded corners. The
        /// grid's left cell shows the low-to-high rating range in decibels, and its right cell
        /// holds the fixed explanatory text. Only LowRating and HighRating are read from the
        /// rating.
        /// </summary>
        public static void DrawRatingBox(BasicRating rating, string title, XmlTextWriter writer)
        {
            writer.WriteStartElement("table");
            writer.WriteAttributeString("width", "100%");
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "left");            
            writer.WriteAttributeString("style", "large");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("bottom", "2");
            writer.WriteAttributeString("top", "10");
            writer.WriteEndElement();

            writer.WriteString(title);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            
            // Both attributes must be written before the borders child below, while the grid's
            // start tag is still open.
            writer.WriteStartElement("grid");
            writer.WriteAttributeString("width", "100%");
                       
            writer.WriteAttributeString("keep_solid", "true");

        //  Begin grid borders here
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
            
        //  Grid corners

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

            // This end call closes borders; the call just before it closes corners.
            writer.WriteEndElement();

        //  Grid Columns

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

            // The range and the unit are two separate blocks inside one text element, so each can
            // have its own style, larger for the numbers and normal for the unit.
            writer.WriteStartElement("block");
            writer.WriteAttributeString("style", "larger");

            // Convert.ToString formats each value with the current culture; if LowRating is 10 and
            // HighRating is 25, this block reads 10-25, followed by the DECIBELS block.
            writer.WriteString(Convert.ToString(rating.LowRating) + "-" + Convert.ToString(rating.HighRating));
            writer.WriteEndElement();

            writer.WriteStartElement("block");
            writer.WriteAttributeString("style", "normal");
            writer.WriteString("  DECIBELS");
            writer.WriteEndElement();

            writer.WriteEndElement();

            writer.WriteEndElement();

            // The right cell's own left border is the only dividing line drawn between the two
            // cells of the grid.
            writer.WriteStartElement("cell");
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

            
            // This text ties the numbers to percentiles: the lower rating is the 90th percentile
            // and the upper one the 10th. DrawValuesTable uses the same pairing, putting the High
            // values under the 10th percentile column and the Low values under the 90th.
            writer.WriteString("THE NOISE REDUCTION RATINGS FOR THIS DEVICE REPRESENT THE RANGE OF LEVELS OF PROTECTION USERS MAY ACHIEVE BASED ON USER FIT.  THE LOWER RATING IS THE 90TH PERCENTILE, THE UPPER RATING IS THE 10TH PERCENTILE.");
            writer.WriteEndElement();
            
            // Closes the cell, the row and then the grid; the three calls after the blank line
            // close the outer cell, row and table.
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        /// <summary>
        /// Writes a titled table whose second row holds an inner table: a three-column heading row
        /// and then one row for each of the four numbered sets of the rating's spectral balance and
        /// noise reduction values. All rows are drawn by DrawValuesTableRow.
        /// </summary>
        public static void DrawValuesTable(BasicRating rating, XmlTextWriter writer)
        {
            writer.WriteStartElement("table");

            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            writer.WriteStartElement("paddings");

            writer.WriteAttributeString("top", "10");
            writer.WriteEndElement();
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "large");
            writer.WriteString("Noise Reduction Variability Data Points");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            
            writer.WriteStartElement("row");            
            writer.WriteStartElement("cell");
            // The inner table only has top and bottom borders, so it has no vertical lines on its
            // sides.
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

            // The heading row sets the column order for the data rows: spectral balance, then the
            // 10th percentile, then the 90th percentile.
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");

            // The left and right padding of 25 applies only to this heading cell; the data cells
            // below get their spacing from DrawValuesTableRow's own paddings.
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("left", "25");
            writer.WriteAttributeString("right", "25");
            writer.WriteEndElement();

            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteAttributeString("style", "small");
            writer.WriteString("Spectral Balance");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteAttributeString("style", "small");
            writer.WriteString("Estimated Noise Reduction (10th Percentile)");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "center");
            writer.WriteAttributeString("style", "small");
            writer.WriteString("Estimated Noise Reduction (90th Percentile)");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();

            // Arguments follow the heading order, so each High value goes under the 10th
            // percentile heading and each Low value under the 90th percentile heading. Exactly
            // four rows are written, using the fixed properties numbered 1 to 4.
            DrawValuesTableRow(rating.SpectralBalance1, rating.NoiseReductionHigh1, rating.NoiseReductionLow1, writer);
            DrawValuesTableRow(rating.SpectralBalance2, rating.NoiseReductionHigh2, rating.NoiseReductionLow2, writer);
            DrawValuesTableRow(rating.SpectralBalance3, rating.NoiseReductionHigh3, rating.NoiseReductionLow3, writer);
            DrawValuesTableRow(rating.SpectralBalance4, rating.NoiseReductionHigh4, rating.NoiseReductionLow4, writer);


            // end valueTable
            writer.WriteEndElement();
            // Closes the cell and row that hold the inner table; the next call closes the outer
            // table.
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a titled, fully bordered table of the REAT results: a header of Subject, Trial
        /// and seven frequency columns, then one row for each trial of each subject. It reads
        /// SubjectCount, TrialCount and TestData, which is taken as a flat list ordered subject by
        /// subject. With a SubjectCount or TrialCount of zero, only the title and header are
        /// written.
        /// </summary>
        private static void DrawDataTable(ReatTest reatTest, XmlTextWriter writer)
        {
            writer.WriteStartElement("table");

        #region Header
            writer.WriteStartElement("row");
            
                writer.WriteStartElement("cell");
                
                    writer.WriteStartElement("text");
                    writer.WriteAttributeString("align", "left");
                    writer.WriteAttributeString("style", "large");

                    writer.WriteStartElement("paddings");
                    writer.WriteAttributeString("bottom", "2");
                    writer.WriteAttributeString("top", "10");
                    writer.WriteEndElement();

                    writer.WriteString("REAT Data");
                    writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
        #endregion

            // The data table is nested in a cell of a second row, so the REAT Data title sits in
            // the row above it.
            writer.WriteStartElement("row");
                writer.WriteStartElement("cell");
                    
                    writer.WriteStartElement("table");

                    // A single paddings element of 5 on all sides is written for the inner table
                    // before its borders.
                    writer.WriteStartElement("paddings");
                    writer.WriteAttributeString("right", "5");
                    writer.WriteAttributeString("left", "5");
                    writer.WriteAttributeString("top", "5");
                    writer.WriteAttributeString("bottom", "5");
                    writer.WriteEndElement();

            #region Column Definitions
                    writer.WriteStartElement("borders");
                    // Top
                    writer.WriteStartElement("top");
                    writer.WriteAttributeString("width", "1");
                    writer.WriteAttributeString("color", "black");
                    writer.WriteEndElement();
                    // Bottom
                    writer.WriteStartElement("bottom");
                    writer.WriteAttributeString("width", "1");
                    writer.WriteAttributeString("color", "black");
                    writer.WriteEndElement();
                    // Left
                    writer.WriteStartElement("left");
                    writer.WriteAttributeString("width", "1");
                    writer.WriteAttributeString("color", "black");
                    writer.WriteEndElement();
                    // Right
                    writer.WriteStartElement("right");
                    writer.WriteAttributeString("width", "1");
                    writer.WriteAttributeString("color", "black");
                    writer.WriteEndElement();
                    writer.WriteEndElement();
            #endregion

            #region Column Headers
                    // The header has nine cells: Subject, Trial and one for each of the seven
                    // frequencies. Every data row and every divider row below also has nine cells,
                    // so the columns line up.
                    writer.WriteStartElement("header");
                            // subject
                            writer.WriteStartElement("cell");
                            writer.WriteStartElement("paddings");
                            writer.WriteAttributeString("bottom", "4");
                            writer.WriteEndElement();

                            writer.WriteStartElement("text");
                            writer.WriteAttributeString("align", "center");
                            writer.WriteString("Subject");
                            writer.WriteEndElement();
                            writer.WriteEndElement();
        
                            // Trial
                            writer.WriteStartElement("cell");
                            writer.WriteStartElement("paddings");
                            writer.WriteAttributeString("bottom", "4");
                            writer.WriteEndElement();

                            writer.WriteStartElement("text");
                            writer.WriteAttributeString("align", "center");
                            writer.WriteString("Trial");
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            // 125Hz
                            writer.WriteStartElement("cell");
                            writer.WriteStartElement("text");
                            writer.WriteAttributeString("align", "right");
                            writer.WriteString("125 Hz");
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            // 250Hz
                            writer.WriteStartElement("cell");
                            writer.WriteStartElement("text");
                            writer.WriteAttributeString("align", "right");
                            writer.WriteString("250 Hz");
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            // 500Hz
                            writer.WriteStartElement("cell");
                            writer.WriteStartElement("text");
                            writer.WriteAttributeString("align", "right");
                            writer.WriteString("500 Hz");
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            // 1000Hz
                            writer.WriteStartElement("cell");
                            writer.WriteStartElement("text");
                            writer.WriteAttributeString("align", "right");
                            writer.WriteString("1000 Hz");
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            // 2000Hz
                            writer.WriteStartElement("cell");
                            writer.WriteStartElement("text");
                            writer.WriteAttributeString("align", "right");
                            writer.WriteString("2000 Hz");
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            // 4000Hz
                            writer.WriteStartElement("cell");
                            writer.WriteStartElement("text");
                            writer.WriteAttributeString("align", "right");
                            writer.WriteString("4000 Hz");
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            // 8000Hz
                            writer.WriteStartElement("cell");
                            writer.WriteStartElement("text");
                            writer.WriteAttributeString("align", "right");
                            writer.WriteString("8000 Hz");
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                        // end header
                        writer.WriteEndElement();
            #endregion
                    // Table Data
                        for (int i = 0; i < reatTest.SubjectCount; i++)
                        {  
                                // All trials of one subject are written before moving on to the
                                // next subject, which matches the order of the flat TestData list.
                                for (int j = 0; j < reatTest.TrialCount; j++)
                                {
                                    // The flat index counts whole subjects first: with TrialCount
                                    // 3, subject index 1 and trial index 2 give 1 * 3 + 2 = 5.
                                    // TestData must therefore hold at least SubjectCount *
                                    // TrialCount entries.
                                    ReatTestResult result = reatTest.TestData[i * reatTest.TrialCount + j];

                                    // A divider row goes before the first trial of each subject
                                    // except the first, so it separates one subject's block from
                                    // the next. With 2 subjects of 3 trials there are 7 rows: 3
                                    // trials, a divider, 3 trials.
                                    if (j == 0 && i > 0)
                                    {
                                        writer.WriteStartElement("row");

                                        // Write column divider row
                                        for (int k = 0; k < 9; k++)
                                        {
                                            // Nine dashed cells, one per header column, so the
                                            // divider row spans the whole table.
                                            writer.WriteStartElement("cell");
                                            writer.WriteStartElement("text");
                                            writer.WriteAttributeString("style", "normal");
                                            writer.WriteString("----------------------");
                                            writer.WriteEndElement();
                                            writer.WriteEndElement();
                                        }
                                        writer.WriteEndElement();
                                    }

                                    writer.WriteStartElement("row");
                                    writer.WriteStartElement("cell");                                               
                                    writer.WriteStartElement("text");
                                    writer.WriteAttributeString("style", "normal");
                                    writer.WriteAttributeString("align", "center");
                                    // The subject number is written only on the subject's first
                                    // trial row. Later rows still get an empty text element, so
                                    // every row keeps nine cells. Numbers start at 1, so index 0
                                    // prints as 1.
                                    if (j == 0)
                                    {
                                        writer.WriteString((i + 1).ToString());
                                    }
                                    writer.WriteEndElement();
                                    writer.WriteEndElement();

                                    writer.WriteStartElement("cell");                                               
                                    writer.WriteStartElement("text");
                                    writer.WriteAttributeString("style", "normal");
                                    writer.WriteAttributeString("align", "center");                                    
                                    // The trial number restarts at 1 for each subject, since j
                                    // starts at 0 again for each i.
                                    writer.WriteString((j + 1).ToString());
                                    writer.WriteEndElement();
                                    writer.WriteEndElement();

                                    writer.WriteStartElement("cell");
                                    writer.WriteStartElement("paddings");
                                    writer.WriteAttributeString("right", "10");
                                    writer.WriteEndElement();
                                    writer.WriteStartElement("text");
                                    writer.WriteAttributeString("style", "normal");
                                    writer.WriteAttributeString("align", "right");
                                    // N2 gives two decimals with the current culture's separators;
                                    // for example 23.456 prints as 23.46 and 1234.5 as 1,234.50
                                    // with a comma grouping separator.
                                    writer.WriteString(result.Frequency125HZ.ToString("N2"));
                                    writer.WriteEndElement();
                                    writer.WriteEndElement();

                                    writer.WriteStartElement("cell");
                                    writer.WriteStartElement("paddings");
                                    writer.WriteAttributeString("right", "10");
                                    writer.WriteEndElement();
                                    writer.WriteStartElement("text");
                                    writer.WriteAttributeString("style", "normal");
                                    writer.WriteAttributeString("align", "right");
                                    writer.WriteString(result.Frequency250HZ.ToString("N2"));
                                    writer.WriteEndElement();
                                    writer.WriteEndElement();

                                    writer.WriteStartElement("cell");
                                    writer.WriteStartElement("paddings");
                                    writer.WriteAttributeString("right", "10");
                                    writer.WriteEndElement();
                                    writer.WriteStartElement("text");
                                    writer.WriteAttributeString("style", "normal");
                                    writer.WriteAttributeString("align", "right");
                                    writer.WriteString(result.Frequency500HZ.ToString("N2"));
                                    writer.WriteEndElement();
                                    writer.WriteEndElement();

                                    writer.WriteStartElement("cell");
                                    writer.WriteStartElement("paddings");
                                    writer.WriteAttributeString("right", "10");
                                    writer.WriteEndElement();
                                    writer.WriteStartElement("text");
                                    writer.WriteAttributeString("style", "normal");
                                    writer.WriteAttributeString("align", "right");
                                    writer.WriteString(result.Frequency1000HZ.ToString("N2"));
                                    writer.WriteEndElement();
                                    writer.WriteEndElement();

                                    writer.WriteStartElement("cell");
                                    writer.WriteStartElement("paddings");
                                    writer.WriteAttributeString("right", "10");
                                    writer.WriteEndElement();
                                    writer.WriteStartElement("text");
                                    writer.WriteAttributeString("style", "normal");
                                    writer.WriteAttributeString("align", "right");
                                    writer.WriteString(result.Frequency2000HZ.ToString("N2"));
                                    writer.WriteEndElement();
                                    writer.WriteEndElement();

                                    writer.WriteStartElement("cell");
                                    writer.WriteStartElement("paddings");
                                    writer.WriteAttributeString("right", "10");
                                    writer.WriteEndElement();
                                    writer.WriteStartElement("text");
                                    writer.WriteAttributeString("style", "normal");
                                    writer.WriteAttributeString("align", "right");
                                    writer.WriteString(result.Frequency4000HZ.ToString("N2"));
                                    writer.WriteEndElement();
                                    writer.WriteEndElement();

                                    writer.WriteStartElement("cell");
                                    writer.WriteStartElement("paddings");
                                    writer.WriteAttributeString("right", "10");
                                    writer.WriteEndElement();
                                    writer.WriteStartElement("text");
                                    writer.WriteAttributeString("style", "normal");
                                    writer.WriteAttributeString("align", "right");
                                    writer.WriteString(result.Frequency8000HZ.ToString("N2"));
                                    writer.WriteEndElement();
                                    writer.WriteEndElement();

                                    // Closes the data row; each pass of the inner loop opens and
                                    // closes exactly one such row.
                                    writer.WriteEndElement();

                                    
                                }
                        }
                    // After the loops, these calls close the inner table, its cell, its row and
                    // finally the outer table.
                    writer.WriteEndElement();
                writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();

        }

        /// <summary>
        /// Writes a titled table whose inner table has three rows of eight cells: a label and then
        /// the seven frequencies 125 to 8000 Hz, followed by the rating's standard deviation for
        /// each frequency and its mean attenuation for each frequency. Values are shown with two
        /// decimals.
        /// </summary>
        private static void DrawOctiveBand(BasicRating rating, XmlTextWriter writer)
        {
            writer.WriteStartElement("table");
            
            #region Header
            writer.WriteStartElement("row");

            writer.WriteStartElement("cell");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "10");
            writer.WriteEndElement();

            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "large");
            writer.WriteString("Octave Band Sound Attenuation");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            #endregion

            #region Column Definitions
            // The inner table sits in a cell of a second row of the outer table, under the title
            // row.
            writer.WriteStartElement("row");
            writer.WriteStartElement("cell");
            writer.WriteStartElement("table");
            
            // Begin grid borders here
            writer.WriteStartElement("borders");


            writer.WriteStartElement("top");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();//top

            writer.WriteStartElement("bottom");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();//bottom
            writer.WriteEndElement();//borders

            // This first row serves as the column heading; the two value rows below follow the
            // same cell order, so each value lines up under its frequency.
            writer.WriteStartElement("row");

            writer.WriteStartElement("cell");

            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "left");
            writer.WriteString("Frequency (HZ)");
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            // Only the seven frequency cells get a width of 30; the label cell has no width set.
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("125");
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("250");
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("500");
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("1000");
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("2000");
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("4000");
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString("8000");
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteEndElement();//row
            #endregion
            
            // The values are formatted with N2 using the current culture, so 3.1 prints as 3.10.
            writer.WriteStartElement("row");

            writer.WriteStartElement("cell");

            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "left");
            writer.WriteString("Standard Deviation (dB)");
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.StandardDeviation125Hz.ToString("N2"));
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.StandardDeviation250Hz.ToString("N2"));
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.StandardDeviation500Hz.ToString("N2"));
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.StandardDeviation1000Hz.ToString("N2"));
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.StandardDeviation2000Hz.ToString("N2"));
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.StandardDeviation4000Hz.ToString("N2"));
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.StandardDeviation8000Hz.ToString("N2"));
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteEndElement();//row

            // The same layout as the standard deviation row, with one cell for each frequency and
            // in the same order.
            writer.WriteStartElement("row");

            writer.WriteStartElement("cell");

            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "left");
            writer.WriteString("Mean Attenuation (dB)");
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.MeanAttenuation125Hz.ToString("N2"));
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.MeanAttenuation250Hz.ToString("N2"));
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.MeanAttenuation500Hz.ToString("N2"));  
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.MeanAttenuation1000Hz.ToString("N2"));
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.MeanAttenuation2000Hz.ToString("N2"));
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.MeanAttenuation4000Hz.ToString("N2"));
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "30");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            writer.WriteString(rating.MeanAttenuation8000Hz.ToString("N2"));
            writer.WriteEndElement();//text
            writer.WriteEndElement();//cell

            writer.WriteEndElement();//row

            // Closes the inner table, the cell and row that hold it, and then the outer table.
            writer.WriteEndElement();//table
            writer.WriteEndElement();//cell
            writer.WriteEndElement();//row

            writer.WriteEndElement();//table
        }

        /// <summary>
        /// Writes one data row of three right-aligned cells for DrawValuesTable, in the order
        /// betaGroup, betaHigh, betaLow, each followed by " dB". Callers must pass the arguments in
        /// the column order of the heading row.
        /// </summary>
        private static void DrawValuesTableRow(float betaGroup, float betaHigh, float betaLow, XmlTextWriter writer)
        {
            writer.WriteStartElement("row");

            writer.WriteStartElement("cell");

            // The first cell has a right padding of 45, while the other two use 20.
            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "5");
            writer.WriteAttributeString("right", "45");
            writer.WriteEndElement();//paddings

            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            // Each float is turned into text, parsed as a decimal and rounded to two places. For
            // example, 27.456f becomes "27.456" and then 27.46, shown as "27.46 dB". Math.Round on
            // a decimal rounds halves to even, so 27.445 gives 27.44. Unlike N2, no trailing zeros
            // are added: 27.5f shows as "27.5 dB". Text such as NaN, infinity or an exponent form
            // like 1E-05 cannot be parsed by decimal.Parse this way, so it throws a
            // FormatException.
            writer.WriteString(System.Math.Round(decimal.Parse(betaGroup.ToString()), 2).ToString() + " dB");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "5");
            writer.WriteAttributeString("right", "20");
            writer.WriteEndElement();//paddings

            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            // Same conversion as the first cell; this value lands under the 10th percentile
            // heading.
            writer.WriteString(System.Math.Round(decimal.Parse(betaHigh.ToString()), 2).ToString() + " dB");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("cell");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "5");
            writer.WriteAttributeString("right", "20");
            writer.WriteEndElement();//paddings

            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "small");
            writer.WriteAttributeString("align", "right");
            // Same conversion again; this value lands under the 90th percentile heading.
            writer.WriteString(System.Math.Round(decimal.Parse(betaLow.ToString()), 2).ToString() + " dB");
            writer.WriteEndElement();
            writer.WriteEndElement();

            // Closes the row, so the caller's inner table is open again for the next row.
            writer.WriteEndElement();
        }

    }
 
}
