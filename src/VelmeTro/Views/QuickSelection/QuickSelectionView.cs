/*
 * Shows quick selection commands as flow-laid-out buttons and reports a clicked one through
 * CommandSelected. Setting QuickSelectionCommands stores the array, disposes the old buttons and
 * builds new ones, each carrying its command text in Tag. The click handler reads the Tag back, so
 * the event carries the text of the clicked button even if the stored array changes later.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelmeTro.Views.QuickSelection
{
    /// <summary>
    /// One button per quick selection command; a click raises CommandSelected with that command.
    /// </summary>
    public partial class QuickSelectionView : UserControl, IQuickSelectionView
    {
        /// <summary>
        /// Starts empty, so the getter returns no commands rather than null before the first set.
        /// </summary>
        private string[] quickSelectionCommands = new string[0];

        public QuickSelectionView()
        {
            InitializeComponent();
        }

        public event EventHandler<CommandSelectedEventArgs> CommandSelected;

        /// <summary>
        /// Setting it replaces the buttons; button i is named "btn_quick" + i.
        /// </summary>
        public string[] QuickSelectionCommands
        {
            get
            {
                return quickSelectionCommands;
            }
            set
            {
                quickSelectionCommands = value;
                flowPanel_commands.SuspendLayout();
                Control[] oldButtons = new Control[flowPanel_commands.Controls.Count];
                // Clear only removes the buttons from the panel; the copy keeps them so they can
                // still be disposed, freeing their window handles.
                flowPanel_commands.Controls.CopyTo(oldButtons, 0);
                flowPanel_commands.Controls.Clear();
                foreach (Control oldButton in oldButtons)
                {
                    oldButton.Dispose();
                }
                for (int i = 0; i < value.Length; i++)
                {
                    Button button = new Button();
                    button.Name = "btn_quick" + i;
                    button.Size = new Size(160, 37);
                    button.Tag = value[i];
                    button.Text = value[i];
                    // AT commands such as AT&F contain '&', which must not turn into a mnemonic.
                    button.UseMnemonic = false;
                    button.UseVisualStyleBackColor = true;
                    button.Click += new EventHandler(btn_quick_Click);
                    flowPanel_commands.Controls.Add(button);
                }
                // Lays out all the new buttons at once instead of after each Add.
                flowPanel_commands.ResumeLayout();
            }
        }

        private void btn_quick_Click(object sender, EventArgs e)
        {
            CommandSelectedEventArgs args = new CommandSelectedEventArgs();
            args.Command = (string)((Button)sender).Tag;
            EventHelper.InvokeEventsInThread(CommandSelected, this, args);
        }
    }
}
