/*
 * Modal dialog for a reset to default parameters that asks for the modem's own address (MYID). It
 * shows the given value in a text box and closes with OK when the button is clicked. Myid then
 * returns whatever the text box holds, including any edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace S433_Setup.Forms
{
    public class DefaultForm : Form
    {
        string myid;
        public string Myid
        {
            // Reads the text box, not the stored field, so an edited value is returned.
            get { return myid_textBox.Text; }
        }

        public DefaultForm(string myid)
        {
            this.myid = myid;
            // Must run before the next line, because it creates myid_textBox.
            InitializeComponent();
            myid_textBox.Text = myid;
        }

        private void myid_button_Click(object sender, EventArgs e)
        {
            // Setting DialogResult lets ShowDialog callers tell a confirmed reset from a closed
            // window.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private System.ComponentModel.IContainer components;
        private TextBox myid_textBox;
        private Button myid_button;
        private Label label1;
        private Label label2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            myid_textBox = new TextBox();
            myid_button = new Button();
            label1 = new Label();
            label2 = new Label();
            SuspendLayout();
            // 
            // myid_textBox
            // 
            myid_textBox.Location = new Point(264, 19);
            myid_textBox.Name = "myid_textBox";
            myid_textBox.Size = new Size(75, 20);
            myid_textBox.TabIndex = 1;
            // 
            // myid_button
            // 
            myid_button.Location = new Point(137, 44);
            myid_button.Name = "myid_button";
            myid_button.Size = new Size(75, 23);
            myid_button.TabIndex = 2;
            myid_button.Text = "Сбросить";
            myid_button.UseVisualStyleBackColor = true;
            myid_button.Click += myid_button_Click;
            // 
            // label1
            // 
            label1.Location = new Point(12, 9);
            label1.Name = "label1";
            label1.Size = new Size(246, 32);
            label1.TabIndex = 3;
            label1.Text = "Сброс параметров в значения по умолчанию. Укажите собственный адрес модема (MYID):";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 79);
            label2.Name = "label2";
            label2.Size = new Size(361, 13);
            label2.TabIndex = 3;
            label2.Text = "Внимание! После сброса модем будет перезагружен автоматически.";
            // 
            // DefaultForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(383, 105);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(myid_button);
            Controls.Add(myid_textBox);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DefaultForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Заводские параметры";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
