using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VelmeTro
{
    /// <summary>
    /// Thread-safe access to controls for views that are called from pool and Rx threads: a call
    /// from another thread is marshalled with Invoke, and a control without a handle yet (the
    /// designer's setters) is used directly.
    /// </summary>
    public static class FormControl
    {
        /// <summary>
        /// The designer's ListBoxes are not owner-drawn, so every line shows in the list's own
        /// colour; the colour argument is kept for the callers.
        /// </summary>
        public const KnownColor DefaultTextColor = KnownColor.WindowText;

        /// <summary>
        /// Runs the action on the thread that owns the control's form. A control on a tab page that
        /// was never shown has no handle yet, so its form decides.
        /// </summary>
        internal static void Run(Control control, Action action)
        {
            Run<object>(control, () =>
            {
                action();
                return null;
            });
        }

        private static T Run<T>(Control control, Func<T> function)
        {
            Control owner = control.IsHandleCreated ? control : (control.TopLevelControl ?? control);
            if (owner.InvokeRequired)
            {
                return (T)owner.Invoke(function);
            }
            return function();
        }

        public static void SetControlText(Control control, string text)
        {
            Run(control, () => control.Text = text);
        }

        public static string GetControlText(Control control)
        {
            return Run(control, () => control.Text);
        }

        public static void SetControlEnabled(Control control, bool enable)
        {
            Run(control, () => control.Enabled = enable);
        }

        public static void SetTextBoxValue(TextBox textBox, string text)
        {
            SetControlText(textBox, text);
        }

        public static string GetTextBoxValue(TextBox textBox)
        {
            return GetControlText(textBox);
        }

        public static void SetCheckboxChecked(CheckBox checkBox, bool isChecked)
        {
            Run(checkBox, () => checkBox.Checked = isChecked);
        }

        public static void SetToolTip(ToolTip toolTip, Control control, string text)
        {
            Run(control, () => toolTip.SetToolTip(control, text));
        }

        public static void SetComboboxValues(ComboBox comboBox, string[] values)
        {
            Run(comboBox, () =>
            {
                comboBox.Items.Clear();
                comboBox.Items.AddRange(values);
            });
        }

        public static string[] GetComboBoxValues(ComboBox comboBox)
        {
            return Run(comboBox, () => comboBox.Items.Cast<object>().Select(item => item.ToString()).ToArray());
        }

        /// <summary>
        /// Gives "" when nothing is selected.
        /// </summary>
        public static string GetSelectedComboBoxValue(ComboBox comboBox)
        {
            return Run(comboBox, () => comboBox.SelectedItem?.ToString() ?? string.Empty);
        }

        /// <summary>
        /// Selects the entry with that text; a value not in the list clears the selection.
        /// </summary>
        public static void SetSelectedComboBoxValue(ComboBox comboBox, string value)
        {
            Run(comboBox, () => comboBox.SelectedIndex = comboBox.Items.IndexOf(value));
        }

        /// <summary>
        /// Appends a line and scrolls so that it is the last one shown.
        /// </summary>
        public static void WriteToListBox(ListBox listBox, string text, KnownColor colour = DefaultTextColor)
        {
            Run(listBox, () =>
            {
                listBox.Items.Add(text);
                listBox.TopIndex = listBox.Items.Count - 1;
            });
        }

        public static void ClearListBox(ListBox listBox)
        {
            Run(listBox, () => listBox.Items.Clear());
        }

        public static string GetItemsAsString(ListBox listBox)
        {
            return Run(listBox, () => string.Join(Environment.NewLine, listBox.Items.Cast<object>()));
        }

        public static string GetSelectedItemsAsString(ListBox listBox)
        {
            return Run(listBox, () => string.Join(Environment.NewLine, listBox.SelectedItems.Cast<object>()));
        }
    }
}
