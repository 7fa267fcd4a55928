/*
 * Progress page that the installer engine drives from its callbacks. Each public method routes its
 * change through OnUI, so it can be called from a worker thread. Each method writes the product
 * label, the status label or one of the two progress bars (acquire, execute).
 * ShowCacheAcquireComplete and ShowApplyComplete also push their bar to 100.
 */
namespace Installer.UIL {
    using System.Windows.Forms;
    using Installer.BLL;
    using Installer.Resources;

    /// <summary>
    /// Shows the download (cache) and install progress of the products being installed.
    /// </summary>
    public class ProductInstallation : UserControl {
        private readonly Label lblProduct = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly Label lblStatus = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly ProgressBar pbAcquire = new ProgressBar { Dock = DockStyle.Top };
        private readonly ProgressBar pbExecute = new ProgressBar { Dock = DockStyle.Top };

        public ProductInstallation( Business businessObj ) {
            Size = new System.Drawing.Size( 654, 390 );
            // Top-docked controls stack in reverse order of adding. So lblProduct, added last,
            // sits on top, followed by lblStatus, pbAcquire and pbExecute.
            Controls.Add( pbExecute );
            Controls.Add( pbAcquire );
            Controls.Add( lblStatus );
            Controls.Add( lblProduct );
        }

        private void OnUI( MethodInvoker action ) {
            // Invoke blocks the caller until the UI thread has run the action. Before the
            // control's handle exists, InvokeRequired is false and the action runs on the calling
            // thread.
            if( InvokeRequired )
                Invoke( action );
            else
                action();
        }

        public void SetProductName( string name ) {
            OnUI( delegate { lblProduct.Text = name; } );
        }

        public void ShowProduct( bool visible ) {
            OnUI( delegate { lblProduct.Visible = visible; } );
        }

        /// <summary>
        /// The value must lie in the bar's default 0..100 range, or ProgressBar throws. Through
        /// Invoke, that exception reaches the caller.
        /// </summary>
        public void SetOverallAquireProgress( int percentage ) {
            OnUI( delegate { pbAcquire.Value = percentage; } );
        }

        public void SetOverallExecuteProgress( int percentage ) {
            OnUI( delegate { pbExecute.Value = percentage; } );
        }

        /// <summary>
        /// For payload 2 of 5, the label reads like "id (2/5)". The same format is used by the
        /// three methods below.
        /// </summary>
        public void ShowCacheAcquireBegin( string payloadId, int current, int total ) {
            OnUI( delegate { lblStatus.Text = string.Format( "{0} ({1}/{2})", payloadId, current, total ); } );
        }

        public void ShowCacheAcquireComplete( string payloadId, int current, int total ) {
            OnUI( delegate { lblStatus.Text = string.Format( "{0} ({1}/{2})", payloadId, current, total ); pbAcquire.Value = 100; } );
        }

        public void ShowExecutePackageBegin( string packageId, int current, int total ) {
            OnUI( delegate { lblStatus.Text = string.Format( "{0} ({1}/{2})", packageId, current, total ); } );
        }

        public void ShowExecutePackageComplete( string packageId, int current, int total ) {
            OnUI( delegate { lblStatus.Text = string.Format( "{0} ({1}/{2})", packageId, current, total ); } );
        }

        public void ShowRestorePointText() {
            OnUI( delegate { lblStatus.Text = strings.rsCreatingRestorePoint; } );
        }

        public void ShowApplyComplete() {
            OnUI( delegate { lblStatus.Text = strings.rsFinished; pbExecute.Value = 100; } );
        }
    }
}
