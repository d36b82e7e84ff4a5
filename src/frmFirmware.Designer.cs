namespace IxneZa
{
    partial class frmFirmware
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.Panel5 = new System.Windows.Forms.Panel();
            this.btnSelectAPPPath = new System.Windows.Forms.Button();
            this.btnSelectIAPPath = new System.Windows.Forms.Button();
            this.txtAPPPath = new System.Windows.Forms.TextBox();
            this.txtIAPPath = new System.Windows.Forms.TextBox();
            this.btnPX = new System.Windows.Forms.Button();
            this.btnOpenProt = new System.Windows.Forms.Button();
            this.cmbPortName = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbIAPPageSize = new System.Windows.Forms.Label();
            this.lbAppPageSize = new System.Windows.Forms.Label();
            this.lbIAPSize = new System.Windows.Forms.Label();
            this.lbAppSize = new System.Windows.Forms.Label();
            this.Panel6 = new System.Windows.Forms.Panel();
            this.MessageList = new System.Windows.Forms.ListBox();
            this.btnProgramNow = new System.Windows.Forms.Button();
            this.rtxtMessage = new System.Windows.Forms.RichTextBox();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.Panel8 = new System.Windows.Forms.Panel();
            this.Status = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblWarning1 = new System.Windows.Forms.Label();
            this.lbMessage = new System.Windows.Forms.Label();
            this.Panel5.SuspendLayout();
            this.Panel6.SuspendLayout();
            this.Panel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(164)))), ((int)(((byte)(250)))));
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 26F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1031, 80);
            this.lblTitle.TabIndex = 91;
            this.lblTitle.Text = "Firmware Upgrade";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Click += new System.EventHandler(this.lblTitle_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Location = new System.Drawing.Point(42, 482);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(155, 95);
            this.btnClose.TabIndex = 92;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // Panel5
            // 
            this.Panel5.BackColor = System.Drawing.Color.LightSkyBlue;
            this.Panel5.Controls.Add(this.btnSelectAPPPath);
            this.Panel5.Controls.Add(this.btnSelectIAPPath);
            this.Panel5.Controls.Add(this.txtAPPPath);
            this.Panel5.Controls.Add(this.txtIAPPath);
            this.Panel5.Controls.Add(this.btnPX);
            this.Panel5.Controls.Add(this.btnOpenProt);
            this.Panel5.Controls.Add(this.cmbPortName);
            this.Panel5.Controls.Add(this.label8);
            this.Panel5.Controls.Add(this.label1);
            this.Panel5.Controls.Add(this.label7);
            this.Panel5.Controls.Add(this.label3);
            this.Panel5.Controls.Add(this.label2);
            this.Panel5.Controls.Add(this.label6);
            this.Panel5.Controls.Add(this.label5);
            this.Panel5.Controls.Add(this.lbIAPPageSize);
            this.Panel5.Controls.Add(this.lbAppPageSize);
            this.Panel5.Controls.Add(this.lbIAPSize);
            this.Panel5.Controls.Add(this.lbAppSize);
            this.Panel5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Panel5.Location = new System.Drawing.Point(8, 88);
            this.Panel5.Name = "Panel5";
            this.Panel5.Size = new System.Drawing.Size(788, 233);
            this.Panel5.TabIndex = 93;
            // 
            // btnSelectAPPPath
            // 
            this.btnSelectAPPPath.Location = new System.Drawing.Point(687, 185);
            this.btnSelectAPPPath.Name = "btnSelectAPPPath";
            this.btnSelectAPPPath.Size = new System.Drawing.Size(45, 32);
            this.btnSelectAPPPath.TabIndex = 26;
            this.btnSelectAPPPath.Text = ">>";
            this.btnSelectAPPPath.UseVisualStyleBackColor = true;
            this.btnSelectAPPPath.Click += new System.EventHandler(this.btnSelectAPPPath_Click);
            // 
            // btnSelectIAPPath
            // 
            this.btnSelectIAPPath.Location = new System.Drawing.Point(323, 185);
            this.btnSelectIAPPath.Name = "btnSelectIAPPath";
            this.btnSelectIAPPath.Size = new System.Drawing.Size(44, 32);
            this.btnSelectIAPPath.TabIndex = 26;
            this.btnSelectIAPPath.Text = ">>";
            this.btnSelectIAPPath.UseVisualStyleBackColor = true;
            this.btnSelectIAPPath.Click += new System.EventHandler(this.btnSelectIAPPath_Click);
            // 
            // txtAPPPath
            // 
            this.txtAPPPath.Location = new System.Drawing.Point(383, 186);
            this.txtAPPPath.Name = "txtAPPPath";
            this.txtAPPPath.ReadOnly = true;
            this.txtAPPPath.Size = new System.Drawing.Size(305, 29);
            this.txtAPPPath.TabIndex = 27;
            // 
            // txtIAPPath
            // 
            this.txtIAPPath.Location = new System.Drawing.Point(18, 186);
            this.txtIAPPath.Name = "txtIAPPath";
            this.txtIAPPath.ReadOnly = true;
            this.txtIAPPath.Size = new System.Drawing.Size(307, 29);
            this.txtIAPPath.TabIndex = 27;
            // 
            // btnPX
            // 
            this.btnPX.Location = new System.Drawing.Point(667, 95);
            this.btnPX.Name = "btnPX";
            this.btnPX.Size = new System.Drawing.Size(106, 37);
            this.btnPX.TabIndex = 25;
            this.btnPX.Text = "PX";
            this.btnPX.UseVisualStyleBackColor = true;
            this.btnPX.Visible = false;
            this.btnPX.Click += new System.EventHandler(this.btnPX_Click);
            // 
            // btnOpenProt
            // 
            this.btnOpenProt.BackColor = System.Drawing.Color.Transparent;
            this.btnOpenProt.Location = new System.Drawing.Point(667, 21);
            this.btnOpenProt.Name = "btnOpenProt";
            this.btnOpenProt.Size = new System.Drawing.Size(106, 63);
            this.btnOpenProt.TabIndex = 24;
            this.btnOpenProt.Text = "Open Port";
            this.btnOpenProt.UseVisualStyleBackColor = false;
            this.btnOpenProt.Visible = false;
            this.btnOpenProt.Click += new System.EventHandler(this.btnOpenProt_Click);
            // 
            // cmbPortName
            // 
            this.cmbPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortName.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbPortName.FormattingEnabled = true;
            this.cmbPortName.Location = new System.Drawing.Point(436, 34);
            this.cmbPortName.Name = "cmbPortName";
            this.cmbPortName.Size = new System.Drawing.Size(184, 36);
            this.cmbPortName.TabIndex = 22;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(204, 84);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 21);
            this.label8.TabIndex = 1;
            this.label8.Text = "App Size:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(432, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 21);
            this.label1.TabIndex = 2;
            this.label1.Text = "Port:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(204, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 21);
            this.label7.TabIndex = 2;
            this.label7.Text = "IAP Size:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(385, 162);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 21);
            this.label3.TabIndex = 3;
            this.label3.Text = "APP File Path:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 162);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 21);
            this.label2.TabIndex = 3;
            this.label2.Text = "IAP File Path:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(25, 84);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(123, 21);
            this.label6.TabIndex = 3;
            this.label6.Text = "APP Page Size:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(25, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(118, 21);
            this.label5.TabIndex = 4;
            this.label5.Text = "IAP Page Size:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbIAPPageSize
            // 
            this.lbIAPPageSize.AutoSize = true;
            this.lbIAPPageSize.ForeColor = System.Drawing.Color.Black;
            this.lbIAPPageSize.Location = new System.Drawing.Point(25, 42);
            this.lbIAPPageSize.Name = "lbIAPPageSize";
            this.lbIAPPageSize.Size = new System.Drawing.Size(42, 21);
            this.lbIAPPageSize.TabIndex = 6;
            this.lbIAPPageSize.Text = "xxxx";
            // 
            // lbAppPageSize
            // 
            this.lbAppPageSize.AutoSize = true;
            this.lbAppPageSize.ForeColor = System.Drawing.Color.Black;
            this.lbAppPageSize.Location = new System.Drawing.Point(25, 111);
            this.lbAppPageSize.Name = "lbAppPageSize";
            this.lbAppPageSize.Size = new System.Drawing.Size(42, 21);
            this.lbAppPageSize.TabIndex = 7;
            this.lbAppPageSize.Text = "xxxx";
            // 
            // lbIAPSize
            // 
            this.lbIAPSize.AutoSize = true;
            this.lbIAPSize.ForeColor = System.Drawing.Color.Black;
            this.lbIAPSize.Location = new System.Drawing.Point(204, 42);
            this.lbIAPSize.Name = "lbIAPSize";
            this.lbIAPSize.Size = new System.Drawing.Size(42, 21);
            this.lbIAPSize.TabIndex = 8;
            this.lbIAPSize.Text = "xxxx";
            // 
            // lbAppSize
            // 
            this.lbAppSize.AutoSize = true;
            this.lbAppSize.ForeColor = System.Drawing.Color.Black;
            this.lbAppSize.Location = new System.Drawing.Point(204, 111);
            this.lbAppSize.Name = "lbAppSize";
            this.lbAppSize.Size = new System.Drawing.Size(42, 21);
            this.lbAppSize.TabIndex = 9;
            this.lbAppSize.Text = "xxxx";
            // 
            // Panel6
            // 
            this.Panel6.BackColor = System.Drawing.Color.LightSkyBlue;
            this.Panel6.Controls.Add(this.MessageList);
            this.Panel6.Controls.Add(this.btnProgramNow);
            this.Panel6.Controls.Add(this.btnClose);
            this.Panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.Panel6.Location = new System.Drawing.Point(804, 80);
            this.Panel6.Name = "Panel6";
            this.Panel6.Size = new System.Drawing.Size(227, 589);
            this.Panel6.TabIndex = 94;
            // 
            // MessageList
            // 
            this.MessageList.ItemHeight = 17;
            this.MessageList.Location = new System.Drawing.Point(10, 7);
            this.MessageList.Name = "MessageList";
            this.MessageList.Size = new System.Drawing.Size(208, 327);
            this.MessageList.TabIndex = 0;
            // 
            // btnProgramNow
            // 
            this.btnProgramNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProgramNow.BackColor = System.Drawing.Color.Transparent;
            this.btnProgramNow.Location = new System.Drawing.Point(42, 358);
            this.btnProgramNow.Name = "btnProgramNow";
            this.btnProgramNow.Size = new System.Drawing.Size(155, 95);
            this.btnProgramNow.TabIndex = 92;
            this.btnProgramNow.Text = "Program Now";
            this.btnProgramNow.UseVisualStyleBackColor = false;
            this.btnProgramNow.Click += new System.EventHandler(this.btnProgramNow_Click);
            // 
            // rtxtMessage
            // 
            this.rtxtMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rtxtMessage.Location = new System.Drawing.Point(0, 544);
            this.rtxtMessage.Name = "rtxtMessage";
            this.rtxtMessage.Size = new System.Drawing.Size(804, 125);
            this.rtxtMessage.TabIndex = 95;
            this.rtxtMessage.Text = "";
            // 
            // serialPort1
            // 
            this.serialPort1.BaudRate = 19200;
            this.serialPort1.PortName = "COM3";
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Panel8
            // 
            this.Panel8.BackColor = System.Drawing.Color.LightSkyBlue;
            this.Panel8.Controls.Add(this.Status);
            this.Panel8.Controls.Add(this.lblProgress);
            this.Panel8.Controls.Add(this.label9);
            this.Panel8.Controls.Add(this.ProgressBar);
            this.Panel8.Location = new System.Drawing.Point(12, 327);
            this.Panel8.Name = "Panel8";
            this.Panel8.Size = new System.Drawing.Size(784, 95);
            this.Panel8.TabIndex = 96;
            // 
            // Status
            // 
            this.Status.Font = new System.Drawing.Font("Tahoma", 11F);
            this.Status.Location = new System.Drawing.Point(10, 71);
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(406, 20);
            this.Status.TabIndex = 0;
            this.Status.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblProgress
            // 
            this.lblProgress.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblProgress.Location = new System.Drawing.Point(101, 7);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(87, 20);
            this.lblProgress.TabIndex = 1;
            this.lblProgress.Text = "0% done";
            this.lblProgress.Visible = false;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(10, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(87, 20);
            this.label9.TabIndex = 2;
            this.label9.Text = "Progress:";
            // 
            // ProgressBar
            // 
            this.ProgressBar.Location = new System.Drawing.Point(10, 30);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(750, 40);
            this.ProgressBar.TabIndex = 3;
            // 
            // lblWarning1
            // 
            this.lblWarning1.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold);
            this.lblWarning1.ForeColor = System.Drawing.Color.Red;
            this.lblWarning1.Location = new System.Drawing.Point(6, 442);
            this.lblWarning1.Name = "lblWarning1";
            this.lblWarning1.Size = new System.Drawing.Size(790, 40);
            this.lblWarning1.TabIndex = 97;
            this.lblWarning1.Text = "WARNING:  DO NOT turn off the power switch!!!";
            this.lblWarning1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblWarning1.Visible = false;
            // 
            // lbMessage
            // 
            this.lbMessage.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold);
            this.lbMessage.ForeColor = System.Drawing.Color.Red;
            this.lbMessage.Location = new System.Drawing.Point(27, 491);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(769, 40);
            this.lbMessage.TabIndex = 98;
            this.lbMessage.Text = "Upgrade OK!";
            this.lbMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbMessage.Visible = false;
            // 
            // frmFirmware
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1031, 669);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.lblWarning1);
            this.Controls.Add(this.Panel8);
            this.Controls.Add(this.rtxtMessage);
            this.Controls.Add(this.Panel6);
            this.Controls.Add(this.Panel5);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximumSize = new System.Drawing.Size(1047, 708);
            this.MinimumSize = new System.Drawing.Size(1047, 708);
            this.Name = "frmFirmware";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmMain";
            this.Load += new System.EventHandler(this.frmFirmware_Load);
            this.Panel5.ResumeLayout(false);
            this.Panel5.PerformLayout();
            this.Panel6.ResumeLayout(false);
            this.Panel8.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Panel Panel5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbIAPPageSize;
        private System.Windows.Forms.Label lbAppPageSize;
        private System.Windows.Forms.Label lbIAPSize;
        private System.Windows.Forms.Label lbAppSize;
        private System.Windows.Forms.Panel Panel6;
        private System.Windows.Forms.ListBox MessageList;
        private System.Windows.Forms.Button btnProgramNow;
        private System.Windows.Forms.RichTextBox rtxtMessage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbPortName;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.Button btnOpenProt;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel Panel8;
        private System.Windows.Forms.Label Status;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ProgressBar ProgressBar;
        private System.Windows.Forms.Label lblWarning1;
        private System.Windows.Forms.Label lbMessage;
        private System.Windows.Forms.Button btnPX;
        private System.Windows.Forms.Button btnSelectIAPPath;
        private System.Windows.Forms.TextBox txtIAPPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSelectAPPPath;
        private System.Windows.Forms.TextBox txtAPPPath;
        private System.Windows.Forms.Label label3;

    }
}
