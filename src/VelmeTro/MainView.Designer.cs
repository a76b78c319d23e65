using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace VelmeTro
{
    partial class MainView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            this.process1 = new System.Diagnostics.Process();
            this.tabPageAbout = new System.Windows.Forms.TabPage();
            this.aboutView1 = new VelmeTro.Views.AboutView();
            this.tabPage_gnss = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage_gnss_nav = new System.Windows.Forms.TabPage();
            this.navigationView1 = new GNSS.NavigationView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.satelliteView1 = new GNSS.SatelliteView();
            this.tabApplication = new System.Windows.Forms.TabPage();
            this.ConfigMainPanel = new System.Windows.Forms.Panel();
            this.qualificationView1 = new VelmeTro.Views.Qualification.QualificationView();
            this.btn_runSeq = new System.Windows.Forms.Button();
            this.commandSelectionView1 = new VelmeTro.Views.CommandSelection.CommandSelectionView();
            this.consoleAT = new SmartConsole.Console();
            this.moduleStatusView = new VelmeTro.Views.ModuleStatus.ModuleStatusView();
            this.quickSelectionView = new VelmeTro.Views.QuickSelection.QuickSelectionView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageDataEstimation = new System.Windows.Forms.TabPage();
            this.dataConsumptionCalc1 = new VelmeTro.Views.DataConsumptionCalc.DataConsumptionCalc();
            this.tabPageAbout.SuspendLayout();
            this.tabPage_gnss.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage_gnss_nav.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabApplication.SuspendLayout();
            this.ConfigMainPanel.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageDataEstimation.SuspendLayout();
            this.SuspendLayout();
            // 
            // process1
            // 
            this.process1.StartInfo.Domain = "";
            this.process1.StartInfo.LoadUserProfile = false;
            this.process1.StartInfo.Password = null;
            this.process1.StartInfo.StandardErrorEncoding = null;
            this.process1.StartInfo.StandardOutputEncoding = null;
            this.process1.StartInfo.UserName = "";
            this.process1.SynchronizingObject = this;
            // 
            // tabPageAbout
            // 
            this.tabPageAbout.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageAbout.Controls.Add(this.aboutView1);
            this.tabPageAbout.Location = new System.Drawing.Point(4, 22);
            this.tabPageAbout.Name = "tabPageAbout";
            this.tabPageAbout.Size = new System.Drawing.Size(1092, 438);
            this.tabPageAbout.TabIndex = 2;
            this.tabPageAbout.Text = "Support";
            // 
            // aboutView1
            // 
            this.aboutView1.Location = new System.Drawing.Point(3, 3);
            this.aboutView1.Name = "aboutView1";
            this.aboutView1.Size = new System.Drawing.Size(870, 428);
            this.aboutView1.TabIndex = 0;
            // 
            // tabPage_gnss
            // 
            this.tabPage_gnss.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_gnss.Controls.Add(this.tabControl2);
            this.tabPage_gnss.Location = new System.Drawing.Point(4, 22);
            this.tabPage_gnss.Name = "tabPage_gnss";
            this.tabPage_gnss.Size = new System.Drawing.Size(1092, 438);
            this.tabPage_gnss.TabIndex = 3;
            this.tabPage_gnss.Text = "GNSS";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage_gnss_nav);
            this.tabControl2.Controls.Add(this.tabPage2);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(1092, 438);
            this.tabControl2.TabIndex = 0;
            // 
            // tabPage_gnss_nav
            // 
            this.tabPage_gnss_nav.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_gnss_nav.Controls.Add(this.navigationView1);
            this.tabPage_gnss_nav.Location = new System.Drawing.Point(4, 22);
            this.tabPage_gnss_nav.Name = "tabPage_gnss_nav";
            this.tabPage_gnss_nav.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_gnss_nav.Size = new System.Drawing.Size(1084, 412);
            this.tabPage_gnss_nav.TabIndex = 0;
            this.tabPage_gnss_nav.Text = "Navigation";
            // 
            // navigationView1
            // 
            this.navigationView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigationView1.Location = new System.Drawing.Point(3, 3);
            this.navigationView1.Name = "navigationView1";
            this.navigationView1.Size = new System.Drawing.Size(1078, 406);
            this.navigationView1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.satelliteView1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1084, 412);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Satellite";
            // 
            // satelliteView1
            // 
            this.satelliteView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.satelliteView1.Location = new System.Drawing.Point(3, 3);
            this.satelliteView1.Name = "satelliteView1";
            this.satelliteView1.Size = new System.Drawing.Size(1078, 406);
            this.satelliteView1.TabIndex = 0;
            // 
            // tabApplication
            // 
            this.tabApplication.Controls.Add(this.ConfigMainPanel);
            this.tabApplication.Location = new System.Drawing.Point(4, 22);
            this.tabApplication.Name = "tabApplication";
            this.tabApplication.Size = new System.Drawing.Size(1092, 438);
            this.tabApplication.TabIndex = 0;
            this.tabApplication.Text = "Application";
            this.tabApplication.UseVisualStyleBackColor = true;
            // 
            // ConfigMainPanel
            // 
            this.ConfigMainPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ConfigMainPanel.Controls.Add(this.qualificationView1);
            this.ConfigMainPanel.Controls.Add(this.btn_runSeq);
            this.ConfigMainPanel.Controls.Add(this.commandSelectionView1);
            this.ConfigMainPanel.Controls.Add(this.consoleAT);
            this.ConfigMainPanel.Controls.Add(this.moduleStatusView);
            this.ConfigMainPanel.Controls.Add(this.quickSelectionView);
            this.ConfigMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConfigMainPanel.Location = new System.Drawing.Point(0, 0);
            this.ConfigMainPanel.Name = "ConfigMainPanel";
            this.ConfigMainPanel.Size = new System.Drawing.Size(1092, 438);
            this.ConfigMainPanel.TabIndex = 1;
            // 
            // qualificationView1
            // 
            this.qualificationView1.Location = new System.Drawing.Point(12, 244);
            this.qualificationView1.Name = "qualificationView1";
            this.qualificationView1.SelectedModule = 1;
            this.qualificationView1.Size = new System.Drawing.Size(164, 94);
            this.qualificationView1.TabIndex = 9;
            // 
            // btn_runSeq
            // 
            this.btn_runSeq.Location = new System.Drawing.Point(85, 168);
            this.btn_runSeq.Name = "btn_runSeq";
            this.btn_runSeq.Size = new System.Drawing.Size(91, 48);
            this.btn_runSeq.TabIndex = 8;
            this.btn_runSeq.Text = "Run sequence ...";
            this.btn_runSeq.UseVisualStyleBackColor = true;
            this.btn_runSeq.Click += new System.EventHandler(this.btn_runSeq_Click);
            // 
            // commandSelectionView1
            // 
            this.commandSelectionView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.commandSelectionView1.Location = new System.Drawing.Point(869, 12);
            this.commandSelectionView1.Name = "commandSelectionView1";
            this.commandSelectionView1.Size = new System.Drawing.Size(220, 423);
            this.commandSelectionView1.TabIndex = 7;
            // 
            // consoleAT
            // 
            this.consoleAT.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.consoleAT.ComPortBaudRates = new string[0];
            this.consoleAT.ComPortNames = new string[0];
            this.consoleAT.Location = new System.Drawing.Point(186, 12);
            this.consoleAT.Name = "consoleAT";
            this.consoleAT.OutputOnly = false;
            this.consoleAT.SelectedComPortBaudRate = null;
            this.consoleAT.Size = new System.Drawing.Size(674, 326);
            this.consoleAT.TabIndex = 5;
            // 
            // moduleStatusView
            // 
            this.moduleStatusView.Location = new System.Drawing.Point(12, 12);
            this.moduleStatusView.Name = "moduleStatusView";
            this.moduleStatusView.Size = new System.Drawing.Size(164, 140);
            this.moduleStatusView.TabIndex = 4;
            // 
            // quickSelectionView
            // 
            this.quickSelectionView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.quickSelectionView.Location = new System.Drawing.Point(186, 344);
            this.quickSelectionView.Name = "quickSelectionView";
            this.quickSelectionView.QuickSelectionCommands = new string[] {
        "[Not set]",
        "[Not set]",
        "[Not set]",
        "[Not set]",
        "[Not set]",
        "[Not set]",
        "AT",
        "[Not set]"};
            this.quickSelectionView.Size = new System.Drawing.Size(674, 91);
            this.quickSelectionView.TabIndex = 3;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabApplication);
            this.tabControl1.Controls.Add(this.tabPage_gnss);
            this.tabControl1.Controls.Add(this.tabPageDataEstimation);
            this.tabControl1.Controls.Add(this.tabPageAbout);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1100, 464);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPageDataEstimation
            // 
            this.tabPageDataEstimation.Controls.Add(this.dataConsumptionCalc1);
            this.tabPageDataEstimation.Location = new System.Drawing.Point(4, 22);
            this.tabPageDataEstimation.Name = "tabPageDataEstimation";
            this.tabPageDataEstimation.Size = new System.Drawing.Size(1092, 438);
            this.tabPageDataEstimation.TabIndex = 3;
            this.tabPageDataEstimation.Text = "Data usage estimation";
            this.tabPageDataEstimation.UseVisualStyleBackColor = true;
            // 
            // dataConsumptionCalc1
            // 
            this.dataConsumptionCalc1.BackColor = System.Drawing.SystemColors.Control;
            this.dataConsumptionCalc1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataConsumptionCalc1.Location = new System.Drawing.Point(0, 0);
            this.dataConsumptionCalc1.Name = "dataConsumptionCalc1";
            this.dataConsumptionCalc1.Size = new System.Drawing.Size(1092, 438);
            this.dataConsumptionCalc1.TabIndex = 0;
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 464);
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainView";
            this.Text = "VelmeTro";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainView_FormClosing);
            this.tabPageAbout.ResumeLayout(false);
            this.tabPage_gnss.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage_gnss_nav.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabApplication.ResumeLayout(false);
            this.ConfigMainPanel.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageDataEstimation.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Process process1;
        private TabControl tabControl1;
        private TabPage tabApplication;
        private Panel ConfigMainPanel;
        private Button btn_runSeq;
        private VelmeTro.Views.CommandSelection.CommandSelectionView commandSelectionView1;
        private SmartConsole.Console consoleAT;
        private VelmeTro.Views.ModuleStatus.ModuleStatusView moduleStatusView;
        private VelmeTro.Views.QuickSelection.QuickSelectionView quickSelectionView;
        private TabPage tabPage_gnss;
        private TabControl tabControl2;
        private TabPage tabPage_gnss_nav;
        private GNSS.NavigationView navigationView1;
        private TabPage tabPage2;
        private GNSS.SatelliteView satelliteView1;
        private TabPage tabPageAbout;
        private VelmeTro.Views.AboutView aboutView1;
        private Views.Qualification.QualificationView qualificationView1;
        private TabPage tabPageDataEstimation;
        private Views.DataConsumptionCalc.DataConsumptionCalc dataConsumptionCalc1;
    }
}
