/*
 * Contract for the navigation screen: its events report user actions to whoever subscribes, and
 * most Show methods take text that is already formatted, so number formatting and how unknown
 * values appear stay with the caller.
 */
using System;

namespace GNSS
{
    public interface INavigationView
    {
        event EventHandler<EventArgs> ShowLocatioOnMaps;
        event EventHandler<EventArgs> ViewActivated;
        event EventHandler<EventArgs> ViewDeactivated;
        event EventHandler<EventArgs> ToggleOutput;
        event EventHandler<EventArgs> ToggleInterpreteOutput;
        event EventHandler<EventArgs> CopySelectionToClipboard;
        event EventHandler<EventArgs> ToggleLogging;
        event EventHandler<EventArgs> OpenLogFile;

        void ShowError(string errorMessage);

        void NavOutput(string text);

        string GetSelectedNavigationOutput();

        void EnableNavOutput(bool enable);

        void EnableNavInterpreteOutput(bool enable);

        void ShowLocation(string latitude, string longitude, string altitude);

        void ShowNumberOfSatellites(int numberOfSatellites);

        void ShowFixMode(string fixMode);

        void ShowLinkQuality(string linkQuality);

        /// <summary>
        /// The order is vertical, horizontal, position, the reverse of the DOP properties on
        /// INavigationModel, so passing them in model order shows each value under the wrong label.
        /// </summary>
        void ShowDOP(string verticalDOP, string horizontalDOP, string positionDOP);

        void ShowDateTime(string date, string time);

        void ShowDirection(string course, string speedInKmH);
    }
}
