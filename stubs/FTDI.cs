// Stand-in for the FTDI D2XX driver (FTD2XX_NET.FTDI), see README. It is not the vendor's wrapper:
// each "device" is a TCP peer listed in the environment variable FTDI_STUB_PORTS, for example
// "COM3=localhost:7001;COM4=localhost:7002" (device indices in that order). Only what
// ComInterface.FTDIConnection calls is here.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace FTD2XX_NET
{
    /// <summary>
    /// One device handle. Opening a device connects to its TCP peer, Read and Write go over that
    /// connection; line, latency and pin settings are only kept. A device open in one instance
    /// cannot be opened by another, as with a real cable.
    /// </summary>
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR,
            FT_INCORRECT_DEVICE,
            FT_OTHER_ERROR
        }

        public enum FT_DATA_BITS { FT_BITS_8 }
        public enum FT_STOP_BITS { FT_STOP_BITS_1 }
        public enum FT_PARITY { FT_PARITY_NONE }
        public enum FT_PURGE { FT_PURGE_RX, FT_PURGE_TX }
        public enum FT_DEVICE { FT_DEVICE_UNKNOWN, FT_DEVICE_232R }

        public class FT232R_EEPROM_STRUCTURE
        {
            public byte Cbus0;
            public byte Cbus1;
            public byte Cbus2;
            public byte Cbus3;
        }

        private const string PortsVariable = "FTDI_STUB_PORTS";
        private const byte CbusBitBangMode = 0x20;

        // Open devices of the whole process by port name; the removal watcher reads it.
        private static readonly object registryLock = new object();
        private static readonly Dictionary<string, FTDI> openDevices = new Dictionary<string, FTDI>();

        // Guards the socket's receive side, so the watcher's check never meets a half-done read.
        private readonly object sync = new object();
        private volatile TcpClient client;
        private string portName = string.Empty;

        internal uint BaudRate { get; private set; }
        internal FT_DATA_BITS DataBits { get; private set; }
        internal FT_STOP_BITS StopBits { get; private set; }
        internal FT_PARITY Parity { get; private set; }
        internal uint TransferSize { get; private set; }
        internal byte Latency { get; private set; }
        internal bool Dtr { get; private set; }
        internal bool Rts { get; private set; }
        internal byte BitMode { get; private set; }
        internal byte CbusLevels { get; private set; }

        public bool IsOpen => client != null;

        public FT_STATUS GetNumberOfDevices(ref uint count)
        {
            count = (uint)ReadPorts().Count;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenByIndex(uint index)
        {
            List<KeyValuePair<string, string>> ports = ReadPorts();
            if (index >= ports.Count)
            {
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            }
            // One handle per instance, and one instance per device.
            if (client != null)
            {
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            }

            string name = ports[(int)index].Key;
            lock (registryLock)
            {
                if (openDevices.ContainsKey(name))
                {
                    return FT_STATUS.FT_DEVICE_NOT_OPENED;
                }
                // Held while connecting; the watcher skips it until the client is set.
                openDevices[name] = this;
            }

            TcpClient newClient;
            try
            {
                string address = ports[(int)index].Value;
                int colon = address.LastIndexOf(':');
                newClient = new TcpClient(address.Substring(0, colon), int.Parse(address.Substring(colon + 1)));
                newClient.NoDelay = true;
            }
            catch (Exception)
            {
                // Refused, unreachable or a malformed address: the device does not open.
                lock (registryLock)
                {
                    openDevices.Remove(name);
                }
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            }

            lock (sync)
            {
                portName = name;
                client = newClient;
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetCOMPort(out string name)
        {
            lock (sync)
            {
                name = (client != null) ? portName : string.Empty;
                return (client != null) ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
            }
        }

        public FT_STATUS Close()
        {
            TcpClient closing;
            string name;
            lock (sync)
            {
                closing = client;
                name = portName;
                client = null;
            }
            if (closing != null)
            {
                closing.Close();
                lock (registryLock)
                {
                    openDevices.Remove(name);
                }
            }
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Blocks until count bytes have arrived. If the peer goes away first, the bytes
        /// read so far are in bytesRead and the status is FT_IO_ERROR.
        /// </summary>
        public FT_STATUS Read(byte[] buffer, uint count, ref uint bytesRead)
        {
            bytesRead = 0;
            try
            {
                while (bytesRead < count)
                {
                    Socket socket;
                    lock (sync)
                    {
                        if (client == null)
                        {
                            return FT_STATUS.FT_DEVICE_NOT_OPENED;
                        }
                        socket = client.Client;
                        int waiting = socket.Available;
                        if (waiting > 0)
                        {
                            int wanted = Math.Min(waiting, (int)(count - bytesRead));
                            bytesRead += (uint)socket.Receive(buffer, (int)bytesRead, wanted, SocketFlags.None);
                            continue;
                        }
                        // Readable with nothing to read: the peer has closed or reset.
                        if (socket.Poll(0, SelectMode.SelectRead))
                        {
                            return FT_STATUS.FT_IO_ERROR;
                        }
                    }
                    // Wait outside the lock, in short steps so a Close from another thread ends it.
                    socket.Poll(100000, SelectMode.SelectRead);
                }
                return FT_STATUS.FT_OK;
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
                return FT_STATUS.FT_IO_ERROR;
            }
        }

        public FT_STATUS Write(byte[] buffer, int count, ref uint bytesWritten)
        {
            bytesWritten = 0;
            TcpClient current = client;
            if (current == null)
            {
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            }
            try
            {
                bytesWritten = (uint)current.Client.Send(buffer, 0, count, SocketFlags.None);
                return FT_STATUS.FT_OK;
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
                return FT_STATUS.FT_IO_ERROR;
            }
        }

        /// <summary>
        /// Bytes received and not yet read; never blocks.
        /// </summary>
        public FT_STATUS GetRxBytesAvailable(ref uint count)
        {
            lock (sync)
            {
                if (client == null)
                {
                    return FT_STATUS.FT_DEVICE_NOT_OPENED;
                }
                count = (uint)client.Client.Available;
                return FT_STATUS.FT_OK;
            }
        }

        /// <summary>
        /// RX drops the bytes waiting on the socket. TX has nothing to drop, since Write sends at once.
        /// </summary>
        public FT_STATUS Purge(FT_PURGE purge)
        {
            lock (sync)
            {
                if (client == null)
                {
                    return FT_STATUS.FT_DEVICE_NOT_OPENED;
                }
                if (purge == FT_PURGE.FT_PURGE_RX)
                {
                    Socket socket = client.Client;
                    byte[] discard = new byte[1024];
                    while (socket.Available > 0)
                    {
                        socket.Receive(discard, Math.Min(socket.Available, discard.Length), SocketFlags.None);
                    }
                }
                return FT_STATUS.FT_OK;
            }
        }

        public FT_STATUS SetBaudRate(uint baudRate) => Keep(() => BaudRate = baudRate);

        public FT_STATUS SetDataCharacteristics(FT_DATA_BITS dataBits, FT_STOP_BITS stopBits, FT_PARITY parity) => Keep(() => { DataBits = dataBits; StopBits = stopBits; Parity = parity; });

        public FT_STATUS InTransferSize(uint size) => Keep(() => TransferSize = size);

        public FT_STATUS SetLatency(byte milliseconds) => Keep(() => Latency = milliseconds);

        public FT_STATUS SetDTR(bool enable) => Keep(() => Dtr = enable);

        public FT_STATUS SetRTS(bool enable) => Keep(() => Rts = enable);

        /// <summary>
        /// In CBUS bit-bang mode (0x20) the low nibble of the mask is the level of the CBUS outputs;
        /// any other mode releases them (level 0).
        /// </summary>
        public FT_STATUS SetBitMode(byte mask, byte mode) => Keep(() =>
        {
            BitMode = mode;
            CbusLevels = (mode == CbusBitBangMode) ? (byte)(mask & 0x0F) : (byte)0;
        });

        public FT_STATUS GetPinStates(ref byte pins)
        {
            if (client == null)
            {
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            }
            pins = CbusLevels;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// A TCP peer is no FT232R, so the EEPROM calls below answer FT_INCORRECT_DEVICE.
        /// </summary>
        public FT_STATUS GetDeviceType(ref FT_DEVICE type)
        {
            type = FT_DEVICE.FT_DEVICE_UNKNOWN;
            return (client == null) ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_OK;
        }

        public FT_STATUS ReadFT232REEPROM(FT232R_EEPROM_STRUCTURE eeprom) => NotA232R();

        public FT_STATUS WriteFT232REEPROM(FT232R_EEPROM_STRUCTURE eeprom) => NotA232R();

        public FT_STATUS EEUserAreaSize(ref uint size) => NotA232R();

        public FT_STATUS EEReadUserArea(byte[] buffer, ref uint bytesRead) => NotA232R();

        public FT_STATUS ResetDevice() => Keep(() => { });

        /// <summary>
        /// Open devices whose peer has gone (closed or reset), as connection -> port name.
        /// </summary>
        internal static Dictionary<object, string> LostDevices()
        {
            List<FTDI> devices;
            lock (registryLock)
            {
                devices = new List<FTDI>(openDevices.Values);
            }

            Dictionary<object, string> lost = new Dictionary<object, string>();
            foreach (FTDI device in devices)
            {
                lock (device.sync)
                {
                    TcpClient current = device.client;
                    if ((current != null) && current.Client.Poll(0, SelectMode.SelectRead) && (current.Client.Available == 0))
                    {
                        lost[current] = device.portName;
                    }
                }
            }
            return lost;
        }

        private FT_STATUS Keep(Action store)
        {
            if (client == null)
            {
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            }
            store();
            return FT_STATUS.FT_OK;
        }

        private FT_STATUS NotA232R()
        {
            return (client == null) ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_INCORRECT_DEVICE;
        }

        /// <summary>
        /// The entries of FTDI_STUB_PORTS as (port name, host:port), read anew at each call.
        /// </summary>
        private static List<KeyValuePair<string, string>> ReadPorts()
        {
            List<KeyValuePair<string, string>> ports = new List<KeyValuePair<string, string>>();
            string setting = Environment.GetEnvironmentVariable(PortsVariable) ?? string.Empty;
            foreach (string entry in setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = entry.IndexOf('=');
                if (equals > 0)
                {
                    ports.Add(new KeyValuePair<string, string>(entry.Substring(0, equals).Trim(), entry.Substring(equals + 1).Trim()));
                }
            }
            return ports;
        }
    }
}
