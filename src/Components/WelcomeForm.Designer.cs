namespace S433_Setup.Components
{
    partial class WelcomeForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.com_comboBox = new System.Windows.Forms.ComboBox();
            this.comSpeed_comboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.device_comboBox = new System.Windows.Forms.ComboBox();
            this.skip_button = new System.Windows.Forms.Button();
            this.allPorts_checkBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(311, 82);
            this.label1.TabIndex = 0;
            this.label1.Text = "Идет поиск подключенного модема на выбранном COM-порту. Поиск может занять несколько секунд. Для ускорения можно перевести модем в командный режим кнопкой MODE.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "COM-порт:";
            // 
            // com_comboBox
            // 
            this.com_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.com_comboBox.FormattingEnabled = true;
            this.com_comboBox.Location = new System.Drawing.Point(87, 117);
            this.com_comboBox.Name = "com_comboBox";
            this.com_comboBox.Size = new System.Drawing.Size(243, 21);
            this.com_comboBox.TabIndex = 2;
            this.com_comboBox.SelectedIndexChanged += new System.EventHandler(this.com_comboBox_SelectedIndexChanged);
            // 
            // comSpeed_comboBox
            // 
            this.comSpeed_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comSpeed_comboBox.FormattingEnabled = true;
            this.comSpeed_comboBox.Items.AddRange(new object[] {
            "2400",
            "4800",
            "7200",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comSpeed_comboBox.Location = new System.Drawing.Point(87, 144);
            this.comSpeed_comboBox.Name = "comSpeed_comboBox";
            this.comSpeed_comboBox.Size = new System.Drawing.Size(82, 21);
            this.comSpeed_comboBox.TabIndex = 2;
            this.comSpeed_comboBox.SelectedIndexChanged += new System.EventHandler(this.comSpeed_comboBox_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 174);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Устройство:";
            // 
            // device_comboBox
            // 
            this.device_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.device_comboBox.FormattingEnabled = true;
            this.device_comboBox.Items.AddRange(new object[] {
            "Спектр 433"});
            this.device_comboBox.Location = new System.Drawing.Point(87, 171);
            this.device_comboBox.Name = "device_comboBox";
            this.device_comboBox.Size = new System.Drawing.Size(243, 21);
            this.device_comboBox.TabIndex = 2;
            // 
            // skip_button
            // 
            this.skip_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.skip_button.Location = new System.Drawing.Point(6, 198);
            this.skip_button.Name = "skip_button";
            this.skip_button.Size = new System.Drawing.Size(324, 24);
            this.skip_button.TabIndex = 3;
            this.skip_button.Text = "Продолжить работу без устройства";
            this.skip_button.UseVisualStyleBackColor = true;
            this.skip_button.Click += new System.EventHandler(this.skip_button_Click);
            // 
            // allPorts_checkBox
            // 
            this.allPorts_checkBox.Location = new System.Drawing.Point(87, 94);
            this.allPorts_checkBox.Name = "allPorts_checkBox";
            this.allPorts_checkBox.Size = new System.Drawing.Size(130, 17);
            this.allPorts_checkBox.TabIndex = 4;
            this.allPorts_checkBox.Text = "Показать все порты";
            this.allPorts_checkBox.UseVisualStyleBackColor = true;
            this.allPorts_checkBox.CheckedChanged += new System.EventHandler(this.allPorts_checkBox_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 147);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Скорость:";
            // 
            // WelcomeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.skip_button;
            this.ClientSize = new System.Drawing.Size(336, 228);
            this.Controls.Add(this.allPorts_checkBox);
            this.Controls.Add(this.skip_button);
            this.Controls.Add(this.comSpeed_comboBox);
            this.Controls.Add(this.device_comboBox);
            this.Controls.Add(this.com_comboBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WelcomeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Поиск устройства";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WelcomeForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox com_comboBox;
        private System.Windows.Forms.ComboBox comSpeed_comboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox device_comboBox;
        private System.Windows.Forms.Button skip_button;
        private System.Windows.Forms.CheckBox allPorts_checkBox;
        private System.Windows.Forms.Label label5;
    }
}
