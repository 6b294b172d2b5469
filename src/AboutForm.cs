/*
 * Builds the About box in code: a bold name label, a label with the running assembly's version,
 * and an OK button. It is a fixed-size dialog without minimize or maximize buttons that stays out
 * of the taskbar.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Norbetor.Dart.Hpd.Calculator
{
    /// <summary>
    /// Help > About: the program's name and version.
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;

            Label name = new Label();
            name.Text = "HPDCalc";
            name.Font = new Font("Arial", 16, FontStyle.Bold);
            name.SetBounds(20, 15, 260, 30);

            Label versionLabel = new Label();
            versionLabel.Text = String.Format("Version {0}.{1}.{2} Build {3}", version.Major, version.Minor, version.Revision, version.Build);
            versionLabel.SetBounds(20, 50, 260, 20);

            Button ok = new Button();
            ok.Text = "OK";
            // With DialogResult set, a click closes the form when it is shown with ShowDialog,
            // without a click handler.
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(110, 85, 80, 25);

            Text = "About HPDCalc";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 125);
            Controls.Add(name);
            Controls.Add(versionLabel);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
