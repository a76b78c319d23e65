using System.ComponentModel;
using System.Windows.Forms;

namespace VelmeTro.Views.ModuleStatus
{
  public partial class ModuleStatusView
  {
    private IContainer components;

    private GroupBox gB_moduleStatus;
    private TextBox tb_serialNo;
    private Label label_serialNo;
    private Label label_simCard;
    private TextBox tb_simCard;
    private TextBox tb_network;
    private Label label_network;
    private LinkLabel linkLabelSIMcard;
    private ToolTip toolTip1;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.gB_moduleStatus = new System.Windows.Forms.GroupBox();
      this.linkLabelSIMcard = new System.Windows.Forms.LinkLabel();
      this.tb_network = new System.Windows.Forms.TextBox();
      this.label_network = new System.Windows.Forms.Label();
      this.tb_simCard = new System.Windows.Forms.TextBox();
      this.label_simCard = new System.Windows.Forms.Label();
      this.tb_serialNo = new System.Windows.Forms.TextBox();
      this.label_serialNo = new System.Windows.Forms.Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.gB_moduleStatus.SuspendLayout();
      this.SuspendLayout();
      // 
      // gB_moduleStatus
      // 
      this.gB_moduleStatus.Controls.Add(this.linkLabelSIMcard);
      this.gB_moduleStatus.Controls.Add(this.tb_network);
      this.gB_moduleStatus.Controls.Add(this.label_network);
      this.gB_moduleStatus.Controls.Add(this.tb_simCard);
      this.gB_moduleStatus.Controls.Add(this.label_simCard);
      this.gB_moduleStatus.Controls.Add(this.tb_serialNo);
      this.gB_moduleStatus.Controls.Add(this.label_serialNo);
      this.gB_moduleStatus.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gB_moduleStatus.Location = new System.Drawing.Point(0, 0);
      this.gB_moduleStatus.Name = "gB_moduleStatus";
      this.gB_moduleStatus.Size = new System.Drawing.Size(160, 141);
      this.gB_moduleStatus.TabIndex = 0;
      this.gB_moduleStatus.TabStop = false;
      this.gB_moduleStatus.Text = "Module Status";
      // 
      // linkLabelSIMcard
      // 
      this.linkLabelSIMcard.AutoSize = true;
      this.linkLabelSIMcard.Location = new System.Drawing.Point(7, 113);
      this.linkLabelSIMcard.Name = "linkLabelSIMcard";
      this.linkLabelSIMcard.Size = new System.Drawing.Size(96, 13);
      this.linkLabelSIMcard.TabIndex = 6;
      this.linkLabelSIMcard.TabStop = true;
      this.linkLabelSIMcard.Text = "Get your SIM card.";
      this.linkLabelSIMcard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSIMcard_LinkClicked);
      // 
      // tb_network
      // 
      this.tb_network.BackColor = System.Drawing.SystemColors.Control;
      this.tb_network.Location = new System.Drawing.Point(62, 85);
      this.tb_network.Name = "tb_network";
      this.tb_network.ReadOnly = true;
      this.tb_network.Size = new System.Drawing.Size(92, 20);
      this.tb_network.TabIndex = 5;
      // 
      // label_network
      // 
      this.label_network.AutoSize = true;
      this.label_network.Location = new System.Drawing.Point(6, 88);
      this.label_network.Name = "label_network";
      this.label_network.Size = new System.Drawing.Size(50, 13);
      this.label_network.TabIndex = 4;
      this.label_network.Text = "Network:";
      // 
      // tb_simCard
      // 
      this.tb_simCard.BackColor = System.Drawing.SystemColors.Control;
      this.tb_simCard.Location = new System.Drawing.Point(62, 55);
      this.tb_simCard.Name = "tb_simCard";
      this.tb_simCard.ReadOnly = true;
      this.tb_simCard.Size = new System.Drawing.Size(92, 20);
      this.tb_simCard.TabIndex = 3;
      // 
      // label_simCard
      // 
      this.label_simCard.AutoSize = true;
      this.label_simCard.Location = new System.Drawing.Point(6, 58);
      this.label_simCard.Name = "label_simCard";
      this.label_simCard.Size = new System.Drawing.Size(51, 13);
      this.label_simCard.TabIndex = 2;
      this.label_simCard.Text = "Sim card:";
      // 
      // tb_serialNo
      // 
      this.tb_serialNo.BackColor = System.Drawing.SystemColors.Control;
      this.tb_serialNo.Location = new System.Drawing.Point(62, 23);
      this.tb_serialNo.Name = "tb_serialNo";
      this.tb_serialNo.ReadOnly = true;
      this.tb_serialNo.Size = new System.Drawing.Size(92, 20);
      this.tb_serialNo.TabIndex = 1;
      // 
      // label_serialNo
      // 
      this.label_serialNo.AutoSize = true;
      this.label_serialNo.Location = new System.Drawing.Point(6, 26);
      this.label_serialNo.Name = "label_serialNo";
      this.label_serialNo.Size = new System.Drawing.Size(56, 13);
      this.label_serialNo.TabIndex = 0;
      this.label_serialNo.Text = "Serial No.:";
      // 
      // ModuleStatusView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gB_moduleStatus);
      this.Name = "ModuleStatusView";
      this.Size = new System.Drawing.Size(160, 141);
      this.gB_moduleStatus.ResumeLayout(false);
      this.gB_moduleStatus.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
