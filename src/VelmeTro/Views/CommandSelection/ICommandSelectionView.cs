using System;
using VelmeTro.Views.QuickSelection;

namespace VelmeTro.Views.CommandSelection
{
    /// <summary>
    /// The command tree: groups at the top level, commands (text and description) under them.
    /// The Selected* members throw when no node is selected.
    /// </summary>
    public interface ICommandSelectionView
    {
        string SelectedGroupText { get; }
        string[] GroupNames { get; }
        string SelectedNodeName { get; set; }
        string SelectedNodeDescription { get; set; }

        void ShowError(string errorMessage);
        void AddNewNode(string name, string parent);
        void AddNewNode(string name, string description, string parent);
        CommandEntry[] GetChildrenEntries(string parentNode);

        event EventHandler<CommandSelectedEventArgs> CommandSelected;
        event EventHandler<EventArgs> NewGroupTriggered;
        event EventHandler<EventArgs> NewCommandTriggered;
        event EventHandler<EventArgs> CommandChangeTriggered;
        event EventHandler<EventArgs> Closing;
    }
}
