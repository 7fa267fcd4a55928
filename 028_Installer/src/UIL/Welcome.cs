/*
 * Welcome page that loads an intro HTML file into a browser control, chosen by architecture and
 * culture, and shows a wait cursor until the document finishes loading. A how-to link is shown
 * only when the installer name begins with one of two prefixes. Clicking the link checks the name
 * again to pick which page to open.
 */
namespace Installer.UIL {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Forms;
    using Microsoft.Deployment.WindowsInstaller;
    using Installer.Resources;
    using Installer.BLL;

    public partial class Welcome : UserControl {
        
        private Business businessObj;

        public Welcome() {
            InitializeComponent();
        }
        
        public Welcome( Business BusinessObj ) : this() {
            businessObj = BusinessObj;
                                   
            this.ActiveControl = this.wbWelcome;
            this.wbWelcome.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler( WbWelcome_DocumentCompleted );

            
            // The parts are joined with no separator, so AssemblyLocation must already end with
            // one: "C:\App\" with x64 and "en-US" gives
            // "C:\App\Installer_x64_en-US_InstallerIntro.html".
            Uri uri = new Uri( String.Format( @"{0}Installer_{1}_{2}_InstallerIntro.html", businessObj.AssemblyLocation, businessObj.InstallerDetails.Architecture.ToString(), businessObj.InstallerSettings.Culture ) );
            
            // The wait cursor is reset in WbWelcome_DocumentCompleted once the page has loaded.
            Cursor.Current = Cursors.WaitCursor;
            this.wbWelcome.Url = uri;

            // Upper-casing the name first makes the prefix match case-insensitive.
            if( businessObj.InstallerDetails.Name.ToUpper().StartsWith( "TOAD FOR ORACLE" ) ) {
                llblHowto.Visible = true;
                llblHowto.Text = strings.rsHowtoInstallToadforOracle;
            }
            else if( businessObj.InstallerDetails.Name.ToUpper().StartsWith( "TOAD FOR IBM DB2" ) ) {
                llblHowto.Visible = true;
                llblHowto.Text = strings.rsHowtofindandinstallToadforDB2client;
            }
            else {
                llblHowto.Visible = false;
            }
        }

        private void WbWelcome_DocumentCompleted( object sender, WebBrowserDocumentCompletedEventArgs e ) {
            Cursor.Current = Cursors.Default;
        }

        private void llblHowto_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
            try {
                // Only the second prefix is tested here, so any other name opens the general page.
                if( businessObj.InstallerDetails.Name.ToUpper().StartsWith( "TOAD FOR IBM DB2" ) ) {
                    System.Diagnostics.Process.Start( "https://support.vendor.example/toad-for-db2/kb/185655" );
                    return;
                }

                System.Diagnostics.Process.Start( "https://support.vendor.example/toad-for-oracle" );
            }
            catch( System.ComponentModel.Win32Exception ) {
                MessageBox.Show( strings.rsAppCannotbeActivated, strings.rsInstallerTitle, MessageBoxButtons.OK );
            }
        }
    }
}
