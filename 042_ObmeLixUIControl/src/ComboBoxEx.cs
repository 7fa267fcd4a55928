/*
 * Restricts what can be typed into an editable combo box. Once the control has loaded, it hooks
 * the template's text box. After each text change it checks the whole text against DataType: valid
 * text is kept as the last good state, and invalid text is replaced by the last good text and
 * caret. A flag shared between the restore step and the change handler stops the restore's own
 * change event from being checked again. MaxLength reaches the inner text box whether it is set
 * before or after loading.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace ObmeLix.UIControl
{
    public class ComboBoxEx : ComboBox
    {
        /// <summary>
        /// Set only in This_Loaded and only when IsEditable is true; while it stays null no text
        /// checking happens.
        /// </summary>
        private TextBox editableTextBox; // the textbox inside this comboBoxEx
        private int oldCaretIndex;
        /// <summary>
        /// True only between a rollback and the TextChanged that the rollback itself raises.
        /// </summary>
        private bool isTriggeredByRestore;

        public ControlDataType DataType { get; set; } // datatype, takes effect only when IsEditable is set to true.
        /// <summary>
        /// -1 means no limit was set, so at load the text box keeps its own MaxLength.
        /// </summary>
        private int maxTextLength = -1;
        public int MaxLength
        {
            get { return maxTextLength; }
            set
            {
                maxTextLength = value;
                if (editableTextBox != null)
                {
                    editableTextBox.MaxLength = maxTextLength;
                }
            }
        }
        public int MinIntValue { get; set; }
        public int MaxIntValue { get; set; }
        public uint MinUintValue { get; set; }
        public uint MaxUintValue { get; set; }

        private string oldText = "";
      
        public ComboBoxEx()
        {
            DataType = ControlDataType.Text;
            MinIntValue = Int32.MinValue;
            MaxIntValue = Int32.MaxValue;
            MinUintValue = UInt32.MinValue;
            MaxUintValue = UInt32.MaxValue;

            Loaded += This_Loaded;
        }

        // handle the onLoad event
        private void This_Loaded(object eventSender, RoutedEventArgs eventArgs)
        {
            if (IsEditable)
            { // find the texbox if the comboboxex is editable
                editableTextBox = this.Template.FindName("PART_EditableTextBox", this) as TextBox;
                editableTextBox.TextChanged += editableTextBox_TextChanged;
                if (maxTextLength != -1)
                {
                    editableTextBox.MaxLength = maxTextLength;
                }
            }
            // Records the starting text so that the first invalid edit has something to roll back
            // to.
            SaveOldState(); // save the state of the textbox
        }

        private void editableTextBox_TextChanged(object eventSender, TextChangedEventArgs eventArgs)
        {
            if (isTriggeredByRestore)
            { // if the event was issued when Restore() called, return.
                isTriggeredByRestore = false;
                return;
            }
            bool success = true;
            // For Integer, typing "12a" after "12" fails VerifyInt, so the text returns to "12"
            // with the old caret. Text mode has no case here, so every change is saved.
            switch (DataType)
            {
                case ControlDataType.Integer:
                    if (!VerifyInt(Text))
                    {
                        success = false;
                    }
                    break;
                case ControlDataType.UnsignedInteger:
                    if (!VerifyUint(Text))
                    {
                        success = false;
                    }
                    break;
            }
            if (!success)
            { // if new input is invalid, restore the textbox
                // Writing Text back raises TextChanged again; this flag makes that one event
                // return early instead of being validated.
                isTriggeredByRestore = true;
                RestoreOldState();
            }
            else
            { // if new input is valid, save new state
                SaveOldState();
            }
        }

        private void SaveOldState()
        {
            oldText = Text;
            if (editableTextBox != null)
            {
                oldCaretIndex = editableTextBox.CaretIndex;
            }
        }

        private void RestoreOldState()
        {
            Text = oldText;
            editableTextBox.CaretIndex = oldCaretIndex;
        }

        private Boolean VerifyUint(string text)
        {
            // Empty text passes because the loop never runs; any sign or separator fails.
            for (int index = 0; index < text.Length; index++)
            {
                if (!Char.IsDigit(text[index]))
                {
                    return false;
                }
            }
            return true;
        }

        private Boolean VerifyInt(string text)
        {
            if (text.Length == 0)
            {
                return true;
            }
            // One leading sign is allowed, so "-" alone passes, while "1-" fails at the second
            // character.
            int startIndex = 0;
            if (text[0] == '+' || text[0] == '-')
            {
                startIndex = 1;
            }
            for (int index = startIndex; index < text.Length; index++)
            {
                if (!Char.IsDigit(text[index]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
