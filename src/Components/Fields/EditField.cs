/*
 * Builds one row of four controls for an editable text parameter, laid out left to right from the
 * given location: a right-aligned name label, the input box, a unit label, and a read-only,
 * borderless, multi-line info box. The controls are added to the supplied collection. The row
 * height comes from the number of rows that InfoFieldSize gives the info text. Reading and writing
 * the value, and enabling or disabling the controls, go through the PropertySafe helpers, which
 * set properties by name.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace S433_Setup.Components.Fields
{
    public class EditField : Field
    {
        Label data_label;
        TextBox data_textBox;
        Label dim_label;
        TextBox info_textBox;
        /// <summary>
        /// Set only through InfoFieldSize's out argument in the constructor; it drives both the
        /// info box height and Height.
        /// </summary>
        int rows;

        public override int Height
        {
            // For example, an info text laid out in 3 rows gives 3 * rowHeight.
            get { return rows * Field.rowHeight;  }
        }

        public EditField(Point location, Control.ControlCollection controls, Components.Data.EditFieldData data)
            : base(data)
        {
            data_label = new Label();
            data_textBox = new TextBox();
            dim_label = new Label();
            info_textBox = new TextBox();

            data_label.Location = location;
            data_label.Name = "data_label";
            data_label.Size = DefaultLabelSize;
            data_label.TabIndex = 2;
            data_label.Text = data.Name + ":";
            data_label.TextAlign = System.Drawing.ContentAlignment.TopRight;

            // The box sits 6 px right of the label and 3 px above the row's Y.
            data_textBox.Location = new Point(location.X + DefaultLabelSize.Width + 6, location.Y - 3);
            data_textBox.Name = "data_textBox";
            data_textBox.Size = DefaultSize;
            data_textBox.TabIndex = 1;
            data_textBox.Text = "";

            // Each control's X is the sum of the earlier widths plus 6 px per gap, so the gaps add
            // up to 12 here and 18 for the info box.
            dim_label.Location = new Point(location.X + DefaultLabelSize.Width + DefaultSize.Width + 12, location.Y);
            dim_label.Name = "dim_label";
            dim_label.Size = DefaultDimSize;
            dim_label.TabIndex = 3;
            dim_label.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            dim_label.Text = data.Dim;

            // This call must run before the Size below, because it is what sets rows.
            info_textBox.Text = InfoFieldSize(data.Info, out rows);
            info_textBox.Location = new Point(location.X + DefaultLabelSize.Width + DefaultSize.Width + DefaultDimSize.Width + 18, location.Y);
            info_textBox.Name = "info_textbox";
            info_textBox.Size = new Size(DefaultInfoSize.Width, rows * Field.rowHeight);
            info_textBox.TabIndex = 4;
            info_textBox.BackColor = BackgroundColor;
            info_textBox.Multiline = true;
            info_textBox.ReadOnly = true;
            info_textBox.BorderStyle = BorderStyle.None;
            info_textBox.Font = defaultInfoFont;
          
            controls.Add(data_label);
            controls.Add(data_textBox);
            controls.Add(dim_label);           
            controls.Add(info_textBox);
        }

        public override void UpdateData(string data)
        {
            PropertySafe.SetControlPropertyThreadSafe(data_textBox, "Text", data);
        }

        public override string GetData()
        {
            // Convert.ToString turns a null result into an empty string.
            return Convert.ToString
                    (
                        PropertySafe.GetControlPropertyThreadSafe(data_textBox, "Text")
                    );
        }

        public override void BlockAll()
        {
            // All four controls are disabled together, so the whole row greys out; UnblockAll
            // reverses this.
            PropertySafe.SetControlPropertyThreadSafe(data_label, "Enabled", false);
            PropertySafe.SetControlPropertyThreadSafe(data_textBox, "Enabled", false);
            PropertySafe.SetControlPropertyThreadSafe(dim_label, "Enabled", false);
            PropertySafe.SetControlPropertyThreadSafe(info_textBox, "Enabled", false);
        }

        public override void UnblockAll()
        {
            PropertySafe.SetControlPropertyThreadSafe(data_label, "Enabled", true);
            PropertySafe.SetControlPropertyThreadSafe(data_textBox, "Enabled", true);
            PropertySafe.SetControlPropertyThreadSafe(dim_label, "Enabled", true);
            PropertySafe.SetControlPropertyThreadSafe(info_textBox, "Enabled", true);
        }
    }
}
