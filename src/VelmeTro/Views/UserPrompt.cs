/*
 * Shows modal prompts and maps WinForms DialogResult values onto the smaller UserAction set. The
 * yes/no prompt reports any result other than Yes as No. The input prompts run a UserInputDialog,
 * read its input only when the result is OK, and return a UserInputResult that otherwise stays
 * Cancled. The file dialogs switch to the caller's UI thread when needed and return the chosen
 * path or null.
 */
using System.Windows.Forms;

namespace VelmeTro.Views {
    public static class UserPrompt {
        /// <summary>
        /// Cancled is spelled as it stands, and callers must compare against that exact member.
        /// </summary>
        public enum UserAction { OK, Yes, No, Cancled }
        private const string DEFAULT_TITLE = "User input required";

        public static UserAction ShowPromtYesNo(string prompt) {
            DialogResult dr = MessageBox.Show(prompt, DEFAULT_TITLE, MessageBoxButtons.YesNo);
            if(DialogResult.Yes == dr) {
                return UserAction.Yes;
            } else {
                return UserAction.No;
            }
        }

        /// <summary>
        /// Result starts as Cancled so that any path not setting OK reads as cancelled. UserInput
        /// stays null unless the dialog ended with OK.
        /// </summary>
        public class UserInputResult {
            public UserAction Result { get; set; }
            public string[] UserInput { get; set; }

            public UserInputResult() {
                Result = UserPrompt.UserAction.Cancled;
            }
        }

        public static UserInputResult ShowPromptForInput(string prompt1, string prompt2) {
            return ShowPromptForInput(DEFAULT_TITLE, prompt1, prompt2);
        }

        public static UserInputResult ShowPromptForInput(string title, string prompt1, string prompt2) {
            UserInputResult ui = new UserInputResult();
            // The using block disposes the dialog on exit, so GetUserInput has to be read inside
            // it.
            using (UserInputDialog prompt = new UserInputDialog()) {
                DialogResult result = prompt.PromptForUserInput(title, prompt1, prompt2);
                if (DialogResult.OK == result) {
                    ui.Result = UserAction.OK;
                    ui.UserInput = prompt.GetUserInput();
                } else {
                    ui.Result = UserAction.Cancled;
                }
            }
            return ui;
        }
        
        /// <summary>
        /// Follows the same flow as the two-prompt overloads and passes both arrays to the dialog
        /// unchanged.
        /// </summary>
        public static UserInputResult ShowPromptForInput(string[] prompts, string[] preselects) {
            return ShowPromptForInput(DEFAULT_TITLE, prompts, preselects);
        }

        public static UserInputResult ShowPromptForInput(string title, string[] prompts, string[] preselects) {
            UserInputResult ui = new UserInputResult();
            using (UserInputDialog prompt = new UserInputDialog()) {
                DialogResult result = prompt.PromptForUserInput(title, prompts, preselects);
                if (DialogResult.OK == result) {
                    ui.Result = UserAction.OK;
                    ui.UserInput = prompt.GetUserInput();
                } else {
                    ui.Result = UserAction.Cancled;
                }
            }
            return ui;
        }

        /// <summary>
        /// This delegate lets ShowSaveFileDialog call itself again on the thread that owns caller.
        /// </summary>
        delegate string SafeShowSaveFileDialog(Control caller);
        public static string ShowSaveFileDialog(Control caller) {
            // When the call comes from another thread, Invoke runs this same method synchronously
            // on caller's thread. There InvokeRequired is false, so the second pass shows the
            // dialog, and the object result is cast back to string.
            if (caller.InvokeRequired) {
                SafeShowSaveFileDialog sh = new SafeShowSaveFileDialog(ShowSaveFileDialog);
                return (string)caller.Invoke(sh, caller);
            } else {
                // RestoreDirectory makes the dialog put back the process's current directory after
                // it closes.
                using var saveFileDialog = new SaveFileDialog {
                    Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*",
                    FilterIndex = 0,
                    RestoreDirectory = true
                };

                if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                    return saveFileDialog.FileName;
                }
                // A cancelled dialog returns null, so callers must check for null before using the
                // path.
                return null;
            }
        }

        delegate string SafeShowLoadFileDialog(Control caller);
        public static string ShowLoadFileDialog(Control caller) {
            // Uses the same self-invoking marshalling as ShowSaveFileDialog.
            if (caller.InvokeRequired) {
                SafeShowLoadFileDialog sh = new SafeShowLoadFileDialog(ShowLoadFileDialog);
                return (string)caller.Invoke(sh, caller);
            } else {
                using var openFileDialog = new OpenFileDialog {
                    Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*",
                    FilterIndex = 0,
                    RestoreDirectory = true
                };

                if (openFileDialog.ShowDialog() == DialogResult.OK) {
                    return openFileDialog.FileName;
                }
                // Returns null on cancel, just like the save dialog.
                return null;
            }
        }
    }
}
