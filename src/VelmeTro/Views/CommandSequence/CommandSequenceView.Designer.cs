using System.ComponentModel;
using System.Windows.Forms;

namespace VelmeTro.Views.CommandSequence
{
    partial class CommandSequenceView
    {
        private IContainer components = null;

        private Label label_title;
        private ListBox lb_sequence;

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
            this.label_title = new System.Windows.Forms.Label();
            this.lb_sequence = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Location = new System.Drawing.Point(12, 9);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(99, 13);
            this.label_title.TabIndex = 0;
            this.label_title.Text = "Command sequence";
            // 
            // lb_sequence
            // 
            this.lb_sequence.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_sequence.FormattingEnabled = true;
            this.lb_sequence.Location = new System.Drawing.Point(12, 28);
            this.lb_sequence.Name = "lb_sequence";
            this.lb_sequence.Size = new System.Drawing.Size(360, 316);
            this.lb_sequence.TabIndex = 1;
            // 
            // CommandSequenceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 361);
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.lb_sequence);
            this.Name = "CommandSequenceView";
            this.Text = "Command sequence";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CommandSequenceView_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
