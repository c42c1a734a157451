namespace MobileLiteConfig {
    partial class Form1 {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.cbEnableMulticast = new System.Windows.Forms.CheckBox();
            this.lbMuticastAddr = new System.Windows.Forms.Label();
            this.tbMulticastAddr = new System.Windows.Forms.TextBox();
            this.lbMuticastPort = new System.Windows.Forms.Label();
            this.tbMulticastPort = new System.Windows.Forms.TextBox();
            this.lbTTL = new System.Windows.Forms.Label();
            this.tbTTL = new System.Windows.Forms.TextBox();
            this.lbInterface = new System.Windows.Forms.Label();
            this.comboInterface = new System.Windows.Forms.ComboBox();
            this.btnAppy = new System.Windows.Forms.Button();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.lbServerPort = new System.Windows.Forms.Label();
            this.tbServerPort = new System.Windows.Forms.TextBox();
            this.cbEnableAES = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbP2PEnable = new System.Windows.Forms.CheckBox();
            this.picQRcode = new System.Windows.Forms.PictureBox();
            this.lbP2P = new System.Windows.Forms.Label();
            this.btnRegenerate = new System.Windows.Forms.Button();
            this.lbPort = new System.Windows.Forms.Label();
            this.cbP2pPort = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQRcode)).BeginInit();
            this.SuspendLayout();
            // 
            // cbEnableMulticast
            // 
            this.cbEnableMulticast.AutoSize = true;
            this.cbEnableMulticast.Location = new System.Drawing.Point(7, 64);
            this.cbEnableMulticast.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbEnableMulticast.Name = "cbEnableMulticast";
            this.cbEnableMulticast.Size = new System.Drawing.Size(125, 19);
            this.cbEnableMulticast.TabIndex = 0;
            this.cbEnableMulticast.Text = "Enable Multicast";
            this.cbEnableMulticast.UseVisualStyleBackColor = true;
            this.cbEnableMulticast.CheckedChanged += new System.EventHandler(this.cbEnableMulticast_CheckedChanged);
            // 
            // lbMuticastAddr
            // 
            this.lbMuticastAddr.AutoSize = true;
            this.lbMuticastAddr.Location = new System.Drawing.Point(7, 93);
            this.lbMuticastAddr.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lbMuticastAddr.Name = "lbMuticastAddr";
            this.lbMuticastAddr.Size = new System.Drawing.Size(109, 15);
            this.lbMuticastAddr.TabIndex = 1;
            this.lbMuticastAddr.Text = "Multicast Address";
            // 
            // tbMulticastAddr
            // 
            this.tbMulticastAddr.Location = new System.Drawing.Point(7, 117);
            this.tbMulticastAddr.Margin = new System.Windows.Forms.Padding(4);
            this.tbMulticastAddr.MaxLength = 16;
            this.tbMulticastAddr.Name = "tbMulticastAddr";
            this.tbMulticastAddr.Size = new System.Drawing.Size(344, 25);
            this.tbMulticastAddr.TabIndex = 2;
            // 
            // lbMuticastPort
            // 
            this.lbMuticastPort.AutoSize = true;
            this.lbMuticastPort.Location = new System.Drawing.Point(7, 151);
            this.lbMuticastPort.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lbMuticastPort.Name = "lbMuticastPort";
            this.lbMuticastPort.Size = new System.Drawing.Size(119, 15);
            this.lbMuticastPort.TabIndex = 3;
            this.lbMuticastPort.Text = "Multicast Port Start";
            // 
            // tbMulticastPort
            // 
            this.tbMulticastPort.Location = new System.Drawing.Point(7, 175);
            this.tbMulticastPort.Margin = new System.Windows.Forms.Padding(4);
            this.tbMulticastPort.MaxLength = 5;
            this.tbMulticastPort.Name = "tbMulticastPort";
            this.tbMulticastPort.Size = new System.Drawing.Size(132, 25);
            this.tbMulticastPort.TabIndex = 4;
            // 
            // lbTTL
            // 
            this.lbTTL.AutoSize = true;
            this.lbTTL.Location = new System.Drawing.Point(7, 209);
            this.lbTTL.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lbTTL.Name = "lbTTL";
            this.lbTTL.Size = new System.Drawing.Size(34, 15);
            this.lbTTL.TabIndex = 5;
            this.lbTTL.Text = "TTL";
            // 
            // tbTTL
            // 
            this.tbTTL.Location = new System.Drawing.Point(7, 233);
            this.tbTTL.Margin = new System.Windows.Forms.Padding(4);
            this.tbTTL.MaxLength = 5;
            this.tbTTL.Name = "tbTTL";
            this.tbTTL.Size = new System.Drawing.Size(132, 25);
            this.tbTTL.TabIndex = 6;
            // 
            // lbInterface
            // 
            this.lbInterface.AutoSize = true;
            this.lbInterface.Location = new System.Drawing.Point(7, 267);
            this.lbInterface.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lbInterface.Name = "lbInterface";
            this.lbInterface.Size = new System.Drawing.Size(106, 15);
            this.lbInterface.TabIndex = 7;
            this.lbInterface.Text = "Interface Address";
            // 
            // comboInterface
            // 
            this.comboInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInterface.FormattingEnabled = true;
            this.comboInterface.Location = new System.Drawing.Point(7, 291);
            this.comboInterface.Margin = new System.Windows.Forms.Padding(4);
            this.comboInterface.Name = "comboInterface";
            this.comboInterface.Size = new System.Drawing.Size(449, 23);
            this.comboInterface.TabIndex = 8;
            // 
            // btnAppy
            // 
            this.btnAppy.AutoSize = true;
            this.btnAppy.Location = new System.Drawing.Point(478, 4);
            this.btnAppy.Margin = new System.Windows.Forms.Padding(4);
            this.btnAppy.Name = "btnAppy";
            this.btnAppy.Size = new System.Drawing.Size(100, 42);
            this.btnAppy.TabIndex = 9;
            this.btnAppy.Text = "Start";
            this.btnAppy.UseVisualStyleBackColor = true;
            this.btnAppy.Click += new System.EventHandler(this.btnAppy_Click);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.Controls.Add(this.lbServerPort);
            this.flowLayoutPanel2.Controls.Add(this.tbServerPort);
            this.flowLayoutPanel2.Controls.Add(this.cbEnableMulticast);
            this.flowLayoutPanel2.Controls.Add(this.lbMuticastAddr);
            this.flowLayoutPanel2.Controls.Add(this.tbMulticastAddr);
            this.flowLayoutPanel2.Controls.Add(this.lbMuticastPort);
            this.flowLayoutPanel2.Controls.Add(this.tbMulticastPort);
            this.flowLayoutPanel2.Controls.Add(this.lbTTL);
            this.flowLayoutPanel2.Controls.Add(this.tbTTL);
            this.flowLayoutPanel2.Controls.Add(this.lbInterface);
            this.flowLayoutPanel2.Controls.Add(this.comboInterface);
            this.flowLayoutPanel2.Controls.Add(this.cbEnableAES);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(4);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.flowLayoutPanel2.Size = new System.Drawing.Size(568, 477);
            this.flowLayoutPanel2.TabIndex = 0;
            // 
            // lbServerPort
            // 
            this.lbServerPort.AutoSize = true;
            this.lbServerPort.Location = new System.Drawing.Point(6, 8);
            this.lbServerPort.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lbServerPort.Name = "lbServerPort";
            this.lbServerPort.Size = new System.Drawing.Size(72, 15);
            this.lbServerPort.TabIndex = 9;
            this.lbServerPort.Text = "Server Port";
            // 
            // tbServerPort
            // 
            this.tbServerPort.Location = new System.Drawing.Point(6, 31);
            this.tbServerPort.MaxLength = 5;
            this.tbServerPort.Name = "tbServerPort";
            this.tbServerPort.Size = new System.Drawing.Size(133, 25);
            this.tbServerPort.TabIndex = 10;
            // 
            // cbEnableAES
            // 
            this.cbEnableAES.AutoSize = true;
            this.cbEnableAES.Location = new System.Drawing.Point(7, 323);
            this.cbEnableAES.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbEnableAES.Name = "cbEnableAES";
            this.cbEnableAES.Size = new System.Drawing.Size(165, 19);
            this.cbEnableAES.TabIndex = 11;
            this.cbEnableAES.Text = "Enable AES Enctyption";
            this.cbEnableAES.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnAppy);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 512);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(582, 50);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(371, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 42);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(582, 512);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.flowLayoutPanel2);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(574, 483);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Basic";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.flowLayoutPanel3);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(574, 483);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "QR Code";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.cbP2PEnable);
            this.flowLayoutPanel3.Controls.Add(this.picQRcode);
            this.flowLayoutPanel3.Controls.Add(this.lbP2P);
            this.flowLayoutPanel3.Controls.Add(this.btnRegenerate);
            this.flowLayoutPanel3.Controls.Add(this.lbPort);
            this.flowLayoutPanel3.Controls.Add(this.cbP2pPort);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(568, 477);
            this.flowLayoutPanel3.TabIndex = 0;
            // 
            // cbP2PEnable
            // 
            this.cbP2PEnable.AutoSize = true;
            this.cbP2PEnable.Location = new System.Drawing.Point(4, 5);
            this.cbP2PEnable.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbP2PEnable.Name = "cbP2PEnable";
            this.cbP2PEnable.Size = new System.Drawing.Size(68, 19);
            this.cbP2PEnable.TabIndex = 1;
            this.cbP2PEnable.Text = "Enable";
            this.cbP2PEnable.UseVisualStyleBackColor = true;
            // 
            // picQRcode
            // 
            this.picQRcode.Location = new System.Drawing.Point(3, 32);
            this.picQRcode.Name = "picQRcode";
            this.picQRcode.Size = new System.Drawing.Size(320, 320);
            this.picQRcode.TabIndex = 2;
            this.picQRcode.TabStop = false;
            // 
            // lbP2P
            // 
            this.lbP2P.AutoSize = true;
            this.lbP2P.Location = new System.Drawing.Point(3, 355);
            this.lbP2P.Name = "lbP2P";
            this.lbP2P.Size = new System.Drawing.Size(41, 15);
            this.lbP2P.TabIndex = 3;
            this.lbP2P.Text = "label1";
            // 
            // btnRegenerate
            // 
            this.btnRegenerate.Location = new System.Drawing.Point(3, 373);
            this.btnRegenerate.Name = "btnRegenerate";
            this.btnRegenerate.Size = new System.Drawing.Size(121, 23);
            this.btnRegenerate.TabIndex = 11;
            this.btnRegenerate.Text = "Regenerate";
            this.btnRegenerate.UseVisualStyleBackColor = true;
            this.btnRegenerate.Click += new System.EventHandler(this.btnRegenerate_Click);
            // 
            // lbPort
            // 
            this.lbPort.AutoSize = true;
            this.lbPort.Location = new System.Drawing.Point(3, 404);
            this.lbPort.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(31, 15);
            this.lbPort.TabIndex = 10;
            this.lbPort.Text = "Port";
            // 
            // cbP2pPort
            // 
            this.cbP2pPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbP2pPort.FormattingEnabled = true;
            this.cbP2pPort.Items.AddRange(new object[] {
            "443",
            "9443"});
            this.cbP2pPort.Location = new System.Drawing.Point(3, 427);
            this.cbP2pPort.Name = "cbP2pPort";
            this.cbP2pPort.Size = new System.Drawing.Size(121, 23);
            this.cbP2pPort.TabIndex = 4;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(582, 562);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mobile Server Lite";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQRcode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox cbEnableMulticast;
        private System.Windows.Forms.Label lbMuticastAddr;
        private System.Windows.Forms.TextBox tbMulticastAddr;
        private System.Windows.Forms.Label lbMuticastPort;
        private System.Windows.Forms.TextBox tbMulticastPort;
        private System.Windows.Forms.Label lbTTL;
        private System.Windows.Forms.TextBox tbTTL;
        private System.Windows.Forms.Label lbInterface;
        private System.Windows.Forms.ComboBox comboInterface;
        private System.Windows.Forms.Button btnAppy;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lbServerPort;
        private System.Windows.Forms.TextBox tbServerPort;
        private System.Windows.Forms.CheckBox cbEnableAES;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.CheckBox cbP2PEnable;
        private System.Windows.Forms.PictureBox picQRcode;
        private System.Windows.Forms.Label lbP2P;
        private System.Windows.Forms.Label lbPort;
        private System.Windows.Forms.ComboBox cbP2pPort;
        private System.Windows.Forms.Button btnRegenerate;
    }
}
