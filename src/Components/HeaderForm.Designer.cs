namespace S433_Setup.Components
{
    partial class HeaderForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.name_label = new System.Windows.Forms.Label();
            this.logo_pictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.logo_pictureBox)).BeginInit();
            this.SuspendLayout();
            //
            // name_label
            //
            this.name_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.name_label.Location = new System.Drawing.Point(22, 69);
            this.name_label.Name = "name_label";
            this.name_label.Size = new System.Drawing.Size(100, 24);
            this.name_label.TabIndex = 1;
            this.name_label.Text = "Название";
            this.name_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // logo_pictureBox
            //
            this.logo_pictureBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.logo_pictureBox.BackColor = System.Drawing.Color.White;
            this.logo_pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.logo_pictureBox.Location = new System.Drawing.Point(12, 12);
            this.logo_pictureBox.Name = "logo_pictureBox";
            this.logo_pictureBox.Size = new System.Drawing.Size(92, 26);
            this.logo_pictureBox.TabIndex = 0;
            this.logo_pictureBox.TabStop = false;
            this.logo_pictureBox.Click += new System.EventHandler(this.logo_pictureBox_Click);
            //
            // HeaderForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(338, 332);
            this.ControlBox = false;
            this.Controls.Add(this.name_label);
            this.Controls.Add(this.logo_pictureBox);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HeaderForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "HeaderForm";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.HeaderForm_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.logo_pictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox logo_pictureBox;
        private System.Windows.Forms.Label name_label;
    }
}
