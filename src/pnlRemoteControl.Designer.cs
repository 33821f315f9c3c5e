namespace SDRSharp.DDETracker
{
    partial class pnlRemoteControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.optionBtn = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.aziValueLbl = new System.Windows.Forms.Label();
            this.eleValueLbl = new System.Windows.Forms.Label();
            this.frequencyValueLbl = new System.Windows.Forms.Label();
            this.nameValueLbl = new System.Windows.Forms.Label();
            this.frequencyLbl = new System.Windows.Forms.Label();
            this.azimuthLbl = new System.Windows.Forms.Label();
            this.elevationLbl = new System.Windows.Forms.Label();
            this.nameLbl = new System.Windows.Forms.Label();
            this.connectBtn = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.optionBtn);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.connectBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(211, 166);
            this.panel1.TabIndex = 0;
            // 
            // optionBtn
            // 
            this.optionBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.optionBtn.Location = new System.Drawing.Point(133, 122);
            this.optionBtn.Name = "optionBtn";
            this.optionBtn.Size = new System.Drawing.Size(75, 23);
            this.optionBtn.TabIndex = 2;
            this.optionBtn.Text = "Options";
            this.optionBtn.UseVisualStyleBackColor = true;
            this.optionBtn.Click += new System.EventHandler(this.optionsBtn_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.aziValueLbl);
            this.groupBox1.Controls.Add(this.eleValueLbl);
            this.groupBox1.Controls.Add(this.frequencyValueLbl);
            this.groupBox1.Controls.Add(this.nameValueLbl);
            this.groupBox1.Controls.Add(this.frequencyLbl);
            this.groupBox1.Controls.Add(this.azimuthLbl);
            this.groupBox1.Controls.Add(this.elevationLbl);
            this.groupBox1.Controls.Add(this.nameLbl);
            this.groupBox1.Location = new System.Drawing.Point(3, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(205, 101);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "pnlRemoteControl";
            // 
            // aziValueLbl
            // 
            this.aziValueLbl.AutoSize = true;
            this.aziValueLbl.Location = new System.Drawing.Point(56, 75);
            this.aziValueLbl.Name = "aziValueLbl";
            this.aziValueLbl.Size = new System.Drawing.Size(13, 13);
            this.aziValueLbl.TabIndex = 9;
            this.aziValueLbl.Text = "0";
            // 
            // eleValueLbl
            // 
            this.eleValueLbl.AutoSize = true;
            this.eleValueLbl.Location = new System.Drawing.Point(157, 75);
            this.eleValueLbl.Name = "eleValueLbl";
            this.eleValueLbl.Size = new System.Drawing.Size(13, 13);
            this.eleValueLbl.TabIndex = 8;
            this.eleValueLbl.Text = "0";
            // 
            // frequencyValueLbl
            // 
            this.frequencyValueLbl.AutoSize = true;
            this.frequencyValueLbl.Location = new System.Drawing.Point(100, 47);
            this.frequencyValueLbl.Name = "frequencyValueLbl";
            this.frequencyValueLbl.Size = new System.Drawing.Size(29, 13);
            this.frequencyValueLbl.TabIndex = 6;
            this.frequencyValueLbl.Text = "0 Hz";
            // 
            // nameValueLbl
            // 
            this.nameValueLbl.AutoSize = true;
            this.nameValueLbl.Location = new System.Drawing.Point(100, 27);
            this.nameValueLbl.Name = "nameValueLbl";
            this.nameValueLbl.Size = new System.Drawing.Size(33, 13);
            this.nameValueLbl.TabIndex = 5;
            this.nameValueLbl.Text = "None";
            // 
            // frequencyLbl
            // 
            this.frequencyLbl.AutoSize = true;
            this.frequencyLbl.Location = new System.Drawing.Point(6, 47);
            this.frequencyLbl.Name = "frequencyLbl";
            this.frequencyLbl.Size = new System.Drawing.Size(51, 13);
            this.frequencyLbl.TabIndex = 4;
            this.frequencyLbl.Text = "Downlink";
            // 
            // azimuthLbl
            // 
            this.azimuthLbl.AutoSize = true;
            this.azimuthLbl.Location = new System.Drawing.Point(6, 75);
            this.azimuthLbl.Name = "azimuthLbl";
            this.azimuthLbl.Size = new System.Drawing.Size(44, 13);
            this.azimuthLbl.TabIndex = 3;
            this.azimuthLbl.Text = "Azimuth";
            // 
            // elevationLbl
            // 
            this.elevationLbl.AutoSize = true;
            this.elevationLbl.Location = new System.Drawing.Point(100, 75);
            this.elevationLbl.Name = "elevationLbl";
            this.elevationLbl.Size = new System.Drawing.Size(51, 13);
            this.elevationLbl.TabIndex = 2;
            this.elevationLbl.Text = "Elevation";
            // 
            // nameLbl
            // 
            this.nameLbl.AutoSize = true;
            this.nameLbl.Location = new System.Drawing.Point(6, 27);
            this.nameLbl.Name = "nameLbl";
            this.nameLbl.Size = new System.Drawing.Size(35, 13);
            this.nameLbl.TabIndex = 0;
            this.nameLbl.Text = "Name";
            // 
            // connectBtn
            // 
            this.connectBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.connectBtn.Location = new System.Drawing.Point(3, 122);
            this.connectBtn.Name = "connectBtn";
            this.connectBtn.Size = new System.Drawing.Size(75, 23);
            this.connectBtn.TabIndex = 0;
            this.connectBtn.Text = "Connect";
            this.connectBtn.UseVisualStyleBackColor = true;
            this.connectBtn.Click += new System.EventHandler(this.connectBtn_Click);
            // 
            // pnlRemoteControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "pnlRemoteControl";
            this.Size = new System.Drawing.Size(211, 166);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button optionBtn;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label azimuthLbl;
        private System.Windows.Forms.Label elevationLbl;
        private System.Windows.Forms.Label nameLbl;
        private System.Windows.Forms.Button connectBtn;
        private System.Windows.Forms.Label frequencyLbl;
        private System.Windows.Forms.Label eleValueLbl;
        private System.Windows.Forms.Label frequencyValueLbl;
        private System.Windows.Forms.Label nameValueLbl;
        private System.Windows.Forms.Label aziValueLbl;
    }
}
