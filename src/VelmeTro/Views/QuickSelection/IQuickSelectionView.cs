/*
 * The quick commands the view offers, and an event raised when one of them is picked.
 */
using System;

namespace VelmeTro.Views.QuickSelection
{
    public interface IQuickSelectionView
    {
        string[] QuickSelectionCommands { get; set; }

        event EventHandler<CommandSelectedEventArgs> CommandSelected;
    }
}
