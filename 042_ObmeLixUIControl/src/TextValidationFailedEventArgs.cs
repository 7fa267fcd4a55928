/*
 * Carries the combo box text that failed validation to event handlers; it is set once and
 * read-only.
 */
using System;

namespace ObmeLix.UIControl
{
    public class TextValidationFailedEventArgs : EventArgs
    {
        private string text;

        public TextValidationFailedEventArgs(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// the text of the combobox
        /// </summary>
        public string Text
        {
            get { return text; }
        }

    }
}
