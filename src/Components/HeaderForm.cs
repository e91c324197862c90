/*
 * Header strip form. Init fills in the title and logo and sizes both from the form's current Size.
 * Paint draws a two-tone line along the bottom edge, and clicking the logo hands a fixed web
 * address to Process.Start.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using S433_Setup.Properties;

namespace S433_Setup.Components
{
    public partial class HeaderForm : Form
    {
        public HeaderForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Label and logo sizes are computed from Size only here; a later UpdateSize does not
        /// recompute them.
        /// </summary>
        public void Init(String name)
        {
            name_label.Text = name;
            name_label.Location = new System.Drawing.Point(12, 12);
            name_label.Size = new Size(300, Size.Height - 24);

            // With a form width of 600, the logo starts at x=390 and, being 208 wide, ends at 598.
            logo_pictureBox.Location = new System.Drawing.Point(Size.Width - 198 - 12, 5);
            logo_pictureBox.Size = new System.Drawing.Size(208, Size.Height - 8);
            logo_pictureBox.Image = Resources.logo;
        }
        public void UpdateSize(Size size)
        {
            Size = size;
        }
        private void HeaderForm_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(Pens.Gray,
                                new Point(0, Size.Height - 1),
                                new Point(Size.Width, Size.Height - 1));
            e.Graphics.DrawLine(Pens.LightGray,
                                new Point(0, Size.Height - 2),
                                new Point(Size.Width, Size.Height - 2));
        }

        private void logo_pictureBox_Click(object sender, EventArgs e)
        {
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("http://vendor.example");
            System.Diagnostics.Process.Start(psi);
        }
    }
}
