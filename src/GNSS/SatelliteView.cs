using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NmeaParser.Nmea;
using VelmeTro;

namespace GNSS
{
    public partial class SatelliteView : UserControl, ISatelliteView
    {
        public SatelliteView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called from timer threads; runs on the UI thread through FormControl.
        /// </summary>
        public void ShowSatellites(List<SatelliteVehicle> satellites, int[] usedSatellites)
        {
            FormControl.Run(this.dataGridViewSatellites, () => this.FillGrid(satellites, usedSatellites));
        }

        private void FillGrid(List<SatelliteVehicle> satellites, int[] usedSatellites)
        {
            this.dataGridViewSatellites.Rows.Clear();
            foreach (var sv in satellites)
            {
                bool used = Array.IndexOf(usedSatellites, sv.PRN) >= 0;
                // A satellite that is not tracked has no SNR (-1): its cell stays empty.
                object snr = sv.SignalToNoiseRatio < 0 ? string.Empty : (object)sv.SignalToNoiseRatio;
                this.dataGridViewSatellites.Rows.Add(sv.PRN, sv.System.ToString(), sv.Elevation, sv.Azimuth, snr, used);
            }
        }
    }
}
