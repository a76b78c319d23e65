using System.ComponentModel;

namespace VelmeTro.Views.DataConsumptionCalc
{
    partial class DataConsumptionCalc
    {
        private IContainer components = null;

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
            this.SuspendLayout();
            // 
            // DataConsumptionCalc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataConsumptionCalc";
            this.Size = new System.Drawing.Size(1092, 438);
            this.ResumeLayout(false);
        }
    }
}
