using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelmeTro.Tests
{
    /// <summary>
    /// A module behind a TCP port, as the FTDI stand-in reaches it: it accepts one connection
    /// after another, echoes each command line and answers it as the module does
    /// ("\r\n&lt;reply&gt;\r\n\r\nOK\r\n"), or with "\r\nERROR\r\n" for a null reply.
    /// </summary>
    internal sealed class ModulePeer : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Dictionary<string, string> replies = new Dictionary<string, string>();
        private readonly List<string> received = new List<string>();
        private volatile TcpClient current;

        public ModulePeer()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
            Environment.SetEnvironmentVariable("FTDI_STUB_PORTS", "COM3=localhost:" + Port);
            Reply("AT", "");
            Reply("AT+GSN=1", "354279120001234");
            Reply("AT+CPIN?", "+CPIN: READY");
            Reply("AT+CEREG=2", "");
            Reply("AT+CEREG?", "+CEREG: 2,1,\"1A2B\",\"01A2B3C4\",7");
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>
        /// The answer to a command: "" for a bare OK, null for ERROR.
        /// </summary>
        public void Reply(string command, string reply)
        {
            lock (replies)
            {
                replies[command] = reply;
            }
        }

        /// <summary>
        /// Everything received so far on the open connection, one entry per command (without its
        /// CR) or control byte.
        /// </summary>
        public string[] Received
        {
            get { lock (received) { return received.ToArray(); } }
        }

        /// <summary>
        /// A sentence body (without '$' and checksum) as the receiver sends it.
        /// </summary>
        public static string Nmea(string body)
        {
            return "$" + body + "*" + body.Aggregate(0, (sum, c) => sum ^ c).ToString("X2");
        }

        /// <summary>
        /// The module's GNSS event line for one sentence body.
        /// </summary>
        public static string GnssEvent(string body)
        {
            return "%IGNSSEVU: \"NMEA\",\"" + Nmea(body) + "\r\n\"\r\n";
        }

        public void Send(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            current.GetStream().Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Closes the open connection, as a pulled cable would.
        /// </summary>
        public void Drop()
        {
            current?.Close();
        }

        public void Dispose()
        {
            listener.Stop();
            current?.Close();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    current = client;
                    lock (received)
                    {
                        received.Clear();
                    }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            StringBuilder line = new StringBuilder();
            try
            {
                NetworkStream stream = client.GetStream();
                int b;
                while ((b = stream.ReadByte()) >= 0)
                {
                    if (b == 4)
                    {
                        Record("\x04");
                    }
                    else if (b != '\r')
                    {
                        line.Append((char)b);
                    }
                    else
                    {
                        string command = line.ToString();
                        line.Clear();
                        Record(command);
                        string reply;
                        lock (replies)
                        {
                            replies.TryGetValue(command, out reply);
                            reply = replies.ContainsKey(command) ? reply : "";
                        }
                        string answer = command + "\r\n" + (reply == null ? "\r\nERROR\r\n" : (reply.Length > 0 ? "\r\n" + reply + "\r\n" : "") + "\r\nOK\r\n");
                        byte[] bytes = Encoding.UTF8.GetBytes(answer);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Record(string entry)
        {
            lock (received)
            {
                received.Add(entry);
            }
        }
    }

    /// <summary>
    /// The program as Main joins it, driven through its controls.
    /// </summary>
    internal sealed class App : IDisposable
    {
        public App()
        {
            MainView = new MainView();
            Program.Join(MainView);
            MainView.Show();
        }

        public MainView MainView { get; }

        public T Find<T>(string name) where T : Control
        {
            return (T)MainView.Controls.Find(name, true).Single();
        }

        public SmartConsole.Console Console => (SmartConsole.Console)MainView.GetATConsoleView();

        public ListBox ConsoleLines => Find<ListBox>("lb_consoleView");

        public string InputLine => Find<TextBox>("tb_cmdToSend").Text;

        /// <summary>
        /// Pick COM3 (listed at start) at 115200 and Connect.
        /// </summary>
        public void Connect()
        {
            ComboBox ports = Find<ComboBox>("cB_COMPort");
            Ui.WaitFor(() => ports.Items.Contains("COM3"));
            ports.SelectedItem = "COM3";
            Find<ComboBox>("cB_Baudrate").SelectedItem = "115200";
            Find<Button>("btn_Connect").PerformClick();
            Ui.WaitFor(() => Find<Button>("btn_Connect").Text == "Disconnect");
        }

        /// <summary>
        /// A key in the console's input line, as the TextBox hands it to the console.
        /// </summary>
        public void PressKey(Keys keys)
        {
            Ui.CallPrivate(Console, "tb_cmdToSend_KeyDown", new KeyEventArgs(keys));
        }

        public void Type(string command)
        {
            Find<TextBox>("tb_cmdToSend").Text = command;
            PressKey(Keys.Return);
        }

        public void Dispose()
        {
            if (Find<Button>("btn_Connect").Text == "Disconnect")
            {
                Find<Button>("btn_Connect").PerformClick();
                Ui.WaitFor(() => Find<Button>("btn_Connect").Text == "Connect");
            }
            MainView.Dispose();
        }
    }

    internal static class Ui
    {
        /// <summary>
        /// Waits for a condition while the UI thread's messages are handled.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int timeoutMs = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < timeoutMs, "condition not met within " + timeoutMs + " ms");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Keeps the UI thread's messages handled for a while.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static object CallPrivate(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            return info.Invoke(target, new object[] { target }.Concat(args).ToArray());
        }
    }
}
