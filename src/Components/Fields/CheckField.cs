/*
 * Builds one form row for a check field from the given point, left to right: a right-aligned name
 * label, a checkbox, a unit label and a read-only borderless info box. All four are added to the
 * supplied control collection. The checkbox value crosses threads through PropertySafe as an
 * integer string ("0" or "1") in both UpdateData and GetData. BlockAll and UnblockAll toggle
 * Enabled on all four controls together.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using S433_Setup.Components.Data;

namespace S433_Setup.Components.Fields
{
    public class CheckField : Field
    {
        private Label data_label;
        private CheckBox data_checkBox;

        private Label dim_label;
        private TextBox info_textBox;

        /// <summary>
        /// Number of lines the info text was wrapped into, set by InfoFieldSize in the constructor
        /// and not changed afterwards.
        /// </summary>
        int rows;

        public override int Height
        {
            get
            {
                return rows * rowHeight;
            }
        }

        public CheckField(Point location, Control.ControlCollection controls, CheckFieldData data) : base(data)
        {
            data_label = new Label();
            data_checkBox = new CheckBox();

            dim_label = new Label();
            info_textBox = new TextBox();

            //
            // data_label
            //
            data_label.Location = location;
            data_label.Name = "data_label";
            data_label.Size = DefaultLabelSize;
            data_label.TabIndex = 2;
            data_label.Text = data.Name + ":";
            data_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // data_checkBox
            //
            data_checkBox.Location = new System.Drawing.Point(location.X + DefaultLabelSize.Width + 6, location.Y);
            data_checkBox.Name = "data_checkBox";
            data_checkBox.Size = DefaultSize;
            data_checkBox.TabIndex = 1;
            data_checkBox.Text = "";
            //
            // dim_label
            //
            dim_label.Location = new System.Drawing.Point(location.X + DefaultLabelSize.Width + DefaultSize.Width + 12, location.Y);
            dim_label.Name = "dim_label";
            dim_label.Size = DefaultDimSize;
            dim_label.TabIndex = 3;
            dim_label.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            dim_label.Text = data.Dim;
            //
            // info_textbox
            //
            info_textBox.Text = InfoFieldSize(data.Info, out rows);
            // Sits 3 pixels above the row's top edge, unlike the other three controls.
            info_textBox.Location = new System.Drawing.Point(location.X + DefaultLabelSize.Width + DefaultSize.Width + DefaultDimSize.Width + 18, location.Y - 3);
            info_textBox.Name = "info_textbox";
            // rows was filled by InfoFieldSize above. Height reports the same rows * rowHeight, so
            // both must stay in step.
            info_textBox.Size = new Size(DefaultInfoSize.Width, rows * rowHeight);
            info_textBox.TabIndex = 4;
            info_textBox.Multiline = true;
            info_textBox.ReadOnly = true;
            info_textBox.BorderStyle = BorderStyle.None;
            info_textBox.BackColor = BackgroundColor;
            info_textBox.Font = defaultInfoFont;


            controls.Add(data_label);
            controls.Add(data_checkBox);

            controls.Add(dim_label);
            controls.Add(info_textBox);
        }

        public override void UpdateData(String data)
        {
            // Any nonzero integer string checks the box and "0" clears it. A null string converts
            // to 0, while a non-numeric string makes Convert.ToInt32 throw.
            PropertySafe.SetControlPropertyThreadSafe(data_checkBox, "Checked", Convert.ToInt32(data) != 0);
        }
        public override String GetData()
        {
            // Reads Checked through PropertySafe and maps true to "1" and false to "0", the same
            // encoding UpdateData accepts.
            return Convert.ToString(Convert.ToInt32(Convert.ToBoolean(PropertySafe.GetControlPropertyThreadSafe(data_checkBox, "Checked"))));
        }
        public override void BlockAll()
        {
            // The labels and info box are disabled as well as the checkbox, so the whole row is
            // disabled.
            PropertySafe.SetControlPropertyThreadSafe(data_label, "Enabled", false);
            PropertySafe.SetControlPropertyThreadSafe(data_checkBox, "Enabled", false);

            PropertySafe.SetControlPropertyThreadSafe(dim_label, "Enabled", false);
            PropertySafe.SetControlPropertyThreadSafe(info_textBox, "Enabled", false);
        }
        public override void UnblockAll()
        {
            PropertySafe.SetControlPropertyThreadSafe(data_label, "Enabled", true);
            PropertySafe.SetControlPropertyThreadSafe(data_checkBox, "Enabled", true);

            PropertySafe.SetControlPropertyThreadSafe(dim_label, "Enabled", true);
            PropertySafe.SetControlPropertyThreadSafe(info_textBox, "Enabled", true);
        }
    }
}
