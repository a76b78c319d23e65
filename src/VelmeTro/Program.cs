/*
 * Starts the Windows Forms application. Main sets up visual styles, builds the main view, lets
 * Join wire models and presenters to the view's parts, then runs the message loop until the view
 * closes. Join shares one communication model among the console, module status and GNSS
 * presenters. It also hands the navigation presenter's model to the satellite presenter.
 */
using System;
using System.Windows.Forms;
using ComInterface;
using Communication;
using GNSS;
using SmartConsole;
using VelmeTro.Model.ModuleStatus;
using VelmeTro.Presenter;

namespace VelmeTro
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, so it comes before the MainView is
            // built.
            Application.SetCompatibleTextRenderingDefault(false);

            MainView mainView = new MainView();
            Join(mainView);
            Application.Run(mainView);
        }

        /// <summary>
        /// Creates the models and presenters and joins them to the main view's parts.
        /// </summary>
        internal static void Join(MainView mainView)
        {
            CommunicationModel communicationModel = new CommunicationModel(new FTDIConnection());
            new ConsolePresenter(mainView.GetATConsoleView(), communicationModel);

            new ModuleStatusPresenter(mainView.GetModuleStatusView(), new ModuleStatusModel(communicationModel));

            NavigationPresenter navigationPresenter = new NavigationPresenter(mainView.GetNavigationView(), new NavigationModel());
            new GNSSPresenter(communicationModel, navigationPresenter);
            new SatellitePresenter(mainView.GetSatelliteView(), navigationPresenter.GetNavigationModel());

            new CommandSelectionPresenter(mainView.GetCommandSelectView(), mainView.GetQuickSelectView(), mainView.GetATConsoleView());
            // The sequence window exists only once it was asked for; "Run sequence ..." shows it.
            mainView.GetCommandSequenceView();

            // Closing the main view closes the connection of the shared communication model.
            mainView.CloseApp += (sender, e) => communicationModel.CloseConnection();
        }
    }
}
