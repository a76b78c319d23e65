using System.Windows.Forms;

namespace GNSS
{
    partial class SatelliteView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.dataGridViewSatellites = new GNSS.DataGridViewDoubleBuffered();
            this.columnPRN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnSystem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnElevation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnAzimuth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnSNR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnUsed = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSatellites)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewSatellites
            // 
            this.dataGridViewSatellites.AllowUserToAddRows = false;
            this.dataGridViewSatellites.AllowUserToDeleteRows = false;
            this.dataGridViewSatellites.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewSatellites.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSatellites.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnPRN,
            this.columnSystem,
            this.columnElevation,
            this.columnAzimuth,
            this.columnSNR,
            this.columnUsed});
            this.dataGridViewSatellites.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSatellites.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewSatellites.Name = "dataGridViewSatellites";
            this.dataGridViewSatellites.ReadOnly = true;
            this.dataGridViewSatellites.RowHeadersVisible = false;
            this.dataGridViewSatellites.Size = new System.Drawing.Size(600, 400);
            this.dataGridViewSatellites.TabIndex = 0;
            // 
            // columnPRN
            // 
            this.columnPRN.HeaderText = "PRN";
            this.columnPRN.Name = "columnPRN";
            this.columnPRN.ReadOnly = true;
            // 
            // columnSystem
            // 
            this.columnSystem.HeaderText = "System";
            this.columnSystem.Name = "columnSystem";
            this.columnSystem.ReadOnly = true;
            // 
            // columnElevation
            // 
            this.columnElevation.HeaderText = "Elevation";
            this.columnElevation.Name = "columnElevation";
            this.columnElevation.ReadOnly = true;
            // 
            // columnAzimuth
            // 
            this.columnAzimuth.HeaderText = "Azimuth";
            this.columnAzimuth.Name = "columnAzimuth";
            this.columnAzimuth.ReadOnly = true;
            // 
            // columnSNR
            // 
            this.columnSNR.HeaderText = "SNR";
            this.columnSNR.Name = "columnSNR";
            this.columnSNR.ReadOnly = true;
            // 
            // columnUsed
            // 
            this.columnUsed.HeaderText = "Used in fix";
            this.columnUsed.Name = "columnUsed";
            this.columnUsed.ReadOnly = true;
            // 
            // SatelliteView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewSatellites);
            this.Name = "SatelliteView";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSatellites)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DataGridViewDoubleBuffered dataGridViewSatellites;
        private DataGridViewTextBoxColumn columnPRN;
        private DataGridViewTextBoxColumn columnSystem;
        private DataGridViewTextBoxColumn columnElevation;
        private DataGridViewTextBoxColumn columnAzimuth;
        private DataGridViewTextBoxColumn columnSNR;
        private DataGridViewCheckBoxColumn columnUsed;
    }
}
