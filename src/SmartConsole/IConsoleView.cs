/*
 * Declares what a serial-console window offers to the code that drives it: lists of port names and
 * baud rates with the user's choices, display of sent and received commands, the command input
 * text, a save-file dialog and the console's contents. Its events report user actions such as
 * refreshing ports, opening or closing a port, sending, history navigation and logging.
 */
using System;

namespace SmartConsole
{
    public interface IConsoleView
    {
        string[] ComPortNames { get; set; }
        string SelectedComPortName { get; }

        string[] ComPortBaudRates { get; set; }
        /// <summary>
        /// The nullable type lets the view report that no baud rate is selected.
        /// </summary>
        int? SelectedComPortBaudRate { get; set; }

        bool OutputOnly { get; set; }

        void EnableConsoleView(bool enable);

        void ShowError (string errorMessage);
        void ShowSendCommand (string command);

        void ShowReceivedCommand(string command);
        string GetCmdToSend();
        void SetCmdToSend(string cmdToSend);

        String ShowSaveFileDialog ();

        string GetContentConsole ();

        event EventHandler<EventArgs> UpdateComPortNames;

        event EventHandler<EventArgs> ToggleComPort;

        event EventHandler<EventArgs> TriggerSendCmd;
        event EventHandler<EventArgs> TriggerSendCtrlSequence;

        event EventHandler<EventArgs> TiggerHistoryNext;
        event EventHandler<EventArgs> TiggerHistoryPrev;

        event EventHandler<EventArgs> ToggleLogging;
        event EventHandler<EventArgs> SaveLog;
        event EventHandler<EventArgs> OpenLogFile;
    }
}
