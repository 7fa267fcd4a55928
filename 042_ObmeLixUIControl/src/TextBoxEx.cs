/*
 * A TextBox that rejects edits whose text does not fit its DataType. After the control loads, each
 * text change is checked: Integer allows an optional leading sign followed by digits,
 * UnsignedInteger allows digits only, and Text accepts anything. A rejected change is undone by
 * restoring the last accepted text and caret position. An accepted change becomes the new saved
 * state.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace ObmeLix.UIControl
{
    public class TextBoxEx : TextBox
    {
        private string oldText = "";
        private int oldCaretIndex;
        /// <summary>
        /// Set just before restoring, because assigning Text raises TextChanged again; the handler
        /// consumes the flag and skips that one event.
        /// </summary>
        private bool isTriggeredByRestore;

        public ControlDataType DataType { get; set; }

        public int MinIntValue { get; set; }
        public int MaxIntValue { get; set; }
        public uint MinUintValue { get; set; }
        public uint MaxUintValue { get; set; }

        public TextBoxEx()
        {
            this.DataType = ControlDataType.Text;
            this.MinIntValue = int.MinValue;
            this.MaxIntValue = int.MaxValue;
            this.MinUintValue = 0;
            this.MaxUintValue = uint.MaxValue;

            this.Loaded += new RoutedEventHandler(This_Loaded);
        }

        /// <summary>
        /// Validation starts only once the control has loaded, and the text present at that point
        /// is the first accepted state.
        /// </summary>
        void This_Loaded(object eventSender, RoutedEventArgs eventArgs)
        {
            this.TextChanged += new TextChangedEventHandler(This_TextChanged);
            SaveOldState();
        }

        void This_TextChanged(object eventSender, TextChangedEventArgs eventArgs)
        {
            if (isTriggeredByRestore)
            {
                isTriggeredByRestore = false;
                return;
            }

            bool result = true;

            switch (this.DataType)
            {
                case ControlDataType.Integer:
                    if (this.VerifyInt(this.Text) == false)
                    {
                        result = false;
                    }
                    break;
                case ControlDataType.UnsignedInteger:
                    if (this.VerifyUint(this.Text) == false)
                    {
                        result = false;
                    }
                    break;
            }

            if (result == false)
            {
                isTriggeredByRestore = true;
                this.RestoreOldState();
                return;
            }

            SaveOldState();
        }

        void SaveOldState()
        {
            oldText = this.Text;
            oldCaretIndex = this.CaretIndex;
        }

        void RestoreOldState()
        {
            this.Text = oldText;
            this.CaretIndex = oldCaretIndex;
        }

        /// <summary>
        /// Empty text passes because the loop never runs; any character that Char.IsDigit accepts
        /// counts as a digit.
        /// </summary>
        private bool VerifyUint( string text )
        {
            for (int i = 0; i < text.Length; i++)
            {
                if (!Char.IsDigit(text[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The sign is optional and may stand alone: "-" passes because the loop starts past the
        /// end of the text, "+12" passes, and "1-2" fails.
        /// </summary>
        private bool VerifyInt( string text )
        {
            if (text.Length == 0)
            {
                return true;
            }

            int begin = 0;
            
            if (text[0] == '+' || text[0] == '-')
            { 
                begin = 1; 
            }
            
            for (int i = begin; i < text.Length; i++)
            {
                if (!Char.IsDigit(text[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
