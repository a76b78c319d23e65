using System.ComponentModel;
using System.Windows.Forms;

namespace VelmeTro.Views.QuickSelection
{
    partial class QuickSelectionView
    {
        private IContainer components = null;

        private FlowLayoutPanel flowPanel_commands;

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
            this.flowPanel_commands = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowPanel_commands
            // 
            this.flowPanel_commands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPanel_commands.Location = new System.Drawing.Point(0, 0);
            this.flowPanel_commands.Name = "flowPanel_commands";
            this.flowPanel_commands.Size = new System.Drawing.Size(674, 91);
            this.flowPanel_commands.TabIndex = 0;
            // 
            // QuickSelectionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowPanel_commands);
            this.Name = "QuickSelectionView";
            this.Size = new System.Drawing.Size(674, 91);
            this.ResumeLayout(false);
        }
    }
}
