/*
 * Turns modem event lines that carry NMEA sentences into navigation data. EventReceived strips the
 * wrapper text and hands the sentence to Parse. Parse echoes it to the navigation presenter's
 * output and writes fixes, dilution values, satellites, time and motion into the navigation model
 * that this class shares with that presenter. When communication closes, the model is reset to NaN
 * and empty values. ToggleGNSS sends a CFUN command and a GNSS activation request, then registers
 * response handlers that detach themselves once a final reply arrives.
 */
using System;
using Adrastea.GNSS;
using Communication;
using GNSS;
using NmeaParser.Nmea;

namespace VelmeTro.Presenter
{
    class GNSSPresenter
    {
        private readonly ICommunicationModel communicationModel;
        private readonly INavigationModel navigationModel;
        private readonly NavigationPresenter navigationPresenter;
        /// <summary>
        /// Starts false and flips only when the GNSS activation request is answered with "OK", so a
        /// failed or missing reply leaves it unchanged.
        /// </summary>
        private bool gnssActive;

        public GNSSPresenter(ICommunicationModel comModel, NavigationPresenter navPresenter)
        {
            this.communicationModel = comModel;
            this.navigationPresenter = navPresenter;
            // The model comes from the navigation presenter, so updates made here are seen through
            // that presenter as well.
            this.navigationModel = navPresenter.GetNavigationModel();
            this.communicationModel.EventReceived += this.EventReceived;
            this.communicationModel.CommunicationOpenChanged += this.CommunicationStateChanged;
            this.gnssActive = false;
        }

        private void EventReceived(object sender, ResponseReceivedEventArgs e)
        {
            // A null string is ignored, and any event that lacks this prefix is not treated as
            // NMEA.
            if (e.AtCmdString != null && e.AtCmdString.StartsWith("%IGNSSEVU: \"NMEA\""))
            {
                // Drops the first 19 and the last 3 characters, so a 100-character event yields 78
                // characters, taken from index 19 through 96. The event text must be at least 22
                // characters long, or Substring throws.
                this.Parse(e.AtCmdString.Substring(19, e.AtCmdString.Length - 22));
            }
        }

        private void CommunicationStateChanged(object sender, EventArgs e)
        {
            // Only a close is handled; opening the connection leaves the model as it is until new
            // sentences arrive.
            if (!this.communicationModel.CommunicationOpen)
            {
                this.navigationModel.UpdateLocation(double.NaN, double.NaN, double.NaN);
                this.navigationModel.FixMode = Gsa.Mode.NotAvailable;
                this.navigationModel.VerticalDOP = double.NaN;
                this.navigationModel.HorizontalDOP = double.NaN;
                this.navigationModel.PositionDOP = double.NaN;
                this.navigationModel.UtcDateTime = DateTime.MinValue;
                // An empty list flagged as both the first and last part of a group clears the
                // whole satellite set in one call.
                this.navigationModel.UpdateSatelliteInformation(new System.Collections.Generic.List<SatelliteVehicle>(0), true, true);
                this.navigationModel.UpdateDirection(double.NaN, double.NaN);
            }
        }

        private void ToggleGNSS(object sender, EventArgs e)
        {
            if (this.communicationModel.CommunicationOpen)
            {
                string function;
                string GNSS;
                // CFUN=1 is paired with deactivating GNSS, and CFUN=0 with activating it.
                if (gnssActive)
                {
                    function = "AT+CFUN=1\r";
                    GNSS = IGNSSACT.SetReq(IGNSSACT.GNSS_Mode.INACTIVE, 0);
                }
                else
                {
                    function = "AT+CFUN=0\r";
                    GNSS = IGNSSACT.SetReq(IGNSSACT.GNSS_Mode.ACTIVE, 0);
                }


                // Each handler is added after its command is sent, and both stay attached until
                // they see a final reply.
                this.communicationModel.Send(function);
                this.communicationModel.ResponseReceived += this.CFUNResponse;

                this.communicationModel.Send(GNSS);
                this.communicationModel.ResponseReceived += this.ToggleGNSSResponse;
            }
        }

        private void CFUNResponse(object sender, ResponseReceivedEventArgs e)
        {
            // A null response ends the wait with no result: the handler detaches and marks the
            // response as handled.
            if (e.AtCmdString == null)
            {
                this.communicationModel.ResponseReceived -= this.CFUNResponse;
                this.communicationModel.ResponseHandled();
                return;
            }

            // Only the final replies "OK" and "ERROR" end the wait; any other line is ignored and
            // the handler stays attached.
            if ("OK" == e.AtCmdString || "ERROR" == e.AtCmdString)
            {
                this.communicationModel.ResponseReceived -= this.CFUNResponse;
                this.communicationModel.ResponseHandled();
            }

        }

        /// <summary>
        /// Unlike CFUNResponse, this handler tells "OK" apart from "ERROR", because only success
        /// should flip gnssActive.
        /// </summary>
        private void ToggleGNSSResponse(object sender, ResponseReceivedEventArgs e)
        {
            if (e.AtCmdString == null)
            {
                this.communicationModel.ResponseHandled();
                this.communicationModel.ResponseReceived -= this.ToggleGNSSResponse;
                return;
            }

            if ("OK" == e.AtCmdString)
            {
                this.communicationModel.ResponseReceived -= this.ToggleGNSSResponse;
                this.communicationModel.ResponseHandled();
                this.gnssActive = !this.gnssActive;
            }
            else if ("ERROR" == e.AtCmdString)
            {
                this.communicationModel.ResponseReceived -= this.ToggleGNSSResponse;
                this.communicationModel.ResponseHandled();
            }

        }

        /// <summary>
        /// NmeaMessage.Parse turns the text into a typed sentence, and MessageType picks the model
        /// update. Sentence types not listed in the switch are still echoed to the output but
        /// change nothing in the model.
        /// </summary>
        internal void Parse(string message)
        {
            NmeaMessage nmeaMessage = null;
            // Any parse exception is swallowed and leaves the message null, so a malformed
            // sentence is silently dropped and is not echoed either.
            try
            {
                nmeaMessage = NmeaMessage.Parse(message);
            }
            catch
            {
                nmeaMessage = null;
            }

            if (nmeaMessage != null)
            {
                // Chooses between the parsed form and the raw stripped text for display.
                if (this.navigationPresenter.InterpreteOutputData)
                {
                    this.navigationPresenter.NavOutput(nmeaMessage.ToString());
                }
                else
                {
                    this.navigationPresenter.NavOutput(message);
                }

                switch (nmeaMessage.MessageType)
                {
                    case "GPGSV":
                    case "GLGSV":
                        Gsv gsv = (Gsv)nmeaMessage;

                        // A group of 3 GSV sentences gives first=true on number 1 and last=true on
                        // number 3, and a single sentence is both. This lets the model collect a
                        // group across several calls.
                        bool first = gsv.MessageNumber == 1;
                        bool last = gsv.MessageNumber == gsv.TotalMessages;

                        this.navigationModel.UpdateSatelliteInformation(gsv.SVs, first, last);
                        break;

                    case "GPGGA":
                    case "GNGGA":
                    case "GLGGA":
                        Gga gga = (Gga)nmeaMessage;
                        if (Gga.GpsQualityIndicator.FixNotAvailable != gga.Quality)
                        {
                            // Altitude and geoid height are added, so 100 and 48 give 148.
                            this.navigationModel.UpdateLocation(gga.Latitude, gga.Longitude, gga.Altitude + gga.HeightOfGeoid);
                            this.navigationModel.NumberOfSatellitesUsed = gga.NumberOfSatellites;
                        }
                        break;

                    case "GPGSA":
                    case "GNGSA":
                    case "GLGSA":
                        Gsa gsa = (Gsa)nmeaMessage;

                        // The fix mode is stored even when no fix is available. The satellites
                        // used and the DOP values are kept from the last valid fix.
                        this.navigationModel.FixMode = gsa.FixMode;

                        if (Gsa.Mode.NotAvailable != gsa.FixMode)
                        {
                            this.navigationModel.UpdateUsedSatellites(gsa.SatellitesUsed);
                            this.navigationModel.PositionDOP = gsa.Pdop;
                            this.navigationModel.HorizontalDOP = gsa.Hdop;
                            this.navigationModel.VerticalDOP = gsa.Vdop;
                        }

                        break;

                    case "GPGNS":
                    case "GNGNS":
                    case "GLGNS":
                        Gns gns = (Gns)nmeaMessage;
                        // GNS and GLL update only latitude and longitude, through the overload
                        // without a height.
                        if (gns.Status != Gns.DataStatus.FixNotAvailable)
                        {
                            this.navigationModel.UpdateLocation(gns.Latitude, gns.Longitude);
                        }
                        break;

                    case "GPGLL":
                    case "GNGLL":
                    case "GLGLL":
                        Gll gll = (Gll)nmeaMessage;
                        if (gll.DataActive)
                        {
                            this.navigationModel.UpdateLocation(gll.Latitude, gll.Longitude);
                        }
                        break;

                    case "GPZDA":
                    case "GNZDA":
                    case "GLZDA":
                        Zda zda = (Zda)nmeaMessage;
                        this.navigationModel.UtcDateTime = zda.FixDateTime;
                        break;

                    case "GPVTG":
                    case "GNVTG":
                    case "GLVTG":
                        Vtg vtg = (Vtg)nmeaMessage;

                        // Course and speed are taken only when the mode does not mark the output
                        // as invalid.
                        if (Vtg.VTGMode.OutputDataNotValid != vtg.Mode)
                        {
                            this.navigationModel.UpdateDirection(vtg.Course, vtg.SpeedInKMH);
                        }
                        break;

                    case "GPRMC":
                    case "GNRMC":
                    case "GLRMC":
                        Rmc rmc = (Rmc)nmeaMessage;
                        // An inactive RMC changes nothing, including the time, whereas ZDA sets
                        // the time with no validity check.
                        if (rmc.Active)
                        {
                            this.navigationModel.UpdateLocation(rmc.Latitude, rmc.Longitude);
                            this.navigationModel.UpdateDirection(rmc.Course, rmc.SpeedKmH);
                            this.navigationModel.UtcDateTime = rmc.FixTime;
                        }

                        break;

                }
            }
        }
    }
}
