/*
 * Tracks a cellular module's serial number, SIM card status, network registration and radio
 * technology by sending AT commands through the communication model and parsing the replies. When
 * the link opens, a bare AT probe is sent; if it succeeds, UsingATChanged sends four requests in a
 * row. Each request attaches a one-shot handler to ResponseReceived, and that handler detaches
 * itself and calls ResponseHandled on the first reply it sees. Unsolicited registration reports
 * arrive through EventReceived, whose handler stays attached for the model's whole lifetime. Both
 * network paths end in ShowCEREGInfo, and each property raises its event only when its value
 * actually changes.
 */
using System;

namespace VelmeTro.Model.ModuleStatus
{
    public class ModuleStatusModel : IModuleStatusModel
    {
        public event EventHandler<EventArgs> SerialNoChanged;
        public event EventHandler<EventArgs> SimCardStatusChanged;
        /// <summary>
        /// Raised for changes to both NetworkStatus and NetworkTech, so a listener should re-read
        /// both properties.
        /// </summary>
        public event EventHandler<EventArgs> NetworkStatusChanged;


        /// <summary>
        /// Backing fields are written only through the private setters below, which compare against
        /// the old value before raising an event.
        /// </summary>
        private string serialNo;
        private SimCardStatus simCardStatus;
        private NetworkStatus networkStatus;
        private NetworkTech networkTech;
        /// <summary>
        /// Shared by every request and handler in this class; the handlers attach to and detach
        /// from its events.
        /// </summary>
        private readonly Communication.ICommunicationModel communicationModel;



        public string SerialNo
        {
            get => serialNo;

            private set
            {
                // Raising the event only on a real change keeps repeated identical replies, such
                // as the same serial read twice, from notifying listeners again.
                if (serialNo != value)
                {
                    serialNo = value;
                    EventHelper.InvokeEventsInThread(SerialNoChanged, this, EventArgs.Empty);
                }
            }
        }

        public SimCardStatus SimCardStatus
        {
            get => simCardStatus;

            private set
            {
                if (value != SimCardStatus)
                {
                    simCardStatus = value;
                    EventHelper.InvokeEventsInThread(SimCardStatusChanged, this, EventArgs.Empty);
                }

            }
        }

        public NetworkStatus NetworkStatus
        {
            get => networkStatus;

            private set
            {
                if (value != networkStatus)
                {
                    networkStatus = value;
                    EventHelper.InvokeEventsInThread(NetworkStatusChanged, this, EventArgs.Empty);
                }


            }
        }


        public NetworkTech NetworkTech
        {
            get => networkTech;

            private set
            {
                // A change of technology alone (e.g. LTE-M to NB-IoT while registered) is a network
                // change too, and the view shows both.
                if (value != networkTech)
                {
                    networkTech = value;
                    EventHelper.InvokeEventsInThread(NetworkStatusChanged, this, EventArgs.Empty);
                }
            }
        }




        public ModuleStatusModel(Communication.ICommunicationModel communicationModel)
        {
            // No handler can be attached yet during construction, so any events raised by these
            // default assignments reach no listener.
            SerialNo = "";
            SimCardStatus = SimCardStatus.NotInserted;
            NetworkStatus = NetworkStatus.NotAvailable;
            NetworkTech = NetworkTech.NotAvailable;
            this.communicationModel = communicationModel;

            // A null communicationModel throws here, because the subscriptions dereference it.
            this.communicationModel.CommunicationOpenChanged += CommunicationOpenChanged;
            this.communicationModel.EventReceived += NetworkEventReceived;
            this.communicationModel.UsingATChanged += UsingATChanged;

        }




        private void CheckForAT()
        {
            // While the link is closed the probe is skipped, and Using_AT_CLI keeps whatever value
            // it already had.
            if (communicationModel.CommunicationOpen)
            {
                // The handler is attached before the command goes out, and the trailing carriage
                // return ends the AT command line.
                communicationModel.ResponseReceived += ATCheckReceived;
                communicationModel.Send("AT" + "\r");
            }
        }

        private void ReqSimCardStatus()
        {
            string req = Adrastea.CPIN.GetReq();

            if (communicationModel.CommunicationOpen)
            {
                communicationModel.Send(req);
                communicationModel.ResponseReceived += SimCardRespReceived;
            }
        }

        private void ReqSerialNumber()
        {
            string req = Adrastea.GSN.GetReq();
            if (communicationModel.CommunicationOpen)
            {
                communicationModel.Send(req);
                communicationModel.ResponseReceived += SerialRespReceived;
            }

        }

        private void ReqNetworkStatus()
        {
            string req = Adrastea.CEREG.GetReq();
            if (communicationModel.CommunicationOpen)
            {
                communicationModel.Send(req);
                communicationModel.ResponseReceived += NetworkRespReceived;
            }
        }

        private void EnableNetworkEventsFromModule()
        {
            // Asks the module to report registration changes on its own, with location detail;
            // those reports reach NetworkEventReceived.
            string req = Adrastea.CEREG.SetReq(2);
            if (communicationModel.CommunicationOpen)
            {
                communicationModel.Send(req);
                // This is the second attachment of NetworkRespReceived when followed by
                // ReqNetworkStatus; each reply removes one attachment.
                communicationModel.ResponseReceived += NetworkRespReceived;
            }
        }







        private void CommunicationOpenChanged(object sender, EventArgs e)
        {
            if (communicationModel.CommunicationOpen)
            {
                CheckForAT();
            }

        }

        private void ATCheckReceived(object sender, Communication.ResponseReceivedEventArgs e)
        {
            communicationModel.ResponseReceived -= ATCheckReceived;
            communicationModel.ResponseHandled();
            // The result of the bare AT probe decides whether the module is driven over the AT
            // command line at all.
            communicationModel.Using_AT_CLI = e.ReponseReceivedSuccess;
            // Called directly rather than only through the model's event, so the follow-up
            // requests start as soon as the probe reply is handled.
            UsingATChanged(this, EventArgs.Empty);
        }

        private void SimCardRespReceived(object sender, Communication.ResponseReceivedEventArgs e)
        {
            Adrastea.CPIN_Response response;
            communicationModel.ResponseReceived -= SimCardRespReceived;
            communicationModel.ResponseHandled();

            // A failed or timed-out reply is treated as having no SIM, not as leaving the previous
            // status in place.
            if (!e.ReponseReceivedSuccess)
            {
                SimCardStatus = SimCardStatus.NotInserted;
            }
            else
            {
                try
                {
                    // Only the text before the first carriage return is parsed, so a trailing OK
                    // line is ignored.
                    response = Adrastea.CPIN.ParseResponse(e.AtCmdString.Split('\r')[0].Trim());
                }
                catch
                {
                    SimCardStatus = SimCardStatus.NotInserted;
                    return;
                }

                switch (response.Code)
                {
                    case Adrastea.CPIN_Response.CPIN_Code.READY:

                        SimCardStatus = SimCardStatus.Ready;
                        break;

                    case Adrastea.CPIN_Response.CPIN_Code.ERROR:
                        SimCardStatus = SimCardStatus.NotInserted;

                        break;

                    // Any parsed code other than READY or ERROR means the SIM is present but
                    // waiting for some code, so it is shown as Locked.
                    default:
                        SimCardStatus = SimCardStatus.Locked;
                        break;
                }
            }
        }

        private void NetworkRespReceived(object sender, Communication.ResponseReceivedEventArgs e)
        {
            communicationModel.ResponseReceived -= NetworkRespReceived;
            communicationModel.ResponseHandled();

            // Unlike the SIM path, a failed network reply leaves the previous status and
            // technology unchanged.
            if (!e.ReponseReceivedSuccess)
            {
                return;
            }

            // When in radio silence, there is a lot of \r\n's in the response
            var array = e.AtCmdString.Split('\r');
            // A first line that is just OK carries no registration data, as happens with the reply
            // to the enable request.
            if (array[0].ToUpper().Contains("OK"))
            {
                // if module goes into radio silence within 1 second of injecting AT+CEREG read
                // request, when it comes out of radio silence there will be an event causing a
                // second response of "OK", don't make any changes
                return;
            }

            Adrastea.ATCommand atCommand;
            try
            {
                atCommand = Adrastea.ATCommand.ParseATResponseString(array[0]);
            }
            catch
            {
                return;
            }


            // Replies for any other command are ignored, so a reply meant for another request
            // leaves the network state alone.
            if (atCommand.CmdName == Adrastea.CEREG.CommandName)
            {
                Adrastea.CEREG_Response response;
                try
                {
                    response = Adrastea.CEREG.ParseResponse(atCommand, true);
                }
                catch
                {
                    // A CEREG line that cannot be parsed clears both values, so the view never
                    // shows stale registration data.
                    NetworkStatus = NetworkStatus.NotAvailable;
                    NetworkTech = NetworkTech.NotAvailable;
                    return;

                }

                ShowCEREGInfo(response.Stat, response.Act);
            }
        }

        /// <summary>
        /// Stays attached for the model's lifetime, so it neither detaches itself nor calls
        /// ResponseHandled.
        /// </summary>
        private void NetworkEventReceived(object sender, Communication.ResponseReceivedEventArgs e)
        {

            if (e.AtCmdString == null)
                return;

            var array = e.AtCmdString.Split('\r');
            // Only unsolicited CEREG reports are handled here; other event lines are ignored.
            if (array[0].StartsWith(Adrastea.CEREG.CommandName))
            {
                Adrastea.CEREG_Response response;
                try
                {
                    // The flag passed here differs from the read-reply path, which passes true
                    // along with an already parsed command.
                    response = Adrastea.CEREG.ParseResponse(array[0], false);
                }
                catch
                {
                    NetworkStatus = NetworkStatus.NotAvailable;
                    NetworkTech = NetworkTech.NotAvailable;
                    return;
                }

                ShowCEREGInfo(response.Stat, response.Act);
            }
        }



        /// <summary>
        /// Status is set before technology, so one report that changes both raises
        /// NetworkStatusChanged twice.
        /// </summary>
        private void ShowCEREGInfo(Adrastea.CEREG_Response.StatType statType, Adrastea.CEREG_Response.ActType actType)
        {
            switch (statType)
            {
                case Adrastea.CEREG_Response.StatType.NOT_REGISTERED_NOT_SEARCHING:
                    NetworkStatus = NetworkStatus.NotRegistered;
                    break;

                case Adrastea.CEREG_Response.StatType.NOT_REGISTERED_SEARCHING:
                    NetworkStatus = NetworkStatus.Searching;
                    break;

                // All six registered variants (home, roaming, SMS-only and CSFB) collapse to a
                // single Registered state.
                case Adrastea.CEREG_Response.StatType.REGISTERED_HOME_NETWORK:
                case Adrastea.CEREG_Response.StatType.REGISTERED_ROAMING:
                case Adrastea.CEREG_Response.StatType.REGISTERED_SMS_HOME_NETWORK:
                case Adrastea.CEREG_Response.StatType.REGISTERED_SMS_ROAMING:
                case Adrastea.CEREG_Response.StatType.REGISTERED_CSFB_HOME_NETWORK:
                case Adrastea.CEREG_Response.StatType.REGISTERED_CSFB_ROAMING:
                    NetworkStatus = NetworkStatus.Registered;
                    break;

                // Any stat value not listed above, including ones added to the enum later, is
                // shown as Unsupported.
                default:
                    NetworkStatus = NetworkStatus.Unsupported;
                    break;
            }




            switch (actType)
            {
                case Adrastea.CEREG_Response.ActType.NB_IOT:
                    NetworkTech = NetworkTech.NB_IOT;
                    break;

                // E-UTRAN access is shown as LTE-M.
                case Adrastea.CEREG_Response.ActType.E_UTRAN:
                    NetworkTech = NetworkTech.LTE_M;
                    break;

                case Adrastea.CEREG_Response.ActType.UNKNOWN:
                    NetworkTech = NetworkTech.NotAvailable;
                    break;
                default:
                    NetworkTech = NetworkTech.NotSupported;
                    break;
            }



        }







        private void SerialRespReceived(object sender, Communication.ResponseReceivedEventArgs e)
        {
            // Both exit paths detach the handler and call ResponseHandled, so a failed reply does
            // not leave it attached.
            if (!e.ReponseReceivedSuccess)
            {
                SerialNo = "Unknown";
                communicationModel.ResponseReceived -= SerialRespReceived;
                communicationModel.ResponseHandled();
                return;
            }

            communicationModel.ResponseReceived -= SerialRespReceived;
            communicationModel.ResponseHandled();
            try
            {
                var array = e.AtCmdString.Split('\r');
                // With the startup banner, the first line contains "Ready" and the serial is at
                // index 2. For example, "Ready\r\r123\r\rOK\r" (the reply keeps its CRs, not its
                // LFs, and the echo went before it) splits to "Ready", "", "123", "", "OK", "".
                if (array[0].Contains("Ready"))
                {
                    // if the 30+ second startup message is being displayed, the response to the
                    // AT+GSN=1 req is on the second line
                    SerialNo = array[2].Trim();
                }
                else
                {
                    SerialNo = array[0].Trim();
                }
            }
            catch
            {
                SerialNo = "Unknown";
                return;
            }
        }


        /// <summary>
        /// Reached both from the model's UsingATChanged event and directly after the AT probe. When
        /// AT is not in use, nothing is requested.
        /// </summary>
        private void UsingATChanged(object sender, EventArgs e)
        {
            if (communicationModel.Using_AT_CLI)
            {
                // Sends four requests back to back, in this order: serial number, SIM status,
                // enabling registration reports, and then the current registration read.
                ReqSerialNumber();
                ReqSimCardStatus();
                EnableNetworkEventsFromModule();
                ReqNetworkStatus();
            }
        }

    }
}
