namespace S433_Setup
{
    partial class S433SetupForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(S433SetupForm));
            this.getDmp_button = new System.Windows.Forms.Button();
            this.set_button = new System.Windows.Forms.Button();
            this.save_button = new System.Windows.Forms.Button();
            this.open_button = new System.Windows.Forms.Button();
            this.default_button = new System.Windows.Forms.Button();
            this.info_toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.info_toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.main_statusStrip = new System.Windows.Forms.StatusStrip();
            this.comSelect_toolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.console_richTextBox = new S433_Setup.Components.ConsoleRichTextBox();
            this.main_statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // getDmp_button
            // 
            this.getDmp_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.getDmp_button.Location = new System.Drawing.Point(646, 411);
            this.getDmp_button.Name = "getDmp_button";
            this.getDmp_button.Size = new System.Drawing.Size(142, 23);
            this.getDmp_button.TabIndex = 3;
            this.getDmp_button.Text = "Считать из модема";
            this.getDmp_button.UseVisualStyleBackColor = true;
            this.getDmp_button.Click += new System.EventHandler(this.getDmp_button_Click);
            // 
            // set_button
            // 
            this.set_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.set_button.Location = new System.Drawing.Point(794, 411);
            this.set_button.Name = "set_button";
            this.set_button.Size = new System.Drawing.Size(142, 23);
            this.set_button.TabIndex = 3;
            this.set_button.Text = "Записать в модем";
            this.set_button.UseVisualStyleBackColor = true;
            this.set_button.Click += new System.EventHandler(this.set_button_Click);
            // 
            // save_button
            // 
            this.save_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.save_button.Location = new System.Drawing.Point(470, 411);
            this.save_button.Name = "save_button";
            this.save_button.Size = new System.Drawing.Size(142, 23);
            this.save_button.TabIndex = 3;
            this.save_button.Text = "Сохранить в файл";
            this.save_button.UseVisualStyleBackColor = true;
            this.save_button.Click += new System.EventHandler(this.save_button_Click);
            // 
            // open_button
            // 
            this.open_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.open_button.Location = new System.Drawing.Point(322, 411);
            this.open_button.Name = "open_button";
            this.open_button.Size = new System.Drawing.Size(142, 23);
            this.open_button.TabIndex = 3;
            this.open_button.Text = "Загрузить из файла";
            this.open_button.UseVisualStyleBackColor = true;
            this.open_button.Click += new System.EventHandler(this.open_button_Click);
            // 
            // default_button
            // 
            this.default_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.default_button.Location = new System.Drawing.Point(974, 411);
            this.default_button.Name = "default_button";
            this.default_button.Size = new System.Drawing.Size(142, 23);
            this.default_button.TabIndex = 3;
            this.default_button.Text = "Заводские значения";
            this.default_button.UseVisualStyleBackColor = true;
            this.default_button.Click += new System.EventHandler(this.default_button_Click);
            // 
            // info_toolStripStatusLabel
            // 
            this.info_toolStripStatusLabel.AutoSize = false;
            this.info_toolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.info_toolStripStatusLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.info_toolStripStatusLabel.Name = "info_toolStripStatusLabel";
            this.info_toolStripStatusLabel.Size = new System.Drawing.Size(928, 19);
            this.info_toolStripStatusLabel.Spring = true;
            this.info_toolStripStatusLabel.Text = "Устройство не подключено";
            this.info_toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // info_toolStripProgressBar
            // 
            this.info_toolStripProgressBar.AutoSize = false;
            this.info_toolStripProgressBar.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.info_toolStripProgressBar.Name = "info_toolStripProgressBar";
            this.info_toolStripProgressBar.Size = new System.Drawing.Size(100, 18);
            // 
            // main_statusStrip
            // 
            this.main_statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.info_toolStripStatusLabel,
            this.info_toolStripProgressBar,
            this.comSelect_toolStripDropDownButton});
            this.main_statusStrip.Location = new System.Drawing.Point(0, 702);
            this.main_statusStrip.Name = "main_statusStrip";
            this.main_statusStrip.Size = new System.Drawing.Size(1128, 24);
            this.main_statusStrip.TabIndex = 2;
            this.main_statusStrip.Text = "main_statusStrip";
            // 
            // comSelect_toolStripDropDownButton
            // 
            this.comSelect_toolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.comSelect_toolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("comSelect_toolStripDropDownButton.Image")));
            this.comSelect_toolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.comSelect_toolStripDropDownButton.Name = "comSelect_toolStripDropDownButton";
            this.comSelect_toolStripDropDownButton.Size = new System.Drawing.Size(83, 22);
            this.comSelect_toolStripDropDownButton.Text = "Изменить...";
            this.comSelect_toolStripDropDownButton.Click += new System.EventHandler(this.comSelect_toolStripDropDownButton_Click);
            // 
            // console_richTextBox
            // 
            this.console_richTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.console_richTextBox.Font = new System.Drawing.Font("Courier New", 10F);
            this.console_richTextBox.ForeColor = System.Drawing.Color.Black;
            this.console_richTextBox.Location = new System.Drawing.Point(0, 442);
            this.console_richTextBox.Name = "console_richTextBox";
            this.console_richTextBox.Size = new System.Drawing.Size(1128, 257);
            this.console_richTextBox.TabIndex = 1;
            this.console_richTextBox.Text = "";
            // 
            // S433SetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1128, 726);
            this.Controls.Add(this.set_button);
            this.Controls.Add(this.default_button);
            this.Controls.Add(this.open_button);
            this.Controls.Add(this.save_button);
            this.Controls.Add(this.getDmp_button);
            this.Controls.Add(this.main_statusStrip);
            this.Controls.Add(this.console_richTextBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1144, 604);
            this.Name = "S433SetupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Конфигуратор - Спектр 433";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.S433SetupForm_FormClosing);
            this.Resize += new System.EventHandler(this.S433SetupForm_Resize);
            this.main_statusStrip.ResumeLayout(false);
            this.main_statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private S433_Setup.Components.ConsoleRichTextBox console_richTextBox;
        private System.Windows.Forms.Button getDmp_button;
        private System.Windows.Forms.Button set_button;
        private System.Windows.Forms.Button save_button;
        private System.Windows.Forms.Button open_button;
        private System.Windows.Forms.Button default_button;
        private System.Windows.Forms.ToolStripStatusLabel info_toolStripStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar info_toolStripProgressBar;
        private System.Windows.Forms.ToolStripDropDownButton comSelect_toolStripDropDownButton;
        private System.Windows.Forms.StatusStrip main_statusStrip;
    }
}
