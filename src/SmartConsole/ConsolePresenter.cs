/*
 * Connects a console view to a communication model: Initialize subscribes to the view's events and
 * the model's events, then fills the view with the model's baud rates, port names and open state.
 * View events become port open or close, sends, history navigation and log actions, while model
 * events push the baud rate, the open state and the received text back to the view. The reqSend
 * flag is shared between sending and receiving, so the first message after a send is acknowledged
 * with ResponseHandled. Received text is split into lines, which are shown and written to an
 * optional log file. Ctrl+D sends a stop byte and waits for the reply through a handler that
 * removes itself.
 */
using System;
using System.IO;
using System.Text;

using Adrastea;


namespace SmartConsole
{
    class ConsolePresenter
    {
        private readonly IConsoleView consolView;
        private readonly Communication.ICommunicationModel communicationModel;
        private readonly CommandHistory.ICommandHistoryModel historyModel;
        /// <summary>
        /// Null when creating the log file failed; every use below checks for null first, so the
        /// console works without logging.
        /// </summary>
        private readonly Logging.LogFile logFile;

        /// <summary>
        /// True from a command send until the next MessageReceived, which then calls
        /// ResponseHandled once and clears it.
        /// </summary>
        private bool reqSend;
        /// <summary>
        /// When true, SendCmd asks the user before sending text that fails
        /// ATCommand.IsATCommandValid; Initialize sets it to false.
        /// </summary>
        private bool validityCheckRequired;

        public ConsolePresenter(IConsoleView mainView, Communication.ICommunicationModel communicationModel)
        {
            this.consolView = mainView;
            this.communicationModel = communicationModel;
            // The history is created here rather than passed in, so each presenter keeps its own
            // list.
            this.historyModel = new CommandHistory.CommandHistoryModel();

            const string logFileNameBase = "ATConsole_log_";
            try
            {
                // Uses "HH", the 24-hour clock, so 09:15 and 21:15 on the same day give different
                // file names.
                string logTime = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
                // The log goes into a "logFiles" folder under the current working directory, named
                // with the prefix, the time stamp and ".txt".
                logFile = new Logging.LogFile(Path.Combine(Environment.CurrentDirectory, "logFiles"), logFileNameBase + logTime + ".txt");
            }
            catch
            {
                // Any exception while creating the log file is swallowed and only turns logging
                // off.
                logFile = null;
            }

            // Runs after logFile is set, so the event handlers never see it before it is assigned.
            Initialize();
        }

        private void Initialize()
        {
            // register parent events
            this.consolView.UpdateComPortNames += UpdateComPortNames;
            this.consolView.ToggleComPort += ToggleComPort;
            this.consolView.TriggerSendCmd += SendCmd;

            this.consolView.TriggerSendCtrlSequence += SendCtrlSequence;
            this.consolView.TiggerHistoryNext += HistoryGetNext;
            this.consolView.TiggerHistoryPrev += HistoryGetPrev;

            this.consolView.ToggleLogging += ToggleLogging;
            this.consolView.SaveLog += SaveToLog;
            this.consolView.OpenLogFile += OpenLogFile;

            // register child events
            this.communicationModel.CommunicationOpenChanged += ComPortStatusChanged;
            this.communicationModel.BaudrateChanged += BaudrateChanged;
            this.communicationModel.MessageReceived += CmdReceived;

            // A model that is already open shows the Disconnect label and enabled send controls
            // right away.
            this.consolView.ComPortBaudRates = this.communicationModel.SupportedBaudrates;
            this.consolView.ComPortNames = this.communicationModel.PortNames;
            this.consolView.EnableConsoleView(this.communicationModel.CommunicationOpen);

            this.reqSend = false;
            this.validityCheckRequired = false;
        }

        private void UpdateComPortNames(object sender, EventArgs e)
        {
            consolView.ComPortNames = communicationModel.PortNames;
        }

        private void CloseApp(object sender, EventArgs e)
        {
            CloseComPort();
        }

        private void BaudrateChanged(object sender, EventArgs e)
        {
            // Keeps the view's baud selection in line with the model's current rate.
            consolView.SelectedComPortBaudRate = communicationModel.Baudrate;
        }

        private void ComPortStatusChanged(object sender, EventArgs e)
        {
            consolView.EnableConsoleView(communicationModel.CommunicationOpen);
        }

        private void OpenComPort()
        {
            string portName = consolView.SelectedComPortName;
            int? baudRate = consolView.SelectedComPortBaudRate;
            // With no port or no baud rate selected, nothing happens and no error is shown.
            if (!String.IsNullOrEmpty(portName) && baudRate != null)
            {
                communicationModel.OpenConnection(portName, (int)baudRate);
            }
        }

        private void CloseComPort()
        {
            communicationModel.CloseConnection();
        }

        private void ToggleComPort(object sender, EventArgs e)
        {
            ToggleComPortFunc();
        }

        private void ToggleComPortFunc()
        {
            // The model's state decides the direction, not the button label.
            if (communicationModel.CommunicationOpen)
            {
                CloseComPort();
            }
            else
            {
                OpenComPort();
            }
        }

        private void SendCmd(object sender, EventArgs e)
        {
            if (communicationModel.CommunicationOpen)
            {
                // A carriage return ends each command, so "AT" is sent as the UTF-8 bytes of
                // "AT\r".
                string atCmdToSend = consolView.GetCmdToSend() + "\r";
                // The validity check runs only when required, and only a Yes answer continues past
                // an invalid command.
                if (this.validityCheckRequired == true && false == ATCommand.IsATCommandValid(atCmdToSend))
                {
                    VelmeTro.Views.UserPrompt.UserAction result = VelmeTro.Views.UserPrompt.ShowPromtYesNo("No valid AT command. Send anyway?");
                    if (VelmeTro.Views.UserPrompt.UserAction.Yes != result)
                    {
                        return;
                    }
                }
                
                communicationModel.Send(Encoding.UTF8.GetBytes(atCmdToSend));
                // Set after the send so that the next received message acknowledges it.
                this.reqSend = true;

                consolView.SetCmdToSend("");
                // Dropping the last character removes the added "\r", so the history holds "AT"
                // and a recalled entry gets exactly one "\r" when sent again.
                historyModel.AddEntry(atCmdToSend.Substring(0, atCmdToSend.Length-1));
            }
            else
            {
                // The view disables its send controls while the port is closed, so this is reached
                // only if the event is raised in that state.
                throw new InvalidOperationException("SendCmd: Com port not open");
            }
        }

        private void CmdReceived(object sender, Communication.ResponseReceivedEventArgs e)
        {
            // Only the first message after a send calls ResponseHandled; later messages leave the
            // model alone.
            if(this.reqSend == true)
            {
                communicationModel.ResponseHandled();
                this.reqSend = false;
            }

            if(e.AtCmdString != null)
            {
                // Whitespace at both ends is trimmed before splitting, so "A\rB\r" becomes "A\rB"
                // and shows as the two lines "A" and "B".
                string[] cmdSplit = e.AtCmdString.Trim().Split('\r');
                foreach(string s in cmdSplit)
                {
                    consolView.ShowReceivedCommand(s);
                    logFile?.WriteLineLOG(s);
                }
            }
        }

        private void SendCtrlSequence(object sender, EventArgs e)
        {
            if (communicationModel.CommunicationOpen)
            {
                byte[] AT_STOP_SEQUENCE = { 4 };
                // Sent without the line ending that commands get.
                communicationModel.Send(AT_STOP_SEQUENCE, false);    // end AT-cli, no newline

                // A one-shot handler that removes itself in CtrlSequenceResponse. It is removed
                // first, so pressing the key twice before a reply registers it once.
                communicationModel.ResponseReceived -= CtrlSequenceResponse;
                communicationModel.ResponseReceived += CtrlSequenceResponse;
            }
        }

        private void HistoryGetNext(object sender, EventArgs e)
        {
            // Moving past the newest entry gives null, which clears the box so a new command can
            // be typed.
            string historyEntry = historyModel.GetNextEntry();
            if (historyEntry != null)
            {
                consolView.SetCmdToSend(historyEntry);
            }
            else
            {
                consolView.SetCmdToSend("");
            }
        }


        private void HistoryGetPrev(object sender, EventArgs e)
        {
            // Unlike moving forward, a null from the oldest end keeps the current text.
            string historyEntry = historyModel.GetPreviousEntry();
            if (historyEntry != null)
            {
                consolView.SetCmdToSend(historyEntry);
            }
        }

        
        private void ToggleLogging(object sender, EventArgs e)
        {
            if (logFile != null)
            {
                // Flips the flag on each checkbox change; without a log file the checkbox has no
                // effect.
                logFile.Logging_Enabled = !logFile.Logging_Enabled;
            }
        }

        private void SaveToLog(object sender, EventArgs e)
        {
            // Null means the dialog was cancelled; otherwise the whole console content is appended
            // to the chosen file rather than replacing it.
            string file = consolView.ShowSaveFileDialog();
            if(file == null)
            {
                return;
            }

            using (StreamWriter sw = new StreamWriter(file, true))
            {
                sw.Write(consolView.GetContentConsole());
            }
        }

        private void OpenLogFile(object sender, EventArgs e)
        {
            logFile?.OpenLogFile();
        }

        private void CtrlSequenceResponse(object sender, Communication.ResponseReceivedEventArgs e)
        {
            // Only a failed reply clears Using_AT_CLI; after a successful reply it keeps its
            // value.
            if(e.ReponseReceivedSuccess == false)
            {
                communicationModel.Using_AT_CLI = false;
            }
            
            // Unsubscribing first makes this a one-shot handler; the response is then acknowledged
            // and the notice is shown whether or not the reply succeeded.
            communicationModel.ResponseReceived -= CtrlSequenceResponse;
            communicationModel.ResponseHandled();
            consolView.ShowReceivedCommand("MAP CLI Closed.");
        }

    }
}
