/*
 * Wraps one FTDI device, reached through the D2XX driver, as a serial link with pin control.
 * OpenConnection finds the enumerated device index whose COM port name matches the request, then
 * opens it and sets the baud rate, 8N1 framing, USB transfer size and latency. Reads, writes,
 * purges and pin changes all go straight to the single handle held in ftdiDevice. The pin methods
 * use CBUS bit-bang mode 0x20 with a direction/level byte, plus the DTR and RTS lines. A WMI
 * watcher started in the constructor raises ConnectionLost when a removed Plug and Play device
 * names the port stored in usedComPort, which open and close keep up to date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

using FTD2XX_NET;
using static FTD2XX_NET.FTDI;
using System.Threading;

namespace ComInterface
{
    public class FTDIConnection : ISerialInterface, IPinControl
    {
        /// <summary>
        /// Created and started once, by StartRemovalWatcher in the constructor.
        /// </summary>
        private ManagementEventWatcher removeWatcher;

        /// <summary>
        /// The one handle shared by every operation. GetIndexFromComPort briefly opens and closes
        /// it on each device index before OpenConnection opens the device that matched.
        /// </summary>
        private FTDI ftdiDevice;
        /// <summary>
        /// Changes only after the driver accepts a rate, either in OpenConnection or in the
        /// Baudrate setter, so it always holds the last accepted rate.
        /// </summary>
        private int selectedBaudrate;
        /// <summary>
        /// Empty while no connection is open. OpenConnection sets it after full success and
        /// CloseConnection clears it; DeviceRemovedEvent reads it to decide whether a removal
        /// concerns this connection.
        /// </summary>
        private string usedComPort;

        // Event handling
        public event EventHandler<EventArgs> ConnectionLost;

        /// <summary>
        /// Uses a separate FTDI instance so the connection's own handle is untouched. Each device
        /// is opened by index, asked for its COM port and closed again. A device that fails to open
        /// or report a port is left out, and a failed device count gives an empty array.
        /// </summary>
        public string[] PortNames
        {
            get {
                // Find all additional ports on FTDI cables, because 2232H/2232C type cables use
                // two ports per cable. Port A can be used as official COM port, while port B
                // can be used for anything else
                FTDI device = new FTDI();
                uint deviceNum = 0;
                List<string> ftComportList = new List<string>();
                if (FT_STATUS.FT_OK == device.GetNumberOfDevices(ref deviceNum))
                {
                    // Get port names from device descriptions
                    for (uint idx = 0; idx < deviceNum; idx++)
                    {
                        // Determine COM port number from opened device
                        if (FT_STATUS.FT_OK == device.OpenByIndex(idx))
                        {
                            string comPort = string.Empty;
                            if (FT_STATUS.FT_OK == device.GetCOMPort(out comPort))
                            {
                                ftComportList.Add( comPort);
                            }
                        }
                        device.Close();
                    }
                }

                return ftComportList.ToArray();
            }
        }

        public bool IsConnectionOpen
        {
            get { 
                if (ftdiDevice == null)
                {
                    return false;
                }
                return ftdiDevice.IsOpen;
            }
        }

        /// <summary>
        /// Returns the driver's receive queue count; the status of the call is not checked.
        /// </summary>
        public int BytesAvailable
        {
            get
            {
                if (ftdiDevice == null)
                {
                    return 0;
                }

                uint bytesAvailable = 0;
                ftdiDevice.GetRxBytesAvailable(ref bytesAvailable);
                return (int)bytesAvailable;
            }
        }

        public int Baudrate
        {
            get { return this.selectedBaudrate; }
            // A rate the driver rejects leaves the stored value unchanged, so the getter still
            // reports the previous rate.
            set {
                if (ftdiDevice != null)
                {
                    if (FT_STATUS.FT_OK == ftdiDevice.SetBaudRate((uint) value))
                    {
                        selectedBaudrate = value;
                    }
                }
            }
        }
        /// <summary>
        /// A software record of the last RTS level asked for through PinToggleRts, reset to false
        /// by OpenConnection. It is not read back from the device, and direct PinSetRts calls do
        /// not update it.
        /// </summary>
        private bool RtsIsEnabled
        {
            get; set;
        }

        public FTDIConnection()
        {
            ftdiDevice = new FTDI();
            usedComPort = string.Empty;

            // Start removal watcher
            StartRemovalWatcher();
        }

        /// <summary>
        /// Returns true when nothing is open. When a close is attempted, usedComPort is cleared
        /// whatever status the driver returns.
        /// </summary>
        public bool CloseConnection()
        {
            if (ftdiDevice == null)
            {
                return false;
            }

            if (ftdiDevice.IsOpen)
            {
                FTDI.FT_STATUS ftStatus = ftdiDevice.Close();
                usedComPort = "";
                return (FTDI.FT_STATUS.FT_OK == ftStatus);
            }
            return true;
        }

        /// <summary>
        /// Any already open connection is closed first. Each setup step that fails closes the
        /// device and returns false, so a failure leaves the connection closed and selectedBaudrate
        /// unchanged.
        /// </summary>
        public Boolean OpenConnection(string comPort, int baudrate)
        {
            if (ftdiDevice == null)
            {
                return false;
            }

            if (ftdiDevice.IsOpen == true)
            {
                CloseConnection();
            }

            // GetIndexFromComPort leaves the handle closed when it returns, so the device has to
            // be opened again here.
            int deviceIndex = GetIndexFromComPort(comPort);

            if (-1 == deviceIndex)
            {
                System.Console.WriteLine("Could not find device. Port might be already in use");
                return false;
            }

            FTDI.FT_STATUS ftStatus;

            ftStatus = ftdiDevice.OpenByIndex((uint)deviceIndex);
            if (FT_STATUS.FT_OK != ftStatus)
            {
                CloseConnection();
                System.Console.WriteLine("Could not open com port. Port might be already in use");
                return false;
            }

            // Set baud rate
            ftStatus = ftdiDevice.SetBaudRate((uint)baudrate);

            if (FT_STATUS.FT_OK != ftStatus)
            {
                CloseConnection();
                return false;
            }

            // Set data characteristic. 8 bit data, one stop bit, no parity
            ftStatus = ftdiDevice.SetDataCharacteristics(FTDI.FT_DATA_BITS.FT_BITS_8, FTDI.FT_STOP_BITS.FT_STOP_BITS_1, FTDI.FT_PARITY.FT_PARITY_NONE);
            if (FT_STATUS.FT_OK != ftStatus)
            {
                CloseConnection();
                return false;
            }

            // Set latency timer to 1 ms
            byte newLatency = 1;

            // Set USB framesize
            uint newFrameSize = 62;
            // The USB IN transfer size is requested as 62 bytes. As with every other setup step, a
            // failure here closes the device.
            ftStatus = ftdiDevice.InTransferSize(newFrameSize);
            if (FT_STATUS.FT_OK != ftStatus)
            {
                CloseConnection();
                return false;
            }

            // Set latency
            ftStatus = ftdiDevice.SetLatency(newLatency);
            if (FT_STATUS.FT_OK != ftStatus)
            {
                CloseConnection();
                return false;
            }

            // State is committed only after every setup step has succeeded; RtsIsEnabled restarts
            // at false so that the first PinToggleRts requests RTS on.
            selectedBaudrate = baudrate;
            RtsIsEnabled = false;
            usedComPort = comPort;
            return true;
        }

        public bool EmptyRxBuffer()
        {
            if (ftdiDevice == null)
            {
                return false;
            }

            // Drops whatever the driver has queued on the receive side; the transmit side is
            // purged separately by EmptyTxBuffer.
            FTDI.FT_STATUS ftStatus = ftdiDevice.Purge(FTDI.FT_PURGE.FT_PURGE_RX);
            return FT_STATUS.FT_OK == ftStatus;
        }

        public bool EmptyTxBuffer()
        {
            if (ftdiDevice == null)
            {
                return false;
            }

            FTDI.FT_STATUS ftStatus = ftdiDevice.Purge(FTDI.FT_PURGE.FT_PURGE_TX);
            return FT_STATUS.FT_OK == ftStatus;
        }

        /// <summary>
        /// All or nothing: if fewer bytes arrive than were asked for (for example 7 of 10), null is
        /// returned and the bytes that were read are not handed back. A request of 0 returns an
        /// empty array when the status is OK.
        /// </summary>
        public byte[] ReadBytes(int bytesToRead)
        {
            if (ftdiDevice == null)
            {
                return null;
            }

            FT_STATUS ftStatus;
            byte[] uartData = new byte[bytesToRead];
            UInt32 rxBytes = 0;

            ftStatus = ftdiDevice.Read(uartData, (uint) bytesToRead, ref rxBytes);

            if ((FT_STATUS.FT_OK == ftStatus) && (rxBytes == bytesToRead))
            {
                return uartData;
            }

            return null;
        }

        /// <summary>
        /// Send data to connected COM-Port
        /// </summary>
        /// <param name="data">Data bytes stored in an array</param>
        /// <param name="dataLength">Number of bytes of data to transmit</param>
        /// <returns>True -> Successful transmission</returns>
        public bool SendBytes(byte[] data, int dataLength)
        {
            if (ftdiDevice == null)
            {
                return false;
            }

            FT_STATUS ftStatus;
            UInt32 bytesWritten = 0; // number of bytes successfully written
            // Succeeds only when the driver reports all dataLength bytes written; a partial write
            // returns false and is not retried.
            ftStatus = ftdiDevice.Write(data, dataLength, ref bytesWritten);
            if ((FT_STATUS.FT_OK == ftStatus) && (bytesWritten == dataLength))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// In CBUS bit-bang mode 0x20 the mask byte holds the direction in its high nibble and the
        /// level in its low nibble (see PinCbusBitBangControl). So 0x10 drives CBUS0 low as an
        /// output, and after 10 ms mode 0x00 leaves bit-bang mode again. The driver status is
        /// ignored, so true only means a handle exists.
        /// </summary>
        public bool PinReset()
        {
            bool returnState = false;
            if (ftdiDevice != null)
            {
                ftdiDevice.SetBitMode(0x10, 0x20);
                Thread.Sleep(10);
                ftdiDevice.SetBitMode(0x00, 0x00);
                Thread.Sleep(50);
                returnState = true;
            }
            return returnState;
        }

        public bool PinOnOffSet(bool enablePin)
        {
            bool returnState = false;
            if (ftdiDevice != null)
            {
                // 0x22 makes CBUS1 an output driven high, and 0x20 makes it an output driven low,
                // with every other CBUS pin an input. The status is ignored and the call waits 50
                // ms afterwards.
                ftdiDevice.SetBitMode((byte) ((enablePin == true) ? 0x22 : 0x20), 0x20);
                Thread.Sleep(50);
                returnState = true;
            }
            return returnState;
        }

        /// <summary>
        /// Bit 0x2 of the pin state byte is CBUS1. For example, states 0x03 count as enabled, so
        /// PinOnOffSet(false) writes 0x20; states 0x01 lead to 0x22.
        /// </summary>
        public bool PinOnOffToggle()
        {
            FT_STATUS result;
            byte pinStates = 0;

            result = ftdiDevice.GetPinStates(ref pinStates);
            if (FT_STATUS.FT_OK == result)
            {
                bool pinCurrentlyEnabled = (0x2 == (pinStates & 0x2));
                return PinOnOffSet(!pinCurrentlyEnabled);
            }

            return false;
        }

        public bool PinSetDtr(bool enable)
        {
            bool returnState = false;
            if (ftdiDevice != null)
            {
                FT_STATUS result = ftdiDevice.SetDTR(enable);
                
                if (FT_STATUS.FT_OK == result)
                {
                    returnState = true;
                }
            }
            return returnState;
        }

        public bool PinSetRts(bool enable)
        {
            bool returnState = false;
            if (ftdiDevice != null)
            {
                FT_STATUS result = ftdiDevice.SetRTS(enable);

                if (FT_STATUS.FT_OK == result)
                {
                    returnState = true;
                }
            }
            return returnState;
        }

        public bool PinToggleRts()
        {
            // The flag is flipped before SetRTS is called and stays flipped if the call fails, so
            // it records the requested level rather than the confirmed one.
            RtsIsEnabled = !RtsIsEnabled;
            return PinSetRts(RtsIsEnabled);
        }

        public bool PinCbusBitBangControl(byte outputPins, byte outputLevel)
        {
            bool returnState = false;
            if (ftdiDevice != null)
            {
                FT_STATUS result;
                // Only the low four bits of each argument are used. For example, outputPins 0x3
                // and outputLevel 0x1 give controlByte 0x31: CBUS0 and CBUS1 become outputs, CBUS0
                // is high and CBUS1 is low.
                byte controlByte = (byte)((outputPins & 0x0F) << 4);
                controlByte += (byte)(outputLevel & 0x0F);
                try
                {
                    // An exception from the driver is turned into FT_OTHER_ERROR so the method
                    // returns false instead of throwing; the 50 ms wait runs in either case.
                    result = ftdiDevice.SetBitMode(controlByte, 0x20);
                }
                catch
                {
                    result = FT_STATUS.FT_OTHER_ERROR;
                }
                Thread.Sleep(50);

                if (FT_STATUS.FT_OK == result)
                {
                    returnState = true;
                }            
            }
            return returnState;
        }


        /// <summary>
        /// Returns device index of the com port given as argument
        /// </summary>
        /// <param name="comPort">Name of the COM port to look for</param>
        /// <returns>Device index, or -1 if no device uses the port</returns>
        private int GetIndexFromComPort(string comPort)
        {
            uint deviceCount = 0;
            FTDI.FT_STATUS ftStatus = ftdiDevice.GetNumberOfDevices(ref deviceCount);
            if (FT_STATUS.FT_OK != ftStatus)
            {
                return -1;
            }

            // Each probe opens device i on the shared handle and closes it through
            // CloseConnection, which also clears usedComPort. A device that cannot be opened, for
            // example one already held elsewhere, is skipped, so its port yields -1. The first
            // index whose port matches wins.
            for (uint i = 0; i < deviceCount; i++)
            {
                ftStatus = ftdiDevice.OpenByIndex(i);
                if (FT_STATUS.FT_OK != ftStatus)
                {
                    CloseConnection();
                    continue;
                }
                else
                {
                    // Check port name
                    String retrievedComPort = string.Empty;
                    ftStatus = ftdiDevice.GetCOMPort(out retrievedComPort);
                    CloseConnection();
                    if ((comPort == retrievedComPort) && (FT_STATUS.FT_OK == ftStatus))
                    {
                        return (int)i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Only an FT232R is accepted. Its EEPROM is read, and if any of CBUS0 to CBUS3 is not
        /// option 0x0A, all four are rewritten to 0x0A, but only when every user-area byte is zero.
        /// A user area of size 0 passes that check. A non-zero byte instead resets and closes the
        /// device, waits 500 ms and returns false. The write's status is not checked before the
        /// final ResetDevice.
        /// </summary>
        private bool ConfigureFTDI_IO(uint deviceIndex)
        {
            FT_STATUS ftStatus;
            FTDI.FT_DEVICE ftDevice = FTDI.FT_DEVICE.FT_DEVICE_UNKNOWN;
            FTDI device = new FTDI();

            ftStatus = device.OpenByIndex(deviceIndex);
            ftStatus = device.GetDeviceType(ref ftDevice);
            if(FT_STATUS.FT_OK != ftStatus)
            {
                ftStatus = device.Close();
                return false;
            }

            if(ftDevice != FTDI.FT_DEVICE.FT_DEVICE_232R)
            {
                ftStatus = device.Close();
                return false;
            }

            FTDI.FT232R_EEPROM_STRUCTURE eeData = new FTDI.FT232R_EEPROM_STRUCTURE();
            try
            {
                ftStatus = FTDI.FT_STATUS.FT_OTHER_ERROR;
                ftStatus = device.ReadFT232REEPROM(eeData);
            }
            catch
            {
                return false;
            }
            if (FT_STATUS.FT_OK != ftStatus)
            {
                return false;
            }
            
            // Change CBUS pins to BitBang IO (CBUS option 0x0A)
            if ((eeData.Cbus0 != 0x0A)
                || (eeData.Cbus1 != 0x0A)
                || (eeData.Cbus2 != 0x0A)
                || (eeData.Cbus3 != 0x0A))
            {
                uint currentUserSize = 0;
                byte[] readData = new byte[1];
                uint bytesRead = 0;
                ftStatus = device.EEUserAreaSize(ref currentUserSize);
                if (FT_STATUS.FT_OK == ftStatus)
                {
                    readData = new byte[currentUserSize];
                    ftStatus = device.EEReadUserArea(readData, ref bytesRead);
                    if (ftStatus != FT_STATUS.FT_OK)
                    {
                        return false;
                    }

                    // Check if user data is default
                    for (int i = 0; i < currentUserSize; i++)
                    {
                        if (0x00 != readData[i])
                        {
                            ftStatus = device.ResetDevice();
                            device.Close();
                            Thread.Sleep(500);

                            return false;
                        }
                    }

                    eeData.Cbus0 = 0x0A;
                    eeData.Cbus1 = 0x0A;
                    eeData.Cbus2 = 0x0A;
                    eeData.Cbus3 = 0x0A;

                    ftStatus = device.WriteFT232REEPROM(eeData);
                }
            }
            
            ftStatus = device.ResetDevice();
            if (FT_STATUS.FT_OK != ftStatus)
            {
                return false;
            }

            device.Close();
            return true;
        }

        private void DeviceRemovedEvent(object sender, EventArrivedEventArgs e)
        {
            // TargetInstance is the Win32_PnPEntity that was deleted.
            ManagementBaseObject targetInstance = (ManagementBaseObject)e.NewEvent["TargetInstance"];

            // Removals that arrive while no connection is open are ignored.
            if (usedComPort != string.Empty)
            {
                // A caption names its port in parentheses, "USB Serial Port (COM3)", so COM1
                // does not match COM10; a device without a caption matches no port.
                if (targetInstance.GetPropertyValue("Caption")?.ToString().Contains("(" + usedComPort + ")") == true)
                {
                    ConnectionLost?.Invoke(this, EventArgs.Empty);
                }
            }

        }

        private void StartRemovalWatcher()
        {
            // The query matches every Plug and Play entity deletion, so filtering to this port
            // happens in DeviceRemovedEvent. WITHIN 2 sets a 2-second polling interval, so a
            // removal can be reported up to about that late.
            WqlEventQuery UsbRemovalQuery = new WqlEventQuery("SELECT * FROM __InstanceDeletionEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_PnPEntity'");
            removeWatcher = new ManagementEventWatcher(UsbRemovalQuery);
            removeWatcher.EventArrived += new EventArrivedEventHandler(DeviceRemovedEvent);
            removeWatcher.Start();
        }
    }
}
