namespace Installer.UIL {
    using System;
    using System.Windows.Forms;
    using Installer.BLL;
    using Installer.Resources;
    using Quest.Licensing;

    /// <summary>
    /// Takes a licence key and site message, checks the key and stores it when it is valid.
    /// </summary>
    public class ProductLicensing : UserControl {
        private readonly Business businessObj;
        private readonly TextBox txtKey = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox txtSite = new TextBox { Dock = DockStyle.Top };
        private readonly Button btnSave = new Button { Dock = DockStyle.Top, Text = "OK" };
        private readonly Label lblStatus = new Label { Dock = DockStyle.Top, Height = 40 };

        public ProductLicensing( Business BusinessObj ) {
            businessObj = BusinessObj;
            Size = new System.Drawing.Size( 654, 390 );
            Controls.Add( lblStatus );
            Controls.Add( btnSave );
            Controls.Add( txtSite );
            Controls.Add( txtKey );
            Controls.Add( new Label { Dock = DockStyle.Top, Text = strings.rsProductLicensingHeader } );
            btnSave.Click += delegate { Save( txtKey.Text, txtSite.Text ); };
        }

        /// <summary>True once a valid key was saved on this page.</summary>
        public bool LicenseSaved { get; private set; }

        /// <summary>Checks the key, saves it when valid and shows the key's status.</summary>
        public void Save( string licenseKey, string siteMessage ) {
            using( QuestKeyFactory factory = new QuestKeyFactory() ) {
                QuestKeyData keyData;
                if( businessObj.CheckLicense( factory, licenseKey, siteMessage, out keyData ) )
                    LicenseSaved = businessObj.SaveLicense( factory, licenseKey, siteMessage );
                lblStatus.Text = keyData.Status.ToString();
            }
        }
    }
}
