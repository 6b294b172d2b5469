// Stand-in for the Siberix Report Writer (a commercial library that no package registry serves).
// It offers only the two members HPDCalc calls, Report.Load and Report.Publish, and lays out the
// report XML that HPDCalc writes as plain PDF pages through PDFsharp. It does not copy the look of
// the product.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Siberix.Report
{
    public class Report
    {
        private XmlDocument mDocument;

        public void Load(XmlReader reader)
        {
            mDocument = new XmlDocument();
            mDocument.Load(reader);
        }

        /// <summary>
        /// Writes the loaded report to a PDF file: each section on new letter-size pages.
        /// </summary>
        public void Publish(string path)
        {
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new FontResolver();
            }
            XmlElement root = mDocument.DocumentElement;
            PdfDocument document = new PdfDocument();
            XmlElement info = root["info"];
            if (info != null)
            {
                document.Info.Title = info.GetAttribute("title");
                document.Info.Author = info.GetAttribute("author");
            }
            SetPreferences(document, root["preferences"]);

            PageWriter writer = new PageWriter(document, root["styles"]);
            if (root["sections"] != null)
            {
                foreach (XmlElement section in PageWriter.Children(root["sections"], "section"))
                {
                    writer.WriteSection(section);
                }
            }
            writer.Finish();
            document.Save(path);
        }

        /// <summary>
        /// preferences/pdf: compression, and encryption with the owner and user passwords and the
        /// permissions given (print, modify, copy, annotations; any other is left off).
        /// </summary>
        private static void SetPreferences(PdfDocument document, XmlElement preferences)
        {
            XmlElement pdf = preferences == null ? null : preferences["pdf"];
            XmlElement options = pdf == null ? null : pdf["options"];
            if (options == null)
            {
                return;
            }
            document.Options.CompressContentStreams = options.GetAttribute("compress") == "true";
            document.Options.NoCompression = options.GetAttribute("compress") != "true";
            XmlElement encryptor = pdf["encryptor"];
            if (options.GetAttribute("encrypt") == "true" && encryptor != null)
            {
                XmlElement permissions = encryptor["permissions"];
                Func<string, bool> permit = name => permissions != null && permissions.GetAttribute(name) == "true";
                document.SecuritySettings.OwnerPassword = encryptor.GetAttribute("owner");
                document.SecuritySettings.UserPassword = encryptor.GetAttribute("user");
                document.SecuritySettings.PermitPrint = permit("print");
                document.SecuritySettings.PermitFullQualityPrint = permit("print");
                document.SecuritySettings.PermitModifyDocument = permit("modify");
                document.SecuritySettings.PermitExtractContent = permit("copy");
                document.SecuritySettings.PermitAnnotations = permit("annotations");
                document.SecuritySettings.PermitFormsFill = permit("annotations");
                document.SecuritySettings.PermitAssembleDocument = permit("modify");
            }
        }
    }

    /// <summary>
    /// Maps every font family to DejaVu Sans, and a narrow family to DejaVu Sans Condensed, from
    /// Debian's fonts-dejavu-core.
    /// </summary>
    internal class FontResolver : IFontResolver
    {
        private const string FontFolder = "/usr/share/fonts/truetype/dejavu/";

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string face = familyName.IndexOf("Narrow", StringComparison.OrdinalIgnoreCase) >= 0 ? "DejaVuSansCondensed" : "DejaVuSans";
            return new FontResolverInfo(isBold ? face + "-Bold" : face);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(FontFolder + faceName + ".ttf");
        }
    }

    /// <summary>
    /// Lays out the blocks of each section (table, grid, text, image, list) from the top of the
    /// page down, starting a new page where a block or a table row does not fit.
    /// </summary>
    internal class PageWriter
    {
        private class Style
        {
            public XFont Font;
            public XBrush Brush;
        }

        private struct Box
        {
            public float Left, Top, Right, Bottom;
        }

        private readonly PdfDocument mDocument;
        private readonly Dictionary<string, Style> mStyles = new Dictionary<string, Style>();
        private readonly Dictionary<string, XImage> mImages = new Dictionary<string, XImage>();
        private readonly List<KeyValuePair<PdfPage, XmlElement>> mPages = new List<KeyValuePair<PdfPage, XmlElement>>();
        private XmlElement mSection;
        private Box mMargins;
        private XGraphics mGraphics;
        private float mBottom, mY;

        public PageWriter(PdfDocument document, XmlElement styles)
        {
            mDocument = document;
            if (styles != null)
            {
                foreach (XmlElement style in Children(styles, "style"))
                {
                    XmlElement font = style["font"];
                    XmlElement brush = style["brush"];
                    mStyles[style.GetAttribute("name")] = new Style
                    {
                        Font = new XFont(font == null ? "Arial" : font.GetAttribute("name"),
                            font == null ? 9 : Number(font.GetAttribute("size"), 9),
                            font != null && font.GetAttribute("bold") == "true" ? XFontStyleEx.Bold : XFontStyleEx.Regular),
                        Brush = new XSolidBrush(ToColor(brush == null ? "" : brush.GetAttribute("color")))
                    };
                }
            }
            if (!mStyles.ContainsKey(""))
            {
                mStyles[""] = mStyles.ContainsKey("normal") ? mStyles["normal"] : new Style { Font = new XFont("Arial", 9, XFontStyleEx.Regular), Brush = XBrushes.Black };
            }
        }

        public static List<XmlElement> Children(XmlElement parent, params string[] names)
        {
            List<XmlElement> children = new List<XmlElement>();
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node is XmlElement && Array.IndexOf(names, node.Name) >= 0)
                {
                    children.Add((XmlElement)node);
                }
            }
            return children;
        }

        private static List<XmlElement> Blocks(XmlElement parent)
        {
            return Children(parent, "table", "grid", "text", "image", "list");
        }

        private static float Number(string text, float otherwise)
        {
            float value;
            return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : otherwise;
        }

        /// <summary>
        /// A size in points, or in percent of the room there is; empty gives the default.
        /// </summary>
        private static float Size(string text, float room, float otherwise)
        {
            if (text.EndsWith("%"))
            {
                return room * Number(text.TrimEnd('%'), 100) / 100;
            }
            return Number(text, otherwise);
        }

        private static XColor ToColor(string name)
        {
            Color color = name.Length == 0 ? Color.Black : ColorTranslator.FromHtml(name);
            return XColor.FromArgb(color.A, color.R, color.G, color.B);
        }

        private static Box Margins(XmlElement section)
        {
            return Paddings(section, "page_spacings");
        }

        private static Box Paddings(XmlElement element, string name = "paddings")
        {
            XmlElement paddings = element[name];
            Box box = new Box();
            if (paddings != null)
            {
                box.Left = Number(paddings.GetAttribute("left"), 0);
                box.Top = Number(paddings.GetAttribute("top"), 0);
                box.Right = Number(paddings.GetAttribute("right"), 0);
                box.Bottom = Number(paddings.GetAttribute("bottom"), 0);
            }
            return box;
        }

        private Style StyleOf(XmlElement element, Style otherwise)
        {
            string name = element.GetAttribute("style");
            return mStyles.ContainsKey(name) && name.Length > 0 ? mStyles[name] : otherwise;
        }

        private static float Height(XmlElement element)
        {
            return element == null ? 0 : Number(element.GetAttribute("height"), 0);
        }

        public void WriteSection(XmlElement section)
        {
            mSection = section;
            mMargins = Margins(section);
            NewPage();
            float width = (float)mGraphics.PageSize.Width - mMargins.Left - mMargins.Right;
            foreach (XmlElement block in Blocks(section))
            {
                Flow(block, mMargins.Left, width);
            }
        }

        private void NewPage()
        {
            if (mGraphics != null)
            {
                mGraphics.Dispose();
            }
            PdfPage page = mDocument.AddPage();
            page.Size = PdfSharp.PageSize.Letter;
            mPages.Add(new KeyValuePair<PdfPage, XmlElement>(page, mSection));
            mGraphics = XGraphics.FromPdfPage(page);
            mY = mMargins.Top;
            mBottom = (float)page.Height.Point - mMargins.Bottom - Height(mSection["footer"]) - 5;
        }

        /// <summary>
        /// Places a block at the current height. A table that does not fit is placed row by row;
        /// a row of one cell that does not fit is placed block by block.
        /// </summary>
        private void Flow(XmlElement block, float x, float width)
        {
            float height = Layout(block, x, mY, width, false);
            if (mY + height > mBottom && block.Name == "table" && block.GetAttribute("keep_solid") != "true")
            {
                float tableWidth = Size(block.GetAttribute("width"), width, width);
                Box pad = Paddings(block);
                mY += pad.Top;
                foreach (XmlElement row in Children(block, "header", "row"))
                {
                    float rowX = x + pad.Left, rowWidth = tableWidth - pad.Left - pad.Right;
                    float rowHeight = Row(block, row, rowX, mY, rowWidth, false);
                    List<XmlElement> cells = Children(row, "cell");
                    if (mY + rowHeight > mBottom && cells.Count == 1)
                    {
                        Box cellPad = Paddings(cells[0]);
                        mY += cellPad.Top;
                        foreach (XmlElement child in Blocks(cells[0]))
                        {
                            Flow(child, rowX + cellPad.Left, rowWidth - cellPad.Left - cellPad.Right);
                        }
                        mY += cellPad.Bottom;
                        continue;
                    }
                    if (mY + rowHeight > mBottom && mY > mMargins.Top)
                    {
                        NewPage();
                    }
                    Row(block, row, rowX, mY, rowWidth, true);
                    mY += rowHeight;
                }
                mY += pad.Bottom;
                return;
            }
            if (mY + height > mBottom && mY > mMargins.Top)
            {
                NewPage();
            }
            Layout(block, x, mY, width, true);
            mY += height;
        }

        /// <summary>
        /// Measures a block at (x, y) in the width given and, when draw is set, draws it. Returns
        /// its height.
        /// </summary>
        private float Layout(XmlElement block, float x, float y, float width, bool draw)
        {
            switch (block.Name)
            {
                case "table":
                case "grid":
                    return Table(block, x, y, width, draw);
                case "text":
                    return Text(block, x, y, width, draw);
                case "image":
                    return Image(block, x, y, width, draw);
                case "list":
                    return List(block, x, y, width, draw);
            }
            return 0;
        }

        /// <summary>
        /// A table's header and rows, one under the other, in the order written.
        /// </summary>
        private float Table(XmlElement table, float x, float y, float width, bool draw)
        {
            float tableWidth = Size(table.GetAttribute("width"), width, width);
            Box pad = Paddings(table);
            float bottom = y + pad.Top;
            foreach (XmlElement row in Children(table, "header", "row"))
            {
                bottom += Row(table, row, x + pad.Left, bottom, tableWidth - pad.Left - pad.Right, draw);
            }
            bottom += pad.Bottom;
            if (draw)
            {
                Borders(table, x, y, tableWidth, bottom - y);
            }
            return bottom - y;
        }

        /// <summary>
        /// A row's cells side by side: a cell as wide as its width (or its grid column's), the
        /// others sharing what is left.
        /// </summary>
        private float Row(XmlElement table, XmlElement row, float x, float y, float width, bool draw)
        {
            List<XmlElement> cells = Children(row, "cell");
            List<XmlElement> columns = Children(table, "column");
            float[] widths = new float[cells.Count];
            float fixedWidth = 0;
            int free = 0;
            for (int i = 0; i < cells.Count; i++)
            {
                string spec = cells[i].GetAttribute("width");
                if (spec.Length == 0 && i < columns.Count)
                {
                    spec = columns[i].GetAttribute("width");
                }
                widths[i] = Size(spec, width, -1);
                if (widths[i] < 0)
                {
                    free++;
                }
                else
                {
                    fixedWidth += widths[i];
                }
            }
            for (int i = 0; i < cells.Count; i++)
            {
                if (widths[i] < 0)
                {
                    widths[i] = Math.Max(0, (width - fixedWidth) / free);
                }
            }

            float height = 0;
            float cellX = x;
            for (int i = 0; i < cells.Count; i++)
            {
                height = Math.Max(height, Cell(cells[i], cellX, y, widths[i], false, 0));
                cellX += widths[i];
            }
            cellX = x;
            for (int i = 0; i < cells.Count && draw; i++)
            {
                Cell(cells[i], cellX, y, widths[i], true, height);
                cellX += widths[i];
            }
            return height;
        }

        private float Cell(XmlElement cell, float x, float y, float width, bool draw, float rowHeight)
        {
            Box pad = Paddings(cell);
            float room = width - pad.Left - pad.Right;
            float bottom = y + pad.Top;
            string align = cell.GetAttribute("align");
            foreach (XmlElement child in Blocks(cell))
            {
                float childWidth = Math.Min(room, Size(child.GetAttribute("width"), room, room));
                float offset = align == "right" ? room - childWidth : align == "center" ? (room - childWidth) / 2 : 0;
                bottom += Layout(child, x + pad.Left + offset, bottom, childWidth, draw);
            }
            if (draw)
            {
                Borders(cell, x, y, width, rowHeight);
            }
            return bottom - y + pad.Bottom;
        }

        private void Borders(XmlElement element, float x, float y, float width, float height)
        {
            XmlElement borders = element["borders"];
            if (borders == null)
            {
                return;
            }
            float[][] sides = {
                new float[] { x, y, x + width, y }, new float[] { x, y + height, x + width, y + height },
                new float[] { x, y, x, y + height }, new float[] { x + width, y, x + width, y + height } };
            string[] names = { "top", "bottom", "left", "right" };
            for (int i = 0; i < 4; i++)
            {
                XmlElement side = borders[names[i]];
                if (side != null)
                {
                    XPen pen = new XPen(ToColor(side.GetAttribute("color")), Number(side.GetAttribute("width"), 1));
                    mGraphics.DrawLine(pen, sides[i][0], sides[i][1], sides[i][2], sides[i][3]);
                }
            }
        }

        /// <summary>
        /// Text in its style, and any block in its own style, wrapped at spaces to the width.
        /// </summary>
        private float Text(XmlElement text, float x, float y, float width, bool draw)
        {
            Box pad = Paddings(text);
            Style style = StyleOf(text, mStyles[""]);
            List<KeyValuePair<string, Style>> words = new List<KeyValuePair<string, Style>>();
            foreach (XmlNode node in text.ChildNodes)
            {
                bool isBlock = node.Name == "block";
                if (node is XmlText || node is XmlCDataSection || node is XmlWhitespace || node is XmlSignificantWhitespace || isBlock)
                {
                    Style runStyle = isBlock ? StyleOf((XmlElement)node, style) : style;
                    foreach (string word in node.InnerText.Replace('\n', ' ').Replace('\r', ' ').Replace('\t', ' ').Split(' '))
                    {
                        words.Add(new KeyValuePair<string, Style>(word + " ", runStyle));
                    }
                }
            }

            float room = width - pad.Left - pad.Right;
            List<List<KeyValuePair<string, Style>>> lines = new List<List<KeyValuePair<string, Style>>>();
            List<float> lineWidths = new List<float>();
            List<float> lineHeights = new List<float>();
            float lineWidth = 0;
            foreach (KeyValuePair<string, Style> word in words)
            {
                float wordWidth = (float)mGraphics.MeasureString(word.Key, word.Value.Font).Width;
                if (lines.Count == 0 || (lineWidth + wordWidth > room && lines[lines.Count - 1].Count > 0 && word.Key.Trim().Length > 0))
                {
                    lines.Add(new List<KeyValuePair<string, Style>>());
                    lineWidths.Add(0);
                    lineHeights.Add((float)style.Font.GetHeight());
                    lineWidth = 0;
                }
                lines[lines.Count - 1].Add(word);
                lineWidth += wordWidth;
                lineWidths[lines.Count - 1] = lineWidth;
                lineHeights[lines.Count - 1] = Math.Max(lineHeights[lines.Count - 1], (float)word.Value.Font.GetHeight());
            }

            float height = pad.Top + pad.Bottom;
            lineHeights.ForEach(h => height += h);
            if (draw)
            {
                string align = text.GetAttribute("align");
                float lineY = y + pad.Top;
                for (int i = 0; i < lines.Count; i++)
                {
                    float trailing = (float)mGraphics.MeasureString(" ", lines[i][lines[i].Count - 1].Value.Font).Width;
                    float free = room - (lineWidths[i] - trailing);
                    float wordX = x + pad.Left + (align == "right" ? free : align == "center" ? free / 2 : 0);
                    foreach (KeyValuePair<string, Style> word in lines[i])
                    {
                        // Words of one line share its baseline.
                        float baseline = lineY + lineHeights[i] - (float)word.Value.Font.GetHeight();
                        mGraphics.DrawString(word.Key, word.Value.Font, word.Value.Brush, wordX, baseline, XStringFormats.TopLeft);
                        wordX += (float)mGraphics.MeasureString(word.Key, word.Value.Font).Width;
                    }
                    lineY += lineHeights[i];
                }
            }
            return Math.Max(height, Height(text));
        }

        /// <summary>
        /// An image from its source file, as wide as its width and, with keep_ratio or no height,
        /// as high as its ratio makes it.
        /// </summary>
        private float Image(XmlElement element, float x, float y, float width, bool draw)
        {
            string source = element.GetAttribute("source");
            if (!mImages.ContainsKey(source))
            {
                mImages[source] = XImage.FromFile(source);
            }
            XImage image = mImages[source];
            float imageWidth = Size(element.GetAttribute("width"), width, (float)image.PointWidth);
            float imageHeight = Size(element.GetAttribute("height"), 0, -1);
            if (imageHeight < 0 || element.GetAttribute("keep_ratio") == "true")
            {
                imageHeight = imageWidth * image.PixelHeight / image.PixelWidth;
            }
            if (draw)
            {
                mGraphics.DrawImage(image, x, y, imageWidth, imageHeight);
            }
            return imageHeight;
        }

        /// <summary>
        /// Each item's blocks behind a bullet in the bullets' style.
        /// </summary>
        private float List(XmlElement list, float x, float y, float width, bool draw)
        {
            XmlElement bullets = list["bullets"];
            Style style = bullets == null ? mStyles[""] : StyleOf(bullets, mStyles[""]);
            float bottom = y;
            foreach (XmlElement item in Children(list, "item"))
            {
                if (draw)
                {
                    mGraphics.DrawString("\u2022", style.Font, style.Brush, x, bottom, XStringFormats.TopLeft);
                }
                float itemTop = bottom;
                foreach (XmlElement child in Blocks(item))
                {
                    bottom += Layout(child, x, bottom, width, draw);
                }
                bottom = Math.Max(bottom, itemTop + (float)style.Font.GetHeight());
            }
            return bottom - y;
        }

        /// <summary>
        /// Draws each page's header, footer and page number, now that the page count is known.
        /// </summary>
        public void Finish()
        {
            if (mGraphics != null)
            {
                mGraphics.Dispose();
            }
            for (int i = 0; i < mPages.Count; i++)
            {
                PdfPage page = mPages[i].Key;
                XmlElement section = mPages[i].Value;
                mMargins = Margins(section);
                using (mGraphics = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
                {
                    float pageWidth = (float)page.Width.Point;
                    float footerTop = (float)page.Height.Point - mMargins.Bottom - Height(section["footer"]);
                    PageText(section["header"], Math.Max(0, mMargins.Top - Height(section["header"]) - 5), pageWidth);
                    PageText(section["footer"], footerTop, pageWidth);
                    XmlElement numbering = section["page_numbering"];
                    if (numbering != null && numbering.GetAttribute("visible") != "false")
                    {
                        Style style = StyleOf(numbering, mStyles[""]);
                        string text = string.Format(numbering.GetAttribute("template"), i + 1, i + 1, mPages.Count);
                        float textWidth = (float)mGraphics.MeasureString(text, style.Font).Width;
                        float right = pageWidth - mMargins.Right + Number(numbering.GetAttribute("offset_x"), 0);
                        mGraphics.DrawString(text, style.Font, style.Brush, right - textWidth,
                            footerTop + Number(numbering.GetAttribute("offset_y"), 0) - 5, XStringFormats.TopLeft);
                    }
                }
            }
        }

        /// <summary>
        /// A header's or footer's texts: left from the left margin, or with align right, from the
        /// right margin.
        /// </summary>
        private void PageText(XmlElement band, float top, float pageWidth)
        {
            if (band == null)
            {
                return;
            }
            foreach (XmlElement text in Children(band, "text"))
            {
                Style style = StyleOf(text, mStyles[""]);
                float left = Number(text.GetAttribute("left"), 0);
                float textWidth = (float)mGraphics.MeasureString(text.InnerText, style.Font).Width;
                float x = text.GetAttribute("align") == "right" ? pageWidth - mMargins.Right + left - textWidth : mMargins.Left + left;
                mGraphics.DrawString(text.InnerText, style.Font, style.Brush, x, top + Number(text.GetAttribute("top"), 0), XStringFormats.TopLeft);
            }
        }
    }
}
