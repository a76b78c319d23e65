/*
 * Checks the two logs: the AT console log and the navigation log. The first test runs the app with
 * a fresh temporary working directory, where the app creates a logFiles folder holding one file of
 * each kind at start-up. It then checks that received lines reach the files while the logging
 * checkboxes are ticked, not after unticking, and again after re-ticking. The second test uses
 * LogFile directly to show that an IOException on one file leaves another writable. Read opens
 * files with FileShare.ReadWrite so they can be read while the app still holds them open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VelmeTro.Tests
{
    public class LogTests
    {
        [Fact]
        public void ReceivedLinesGoToTheLogsWhileLoggingIsTickedAndNotAfterUnticking()
        {
            // The working directory is process-wide, so it is restored in finally.
            string saved = Environment.CurrentDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "velmetro-log-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                Environment.CurrentDirectory = dir;
                using (ModulePeer peer = new ModulePeer())
                using (App app = new App())
                {
                    string logs = Path.Combine(dir, "logFiles");
                    // Single also asserts that exactly one log of each kind was created.
                    string consoleLog = Directory.GetFiles(logs, "ATConsole_log_*.txt").Single();
                    string navigationLog = Directory.GetFiles(logs, "Navigation_log_*.txt").Single();
                    app.Connect();
                    CheckBox consoleLogging = app.Find<CheckBox>("cb_enableLogging");
                    CheckBox navigationLogging = app.Find<CheckBox>("cb_LoggingEnabled");
                    // Both logging flags start ticked.
                    Assert.True(consoleLogging.Checked);
                    Assert.True(navigationLogging.Checked);
                    // Unsolicited lines only after the module-status requests at connect are done.
                    Ui.WaitFor(() => peer.Received.Contains("AT+CEREG?"));
                    Ui.Pump(500);

                    // An unsolicited CEREG event, framed with CRLF on both sides as the module
                    // sends it.
                    peer.Send("\r\n+CEREG: 5,\"1A2B\",\"01A2B3C4\",9\r\n");
                    string first = ModulePeer.Nmea("GPTXT,01,01,02,first");
                    peer.Send(ModulePeer.GnssEvent("GPTXT,01,01,02,first"));
                    Ui.WaitFor(() => app.ConsoleLines.Items.Contains("+CEREG: 5,\"1A2B\",\"01A2B3C4\",9"));
                    Ui.WaitFor(() => Read(consoleLog).Contains("+CEREG: 5,\"1A2B\",\"01A2B3C4\",9"));
                    Ui.WaitFor(() => Read(navigationLog).Contains(first));

                    consoleLogging.Checked = false;
                    navigationLogging.Checked = false;
                    Ui.Pump(500);
                    peer.Send("\r\n+CEREG: 2\r\n");
                    string second = ModulePeer.Nmea("GPTXT,01,01,02,second");
                    peer.Send(ModulePeer.GnssEvent("GPTXT,01,01,02,second"));
                    Ui.WaitFor(() => app.ConsoleLines.Items.Contains("+CEREG: 2"));
                    Ui.Pump(500);
                    // With CR removed, matching up to the line end keeps longer lines that begin
                    // with "+CEREG: 2" from counting.
                    Assert.DoesNotContain("+CEREG: 2\n", Read(consoleLog).Replace("\r", ""));
                    Assert.DoesNotContain(second, Read(navigationLog));

                    // Ticking again resumes: the flag is toggled on every change.
                    consoleLogging.Checked = true;
                    Ui.Pump(500);
                    peer.Send("\r\n+CEREG: 1\r\n");
                    Ui.WaitFor(() => Read(consoleLog).Contains("+CEREG: 1"));
                }
            }
            finally
            {
                Environment.CurrentDirectory = saved;
                // Deletion may fail if a file is still in use; that failure is ignored.
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void AFailedWriteDoesNotBlockLaterWritesToAnyLog()
        {
            string dir = Path.Combine(Path.GetTempPath(), "velmetro-log-" + Guid.NewGuid().ToString("N"));
            try
            {
                // Relies on the LogFile constructor creating its folder, since "gone" is deleted
                // right after.
                Logging.LogFile broken = new Logging.LogFile(Path.Combine(dir, "gone"), "a.txt");
                Logging.LogFile other = new Logging.LogFile(dir, "b.txt");
                Directory.Delete(Path.Combine(dir, "gone"), true);
                // Writing into the deleted folder throws.
                Assert.ThrowsAny<IOException>(() => broken.WriteLineLOG("lost"));

                // Runs on another task with a 3 s limit, so a lock left behind by the failed write
                // shows up as a failed assertion rather than a hung test.
                Assert.True(System.Threading.Tasks.Task.Run(() => other.WriteLineLOG("kept", true)).Wait(3000), "the log stayed locked");
                Assert.Contains("kept", Read(Path.Combine(dir, "b.txt")));
            }
            finally
            {
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        private static string Read(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

    }
}
