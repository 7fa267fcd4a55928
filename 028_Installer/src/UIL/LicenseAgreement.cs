/*
 * Shows the licence text from License.rtf in the business object's Location folder and exposes the
 * acceptance check box as Agreed. When the file is absent, the text box stays empty and the page
 * still shows.
 */
namespace Installer.UIL {
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Installer.BLL;
    using Installer.Resources;

    /// <summary>
    /// Shows the licence agreement (License.rtf beside the installer) and asks for its acceptance.
    /// </summary>
    public class LicenseAgreement : UserControl {
        private readonly RichTextBox rtbLicense = new RichTextBox { ReadOnly = true, Dock = DockStyle.Fill, BackColor = Color.White };
        private readonly CheckBox chkAgree = new CheckBox { Dock = DockStyle.Bottom, Height = 28, Text = strings.rsLicenseAgreementHeader };

        public LicenseAgreement( Business businessObj ) {
            Size = new Size( 654, 390 );
            // The Fill box is added before the Bottom check box so that docking places the check
            // box first and the box then fills the space that is left.
            Controls.Add( rtbLicense );
            Controls.Add( chkAgree );
            string license = Path.Combine( businessObj.Location, "License.rtf" );
            if( File.Exists( license ) )
                rtbLicense.LoadFile( license );
        }

        public bool Agreed {
            get { return chkAgree.Checked; }
            set { chkAgree.Checked = value; }
        }
    }
}
