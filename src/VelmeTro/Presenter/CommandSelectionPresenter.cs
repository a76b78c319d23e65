/*
 * Connects the command tree view, the quick selection buttons and the console. Selection events
 * from either view go to CommandSelected, which fills the console's input line. The new, rename
 * and edit events prompt through UserPrompt and write the result into the tree view. The tree
 * itself lives in the view, and the presenter keeps only view references, reading and rebuilding
 * the tree through the view when loading and saving.
 */
using System;
using System.IO;
using System.Xml.Linq;
using SmartConsole;
using VelmeTro.Views;
using VelmeTro.Views.CommandSelection;
using VelmeTro.Views.QuickSelection;

namespace VelmeTro.Presenter
{
    /// <summary>
    /// Keeps the command tree (groups and their commands) and puts a selected command, from the
    /// tree or a quick selection button, into the console's input line. The tree is read from
    /// commands.xml in the working directory at construction and written back when the form closes.
    /// </summary>
    public class CommandSelectionPresenter
    {
        private const string commandFileName = "commands.xml";

        private readonly ICommandSelectionView view;
        private readonly IConsoleView consoleView;

        public CommandSelectionPresenter(ICommandSelectionView view, IQuickSelectionView quickSelectionView, IConsoleView consoleView)
        {
            this.view = view;
            this.consoleView = consoleView;

            // Loading runs before any handler is attached, so the tree is filled before a
            // selection or edit from the view can reach this presenter.
            LoadCommands();

            this.view.CommandSelected += this.CommandSelected;
            this.view.NewGroupTriggered += this.NewGroupTriggered;
            this.view.NewCommandTriggered += this.NewCommandTriggered;
            this.view.CommandChangeTriggered += this.CommandChangeTriggered;
            this.view.Closing += this.Closing;
            // The quick selection view shares the tree's handler, so both sources fill the console
            // line the same way.
            quickSelectionView.CommandSelected += this.CommandSelected;
        }

        private static string CommandFilePath
        {
            get
            {
                // The path is built anew on each use from Environment.CurrentDirectory. If the
                // working directory changes between load and save, the file is written to a
                // different place.
                return Path.Combine(Environment.CurrentDirectory, commandFileName);
            }
        }

        private void CommandSelected(object sender, CommandSelectedEventArgs e)
        {
            // Nothing else is done with the command here; the console view decides what happens to
            // it next.
            consoleView.SetCmdToSend(e.Command);
        }

        private void NewGroupTriggered(object sender, EventArgs e)
        {
            UserPrompt.UserInputResult input = UserPrompt.ShowPromptForInput("New group", "Group name", null);
            // Cancel adds nothing. Because of the && order, IsNameGiven and its error message run
            // only after OK, so a blank name is reported only then.
            if (UserPrompt.UserAction.OK == input.Result && IsNameGiven(input.UserInput[0]))
            {
                view.AddNewNode(input.UserInput[0], null);
            }
        }

        private void NewCommandTriggered(object sender, EventArgs e)
        {
            // The group is read before the prompt opens, so the new command goes under the group
            // that was selected when the user asked for it.
            string group = view.SelectedGroupText;
            UserPrompt.UserInputResult input = UserPrompt.ShowPromptForInput("New command", "Command", "Description");
            if (UserPrompt.UserAction.OK == input.Result && IsNameGiven(input.UserInput[0]))
            {
                // Only the command text is checked; the description may be blank.
                view.AddNewNode(input.UserInput[0], input.UserInput[1], group);
            }
        }

        /// <summary>
        /// A group has only a name; a command has a name and a description. The view tells them
        /// apart only by the group text: a node whose name equals its group's text is taken for the
        /// group.
        /// </summary>
        private void CommandChangeTriggered(object sender, EventArgs e)
        {
            string name = view.SelectedNodeName;
            // For example, selecting group "Network" gives a name equal to the group text, so the
            // rename prompt opens. Selecting its command "AT+CSQ" gives a different name, so the
            // edit prompt opens instead.
            if (name == view.SelectedGroupText)
            {
                // The current name is passed as the field's starting value, and the same holds for
                // name and description in the edit prompt.
                UserPrompt.UserInputResult input = UserPrompt.ShowPromptForInput("Rename group", new[] { "Group name" }, new[] { name });
                if (UserPrompt.UserAction.OK == input.Result && IsNameGiven(input.UserInput[0]))
                {
                    view.SelectedNodeName = input.UserInput[0];
                }
            }
            else
            {
                UserPrompt.UserInputResult input = UserPrompt.ShowPromptForInput("Edit command", new[] { "Command", "Description" }, new[] { name, view.SelectedNodeDescription });
                if (UserPrompt.UserAction.OK == input.Result && IsNameGiven(input.UserInput[0]))
                {
                    // Name and description are written together, and only after the name has
                    // passed the check.
                    view.SelectedNodeName = input.UserInput[0];
                    view.SelectedNodeDescription = input.UserInput[1];
                }
            }
        }

        private void Closing(object sender, EventArgs e)
        {
            // The file is written only here, so edits made during the session reach disk only when
            // the view raises Closing.
            SaveCommands();
        }

        private bool IsNameGiven(string name)
        {
            // A name of only white space counts as empty; for example, "  " is refused.
            if (string.IsNullOrWhiteSpace(name))
            {
                view.ShowError("The name must not be empty.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Format: &lt;Commands&gt;&lt;Group Name=".."&gt;&lt;Command Text=".." Description=".."/&gt;&lt;/Group&gt;&lt;/Commands&gt;
        /// </summary>
        private void SaveCommands()
        {
            // The whole document is rebuilt from the view's current tree on every save. Anything
            // in the old file that the view does not hold is dropped.
            XElement root = new XElement("Commands");
            foreach (string groupName in view.GroupNames)
            {
                XElement group = new XElement("Group", new XAttribute("Name", groupName));
                foreach (CommandEntry command in view.GetChildrenEntries(groupName))
                {
                    // A null description is written as an empty attribute, because XAttribute does
                    // not accept a null value.
                    group.Add(new XElement("Command",
                        new XAttribute("Text", command.Text),
                        new XAttribute("Description", command.Description ?? "")));
                }
                root.Add(group);
            }
            // XDocument.Save overwrites commands.xml or creates it.
            new XDocument(root).Save(CommandFilePath);
        }

        private void LoadCommands()
        {
            // With no file the tree starts empty, and the first save creates the file.
            if (!File.Exists(CommandFilePath))
            {
                return;
            }

            // A malformed file makes XDocument.Load throw, and the exception leaves the
            // constructor.
            XDocument document = XDocument.Load(CommandFilePath);
            // Only Group elements directly under the root are read; any other elements are
            // ignored.
            foreach (XElement group in document.Root.Elements("Group"))
            {
                // The explicit string cast gives null when the Name attribute is missing.
                string groupName = (string)group.Attribute("Name");
                view.AddNewNode(groupName, null);
                foreach (XElement command in group.Elements("Command"))
                {
                    // A missing Text or Description attribute becomes null through the cast.
                    // SaveCommands later writes a null description as an empty one.
                    view.AddNewNode((string)command.Attribute("Text"), (string)command.Attribute("Description"), groupName);
                }
            }
        }
    }
}
