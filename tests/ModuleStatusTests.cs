/*
 * Tests module status handling. The first test runs the whole app against a peer; the rest wire
 * the real model, presenter and view to FakeLink, plus direct checks of the AT, CPIN and CEREG
 * parsers. Status.Connect loads a reply for each of the five start-up commands, raises
 * CommunicationOpenChanged and waits until all five are answered. Shows then polls the serial, SIM
 * and network text boxes. FakeLink answers each send on a background thread once a
 * ResponseReceived handler exists. For a blocking send it first waits until the previous reply was
 * marked handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Adrastea;
using Communication;
using VelmeTro.Model.ModuleStatus;
using VelmeTro.Presenter;
using VelmeTro.Views.ModuleStatus;
using Xunit;
using static Adrastea.CEREG_Response;

namespace VelmeTro.Tests
{
    public class ModuleStatusTests
    {
        /// <summary>
        /// Order matters: Status.Connect pairs replies with these commands by position, and the
        /// sent lists are compared in this order.
        /// </summary>
        private static readonly string[] Commands = { "AT", "AT+GSN=1", "AT+CPIN?", "AT+CEREG=2", "AT+CEREG?" };

        [Fact]
        public void ConnectQueriesTheModuleAndAnUnsolicitedEventUpdatesTheNetwork()
        {
            using (ModulePeer peer = new ModulePeer())
            using (App app = new App())
            {
                app.Connect();
                TextBox network = app.Find<TextBox>("tb_network");
                // Waiting for the network text means the start-up replies have been handled.
                Ui.WaitFor(() => network.Text == "LTE-M");

                Assert.Equal(Commands, peer.Received);
                Assert.Equal("354279120001234", app.Find<TextBox>("tb_serialNo").Text);
                Assert.Equal("Ready", app.Find<TextBox>("tb_simCard").Text);

                // An unsolicited event. The count stays at five because the app sends nothing in
                // answer.
                peer.Send("+CEREG: 5,\"1A2B\",\"01A2B3C4\",9\r\n");
                Ui.WaitFor(() => network.Text == "NB-IoT");
                Assert.Equal(5, peer.Received.Length);
            }
        }

        [Fact]
        public void LockedSimSearchingAndLaterRegistrationEventsReachTheView()
        {
            using (Status status = new Status())
            {
                // Serial "111", "SIM PIN" shown as Locked, and stat 2 shown as "Searching...".
                status.Connect("111\r\rOK\r", "+CPIN: SIM PIN\r\rOK\r", "+CEREG: 2,2\r\rOK\r");
                status.Shows("111", "Locked", "Searching...");

                // Stat 0 is NotRegistered, shown as "Not Available".
                status.Link.Event("+CEREG: 0");
                Assert.Equal(NetworkStatus.NotRegistered, status.Model.NetworkStatus);
                status.Shows("111", "Locked", "Not Available");

                // An AcT the program does not name: registered, but neither LTE-M nor NB-IoT.
                status.Link.Event("+CEREG: 1,\"1A\",\"2B\",3");
                // AcT 3 maps to NotSupported, and the view then shows "Registered" instead of a
                // technology name.
                Assert.Equal(NetworkTech.NotSupported, status.Model.NetworkTech);
                status.Shows("111", "Locked", "Registered");

                // Other events leave the status alone.
                status.Link.Event("%IGNSSEVU: \"NMEA\",\"$GPGGA*00\"");
                Assert.Equal(NetworkStatus.Registered, status.Model.NetworkStatus);

                status.Link.Event("+CEREG: 3");
                // Stat 3 is Unsupported, also shown as "Not Available".
                Assert.Equal(NetworkStatus.Unsupported, status.Model.NetworkStatus);
                status.Shows("111", "Locked", "Not Available");

                // A malformed CEREG event resets both network fields.
                status.Link.Event("+CEREG: 11");
                Assert.Equal(NetworkStatus.NotAvailable, status.Model.NetworkStatus);
                Assert.Equal(NetworkTech.NotAvailable, status.Model.NetworkTech);
            }
        }

        [Fact]
        public void ErrorRepliesTimeoutsAndTheStartupBannerAreHandled()
        {
            using (Status status = new Status())
            {
                // AcT 7 gives "LTE-M".
                status.Connect("111\r\rOK\r", "+CPIN: READY\r\rOK\r", "+CEREG: 2,1,\"1A\",\"2B\",7\r\rOK\r");
                status.Shows("111", "Ready", "LTE-M");

                // Serial timeout, SIM and network ERROR: the network keeps what was known.
                status.Connect(null, "ERROR\r", "ERROR\r");
                // A null serial reply shows "Unknown", and a SIM ERROR shows "NotInserted".
                status.Shows("Unknown", "NotInserted", "LTE-M");

                // The startup banner came after the echo; a malformed network reply resets it.
                status.Connect("Ready\r\r222\r\rOK\r", "+CPIN: READY\r\rOK\r", "+CEREG: 2\r\rOK\r");
                // Serial "222" is taken from after the banner lines, and "+CEREG: 2" alone resets
                // the network to "Not Available".
                status.Shows("222", "Ready", "Not Available");
            }
        }

        [Fact]
        public void ResponseLinesSplitIntoNameAndParametersAndCpinCodesAreRead()
        {
            // The space before "1A" is trimmed and the quotes are stripped.
            ATCommand command = ATCommand.ParseATResponseString("+CEREG: 2,1, \"1A\",\"2B\",7");
            Assert.Equal("+CEREG", command.CmdName);
            Assert.Equal(new[] { "2", "1", "1A", "2B", "7" }, command.Parameters);
            // A comma inside quotes belongs to the value; '%' events parse too; no values is empty.
            Assert.Equal(new[] { "NMEA", "$GPGGA,1,2*00" }, ATCommand.ParseATResponseString("%IGNSSEVU: \"NMEA\",\"$GPGGA,1,2*00\"").Parameters);
            Assert.Empty(ATCommand.ParseATResponseString("+CPIN:").Parameters);
            // An empty line, a bare word, a number and a name without a colon all throw.
            foreach (string bad in new[] { "", "OK", "111", "+CEREG 2,1" })
                Assert.Throws<FormatException>(() => ATCommand.ParseATResponseString(bad));

            // Hyphens and spaces in the codes map to underscores in the enum names.
            Assert.Equal(CPIN_Response.CPIN_Code.READY, CPIN.ParseResponse("+CPIN: READY").Code);
            Assert.Equal(CPIN_Response.CPIN_Code.SIM_PIN, CPIN.ParseResponse("+CPIN: SIM PIN").Code);
            Assert.Equal(CPIN_Response.CPIN_Code.PH_NET_PUK, CPIN.ParseResponse("+CPIN: PH-NET PUK").Code);
            // An unknown code, an extra parameter, another command and a missing value all throw.
            foreach (string bad in new[] { "+CPIN: BOGUS", "+CPIN: READY,1", "+CEREG: 1", "+CPIN:" })
                Assert.Throws<FormatException>(() => CPIN.ParseResponse(bad));
        }

        [Fact]
        public void CeregReadsTheReadReplyAndTheEventFormDifferently()
        {
            // A read reply starts with n, so in "2,1,...,7" the stat is 1 (home network) and AcT 7
            // is E_UTRAN.
            CEREG_Response read = CEREG.ParseResponse("+CEREG: 2,1,\"1A\",\"2B\",7", true);
            Assert.Equal((StatType.REGISTERED_HOME_NETWORK, ActType.E_UTRAN), (read.Stat, read.Act));

            const string eventLine = "+CEREG: 5,\"1A\",\"2B\",9";
            // The event form has no n, so stat 5 is roaming and AcT 9 is NB_IOT.
            CEREG_Response unsolicited = CEREG.ParseResponse(eventLine, false);
            Assert.Equal((StatType.REGISTERED_ROAMING, ActType.NB_IOT), (unsolicited.Stat, unsolicited.Act));
            // Read as a read reply, the event's TAC would be the stat.
            Assert.Throws<FormatException>(() => CEREG.ParseResponse(eventLine, true));

            // No AcT, or an empty one, is UNKNOWN; an unnamed AcT is none of the named values.
            CEREG_Response searching = CEREG.ParseResponse("+CEREG: 2,2", true);
            Assert.Equal((StatType.NOT_REGISTERED_SEARCHING, ActType.UNKNOWN), (searching.Stat, searching.Act));
            Assert.Equal(ActType.UNKNOWN, CEREG.ParseResponse("+CEREG: 1,\"1A\",\"2B\",", false).Act);
            // The unnamed value 3 is kept as the raw enum number.
            Assert.Equal(3, (int)CEREG.ParseResponse("+CEREG: 1,\"1A\",\"2B\",3", false).Act);
            // Stat 10 is accepted; 11 below is not.
            Assert.Equal(StatType.REGISTERED_CSFB_ROAMING, CEREG.ParseResponse("+CEREG: 10", false).Stat);

            foreach (string bad in new[] { "+CEREG: 11", "+CEREG: -1", "+CEREG: x", "+CEREG:", "+CPIN: 1", "OK" })
                Assert.Throws<FormatException>(() => CEREG.ParseResponse(bad, false));
            // A read reply with only n has no stat.
            Assert.Throws<FormatException>(() => CEREG.ParseResponse("+CEREG: 2", true));
        }

        // A reply as CommunicationModel frames it: null (timeout) and "ERROR\r" fail.
        private static ResponseReceivedEventArgs Reply(string text) =>
            new ResponseReceivedEventArgs { AtCmdString = text, ReponseReceivedSuccess = text != null && text != "ERROR\r" };

        // The real model, presenter and view over a fake link.
        private sealed class Status : IDisposable
        {
            /// <summary>
            /// The view sits on a shown form so its controls have handles before the presenter
            /// updates them.
            /// </summary>
            private readonly Form form = new Form();
            private readonly ModuleStatusView view = new ModuleStatusView();
            public readonly FakeLink Link = new FakeLink();
            public readonly ModuleStatusModel Model;

            public Status()
            {
                form.Controls.Add(view);
                form.Show();
                // The model is built on Link so it can hear CommunicationOpenChanged and the
                // replies.
                Model = new ModuleStatusModel(Link);
                new ModuleStatusPresenter(view, Model);
            }

            public void Connect(string serial, string cpin, string cereg)
            {
                // Lines up with Commands. AT and AT+CEREG=2 only ever get OK.
                string[] replies = { "OK\r", serial, cpin, "OK\r", cereg };
                for (int i = 0; i < 5; i++)
                    Link.Replies[Commands[i]] = Reply(replies[i]);
                // Counting from the previous total lets Connect be called several times on one
                // Status.
                int answered = Link.Answered;
                Link.Open();
                Ui.WaitFor(() => Link.Answered == answered + 5);
                // Only the last five sends belong to this round.
                Assert.Equal(Commands, Link.Sent.Skip(Link.Sent.Count - 5));
            }

            public void Shows(string serial, string sim, string network)
            {
                // Searches nested controls; Single fails if a name is missing or repeated.
                Func<string, string> text = name => view.Controls.Find(name, true).Single().Text;
                Ui.WaitFor(() => text("tb_serialNo") == serial && text("tb_simCard") == sim && text("tb_network") == network, 3000);
            }

            public void Dispose() => form.Dispose();
        }

        // Answers from Replies once the model listens; a blocking send waits for ResponseHandled.
        private sealed class FakeLink : ICommunicationModel
        {
            /// <summary>
            /// Starts signalled so the first blocking send passes without a prior ResponseHandled.
            /// </summary>
            private readonly AutoResetEvent gate = new AutoResetEvent(true);
            private readonly List<string> sent = new List<string>();
            private int answered;

            public event EventHandler<EventArgs> CommunicationOpenChanged;
            public event EventHandler<EventArgs> BaudrateChanged, UsingATChanged;
            public event EventHandler<ResponseReceivedEventArgs> ResponseReceived, EventReceived, MessageReceived;

            public Dictionary<string, ResponseReceivedEventArgs> Replies { get; } = new Dictionary<string, ResponseReceivedEventArgs>();
            /// <summary>
            /// Returns a copy taken under the lock, so callers never enumerate the live list.
            /// </summary>
            public List<string> Sent { get { lock (sent) return sent.ToList(); } }
            /// <summary>
            /// Read with Volatile because background threads increment it.
            /// </summary>
            public int Answered => Volatile.Read(ref answered);
            public string[] SupportedBaudrates => null;
            public string[] PortNames => null;
            public int Baudrate { get; set; }
            public bool CommunicationOpen => true;
            public bool Using_AT_CLI { get; set; } = true;

            public void Open() => CommunicationOpenChanged?.Invoke(this, EventArgs.Empty);

            public void Event(string line) => EventReceived?.Invoke(this, Reply(line));

            public bool Send(string stringToSend, bool blocking)
            {
                // A blocking send waits up to 5 s for ResponseHandled from the previous reply; a
                // model that never calls it fails here.
                Assert.True(!blocking || gate.WaitOne(5000), "previous reply never handled");
                // Replies are keyed without the trailing CR. A command with no reply set throws
                // KeyNotFoundException.
                string command = stringToSend.TrimEnd('\r');
                lock (sent) sent.Add(command);
                ResponseReceivedEventArgs reply = Replies[command];
                new Thread(() =>
                {
                    // The model attaches its handler after Send returns.
                    EventHandler<ResponseReceivedEventArgs> handler;
                    while ((handler = ResponseReceived) == null) Thread.Sleep(2);
                    handler(this, reply);
                    // Counted after the handler returns, so Answered reaching a number means those
                    // replies were fully handled.
                    Interlocked.Increment(ref answered);
                }) { IsBackground = true }.Start();
                return true;
            }

            public bool Send(string stringToSend) => Send(stringToSend, true);
            public bool Send(byte[] bytes) => false;
            public bool Send(byte[] bytes, bool blocking) => false;
            public bool OpenConnection(string port, int baudrate) => false;
            public bool CloseConnection() => false;
            /// <summary>
            /// Releases the next blocking send.
            /// </summary>
            public void ResponseHandled() => gate.Set();
        }
    }
}
