/*
 * A WinForms user control that serves as the INavigationView surface. Callers push GNSS readings
 * in as preformatted strings through the Show methods, and each method hands its control and value
 * to a FormControl helper instead of setting properties directly. In the other direction, button,
 * checkbox and key handlers turn user actions into the public events, mostly through
 * EventHelper.InvokeEventsInThread, and keep no state of their own. Clearing the output list is
 * the one action handled entirely inside the control.
 */
using System;
using System.Windows.Forms;
using VelmeTro;

namespace GNSS
{
    public partial class NavigationView : UserControl, INavigationView
    {
        public event EventHandler<EventArgs> ShowLocatioOnMaps;
        public event EventHandler<EventArgs> ViewActivated;
        public event EventHandler<EventArgs> ViewDeactivated;
        public event EventHandler<EventArgs> ToggleOutput;
        public event EventHandler<EventArgs> ToggleInterpreteOutput;
        public event EventHandler<EventArgs> CopySelectionToClipboard;
        public event EventHandler<EventArgs> ToggleLogging;
        public event EventHandler<EventArgs> OpenLogFile;

        public NavigationView()
        {
            InitializeComponent();
        }

        public void ShowError(string errorMessage)
        {
            MessageBox.Show(errorMessage);
        }

        public void NavOutput(string text)
        {
            FormControl.WriteToListBox(navigationRX, text, 0);
        }

        public string GetSelectedNavigationOutput()
        {
            return FormControl.GetSelectedItemsAsString(navigationRX);
        }

        public void EnableNavOutput(bool enable)
        {
            // The designer sets AutoCheck to false on this box, so clicking it only raises
            // ToggleOutput and its tick changes solely through this call.
            FormControl.SetCheckboxChecked(checkboxEnableOutput, enable);
        }

        public void EnableNavInterpreteOutput(bool enable)
        {
            // Inverted because the box is labelled raw: enable = true leaves it unchecked, and
            // enable = false checks it.
            FormControl.SetCheckboxChecked(checkBoxRaw, !enable);
        }

        public void ShowLocation(string latitude, string longitude, string altitude)
        {
            FormControl.SetControlText(textBoxLongitude, longitude);
            FormControl.SetControlText(textBoxLatitude, latitude); 
            FormControl.SetControlText(textBoxAltitude, altitude);
        }

        public void ShowNumberOfSatellites(int numberOfSatellites)
        {
            FormControl.SetControlText(textBoxNrSatellites, numberOfSatellites.ToString());
        }

        public void ShowFixMode(string fixMode)
        {
            FormControl.SetControlText(textBoxFixMode, fixMode);
        }

        public void ShowLinkQuality(string linkQuality)
        {
            FormControl.SetTextBoxValue(textBoxLinkQuality, linkQuality);
        }

        public void ShowDOP(string verticalDOP, string horizontalDOP, string positionDOP)
        {
            // The DOP values go into the link-quality box's tooltip rather than visible fields,
            // one per line, for example "Vertical DOP: 1.2", then horizontal, then position.
            FormControl.SetToolTip(toolTipLinkQuality, textBoxLinkQuality, "Vertical DOP: " + verticalDOP + Environment.NewLine +
                "Horizonzal DOP: " + horizontalDOP + Environment.NewLine +
                "Position DOP: " + positionDOP);
        }

        public void ShowDateTime(string date, string time)
        {
            // The date and time labels start blank in the designer and show prefixed text only
            // after this is called.
            FormControl.SetControlText(labelUtcDate, "Date: " + date);
            FormControl.SetControlText(labelUtcTime, "Time: " + time);
        }

        public void ShowDirection(string course, string speedInKmH)
        {
            FormControl.SetControlText(textBoxCourse, course);
            FormControl.SetControlText(textBoxSpeed, speedInKmH);
        }


        #region Controls event handlers
        private void Button_ShowOnMap_Click(object sender, EventArgs e)
        {
            EventHelper.InvokeEventsInThread(ShowLocatioOnMaps, this, EventArgs.Empty);
        }

        /// <summary>
        /// Wired to Click, not CheckedChanged, so EnableNavInterpreteOutput can set the box
        /// without raising ToggleInterpreteOutput.
        /// </summary>
        private void CheckBoxRaw_Click(object sender, EventArgs e)
        {
            EventHelper.InvokeEventsInThread(ToggleInterpreteOutput, this, EventArgs.Empty);
        }

        private void CheckboxEnableOutput_Click(object sender, EventArgs e)
        {
            EventHelper.InvokeEventsInThread(ToggleOutput, this, EventArgs.Empty);
        }

        private void BtnClearOutput_Click(object sender, EventArgs e)
        {
            // Empties the list locally without raising any event, so subscribers are not told that
            // the output was cleared.
            navigationRX.Items.Clear();
        }
        private void ListBox_RX_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                // Raised directly rather than through EventHelper, and the null-conditional makes
                // Ctrl+C do nothing when there are no subscribers.
                CopySelectionToClipboard?.Invoke(this, EventArgs.Empty);
            }
        }

        private void cb_LoggingEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every change of Checked, including changes made from code and not only user
            // clicks.
            EventHelper.InvokeEventsInThread(ToggleLogging, this, EventArgs.Empty);
        }

        private void bth_openLog_Click(object sender, EventArgs e)
        {
            EventHelper.InvokeEventsInThread(OpenLogFile, this, EventArgs.Empty);
        }
        #endregion

    }
}
