using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VelmeTro.Views
{
    /// <summary>
    /// A modal dialog with one labelled text box per prompt. The text boxes are named "tb_input0",
    /// "tb_input1", ..., the buttons "btn_OK" and "btn_Cancel".
    /// </summary>
    public partial class UserInputDialog : Form
    {
        private const int rowHeight = 45;

        private readonly List<TextBox> inputs = new List<TextBox>();

        public UserInputDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null or empty prompt2 shows a single text box.
        /// </summary>
        public DialogResult PromptForUserInput(string title, string prompt1, string prompt2)
        {
            string[] prompts = string.IsNullOrEmpty(prompt2) ? new[] { prompt1 } : new[] { prompt1, prompt2 };
            return PromptForUserInput(title, prompts, new string[prompts.Length]);
        }

        /// <summary>
        /// Each text box starts with the preselect at the same index.
        /// </summary>
        public DialogResult PromptForUserInput(string title, string[] prompts, string[] preselects)
        {
            Text = title;
            for (int i = 0; i < prompts.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(12, 12 + i * rowHeight);
                label.Name = "label_input" + i;
                label.Text = prompts[i];

                TextBox textBox = new TextBox();
                textBox.Location = new Point(12, 28 + i * rowHeight);
                textBox.Name = "tb_input" + i;
                textBox.Size = new Size(360, 20);
                textBox.TabIndex = i;
                textBox.Text = preselects[i];

                Controls.Add(label);
                Controls.Add(textBox);
                inputs.Add(textBox);
            }

            int buttonsTop = 12 + prompts.Length * rowHeight;
            btn_OK.Location = new Point(216, buttonsTop);
            btn_OK.TabIndex = prompts.Length;
            btn_Cancel.Location = new Point(297, buttonsTop);
            btn_Cancel.TabIndex = prompts.Length + 1;
            ClientSize = new Size(384, buttonsTop + 35);

            return ShowDialog();
        }

        /// <summary>
        /// The texts of the boxes, in prompt order.
        /// </summary>
        public string[] GetUserInput()
        {
            string[] userInput = new string[inputs.Count];
            for (int i = 0; i < userInput.Length; i++)
            {
                userInput[i] = inputs[i].Text;
            }
            return userInput;
        }
    }
}
