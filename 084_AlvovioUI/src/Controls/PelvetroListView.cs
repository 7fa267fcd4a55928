using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Alvovio.UI.Properties;
using System.Collections;
using System.Security.Permissions;
using System.Net;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Alvovio.UI.Controls
{
    /// <summary>
    /// Enhanced ListView
    /// </summary>
    public class PelvetroListView : ListView
    {
        private const int WM_PAINT = 0x000F; // the paint message
        private const int LVM_FIRST = 0x1000; //fist message for all listview messages
        private const int LVM_GETCOUNTPERPAGE = LVM_FIRST + 40;
        private const int DATE = 1;
        private System.ComponentModel.IContainer components = null;

        private Image ascendingImage;
        private Image descendingImage;
        private Hashtable embeddedControls = new Hashtable();
        private Hashtable columnTypesTable = new Hashtable();
        private PelvetroListViewColumnSorter lvColumnSorter = new PelvetroListViewColumnSorter();
        private SortOrder columnSortOrder; //last ColumnClick event sort data
        private int itemsPerPage;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            //  events
            // 
            this.SizeChanged += new System.EventHandler(PelvetroListView_SizeChanged);

            this.ResumeLayout(false);

        }

        public PelvetroListView()
        {
            InitializeComponent();
            this.OwnerDraw = true;
            ascendingImage = Properties.Resources.uptwistarrows16;
            descendingImage = Properties.Resources.downtwistarrows16;
            Sorting = SortOrder.Ascending;
            DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(OnDrawItem);
            DrawSubItem += new DrawListViewSubItemEventHandler(OnDrawSubItem);
            DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(OnDrawColumnHeader);
            this.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(OnColumnClick);
        }

        /// <summary>
        /// an established control within a SubItem
        /// </summary>
        /// <remarks>embedded controls are used to increase functionality within a listview cell/subitem</remarks>
        internal class EmbeddedControl
        {
            public Control Control;
            public DockStyle Dock;
            public ListViewItem Item;
            public ListViewItem.ListViewSubItem SubItem;
            public bool IsProgressBar;
        }

        /// <summary>
        /// Class used to implement item sorting.        
        /// </summary>
        internal class PelvetroListViewColumnSorter : IComparer
        {
            /// <summary>
            /// Column that is currently being sorted
            /// </summary>
            private int sortColumn;

            /// <summary>
            /// the type of the data being sorted in a column
            /// </summary>
            private Type sortType;

            /// <summary>
            /// the order to sort the data in a column
            /// </summary>
            private SortOrder sortOrder;

            /// <summary>
            /// helper object for comparing values
            /// </summary>
            private CaseInsensitiveComparer ObjectCompare;

            /// <summary>
            /// compare method to us as determined by sort column type
            /// </summary>
            private Comparison<string> comparer;

            /// <summary>
            /// default constructor for the column sorter, allows strings and string comparison
            /// expecting this to get overwritten by SetColumnSortType()
            /// </summary>
            public PelvetroListViewColumnSorter()
            {
                // Initialize the column to '0'
                sortColumn = 0;

                // Initialize the sort order to 'ascending'
                sortOrder = System.Windows.Forms.SortOrder.Ascending;

                // Initialize the Sort Type
                ColumnType = typeof(string);

                //intialize the comparer
                ObjectCompare = new NumberCaseInsensitiveComparer();
            }

            /// <summary>
            /// pass in the two items to compare based on the derived sort type        
            /// </summary>
            /// <param name="x">a ListViewItem</param>
            /// <param name="y">another ListViewItem</param>
            /// <returns>IComparer Interface</returns>
            public int Compare(object x, object y)
            {
                // Sorting is driven by ListView.Sort, which hands in ListViewItem instances. Any
                // other type throws InvalidCastException here.
                ListViewItem itemX = (ListViewItem)x;
                ListViewItem itemY = (ListViewItem)y;

                // Progress bar columns sort on the embedded ProgressBar.Value rather than the
                // subitem text. The comparer set for this type is NumberComparer, so the values
                // compare numerically.
                if (ColumnType == typeof(System.Windows.Forms.ProgressBar))
                {
                    // The embedded control lookup lives on the owning list, so the item must
                    // belong to a PelvetroListView when it is compared.
                    PelvetroListView parent = (PelvetroListView)itemX.ListView;
                    // A row with fewer subitems than the sort column has no progress bar there.
                    ProgressBar pX = itemX.SubItems.Count > sortColumn ? (ProgressBar)parent.GetEmbeddedControl(itemX.SubItems[sortColumn]) : null;
                    ProgressBar pY = itemY.SubItems.Count > sortColumn ? (ProgressBar)parent.GetEmbeddedControl(itemY.SubItems[sortColumn]) : null;
                    if (pX != null && pY != null)
                    {
                        string innerX = pX.Value.ToString();
                        string innerY = pY.Value.ToString();
                        // Multiplying by -1 flips the comparer result for descending order. An
                        // equal result (0) stays 0 in both directions.
                        return (sortOrder == SortOrder.Descending ? -1 : 1) * comparer(innerX, innerY);
                    }
                    // If either row has no embedded progress bar, the pair is reported equal.
                    // Those rows keep no defined position relative to rows that do have one.
                    return 0;
                }
                else if (ColumnType == typeof(System.Windows.Forms.LinkLabel))
                {
                    // The subitem index is bounds-checked before looking up the embedded LinkLabel
                    // and again for the plain-text fallback below.
                    PelvetroListView parent = (PelvetroListView)itemX.ListView;
                    LinkLabel pX = itemX.SubItems.Count > sortColumn ? (LinkLabel)parent.GetEmbeddedControl(itemX.SubItems[sortColumn]) : null;
                    LinkLabel pY = itemY.SubItems.Count > sortColumn ? (LinkLabel)parent.GetEmbeddedControl(itemY.SubItems[sortColumn]) : null;
                    string innerX = string.Empty;
                    string innerY = string.Empty;
                    // Cells without an embedded LinkLabel fall back to the subitem text, so linked
                    // and plain cells sort together in one sequence.
                    if (pX != null)
                        innerX = pX.Text;
                    else
                        innerX = itemX.SubItems.Count > sortColumn && itemX.SubItems[sortColumn] != null ? itemX.SubItems[sortColumn].Text : "";
                    if (pY != null)
                        innerY = pY.Text;
                    else
                        innerY = itemY.SubItems.Count > sortColumn && itemY.SubItems[sortColumn] != null ? itemY.SubItems[sortColumn].Text : "";
                    return (sortOrder == SortOrder.Descending ? -1 : 1) * comparer(innerX, innerY);
                }
                else if (ColumnType == typeof(List<>))
                {
                    // For this column type the sort key comes from the item's Tag, which must be a
                    // List<object> with at least two entries. Element 1 holds the value compared,
                    // and other Tag types throw InvalidCastException.
                    List<object> tagX = null;
                    List<object> tagY = null;
                    // If either item has no Tag, the pair is reported equal.
                    if (itemX.Tag != null && itemY.Tag != null)
                    {
                        tagX = (List<object>)itemX.Tag;
                        tagY = (List<object>)itemY.Tag;
                        // The subitem check only decides whether the key is used or replaced by an
                        // empty string. The key itself is tagX[1], whatever the sort column is.
                        string innerX = itemX.SubItems.Count > sortColumn && itemX.SubItems[sortColumn] != null ? tagX[1].ToString() : "";
                        string innerY = itemY.SubItems.Count > sortColumn && itemY.SubItems[sortColumn] != null ? tagY[1].ToString() : "";
                        return (sortOrder == SortOrder.Descending ? -1 : 1) * comparer(innerX, innerY);
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    // A missing subitem compares as an empty string, so rows that are short of
                    // columns still sort and do not throw.
                    string innerX = itemX.SubItems.Count > sortColumn && itemX.SubItems[sortColumn] != null ? itemX.SubItems[sortColumn].Text : "";
                    string innerY = itemY.SubItems.Count > sortColumn && itemY.SubItems[sortColumn] != null ? itemY.SubItems[sortColumn].Text : "";
                    return (sortOrder == SortOrder.Descending ? -1 : 1) * comparer(innerX, innerY);
                }

            }

            /// <summary>
            /// column used to sort
            /// </summary>
            public int SortColumn
            {
                get { return sortColumn; }
                set { sortColumn = value; }
            }

            /// <summary>
            /// Sort order when data is sorted in a column
            /// </summary>
            public SortOrder Order
            {
                get { return sortOrder; }
                set { sortOrder = value; }
            }

            /// <summary>
            /// type of data being sorted in a column
            /// </summary>
            public Type ColumnType
            {
                get { return sortType; }
                set
                {
                    // Comparers receive cell text, so each type only selects how that text is
                    // parsed. The bool type goes to NumberComparer, which cannot parse "True" or
                    // "False", so such text ends up compared as plain strings.
                    if (value == typeof(int) ||
                        value == typeof(short) ||
                        value == typeof(byte) ||
                        value == typeof(double) ||
                        value == typeof(bool))
                    {
                        comparer = new Comparison<string>(NumberComparer);
                    }
                    else if (value == typeof(DateTime))
                    {
                        comparer = new Comparison<string>(DateTimeComparer);
                    }
                    else if (value == typeof(IPAddress))
                    {
                        // Text that does not match the dotted-quad pattern makes the IPv4
                        // comparer return 0. PhysicalAddress text is compared as a string.
                        comparer = new Comparison<string>(IPAddressComparer);
                    }
                    else if (value == typeof(ProgressBar))
                    {
                        comparer = new Comparison<string>(NumberComparer);
                    }
                    else if (value == typeof(List<>))
                    {
                        // The open generic List<> marks Tag-based columns. Their Tag value is
                        // compared as a date, with a plain string comparison as the fallback.
                        comparer = new Comparison<string>(DateTimeComparer);
                    }
                    else
                    {
                        // Any type not listed, including string, uses ordinal-culture string
                        // comparison through CompareTo.
                        comparer = new Comparison<string>(StringComparer);
                    }
                    // The comparer is chosen before sortType is stored, so ColumnType and comparer
                    // always change together.
                    sortType = value;
                }
            }

            /// <summary>
            /// Return result of comparing strings x and y
            /// </summary>
            public static int StringComparer(string x, string y)
            {
                // String.CompareTo is culture-sensitive. A null x throws NullReferenceException.
                return x.CompareTo(y);
            }

            public static int NumberComparer(string x, string y)
            {
                double tX, tY;
                try
                {
                    // Parsing uses the current culture, so "1,5" reads differently by locale. When
                    // either value fails to parse, both are compared as text, so "abc" against
                    // "10" uses string order.
                    tX = double.Parse(x);
                    tY = double.Parse(y);
                    return tX.CompareTo(tY);
                }
                catch
                {
                    return StringComparer(x, y);
                }
            }

            public static int DateTimeComparer(string x, string y)
            {
                DateTime tX, tY;
                try
                {
                    // If either value is not a parseable date, the fallback is string order. Mixed
                    // columns are therefore not strictly ordered by date.
                    tX = DateTime.Parse(x);
                    tY = DateTime.Parse(y);
                    return DateTime.Compare(tX, tY);
                }
                catch
                {
                    return StringComparer(x, y);
                }
            }

            public static int IPAddressComparer(string x, string y)
            {
                string pattern = @"\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b";
                Regex r = new Regex(pattern);
                // Only text containing an IPv4 dotted quad is compared numerically. If either side
                // fails the pattern, the pair counts as equal, which leaves those rows unordered.
                if (r.Match(x).Success && r.Match(y).Success)
                {
                    IPAddress tX, tY;
                    try
                    {
                        tX = IPAddress.Parse(x);
                        tY = IPAddress.Parse(y);
                    }
                    catch
                    {
                        // Text that matches the pattern but still fails IPAddress.Parse, such as
                        // when extra characters surround it, falls back to string order.
                        return StringComparer(x, y);
                    }
                    byte[] bX = tX.GetAddressBytes();
                    byte[] bY = tY.GetAddressBytes();
                    long tXl = ((long)bX[0] * (long)Math.Pow(256, 3)) + ((long)bX[1] * (long)Math.Pow(256, 2)) + ((long)bX[2] * 256) + (long)bX[3];
                    long tYl = ((long)bY[0] * (long)Math.Pow(256, 3)) + ((long)bY[1] * (long)Math.Pow(256, 2)) + ((long)bY[2] * 256) + (long)bY[3];
                    // This result ignores the sortOrder field, because it is a static method. The
                    // caller applies the descending sign.
                    if (tXl < tYl)
                    {
                        return -1;
                    }
                    else if (tXl > tYl)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                return 0;

            }
        }

        /// <summary>
        /// compares ListViewItems by their ImageIndex first, then by their text
        /// </summary>
        public class ImageTextComparer : IComparer
        {
            /// <summary>
            /// helper object for comparing values
            /// </summary>
            private NumberCaseInsensitiveComparer ObjectCompare;

            public ImageTextComparer()
            {
                ObjectCompare = new NumberCaseInsensitiveComparer();
            }

            public int Compare(object x, object y)
            {
                int xIconIndex, yIconIndex;

                // Cast the objects into a ListViewItem
                ListViewItem lviX = (ListViewItem)x;
                xIconIndex = lviX.ImageIndex;

                ListViewItem lviY = (ListViewItem)y;
                yIconIndex = lviY.ImageIndex;

                if (xIconIndex < yIconIndex)
                {
                    return -1;
                }
                else if (xIconIndex == yIconIndex)
                {
                    return ObjectCompare.Compare(lviX.Text, lviY.Text);
                }
                else
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// lets the items draw themselves by default when the listview is not
        /// in the Details view state.
        /// </summary>
        /// <param name="sender">the object which sent the event</param>
        /// <param name="e">the event data</param>
        private void OnDrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // With OwnerDraw on, nothing is painted in the other views unless default drawing is
            // requested. In Details view the rows are drawn per subitem in OnDrawSubItem.
            if (this.View != View.Details)
            {
                e.DrawDefault = true;
            }
        }

        private void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Only the exact PelvetroListView type handles clicks. A subclass raising this event is
            // ignored.
            if (sender.GetType() != typeof(PelvetroListView))
            {
                return;
            }
            int tempSortColumn = lvColumnSorter.SortColumn;
            // Determine if the clicked column is already the column that is being sorted.
            if (e.Column == tempSortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvColumnSorter.Order == SortOrder.Ascending)
                {
                    lvColumnSorter.Order = SortOrder.Descending;
                    // columnSortOrder mirrors the sorter's order so the header arrow matches the
                    // last click.
                    this.columnSortOrder = SortOrder.Descending;
                }
                else
                {
                    lvColumnSorter.Order = SortOrder.Ascending;
                    this.columnSortOrder = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvColumnSorter.SortColumn = e.Column;
                lvColumnSorter.Order = SortOrder.Ascending;
                this.columnSortOrder = SortOrder.Ascending;
            }
            // The type registered for the clicked column replaces whatever SetColumnSortType last
            // put on the sorter. Columns that were never registered sort as strings.
            ColumnHeader col = Columns[e.Column];
            if (this.columnTypesTable.Contains(col))
            {
                lvColumnSorter.ColumnType = (Type)this.columnTypesTable[col];
            }
            else
            {
                lvColumnSorter.ColumnType = typeof(string);
            }
            this.SuspendLayout();
            // Sort only reorders when ListViewItemSorter is set. After SuspendSorting this call
            // uses the default ordering, or does nothing.
            this.Sort();
            this.Refresh();
            this.ResumeLayout();
        }

        private void OnDrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Only the sorted column's header in Details view is custom-painted, and only when it
            // is neither pressed nor hovered. Every other case uses the system header look.
            if (View != View.Details ||
                Sorting == SortOrder.None ||
                ((e.State & ListViewItemStates.Selected) != 0) ||
                ((e.State & ListViewItemStates.Hot) != 0) ||
                e.ColumnIndex != lvColumnSorter.SortColumn)
            {
                e.DrawDefault = true;
                return;
            }

            //custom paint the background of the header
            e.DrawBackground();

            //get the text bounds and format it for trimming
            Rectangle _rect = e.Bounds;
            // The text starts 7 pixels in and leaves 26 pixels on the right for the 16-pixel arrow
            // and its padding. An 80-pixel header gives 54 pixels of text.
            Rectangle rectText = new Rectangle(_rect.X + 7, e.Bounds.Y,
                e.Bounds.Width - 26, e.Bounds.Height);
            if (rectText.Width > 0)
            {
                StringFormat sf = new StringFormat();
                sf.FormatFlags = StringFormatFlags.NoWrap;
                sf.Trimming = StringTrimming.EllipsisCharacter;
                sf.LineAlignment = StringAlignment.Center;
                using (SolidBrush ForeColorBrush = new SolidBrush(SystemColors.ControlText))
                {
                    e.Graphics.DrawString(e.Header.Text, Font, ForeColorBrush, rectText, sf);
                }
            }

            //draw the sort image
            Rectangle r = e.Bounds;
            // Below 26 pixels wide, the arrow is skipped so it does not overlap the header's left
            // edge.
            if (r.Width >= 26)
            {
                r = e.Bounds;
                // The arrow sits 5 pixels from the right edge and is centred vertically. In a
                // 24-pixel-high header its top is (24-16)/2 = 4.
                r = new Rectangle(r.Right - 21, (e.Bounds.Height - 16) / 2, 16, 16);
                // Any order other than Ascending, including None, draws the descending image.
                if (columnSortOrder == SortOrder.Ascending)
                {
                    e.Graphics.DrawImage(ascendingImage, r);
                }
                else
                {
                    e.Graphics.DrawImage(descendingImage, r);
                }
            }
        }

        /// <summary>
        /// this is the code for drawing subitems.  For any subitem 
        /// to be true, the listview must actually be in the Details
        /// view state, just as in the Windows Form.
        /// </summary>
        /// <param name="sender">the object which send the event</param>
        /// <param name="e">the event data</param>
        private void OnDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Default drawing is kept unless an embedded control takes over the cell.
            e.DrawDefault = true;
            if (embeddedControls[e.SubItem] == null)
            {
                return;
            }
            EmbeddedControl embeddedControl = (EmbeddedControl)embeddedControls[e.SubItem];

            if (embeddedControl != null && embeddedControl.Control != null)
            {
                // A zero-width column hides its controls. Otherwise they would stay positioned
                // over the neighbouring column.
                if (Columns[e.ColumnIndex].Width == 0)
                {
                    embeddedControl.Control.Visible = false;
                    return;
                }
                else
                {
                    embeddedControl.Control.Visible = true;
                    // The control covers the cell, so default text drawing is turned off. Only the
                    // selection background is filled beneath it.
                    e.DrawDefault = false;
                    Rectangle bounds = e.Bounds;
                    if (this.FullRowSelect &&
                        e.Item.Selected)
                    {
                        using (Brush backgroundBrush = new SolidBrush(SystemColors.Highlight))
                        {
                            e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
                        }
                    }

                    //different calculations for progress bars vs. other controls
                    if (embeddedControl.IsProgressBar)
                    {
                        if (this.GridLines)
                        {
                            //template with grid lines: if they aren't drawn it shows the lines
                            bounds.Width = bounds.Width - 3;
                            bounds.Height = bounds.Height - 3;
                            bounds.Offset(2, 1);
                        }
                        else
                        {
                            //without gridlines:  progress bar is on the edge of the subitem
                            //unless the gridlines offset it
                            bounds.Width = bounds.Width - 2;
                            bounds.Height = bounds.Height - 2;
                            bounds.Offset(1, 1);
                        }
                    }
                    else
                    {
                        //template for other controls
                        bounds.Width = bounds.Width - 2;
                        bounds.Height = bounds.Height - 1;
                        bounds.Offset(1, 0);
                    }

                    // Dock limits the bounds to the control's own size on the docked side. Fill
                    // keeps the whole inset cell.
                    switch (embeddedControl.Dock)
                    {
                        case DockStyle.Top:
                            if (bounds.Height > embeddedControl.Control.Height)
                            {
                                bounds.Height = embeddedControl.Control.Height;
                            }
                            break;

                        case DockStyle.Left:
                            if (bounds.Width > embeddedControl.Control.Width)
                            {
                                bounds.Width = embeddedControl.Control.Width;
                            }
                            break;

                        case DockStyle.Bottom:
                            if (bounds.Height > embeddedControl.Control.Height)
                            {
                                // This offset must come before shrinking the height, so the
                                // control is pushed down to the cell's bottom edge.
                                bounds.Offset(0, bounds.Height - embeddedControl.Control.Height);
                                bounds.Height = embeddedControl.Control.Height;
                            }
                            break;

                        case DockStyle.Right:
                            if (bounds.Width > embeddedControl.Control.Width)
                            {
                                bounds.Offset(bounds.Width - embeddedControl.Control.Width, 0);
                                bounds.Width = embeddedControl.Control.Width;
                            }
                            break;

                        case DockStyle.None:
                            if (bounds.Width > embeddedControl.Control.Width)
                            {
                                bounds.Width = embeddedControl.Control.Width;
                            }
                            if (bounds.Height > embeddedControl.Control.Height)
                            {
                                bounds.Height = embeddedControl.Control.Height;
                            }
                            break;

                        case DockStyle.Fill:
                            break;

                        default:
                            break;
                    }
                    // Controls are repositioned on every subitem paint, which keeps them lined up
                    // after scrolling and column resizing.
                    embeddedControl.Control.Bounds = bounds;
                }
            }
        }

        /// <summary>
        /// This event will fire each time the list view is resized.  Currently the only use for
        /// this event is to determine the number of items displayed per page, which is used to hide
        /// the embedded controls that are outside the visible area of the list view.
        /// </summary>
        /// <param name="sender">the object which send the event</param>
        /// <param name="e">the event data</param>
        private void PelvetroListView_SizeChanged(object sender, EventArgs e)
        {
            // itemsPerPage stays 0 until the first resize. Until then only the top item counts as
            // visible.
            itemsPerPage = this.GetItemsPerPage();
        }

        /// <summary>
        /// the overridden window procedures for intercepting the WM_PAINT message from
        /// the operating system.  When this message is found, it calls the function to 
        /// hide out of range embedded controls so they don't show in the white area
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand)]
        protected override void WndProc(ref Message m)
        {
            int msg = m.Msg;
            switch (msg)
            {
                case WM_PAINT:
                    // Controls for rows scrolled out of view are hidden before the list paints.
                    // They are shown again only when their cell is drawn.
                    HideOutOfRangeEmbeddedControls();
                    break;
            }
            // The base must still process WM_PAINT, or the control never validates and paints.
            base.WndProc(ref m);
        }

        /// <summary>
        /// checks if an item is currently visible on the viewing area of the listview
        /// </summary>
        /// <param name="item">the ListViewItem to check if its visible or not</param>
        private bool IsItemVisible(ListViewItem item)
        {
            // The upper bound is inclusive, so one partly visible row below the page counts as
            // visible. TopItem is null in an empty list, which would throw here. It is only
            // reached while controls exist, though, and those need items.
            if (View != View.Details && View != View.List)
            {
                return false;
            }
            return item.Index >= TopItem.Index && item.Index <= TopItem.Index + itemsPerPage;
        }

        /// <summary>
        /// hides the embedded controls that won't be visible due to scrolling
        /// </summary>
        private void HideOutOfRangeEmbeddedControls()
        {
            if (embeddedControls.Count > 0)
            {
                foreach (DictionaryEntry entry in embeddedControls)
                {
                    EmbeddedControl embeddedControl = (EmbeddedControl)entry.Value;
                    if (!IsItemVisible(embeddedControl.Item))
                    {
                        embeddedControl.Control.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Suspends sorting when clicking on a column header
        /// </summary>
        public void SuspendSorting()
        {
            // With no sorter, header clicks still flip the arrow, but Sort no longer uses the
            // column comparers.
            this.ListViewItemSorter = null;
        }

        /// <summary>
        /// Resumes sorting when clicking on a column header
        /// </summary>
        public void ResumeSorting()
        {
            this.ListViewItemSorter = lvColumnSorter;
        }

        /// <summary>
        /// adds a control to a listview subitem when in the Details View state.
        /// </summary>
        /// <param name="control">A Windows Control such as a Progress Bar or Button to add
        /// to a listview subitem</param>
        /// <param name="item">the listview item containing the subitem where the
        /// control is to be added</param>
        /// <param name="subItem">the subitem that will hold the control</param>
        public void AddControlToSubItem(Control control, ListViewItem item, ListViewItem.ListViewSubItem subItem, DockStyle dockStyle)
        {
            // Null arguments are ignored silently, and nothing is added.
            if (control == null || subItem == null || item == null)
            {
                return;
            }
            EmbeddedControl embeddedControl = new EmbeddedControl();
            embeddedControl.Control = control;
            embeddedControl.Dock = dockStyle;
            embeddedControl.Item = item;
            embeddedControl.SubItem = subItem;
            if (control is ProgressBar)
            {
                embeddedControl.IsProgressBar = true;
            }
            else
            {
                embeddedControl.IsProgressBar = false;
            }
            // Each subitem holds at most one control. Adding a second control to the same subitem
            // throws ArgumentException from the Hashtable.
            embeddedControls.Add(subItem, embeddedControl);

            // The control is also stored in the subitem Tag. This replaces any value the caller
            // kept there.
            subItem.Tag = embeddedControl.Control;
            // The control starts hidden and first appears when its cell is painted in Details
            // view.
            control.Visible = false;
            this.Controls.Add(control);
        }

        /// <summary>
        /// removes an embedded control from its parent subitem and controls
        /// </summary>
        /// <param name="subItem">the subitem that contains the embedded control</param>
        public void RemoveControlFromSubItem(ListViewItem.ListViewSubItem subItem)
        {
            if (subItem == null)
            {
                return;
            }
            EmbeddedControl embeddedControl = (EmbeddedControl)embeddedControls[subItem];
            if (embeddedControl == null)
            {
                return;
            }
            // Removing the control from Controls does not dispose it, and the subitem Tag still
            // refers to it.
            this.Controls.Remove(embeddedControl.Control);
            this.embeddedControls.Remove(subItem);
        }

        /// <summary>
        /// returns a reference to the embedded control
        /// </summary>
        /// <param name="subItem">the column within the row that contains the control</param>
        /// <returns>a reference to the embedded control</returns>
        public Control GetEmbeddedControl(ListViewItem.ListViewSubItem subItem)
        {
            if (subItem == null)
            {
                return null;
            }
            EmbeddedControl embeddedControl = (EmbeddedControl)embeddedControls[subItem];
            if (embeddedControl != null)
            {
                return embeddedControl.Control;
            }
            return null;
        }

        /// <summary>
        /// removes the hash table of embedded controls.
        /// </summary>
        /// <remarks>should be called before removing items from the ListView</remarks>
        public void ClearEmbeddedControls()
        {
            // Controls are removed but not disposed. This runs before removing items, so no
            // entries point at rows that are gone.
            foreach (DictionaryEntry entry in embeddedControls)
            {
                EmbeddedControl embeddedControl = (EmbeddedControl)entry.Value;
                this.Controls.Remove(embeddedControl.Control);
            }
            embeddedControls.Clear();
        }

        /// <summary>
        /// hides all embedded controls for the listview in place
        /// </summary>
        public void HideEmbeddedControls()
        {
            foreach (DictionaryEntry entry in embeddedControls)
            {
                EmbeddedControl embeddedControl = (EmbeddedControl)entry.Value;
                embeddedControl.Control.Visible = false;
            }
        }

        /// <summary>
        /// returns the embedded controls to their proper place in the
        /// cell contained within the subitem
        /// </summary>
        public void ShowEmbeddedControls()
        {
            foreach (DictionaryEntry entry in embeddedControls)
            {
                EmbeddedControl embeddedControl = (EmbeddedControl)entry.Value;
                embeddedControl.Control.Visible = true;
            }
        }

        /// <summary>
        /// sets the data type for a colum which allows the header to be sorted based on the
        /// type.  Also, this will allow for datatypes such as IP addresses to be sorted
        /// properly since the comparisons of columns is based off the type of data entered.
        /// </summary>
        /// <param name="columnIndex">the index of the column</param>
        /// <param name="sortType">the type of data in the column</param>
        public void SetColumnSortType(int columnIndex, Type sortType)
        {
            // Valid indexes run from 0 to Columns.Count - 1. An empty column set always throws.
            if (columnIndex < 0 || columnIndex > Columns.Count - 1)
            {
                throw new ArgumentOutOfRangeException("columnIndex", "columnIndex value out of range");
            }
            ColumnHeader column = this.Columns[columnIndex];
            if (columnTypesTable.Contains(column))
            {
                // Types are keyed by the ColumnHeader object and not its index, so they follow a
                // column through reordering. A removed and re-added header loses its type.
                columnTypesTable[column] = sortType;
            }
            else
            {
                columnTypesTable.Add(column, sortType);
            }
            // This also switches the live sorter when columnIndex is the current sort column.
            if (columnIndex == lvColumnSorter.SortColumn)
            {
                lvColumnSorter.ColumnType = sortType;
            }
        }

        /// <summary>
        /// returns the number of items per full listview page
        /// </summary>
        /// <returns>the number of items per page</returns>
        public int GetItemsPerPage()
        {
            // Reading Handle creates the window if it does not exist yet.
            return UnManagedMethods.SendMessage(this.Handle, LVM_GETCOUNTPERPAGE, 0, 0);
        }

        /// <summary>
        /// Specifies how items are displayed in the control.
        /// </summary>
        [DefaultValue(View.LargeIcon)]
        public new View View
        {
            get
            {
                return base.View;
            }
            set
            {
                foreach (DictionaryEntry entry in embeddedControls)
                {
                    EmbeddedControl embeddedControl = (EmbeddedControl)entry.Value;
                    // Controls still at x or y 0 have never been placed by a subitem paint. They
                    // are left hidden rather than shown at the corner.
                    if (embeddedControl.Control.Bounds.X != 0 && embeddedControl.Control.Bounds.Y != 0)
                    {
                        // Embedded controls are only shown in Details view, because other views
                        // have no subitem cells.
                        embeddedControl.Control.Visible = value == View.Details;
                    }
                }
                base.View = value;
            }
        }

        /// <summary>
        /// enables/disables sorts.         
        /// </summary>
        [DefaultValue(SortOrder.None)]
        public new SortOrder Sorting
        {
            get
            {
                return base.Sorting;
            }
            set
            {
                // Enabling sorting resets the sort to column 0 and attaches the column sorter.
                // Setting None leaves the sorter attached.
                if (value != SortOrder.None)
                {
                    lvColumnSorter.SortColumn = 0;
                    this.ListViewItemSorter = lvColumnSorter;
                    lvColumnSorter.Order = value;
                    this.columnSortOrder = value;
                }
                base.Sorting = value;
            }
        }

        /// <summary>
        /// The column that will be/is sorted
        /// </summary>
        public int SortColumn
        {
            get
            {
                return lvColumnSorter.SortColumn;
            }
            set
            {
                //check for case when Columns is null (e.g. custom usercontrol wrapping)
                if (value < 0 || (this.Columns.Count > 0 && value > Columns.Count - 1))
                {
                    throw new ArgumentOutOfRangeException("SortColumn", "SortColumn value out of range");
                }
                lvColumnSorter.SortColumn = value;
            }
        }

        /// <summary>
        /// The order that will/has been sorted i.e. ascending, descending
        /// or not sorted.
        /// </summary>
        public SortOrder ColumnSortOrder
        {
            get
            {
                return lvColumnSorter.Order;
            }
            set
            {
                // The header arrow follows columnSortOrder and not this property. Setting it does
                // not change the arrow until the next Sorting change.
                lvColumnSorter.Order = value;
            }
        }

        /// <summary>
        /// Image that is displayed on the header when sorted ascending.  if null
        /// will default to uptwistarrow16 symbol
        /// </summary>
        public Image AscendingSortImage
        {
            get
            {
                return ascendingImage;
            }
            set
            {
                // A null image is stored as given. The header drawing then passes null to
                // DrawImage.
                ascendingImage = value;
            }
        }

        /// <summary>
        /// Image that is displayed on the header when sorted descending.  if null
        /// will default to downwistarrow16 symbol
        /// </summary>
        public Image DescendingSortImage
        {
            get
            {
                return descendingImage;
            }
            set
            {
                descendingImage = value;
            }
        }

    }
}
