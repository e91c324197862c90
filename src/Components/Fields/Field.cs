/*
 * Lays out one setup parameter as a row of WinForms controls and reads or writes its value across
 * threads. The abstract Field keeps the source DataField, the shared layout sizes and an info-text
 * wrapper. ComboField builds a label, a drop-down list, a dimension label and a read-only
 * multi-line info box from a ComboFieldData, and adds them to the caller's control collection. Its
 * UpdateData, GetData, BlockAll and UnblockAll all go through PropertySafe, so callers on worker
 * threads don't touch the controls directly.
 */
namespace S433_Setup.Components.Fields
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using S433_Setup.Components.Data;

    #region Field

    #region Classes

    #region Field

    /// <summary>
    /// Represents sys433a setup base field.
    /// </summary>
    public abstract class Field
    {
        #region Attributes

        /// <summary>
        /// Field height.
        /// </summary>
        public static int rowHeight = 20;

        /// <summary>
        /// Default full size of a field.
        /// </summary>
        public static Size FullSize = new Size(442, 64);

        /// <summary>
        /// Default label size.
        /// </summary>
        public static Size DefaultLabelSize = new Size(150, 20);

        /// <summary>
        /// Default data size.
        /// </summary>
        public static Size DefaultSize = new Size(100, 20);

        /// <summary>
        /// Default dim label size.
        /// </summary>
        public static Size DefaultDimSize = new Size(30, 20);

        /// <summary>
        /// Default info size.
        /// </summary>
        public static Size DefaultInfoSize = new Size(600, 60);

        public static Color BackgroundColor = S433SetupForm.DefaultBGColor;

        /// <summary>
        /// This font is used both to measure text in InfoFieldSize and to draw the info box, so the
        /// wrap points match what is shown. Changing one use without the other misaligns the
        /// breaks.
        /// </summary>
        public static Font defaultInfoFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);

        /// <summary>
        /// Set once by the constructor and exposed read-only; nothing here replaces it.
        /// </summary>
        private DataField dataField;

        #endregion

        #region Properties

        public DataField DataField
        {
            get { return dataField; }
        }

        /// <summary>
        /// Gets fields hight.
        /// </summary>
        public abstract int Height { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public Field(DataField dataField)
        {
            this.dataField = dataField;
        }

        /// <summary>
        /// Updates data.
        /// </summary>
        /// <param name="data">Data.</param>
        public abstract void UpdateData(string data);

        /// <summary>
        /// Gets fielt data.
        /// </summary>
        /// <returns>Data.</returns>
        public abstract string GetData();

        /// <summary>
        /// Sizes info text to be aligned to information label.
        /// </summary>
        /// <param name="text">Text.</param>
        /// <param name="rows">Rows container.</param>
        /// <returns>Restyled string.</returns>
        public string InfoFieldSize(string text, out int rows)
        {
            // Breaks happen only at spaces. When the text gathered since the last break measures
            // at least 540 px (600 minus 60), the line is closed with CRLF, the space is dropped
            // and rows grows by one. For example, if "aaa bbb" reaches 560 px, "aaa bbb ccc"
            // becomes "aaa bbb\r\nccc" with rows 2. A word wider than the limit is never split, so
            // a line can exceed 540 px by one word. Empty text gives an empty string and rows 1.
            rows = 1;
            string temp = "";
            string result = "";
            
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == ' ')
                {
                    // The info box size is passed as the proposed size, but only the returned
                    // width is compared.
                    if (TextRenderer.MeasureText(temp, Field.defaultInfoFont, Field.DefaultInfoSize).Width >=
                        Field.DefaultInfoSize.Width - 60)
                    {
                        rows++;
                        result += temp + "\r\n";
                        temp = "";
                        continue;
                    }
                }

                temp = temp + text[i];
            }
            // Flushes the text after the last break, which gets no CRLF of its own.
            result += temp;

            return result;
        }

        /// <summary>
        /// Blocks all controls.
        /// </summary>
        public abstract void BlockAll();

        /// <summary>
        /// Unblocks all controls.
        /// </summary>
        public abstract void UnblockAll();

        #endregion
    }

    #endregion

    #region CominationField

    /// <summary>
    /// Represents sys433a setup combined field.
    /// </summary>
    public class ComboField : Field
    {
        #region Attributes

        /// <summary>
        /// These are created in the constructor and added to the caller's collection; the field
        /// keeps the references so it can update and enable them later.
        /// </summary>
        private Label data_label;
        private ComboBox data_comboBox;
        private Label dim_label;
        private TextBox info_textBox;
        /// <summary>
        /// Line count produced by InfoFieldSize. It sets both the info box height and the Height
        /// property.
        /// </summary>
        private int rows;

        #endregion

        #region Properties

        /// <summary>
        /// Gets fields height.
        /// </summary>
        public override int Height
        {
            get
            {
                // With rowHeight 20, a one-line info text gives 20 and a three-line text gives 60.
                return Field.rowHeight * rows;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="location">Location.</param>
        /// <param name="controls">Controls collection.</param>
        /// <param name="data">Data.</param>
        public ComboField(Point location, Control.ControlCollection controls, ComboFieldData data): base(data)
        {
            this.data_label = new System.Windows.Forms.Label();
            this.data_comboBox = new System.Windows.Forms.ComboBox();
            this.dim_label = new System.Windows.Forms.Label();
            this.info_textBox = new System.Windows.Forms.TextBox();

            // Controls run left to right from location with 6 px gaps: the label at X, the list at
            // X+156, the dimension label at X+262 and the info box at X+298. The list sits 3 px
            // higher than the others.
            this.data_label.Location = location;
            this.data_label.Name = "data_label";
            this.data_label.Size = Field.DefaultLabelSize;
            this.data_label.TabIndex = 2;
            this.data_label.Text = data.Name + ":";
            this.data_label.TextAlign = System.Drawing.ContentAlignment.TopRight;



            // DropDownList restricts the user to picking one of the listed values.
            this.data_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.data_comboBox.Location = new System.Drawing.Point(location.X + Field.DefaultLabelSize.Width + 6, location.Y - 3);
            this.data_comboBox.Name = "data_comboBox";
            this.data_comboBox.Size = Field.DefaultSize;
            this.data_comboBox.TabIndex = 1;
            this.data_comboBox.Text = "";
            this.data_comboBox.Items.AddRange(data.ValuesArray);
            // Selecting index 0 requires ValuesArray to hold at least one item; with an empty
            // array this line throws.
            this.data_comboBox.SelectedIndex = 0;

            this.dim_label.Location = new System.Drawing.Point(location.X + Field.DefaultLabelSize.Width + Field.DefaultSize.Width + 12, location.Y);
            this.dim_label.Name = "dim_label";
            this.dim_label.Size = Field.DefaultDimSize;
            this.dim_label.TabIndex = 3;
            this.dim_label.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.dim_label.Text = data.Dim;

            // This must run before the size is set below, because it fills rows through the out
            // parameter.
            this.info_textBox.Text = InfoFieldSize(data.Info, out rows);
            this.info_textBox.Location = new System.Drawing.Point(location.X + Field.DefaultLabelSize.Width + Field.DefaultSize.Width +
                Field.DefaultDimSize.Width + 18, location.Y);
            this.info_textBox.Name = "info_textbox";
            this.info_textBox.Size = new Size(Field.DefaultInfoSize.Width, rows * Field.rowHeight);
            this.info_textBox.TabIndex = 4;
            this.info_textBox.Multiline = true;
            this.info_textBox.ReadOnly = true;
            // Borderless, read-only and painted in the shared background color, so the info text
            // looks like a label while still wrapping over several lines.
            this.info_textBox.BorderStyle = BorderStyle.None;
            this.info_textBox.BackColor = Field.BackgroundColor;
            this.info_textBox.Font = Field.defaultInfoFont;

            // The controls appear only once they are added to the passed collection.
            controls.Add(data_label);
            controls.Add(data_comboBox);
            controls.Add(dim_label);
            controls.Add(info_textBox);
        }

        /// <summary>
        /// Updates data.
        /// </summary>
        /// <param name="data">Data.</param>
        public override void UpdateData(string data)
        {
            // PropertySafe posts with BeginInvoke when called off the UI thread, so the new text
            // may not be applied yet when this returns.
            PropertySafe.
                SetControlPropertyThreadSafe(data_comboBox, "Text", data);
        }

        /// <summary>
        /// Gets fielt data.
        /// </summary>
        /// <returns>Data.</returns>
        
        public override string GetData()
        {
            // Reads synchronously via Invoke when off the UI thread. Convert.ToString turns a null
            // result into an empty string.
            return Convert.ToString(PropertySafe.
                GetControlPropertyThreadSafe(data_comboBox, "Text"));
        }

        /// <summary>
        /// Blocks all controls.
        /// </summary>
        public override void BlockAll()
        {
            // Each control is disabled on its own, so the whole row greys out, not just the list.
            // Like UpdateData, each change is queued when called from another thread.
            PropertySafe.
                SetControlPropertyThreadSafe(data_label, "Enabled", false);
            PropertySafe.
                SetControlPropertyThreadSafe(data_comboBox, "Enabled", false);
            PropertySafe.
                SetControlPropertyThreadSafe(dim_label, "Enabled", false);
            PropertySafe.
                SetControlPropertyThreadSafe(info_textBox, "Enabled", false);
        }

        /// <summary>
        /// Unblocks all controls.
        /// </summary>
        public override void UnblockAll()
        {
            PropertySafe.
                SetControlPropertyThreadSafe(data_label, "Enabled", true);
            PropertySafe.
                SetControlPropertyThreadSafe(data_comboBox, "Enabled", true);
            PropertySafe.
                SetControlPropertyThreadSafe(dim_label, "Enabled", true);
            PropertySafe.
                SetControlPropertyThreadSafe(info_textBox, "Enabled", true);
        }

        #endregion
    }
    #endregion

    #endregion

    #endregion
}
