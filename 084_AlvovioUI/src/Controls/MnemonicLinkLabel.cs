/*
 * Turns a matching mnemonic keypress into a link click, passing null event arguments, only while
 * selectable.
 */
using System.Windows.Forms;

namespace Alvovio.UI.Controls {
    public class MnemonicLinkLabel : LinkLabel {
        protected override bool ProcessMnemonic(char inputChar) {
            if (CanSelect && IsMnemonic(inputChar, Text)) {
                OnLinkClicked(null);
                return true;
            }
            return false;
        }
    }
}
