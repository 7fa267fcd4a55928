namespace Installer.UIL {
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Installer.BLL;
    using Installer.Resources;

    /// <summary>
    /// Lets the user choose the root folder the products are installed under.
    /// </summary>
    public class DestinationSelection : UserControl {
        private readonly TextBox txtDirectory = new TextBox { Dock = DockStyle.Top };
        private readonly Button btnBrowse = new Button { Dock = DockStyle.Top, Text = "..." };

        public DestinationSelection( Business businessObj, string directory ) {
            Size = new System.Drawing.Size( 654, 390 );
            Controls.Add( btnBrowse );
            Controls.Add( txtDirectory );
            Controls.Add( new Label { Dock = DockStyle.Top, Text = strings.rsDestinationSelectionHeader } );
            txtDirectory.Text = directory ?? "";
            btnBrowse.Click += delegate {
                using( FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = txtDirectory.Text } ) {
                    if( dialog.ShowDialog( this ) == DialogResult.OK )
                        txtDirectory.Text = dialog.SelectedPath;
                }
            };
        }

        /// <summary>The folder as entered.</summary>
        public string rootdirectory {
            get { return txtDirectory.Text; }
        }

        /// <summary>The folder with a closing backslash, as installer folder variables are written.</summary>
        public string Directory {
            get { return rootdirectory.EndsWith( "\\" ) ? rootdirectory : rootdirectory + "\\"; }
        }

        /// <summary>A full path (drive and root) with no character a path cannot hold.</summary>
        public bool HaveValidDestinationFolder {
            get {
                string path = rootdirectory.Trim();
                return path.Length > 2 && char.IsLetter( path[0] ) && path[1] == ':' && path[2] == '\\'
                    && path.IndexOfAny( Path.GetInvalidPathChars() ) < 0 && path.IndexOfAny( new[] { '*', '?', '"', '<', '>', '|' } ) < 0
                    && path.IndexOf( ':', 2 ) < 0;
            }
        }
    }
}
