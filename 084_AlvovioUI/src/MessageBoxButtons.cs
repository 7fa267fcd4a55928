/*
 * Wraps a Windows Forms MessageBoxButtons value in a struct. The implicit conversions in both
 * directions let the OK and YesNo fields be written as enum values, and let the struct be passed
 * wherever the enum is expected.
 */
namespace Alvovio.UI
{
    /// <summary>
    /// The button sets of the Alvovio dialogs. It converts to and from the Windows Forms
    /// MessageBoxButtons, so callers pass either.
    /// </summary>
    public struct MessageBoxButtons
    {
        /// <summary>
        /// A default-constructed struct holds 0, which is the Windows Forms OK value.
        /// </summary>
        private readonly System.Windows.Forms.MessageBoxButtons value;

        private MessageBoxButtons(System.Windows.Forms.MessageBoxButtons value)
        {
            this.value = value;
        }

        public static readonly MessageBoxButtons OK = System.Windows.Forms.MessageBoxButtons.OK;
        public static readonly MessageBoxButtons YesNo = System.Windows.Forms.MessageBoxButtons.YesNo;

        public static implicit operator MessageBoxButtons(System.Windows.Forms.MessageBoxButtons buttons)
        {
            return new MessageBoxButtons(buttons);
        }

        public static implicit operator System.Windows.Forms.MessageBoxButtons(MessageBoxButtons buttons)
        {
            return buttons.value;
        }

        /// <summary>
        /// Equality compares only the wrapped enum values.
        /// </summary>
        public static bool operator ==(MessageBoxButtons a, MessageBoxButtons b)
        {
            return a.value == b.value;
        }

        public static bool operator !=(MessageBoxButtons a, MessageBoxButtons b)
        {
            return a.value != b.value;
        }
    }
}
