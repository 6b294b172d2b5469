/*
 * Builds the rating report for an HpdCalcProject by writing report markup with an XmlTextWriter
 * into a string, then loading that string into a Report object. CreateReport writes fixed info,
 * PDF preferences and named text styles, opens the first page section through StartSection and
 * writes the device summary. It then hands the open section to each rating report the project has,
 * opening a fresh section before every later one. The Draw helpers share one writer and each must
 * close every element it opens, because the caller keeps writing at whatever depth they leave.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

using Siberix.Report;

using Norbetor.Dart.Hpd.ObjectModel;

namespace Norbetor.Dart.Hpd.Calculator
{
    public sealed class ReportEngine
    {
        /// <summary>
        /// All members are static; the private constructor keeps the class from being instantiated.
        /// </summary>
        private ReportEngine()
        {
        }

        #region Internals

        /// <summary>
        /// Page header title; StartSection fills {0} with the device name.
        /// </summary>
        static string ReportTitle = "Noise Reduction Rating Report -- {0}";

        /// <summary>
        /// Header date text; {0} gets today's date as a short date string in the current culture,
        /// so its form follows the machine's regional settings.
        /// </summary>
        static string ReportGenerated = "Generated on {0}";

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns a Report loaded from the generated markup. tempFolder must be a writable
        /// directory, because WriteReportSummary saves the device image into it. project.Device
        /// needs at least one rating and a DeviceType feature category, or drawing the summary
        /// throws.
        /// </summary>
        internal static Report CreateReport(HpdCalcProject project, string tempFolder)
        {
            Report report = new Report();

            // Build the report string.
            StringWriter stringWriter = new StringWriter();
            // The markup is built in memory; stringWriter collects every element written below
            // until it is parsed at the end of the method.
            XmlTextWriter writer = new XmlTextWriter(stringWriter);

            // The root report element stays open until the end of the method, so every section
            // below nests inside it.
            writer.WriteStartElement("report");

            // The info section
            writer.WriteStartElement("info");
            // Document metadata for the output; these values are fixed and do not depend on the
            // project.
            writer.WriteAttributeString("title", "Noise Reduction Rate Calculation Report");
            writer.WriteAttributeString("author", "NORBETOR");
            writer.WriteEndElement();

            //  The preferences section
            writer.WriteStartElement("preferences");

            // PDF output preferences: the options element turns on compression and encryption, and
            // the nested permissions element grants printing.
            writer.WriteStartElement("pdf");

            writer.WriteStartElement("options");
            writer.WriteAttributeString("compress", "true");
            writer.WriteAttributeString("encrypt", "true");
            writer.WriteEndElement();

            writer.WriteStartElement("encryptor");

            writer.WriteAttributeString("owner", "bar");

            writer.WriteStartElement("permissions");
            writer.WriteAttributeString("print", "true");
            writer.WriteEndElement();

            // This call and the next two close encryptor, pdf and preferences, in that order;
            // adding or moving an element above shifts which element each of them closes.
            writer.WriteEndElement();

            writer.WriteEndElement();

            writer.WriteEndElement();

            // The styles section
            writer.WriteStartElement("styles");

            // Write the cap style
            writer.WriteStartElement("style");
            // Each style is a named bundle of font, brush and pen. Text elements pick one through
            // their style attribute, so a renamed style must match every style attribute that uses
            // it.
            writer.WriteAttributeString("name", "cap");

            writer.WriteStartElement("font");
            // Six-point Arial Narrow, the smallest of the sizes written here.
            writer.WriteAttributeString("size", "6");
            writer.WriteAttributeString("name", "Arial Narrow");
            writer.WriteEndElement();

            writer.WriteStartElement("brush");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();

            writer.WriteStartElement("pen");
            writer.WriteAttributeString("color", "black");
            writer.WriteAttributeString("width", "1");
            writer.WriteEndElement();

            writer.WriteEndElement(); // end of style


            // Write the small style
            writer.WriteStartElement("style");
            // small: 8 point; in this file it is used for the feature bullets and their text.
            writer.WriteAttributeString("name", "small");

            writer.WriteStartElement("font");
            writer.WriteAttributeString("size", "8");
            writer.WriteAttributeString("name", "Arial");
            writer.WriteEndElement();

            writer.WriteStartElement("brush");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();

            writer.WriteStartElement("pen");
            writer.WriteAttributeString("color", "black");
            writer.WriteAttributeString("width", "1");
            writer.WriteEndElement();

            writer.WriteEndElement(); // End of style

            // Write the normal style
            writer.WriteStartElement("style");
            // normal: 8.5 point; used here for the header, footer, page numbers, summary values
            // and the image placeholder.
            writer.WriteAttributeString("name", "normal");

            writer.WriteStartElement("font");
            writer.WriteAttributeString("size", "8.5");
            writer.WriteAttributeString("name", "Arial");
            writer.WriteEndElement();

            writer.WriteStartElement("brush");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();

            writer.WriteStartElement("pen");
            writer.WriteAttributeString("color", "black");
            writer.WriteAttributeString("width", "1");
            writer.WriteEndElement();

            writer.WriteEndElement(); // End of style

            // Write the label style
            writer.WriteStartElement("style");
            // label: 9 point bold, for the right-aligned captions in summary rows.
            writer.WriteAttributeString("name", "label");

            writer.WriteStartElement("font");
            writer.WriteAttributeString("size", "9");
            writer.WriteAttributeString("name", "Arial");
            writer.WriteAttributeString("bold", "true");
            writer.WriteEndElement();

            writer.WriteStartElement("brush");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();

            writer.WriteStartElement("pen");
            writer.WriteAttributeString("color", "black");
            writer.WriteAttributeString("width", "1");
            writer.WriteEndElement();

            writer.WriteEndElement(); // End of style

            // Write the large style
            writer.WriteStartElement("style");
            // large: 11 point bold, used for the Device Summary, Device Manufacturer and Device
            // Features headings.
            writer.WriteAttributeString("name", "large");

            writer.WriteStartElement("font");
            writer.WriteAttributeString("size", "11");
            writer.WriteAttributeString("name", "Arial");
            writer.WriteAttributeString("bold", "true");
            writer.WriteEndElement();

            writer.WriteStartElement("brush");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();

            writer.WriteStartElement("pen");
            writer.WriteAttributeString("color", "black");
            writer.WriteAttributeString("width", "1");
            writer.WriteEndElement();

            writer.WriteEndElement(); // End of style

            // Write the larger style
            writer.WriteStartElement("style");
            // larger: 24 point and not bold.
            writer.WriteAttributeString("name", "larger");

            writer.WriteStartElement("font");
            writer.WriteAttributeString("size", "24");
            writer.WriteAttributeString("name", "Arial");
            writer.WriteEndElement();

            writer.WriteStartElement("brush");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();

            writer.WriteStartElement("pen");
            writer.WriteAttributeString("color", "black");
            writer.WriteAttributeString("width", "1");
            writer.WriteEndElement();

            writer.WriteEndElement(); // End of style
            

            // Write the epa style
            writer.WriteStartElement("style");
            // epa: 40 point bold Arial Narrow, the largest style written here.
            writer.WriteAttributeString("name", "epa");

            writer.WriteStartElement("font");
            writer.WriteAttributeString("size", "40");
            writer.WriteAttributeString("name", "Arial Narrow");
            writer.WriteAttributeString("bold", "true");
            writer.WriteEndElement();

            writer.WriteStartElement("brush");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();

            writer.WriteStartElement("pen");
            writer.WriteAttributeString("color", "black");
            writer.WriteAttributeString("width", "1");
            writer.WriteEndElement();

            writer.WriteEndElement(); // End of style

            // Write the reg style
            writer.WriteStartElement("style");
            // reg: 11 point bold like large, but in Arial Narrow.
            writer.WriteAttributeString("name", "reg");

            writer.WriteStartElement("font");
            writer.WriteAttributeString("size", "11");
            writer.WriteAttributeString("name", "Arial Narrow");
            writer.WriteAttributeString("bold", "true");
            writer.WriteEndElement();

            writer.WriteStartElement("brush");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();

            writer.WriteStartElement("pen");
            writer.WriteAttributeString("color", "black");
            writer.WriteAttributeString("width", "1");
            writer.WriteEndElement();
            
            // Closes the reg style; the next call closes the styles element.
            writer.WriteEndElement();

            // With styles closed, the sections element below becomes a sibling of info,
            // preferences and styles under report.
            writer.WriteEndElement();

            // The sections
            writer.WriteStartElement("sections");

            // Opens the first section and leaves it open. The summary and whichever rating report
            // comes first are written inside it, and the WriteEndElement after that rating report
            // closes it.
            StartSection(writer, project);


            // True while no rating report has written and closed the first section; once one has,
            // each later report must open its own section with StartSection.
            bool firstSection = true;
            // The device summary is written only once, at the top of the first section and ahead
            // of any rating report.
            WriteReportSummary(writer, project, tempFolder);

            if (project.HasBasicRating())
            {
                // The following WriteEndElement closes the section StartSection opened, so this
                // call must leave the writer at the same depth it found it.
                BasicRatingReport.WriteRatingReport(project, writer, tempFolder);
                writer.WriteEndElement();
                firstSection = false;
            }

            if (project.HasNoiseCancelRating()) {
                // Example: with basic and impulse ratings but no noise-cancel rating, the basic
                // report fills the first section, this branch is skipped, and the impulse branch
                // opens a second section before writing. With only a noise-cancel rating,
                // firstSection is still true here, so that report shares the first section with
                // the summary.
                if (!firstSection) {
                     StartSection(writer, project);
                }


                NoiseCancelRatingReport.WriteRatingReport(project, writer, tempFolder);
                writer.WriteEndElement();
                firstSection = false;
            }

            if (project.HasImpulseRating()) {
                if (!firstSection) {
                    StartSection(writer, project);
                }


                ImpulseRatingReport.WriteRatingReport(project, writer, tempFolder);
                writer.WriteEndElement();
                firstSection = false;
            }



            // These two calls close sections and then the root report element.
            writer.WriteEndElement();
            writer.WriteEndElement();

            // Close flushes buffered output into stringWriter, so it has to come before ToString
            // is read on the next line.
            writer.Close();

            // The finished markup is parsed back through an XmlTextReader and passed to
            // Report.Load; this is the only way the Report gets its content in this method.
            XmlTextReader reader = new XmlTextReader(new StringReader(stringWriter.ToString()));
            
            report.Load(reader);


            return report;
        }

        #endregion

        #region Report Writers

        /// <summary>
        /// Writes the top summary table. A 165-wide left cell holds the device image or a
        /// placeholder. A 396-wide right cell holds a two-column inner table for summary and
        /// manufacturer, followed by the feature list. The 396 splits into two cells of 198, so 165
        /// + 198 + 198 = 561 across the row.
        /// </summary>
        private static void WriteReportSummary(XmlTextWriter writer, HpdCalcProject project, string tempFolder)
        {
            // The path is built even when there is no image, because DrawDeviceImage always
            // receives it but only uses it when DeviceImage is set.
            string imagePath = Path.Combine(tempFolder, "deviceImage.dat");
            if (project.Device.DeviceImage != null) {
                // Saved in the image's own raw format, because the markup carries only this path
                // in the image element's source attribute, not the image bytes.
                project.Device.DeviceImage.Save(imagePath, project.Device.DeviceImage.RawFormat);
            }


            writer.WriteStartElement("table");
            writer.WriteAttributeString("width", "100%");

            writer.WriteStartElement("row");

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "165");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "10");
            writer.WriteAttributeString("left", "30");
            writer.WriteEndElement();

            // Writes either the image element or a bordered "Device Image Not Available" box into
            // the left cell.
            DrawDeviceImage(project, writer, imagePath);


            writer.WriteEndElement();

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "396");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("left", "5");
            writer.WriteEndElement();

            // Inner table
            writer.WriteStartElement("table");
            writer.WriteAttributeString("width", "100%");

            // This bottom border draws the rule between the summary/manufacturer block and the
            // feature list written below it.
            writer.WriteStartElement("borders");
            writer.WriteStartElement("bottom");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteEndElement();


            // The row
            writer.WriteStartElement("row");


            // Cell 1 (left)
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "198");

            writer.WriteStartElement("paddings");
            writer.WriteEndElement();

            // Only the first rating's lab, test number and date are shown; if Ratings is empty,
            // the index fails.
            DrawDeviceSummary(project, project.Device.Ratings[0], writer);

            writer.WriteEndElement(); // End of first cell

            // Cell 2 (right)
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "198");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("left", "5");
            writer.WriteEndElement();

            DrawManufacturer(project, writer);

            writer.WriteEndElement();


            // End of row
            writer.WriteEndElement();


            // End of inner table
            writer.WriteEndElement();

            // Features are written after the inner table closes, so they span the full 396 width
            // beneath both columns instead of sitting in either one.
            DrawDeviceFeatures(project, writer);

            writer.WriteEndElement(); // End of second cell

            writer.WriteEndElement(); // End of row

            writer.WriteEndElement(); // End of table
        }

        /// <summary>
        /// Opens a section with page numbering, header, footer and page spacings, then returns
        /// without closing it. Whatever the caller writes next lands after page_spacings inside
        /// this section, and the caller must close it.
        /// </summary>
        private static void StartSection(XmlTextWriter writer, HpdCalcProject project) {
            // The executing assembly's version is read on every call and shown in the footer.
            Version version = Assembly.GetExecutingAssembly().GetName().Version;

            writer.WriteStartElement("section");
            writer.WriteAttributeString("page_size", "letter");

            // Page Numbering
            writer.WriteStartElement("page_numbering");
            writer.WriteAttributeString("visible", "true");
            writer.WriteAttributeString("template", "Page {0} of {2}");
            writer.WriteAttributeString("continue", "true");
            writer.WriteAttributeString("skip_first", "false");
            writer.WriteAttributeString("offset_x", "-25");
            writer.WriteAttributeString("offset_y", "5");
            writer.WriteAttributeString("style", "normal");
            writer.WriteEndElement();


            // Write the header
            writer.WriteStartElement("header");
            writer.WriteAttributeString("height", "10");

            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("left", "30");
            writer.WriteAttributeString("top", "0");
            writer.WriteAttributeString("height", "10");
            // string.Format turns a null device name into an empty string, which leaves "Noise
            // Reduction Rating Report -- " with nothing after it.
            writer.WriteString(string.Format(ReportTitle, project.Device.Name));
            writer.WriteEndElement();

            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("align", "right");
            writer.WriteAttributeString("top", "0");
            writer.WriteAttributeString("left", "-30");
            writer.WriteAttributeString("height", "10");
            writer.WriteString(string.Format(ReportGenerated, DateTime.Now.ToShortDateString()));
            writer.WriteEndElement();

            writer.WriteEndElement();

            // Write the footer
            writer.WriteStartElement("footer");
            writer.WriteAttributeString("height", "10");

            writer.WriteStartElement("text");
            writer.WriteAttributeString("style", "normal");
            writer.WriteAttributeString("left", "30");
            writer.WriteAttributeString("top", "0");
            writer.WriteAttributeString("height", "10");
            writer.WriteString(string.Format("NORBETOR HPD Rating Calculator {0}.{1}.{2}, Build {3}", version.Major, version.Minor, version.Revision, version.Build));
            writer.WriteEndElement();

            writer.WriteEndElement();

            // Write the page margins
            writer.WriteStartElement("page_spacings");
            writer.WriteAttributeString("left", "10");
            writer.WriteAttributeString("top", "35");
            writer.WriteAttributeString("right", "10");
            writer.WriteAttributeString("bottom", "15");
            writer.WriteEndElement();
        }

        /// <summary>
        /// Repeats the DeviceImage null test that WriteReportSummary used before saving, so the
        /// source attribute only names a file that was just written.
        /// </summary>
        private static void DrawDeviceImage(HpdCalcProject project, XmlTextWriter writer, string imagePath)
        {
            if (project.Device.DeviceImage != null) {
                writer.WriteStartElement("image");
                writer.WriteAttributeString("source", imagePath);
                // Width 130 with keep_ratio; the placeholder box below is also 130 wide, so the
                // left cell has the same width either way.
                writer.WriteAttributeString("width", "130");
                writer.WriteAttributeString("keep_ratio", "true");

                writer.WriteStartElement("compressor");
                writer.WriteAttributeString("type", "flate");
                writer.WriteEndElement();

                writer.WriteEndElement();
            } else {
                // The placeholder is a one-cell table with all four borders, holding centered text
                // in a 130 by 130 box, pushed down by a top padding of 60.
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

                writer.WriteStartElement("left");
                writer.WriteAttributeString("width", "1");
                writer.WriteAttributeString("color", "black");
                writer.WriteEndElement();

                writer.WriteStartElement("right");
                writer.WriteAttributeString("width", "1");
                writer.WriteAttributeString("color", "black");
                writer.WriteEndElement();

                writer.WriteEndElement(); // End of borders


                writer.WriteStartElement("row");

                writer.WriteStartElement("cell");

                writer.WriteStartElement("text");
                writer.WriteAttributeString("height", "130");
                writer.WriteAttributeString("width", "130");
                writer.WriteAttributeString("align", "center");
                writer.WriteAttributeString("style", "normal");

                writer.WriteStartElement("paddings");
                writer.WriteAttributeString("top", "60");
                writer.WriteEndElement(); // End of paddings

                writer.WriteString("Device Image Not Available");

                writer.WriteEndElement(); // End of text

                writer.WriteEndElement(); // End of cell

                writer.WriteEndElement(); // End of row

                writer.WriteEndElement(); // End of table
            }
        }

        /// <summary>
        /// Writes the Device Summary heading, then a table with a top rule holding label/value rows
        /// taken from the device and the given rating.
        /// </summary>
        private static void DrawDeviceSummary(HpdCalcProject project, Rating rating, XmlTextWriter writer)
        {
            writer.WriteStartElement("table");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "10");
            writer.WriteEndElement();

            writer.WriteStartElement("row");

            writer.WriteStartElement("cell");

            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "left");
            writer.WriteAttributeString("style", "large");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("bottom", "2");
            writer.WriteAttributeString("top", "0");
            writer.WriteEndElement();

            writer.WriteString("Device Summary");

            writer.WriteEndElement(); // End of text

            writer.WriteEndElement(); // End of cell

            writer.WriteEndElement(); // End of row

            writer.WriteStartElement("row");

            writer.WriteStartElement("cell");

            writer.WriteStartElement("table");

            writer.WriteStartElement("borders");
            writer.WriteStartElement("top");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteEndElement();


            // Only the inner keys under "DeviceType" are used here, and each becomes its own Type
            // row, so several keys give several rows. The Dictionary indexer throws
            // KeyNotFoundException if that category is absent.
            Dictionary<string, Dictionary<string, Feature>> map = Feature.CreateMap(project.Device.Features);
            foreach (string typeValue in map["DeviceType"].Keys) {
                DrawSummaryRow("Type", typeValue, writer);
            }
            DrawSummaryRow("Name", project.Device.Name, writer);
            DrawSummaryRow("Model", project.Device.Model, writer);
            DrawSummaryRow("Test Lab", rating.Lab.Name, writer);
            DrawSummaryRow("Test Number", rating.TestNumber, writer);
            // Formatted with the current culture's short date pattern.
            DrawSummaryRow("Test Date", rating.TestDate.ToShortDateString(), writer);

            writer.WriteEndElement(); // Inner Table

            writer.WriteEndElement();

            writer.WriteEndElement(); // End row

            writer.WriteEndElement(); // End table
        }

        /// <summary>
        /// One summary row: a 60-wide, right-aligned bold label cell followed by a value cell with
        /// no set width.
        /// </summary>
        private static void DrawSummaryRow(string label, string value, XmlTextWriter writer)
        {
            writer.WriteStartElement("row");

            DrawReportLabel(label, writer);
            DrawReportValue(value, writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Keeps the two-cell shape of a summary row, but the first cell is only 1 wide and holds a
        /// single space, so manufacturer lines sit almost flush left.
        /// </summary>
        private static void DrawManufacturerRow(string value, XmlTextWriter writer)
        {
            writer.WriteStartElement("row");

            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "1");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "1");
            writer.WriteAttributeString("bottom", "1");
            writer.WriteEndElement();

            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "right");
            writer.WriteAttributeString("style", "label");
            writer.WriteString(" ");
            writer.WriteEndElement();

            writer.WriteEndElement(); // End of blank cell

            DrawReportValue(value, writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the Device Manufacturer heading and the address block. Name, Address1, the city
        /// line and Country are written every time. Address2, PhoneNumber and Website are written
        /// only when non-null and not blank after trimming.
        /// </summary>
        private static void DrawManufacturer(HpdCalcProject project, XmlTextWriter writer)
        {
            writer.WriteStartElement("table");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "10");
            writer.WriteEndElement();

            writer.WriteStartElement("row");

            writer.WriteStartElement("cell");

            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "left");
            writer.WriteAttributeString("style", "large");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("bottom", "2");
            writer.WriteAttributeString("top", "0");
            writer.WriteEndElement();

            writer.WriteString("Device Manufacturer");

            writer.WriteEndElement(); // End of text

            writer.WriteEndElement(); // End of cell

            writer.WriteEndElement(); // End of row

            writer.WriteStartElement("row");

            writer.WriteStartElement("cell");

            writer.WriteStartElement("table");

            writer.WriteStartElement("borders");
            writer.WriteStartElement("top");
            writer.WriteAttributeString("width", "1");
            writer.WriteAttributeString("color", "black");
            writer.WriteEndElement();
            writer.WriteEndElement();


            DrawManufacturerRow(project.Device.Manufacturer.Name, writer);
            DrawManufacturerRow(project.Device.Manufacturer.Address1, writer);
            if ((project.Device.Manufacturer.Address2 != null) && (project.Device.Manufacturer.Address2.Trim().Length > 0)) {
                DrawManufacturerRow(project.Device.Manufacturer.Address2, writer);
            }
            // Example: City "Akron", StateProvince "OH" and ZipPostal "44308" give
            // "Akron, OH 44308".
            string line3 = string.Format("{0}, {1}", 
                project.Device.Manufacturer.City, 
                project.Device.Manufacturer.StateProvince);
            // Only a null ZipPostal is skipped; an empty one still appends a space. With a null
            // zip, the example above becomes "Akron, OH".
            if (project.Device.Manufacturer.ZipPostal != null) {
                line3 += " " + project.Device.Manufacturer.ZipPostal;
            }
            DrawManufacturerRow(line3, writer);
            DrawManufacturerRow(project.Device.Manufacturer.Country, writer);
            if ((project.Device.Manufacturer.PhoneNumber != null) && (project.Device.Manufacturer.PhoneNumber.Trim().Length > 0)) {
                DrawManufacturerRow(project.Device.Manufacturer.PhoneNumber, writer);
            }
            if ((project.Device.Manufacturer.Website != null) && (project.Device.Manufacturer.Website.Trim().Length > 0)) {
                DrawManufacturerRow(project.Device.Manufacturer.Website, writer);
            }

            writer.WriteEndElement(); // End of inner table

            writer.WriteEndElement();

            writer.WriteEndElement(); // End row


            writer.WriteEndElement(); // End of table
        }

        /// <summary>
        /// Label cell for DrawSummaryRow: fixed width 60, one unit of top and bottom padding, and
        /// text right-aligned in the label style so captions line up against their values.
        /// </summary>
        private static void DrawReportLabel(string label, XmlTextWriter writer)
        {
            writer.WriteStartElement("cell");
            writer.WriteAttributeString("width", "60");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "1");
            writer.WriteAttributeString("bottom", "1");
            writer.WriteEndElement();

            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "right");
            writer.WriteAttributeString("style", "label");
            writer.WriteString(label);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Value cell shared by summary and manufacturer rows. It sets no width and uses the normal
        /// style with a left padding of 4.
        /// </summary>
        private static void DrawReportValue(string value, XmlTextWriter writer)
        {
            writer.WriteStartElement("cell");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("left", "4");
            writer.WriteAttributeString("top", "1");
            writer.WriteAttributeString("bottom", "1");
            writer.WriteEndElement();

            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "left");
            writer.WriteAttributeString("style", "normal");
            writer.WriteString(value);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Wraps one feature name in a cell holding a single-item bulleted list in the small style,
        /// so each feature shows as one bullet.
        /// </summary>
        private static void DrawReportFeature(string feature, XmlTextWriter writer)
        {
            writer.WriteStartElement("cell");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("left", "4");
            writer.WriteEndElement();

            writer.WriteStartElement("list");
            writer.WriteStartElement("bullets");
            writer.WriteAttributeString("style", "small");
            writer.WriteEndElement();

            writer.WriteStartElement("item");
            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "left");
            writer.WriteAttributeString("style", "small");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("left", "10");
            writer.WriteEndElement();

            writer.WriteString(feature);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the Device Features heading and a two-column grid of bullets for every feature
        /// outside the DeviceType category, in the order the map's keys enumerate.
        /// </summary>
        private static void DrawDeviceFeatures(HpdCalcProject project, XmlTextWriter writer)
        {
            Dictionary<string, Dictionary<string, Feature>> features = Feature.CreateMap(project.Device.Features);

            writer.WriteStartElement("table");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("top", "10");
            writer.WriteAttributeString("bottom", "4");
            writer.WriteEndElement();

            writer.WriteStartElement("row");

            writer.WriteStartElement("cell");

            writer.WriteStartElement("text");
            writer.WriteAttributeString("align", "left");
            writer.WriteAttributeString("style", "large");

            writer.WriteStartElement("paddings");
            writer.WriteAttributeString("bottom", "2");
            writer.WriteAttributeString("top", "0");
            writer.WriteEndElement();

            writer.WriteString("Device Features");

            writer.WriteEndElement(); // End of text

            writer.WriteEndElement(); // End of cell

            writer.WriteEndElement(); // End of row

            writer.WriteStartElement("row");

            writer.WriteStartElement("cell");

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

            
            // rowCount counts features written: an even count opens a row and an odd count closes
            // it, so features pair two per row. Three features give row(first, second) and
            // row(third), and the check after the loop closes that half-filled row. Zero features
            // leave a bordered table with no rows.
            int rowCount = 0;
            foreach (string category in features.Keys) {
                // DeviceType entries are skipped here because DrawDeviceSummary already shows them
                // as Type rows.
                if (category != "DeviceType") {
                    foreach (string featureKey in features[category].Keys) {
                        if (rowCount % 2 == 0) {
                            writer.WriteStartElement("row");
                        }
                        DrawReportFeature(GetFeatureName(featureKey), writer);
                        if (rowCount % 2 == 1) {
                            writer.WriteEndElement();
                        }
                        rowCount++;
                    }
                }
            }

            if (rowCount % 2 == 1) {
                writer.WriteEndElement();
            }
            writer.WriteEndElement(); // End of inner table

            writer.WriteEndElement();

            writer.WriteEndElement(); // End row


            writer.WriteEndElement(); // End of table
        }

        /// <summary>
        /// Turns a feature key into display text. Listed keys map to fixed wording; any other key
        /// gets a space before each character, after the first, that equals its own upper-case
        /// form.
        /// </summary>
        private static string GetFeatureName(string name)
        {
            switch (name) {
                case "CEP":
                    // CEP is returned unchanged because the default branch would space every
                    // capital and give "C E P".
                    return name;
                case "Electronic2Way":
                    return "Electronic 2-way";
                case "InsertCompatible":
                    return "Insert communication earplug compatible";
                case "ListenOnly":
                    return "Listen-only";
                case "UserMolded":
                    return "User-Molded";
                case "PreMolded":
                    return "Pre-Molded";
                case "CustomMolded":
                    return "Custom-Molded";
                case "Nonconductive":
                    return "Non-conductive";
                case "OverHead":
                    return "Over Head (OH)";
                case "BehindHead":
                    return "Behind Head (BH)";
                case "UnderChin":
                    return "Under Chin (CH)";
                case "ReusableWashable":
                    return "Reusable/Washable";
                case "HygieneKit":
                    return "Hygiene Kit / Replaceable cushions";
                case "IntrinsicallySafe":
                        return "Intrinsically safe for explosive atmospheres";
                default:
                    // Example: for "FoamTip", each character after the first is compared with the
                    // same position in "FOAMTIP"; only 'T' matches, giving "Foam Tip". Digits and
                    // punctuation also equal their upper-case form, so "Class2" becomes "Class 2",
                    // and runs of capitals split letter by letter. An empty name returns an empty
                    // string.
                    System.Text.StringBuilder result = new System.Text.StringBuilder();
                    string upperName = name.ToUpper();
                    int index = 0;
                    while (index < name.Length) {
                        string ch = name.Substring(index, 1);
                        if (index > 0 && ch == upperName.Substring(index, 1)) {
                            result.Append(" ");
                        }
                        result.Append(ch);
                        index++;
                    }
                    return result.ToString();
            }
        }

        #endregion
    }
}
