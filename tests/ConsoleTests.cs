/*
 * Drives the console end to end against a peer scripted to answer AT+CSQ. A connected app takes a
 * typed command, and the test checks that the peer received it, that the console list shows the
 * echo, the reply line and OK, and that the input line is cleared.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VelmeTro.Tests
{
    public class ConsoleTests
    {
        [Fact]
        public void CommandTypedInTheConsoleReachesTheModuleAndItsReplyIsShown()
        {
            using (ModulePeer peer = new ModulePeer())
            using (App app = new App())
            {
                peer.Reply("AT+CSQ", "+CSQ: 20,99");
                app.Connect();
                Assert.True(app.Find<TextBox>("tb_cmdToSend").Enabled);

                app.Type("AT+CSQ");

                // Polls because the reply arrives on the link's thread and reaches the list later;
                // both the reply line and OK must be present before the checks run.
                Ui.WaitFor(() => app.ConsoleLines.Items.Contains("OK") && app.ConsoleLines.Items.Contains("+CSQ: 20,99"));
                Assert.Contains("AT+CSQ", peer.Received);
                Assert.Contains("AT+CSQ", app.ConsoleLines.Items.Cast<string>());
                Assert.Equal("", app.InputLine);
            }
        }
    }
}
