/*
 * Main window that hands out its child controls as view interfaces, so other code can reach each
 * part of the UI without depending on the form itself. The getters return the controls built in
 * InitializeComponent, except the command-sequence view. That view is created only on the first
 * GetCommandSequenceView call, and the Run sequence button can show it only after that call. When
 * the form closes, CloseApp is raised asynchronously through EventHelper.
 */
using GNSS;
using VelmeTro.Views;
using VelmeTro.Views.CommandSelection;
using VelmeTro.Views.CommandSequence;
using VelmeTro.Views.ModuleStatus;
using VelmeTro.Views.Qualification;
using VelmeTro.Views.QuickSelection;
using SmartConsole;
using System;
using System.Windows.Forms;

namespace VelmeTro
{
    /// <seealso cref="System.Windows.Forms.Form" />
    /// <seealso cref="VelmeTro.IMainView" />
    public partial class MainView : Form, IMainView
    {
        #region Private members

        /// <summary>
        /// Stays null until GetCommandSequenceView is first called; until then the Run sequence
        /// button does nothing.
        /// </summary>
        private VelmeTro.Views.CommandSequence.ICommandSequenceView comSeqView;

        #endregion Private members

        #region Public properties
        /// <summary>
        /// Raised during FormClosing on background threads, so handlers may still be running after
        /// the form has closed and must not touch controls directly.
        /// </summary>
        public event EventHandler<System.EventArgs> CloseApp;
        #endregion Public properties

        public MainView()
        {
            InitializeComponent();
            this.Text = "VelmeTro";
        }

        public void EnableMainView(bool enable)
        {
        }

        /// <summary>
        /// Each call returns the same control instance, exposed only through its interface.
        /// </summary>
        public VelmeTro.Views.QuickSelection.IQuickSelectionView GetQuickSelectView()
        {
            return quickSelectionView;
        }

        public VelmeTro.Views.CommandSelection.ICommandSelectionView GetCommandSelectView()
        {
            return commandSelectionView1;
        }


        public VelmeTro.Views.ModuleStatus.IModuleStatusView GetModuleStatusView()
        {
            return moduleStatusView;
        }

        public IConsoleView GetATConsoleView()
        {
            return consoleAT;
        }

        public IQualificationView GetQualificationView()
        {
            return qualificationView1;
        }

        public GNSS.INavigationView GetNavigationView()
        {
            return navigationView1;
        }

        public GNSS.ISatelliteView GetSatelliteView()
        {
            return satelliteView1;
        }

        /// <summary>
        /// Creates the view on first use and stores it, so every later call returns that same
        /// instance.
        /// </summary>
        public ICommandSequenceView GetCommandSequenceView()
        {
            if (comSeqView == null)
            {
                comSeqView = new VelmeTro.Views.CommandSequence.CommandSequenceView();
            }
            return comSeqView;
        }

        public void ShowError(string errorMessage)
        {
            MessageBox.Show(errorMessage);
        }

        /// <summary>
        /// Closing is never cancelled here; the event is started and the form keeps closing without
        /// waiting for subscribers.
        /// </summary>
        private void MainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            EventHelper.InvokeEventsInThread(CloseApp, this, System.EventArgs.Empty);
        }

        private void btn_runSeq_Click(object sender, System.EventArgs e)
        {
            // Shows the sequence view only if it already exists, because this handler never
            // creates it.
            if (comSeqView != null)
            {
                comSeqView.ShowView(true);
            }
        }
    }
}
