using System.Windows.Forms;

namespace VelmeTro.Views.CommandSequence
{
    /// <summary>
    /// A window that lives as long as the application: closing it by the user only hides it, so
    /// ShowView(true) can open it again.
    /// </summary>
    public partial class CommandSequenceView : Form, ICommandSequenceView
    {
        public CommandSequenceView()
        {
            InitializeComponent();
        }

        public void ShowView(bool show)
        {
            if (show)
            {
                Show();
                BringToFront();
            }
            else
            {
                Hide();
            }
        }

        private void CommandSequenceView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CloseReason.UserClosing == e.CloseReason)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
