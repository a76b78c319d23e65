/*
 * Declares what the main form offers its presenters: a CloseApp event, a way to enable or disable
 * the whole view, an error display, and a getter for each sub-view, so that separate presenters
 * can each be given their own panel.
 */
using System;
using GNSS;
using SmartConsole;
using VelmeTro.Views.CommandSelection;
using VelmeTro.Views.CommandSequence;
using VelmeTro.Views.ModuleStatus;
using VelmeTro.Views.Qualification;
using VelmeTro.Views.QuickSelection;

namespace VelmeTro
{
    public interface IMainView
    {
        event EventHandler<EventArgs> CloseApp;

        void EnableMainView(bool enable);
        IQuickSelectionView GetQuickSelectView();
        ICommandSelectionView GetCommandSelectView();
        IModuleStatusView GetModuleStatusView();
        IConsoleView GetATConsoleView();
        IQualificationView GetQualificationView();
        INavigationView GetNavigationView();
        ISatelliteView GetSatelliteView();
        ICommandSequenceView GetCommandSequenceView();
        void ShowError(string errorMessage);
    }
}
