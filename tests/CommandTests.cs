/*
 * Drives the command tree, its dialogs and the sequence window through the running application.
 * Every test that touches the tree runs in a fresh temporary working directory, so one test's
 * saved commands.xml never reaches another. Modal prompts are answered by a Dialogs instance
 * created before the call that opens them. Its WinForms timer fires inside the modal loop, finds
 * the new modal window and runs the next queued step, which fills tb_input0, tb_input1 and so on
 * and clicks a button. Private handlers are reached by reflection, and disposing a Dialogs asserts
 * that every step ran without error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelmeTro.Views;
using VelmeTro.Views.CommandSelection;
using Xunit;

namespace VelmeTro.Tests
{
    public class CommandTests
    {
        [Fact]
        public void TreeBuiltWithNewAndAddIsSavedOnCloseAndShownAtTheNextStart()
        {
            // In a temporary directory the commands.xml written on close lands there, and the
            // empty tree at start shows that no earlier file was loaded.
            InTempDirectory(dir =>
            {
                App first = new App();
                try
                {
                    TreeView tree = first.Find<TreeView>("treeCommandList");
                    Assert.Empty(tree.Nodes);
                    // The New Group button opens its prompt modally, so the Dialogs answering it
                    // must exist before PerformClick. Type("Basics") fills the single box and
                    // clicks OK.
                    Answer(() => first.Find<Button>("btn_newGroup").PerformClick(), Type("Basics"));
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Basics");
                    // The add handler puts the new command under the selected node, Basics. A
                    // description with &, <, > and quotes checks that XML-significant characters
                    // survive saving and loading.
                    Answer(() => Ui.CallPrivate(first.MainView.GetCommandSelectView(), "addToolStripMenuItem_Click", EventArgs.Empty), Type("AT&F", "factory <defaults> \"all\""));
                    // An empty group is added as well, so the reload can show that a group without
                    // commands is kept.
                    Answer(() => first.Find<Button>("btn_newGroup").PerformClick(), Type("Empty"));
                    // Closing the main window writes commands.xml, which the next line checks for.
                    first.MainView.Close();
                    Assert.True(File.Exists(Path.Combine(dir, "commands.xml")));
                }
                finally
                {
                    // Disposed in finally so that a failing assertion still releases the first
                    // window.
                    first.MainView.Dispose();
                }

                // A second App started in the same directory reads the saved file back.
                using (App second = new App())
                {
                    TreeView loaded = second.Find<TreeView>("treeCommandList");
                    // Groups come back in the order they were added.
                    Assert.Equal(new[] { "Basics", "Empty" }, loaded.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    TreeNode command = loaded.Nodes[0].Nodes.Cast<TreeNode>().Single();
                    Assert.Equal("AT&F", command.Text);
                    // The description is shown as the command node's tooltip.
                    Assert.Equal("factory <defaults> \"all\"", command.ToolTipText);
                    Assert.Empty(loaded.Nodes[1].Nodes);
                }
            });
        }

        [Fact]
        public void CopyAndRemoveInTheNodeMenuActOnTheSelectedNode()
        {
            InTempDirectory(dir =>
            {
                using (App app = new App())
                {
                    ICommandSelectionView view = app.MainView.GetCommandSelectView();
                    // A null parent makes a top-level group, and the third argument of the next
                    // call names the group the command goes under, as the tree positions used
                    // below show.
                    view.AddNewNode("Info", null);
                    view.AddNewNode("AT+CGMR", "firmware", "Info");
                    TreeView tree = app.Find<TreeView>("treeCommandList");
                    // Copy and Remove act on this selected command node.
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];

                    // The menu items as a node's menu hands them over; Mono gives that menu no SourceControl.
                    ClickMenuItem(view, "copyToolStripMenuItem");
                    // Copy puts the command text, not its description, on the clipboard.
                    Assert.Equal("AT+CGMR", Clipboard.GetText());
                    ClickMenuItem(view, "removeToolStripMenuItem");
                    // Remove deletes the command and leaves its group in place.
                    Assert.Empty(tree.Nodes[0].Nodes);
                }
            });
        }

        /// <summary>
        /// Reads the private menu item field and calls its private _Click handler with that item as
        /// sender, which is the sender a real click gives. Both names must match the view's members
        /// exactly, or GetField or GetMethod returns null and the call throws.
        /// </summary>
        private static void ClickMenuItem(ICommandSelectionView view, string item)
        {
            const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            object menuItem = view.GetType().GetField(item, flags).GetValue(view);
            view.GetType().GetMethod(item + "_Click", flags).Invoke(view, new[] { menuItem, EventArgs.Empty });
        }

        [Fact]
        public void DoubleClickedCommandAndQuickButtonReachTheInputLineAndEnterSendsThem()
        {
            InTempDirectory(dir =>
            {
                using (ModulePeer peer = new ModulePeer())
                using (App app = new App())
                {
                    app.Connect();
                    ICommandSelectionView view = app.MainView.GetCommandSelectView();
                    view.AddNewNode("Info", null);
                    view.AddNewNode("AT+CGMR", "firmware", "Info");
                    TreeView tree = app.Find<TreeView>("treeCommandList");

                    // A group is not a command: double-clicking it leaves the input line alone.
                    Ui.CallPrivate(view, "treeCommandList_NodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Left, 2, 0, 0));
                    // Gives the UI 300 ms in which it could change the line, then checks that the
                    // line is still empty; a WaitFor would only time out here.
                    Ui.Pump(300);
                    Assert.Equal("", app.InputLine);
                    Ui.CallPrivate(view, "treeCommandList_NodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(tree.Nodes[0].Nodes[0], MouseButtons.Left, 2, 0, 0));
                    // Double-clicking a command copies its text into the input line, and Return
                    // then sends it.
                    Ui.WaitFor(() => app.InputLine == "AT+CGMR");
                    app.PressKey(Keys.Return);
                    Ui.WaitFor(() => peer.Received.Contains("AT+CGMR"));

                    // Counts the AT lines the peer already has, so the check below needs exactly
                    // one more, however many were sent earlier.
                    int sentAT = peer.Received.Count(c => c == "AT");
                    Button quick = app.Find<Button>("btn_quick6");
                    // The quick button named btn_quick6 carries AT, and clicking it fills the
                    // input line.
                    Assert.Equal("AT", quick.Text);
                    quick.PerformClick();
                    Ui.WaitFor(() => app.InputLine == "AT");
                    app.PressKey(Keys.Return);
                    Ui.WaitFor(() => peer.Received.Count(c => c == "AT") == sentAT + 1);
                    app.Find<Button>("btn_quick7");
                }
            });
        }

        [Fact]
        public void EditAndRenameStartWithTheNodesCurrentValuesAndChangeThem()
        {
            InTempDirectory(dir =>
            {
                using (App app = new App())
                {
                    ICommandSelectionView view = app.MainView.GetCommandSelectView();
                    view.AddNewNode("Info", null);
                    view.AddNewNode("AT+CGMR", "firmware", "Info");
                    TreeView tree = app.Find<TreeView>("treeCommandList");
                    string[] shown = null;
                    // Captures the dialog's text boxes sorted by name, so tb_input0 comes before
                    // tb_input1, before the step overwrites them.
                    Action<Form> record = f => shown = f.Controls.OfType<TextBox>().OrderBy(t => t.Name).Select(t => t.Text).ToArray();

                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    // The step first records the preset values, then types the new command and
                    // description and clicks OK.
                    Answer(() => Ui.CallPrivate(view, "editToolStripMenuItem_Click", EventArgs.Empty), form => { record(form); Type("AT+CGMI", "maker")(form); });
                    // The edit dialog opened with the command and its description already filled
                    // in.
                    Assert.Equal(new[] { "AT+CGMR", "firmware" }, shown);
                    Assert.Equal("AT+CGMI", tree.Nodes[0].Nodes[0].Text);
                    Assert.Equal("maker", tree.Nodes[0].Nodes[0].ToolTipText);

                    // For a group the same Edit item renames it, with one box preset to the
                    // group's name.
                    tree.SelectedNode = tree.Nodes[0];
                    Answer(() => Ui.CallPrivate(view, "editToolStripMenuItem_Click", EventArgs.Empty), form => { record(form); Type("Identity")(form); });
                    Assert.Equal(new[] { "Info" }, shown);
                    Assert.Equal("Identity", tree.Nodes[0].Text);
                }
            });
        }

        [Fact]
        public void InputDialogReturnsWhatWasTypedAndCancelReturnsNothing()
        {
            // Two labels give two boxes, and the result lists the typed texts in box order.
            UserPrompt.UserInputResult typed = Answer(() => UserPrompt.ShowPromptForInput("New command", "Command", "Description"), Type("AT+CSQ", "signal"));
            Assert.Equal(UserPrompt.UserAction.OK, typed.Result);
            Assert.Equal(new[] { "AT+CSQ", "signal" }, typed.UserInput);

            // A null second label gives one box, so UserInput has one entry.
            UserPrompt.UserInputResult single = Answer(() => UserPrompt.ShowPromptForInput("New group", "Group name", null), Type("Group"));
            Assert.Equal(new[] { "Group" }, single.UserInput);

            // The boxes start with the preselects; OK untouched gives them back.
            UserPrompt.UserInputResult kept = Answer(() => UserPrompt.ShowPromptForInput("Edit command", new[] { "Command", "Description" }, new[] { "AT+CFUN=1", "radio on" }), Type());
            Assert.Equal(new[] { "AT+CFUN=1", "radio on" }, kept.UserInput);

            // Text is typed before Cancel is clicked, yet the result holds no input, so a
            // cancelled prompt gives back nothing that was typed.
            UserPrompt.UserInputResult cancelled = Answer(() => UserPrompt.ShowPromptForInput("New command", "Command", "Description"), Click("btn_Cancel", "AT+CSQ"));
            Assert.Equal(UserPrompt.UserAction.Cancled, cancelled.Result);
            Assert.Null(cancelled.UserInput);
        }

        [Fact]
        public void NewWithAnEmptyNameShowsAnErrorAndAddsNothing()
        {
            InTempDirectory(dir =>
            {
                using (App app = new App())
                {
                    TreeView tree = app.Find<TreeView>("treeCommandList");
                    // Both the empty name and a name made only of spaces are refused.
                    foreach (string name in new[] { "", "   " })
                    {
                        // The first step answers the name prompt. The second closes the error box
                        // that follows by setting its DialogResult, which ends that modal window.
                        Dialogs dialogs = new Dialogs(Type(name), form => form.DialogResult = DialogResult.OK);
                        // Created outside the using statement so that Handled can still be read
                        // after Dispose has checked that both windows opened.
                        using (dialogs)
                        {
                            app.Find<Button>("btn_newGroup").PerformClick();
                        }
                        // Handled holds the type names of the answered windows in order, and the
                        // last one is the error box.
                        Assert.Contains("MessageBox", dialogs.Handled.Last());
                        Assert.Empty(tree.Nodes);
                    }
                }
            });
        }

        [Fact]
        public void RunSequenceOpensTheSequenceWindowAgainAfterTheUserClosedIt()
        {
            InTempDirectory(dir =>
            {
                using (App app = new App())
                {
                    // The sequence window already exists before it is first shown, and it starts
                    // hidden.
                    Form sequence = (Form)app.MainView.GetCommandSequenceView();
                    try
                    {
                        Assert.False(sequence.Visible);
                        app.Find<Button>("btn_runSeq").PerformClick();
                        Ui.WaitFor(() => sequence.Visible);

                        // Closing the window hides it without disposing it, so the same instance
                        // can be shown again.
                        sequence.Close();
                        Ui.WaitFor(() => !sequence.Visible);
                        Assert.False(sequence.IsDisposed);

                        app.Find<Button>("btn_runSeq").PerformClick();
                        Ui.WaitFor(() => sequence.Visible);
                    }
                    finally
                    {
                        // Disposed in finally so that a failed wait still frees the window.
                        sequence.Dispose();
                    }
                }
            });
        }

        /// <summary>
        /// Creates a unique directory under the temp path and makes it the working directory for
        /// the test, then restores the previous directory, so relative names such as commands.xml
        /// resolve inside it. The "N" format writes the GUID as 32 hex digits without dashes, so
        /// repeated runs get separate directories.
        /// </summary>
        private static void InTempDirectory(Action<string> test)
        {
            string saved = Environment.CurrentDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "velmetro-cmd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            try
            {
                test(dir);
            }
            finally
            {
                Environment.CurrentDirectory = saved;
                // A delete that fails with IOException, for example because a file is still open,
                // is ignored so that cleanup does not hide the test's own result.
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        private static T Answer<T>(Func<T> call, params Action<Form>[] steps)
        {
            // Created before the call, so its timer is already running when the call enters a
            // modal loop. Disposing it after the call returns asserts that every step ran and none
            // threw.
            using (new Dialogs(steps))
            {
                return call();
            }
        }

        private static void Answer(Action call, params Action<Form>[] steps)
        {
            using (new Dialogs(steps))
            {
                call();
            }
        }

        // Fills the dialog's boxes in order and clicks OK.
        private static Action<Form> Type(params string[] texts)
        {
            return Click("btn_OK", texts);
        }

        /// <summary>
        /// Boxes are found by the names tb_input0, tb_input1 and so on, and Single throws unless
        /// exactly one control has that name. Boxes beyond the given texts keep their preset text,
        /// which the untouched-OK case relies on.
        /// </summary>
        private static Action<Form> Click(string button, params string[] texts)
        {
            return form =>
            {
                for (int i = 0; i < texts.Length; i++)
                {
                    form.Controls.Find("tb_input" + i, true).Single().Text = texts[i];
                }
                ((Button)form.Controls.Find(button, true).Single()).PerformClick();
            };
        }

        // Answers the modal windows opened while it lives, one step per window, from a UI timer that
        // runs in their modal loops; a failing step cancels its window instead of hanging.
        private sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// One step for each modal window, in the order the windows open. Steps left over make
            /// Dispose fail.
            /// </summary>
            private readonly Queue<Action<Form>> steps;
            /// <summary>
            /// A WinForms timer ticks on the UI thread even while a modal dialog runs its own
            /// message loop. That is how steps reach dialogs opened by blocking calls, checked
            /// every 50 ms.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 50 };
            /// <summary>
            /// Windows already handled, so a window still visible on a later tick is not given a
            /// second step.
            /// </summary>
            private readonly List<Form> seen = new List<Form>();
            /// <summary>
            /// The latest step failure, turned into an assertion by Dispose on the test's own call
            /// path.
            /// </summary>
            private Exception failure;

            public Dialogs(params Action<Form>[] steps)
            {
                this.steps = new Queue<Action<Form>>(steps);
                timer.Tick += Tick;
                timer.Start();
            }

            public List<string> Handled { get; } = new List<string>();

            public void Dispose()
            {
                // Stopping the timer first means no further windows are answered during the
                // checks.
                timer.Dispose();
                Assert.Null(failure);
                Assert.True(steps.Count == 0, steps.Count + " dialog(s) never opened");
            }

            private void Tick(object sender, EventArgs e)
            {
                // Takes the last modal, visible window not yet handled in Application.OpenForms,
                // which lists forms in the order they were opened.
                Form open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
                // With no window open or no steps left, the tick does nothing and waits for the
                // next one.
                if (open == null || steps.Count == 0)
                {
                    return;
                }
                seen.Add(open);
                Handled.Add(open.GetType().Name);
                try
                {
                    steps.Dequeue()(open);
                }
                catch (Exception ex)
                {
                    failure = ex;
                    // Setting DialogResult on a modal form closes it, so the blocking call returns
                    // and the test fails instead of hanging.
                    open.DialogResult = DialogResult.Cancel;
                }
            }
        }
    }
}
