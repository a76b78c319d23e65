namespace VelmeTro.Views {
    partial class AboutView {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutView));
            this.mainAboutPanel = new System.Windows.Forms.Panel();
            this.linkLabelFeedback = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.labelWE = new System.Windows.Forms.Label();
            this.groupBoxProductInfo = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelSwVersion = new System.Windows.Forms.Label();
            this.groupBoxRessources = new System.Windows.Forms.GroupBox();
            this.linkLabelSupport = new System.Windows.Forms.LinkLabel();
            this.linkLabelProduct = new System.Windows.Forms.LinkLabel();
            this.linkLabelManuals = new System.Windows.Forms.LinkLabel();
            this.linkLabelUpdates = new System.Windows.Forms.LinkLabel();
            this.groupBoxSupportedModules = new System.Windows.Forms.GroupBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.toolTipLink = new System.Windows.Forms.ToolTip(this.components);
            this.mainAboutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBoxProductInfo.SuspendLayout();
            this.groupBoxRessources.SuspendLayout();
            this.groupBoxSupportedModules.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainAboutPanel
            // 
            this.mainAboutPanel.Controls.Add(this.linkLabelFeedback);
            this.mainAboutPanel.Controls.Add(this.pictureBox1);
            this.mainAboutPanel.Controls.Add(this.richTextBox);
            this.mainAboutPanel.Controls.Add(this.labelWE);
            this.mainAboutPanel.Controls.Add(this.groupBoxProductInfo);
            this.mainAboutPanel.Controls.Add(this.groupBoxRessources);
            this.mainAboutPanel.Controls.Add(this.groupBoxSupportedModules);
            this.mainAboutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainAboutPanel.Location = new System.Drawing.Point(0, 0);
            this.mainAboutPanel.Name = "mainAboutPanel";
            this.mainAboutPanel.Size = new System.Drawing.Size(858, 429);
            this.mainAboutPanel.TabIndex = 0;
            // 
            // linkLabelFeedback
            // 
            this.linkLabelFeedback.AutoSize = true;
            this.linkLabelFeedback.Location = new System.Drawing.Point(36, 396);
            this.linkLabelFeedback.Name = "linkLabelFeedback";
            this.linkLabelFeedback.Size = new System.Drawing.Size(83, 13);
            this.linkLabelFeedback.TabIndex = 7;
            this.linkLabelFeedback.TabStop = true;
            this.linkLabelFeedback.Text = "Send Feedback";
            this.linkLabelFeedback.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFeedback_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(643, 37);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(191, 87);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // richTextBox
            // 
            this.richTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox.Location = new System.Drawing.Point(39, 303);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.Size = new System.Drawing.Size(795, 110);
            this.richTextBox.TabIndex = 4;
            this.richTextBox.Text = resources.GetString("richTextBox.Text");
            // 
            // labelWE
            // 
            this.labelWE.AutoSize = true;
            this.labelWE.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWE.Location = new System.Drawing.Point(540, 127);
            this.labelWE.Name = "labelWE";
            this.labelWE.Size = new System.Drawing.Size(294, 40);
            this.labelWE.TabIndex = 5;
            this.labelWE.Text = "Modulevendor GmbH && Co. KG\r\nDivision Wireless Connectivity && Sensors\r\n" +
    "";
            // 
            // groupBoxProductInfo
            // 
            this.groupBoxProductInfo.Controls.Add(this.richTextBox1);
            this.groupBoxProductInfo.Controls.Add(this.labelProductName);
            this.groupBoxProductInfo.Controls.Add(this.labelSwVersion);
            this.groupBoxProductInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxProductInfo.Location = new System.Drawing.Point(39, 37);
            this.groupBoxProductInfo.Name = "groupBoxProductInfo";
            this.groupBoxProductInfo.Size = new System.Drawing.Size(411, 130);
            this.groupBoxProductInfo.TabIndex = 4;
            this.groupBoxProductInfo.TabStop = false;
            this.groupBoxProductInfo.Text = "Product Info";
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Location = new System.Drawing.Point(9, 70);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(396, 54);
            this.richTextBox1.TabIndex = 4;
            this.richTextBox1.Text = "Evaluation tool for Cellular modules";
            // 
            // labelProductName
            // 
            this.labelProductName.AutoSize = true;
            this.labelProductName.Location = new System.Drawing.Point(6, 26);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(145, 17);
            this.labelProductName.TabIndex = 2;
            this.labelProductName.Text = "VelmeTro";
            // 
            // labelSwVersion
            // 
            this.labelSwVersion.AutoSize = true;
            this.labelSwVersion.Location = new System.Drawing.Point(6, 40);
            this.labelSwVersion.Name = "labelSwVersion";
            this.labelSwVersion.Size = new System.Drawing.Size(54, 17);
            this.labelSwVersion.TabIndex = 3;
            this.labelSwVersion.Text = "version";
            // 
            // groupBoxRessources
            // 
            this.groupBoxRessources.Controls.Add(this.linkLabelSupport);
            this.groupBoxRessources.Controls.Add(this.linkLabelProduct);
            this.groupBoxRessources.Controls.Add(this.linkLabelManuals);
            this.groupBoxRessources.Controls.Add(this.linkLabelUpdates);
            this.groupBoxRessources.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxRessources.Location = new System.Drawing.Point(207, 184);
            this.groupBoxRessources.Name = "groupBoxRessources";
            this.groupBoxRessources.Size = new System.Drawing.Size(177, 97);
            this.groupBoxRessources.TabIndex = 1;
            this.groupBoxRessources.TabStop = false;
            this.groupBoxRessources.Text = "Resources";
            // 
            // linkLabelSupport
            // 
            this.linkLabelSupport.AutoSize = true;
            this.linkLabelSupport.Location = new System.Drawing.Point(6, 71);
            this.linkLabelSupport.Name = "linkLabelSupport";
            this.linkLabelSupport.Size = new System.Drawing.Size(58, 17);
            this.linkLabelSupport.TabIndex = 3;
            this.linkLabelSupport.TabStop = true;
            this.linkLabelSupport.Text = "Support";
            this.linkLabelSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSupport_LinkClicked);
            // 
            // linkLabelProduct
            // 
            this.linkLabelProduct.AutoSize = true;
            this.linkLabelProduct.Location = new System.Drawing.Point(6, 53);
            this.linkLabelProduct.Name = "linkLabelProduct";
            this.linkLabelProduct.Size = new System.Drawing.Size(122, 17);
            this.linkLabelProduct.TabIndex = 2;
            this.linkLabelProduct.TabStop = true;
            this.linkLabelProduct.Text = "Visit product page";
            this.linkLabelProduct.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelProductPage_LinkClicked);
            // 
            // linkLabelManuals
            // 
            this.linkLabelManuals.AutoSize = true;
            this.linkLabelManuals.Location = new System.Drawing.Point(6, 34);
            this.linkLabelManuals.Name = "linkLabelManuals";
            this.linkLabelManuals.Size = new System.Drawing.Size(159, 17);
            this.linkLabelManuals.TabIndex = 1;
            this.linkLabelManuals.TabStop = true;
            this.linkLabelManuals.Text = "Download user manuals";
            this.linkLabelManuals.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUserManuels_LinkClicked);
            // 
            // linkLabelUpdates
            // 
            this.linkLabelUpdates.AutoSize = true;
            this.linkLabelUpdates.Location = new System.Drawing.Point(6, 16);
            this.linkLabelUpdates.Name = "linkLabelUpdates";
            this.linkLabelUpdates.Size = new System.Drawing.Size(123, 17);
            this.linkLabelUpdates.TabIndex = 0;
            this.linkLabelUpdates.TabStop = true;
            this.linkLabelUpdates.Text = "Check for updates";
            this.linkLabelUpdates.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUpdates_LinkClicked);
            // 
            // groupBoxSupportedModules
            // 
            this.groupBoxSupportedModules.Controls.Add(this.listBox1);
            this.groupBoxSupportedModules.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxSupportedModules.Location = new System.Drawing.Point(39, 184);
            this.groupBoxSupportedModules.Name = "groupBoxSupportedModules";
            this.groupBoxSupportedModules.Size = new System.Drawing.Size(158, 97);
            this.groupBoxSupportedModules.TabIndex = 0;
            this.groupBoxSupportedModules.TabStop = false;
            this.groupBoxSupportedModules.Text = "Supported modules";
            // 
            // listBox1
            // 
            this.listBox1.BackColor = System.Drawing.SystemColors.Control;
            this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 16;
            this.listBox1.Items.AddRange(new object[] {
            "Adrastea"});
            this.listBox1.Location = new System.Drawing.Point(9, 24);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(122, 64);
            this.listBox1.TabIndex = 0;
            // 
            // AboutView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainAboutPanel);
            this.Name = "AboutView";
            this.Size = new System.Drawing.Size(858, 429);
            this.mainAboutPanel.ResumeLayout(false);
            this.mainAboutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBoxProductInfo.ResumeLayout(false);
            this.groupBoxProductInfo.PerformLayout();
            this.groupBoxRessources.ResumeLayout(false);
            this.groupBoxRessources.PerformLayout();
            this.groupBoxSupportedModules.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel mainAboutPanel;
        private System.Windows.Forms.GroupBox groupBoxProductInfo;
        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.Label labelSwVersion;
        private System.Windows.Forms.GroupBox groupBoxRessources;
        private System.Windows.Forms.LinkLabel linkLabelSupport;
        private System.Windows.Forms.LinkLabel linkLabelProduct;
        private System.Windows.Forms.LinkLabel linkLabelManuals;
        private System.Windows.Forms.LinkLabel linkLabelUpdates;
        private System.Windows.Forms.GroupBox groupBoxSupportedModules;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.RichTextBox richTextBox;
        private System.Windows.Forms.Label labelWE;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel linkLabelFeedback;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.ToolTip toolTipLink;
    }
}
