/*
 * A WinForms user control that serves as the console view: it turns button clicks, checkbox
 * changes and key presses into events and exposes properties and methods through which a
 * subscriber reads and updates the controls. Apart from clearing the list and copying to the
 * clipboard, no handler acts on its own; each raises an event through
 * EventHelper.InvokeEventsInThread and leaves the work to the subscriber. The subscriber then
 * calls back into members such as EnableConsoleView, SetCmdToSend and ShowReceivedCommand. Reads
 * and writes of the controls go through the FormControl helpers rather than touching the controls
 * directly.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using VelmeTro;
using VelmeTro.Views;

namespace SmartConsole
{
    public partial class Console : UserControl, IConsoleView
    {
        /// <summary>
        /// The same constant is used as the link label's tooltip and as the target opened when the
        /// link is clicked, so changing it changes both.
        /// </summary>
        private const string ftdiLink = @"https://ftdichip.com/drivers/vcp-drivers/";
        private const string refreshTip = @"Refresh available com ports";
        private const string clearTip = @"Clear console windows";
        private const string copyTip = @"Copy selected content to clipboard";
        private const string openLogTip = @"Open the log file";
        private const string sendTip = @"Send to module";


        /// <summary>
        /// Backing field for OutputOnly; it starts as false.
        /// </summary>
        private bool outputOnly;

        public Console()
        {
            // Must run before the lines below, because the tooltip, the buttons and the link label
            // are created inside it and are null until then.
            InitializeComponent();

            this.toolTip1.SetToolTip(this.linklabel_ftdiDrivers, ftdiLink);

            this.toolTip1.SetToolTip(this.btnRefreshPorts, refreshTip);
            // The toolstrip buttons are set to image-only display, so their Text is not drawn;
            // ToolStripButton shows it as an automatic tooltip on hover instead of going through
            // toolTip1.
            this.btn_Clear.Text = clearTip;
            this.btn_copy.Text = copyTip;
            this.btn_openLog.Text = openLogTip;
            this.toolTip1.SetToolTip(this.btn_SendCmd, sendTip);

            // The field is already false, so the setter's change check skips everything and the
            // command box stays visible.
            this.OutputOnly = false;
        }


        /// <summary>
        /// Each event is raised by a control handler below with EventArgs.Empty; none carries data,
        /// so subscribers read what they need back through this view's members.
        /// </summary>
        public event EventHandler<EventArgs> UpdateComPortNames;
        public event EventHandler<EventArgs> CloseApp;
        public event EventHandler<EventArgs> ToggleComPort;
        public event EventHandler<EventArgs> TriggerSendCmd;
        public event EventHandler<EventArgs> TriggerSendCtrlSequence;
        public event EventHandler<EventArgs> TiggerHistoryNext;
        public event EventHandler<EventArgs> TiggerHistoryPrev;
        public event EventHandler<EventArgs> ToggleLogging;
        public event EventHandler<EventArgs> SaveLog;
        public event EventHandler<EventArgs> OpenLogFile;


        public string[] ComPortNames
        {
            get
            {
                return FormControl.GetComboBoxValues(cB_COMPort);
            }
            set
            {
                FormControl.SetComboboxValues(cB_COMPort, value);
            }
        }

        public string SelectedComPortName
        {
            get
            {
                // Any selection containing "COM" is returned as is, for example "COM3"; any other
                // text gives an empty string, which the presenter treats as no port selected.
                string result = FormControl.GetSelectedComboBoxValue(cB_COMPort);
                if (result.Contains("COM"))
                {
                    return result;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        public string[] ComPortBaudRates
        {
            get
            {
                return FormControl.GetComboBoxValues(cB_Baudrate);
            }
            set
            {
                FormControl.SetComboboxValues(cB_Baudrate, value);
            }
        }

        public int? SelectedComPortBaudRate
        {
            get
            {
                int possibleBaudrate;
                // A numeric selection such as "115200" gives 115200; an empty or non-numeric
                // selection gives null, and the presenter then does not open the port.
                if (Int32.TryParse(FormControl.GetSelectedComboBoxValue(cB_Baudrate), out possibleBaudrate))
                {
                    return possibleBaudrate;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // On a null value, ToString of int? gives an empty string, which is what gets
                // passed on as the value to select.
                FormControl.SetSelectedComboBoxValue(cB_Baudrate, (value.ToString()));
            }
        }

        public bool OutputOnly
        {
            get
            {
                return outputOnly;
            }
            set
            {
                // Acts only on a change of value; switching to true hides both the command box and
                // the send button.
                if (outputOnly != value)
                {
                    outputOnly = value;

                    if (outputOnly)
                    {
                        tb_cmdToSend.Visible = false;
                        btn_SendCmd.Visible = false;
                    }
                }
            }
        }

        /// <param name="enable"> True, if console shall be enabled. </param>
        public void EnableConsoleView(bool enable)
        {
            // The button text follows the connection state; while disconnected, the command box
            // and the send button are disabled, so commands can only be typed and sent while
            // connected.
            FormControl.SetControlText(btn_Connect, enable ? "Disconnect" : "Connect");
            FormControl.SetControlEnabled(tb_cmdToSend, enable);
            FormControl.SetControlEnabled(btn_SendCmd, enable);
        }

        public void ShowError(string errorMessage)
        {
            // MessageBox.Show blocks the caller until the user dismisses the box.
            MessageBox.Show(errorMessage);
        }

        public void ShowSendCommand(string command)
        {
            // Sent and received lines are written in the same default color, so the list does not
            // tell them apart.
            FormControl.WriteToListBox(lb_consoleView, command, FormControl.DefaultTextColor);
        }

        public void ShowReceivedCommand(string command)
        {
            FormControl.WriteToListBox(lb_consoleView, command, FormControl.DefaultTextColor);
        }

        public string GetCmdToSend()
        {
            return FormControl.GetTextBoxValue(tb_cmdToSend);
        }

        public void SetCmdToSend(string cmdToSend)
        {
            FormControl.SetTextBoxValue(tb_cmdToSend, cmdToSend);
        }

        public string ShowSaveFileDialog()
        {
            // The file path is returned as given; the presenter treats null as a cancelled dialog.
            return UserPrompt.ShowSaveFileDialog(this);
        }

        public string GetContentConsole()
        {
            return FormControl.GetItemsAsString(lb_consoleView);
        }

        private void Button_Connect_Click(object sender, EventArgs e)
        {
            // The button does not change its own label here; the label changes when the subscriber
            // reacts and calls EnableConsoleView.
            EventHelper.InvokeEventsInThread(ToggleComPort, this, EventArgs.Empty);
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            EventHelper.InvokeEventsInThread(CloseApp, this, EventArgs.Empty);
        }

        private void btnRefreshPorts_Click(object sender, EventArgs e)
        {
            EventHelper.InvokeEventsInThread(UpdateComPortNames, this, EventArgs.Empty);
        }

        private void btn_SendCmd_Click(object sender, EventArgs e)
        {
            EventHelper.InvokeEventsInThread(TriggerSendCmd, this, EventArgs.Empty);
        }

        private void tb_cmdToSend_KeyDown(object sender, KeyEventArgs e)
        {
            // Return sends the command; its check stands apart from the chain below, but Return
            // can never match D, Down or Up, so it raises one event only.
            if (Keys.Return == e.KeyCode)
            {
                EventHelper.InvokeEventsInThread(TriggerSendCmd, this, EventArgs.Empty);
                e.Handled = true;   // do not execute native action
                e.SuppressKeyPress = true; // do not forward '\r' to native action
            }

            // Ctrl+D is tested first; with Ctrl held, Down or Up still reach their branches, so
            // Ctrl+Down steps to the next history entry. Handling Up and Down also stops the text
            // box from moving the caret.
            if (e.Control && (Keys.D == e.KeyCode))
            {
                EventHelper.InvokeEventsInThread(TriggerSendCtrlSequence, this, EventArgs.Empty);
                e.Handled = true;   // do not execute native action
                e.SuppressKeyPress = true; // do not forward the key to native action
            }
            else if (Keys.Down == e.KeyCode)
            {
                EventHelper.InvokeEventsInThread(TiggerHistoryNext, this, EventArgs.Empty);
                e.Handled = true;   // do not execute native action
                e.SuppressKeyPress = true; // do not forward the key to native action
            }
            else if (Keys.Up == e.KeyCode)
            {
                EventHelper.InvokeEventsInThread(TiggerHistoryPrev, this, EventArgs.Empty);
                e.Handled = true;   // do not execute native action
                e.SuppressKeyPress = true; // do not forward the key to native action
            }
        }

        private void linklabel_ftdiDrivers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Marking the link as visited changes its color before the page opens.
            this.linklabel_ftdiDrivers.LinkVisited = true;

            Desktop.Open(ftdiLink);
        }

        private void btn_Clear_Click(object sender, EventArgs e)
        {
            // Only the on-screen list is cleared; nothing is raised, so the log file keeps what
            // was written.
            lb_consoleView.Items.Clear();
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            EventHelper.InvokeEventsInThread(SaveLog, this, EventArgs.Empty);
        }

        private void btn_copy_Click(object sender, EventArgs e)
        {
            // The list allows extended multi-selection, so several lines can be joined here. Empty
            // text is skipped because Clipboard.SetText throws on null or empty strings.
            string textToClipboard = FormControl.GetSelectedItemsAsString(lb_consoleView);

            if (textToClipboard != null && textToClipboard != "")
            {
                Clipboard.SetText(textToClipboard);
            }
        }

        private void cb_enableLogging_CheckedChanged(object sender, EventArgs e)
        {
            // The event does not carry the checked state; the subscriber flips its own flag on
            // every change, so the two stay in step only while each change is raised once.
            EventHelper.InvokeEventsInThread(ToggleLogging, this, EventArgs.Empty);
        }

        private void btn_openLog_Click(object sender, EventArgs e)
        {
            EventHelper.InvokeEventsInThread(OpenLogFile, this, EventArgs.Empty);
        }
    }
}
