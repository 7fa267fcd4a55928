/*
 * Keeps a combo box's typed text when it matches no item's content: the selection is cleared, the
 * text put back and the caret moved to its end. A flag per caller key blocks the nested call that
 * these changes set off.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace ObmeLix.UI.Dashboard.Util
{
    public class ComboBoxTextChangedHandler
    {
        /// <summary>
        /// Keyed by the caller's object; entries are added on first use and never removed.
        /// </summary>
        private static Dictionary<object, bool> inEventFlags = new Dictionary<object, bool>();

        public static bool Handle(object obj, ComboBox comboBox)
        {
            if (obj == null || comboBox ==null)
            {
                return true;
            }

            if (!inEventFlags.ContainsKey(obj))
            {
                inEventFlags[obj] = false;
            }

            if (inEventFlags[obj])
            {
                // Returns false only for the nested call made while the text is being reset.
                return false;
            }

            bool isMatched = false;
            // Every item must be a ComboBoxItem with string Content, or the casts throw.
            foreach (ComboBoxItem item in comboBox.Items)
            {
                if (((string)item.Content) == comboBox.Text)
                {
                    isMatched = true;
                    break;
                }
            }

            if (!isMatched)
            {
                TextBox textBox = comboBox.Template.FindName("PART_EditableTextBox", comboBox) as TextBox;
                string currentValue = comboBox.Text;
                
                // prevent reenter
                inEventFlags[obj] = true;
                comboBox.SelectedItem = null;

                comboBox.Text = currentValue;
                textBox.SelectionStart = currentValue.Length;

                inEventFlags[obj] = false;
            }

            return true;
        }
    }
}
