using System.ComponentModel;
using System.Windows.Forms;

namespace VelmeTro.Views.Qualification
{
    partial class QualificationView
    {
        private IContainer components = null;

        private GroupBox gB_module;
        private ComboBox cb_module;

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
            this.gB_module = new System.Windows.Forms.GroupBox();
            this.cb_module = new System.Windows.Forms.ComboBox();
            this.gB_module.SuspendLayout();
            this.SuspendLayout();
            // 
            // gB_module
            // 
            this.gB_module.Controls.Add(this.cb_module);
            this.gB_module.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gB_module.Location = new System.Drawing.Point(0, 0);
            this.gB_module.Name = "gB_module";
            this.gB_module.Size = new System.Drawing.Size(164, 94);
            this.gB_module.TabIndex = 0;
            this.gB_module.TabStop = false;
            this.gB_module.Text = "Module";
            // 
            // cb_module
            // 
            this.cb_module.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_module.FormattingEnabled = true;
            this.cb_module.Items.AddRange(new object[] {
            "Module 1",
            "Module 2"});
            this.cb_module.Location = new System.Drawing.Point(9, 19);
            this.cb_module.Name = "cb_module";
            this.cb_module.Size = new System.Drawing.Size(146, 21);
            this.cb_module.TabIndex = 0;
            // 
            // QualificationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gB_module);
            this.Name = "QualificationView";
            this.Size = new System.Drawing.Size(164, 94);
            this.gB_module.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
