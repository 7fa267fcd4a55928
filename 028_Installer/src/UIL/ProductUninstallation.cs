namespace Installer.UIL {
    using System;
    using System.Windows.Forms;
    using Installer.Resources;
    using Installer.BLL;

    public partial class ProductUninstallation : UserControl {
        private Business businessObject;

        /// <summary>
        /// The promo page is built as
        /// "{AssemblyLocation}Installer_{architecture}_{culture}_PromoUninstall.html".
        /// AssemblyLocation is joined without a separator, so it must end with one. The result must
        /// be an absolute URI or the Uri constructor throws UriFormatException.
        /// </summary>
        public ProductUninstallation( Business BusinessObject ) {
            InitializeComponent();

            lblStatus.Text = "";
            
            businessObject = BusinessObject;

            Uri uri = new Uri( String.Format( @"{0}Installer_{1}_{2}_PromoUninstall.html", businessObject.AssemblyLocation, businessObject.InstallerDetails.Architecture.ToString(), businessObject.InstallerSettings.Culture ) );

            // The wait cursor is shown while the promo page loads.
            Cursor.Current = Cursors.WaitCursor;
            webUninstallation.Url = uri;
        }

        public void SetStatusText( String Text ) {
            // Make sure we're on the right thread:
            if( InvokeRequired ) {
                // Invoke blocks the worker thread until the UI thread has rerun this method. Every
                // update method below follows the same pattern.
                this.Invoke( ( MethodInvoker ) delegate () { this.SetStatusText( Text ); } );
            }
            else {
            }
        }

        // Updates the status text when a package finishes executing
        public void ShowExecutePackageComplete( string PackageId, int currentProduct, int selectedProducts ) {
            // Make sure we're on the right thread:
            if( InvokeRequired ) {
                this.Invoke( ( MethodInvoker ) delegate () { this.ShowExecutePackageComplete( PackageId, currentProduct, selectedProducts ); } );
            }
            else {
                lblStatus.Text = String.Format( strings.rsProductUninstallationDone, PackageId );
            }
        }

        // Updates the status text when a package begins executing
        public void ShowExecutePackageBegin( string PackageId, int CurrentProduct, int SelectedProducts ) {
            // Make sure we're on the right thread:
            if( InvokeRequired ) {
                this.Invoke( ( MethodInvoker ) delegate () { this.ShowExecutePackageBegin( PackageId, CurrentProduct, SelectedProducts ); } );
            }
            else {
                // The status label gets the package id. The current and selected counts fill the
                // total-progress resource format.
                lblStatus.Text = string.Format( strings.rsProductUninstallationInstallingXofY, PackageId );
                lblTotalProgress.Text = String.Format( strings.rsProductRemovalTotalProgress, CurrentProduct, SelectedProducts );
            }
        }

        // Update the text that's shown after apply phase complete
        public void ShowApplyComplete() {
            // Make sure we're on the right thread:
            if( InvokeRequired ) {
                this.Invoke( ( MethodInvoker ) delegate () { this.ShowApplyComplete(); } );
            }
            else {
                lblStatus.Text = strings.rsFinished;
            }
        }

        public void ShowRestorePointText() {
            // Make sure we're on the right thread:
            if( InvokeRequired ) {
                this.Invoke( ( MethodInvoker ) delegate () { this.ShowRestorePointText(); } );
            }
            else {
                lblStatus.Text = strings.rsCreatingRestorePoint;
            }
        }

        // Updates the display with the package/bundle name that we're currently applying
        public void SetProductName( String name ) {
            // Make sure we're on the right thread:
            if( InvokeRequired ) {
                this.Invoke( ( MethodInvoker ) delegate () { this.SetProductName( name ); } );
            }
            else {
                // The status messages, the step text and the product name all write the one
                // lblStatus label, so the last caller wins.
                lblStatus.Text = String.Format( strings.rsProduct, name );
            }
        }

        //Updates the total progress display with current progress
        public void SetUninstallProgress( String progress ) {
            // Make sure we're on the right thread:
            if( InvokeRequired ) {
                this.Invoke( ( MethodInvoker ) delegate () { this.SetUninstallProgress( progress ); } );
            }
            else {
                lblTotalProgress.Text = progress;
            }
        }

        // Updates the status label
        public void SetStepText( String Text ) {
            // Make sure we're on the right thread:
            if( InvokeRequired ) {
                this.Invoke( ( MethodInvoker ) delegate () { this.SetStepText( Text ); } );
            }
            else {
                lblStatus.Text = Text;
            }
        }

        public void SetPayloadExecuteProgress( int ProgressPercentage ) {
            // Make sure we're on the right thread:
            if( InvokeRequired ) {
                this.Invoke( ( MethodInvoker ) delegate () { this.SetPayloadExecuteProgress( ProgressPercentage ); } );
            }
            else {
            }
        }

        public void SetOverallExecuteProgress( int OverallPercentage ) {
            // Make sure we're on the right thread:
            if( InvokeRequired ) {
                this.Invoke( ( MethodInvoker ) delegate () { this.SetOverallExecuteProgress( OverallPercentage ); } );
            }
            else {
                // Value must lie within the bar's Minimum to Maximum range, which is 0 to 100 here
                // because the designer sets neither. Outside it, ArgumentOutOfRangeException is
                // thrown.
                pbrOverallExecute.Value = OverallPercentage;
            }
        }
    }
}
