/*
 * Shows live GNSS navigation state and raw output in a view. The constructor sets the display
 * flags, creates a timestamped log file under a logFiles folder, subscribes handlers to the view's
 * events and starts a one-second timer. On each tick, UpdateLocationView reads the model, turns
 * every value into a display string and pushes the strings to the view. NavOutput sends raw output
 * lines to the view, with an optional timestamp, and also passes every line to the log file. View
 * activation recreates the timer and deactivation disposes it, while the toggle handlers flip
 * flags and echo them back to the view.
 */
using System;
using System.Device.Location;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Timers;
using Logging;
using NmeaParser;
using NmeaParser.Nmea;

namespace GNSS
{
	/// <summary>
	/// Navigation presenter
	/// </summary>
	internal class NavigationPresenter : IDisposable
	{
		/// <summary>
		/// Placeholder shown for any field whose model value is NaN, DateTime.MinValue or
		/// Gsa.Mode.NotAvailable.
		/// </summary>
		private const string NO_FIX_STRING = "No fix";
		/// <summary>
		/// Refresh period of the view in milliseconds, so the display updates once per second.
		/// </summary>
		private static readonly int intervalInMs = 1000;

		#region Constructor



		public NavigationPresenter(INavigationView navView, INavigationModel navigationModel)
		{
			this.navView = navView;
			this.navigationModel = navigationModel;

			this.InterpreteOutputData = true;
			this.OutputEnabled = true;
			// No code in this class sets addTimestamp again, so displayed output is always
			// timestamped.
			this.addTimestamp = true;

			try
			{
				// "HH" is the 24-hour clock, so runs twelve hours apart get different file names.
				string logging_date = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
				logFile = new LogFile((Path.Combine(Environment.CurrentDirectory, "logFiles")), "Navigation_log_" + logging_date + ".txt");
			}
			catch
			{
				// If the log file cannot be created, logFile stays null and every later use checks
				// for null, so logging is simply unavailable.
				logFile = null;
			}

			// Must run after the flags are set, because it pushes their values to the view and
			// starts the timer.
			this.InitializeNavigationView();
		}

		#endregion


		private readonly INavigationView navView;

		private readonly INavigationModel navigationModel;

		private bool addTimestamp;

		private Timer updateTimer;


		#region Initializer

		private void InitializeNavigationView()
		{
			this.navView.ShowLocatioOnMaps += this.ShowLocatioOnMaps;
			this.navView.ViewActivated += this.ViewActivated;
			this.navView.ViewDeactivated += this.ViewDeactivated;
			this.navView.ToggleInterpreteOutput += this.ToggleInterpreteOutput;
			this.navView.ToggleOutput += this.ToggleOutput;
			this.navView.CopySelectionToClipboard += this.CopySelectionToClipboard;
			this.navView.ToggleLogging += this.ToggleLogging;
			this.navView.OpenLogFile += this.OpenLogFile;
			this.navView.EnableNavOutput(this.OutputEnabled);
			this.navView.EnableNavInterpreteOutput(this.InterpreteOutputData);

			// Starts the timer at once, without waiting for the view to raise ViewActivated.
			this.ViewActivated(this, EventArgs.Empty);
		}

		#endregion

		#region Properties



		public bool OutputEnabled { get; private set; }

		public bool InterpreteOutputData { get; private set; }

		public INavigationModel GetNavigationModel()
		{
			return this.navigationModel;
		}

		#endregion

		#region NavigationOutput

		internal void NavOutput(string output)
		{
			if (this.OutputEnabled)
			{
				if (this.addTimestamp)
				{
					// The 24-hour clock; 14:05:09.123 is shown as "[14:05:09.123] ".
					this.navView.NavOutput(DateTime.Now.ToString("[HH:mm:ss.fff] ") + output);
				}
				else
				{
					this.navView.NavOutput(output);
				}
			}



			// The log gets the line without the display timestamp, and gets it even when
			// OutputEnabled is false.
			logFile?.WriteLineLOG(output, true);
		}

		private void CopySelectionToClipboard(object sender, EventArgs e)
		{
			var selection = this.navView.GetSelectedNavigationOutput();
			// Places the selected text on the Windows Forms clipboard as string data.
			System.Windows.Forms.Clipboard.SetData(System.Windows.Forms.DataFormats.StringFormat, selection);
		}
		#endregion

		#region NavigationView

		private void ViewActivated(object sender, EventArgs e)
		{
			// Each activation stops the timer of an earlier one before it creates a new timer; the
			// constructor's own call counts as the first activation. System.Timers.Timer raises
			// Elapsed on a thread-pool thread, so the view methods called from UpdateLocationView
			// run off the UI thread.
			this.ViewDeactivated(sender, e);
			this.updateTimer = new Timer(intervalInMs);
			this.updateTimer.Elapsed += this.UpdateLocationView;
			this.updateTimer.AutoReset = true;
			this.updateTimer.Enabled = true;
		}

		/// <summary>
		/// Does nothing when no timer exists, so ViewActivated can call it before the first timer
		/// is created.
		/// </summary>
		private void ViewDeactivated(object sender, EventArgs e)
		{
			if (this.updateTimer != null)
			{
				this.updateTimer.Stop();
				this.updateTimer.Dispose();
				this.updateTimer = null;
			}
		}

		private void UpdateLocationView(object sender, EventArgs e)
		{
			// Location is read once into a local, while the DOP values, time, fix mode and
			// satellite count are read from the model one property at a time.
			var currentLocation = this.navigationModel.Location;

			// location
			string longitude = NO_FIX_STRING;
			string latitude = NO_FIX_STRING;
			string altitude = NO_FIX_STRING;

			if (!double.IsNaN(currentLocation.Longitude))
			{
				// "N4" gives four decimals with the current culture's separators, for example
				// 12.3456789 becomes "12.3457°".
				longitude = currentLocation.Longitude.ToString("N4") + "°";
			}

			if (!double.IsNaN(currentLocation.Latitude))
			{
				latitude = currentLocation.Latitude.ToString("N4") + "°";
			}

			if (!double.IsNaN(currentLocation.Altitude))
			{
				// Altitude and course use the default ToString, so they show full precision in the
				// current culture.
				altitude = currentLocation.Altitude.ToString() + "m";
			}

			// direction
			string heading = NO_FIX_STRING;
			string speed = NO_FIX_STRING;
			if (!double.IsNaN(currentLocation.Course))
			{
				heading = currentLocation.Course.ToString() + "°";
			}

			if (!double.IsNaN(currentLocation.Speed))
			{
				// Six decimals, for example 1.5 becomes "1.500000m/s".
				speed = currentLocation.Speed.ToString("N6") + "m/s";
			}

			string verticalDOP = NO_FIX_STRING;
			string horizontalDOP = NO_FIX_STRING;
			string dop = NO_FIX_STRING;

			if (!double.IsNaN(this.navigationModel.VerticalDOP))
			{
				verticalDOP = this.navigationModel.VerticalDOP.ToString();
			}

			if (!double.IsNaN(this.navigationModel.HorizontalDOP))
			{
				horizontalDOP = this.navigationModel.HorizontalDOP.ToString();
			}

			if (!double.IsNaN(this.navigationModel.PositionDOP))
			{
				dop = this.navigationModel.PositionDOP.ToString();
			}

			string pos = NO_FIX_STRING;

			// PositionDOP is mapped to a quality band: up to 1 is Ideal, up to 2 Excellent, up to
			// 5 Good, up to 10 Moderate, and anything higher is Poor. For example, 3.2 becomes
			// "Good".
			if (!double.IsNaN(this.navigationModel.PositionDOP))
			{
				if (this.navigationModel.PositionDOP <= 1)
				{
					pos = "Ideal";
				}
				else if (this.navigationModel.PositionDOP <= 2)
				{
					pos = "Excellent";
				}
				else if (this.navigationModel.PositionDOP <= 5)
				{
					pos = "Good";
				}
				else if (this.navigationModel.PositionDOP <= 10)
				{
					pos = "Moderate";
				}
				else
				{
					pos = "Poor";
				}
			}

			// time
			var timeDate = NO_FIX_STRING;
			var timeUtc = NO_FIX_STRING;
			// DateTime.MinValue means no time has been received. The long date and time strings
			// follow the current culture.
			if (this.navigationModel.UtcDateTime != DateTime.MinValue)
			{
				timeDate = this.navigationModel.UtcDateTime.ToLongDateString();
				timeUtc = this.navigationModel.UtcDateTime.ToLongTimeString();
			}

			// Fix
			var fixAsText = NO_FIX_STRING;
			if (Gsa.Mode.NotAvailable != this.navigationModel.FixMode)
			{
				// Shows the name of the Gsa.Mode member as text.
				fixAsText = Enum.GetName(typeof(Gsa.Mode), this.navigationModel.FixMode);
			}

			// These view calls run on the timer's thread-pool thread.
			this.navView.ShowDOP(verticalDOP, horizontalDOP, dop);
			this.navView.ShowLinkQuality(pos);

			this.navView.ShowLocation(latitude, longitude, altitude);            // pass location values
			this.navView.ShowDirection(heading, speed);        // pass heading values

			this.navView.ShowNumberOfSatellites(this.navigationModel.NumberOfSatellitesUsed);
			this.navView.ShowFixMode(fixAsText);
			this.navView.ShowDateTime(timeDate, timeUtc);       // utc
		}

		#endregion

		#region Settings

		private void ToggleOutput(object sender, EventArgs e)
		{
			this.OutputEnabled = !this.OutputEnabled;
			this.navView.EnableNavOutput(this.OutputEnabled);
		}


		private void ToggleInterpreteOutput(object sender, EventArgs e)
		{
			this.InterpreteOutputData = !this.InterpreteOutputData;
			this.navView.EnableNavInterpreteOutput(this.InterpreteOutputData);
		}

		#endregion

		#region LogFile

		private readonly LogFile logFile;

		private void ToggleLogging(object sender, EventArgs e) //toggle logging 
		{
			if (this.logFile != null)
			{
				// When no log file exists, this toggle has no effect.
				this.logFile.Logging_Enabled = !this.logFile.Logging_Enabled;
			}
		}

		private void OpenLogFile(object sender, EventArgs e)
		{
			this.logFile?.OpenLogFile();
		}

		#endregion

		#region Maps

		private void ShowLocatioOnMaps(object sender, EventArgs e)
		{
			if (this.navigationModel != null)
			{
				var currentLocation = this.navigationModel.Location;

				if (!double.IsNaN(currentLocation.Latitude) && !double.IsNaN(currentLocation.Longitude))
				{
					// The en-US culture forces a period as the decimal separator for the URL
					// query. Twelve fixed decimals are used, so 48.1 becomes "48.100000000000".
					var latitude = currentLocation.Latitude.ToString("0.000000000000", new CultureInfo("en-US", false));
					var longitude = currentLocation.Longitude.ToString("0.000000000000", new CultureInfo("en-US", false));

					try
					{
						var sb = new StringBuilder();
						sb.Append("https://maps.google.com/maps?q=");

						if (latitude != string.Empty)
						{
							// "%2C" is a URL-encoded comma that separates latitude from longitude
							// in the query.
							sb.Append(latitude + "%2C");
						}

						if (longitude != string.Empty)
						{
							sb.Append(longitude);
						}

						// Any exception from building or opening the link is reported to the user
						// through the view's error display.
						VelmeTro.Desktop.Open(sb.ToString());
					}
					catch (Exception exception)
					{
						this.navView.ShowError("Error: Could not build maps link \n Exception: " + exception.Message);
					}
				}

			}
		}

		#endregion

		#region IDisposable Support
		private bool disposedValue = false;

		/// <summary>
		/// disposedValue makes repeated calls do nothing. Only the timer is released here, and only
		/// when the call comes from Dispose().
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposedValue)
			{
				if (disposing)
				{
					this.updateTimer?.Dispose();
				}
				this.disposedValue = true;
			}
		}

		public void Dispose()
		{
			// Do not change this code. Put cleanup code in Dispose(bool disposing) above.
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
