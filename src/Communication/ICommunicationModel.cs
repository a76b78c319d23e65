using System;

namespace Communication
{
    /// <summary>
    /// The AT link as presenters and models use it. Replies come as ResponseReceived, unsolicited
    /// lines as EventReceived, and every line as MessageReceived.
    /// </summary>
    public interface ICommunicationModel
    {
        event EventHandler<EventArgs> CommunicationOpenChanged;
        event EventHandler<EventArgs> BaudrateChanged;
        event EventHandler<EventArgs> UsingATChanged;
        event EventHandler<ResponseReceivedEventArgs> ResponseReceived;
        event EventHandler<ResponseReceivedEventArgs> EventReceived;
        event EventHandler<ResponseReceivedEventArgs> MessageReceived;

        string[] SupportedBaudrates { get; }
        string[] PortNames { get; }
        int Baudrate { get; }
        bool CommunicationOpen { get; }
        bool Using_AT_CLI { get; set; }

        bool OpenConnection(string comPort, int baudrate);
        bool CloseConnection();
        bool Send(byte[] bytesToSend);
        bool Send(byte[] bytesToSend, bool blocking);
        bool Send(string stringToSend);
        void ResponseHandled();
    }
}
