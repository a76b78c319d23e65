using ComInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using VelmeTro;

namespace Communication
{
    public class CommunicationModel : ICommunicationModel
    {
        private const int RESPONSE_TIMEOUT_MS = 1000;

        /// <summary>
        /// Starts signalled, so the first blocking send goes straight through; AutoReset admits one
        /// waiter per Set, which allows only one request in flight.
        /// </summary>
        private static EventWaitHandle requestPending = new EventWaitHandle(true, EventResetMode.AutoReset);
        /// <summary>
        /// Baud rates are compared as strings, so an int value must format exactly like one of
        /// these entries.
        /// </summary>
        private static readonly string[] supportedBaudrates = new string[] { "115200", "921600" };
        private static readonly int MAX_LENGTH_CMD = 512;

        private System.Timers.Timer responseTimer;
        private volatile bool waitForResponse;

        // True if a communication connection is currently open
        private bool communicationOpen;
        // Thread to check Rx connection and handle received data
        private Thread rxThread;
        // Flag that requests the Rx thread to stop
        private volatile bool stopRxThread;

        // Flag that shows if the AT CLI is used
        private bool usingAT;

        public event EventHandler<EventArgs> CommunicationOpenChanged;
        public event EventHandler<EventArgs> BaudrateChanged;

        public event EventHandler<ResponseReceivedEventArgs> ResponseReceived;
        public event EventHandler<ResponseReceivedEventArgs> EventReceived;
        public event EventHandler<ResponseReceivedEventArgs> MessageReceived;

        public ISerialInterface SerialInterface { get;  }

        public string[] SupportedBaudrates => supportedBaudrates;

        public int Baudrate
        {
            set
            {
                // Unsupported or unchanged values are ignored without error, so BaudrateChanged
                // fires only on a real change.
                if (supportedBaudrates.Contains(value.ToString()) && SerialInterface.Baudrate!=value)
                {
                    SerialInterface.Baudrate = value;
                    EventHelper.InvokeEventsInThread(BaudrateChanged, this, EventArgs.Empty);
                }
            }
            get
            {
                return SerialInterface.Baudrate;
            }
        }

        public string[] PortNames
        {
            get
            {
                // With no serial interface the list holds one empty entry, so OpenConnection
                // rejects any real port name.
                string[] portNames  = new string[]{""};
                if (SerialInterface != null)
                    portNames = SerialInterface.PortNames;
                return portNames;
            }
        }

        /// <summary>
        /// Indicator if there is an open communication connection
        /// </summary>
        public bool CommunicationOpen
        {
            get { return communicationOpen; }
            set
            {
                if (value != communicationOpen)
                {
                    communicationOpen = value;
                    EventHelper.InvokeEventsInThread(CommunicationOpenChanged, this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Property that indicates whether the Xplore Mini uses AT commands or the MiniConsole
        /// </summary>
        public bool Using_AT_CLI
        {
            get { return usingAT; }
            set
            {
                if (value!= usingAT)
                {
                    usingAT = value;
                    EventHelper.InvokeEventsInThread(UsingATChanged, this, EventArgs.Empty);
                }
             }
        }

        public event EventHandler<EventArgs> UsingATChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serialInterface"></param>
        public CommunicationModel(ISerialInterface serialInterface)
        {
            SerialInterface = serialInterface;
            SerialInterface.ConnectionLost += ConnectionLost;
            // True until a connection opens, so CloseConnection before any open only joins a
            // thread if one exists.
            stopRxThread = true;

            // One-shot timer started by each successful send; it reports failure if
            // ResponseHandled does not stop it within one second.
            responseTimer = new System.Timers.Timer(RESPONSE_TIMEOUT_MS) { AutoReset = false, Enabled = false };
            responseTimer.Elapsed += ResponseTimeout;

            // Initially assume the Xplore Mini uses AT commands
            Using_AT_CLI = true;
        }

        /// <summary>
        /// Starts the Rx thread and sets the flag that the thread is running
        /// </summary>
        private void StartRxThread()
        {
            // Background so a running Rx loop never keeps the process alive after the window
            // closes.
            rxThread = new Thread(RxFun)
            {
                Name = "RxThread",
                IsBackground = true,
                Priority = ThreadPriority.AboveNormal
            };
            // Cleared before Start so the new thread does not see the stop request left by the
            // constructor or a previous close.
            stopRxThread = false;
            rxThread.Start();
        }

        /// <summary>
        /// Method that opens a communication connection with the selected com port and baudrate
        /// </summary>
        /// <param name="comPort">The com port to use to open the connection through</param>
        /// <param name="baudrate">The baudrate with which the connection will be opened</param>
        /// <returns>True if the connection was opened successfully</returns>
        public bool OpenConnection(string comPort, int baudrate)
        {
            bool result = false;
            if (SerialInterface != null)
            {
                if (!supportedBaudrates.Contains(baudrate.ToString()))
                    return false;
                if (!PortNames.Contains(comPort))
                    return false;
                if (SerialInterface.IsConnectionOpen)
                {
                    // An existing connection is shut down first so its Rx thread has ended before
                    // a second one starts.
                    CloseConnection();
                }
                result = SerialInterface.OpenConnection(comPort, baudrate);
                if (result)
                {
                    // Both buffers are cleared so stale bytes from before the open are never read
                    // as a reply.
                    SerialInterface.EmptyRxBuffer();
                    SerialInterface.EmptyTxBuffer();
                    StartRxThread();
                }

                CommunicationOpen = SerialInterface.IsConnectionOpen;
            }

            return result;
        }

        /// <summary>
        /// Closes the communication connection if it is still open
        /// </summary>
        /// <returns>True if successfully closed</returns>
        public bool CloseConnection()
        {
            bool result = false;

            if (SerialInterface != null)
            {
                // The Rx loop checks this flag once per pass, and Join waits for it to exit before
                // the port is closed.
                stopRxThread = true;

                if (rxThread != null)
                {
                    rxThread.Join();
                }

                SerialInterface.EmptyTxBuffer();
                SerialInterface.EmptyRxBuffer();
                result = SerialInterface.CloseConnection();
                CommunicationOpen = SerialInterface.IsConnectionOpen;
                // Releases any sender blocked on the request gate, since no reply will arrive on a
                // closed connection.
                requestPending.Set();
            }

            return result;
        }

        /// <summary>
        /// Sends the given bytes if possible.
        /// Blocks until the response has been received or timeout has expired.
        /// Waits until pending response processing is complete.
        /// </summary>
        /// <param name="bytesToSend">The bytes to send</param>
        /// <returns>True if the bytes were sent successfully</returns>
        public bool Send(byte[] bytesToSend)
        {
            return Send(bytesToSend, true);
        }
        /// <summary>
        /// Sends the given bytes if possible.
        /// </summary>
        /// <param name="bytesToSend">The bytes to send</param>
        /// <param name="blocking">Indicate whether this method call should be blocking, wait until pending response processing is complete</param>
        /// <returns>True if the bytes were sent successfully</returns>
        public bool Send(byte[] bytesToSend, bool blocking)
        {
            if (bytesToSend == null)
                return false;

            // Waits for the previous reply to be handled; a non-blocking call skips this wait,
            // which allows overlapping requests.
            if (blocking)
                requestPending.WaitOne(); // Wait for pending response processing to be completed

            if (SerialInterface == null)
            {
                // Every failure path sets the gate again so a later blocking send is not left
                // waiting.
                requestPending.Set();
                return false;
            }

            if (!CommunicationOpen)
            {
                requestPending.Set();
                return false;
            }

            if (SerialInterface.SendBytes(bytesToSend, bytesToSend.Length))
            {
                // After a successful send the gate stays closed until ResponseHandled or a close
                // sets it again.
                waitForResponse = true;
                responseTimer.Start();
                return true;
            }

            requestPending.Set();
            return false;
        }

        /// <summary>
        /// Sends the given string if possible.
        /// Blocks until the response has been received or timeout has expired.
        /// Waits until pending response processing is complete.
        /// </summary>
        /// <param name="stringToSend">The string to send, needs to be an AT command</param>
        /// <returns>True if the string was sent successfully</returns>
        public bool Send(string stringToSend)
        {
            return Send(stringToSend, true);
        }

        /// <summary>
        /// Sends the given string if possible.
        /// </summary>
        /// <param name="stringToSend">The string to send, needs to be an AT command</param>
        /// <param name="blocking">Indicate whether this method call should be blocking, wait until pending response processing is complete</param>
        /// <returns>True if the string was sent successfully</returns>
        public bool Send(string stringToSend, bool blocking)
        {
            // The string goes out as UTF-8; a null string is not checked here.
            return Send(Encoding.UTF8.GetBytes(stringToSend), blocking);
        }

        /// <summary>
        /// Indicates that the pending response has been handled
        /// </summary>
        public void ResponseHandled()
        {
            // Callers must invoke this after each reply is processed; otherwise the next blocking
            // send waits until the connection closes.
            responseTimer.Stop();
            requestPending.Set();
        }

        /// <summary>
        /// Connection lost event handler
        /// </summary>
        /// <param name="sender">Sender for event</param>
        /// <param name="e">Event arguments</param>
        private void ConnectionLost(object sender, EventArgs e)
        {
            // Closes and joins the Rx thread before reporting, so no stale reads follow the
            // message box.
            CloseConnection();
            CommunicationOpen = SerialInterface.IsConnectionOpen;
            MessageBox.Show("Connection was lost. Make sure the USB cable is plugged in correctly and reconnect");
        }


        /// <summary>
        /// Response timer timeout handler
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        private void ResponseTimeout(object sender, ElapsedEventArgs e)
        {
            responseTimer.Stop();
            // A timeout raises a failed ResponseReceived with no reply text, but it does not set
            // the request gate.
            ResponseReceivedEventArgs result = new ResponseReceivedEventArgs() { ReponseReceivedSuccess = false };
            waitForResponse = false;
            EventHelper.InvokeEventsInThread(ResponseReceived, this, result);
        }

        /// <summary>
        /// Thread handling rx data
        /// </summary>
        private void RxFun()
        {
            List<byte> rxString = new List<byte>(MAX_LENGTH_CMD);
            int n = 0;
            bool lastCharWasCR = false;
            bool notWithinString = true;
            // While thread is not requested to finish
            while (false == stopRxThread)
            {
                // Check if we have received a "complete" command
                n = SerialInterface.BytesAvailable;
                // One byte in a time
                while (--n >= 0)
                {   // Store newly received sign into our buffer
                    rxString.AddRange(SerialInterface.ReadBytes(1));

                    if (rxString[rxString.Count - 1] == '"')
                    { // start or end of string, forward all read characters in that case

                        // Quote characters toggle string mode, so a CR inside a quoted string
                        // never counts as a line ending.
                        notWithinString = !notWithinString;
                    }
                    else if (rxString[rxString.Count - 1] == '\r')
                    {  // The last received character is Carriage Return (might follow an AT event or a response)
                        if (notWithinString)
                        { // Not within a string, so not a string containing a \r or \n within the string

                            lastCharWasCR = true;
                        }
                    }
                    else
                    {
                        // A line ends only on CR followed directly by LF or FF; any other byte
                        // after a CR clears the flag and the CR stays as data.
                        if(lastCharWasCR)
                        {
                            // Check if this is neither the AT event nor a response (AT commands are forwarded for logging)
                            if (rxString[rxString.Count - 1] == '\n')
                            {// The last received character is Line Feed

                                // A bare CRLF (count 2) or a line starting with "AT" or "at" is
                                // logged only and never completes a pending request.
                                if (2 == rxString.Count ||
                                    ('A' == rxString[0] || 'a' == rxString[0]) && ('T' == rxString[1] || 't' == rxString[1]))
                                {
                                    // Handle response
                                    rxString.RemoveRange(rxString.Count - 2, 2);
                                    string msg = Encoding.UTF8.GetString(rxString.ToArray());
                                    ResponseReceivedEventArgs responseanswer = new ResponseReceivedEventArgs
                                    {
                                        AtCmdString = msg,
                                        ReponseReceivedSuccess = true
                                    };
                                    MessageReceived?.Invoke(this, responseanswer);
                                    rxString.Clear();
                                }
                                else if (waitForResponse)
                                {
                                    if (Using_AT_CLI)
                                    {
                                        // In AT mode only the LF is removed, so the kept text ends
                                        // in CR and the checks below include it, e.g. "\r\nOK\r"
                                        // ends with "OK\r".
                                        rxString.RemoveAt(rxString.Count - 1); // Remove the LF
                                        string endOfString = string.Empty;
                                        // The last six bytes are enough for "Error\r"; between
                                        // three and five bytes only "OK\r" can match, and two or
                                        // fewer leave the tail empty so nothing matches.
                                        if (rxString.Count > 5)
                                            endOfString = Encoding.UTF8.GetString(rxString.GetRange(rxString.Count - 6, 6).ToArray());
                                        else if (rxString.Count > 2)
                                            endOfString = Encoding.UTF8.GetString(rxString.GetRange(rxString.Count - 3, 3).ToArray());

                                        // Lines matching neither OK nor Error are not cleared, so
                                        // intermediate lines keep building up until the final
                                        // status line arrives.
                                        if (endOfString.EndsWith("OK\r", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // Handle response
                                            string msg = Encoding.UTF8.GetString(rxString.ToArray());
                                            ResponseReceivedEventArgs responseanswer = new ResponseReceivedEventArgs
                                            {
                                                AtCmdString = msg,
                                                ReponseReceivedSuccess = true
                                            };
                                            waitForResponse = false;
                                            MessageReceived?.Invoke(this, responseanswer);
                                            EventHelper.InvokeEventsInThread(ResponseReceived, this, responseanswer);
                                            rxString.Clear();
                                        }
                                        else if (endOfString.EndsWith("Error\r", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // Handle response
                                            string msg = Encoding.UTF8.GetString(rxString.ToArray());
                                            ResponseReceivedEventArgs responseanswer = new ResponseReceivedEventArgs
                                            {
                                                AtCmdString = msg,
                                                ReponseReceivedSuccess = false
                                            };
                                            waitForResponse = false;
                                            MessageReceived?.Invoke(this, responseanswer);
                                            EventHelper.InvokeEventsInThread(ResponseReceived, this, responseanswer);
                                            rxString.Clear();
                                        }
                                    }
                                    else
                                    {
                                        // Outside AT mode every complete line counts as the reply;
                                        // ResponseReceived is not raised and waitForResponse stays
                                        // set until the timer fires.
                                        rxString.RemoveRange(rxString.Count - 2, 2);
                                        // Handle response
                                        string msg = Encoding.UTF8.GetString(rxString.ToArray());
                                        ResponseReceivedEventArgs responseanswer = new ResponseReceivedEventArgs
                                        {
                                            AtCmdString = msg,
                                            ReponseReceivedSuccess = true
                                        };
                                        // This banner shows the board has switched to the AT
                                        // console, so later replies are parsed for OK or Error.
                                        if (msg.Contains("Open MAP CLI"))
                                            Using_AT_CLI = true;
                                        MessageReceived?.Invoke(this, responseanswer);
                                        rxString.Clear();
                                    }
                                }
                                else if ('+' == rxString[0] || '%' == rxString[0])
                                {
                                    // Handle event
                                    rxString.RemoveRange(rxString.Count - 2, 2);
                                    string msg = Encoding.UTF8.GetString(rxString.ToArray());
                                    ResponseReceivedEventArgs eventreceived = new ResponseReceivedEventArgs
                                    {
                                        AtCmdString = msg,
                                        ReponseReceivedSuccess = true
                                    };
                                    MessageReceived?.Invoke(this, eventreceived);
                                    EventReceived?.Invoke(this, eventreceived);
                                    rxString.Clear();
                                }
                                else
                                {
                                    // Probably a response of older version, so not an AT command. Hence handle as response.
                                    rxString.RemoveRange(rxString.Count - 2, 2);
                                    string msg = Encoding.UTF8.GetString(rxString.ToArray());
                                    ResponseReceivedEventArgs responseanswer = new ResponseReceivedEventArgs
                                    {
                                        AtCmdString = msg,
                                        ReponseReceivedSuccess = true
                                    };
                                    // This banner means the board runs the MiniConsole, so later
                                    // replies are not parsed for OK or Error.
                                    if (msg.Contains("MiniConsole"))
                                    {
                                        Using_AT_CLI = false;
                                    }
                                    MessageReceived?.Invoke(this, responseanswer);
                                    rxString.Clear();
                                }

                                lastCharWasCR = false;

                                // Breaking here will cause the n loop to end and wait until new data comes in.
                                break;
                            }
                            else if (rxString[rxString.Count - 1] == '\f')
                            {// The last received character is Form Feed

                                // Handle filler

                                // Remove the last two characters
                                rxString.RemoveRange(rxString.Count - 2, 2);
                                // Convert it to a string
                                string msg = Encoding.UTF8.GetString(rxString.ToArray());
                                ResponseReceivedEventArgs responseanswer = new ResponseReceivedEventArgs
                                {
                                    AtCmdString = msg,
                                    ReponseReceivedSuccess = true
                                };
                                MessageReceived?.Invoke(this, responseanswer);
                                rxString.Clear();
                                lastCharWasCR = false;
                            }
                            else
                            {
                                lastCharWasCR = false;
                            }

                        }

                    }

                }

                // A short sleep keeps this polling loop from spinning a core while no data is
                // available.
                Thread.Sleep(1);
            }
        }


    }
}
