namespace Installer.UIL {
    using System.Linq;
    using System.Windows.Forms;
    using Installer.BLL;
    using Installer.Resources;

    /// <summary>The last page after a run without errors.</summary>
    public class Final : UserControl {
        public Final( Business businessObj ) {
            Size = new System.Drawing.Size( 654, 390 );
            Controls.Add( new Label { Dock = DockStyle.Fill, Text = strings.rsFinished } );
        }
    }

    /// <summary>The last page after a run in which an engine step failed: lists each failed step.</summary>
    public class FinishError : UserControl {
        public FinishError( Business businessObj ) {
            Size = new System.Drawing.Size( 654, 390 );
            ListBox errors = new ListBox { Dock = DockStyle.Fill };
            errors.Items.AddRange( businessObj.EventStatuses.Select( e => (object)string.Format( "{0}: 0x{1:X8}", e.Name, e.Status ) ).ToArray() );
            Controls.Add( errors );
            Controls.Add( new Label { Dock = DockStyle.Top, Text = strings.rsUnkownError } );
        }
    }
}
