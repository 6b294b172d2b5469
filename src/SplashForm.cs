/*
 * Shows a borderless splash window, hidden from the taskbar and centered on screen, filled by a
 * picture box with an embedded image. The picture box's Paint handler draws the program title, the
 * version of the executing assembly and credit lines on top of that image each time it repaints.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Norbetor.Dart.Hpd.Calculator
{
	public class SplashForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Loads the picture from the form's resources under the key pictureBox1.Image and docks
		/// the picture box to fill the 500 by 500 client area.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(500, 500);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// 
			// SplashForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Highlight;
			this.ClientSize = new System.Drawing.Size(500, 500);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashForm";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		System.ComponentModel.IContainer components = null;

		public SplashForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
        /// <summary>
        /// The brush and fonts are created on each paint and disposed at the end, so a repaint does
        /// not keep GDI objects alive. The 72-point font is disposed before the variable is reused
        /// for the 12-point text.
        /// </summary>
        private void pictureBox1_Paint(object sender,
            System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.SolidBrush whiteBrush = new SolidBrush(Color.White);
            System.Drawing.Font font = new Font("Arial", 72,
                (FontStyle.Bold | FontStyle.Italic));

            e.Graphics.TextRenderingHint =
                System.Drawing.Text.TextRenderingHint.AntiAlias;
            e.Graphics.DrawString("HPDCalc", font, whiteBrush, 25, 30);

            font.Dispose();
            font = new Font("Arial", 12, (FontStyle.Bold | FontStyle.Italic));

            // The version is read from the running assembly, so the text follows whatever version
            // that assembly carries.
            System.Version version = System.Reflection.Assembly.
                GetExecutingAssembly().GetName().Version;

            e.Graphics.DrawString(String.Format("Version {0}.{1}.{2} " +
                "Build {3}", version.Major, version.Minor, version.Revision,
                version.Build), font, whiteBrush, 290, 130);
            e.Graphics.DrawString("Developed by:",
                font, whiteBrush, 20, 170);
            e.Graphics.DrawString("The Example Research Institute for", font, whiteBrush, 40, 190);
            e.Graphics.DrawString("Workplace Hearing through a Cooperative", font, whiteBrush, 40, 210);
            e.Graphics.DrawString("Arrangement with the Example Regional", font, whiteBrush, 40, 230);
            e.Graphics.DrawString("Sponsor Office, AGR-0000000000",
                font, whiteBrush, 40, 250);
            e.Graphics.DrawString("Project Officers: Jane Sample, Alex Placeholder",
                font, whiteBrush, 20, 290);
            e.Graphics.DrawString("Consultant: Chris Example, Sample Advisors Ltd.",
                font, whiteBrush, 20, 310);
            e.Graphics.DrawString("Contractor: Example Contracting Co.",
                font, whiteBrush, 20, 330);
            font.Dispose();
            whiteBrush.Dispose();
        }
	}
}
