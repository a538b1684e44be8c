/*
 * The splash and About window: shows the program's name and version, and closes itself after a
 * few seconds or when clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace StarProLite
{
    public class Splash : Form
    {
        private Label lblName;
        private Label lblVersion;
        private Timer tmrClose;

        public Splash()
        {
            this.lblName = new Label();
            this.lblVersion = new Label();
            this.tmrClose = new Timer();

            this.lblName.Dock = DockStyle.Top;
            this.lblName.Font = new Font("Calibri", 20F, FontStyle.Bold);
            this.lblName.ForeColor = Color.White;
            this.lblName.Size = new Size(360, 100);
            this.lblName.Text = Application.ProductName;
            this.lblName.TextAlign = ContentAlignment.BottomCenter;
            this.lblName.Click += new EventHandler(this.Splash_Click);

            this.lblVersion.Dock = DockStyle.Fill;
            this.lblVersion.Font = new Font("Calibri", 10F);
            this.lblVersion.ForeColor = Color.White;
            this.lblVersion.Text = string.Format("Version {0}", Application.ProductVersion);
            this.lblVersion.TextAlign = ContentAlignment.TopCenter;
            this.lblVersion.Click += new EventHandler(this.Splash_Click);

            this.tmrClose.Interval = 3000;
            this.tmrClose.Tick += new EventHandler(this.Splash_Click);
            this.tmrClose.Start();

            this.BackColor = Color.CornflowerBlue;
            this.ClientSize = new Size(360, 180);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblName);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Click += new EventHandler(this.Splash_Click);
        }

        private void Splash_Click(object sender, EventArgs e)
        {
            this.tmrClose.Stop();
            this.Close();
        }
    }
}
