using System;

namespace ComInterface
{
    /// <summary>
    /// A serial link as the communication model uses it: open and close a named port, move bytes,
    /// and report a lost connection.
    /// </summary>
    public interface ISerialInterface
    {
        event EventHandler<EventArgs> ConnectionLost;

        string[] PortNames { get; }
        bool IsConnectionOpen { get; }
        int BytesAvailable { get; }
        int Baudrate { get; set; }

        bool OpenConnection(string comPort, int baudrate);
        bool CloseConnection();
        bool EmptyRxBuffer();
        bool EmptyTxBuffer();
        byte[] ReadBytes(int bytesToRead);
        bool SendBytes(byte[] data, int dataLength);
    }
}
