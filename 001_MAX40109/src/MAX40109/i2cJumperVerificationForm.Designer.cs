namespace MAX40109
{
    partial class i2cJumperVerificationForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(i2cJumperVerificationForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.jumperTabControl = new LookAndFeel.ADITabControl();
            this.i2cTabPage = new System.Windows.Forms.TabPage();
            this.j7_i2c_CheckBox = new LookAndFeel.ADICheckBox();
            this.j3_i2c_CheckBox = new LookAndFeel.ADICheckBox();
            this.spiTabPage = new System.Windows.Forms.TabPage();
            this.j7_spi_CheckBox = new LookAndFeel.ADICheckBox();
            this.j6_spi_CheckBox = new LookAndFeel.ADICheckBox();
            this.j4_spi_CheckBox = new LookAndFeel.ADICheckBox();
            this.j3_spi_CheckBox = new LookAndFeel.ADICheckBox();
            this.owTabPage = new System.Windows.Forms.TabPage();
            this.j12_ow_CheckBox = new LookAndFeel.ADICheckBox();
            this.OKButton = new LookAndFeel.ADIButton();
            this.panel1.SuspendLayout();
            this.jumperTabControl.SuspendLayout();
            this.i2cTabPage.SuspendLayout();
            this.spiTabPage.SuspendLayout();
            this.owTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.jumperTabControl);
            this.panel1.Controls.Add(this.OKButton);
            this.panel1.Location = new System.Drawing.Point(1, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(198, 194);
            this.panel1.TabIndex = 0;
            // 
            // jumperTabControl
            // 
            this.jumperTabControl.Controls.Add(this.i2cTabPage);
            this.jumperTabControl.Controls.Add(this.spiTabPage);
            this.jumperTabControl.Controls.Add(this.owTabPage);
            this.jumperTabControl.Font = new System.Drawing.Font("Arial", 9F);
            this.jumperTabControl.Location = new System.Drawing.Point(3, 3);
            this.jumperTabControl.Name = "jumperTabControl";
            this.jumperTabControl.SelectedIndex = 0;
            this.jumperTabControl.Size = new System.Drawing.Size(188, 154);
            this.jumperTabControl.TabIndex = 3;
            // 
            // i2cTabPage
            // 
            this.i2cTabPage.Controls.Add(this.j7_i2c_CheckBox);
            this.i2cTabPage.Controls.Add(this.j3_i2c_CheckBox);
            this.i2cTabPage.Location = new System.Drawing.Point(4, 25);
            this.i2cTabPage.Name = "i2cTabPage";
            this.i2cTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.i2cTabPage.Size = new System.Drawing.Size(180, 125);
            this.i2cTabPage.TabIndex = 0;
            this.i2cTabPage.Text = "I2C";
            this.i2cTabPage.UseVisualStyleBackColor = true;
            // 
            // j7_i2c_CheckBox
            // 
            this.j7_i2c_CheckBox.AutoSize = true;
            this.j7_i2c_CheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.j7_i2c_CheckBox.Location = new System.Drawing.Point(60, 65);
            this.j7_i2c_CheckBox.Name = "j7_i2c_CheckBox";
            this.j7_i2c_CheckBox.Size = new System.Drawing.Size(60, 17);
            this.j7_i2c_CheckBox.TabIndex = 3;
            this.j7_i2c_CheckBox.Text = "J7: 1-2";
            this.j7_i2c_CheckBox.UseVisualStyleBackColor = true;
            this.j7_i2c_CheckBox.CheckedChanged += new System.EventHandler(this.jumper_CheckBox_CheckedChanged);
            // 
            // j3_i2c_CheckBox
            // 
            this.j3_i2c_CheckBox.AutoSize = true;
            this.j3_i2c_CheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.j3_i2c_CheckBox.Location = new System.Drawing.Point(60, 42);
            this.j3_i2c_CheckBox.Name = "j3_i2c_CheckBox";
            this.j3_i2c_CheckBox.Size = new System.Drawing.Size(60, 17);
            this.j3_i2c_CheckBox.TabIndex = 2;
            this.j3_i2c_CheckBox.Text = "J3: 1-2";
            this.j3_i2c_CheckBox.UseVisualStyleBackColor = true;
            this.j3_i2c_CheckBox.CheckedChanged += new System.EventHandler(this.jumper_CheckBox_CheckedChanged);
            // 
            // spiTabPage
            // 
            this.spiTabPage.Controls.Add(this.j7_spi_CheckBox);
            this.spiTabPage.Controls.Add(this.j6_spi_CheckBox);
            this.spiTabPage.Controls.Add(this.j4_spi_CheckBox);
            this.spiTabPage.Controls.Add(this.j3_spi_CheckBox);
            this.spiTabPage.Location = new System.Drawing.Point(4, 25);
            this.spiTabPage.Name = "spiTabPage";
            this.spiTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.spiTabPage.Size = new System.Drawing.Size(180, 125);
            this.spiTabPage.TabIndex = 1;
            this.spiTabPage.Text = "SPI";
            this.spiTabPage.UseVisualStyleBackColor = true;
            this.spiTabPage.Click += new System.EventHandler(this.spiTabPage_Click);
            // 
            // j7_spi_CheckBox
            // 
            this.j7_spi_CheckBox.AutoSize = true;
            this.j7_spi_CheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.j7_spi_CheckBox.Location = new System.Drawing.Point(60, 91);
            this.j7_spi_CheckBox.Name = "j7_spi_CheckBox";
            this.j7_spi_CheckBox.Size = new System.Drawing.Size(60, 17);
            this.j7_spi_CheckBox.TabIndex = 3;
            this.j7_spi_CheckBox.Text = "J7: 2-3";
            this.j7_spi_CheckBox.UseVisualStyleBackColor = true;
            this.j7_spi_CheckBox.CheckedChanged += new System.EventHandler(this.jumper_CheckBox_CheckedChanged);
            // 
            // j6_spi_CheckBox
            // 
            this.j6_spi_CheckBox.AutoSize = true;
            this.j6_spi_CheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.j6_spi_CheckBox.Location = new System.Drawing.Point(60, 66);
            this.j6_spi_CheckBox.Name = "j6_spi_CheckBox";
            this.j6_spi_CheckBox.Size = new System.Drawing.Size(60, 17);
            this.j6_spi_CheckBox.TabIndex = 2;
            this.j6_spi_CheckBox.Text = "J6: 1-2";
            this.j6_spi_CheckBox.UseVisualStyleBackColor = true;
            this.j6_spi_CheckBox.CheckedChanged += new System.EventHandler(this.jumper_CheckBox_CheckedChanged);
            // 
            // j4_spi_CheckBox
            // 
            this.j4_spi_CheckBox.AutoSize = true;
            this.j4_spi_CheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.j4_spi_CheckBox.Location = new System.Drawing.Point(60, 41);
            this.j4_spi_CheckBox.Name = "j4_spi_CheckBox";
            this.j4_spi_CheckBox.Size = new System.Drawing.Size(60, 17);
            this.j4_spi_CheckBox.TabIndex = 1;
            this.j4_spi_CheckBox.Text = "J4: 2-3";
            this.j4_spi_CheckBox.UseVisualStyleBackColor = true;
            this.j4_spi_CheckBox.CheckedChanged += new System.EventHandler(this.jumper_CheckBox_CheckedChanged);
            // 
            // j3_spi_CheckBox
            // 
            this.j3_spi_CheckBox.AutoSize = true;
            this.j3_spi_CheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.j3_spi_CheckBox.Location = new System.Drawing.Point(60, 16);
            this.j3_spi_CheckBox.Name = "j3_spi_CheckBox";
            this.j3_spi_CheckBox.Size = new System.Drawing.Size(60, 17);
            this.j3_spi_CheckBox.TabIndex = 0;
            this.j3_spi_CheckBox.Text = "J3: 2-3";
            this.j3_spi_CheckBox.UseVisualStyleBackColor = true;
            this.j3_spi_CheckBox.CheckedChanged += new System.EventHandler(this.jumper_CheckBox_CheckedChanged);
            // 
            // owTabPage
            // 
            this.owTabPage.Controls.Add(this.j12_ow_CheckBox);
            this.owTabPage.Location = new System.Drawing.Point(4, 25);
            this.owTabPage.Name = "owTabPage";
            this.owTabPage.Size = new System.Drawing.Size(180, 125);
            this.owTabPage.TabIndex = 2;
            this.owTabPage.Text = "1-Wire";
            this.owTabPage.UseVisualStyleBackColor = true;
            // 
            // j12_ow_CheckBox
            // 
            this.j12_ow_CheckBox.AutoSize = true;
            this.j12_ow_CheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.j12_ow_CheckBox.Location = new System.Drawing.Point(57, 54);
            this.j12_ow_CheckBox.Name = "j12_ow_CheckBox";
            this.j12_ow_CheckBox.Size = new System.Drawing.Size(67, 17);
            this.j12_ow_CheckBox.TabIndex = 0;
            this.j12_ow_CheckBox.Text = "J12: 1-2";
            this.j12_ow_CheckBox.UseVisualStyleBackColor = true;
            this.j12_ow_CheckBox.CheckedChanged += new System.EventHandler(this.jumper_CheckBox_CheckedChanged);
            // 
            // OKButton
            // 
            this.OKButton.Enabled = false;
            this.OKButton.Location = new System.Drawing.Point(62, 163);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseMnemonic = false;
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // i2cJumperVerificationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(200, 198);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "i2cJumperVerificationForm";
            this.Text = "Jumper Verification";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.i2cJumperVerificationForm_FormClosed);
            this.panel1.ResumeLayout(false);
            this.jumperTabControl.ResumeLayout(false);
            this.i2cTabPage.ResumeLayout(false);
            this.i2cTabPage.PerformLayout();
            this.spiTabPage.ResumeLayout(false);
            this.spiTabPage.PerformLayout();
            this.owTabPage.ResumeLayout(false);
            this.owTabPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private LookAndFeel.ADIButton OKButton;
        private LookAndFeel.ADITabControl jumperTabControl;
        private System.Windows.Forms.TabPage i2cTabPage;
        private LookAndFeel.ADICheckBox j7_i2c_CheckBox;
        private LookAndFeel.ADICheckBox j3_i2c_CheckBox;
        private System.Windows.Forms.TabPage spiTabPage;
        private LookAndFeel.ADICheckBox j7_spi_CheckBox;
        private LookAndFeel.ADICheckBox j6_spi_CheckBox;
        private LookAndFeel.ADICheckBox j4_spi_CheckBox;
        private LookAndFeel.ADICheckBox j3_spi_CheckBox;
        private System.Windows.Forms.TabPage owTabPage;
        private LookAndFeel.ADICheckBox j12_ow_CheckBox;
    }
}
