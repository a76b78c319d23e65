/*
 * Checks the console's rules at two levels. The first four UI tests run the whole application
 * against a peer and read the outcome from its input line, console list, buttons and open forms.
 * The parsing tests build a CommunicationModel over Link, an in-memory serial line whose received
 * bytes the test queues with Feed, and inspect the lines, events and replies the model raises on
 * its own threads. Fixed sleeps and pumps mark checks that something does not happen within a
 * time, and the history test calls CommandHistoryModel directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ComInterface;
using CommandHistory;
using Communication;
using Xunit;

namespace VelmeTro.Tests
{
    public class ConsoleRulesTests
    {
        [Fact]
        public void UpAndDownWalkTheSentCommands()
        {
            using (ModulePeer peer = new ModulePeer())
            using (App app = new App())
            {
                app.Connect();
                Ui.WaitFor(() => peer.Received.Contains("AT+CEREG?"));
                foreach (string command in new[] { "ATI", "AT+CSQ", "AT+CGMR" })
                {
                    app.Type(command);
                    // Each command must be sent and the input line cleared before the next one is
                    // typed, so the history holds them in this order.
                    Ui.WaitFor(() => peer.Received.Contains(command) && app.InputLine == "");
                }

                // Up walks from the newest entry to the oldest.
                foreach (string expected in new[] { "AT+CGMR", "AT+CSQ", "ATI" })
                {
                    app.PressKey(Keys.Up);
                    Ui.WaitFor(() => app.InputLine == expected);
                }
                // Up at the oldest entry leaves ATI in place, and the 300 ms pump gives the UI
                // time in which it could have changed it.
                app.PressKey(Keys.Up);
                Ui.Pump(300);
                Assert.Equal("ATI", app.InputLine);
                app.PressKey(Keys.Down);
                Ui.WaitFor(() => app.InputLine == "AT+CSQ");
                app.PressKey(Keys.Down);
                Ui.WaitFor(() => app.InputLine == "AT+CGMR");
                // Down past the newest entry empties the input line.
                app.PressKey(Keys.Down);
                Ui.WaitFor(() => app.InputLine == "");
            }
        }

        [Fact]
        public void CtrlDSendsTheSingleStopByteAndReportsMapCliClosed()
        {
            using (ModulePeer peer = new ModulePeer())
            using (App app = new App())
            {
                app.Connect();
                Ui.WaitFor(() => peer.Received.Contains("AT+CEREG?"));
                // Lets start-up traffic finish first, so the last thing the peer receives is what
                // Ctrl+D sends.
                Ui.Pump(300);

                app.PressKey(Keys.Control | Keys.D);

                Ui.WaitFor(() => app.ConsoleLines.Items.Contains("MAP CLI Closed."));
                // Ctrl+D sends the single byte 0x04 on its own.
                Assert.Equal("\x04", peer.Received.Last());
            }
        }

        [Fact]
        public void ConnectWithoutPortOrBaudRateDoesNothing()
        {
            using (ModulePeer peer = new ModulePeer())
            using (App app = new App())
            {
                ComboBox ports = app.Find<ComboBox>("cB_COMPort");
                ComboBox rates = app.Find<ComboBox>("cB_Baudrate");
                Button connect = app.Find<Button>("btn_Connect");
                // The port list is filled after start, so the test waits for COM3 to appear before
                // choosing it.
                Ui.WaitFor(() => ports.Items.Contains("COM3"));

                // With a baud rate but no port, Connect does nothing.
                rates.SelectedItem = "115200";
                connect.PerformClick();
                // The 700 ms pump gives a connect time to start; the button text staying Connect
                // shows that none did.
                Ui.Pump(700);
                Assert.Equal("Connect", connect.Text);

                ports.SelectedItem = "COM3";
                // SelectedIndex -1 clears the baud rate while the port stays chosen.
                rates.SelectedIndex = -1;
                connect.PerformClick();
                Ui.Pump(700);
                Assert.Equal("Connect", connect.Text);
                Assert.False(app.Find<TextBox>("tb_cmdToSend").Enabled);
                // Nothing reached the peer in either case.
                Assert.Empty(peer.Received);
            }
        }

        [Fact]
        public void PeerClosingItsEndClosesTheConnectionAndSaysSo()
        {
            using (ModulePeer peer = new ModulePeer())
            using (App app = new App())
            {
                app.Connect();
                Ui.WaitFor(() => peer.Received.Contains("AT+CEREG?"));

                // The peer closes its end, and the app must notice the loss without being told.
                peer.Drop();

                Ui.WaitFor(() => app.Find<Button>("btn_Connect").Text == "Connect", 8000);
                Assert.False(app.Find<TextBox>("tb_cmdToSend").Enabled);
                Form box = null;
                // The assignment keeps the form showing the loss message so that it can be closed.
                Ui.WaitFor(() => (box = OpenFormSaying("Connection was lost")) != null);
                // Close is posted with BeginInvoke so it runs on the thread that owns the box.
                box.BeginInvoke(new Action(box.Close));
                // Waits until the box is gone, so it does not outlive the test.
                Ui.WaitFor(() => OpenFormSaying("Connection was lost") == null);
            }
        }

        [Fact]
        public void RepliesEndAtOkOrErrorAndEchoesAndBlankLinesAreOnlyShown()
        {
            using (Link link = new Link())
            {
                // The request is sent before its reply is fed, so the reply has a pending request
                // to answer.
                link.Model.Send("AT+CSQ\r", false);
                link.Feed("AT+CSQ\r\n\r\n+CSQ: 20,99\r\n\r\nOK\r\n");
                link.WaitForResponses(1);
                // Traced, the fed lines are AT+CSQ, a blank line, +CSQ: 20,99, another blank line
                // and OK. The echo and the first blank line are shown on their own. The reply then
                // collects each line followed by CR up to OK, giving "+CSQ: 20,99\r" + "\r" +
                // "OK\r".
                Assert.Equal(new[] { "AT+CSQ", "", "+CSQ: 20,99\r\rOK\r" }, link.Messages);
                Assert.Equal("+CSQ: 20,99\r\rOK\r", link.Responses[0].AtCmdString);
                Assert.True(link.Responses[0].ReponseReceivedSuccess);
                // While a request is pending, the +CSQ line is part of the reply and is not raised
                // as an event.
                Assert.Empty(link.Events);

                // An ERROR reaches its handlers off the Rx thread, as OK does.
                string handlerThread = null;
                link.Model.ResponseReceived += (s, e) => handlerThread = Thread.CurrentThread.Name;
                link.Model.Send("at+cpin?\r", false);
                link.Feed("at+cpin?\r\n\r\nERROR\r\n");
                link.WaitForResponses(2);
                Ui.WaitFor(() => handlerThread != null);
                Assert.NotEqual("RxThread", handlerThread);
                // Messages 0 to 2 come from the first exchange, so the second echo is message 3,
                // kept in the request's lowercase.
                Assert.Equal("at+cpin?", link.Messages[3]);
                Assert.Equal("ERROR\r", link.Responses[1].AtCmdString);
                // ERROR completes the request as a failure and alone makes up the reply text.
                Assert.False(link.Responses[1].ReponseReceivedSuccess);

                // Nothing is pending any more: a stray OK is shown but answers nothing.
                link.Feed("OK\r\n");
                Ui.WaitFor(() => link.Messages.Contains("OK"));
                // Waits a further 200 ms after the OK is shown, so a reply raised by mistake would
                // have arrived before the count is taken.
                Thread.Sleep(200);
                Assert.Equal(2, link.Responses.Count);
            }
        }

        [Fact]
        public void UnsolicitedPlusAndPercentLinesAreEventsAndQuotedLineEndsStayInside()
        {
            using (Link link = new Link())
            {
                // The NMEA payload ends in a CR LF inside the quotes, so the line does not end
                // there; it ends at the CR LF after the closing quote.
                string nmea = "%IGNSSEVU: \"NMEA\",\"$GPGGA,1*47\r\n\"";
                link.Feed("+CEREG: 5\r\n" + nmea + "\r\nRDY\r\n");
                Ui.WaitFor(() => link.Messages.Count == 3);
                // With no request pending, lines starting with + or % are events, and their text
                // keeps the quoted CR LF.
                Assert.Equal(new[] { "+CEREG: 5", nmea }, link.Events.Select(e => e.AtCmdString));
                // RDY starts with neither + nor %, so it is only shown.
                Assert.Equal("RDY", link.Messages[2]);
                Assert.Empty(link.Responses);

                // A CR FF filler line is shown once, and the line after it stands alone.
                link.Feed("filler\r\f+CEREG: 1\r\n");
                Ui.WaitFor(() => link.Events.Count == 3);
                // Messages 0 to 2 come from the first feed.
                Assert.Equal(new[] { "filler", "+CEREG: 1" }, link.Messages.Skip(3));
                Assert.Equal("+CEREG: 1", link.Events[2].AtCmdString);
                Assert.Empty(link.Responses);
            }
        }

        [Fact]
        public void MiniConsoleBannerStopsReplyParsingUntilOpenMapCli()
        {
            using (Link link = new Link())
            {
                link.Feed("Welcome to MiniConsole\r\n");
                // The banner switches the model out of AT CLI mode.
                Ui.WaitFor(() => !link.Model.Using_AT_CLI);

                link.Model.Send("help\r", false);
                // Marking help as handled keeps it from failing by timeout while its output
                // arrives.
                link.Model.ResponseHandled();
                // In MiniConsole mode OK ends nothing, and the Open MAP CLI line switches the
                // model back to AT CLI mode.
                link.Feed("commands: x\r\nOK\r\nOpen MAP CLI\r\n");
                Ui.WaitFor(() => link.Model.Using_AT_CLI);
                Assert.Equal(new[] { "Welcome to MiniConsole", "commands: x", "OK", "Open MAP CLI" }, link.Messages);
                // None of these lines answered the pending help request.
                Assert.Empty(link.Responses);

                link.Model.Send("ATI\r", false);
                // Back in AT CLI mode, the OK after a blank line answers ATI.
                link.Feed("\r\nOK\r\n");
                link.WaitForResponses(1);
                Assert.True(link.Responses[0].ReponseReceivedSuccess);
            }
        }

        [Fact]
        public void UnansweredRequestFailsAfterOneSecondAndLaterLinesAreEvents()
        {
            using (Link link = new Link())
            {
                // No reply is fed, so the request can only end by timing out.
                link.Model.Send("AT+COPS?\r", false);
                // After 700 ms the request is still pending, because the failure comes at about
                // one second.
                Thread.Sleep(700);
                Assert.Empty(link.Responses);
                link.WaitForResponses(1);
                Assert.False(link.Responses[0].ReponseReceivedSuccess);
                // A reply that timed out carries no text, unlike an ERROR reply.
                Assert.Null(link.Responses[0].AtCmdString);

                link.Feed("+COPS: 0\r\n");
                // With nothing pending, +COPS becomes an event rather than a late reply.
                Ui.WaitFor(() => link.Events.Count == 1);

                // A handled request does not time out.
                link.Model.Send("AT\r", false);
                link.Model.ResponseHandled();
                // 1300 ms is past the one-second limit, yet Responses still holds only the earlier
                // timeout.
                Thread.Sleep(1300);
                Assert.Single(link.Responses);
            }
        }

        [Fact]
        public void HistoryGivesNullPastTheOldestAndPastTheNewest()
        {
            CommandHistoryModel history = new CommandHistoryModel();
            // Both calls give null on an empty history.
            Assert.Null(history.GetPreviousEntry());
            Assert.Null(history.GetNextEntry());
            history.AddEntry("A");
            history.AddEntry("B");
            // Previous starts at the newest entry.
            Assert.Equal("B", history.GetPreviousEntry());
            Assert.Equal("A", history.GetPreviousEntry());
            // Past the oldest entry Previous gives null. Next then resumes at B, and Next past the
            // newest entry gives null again.
            Assert.Null(history.GetPreviousEntry());
            Assert.Equal("B", history.GetNextEntry());
            Assert.Null(history.GetNextEntry());
            Assert.Equal("B", history.GetPreviousEntry());
        }

        /// <summary>
        /// An open form showing the text, in a control or (Mono's message box draws it) a field.
        /// </summary>
        private static Form OpenFormSaying(string text)
        {
            // The open forms are copied first, so a form closing during the search does not change
            // the collection being enumerated. Null string fields count as empty.
            return Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(form =>
                form.Controls.Cast<Control>().Any(c => c.Text.Contains(text)) ||
                form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Any(f => f.FieldType == typeof(string) && ((string)f.GetValue(form) ?? "").Contains(text)));
        }

        /// <summary>
        /// A CommunicationModel over a serial line whose received bytes the test queues; it
        /// records every line, event and reply, and acknowledges replies as the callers do.
        /// </summary>
        private sealed class Link : ISerialInterface, IDisposable
        {
            /// <summary>
            /// Filled by Feed on the test thread and emptied by the model's reads, so every access
            /// takes its lock.
            /// </summary>
            private readonly Queue<byte> rx = new Queue<byte>();
            private readonly List<string> messages = new List<string>();
            private readonly List<ResponseReceivedEventArgs> events = new List<ResponseReceivedEventArgs>();
            private readonly List<ResponseReceivedEventArgs> responses = new List<ResponseReceivedEventArgs>();

            public Link()
            {
                Model = new CommunicationModel(this);
                // The handlers run on the model's threads, so each list is locked while an item is
                // added.
                Model.MessageReceived += (s, e) => { lock (messages) messages.Add(e.AtCmdString); };
                Model.EventReceived += (s, e) => { lock (events) events.Add(e); };
                // Each reply is acknowledged as soon as it is recorded, so tests call
                // ResponseHandled themselves only for requests they never answer.
                Model.ResponseReceived += (s, e) => { lock (responses) responses.Add(e); Model.ResponseHandled(); };
                // This class's OpenConnection returns true, so the assertion checks only what the
                // model makes of that.
                Assert.True(Model.OpenConnection("COM9", 115200));
            }

            public CommunicationModel Model { get; }
            /// <summary>
            /// Each getter returns a copy made under the lock, so tests can enumerate it while the
            /// model keeps adding.
            /// </summary>
            public List<string> Messages { get { lock (messages) return messages.ToList(); } }
            public List<ResponseReceivedEventArgs> Events { get { lock (events) return events.ToList(); } }
            public List<ResponseReceivedEventArgs> Responses { get { lock (responses) return responses.ToList(); } }

            public void Feed(string text)
            {
                // A whole Feed is queued under one lock, so a reader sees either none of its bytes
                // or all of them.
                lock (rx) foreach (byte b in Encoding.UTF8.GetBytes(text)) rx.Enqueue(b);
            }

            public void WaitForResponses(int count)
            {
                // Waits up to 3000 ms, long enough to cover the one-second reply timeout.
                Ui.WaitFor(() => Responses.Count >= count, 3000);
            }

            public void Dispose()
            {
                Model.CloseConnection();
            }

            /// <summary>
            /// The event is never raised, because the add and remove accessors keep no handlers.
            /// </summary>
            public event EventHandler<EventArgs> ConnectionLost { add { } remove { } }
            public string[] PortNames => new[] { "COM9" };
            public bool IsConnectionOpen { get; private set; }
            public int BytesAvailable { get { lock (rx) return rx.Count; } }
            public int Baudrate { get; set; }
            public bool OpenConnection(string comPort, int baudrate) => IsConnectionOpen = true;
            /// <summary>
            /// Clears the open flag and returns true, as !false.
            /// </summary>
            public bool CloseConnection() => !(IsConnectionOpen = false);
            public bool EmptyRxBuffer() => true;
            public bool EmptyTxBuffer() => true;
            /// <summary>
            /// Sent bytes are dropped, since these tests check only what the model makes of
            /// received bytes.
            /// </summary>
            public bool SendBytes(byte[] data, int dataLength) => true;

            public byte[] ReadBytes(int bytesToRead)
            {
                // Queue.Dequeue throws on an empty queue, so a caller must ask for no more than
                // BytesAvailable. Only Feed adds bytes, so a count read earlier stays available.
                lock (rx) return Enumerable.Range(0, bytesToRead).Select(i => rx.Dequeue()).ToArray();
            }
        }
    }
}
