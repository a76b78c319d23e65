namespace SmartConsole
{
    partial class Console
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Console));
            this.gB_console = new System.Windows.Forms.GroupBox();
            this.gB_controls = new System.Windows.Forms.GroupBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btn_Clear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_copy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_openLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.cb_enableLogging = new System.Windows.Forms.CheckBox();
            this.gb_COMsettings = new System.Windows.Forms.GroupBox();
            this.labelFtdiDrivers1 = new System.Windows.Forms.Label();
            this.linklabel_ftdiDrivers = new System.Windows.Forms.LinkLabel();
            this.btn_Connect = new System.Windows.Forms.Button();
            this.labelBaudrate = new System.Windows.Forms.Label();
            this.cB_Baudrate = new System.Windows.Forms.ComboBox();
            this.btnRefreshPorts = new System.Windows.Forms.Button();
            this.labelComPort = new System.Windows.Forms.Label();
            this.cB_COMPort = new System.Windows.Forms.ComboBox();
            this.lb_consoleView = new System.Windows.Forms.ListBox();
            this.btn_SendCmd = new System.Windows.Forms.Button();
            this.tb_cmdToSend = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gB_console.SuspendLayout();
            this.gB_controls.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.gb_COMsettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // gB_console
            // 
            this.gB_console.Controls.Add(this.gB_controls);
            this.gB_console.Controls.Add(this.gb_COMsettings);
            this.gB_console.Controls.Add(this.lb_consoleView);
            this.gB_console.Controls.Add(this.btn_SendCmd);
            this.gB_console.Controls.Add(this.tb_cmdToSend);
            this.gB_console.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gB_console.Location = new System.Drawing.Point(0, 0);
            this.gB_console.Name = "gB_console";
            this.gB_console.Size = new System.Drawing.Size(674, 390);
            this.gB_console.TabIndex = 0;
            this.gB_console.TabStop = false;
            this.gB_console.Text = "Console";
            // 
            // gB_controls
            // 
            this.gB_controls.Controls.Add(this.toolStrip1);
            this.gB_controls.Controls.Add(this.cb_enableLogging);
            this.gB_controls.Location = new System.Drawing.Point(440, 19);
            this.gB_controls.Name = "gB_controls";
            this.gB_controls.Size = new System.Drawing.Size(209, 74);
            this.gB_controls.TabIndex = 7;
            this.gB_controls.TabStop = false;
            this.gB_controls.Text = "Controls";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_Clear,
            this.toolStripSeparator1,
            this.btn_copy,
            this.toolStripSeparator2,
            this.btn_openLog,
            this.toolStripSeparator4});
            this.toolStrip1.Location = new System.Drawing.Point(3, 16);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(203, 25);
            this.toolStrip1.TabIndex = 9;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btn_Clear
            // 
            this.btn_Clear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_Clear.Image = ((System.Drawing.Image)(resources.GetObject("btn_Clear.Image")));
            this.btn_Clear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Clear.Name = "btn_Clear";
            this.btn_Clear.Size = new System.Drawing.Size(23, 22);
            this.btn_Clear.Text = "toolStripButton1";
            this.btn_Clear.Click += new System.EventHandler(this.btn_Clear_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_copy
            // 
            this.btn_copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_copy.Image = ((System.Drawing.Image)(resources.GetObject("btn_copy.Image")));
            this.btn_copy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_copy.Name = "btn_copy";
            this.btn_copy.Size = new System.Drawing.Size(23, 22);
            this.btn_copy.Text = "toolStripButton2";
            this.btn_copy.Click += new System.EventHandler(this.btn_copy_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_openLog
            // 
            this.btn_openLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_openLog.Image = ((System.Drawing.Image)(resources.GetObject("btn_openLog.Image")));
            this.btn_openLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_openLog.Name = "btn_openLog";
            this.btn_openLog.Size = new System.Drawing.Size(23, 22);
            this.btn_openLog.Text = "toolStripButton4";
            this.btn_openLog.Click += new System.EventHandler(this.btn_openLog_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // cb_enableLogging
            // 
            this.cb_enableLogging.AutoSize = true;
            this.cb_enableLogging.Checked = true;
            this.cb_enableLogging.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_enableLogging.Location = new System.Drawing.Point(8, 48);
            this.cb_enableLogging.Name = "cb_enableLogging";
            this.cb_enableLogging.Size = new System.Drawing.Size(64, 17);
            this.cb_enableLogging.TabIndex = 8;
            this.cb_enableLogging.Text = "Logging";
            this.cb_enableLogging.UseVisualStyleBackColor = true;
            this.cb_enableLogging.CheckedChanged += new System.EventHandler(this.cb_enableLogging_CheckedChanged);
            // 
            // gb_COMsettings
            // 
            this.gb_COMsettings.Controls.Add(this.labelFtdiDrivers1);
            this.gb_COMsettings.Controls.Add(this.linklabel_ftdiDrivers);
            this.gb_COMsettings.Controls.Add(this.btn_Connect);
            this.gb_COMsettings.Controls.Add(this.labelBaudrate);
            this.gb_COMsettings.Controls.Add(this.cB_Baudrate);
            this.gb_COMsettings.Controls.Add(this.btnRefreshPorts);
            this.gb_COMsettings.Controls.Add(this.labelComPort);
            this.gb_COMsettings.Controls.Add(this.cB_COMPort);
            this.gb_COMsettings.Location = new System.Drawing.Point(16, 19);
            this.gb_COMsettings.Name = "gb_COMsettings";
            this.gb_COMsettings.Size = new System.Drawing.Size(406, 74);
            this.gb_COMsettings.TabIndex = 6;
            this.gb_COMsettings.TabStop = false;
            this.gb_COMsettings.Text = "COM settings";
            // 
            // labelFtdiDrivers1
            // 
            this.labelFtdiDrivers1.AutoSize = true;
            this.labelFtdiDrivers1.Location = new System.Drawing.Point(68, 52);
            this.labelFtdiDrivers1.Name = "labelFtdiDrivers1";
            this.labelFtdiDrivers1.Size = new System.Drawing.Size(222, 13);
            this.labelFtdiDrivers1.TabIndex = 33;
            this.labelFtdiDrivers1.Text = "are required to detect and access COM ports.";
            // 
            // linklabel_ftdiDrivers
            // 
            this.linklabel_ftdiDrivers.AutoSize = true;
            this.linklabel_ftdiDrivers.Location = new System.Drawing.Point(6, 52);
            this.linklabel_ftdiDrivers.Name = "linklabel_ftdiDrivers";
            this.linklabel_ftdiDrivers.Size = new System.Drawing.Size(65, 13);
            this.linklabel_ftdiDrivers.TabIndex = 32;
            this.linklabel_ftdiDrivers.TabStop = true;
            this.linklabel_ftdiDrivers.Text = "FTDI drivers";
            this.linklabel_ftdiDrivers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabel_ftdiDrivers_LinkClicked);
            // 
            // btn_Connect
            // 
            this.btn_Connect.Location = new System.Drawing.Point(313, 21);
            this.btn_Connect.Name = "btn_Connect";
            this.btn_Connect.Size = new System.Drawing.Size(81, 24);
            this.btn_Connect.TabIndex = 31;
            this.btn_Connect.Text = "Connect";
            this.btn_Connect.UseVisualStyleBackColor = true;
            this.btn_Connect.Click += new System.EventHandler(this.Button_Connect_Click);
            // 
            // labelBaudrate
            // 
            this.labelBaudrate.AutoSize = true;
            this.labelBaudrate.Location = new System.Drawing.Point(161, 27);
            this.labelBaudrate.Name = "labelBaudrate";
            this.labelBaudrate.Size = new System.Drawing.Size(56, 13);
            this.labelBaudrate.TabIndex = 30;
            this.labelBaudrate.Text = "Baud rate:";
            // 
            // cB_Baudrate
            // 
            this.cB_Baudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_Baudrate.FormattingEnabled = true;
            this.cB_Baudrate.Location = new System.Drawing.Point(219, 23);
            this.cB_Baudrate.Name = "cB_Baudrate";
            this.cB_Baudrate.Size = new System.Drawing.Size(81, 21);
            this.cB_Baudrate.TabIndex = 29;
            // 
            // btnRefreshPorts
            // 
            this.btnRefreshPorts.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshPorts.Image")));
            this.btnRefreshPorts.Location = new System.Drawing.Point(6, 16);
            this.btnRefreshPorts.Name = "btnRefreshPorts";
            this.btnRefreshPorts.Size = new System.Drawing.Size(33, 33);
            this.btnRefreshPorts.TabIndex = 28;
            this.btnRefreshPorts.UseVisualStyleBackColor = true;
            this.btnRefreshPorts.Click += new System.EventHandler(this.btnRefreshPorts_Click);
            // 
            // labelComPort
            // 
            this.labelComPort.AutoSize = true;
            this.labelComPort.Location = new System.Drawing.Point(42, 27);
            this.labelComPort.Name = "labelComPort";
            this.labelComPort.Size = new System.Drawing.Size(29, 13);
            this.labelComPort.TabIndex = 27;
            this.labelComPort.Text = "Port:";
            // 
            // cB_COMPort
            // 
            this.cB_COMPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_COMPort.FormattingEnabled = true;
            this.cB_COMPort.Location = new System.Drawing.Point(71, 23);
            this.cB_COMPort.Name = "cB_COMPort";
            this.cB_COMPort.Size = new System.Drawing.Size(81, 21);
            this.cB_COMPort.TabIndex = 26;
            // 
            // lb_consoleView
            // 
            this.lb_consoleView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_consoleView.FormattingEnabled = true;
            this.lb_consoleView.Location = new System.Drawing.Point(15, 97);
            this.lb_consoleView.Name = "lb_consoleView";
            this.lb_consoleView.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_consoleView.Size = new System.Drawing.Size(635, 251);
            this.lb_consoleView.TabIndex = 5;
            // 
            // btn_SendCmd
            // 
            this.btn_SendCmd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_SendCmd.Location = new System.Drawing.Point(575, 354);
            this.btn_SendCmd.Name = "btn_SendCmd";
            this.btn_SendCmd.Size = new System.Drawing.Size(75, 23);
            this.btn_SendCmd.TabIndex = 4;
            this.btn_SendCmd.Text = "Send";
            this.btn_SendCmd.UseVisualStyleBackColor = true;
            this.btn_SendCmd.Click += new System.EventHandler(this.btn_SendCmd_Click);
            // 
            // tb_cmdToSend
            // 
            this.tb_cmdToSend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_cmdToSend.Location = new System.Drawing.Point(15, 356);
            this.tb_cmdToSend.Name = "tb_cmdToSend";
            this.tb_cmdToSend.Size = new System.Drawing.Size(558, 20);
            this.tb_cmdToSend.TabIndex = 3;
            this.tb_cmdToSend.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_cmdToSend_KeyDown);
            // 
            // Console
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gB_console);
            this.Name = "Console";
            this.Size = new System.Drawing.Size(674, 390);
            this.gB_console.ResumeLayout(false);
            this.gB_console.PerformLayout();
            this.gB_controls.ResumeLayout(false);
            this.gB_controls.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gb_COMsettings.ResumeLayout(false);
            this.gb_COMsettings.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gB_console;
        private System.Windows.Forms.ListBox lb_consoleView;
        private System.Windows.Forms.Button btn_SendCmd;
        private System.Windows.Forms.TextBox tb_cmdToSend;
        private System.Windows.Forms.GroupBox gB_controls;
        private System.Windows.Forms.GroupBox gb_COMsettings;
        private System.Windows.Forms.Button btn_Connect;
        private System.Windows.Forms.Label labelBaudrate;
        private System.Windows.Forms.ComboBox cB_Baudrate;
        private System.Windows.Forms.Button btnRefreshPorts;
        private System.Windows.Forms.Label labelComPort;
        private System.Windows.Forms.ComboBox cB_COMPort;
        private System.Windows.Forms.LinkLabel linklabel_ftdiDrivers;
        private System.Windows.Forms.Label labelFtdiDrivers1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox cb_enableLogging;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btn_Clear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btn_copy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btn_openLog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    }
}
