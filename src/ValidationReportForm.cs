/*
 * Turns an HTML validation report into tab-and-line plain text and shows it in a read-only
 * monospaced box with a Close button.
 */
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Norbetor.Dart.Hpd.Calculator
{
    /// <summary>
    /// Shows the impulse import's validation report. The report is HTML; it is shown as read-only
    /// text, a table row a line and its cells apart.
    /// </summary>
    public class ValidationReportForm : Form
    {
        public ValidationReportForm(string html)
        {
            // For example, "<tr><td>A</td><td>B</td></tr>" ends up as "A\tB\t\r\n".
            string text = Regex.Replace(html, "</(h1|tr)>", "\r\n");
            text = Regex.Replace(text, "</t[hd]>", "\t");
            // Tags are stripped only after the breaks and tabs are placed, and decoding comes
            // last, so an encoded "&lt;" in the report text is not removed as a tag.
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));

            TextBox report = new TextBox();
            report.Multiline = true;
            report.ReadOnly = true;
            report.ScrollBars = ScrollBars.Both;
            report.WordWrap = false;
            report.Font = new Font(FontFamily.GenericMonospace, 9);
            report.Dock = DockStyle.Fill;
            report.Text = text;
            report.TabStop = false;

            Button close = new Button();
            close.Text = "Close";
            close.DialogResult = DialogResult.OK;
            close.Dock = DockStyle.Bottom;

            Text = "Impulse Data Import Validation Report";
            ClientSize = new Size(760, 400);
            StartPosition = FormStartPosition.CenterParent;
            // The fill control is added first so the bottom-docked button gets its edge before the
            // text box takes the remaining space.
            Controls.Add(report);
            Controls.Add(close);
            // Both Enter and Esc close the dialog with OK.
            AcceptButton = close;
            CancelButton = close;
        }
    }
}
