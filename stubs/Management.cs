// Stand-in for Windows' WMI (System.Management), see README. WMI is a Windows service and Mono's
// System.Management throws NotImplementedException. Only what ComInterface.FTDIConnection uses is
// here: the watcher reports a stand-in FTDI device (stubs/FTDI.cs) whose TCP peer has gone as a
// removed USB serial port, as WMI's __InstanceDeletionEvent does for an unplugged cable.
using System;
using System.Collections.Generic;
using System.Threading;
using FTD2XX_NET;

namespace System.Management
{
    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    /// <summary>
    /// A WQL event query. The text is not interpreted: the stand-in watcher only reports removals.
    /// </summary>
    public class WqlEventQuery
    {
        public WqlEventQuery(string queryOrEventClassName)
        {
        }
    }

    /// <summary>
    /// A set of named property values, as WMI gives events and their target instances.
    /// </summary>
    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementBaseObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }

        public object GetPropertyValue(string propertyName)
        {
            return properties[propertyName];
        }
    }

    public class EventArrivedEventArgs : EventArgs
    {
        internal EventArrivedEventArgs(ManagementBaseObject newEvent)
        {
            NewEvent = newEvent;
        }

        public ManagementBaseObject NewEvent { get; }
    }

    /// <summary>
    /// Once started, checks every 2 s for open stand-in FTDI devices whose peer has gone and raises
    /// EventArrived once for each, on a thread-pool thread, with an __InstanceDeletionEvent whose
    /// TargetInstance has the Caption "USB Serial Port (COMx)".
    /// </summary>
    public class ManagementEventWatcher
    {
        private const int CheckPeriodMs = 2000;

        // Connections already reported; a device closed and opened again gets a new connection.
        private readonly HashSet<object> reported = new HashSet<object>();
        private Timer timer;

        public event EventArrivedEventHandler EventArrived;

        public ManagementEventWatcher(WqlEventQuery query)
        {
        }

        public void Start()
        {
            if (timer == null)
            {
                timer = new Timer(CheckDevices, null, CheckPeriodMs, CheckPeriodMs);
            }
        }

        private void CheckDevices(object state)
        {
            List<string> removed = new List<string>();
            lock (reported)
            {
                Dictionary<object, string> lost = FTDI.LostDevices();
                reported.IntersectWith(lost.Keys);
                foreach (KeyValuePair<object, string> device in lost)
                {
                    if (reported.Add(device.Key))
                    {
                        removed.Add(device.Value);
                    }
                }
            }

            // Raised outside the lock: a handler may block (a message box) while later checks run.
            foreach (string portName in removed)
            {
                ManagementBaseObject target = new ManagementBaseObject(new Dictionary<string, object>
                {
                    { "Caption", "USB Serial Port (" + portName + ")" }
                });
                ManagementBaseObject deletion = new ManagementBaseObject(new Dictionary<string, object>
                {
                    { "__CLASS", "__InstanceDeletionEvent" },
                    { "TargetInstance", target }
                });
                EventArrived?.Invoke(this, new EventArrivedEventArgs(deletion));
            }
        }
    }
}
