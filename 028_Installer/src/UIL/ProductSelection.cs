/*
 * Grid page whose state can be set before the grid is filled. Selections and SelectedRow stash
 * values in pendingSelections and pendingRow, and AddPackages applies them when it builds the
 * rows. This lets a page be rebuilt with the user's earlier choices. DoSelection then writes each
 * row's check state back onto its Package.
 */
namespace Installer.UIL {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Installer.BLL;

    /// <summary>
    /// Lists the bundle's products with a check box each; the checked ones are installed (or, when
    /// removing, removed).
    /// </summary>
    public class ProductSelection : UserControl {
        private readonly Business businessObj;
        private readonly DataGridView grid = new DataGridView {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private Dictionary<string, bool> pendingSelections;
        private int pendingRow;

        public ProductSelection( Business BusinessObj, string directory ) {
            businessObj = BusinessObj;
            Size = new System.Drawing.Size( 654, 390 );
            grid.Columns.Add( new DataGridViewCheckBoxColumn { Name = "Selected", HeaderText = "", FillWeight = 10 } );
            grid.Columns.Add( new DataGridViewTextBoxColumn { Name = "Product", HeaderText = Installer.Resources.strings.rsProduct, ReadOnly = true } );
            Controls.Add( grid );
        }

        /// <summary>Fills the grid from the packages; a package marked to install starts checked.</summary>
        public void AddPackages() {
            grid.Rows.Clear();
            foreach( Package package in businessObj.Packages ) {
                // A stored choice for this package id wins. Otherwise the package starts checked
                // only when its Install is already InstallAction.Install.
                bool selected = pendingSelections != null && pendingSelections.ContainsKey( package.Id )
                    ? pendingSelections[package.Id] : package.Install == InstallAction.Install;
                int row = grid.Rows.Add( selected, package.DisplayNames.Count > 0 ? package.DisplayNames[0] : package.ProductName );
                // The Package is kept in the row's Tag, where Selections, DoSelection and the
                // ToDictionary key read it back.
                grid.Rows[row].Tag = package;
            }
            SelectedRow = pendingRow;
        }

        /// <summary>Package id to checked, for every product in the grid.</summary>
        public Dictionary<string, bool> Selections {
            get {
                // With no rows yet, the stashed value is returned, which is null if it was never
                // set.
                if( grid.Rows.Count == 0 )
                    return pendingSelections;
                // ToDictionary throws if two packages share an Id. Convert.ToBoolean turns a null
                // cell value into false.
                return grid.Rows.Cast<DataGridViewRow>().ToDictionary( r => ( (Package)r.Tag ).Id, r => Convert.ToBoolean( r.Cells[0].Value ) );
            }
            set { pendingSelections = value; }
        }

        public int SelectedRow {
            get { return grid.CurrentRow != null ? grid.CurrentRow.Index : pendingRow; }
            set {
                pendingRow = value;
                // An out-of-range index is still remembered for the next AddPackages, but it moves
                // nothing now.
                if( value >= 0 && value < grid.Rows.Count )
                    grid.CurrentCell = grid.Rows[value].Cells[1];
            }
        }

        public int SelectedCount {
            get { return grid.Rows.Cast<DataGridViewRow>().Count( r => Convert.ToBoolean( r.Cells[0].Value ) ); }
        }

        public bool AllProductsSelected {
            // False on an empty grid. With 3 rows of which 3 are checked it is true, and with 2
            // checked it is false.
            get { return GridHasProducts && SelectedCount == grid.Rows.Count; }
        }

        public bool GridHasProducts {
            get { return grid.Rows.Count > 0; }
        }

        /// <summary>Marks each listed package to install when checked and not to otherwise.</summary>
        public void DoSelection() {
            foreach( DataGridViewRow row in grid.Rows )
                ( (Package)row.Tag ).Install = Convert.ToBoolean( row.Cells[0].Value ) ? InstallAction.Install : 0;
        }
    }
}
