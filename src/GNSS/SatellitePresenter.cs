using System;
using System.Timers;

namespace GNSS
{
    /// <summary>
    /// Shows the satellites in view of the navigation model, refreshed once a second.
    /// </summary>
    internal class SatellitePresenter
    {
        private static readonly int intervalInMs = 1000;

        private readonly ISatelliteView satView;

        private readonly INavigationModel navigationModel;

        private readonly Timer updateTimer;

        public SatellitePresenter(ISatelliteView satView, INavigationModel navigationModel)
        {
            this.satView = satView;
            this.navigationModel = navigationModel;

            // Elapsed runs on a thread-pool thread; the view marshals to its own thread.
            this.updateTimer = new Timer(intervalInMs);
            this.updateTimer.Elapsed += this.UpdateSatelliteView;
            this.updateTimer.AutoReset = true;
            this.updateTimer.Enabled = true;
        }

        private void UpdateSatelliteView(object sender, EventArgs e)
        {
            this.satView.ShowSatellites(this.navigationModel.SatellitesInView, this.navigationModel.UsedSatellites);
        }
    }
}
