/*
 * A flat, non-selectable menu button that shows one color scheme when active and another when
 * passive. ToActive and ToPassive change the private active flag only when it differs, then
 * recolor and repaint. A mouse press shows the active colors for a moment, and release restores
 * the colors of the current state.
 */
using System.Windows.Forms;
using System.Drawing;

namespace S433_Setup.Components
{
    public class TopMenuButton : Button
    {
        private static Color ActiveForeColor = Color.Black;
        private static Color ActiveBackColor = S433SetupForm.DefaultBGColor;
        private static Color PassiveForeColor = Color.Black;
        /// <summary>
        /// UpdateColors reads these static fields on every call, so a new value shows on any button
        /// the next time it is recolored.
        /// </summary>
        public static Color PassiveBackColor = Color.FromArgb(112, 147, 188);
        public static Size DefaultSize = new Size(190, 41);

        private bool active = false;
        public bool Active
        {
            get { return active; }
        }

        public TopMenuButton(string name, string text, Point location)
        {
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.Location = location;
            this.Name = name;
            this.Size = TopMenuButton.DefaultSize;
            this.TabIndex = 0;
            this.Text = text;
            this.UseVisualStyleBackColor = true;
            this.Font = new Font("Microsoft Sans Serif", 9.25f, System.Drawing.FontStyle.Bold);

            // Without the Selectable style, clicking the button does not give it focus.
            this.SetStyle(ControlStyles.Selectable, false);

            this.MouseDown += new MouseEventHandler(button_MouseDown);
            this.MouseUp += new MouseEventHandler(button_MouseUp);

            // Each button starts passive, because active is false.
            this.UpdateColors(this.active);

            this.Paint += new PaintEventHandler(this.TopMenuButton_Paint);
        }

        private void TopMenuButton_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// This flips the flag instead of setting it, so callers must check the current state
        /// first, as ToPassive and ToActive do. Calling it twice brings back the original state.
        /// </summary>
        private void UpdateActive()
        {
            this.active = !this.active;
            UpdateColors(this.active);
            this.Invalidate();
        }

        public void ToPassive()
        {
            if (this.active == true)
            {
                UpdateActive();
            }
        }

        public void ToActive()
        {
            if (this.active == false)
            {
                UpdateActive();
            }
        }

        private void UpdateColors(bool active)
        {
            if (active)
            {
                this.ForeColor = TopMenuButton.ActiveForeColor;
                this.BackColor = TopMenuButton.ActiveBackColor;
            }
            else
            {
                this.ForeColor = TopMenuButton.PassiveForeColor;
                this.BackColor = TopMenuButton.PassiveBackColor;
            }
        }

        private void button_MouseDown(object sender, MouseEventArgs e)
        {
            // A passive button also shows the active colors while it is held down.
            UpdateColors(true);
        }

        private void button_MouseUp(object sender, MouseEventArgs e)
        {
            // Colors are restored from the flag, so a click by itself never changes the active
            // state.
            UpdateColors(this.active);
        }
    }
}
