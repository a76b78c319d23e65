/*
 * Carries the command string chosen in a quick selection.
 */
using System;

namespace VelmeTro.Views.QuickSelection {
    public class CommandSelectedEventArgs : EventArgs {
        public string Command { get; set; }
    }
}
