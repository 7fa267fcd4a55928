/*
 * Runs a scrollable day-by-day timeline panel built from four child parts: a top-left description
 * header, a date header, a left row header and a scrolling grid. The panel owns the state those
 * parts draw from. Categories live in a name-keyed hashtable plus an ordered list and a
 * visible-only list. Each visible category becomes one grid row, and its items, kept sorted by
 * start time, become cell-sized elements placed by their day offset from StartDate. Appearance
 * setters store a colour or font, then ask the affected child to rebuild its cached brush, pen or
 * font and repaint. Callers add categories and items, or change visibility or dates, and then call
 * RefreshDisplayedItems (or OnDatesDisplayedChanged) to rebuild the grid elements and row header
 * size.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using Alvovio.UI.Controls;
using Alvovio.UI.Themes;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// TimeLine
    /// </summary>
    public class TimeLine : Panel
    {
        /// <summary>
        /// Caps the grid's scrollable width in AutoScrollMinWidth; OnPaint also uses it as the end
        /// y of the divider line.
        /// </summary>
        public const int TIME_LINE_GRID_WIDTH = 6000;
        /// <summary>
        /// Children under the headers sit at y = 56, which is the 1-pixel border plus this 55-pixel
        /// header height; the grid height of Height - 57 adds one more pixel for the bottom border.
        /// </summary>
        public const int TIME_LINE_HEADER_HEIGHT = 55;
        public const int TIME_LINE_NUM_WEEKS_TO_DISPLAY = 6;
        private IContainer components = null;
        private DateTime startDate;
        private DateTime displayDate;
        private DateTime endDate;

        /// <summary>
        /// Public pixel positions that start at -1; OnDatesDisplayedChanged puts all three back to
        /// -1 before rebuilding, and nothing in this class assigns any other value.
        /// </summary>
        public int curDateXPosition = -1;
        public int displayDateXPosition = -1;
        public int firstSaturdayPosition = -1;

        #region Member Variables

        /// <summary>
        /// The grid, date header, description header and row header are created once in the
        /// constructor and never replaced, so the null checks in the setters only matter during
        /// construction.
        /// </summary>
        public TimeLineGrid grid;
        public TimeLineHeader header;
        private TimeLineRowHeader rowHeader;
        private TimeLineDescHeader descHeader;
        /// <summary>
        /// Every category in insertion order, including hidden ones; UpdateVisibleCategories
        /// filters this list into alOrderedVisibleCategories.
        /// </summary>
        public Alvovio.UI.Controls.ArrangedItemsCollection<TimeLineCategory> alOrderedCategories;
        /// <summary>
        /// Visible categories in display order; a category's index here is its grid row and its
        /// SelectedIndex value.
        /// </summary>
        public Alvovio.UI.Controls.ArrangedItemsCollection<TimeLineCategory> alOrderedVisibleCategories;
        /// <summary>
        /// Maps CategoryName to its TimeLineCategory; the lists hold the same objects, and lookups
        /// by name always go through this table.
        /// </summary>
        public Hashtable htCategories;
        /// <summary>
        /// Brush cache keyed by the colour's ARGB integer, filled by GetSolidBrush; the brushes
        /// belong to this control and are disposed in Dispose.
        /// </summary>
        public Hashtable htSolidBrushes;
        private System.Drawing.Font font;
        /// <summary>
        /// Draws the vertical line between the row header and the grid in OnPaint;
        /// TicksDividerColor replaces it.
        /// </summary>
        private Pen dividerPen = new Pen(Color.FromArgb(106, 140, 203), 1);
        /// <summary>
        /// Fills the left strip in OnPaintBackground, which shows below the row header when the
        /// rows do not fill the height.
        /// </summary>
        private SolidBrush catExtraBrush;
        private string m_HeaderText;
        private string m_HeaderSubText; 
        private int m_HeaderLeftMargin = 15;
        private Font m_HeaderFont = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_HEADER, FontStyle.Bold);
        private Color m_HeaderGradientStart = Color.FromArgb(90, 134, 214);
        private Color m_HeaderGradientEnd = Color.FromArgb(8, 56, 148);
        private Color m_HeaderTextColor = Color.White;
        private Font m_HeaderSubFont = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_HEADER, FontStyle.Bold);
        private Color m_HeaderSubGradientStart = Color.FromArgb(172,199,247);
        private Color m_HeaderSubGradientEnd = Color.FromArgb(172, 199, 247);
        private Color m_HeaderSubTextColor = Color.White;
        private Font m_MonthHeaderFont = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_HEADER, FontStyle.Bold);
        private Color m_MonthHeaderGradientStart = Color.FromArgb(231, 240, 253);
        private Color m_MonthHeaderGradientEnd = Color.FromArgb(163, 193, 246);
        private Color m_MonthHeaderTextColor = Color.Black;
        private Color m_DayHeaderTextColor = Color.Black;
        private Color m_DayBackColor = Color.White;
        private Color m_GridBackColor = Color.White;
        private Color m_GridLineColor = Color.FromArgb(106, 140, 203);
        private Color m_GridSelRowColor = Color.FromArgb(236, 242, 253);
        private Color m_GridHiliteWeekendColor = Color.FromArgb(236, 242, 253);
        private bool m_GridHiliteWeekends = true;
        private bool m_RowHeaderVisible = true;
        private int m_RowHeaderMinWidth = 100;
        private int m_RowHeaderWidth = 100;
        private Font m_RowHeaderFont = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_ROWHEADER, FontStyle.Regular);
        private Color m_RowHeaderGradientStart = Color.FromArgb(231, 240, 253);
        private Color m_RowHeaderGradientEnd = Color.FromArgb(163, 193, 246);
        private Color m_RowHeaderSelGradientStart = Color.FromArgb(231, 240, 253);
        private Color m_RowHeaderSelGradientEnd = Color.FromArgb(163, 193, 246);
        private Color m_RowHeaderSelTextColor = Color.White;
        private Color m_RowHeaderTextColor = Color.Black;
        private Color m_RowHeaderExtraColor = Color.FromArgb(172, 199, 247);
        private Color m_TicksDividerColor = Color.FromArgb(106, 140, 203);
        private Color m_CurrentDateColor = Color.LightYellow;
        private Color m_DisplayDateColor = Color.FromArgb(186, 207, 248);
        private int m_CellWidth = 35;
        private int m_CellHeight = 25;
        /// <summary>
        /// -1 means no row is selected; it only changes through the SelectedIndex setter, which
        /// needs SelectRows to be true.
        /// </summary>
        private int m_SelectedIndex = -1;
        private string m_SelectedCatetgoryName = "";
        private ImageList m_CategoryImageList;
        private ImageList m_ItemImageList;
        private bool m_SelectRows = false;

        #endregion

        public TimeLine()
        {
            this.InitializeComponent();
            this.TabStop = false;

            this.htCategories = new Hashtable();
            this.htSolidBrushes = new Hashtable();

            // Must come after htSolidBrushes is created, because GetSolidBrush stores non-white,
            // non-black brushes in that table.
            this.catExtraBrush = this.GetSolidBrush(m_RowHeaderExtraColor);

            // Double buffering cuts flicker from the many Refresh calls the setters make.
            DoubleBuffered = true;

            // Each child gets this control so it can read the shared colours, fonts, cell sizes
            // and category lists.
            this.grid = new TimeLineGrid(this);
            this.header = new TimeLineHeader(this);
            this.descHeader = new TimeLineDescHeader(this);
            this.rowHeader = new TimeLineRowHeader(this);
            this.alOrderedCategories = new ArrangedItemsCollection<TimeLineCategory>();
            this.alOrderedVisibleCategories = new ArrangedItemsCollection<TimeLineCategory>();
            font = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_DEFAULT, FontStyle.Regular);
 
            Controls.Add(this.header);
            Controls.Add(this.descHeader);
            Controls.Add(this.rowHeader);
            Controls.Add(this.grid);

            grid.AutoScroll = true;
            // A placeholder scroll size; RowHeaderWidth, CalcRowHeaderWidth and OnResize later
            // replace it with AutoScrollMinWidth by row count times CellHeight.
            grid.AutoScrollMinSize = new Size(TIME_LINE_GRID_WIDTH, 200);
            // The grid starts one pixel right of the row header and below the 55-pixel header. Its
            // size leaves one pixel of border on each side (2 + row header width) and 57 pixels at
            // the top and bottom.
            grid.Location = new Point(1 + this.RowHeaderWidth, 56);
            grid.Name = "pelvetroTimeLineGrid";
            grid.Size = new Size(this.Width - (2 + this.RowHeaderWidth), this.Height - 57);
            grid.HorzScrollValueChanged += new ScrollEventHandler(grid_HorzScrollValueChanged);
            grid.VertScrollValueChanged += new ScrollEventHandler(grid_VertScrollValueChanged);
            grid.TimeLineElementClicked += new TimeLineGrid.TimeLineElementClickHandler(grid_TimeLineElementClicked);

            descHeader.Location = new Point(1, 1);
            descHeader.Name = "pelvetroTimeLineDescHeader";
            descHeader.Size = new Size(this.RowHeaderWidth, TimeLine.TIME_LINE_HEADER_HEIGHT);

            header.Location = new Point(1 + this.RowHeaderWidth, 1);
            header.Name = "pelvetroTimeLineHeader";
            // A starting width only; OnResize and the RowHeaderWidth setter resize the header to
            // match the grid width.
            header.Size = new Size(593, TimeLine.TIME_LINE_HEADER_HEIGHT);

            rowHeader.Location = new Point(1, 56);
            rowHeader.Name = "pelvetroTimeLineRowHeader";
            // Starts at header height; CalcRowHeaderHeight sets the real height once categories
            // exist.
            rowHeader.Size = new Size(this.RowHeaderWidth, TimeLine.TIME_LINE_HEADER_HEIGHT);
            // Row header clicks go to the same handler as grid clicks, so both surface through
            // TimeLineClicked.
            rowHeader.TimeLineRowClicked += new TimeLineRowHeader.TimeLineRowClickHandler(grid_TimeLineElementClicked);

            this.BorderStyle = BorderStyle.None;

            // The initial range covers 42 days before and 42 days after today, with the display
            // date at the left edge.
            startDate = DateTime.Today.AddDays(-42);
            displayDate = startDate;
            endDate = DateTime.Today.AddDays(42);
        }

        /// <summary>
        /// Cached brushes are disposed only on the disposing path with components set;
        /// InitializeComponent always creates components, so the cache is released whenever
        /// Dispose(true) runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                SolidBrush brush;
                foreach (DictionaryEntry d in htSolidBrushes)
                {
                    brush = (SolidBrush)d.Value;
                    brush.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        /// <summary>
        /// Returns a shared brush for a colour and keeps ownership: callers must not dispose the
        /// result. White and black map to the framework's stock brushes and are never cached. Any
        /// other colour is looked up by ARGB value, so two Color values with the same ARGB (for
        /// example a named and an unnamed colour) share one brush. A missing entry is created and
        /// stored on first request.
        /// </summary>
        public SolidBrush GetSolidBrush(Color brushColor)
        {
            if (brushColor.ToArgb() == Color.White.ToArgb())
                return (SolidBrush)Brushes.White;
            if (brushColor.ToArgb() == Color.Black.ToArgb())
                return (SolidBrush)Brushes.Black;

            SolidBrush solBrush = (SolidBrush)htSolidBrushes[brushColor.ToArgb()];
            if (solBrush == null)
            {
                solBrush = new SolidBrush(brushColor);
                htSolidBrushes.Add(brushColor.ToArgb(), solBrush);
            }
            return solBrush;
        }

        [Category("TimeLine"),Description("This property determines whether row selection will be enabled for the TimeLine control")]
        public bool SelectRows
        {
            get
            {
                return m_SelectRows;
            }
            set
            {
                m_SelectRows = value;
            }
        }

        public string SelectedCategoryName
        {
            get
            {
                return m_SelectedCatetgoryName;
            }
        }

        /// <summary>
        /// Setting this does nothing unless SelectRows is true. Otherwise it records the category
        /// name, repaints the old and new rows, scrolls the new row into view, refreshes the row
        /// header and both categories, and raises SelectedIndexChanged even when the value is
        /// unchanged.
        /// </summary>
        [Category("TimeLine"), Description("Determines which row will be selected in the TimeLine.  The SelectRows property must be set to True")]
        public int SelectedIndex
        {
            get
            {
                return m_SelectedIndex;
            }
            set
            {
                if (SelectRows == true)
                {
                    // -1 or an index past the last visible category clears the selected name; any
                    // other value reads the name from the visible list.
                    if (value == -1 || value > alOrderedVisibleCategories.Count - 1)
                        m_SelectedCatetgoryName = "";
                    else
                        m_SelectedCatetgoryName = alOrderedVisibleCategories[value].CategoryName;

                    // The old index is kept so its row can be invalidated and its category
                    // refreshed after the field changes.
                    int prevSelIndex = m_SelectedIndex;
                    m_SelectedIndex = value;
                    if (grid != null)
                    {
                        Rectangle invalRec;
                        // Row top in grid client pixels: with CellHeight 25 and the vertical
                        // scroll at 50, index 3 gives 75 - 50 = 25.
                        int selTop = m_SelectedIndex * this.CellHeight - grid.VerticalScroll.Value;
                        // When the grid scrolls vertically, the whole grid is repainted, because
                        // the scroll adjustment below can move every row. Otherwise only the two
                        // affected row strips are invalidated.
                        if (grid.VerticalScroll.Visible == true)
                        {
                            grid.Refresh();
                        }
                        else
                        {
                            if (m_SelectedIndex != -1)
                            {
                                invalRec = new Rectangle(0, selTop, grid.DisplayRectangle.Width, this.CellHeight);
                                grid.Invalidate(invalRec);
                            }
                            if (prevSelIndex != -1)
                            {
                                int prevTop = prevSelIndex * this.CellHeight - grid.VerticalScroll.Value;
                                invalRec = new Rectangle(0, prevTop, grid.DisplayRectangle.Width, this.CellHeight);
                                grid.Invalidate(invalRec);
                            }
                        }
                        // Brings the selected row into view only when a vertical scrollbar exists;
                        // selTop here still uses the scroll value read before any change below.
                        if (grid.VerticalScroll.Visible == true && m_SelectedIndex != -1)
                        {
                            // The usable height drops by the horizontal scrollbar's height when
                            // that bar is shown, so a row hidden behind it counts as out of view.
                            int maxSelVisible = grid.Height;
                            if (grid.HorizontalScroll.Visible == true)
                                maxSelVisible -= SystemInformation.HorizontalScrollBarHeight;
                            // A negative selTop means the row starts above the view; adding it to
                            // the scroll value puts the row's top at the top edge.
                            if (selTop < 0)
                            {
                                grid.VerticalScroll.Value = grid.VerticalScroll.Value + selTop;
                                grid_VertScrollValueChanged(null, null);
                            }
                            else if (selTop + this.CellHeight > maxSelVisible && selTop > 0)
                            {
                                // Scrolls just far enough for the row's bottom to meet the visible
                                // bottom. Example: usable height 183, CellHeight 25, selTop 170
                                // gives scroll + 170 - 158, so the view moves down 12 pixels.
                                int scrollVal = grid.VerticalScroll.Value + selTop - (maxSelVisible - this.CellHeight);
                                if (scrollVal < 0)
                                    scrollVal = 0;
                                grid.VerticalScroll.Value = scrollVal;
                                // After moving the scroll value here, the row header is
                                // re-positioned and re-sized through the same handler used for
                                // grid vertical scrolling.
                                grid_VertScrollValueChanged(null, null);
                            }
                        }
                    }
                    // Processes pending window messages, including the paints queued by
                    // Invalidate, before the row header repaints; other queued input and events
                    // can also run at this point.
                    Application.DoEvents();
                    if (rowHeader != null)
                        rowHeader.Refresh();

                    // GetCategory returns null for -1 or an out-of-range index, so only real
                    // categories are refreshed.
                    TimeLineCategory tlc = this.GetCategory(prevSelIndex);
                    if (tlc != null)
                        tlc.Refresh();
                    tlc = this.GetCategory(m_SelectedIndex);
                    if (tlc != null)
                        tlc.Refresh();

                    // Listeners receive the new index, which may be -1.
                    if (SelectedIndexChanged != null)
                        SelectedIndexChanged(m_SelectedIndex);
                }
            }
        }

        [Category("TimeLine"), Description("ImageList used for the TimeLineItems displayed in the grid section of the time line")]
        public ImageList ItemImageList
        {
            get
            {
                return m_ItemImageList;
            }
            set
            {
                m_ItemImageList = value;
            }
        }

        [Category("TimeLine"), Description("ImageList to be used on the category or row header on the left of the grid")]
        public ImageList CategoryImageList
        {
            get
            {
                return m_CategoryImageList;
            }
            set
            {
                m_CategoryImageList = value;
            }
        }

        [Category("TimeLine"), Description("Determines the width of each cell or column displayed in the timeline grid")]
        public int CellWidth
        {
            get
            {
                return m_CellWidth;
            }
            set
            {
                // Images in the item list set a floor: asking for 20 with 32-pixel-wide images
                // stores 32. Elements already in the grid were sized by GetGridElement with the
                // old width until RefreshDisplayedItems rebuilds them.
                m_CellWidth = value;
                if (m_ItemImageList != null)
                {
                    if (m_ItemImageList.ImageSize.Width > m_CellWidth)
                        m_CellWidth = m_ItemImageList.ImageSize.Width;
                }
                if (header != null)
                {
                    // The header's cached column width is reset before it repaints, so the date
                    // columns follow the new cell width.
                    header.ResetCellWidth();
                    header.Refresh();
                }
                if (grid != null)
                    grid.Refresh();
            }
        }

        [Category("TimeLine"), Description("Determines the height of each cell or row displayed in the TimeLine grid")]
        public int CellHeight
        {
            get
            {
                return m_CellHeight;
            }
            set
            {
                // Clamped up to the item image height the same way CellWidth is clamped to the
                // image width.
                m_CellHeight = value;
                if (m_ItemImageList != null)
                {
                    if (m_ItemImageList.ImageSize.Height > m_CellHeight)
                        m_CellHeight = m_ItemImageList.ImageSize.Height;
                }
                if (grid != null)
                    grid.Refresh();
                if (rowHeader != null)
                {
                    rowHeader.ResetCellHeight();
                    // The row header height depends on row count times CellHeight, so it is
                    // recalculated along with the cell size.
                    rowHeader.Height = this.CalcRowHeaderHeight();
                    rowHeader.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The number of pixels of margin space to the left of the header text")]
        public int HeaderTextMargin
        {
            get
            {
                return m_HeaderLeftMargin;
            }
            set
            {
                // Only the description header uses this margin, so only it repaints.
                m_HeaderLeftMargin = value;
                if (descHeader != null)
                    descHeader.Refresh();
            }
        }

        [Category("TimeLine"), Description("The text displayed in the header (The top left most rectangle in the TimeLine control)")]
        public string HeaderText
        {
            get
            {
                return m_HeaderText;
            }
            set
            {
                m_HeaderText = value;
                if (descHeader != null)
                    descHeader.Refresh();
            }
        }

        [Category("TimeLine"), Description("The starting color for the header's background")]
        public Color HeaderGradientStart
        {
            get
            {
                return m_HeaderGradientStart;
            }
            set
            {
                m_HeaderGradientStart = value;
                if (descHeader != null)
                {
                    descHeader.ResetHeaderBrush();
                    descHeader.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The ending color for the header's background (May be the same as the HeaderGradientStart if a solid color is desired)")]
        public Color HeaderGradientEnd
        {
            get
            {
                return m_HeaderGradientEnd;
            }
            set
            {
                m_HeaderGradientEnd = value;
                if (descHeader != null)
                {
                    descHeader.ResetHeaderBrush();
                    descHeader.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The text to be displayed in the sub-header area (The area below the header, to the left of the date strings)")]
        public string HeaderSubText
        {
            get
            {
                return m_HeaderSubText;
            }
            set
            {
                m_HeaderSubText = value;
                if (descHeader != null)
                    descHeader.Refresh();
            }
        }

        [Category("TimeLine"), Description("The starting color for the sub-header's background")]
        public Color HeaderSubGradientStart
        {
            get
            {
                return m_HeaderSubGradientStart;
            }
            set
            {
                m_HeaderSubGradientStart = value;
                if (descHeader != null)
                {
                    descHeader.ResetHeaderSubBrush();
                    descHeader.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The ending color for the sub-header's background (May be the same as the HeaderSubGradientStart if a solid color is desired)")]
        public Color HeaderSubGradientEnd
        {
            get
            {
                return m_HeaderSubGradientEnd;
            }
            set
            {
                m_HeaderSubGradientEnd = value;
                if (descHeader != null)
                {
                    descHeader.ResetHeaderSubBrush();
                    descHeader.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The starting color for the background of the header that displays the month")]
        public Color MonthHeaderGradientStart
        {
            get
            {
                return m_MonthHeaderGradientStart;
            }
            set
            {
                m_MonthHeaderGradientStart = value;
                if (header != null)
                {
                    header.ResetHeaderBrush();
                    header.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The ending color for the background of the header that displays the month")]
        public Color MonthHeaderGradientEnd
        {
            get
            {
                return m_MonthHeaderGradientEnd;
            }
            set
            {
                m_MonthHeaderGradientEnd = value;
                if (header != null)
                {
                    header.ResetHeaderBrush();
                    header.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The font used for displaying the month string")]
        public Font MonthHeaderFont
        {
            get
            {
                return m_MonthHeaderFont;
            }
            set
            {
                m_MonthHeaderFont = value;
                if (header != null)
                {
                    header.ResetHeaderFont();
                    header.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The color used to highlight the column representing today's date")]
        public Color CurrentDateColor
        {
            get
            {
                return m_CurrentDateColor;
            }
            set
            {
                m_CurrentDateColor = value;
                if (header != null)
                {
                    header.ResetCurDateBrush();
                    header.Refresh();
                }
                if (grid != null)
                {
                    grid.ResetCurDateBrush();
                    grid.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The color used to highlight the column representing the user selected date")]
        public Color DisplayDateColor
        {
            get
            {
                return m_DisplayDateColor;
            }
            set
            {
                m_DisplayDateColor = value;
                if (header != null)
                {
                    header.ResetDisplayDateBrush();
                    header.Refresh();
                }
                if (grid != null)
                {
                    grid.ResetDisplayDateBrush();
                    grid.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The color to be used for the Month text, and the dropdown arrow")]
        public Color MonthHeaderTextColor
        {
            get
            {
                return m_MonthHeaderTextColor;
            }
            set
            {
                m_MonthHeaderTextColor = value;
                if (header != null)
                {
                    header.ResetHeaderTextBrush();
                    header.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The color to be used when displaying the day and date information")]
        public Color DayHeaderTextColor
        {
            get
            {
                return m_DayHeaderTextColor;
            }
            set
            {
                m_DayHeaderTextColor = value;
                if (header != null)
                {
                    header.ResetDayHeaderTextBrush();
                    header.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The background color for the region behind the day and date strings")]
        public Color DayBackColor
        {
            get
            {
                return m_DayBackColor;
            }
            set
            {
                m_DayBackColor = value;
                if (header != null)
                {
                    header.ResetDayBackBrush();
                    header.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The background color for grid area of the TimeLine")]
        public Color GridBackColor
        {
            get
            {
                return m_GridBackColor;
            }
            set
            {
                m_GridBackColor = value;
                if (grid != null)
                {
                    grid.ResetGridBackBrush();
                    grid.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The color used for the lines in the grid of the TimeLine")]
        public Color GridLineColor
        {
            get
            {
                return m_GridLineColor;
            }
            set
            {
                m_GridLineColor = value;
                if (grid != null)
                {
                    grid.ResetGridLinePen();
                    grid.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The color used to show that a row is currently selected in the grid area")]
        public Color GridSelRowColor
        {
            get
            {
                return m_GridSelRowColor;
            }
            set
            {
                m_GridSelRowColor = value;
                if (grid != null)
                {
                    grid.ResetGridSelBrush();
                    grid.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The color used to highlight weekends in the grid area. (GridHighlightWeekends must be set to true)")]
        public Color GridWeekendHighlightColor
        {
            get
            {
                return m_GridHiliteWeekendColor;
            }
            set
            {
                m_GridHiliteWeekendColor = value;
                if (grid != null)
                {
                    grid.ResetGridWeekendBrush();
                    grid.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("Determines whether weekends should be highlighted in the grid area of the TimeLine")]
        public bool GridHighlightWeekends
        {
            get
            {
                return m_GridHiliteWeekends;
            }
            set
            {
                m_GridHiliteWeekends = value;
                if (grid != null)
                    grid.Refresh();
            }
        }

        [Category("TimeLine"), Description("Determines whether the row headers (Category names displayed to the left of the grid area) will be displayed.")]
        public bool RowHeaderVisible
        {
            get
            {
                return m_RowHeaderVisible;
            }
            set
            {
                m_RowHeaderVisible = value;
                // Hiding the headers sets the width to 0, so the private RowHeaderWidth setter
                // moves the grid and date header to x = 1. Showing them measures the category
                // names again with CalcRowHeaderWidth.
                if (m_RowHeaderVisible == true)
                {
                    descHeader.Visible = true;
                    rowHeader.Visible = true;
                    this.RowHeaderWidth = this.CalcRowHeaderWidth();
                }
                else
                {
                    descHeader.Visible = false;
                    rowHeader.Visible = false;
                    this.RowHeaderWidth = 0;
                }
            }
        }

        [Category("TimeLine"), Description("The starting color for the background of the row headers")]
        public Color RowHeaderGradientStart
        {
            get
            {
                return m_RowHeaderGradientStart;
            }
            set
            {
                m_RowHeaderGradientStart = value;
                if (rowHeader != null)
                {
                    rowHeader.ResetHeaderBrush();
                    rowHeader.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The ending color for the background of the row headers")]
        public Color RowHeaderGradientEnd
        {
            get
            {
                return m_RowHeaderGradientEnd;
            }
            set
            {
                m_RowHeaderGradientEnd = value;
                if (rowHeader != null)
                {
                    rowHeader.ResetHeaderBrush();
                    rowHeader.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The starting color for the background of the row header that is currently selected")]
        public Color RowHeaderSelGradientStart
        {
            get
            {
                return m_RowHeaderSelGradientStart;
            }
            set
            {
                m_RowHeaderSelGradientStart = value;
                if (rowHeader != null)
                {
                    rowHeader.ResetHeaderSelectedBrush();
                    rowHeader.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The ending color for the background of the row header that is currently selected")]
        public Color RowHeaderSelGradientEnd
        {
            get
            {
                return m_RowHeaderSelGradientEnd;
            }
            set
            {
                m_RowHeaderSelGradientEnd = value;
                if (rowHeader != null)
                {
                    rowHeader.ResetHeaderSelectedBrush();
                    rowHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The width of the left column. Setting it relays out all four children: the grid and date
        /// header shift right of the column and shrink by the same amount, the grid's scroll size
        /// is recomputed, and every part repaints.
        /// </summary>
        private int RowHeaderWidth
        {
            get
            {
                return m_RowHeaderWidth;
            }
            set
            {
                m_RowHeaderWidth = value;

                grid.Location = new Point(1 + m_RowHeaderWidth, 56);
                grid.Size = new Size(this.Width - (2 + m_RowHeaderWidth), this.Height - 57);
                // The scroll height is one CellHeight per visible category, so the grid can scroll
                // to the last row.
                grid.AutoScrollMinSize = new Size(this.AutoScrollMinWidth, alOrderedVisibleCategories.Count * this.CellHeight);
                header.Location = new Point(1 + m_RowHeaderWidth, 1);
                header.Size = new Size(this.Width - (2 + m_RowHeaderWidth), TIME_LINE_HEADER_HEIGHT);
                rowHeader.Width = m_RowHeaderWidth;
                descHeader.Width = m_RowHeaderWidth;
                descHeader.Refresh();
                rowHeader.Refresh();
                header.Refresh();
                grid.Refresh();
            }
        }

        [Category("TimeLine"), Description("Sets the minimum width of the row header and header areas.  The width may be wider than this specified minimum based on the header or row header text width")]
        public int RowHeaderMinWidth
        {
            get
            {
                return m_RowHeaderMinWidth;
            }
            set
            {
                // The new minimum takes effect only the next time CalcRowHeaderWidth runs, from
                // RefreshDisplayedItems or RowHeaderVisible; this setter does not change the width
                // itself.
                m_RowHeaderMinWidth = value;
                if (rowHeader != null)
                    rowHeader.Refresh();
            }
        }

        [Category("TimeLine"), Description("The default font used for row headers.  This may be changed on a category by category basis.")]
        public Font RowHeaderDefaultFont
        {
            get
            {
                return m_RowHeaderFont;
            }
            set
            {
                m_RowHeaderFont = value;
                if (rowHeader != null)
                {
                    rowHeader.ResetHeaderFont();
                    rowHeader.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The color used for text on the row headers.")]
        public Color RowHeaderTextColor
        {
            get
            {
                return m_RowHeaderTextColor;
            }
            set
            {
                m_RowHeaderTextColor = value;
                if (rowHeader != null)
                {
                    rowHeader.ResetHeaderTextBrush();
                    rowHeader.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The color used for text on the selected row header.")]
        public Color RowHeaderSelTextColor
        {
            get
            {
                return m_RowHeaderSelTextColor;
            }
            set
            {
                m_RowHeaderSelTextColor = value;
                if (rowHeader != null)
                {
                    rowHeader.ResetHeaderSelectedTextBrush();
                    rowHeader.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The color displayed below the TimeLine headers and row headers.")]
        public Color RowHeaderExtraColor
        {
            get
            {
                return m_RowHeaderExtraColor;
            }
            set
            {
                m_RowHeaderExtraColor = value;
                if (rowHeader != null)
                {
                    // The brush comes from the shared cache, so the previous brush is not disposed
                    // here. The whole panel repaints because OnPaintBackground draws with this
                    // brush.
                    this.catExtraBrush = this.GetSolidBrush(m_RowHeaderExtraColor);
                    this.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The color of the tick lines between the dates, and the line that separates the row headers from the grid area.")]
        public Color TicksDividerColor
        {
            get
            {
                return m_TicksDividerColor;
            }
            set
            {
                m_TicksDividerColor = value;
                // A new pen is made for this panel's own divider line; each child rebuilds its own
                // pen through ResetDividerPen.
                this.dividerPen = new Pen(m_TicksDividerColor, 1);
                this.Refresh();
                if (header != null)
                {
                    header.ResetDividerPen();
                    header.Refresh();
                }
                if (descHeader != null)
                {
                    descHeader.ResetDividerPen();
                    descHeader.Refresh();
                }
                if (rowHeader != null)
                {
                    rowHeader.ResetDividerPen();
                    rowHeader.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The color used for text in the header area. (Top left most area in the TimeLine)")]
        public Color HeaderTextColor
        {
            get
            {
                return m_HeaderTextColor;
            }
            set
            {
                m_HeaderTextColor = value;
                if (descHeader != null)
                {
                    descHeader.ResetHeaderTextBrush();
                    descHeader.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The color used for text in the sub-header area.")]
        public Color HeaderSubTextColor
        {
            get
            {
                return m_HeaderSubTextColor;
            }
            set
            {
                m_HeaderSubTextColor = value;
                if (descHeader != null)
                {
                    descHeader.ResetHeaderSubTextBrush();
                    descHeader.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The font used for text in the header area.")]
        public Font HeaderFont
        {
            get
            {
                return m_HeaderFont;
            }
            set
            {
                m_HeaderFont = value;
                if (descHeader != null)
                {
                    descHeader.ResetHeaderFont();
                    descHeader.Refresh();
                }
            }
        }

        [Category("TimeLine"), Description("The font used for text in the sub-header area.")]
        public Font HeaderSubFont
        {
            get
            {
                return m_HeaderSubFont;
            }
            set
            {
                m_HeaderSubFont = value;
                if (descHeader != null)
                {
                    descHeader.ResetHeaderSubFont();
                    descHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// Width in pixels of the date range, rounded down to whole cells and capped at
        /// TIME_LINE_GRID_WIDTH. With the default 84-day range and CellWidth 35: 1 + 84 * 35 =
        /// 2941, then 2941 - 1 = 2940, which is under 6000. At CellWidth 35 the cap is reached past
        /// 171 days.
        /// </summary>
        public int AutoScrollMinWidth
        {
            get
            {
                int days = (int)endDate.Subtract(startDate).TotalDays;
                int width = 1 + days * this.CellWidth;

                // Strips the leftover pixel from the leading 1 so the width is a whole number of
                // cells.
                width -= width % this.CellWidth;
                if (width > TIME_LINE_GRID_WIDTH)
                    return TIME_LINE_GRID_WIDTH;
                else
                    return width;
            }
        }

        /// <summary>
        /// The grid's large scroll step rounded down to whole cells; a LargeChange of 500 with
        /// CellWidth 35 gives 14 columns, or 490 pixels.
        /// </summary>
        private int HorzScrollLargeChange
        {
            get
            {
                int nCols = grid.HorizontalScroll.LargeChange / this.CellWidth;
                return (nCols * this.CellWidth);
            }
        }

        public int HorzScrollPosition
        {
            get
            {
                return grid.HorizontalScroll.Value;
            }
            set
            {
                // AutoScrollPosition reads negative but is set with a positive offset, so X is
                // replaced and Y is negated to keep the current vertical position.
                Point scrollPos = grid.AutoScrollPosition;
                scrollPos.X = value;
                scrollPos.Y = -scrollPos.Y;
                grid.AutoScrollPosition = scrollPos;
                // The header repaints so it follows the new horizontal offset, as it does when the
                // grid raises HorzScrollValueChanged.
                header.Refresh();
            }
        }

        /// <summary>
        /// Moves the selection up one row when rows are selectable; nothing happens at row 0 or
        /// with no selection (-1).
        /// </summary>
        public void ArrowUp()
        {
            if (SelectRows == true)
            {
                if (SelectedIndex > 0)
                    SelectedIndex--;
            }
        }

        /// <summary>
        /// Moves the selection down one row, stopping at the last visible category; from -1 it
        /// selects row 0 if any category is visible.
        /// </summary>
        public void ArrowDown()
        {
            if (SelectRows == true)
            {
                if (SelectedIndex < alOrderedVisibleCategories.Count - 1)
                    SelectedIndex++;
            }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Up)
                this.ArrowUp();
            else if (keyData == Keys.Down)
                this.ArrowDown();
            // Arrow keys change the selection and are still passed to the base class, so its
            // normal dialog-key handling also runs.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Overridden without calling the base method, so handlers attached to GotFocus are not
        /// raised.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Raised with the clicked element for clicks from both the grid and the row header.
        /// </summary>
        public event TimeLineClickHandler TimeLineClicked;
        /// <summary>
        /// Raised by the SelectedIndex setter, including the -1 set and the restore in
        /// RefreshDisplayedItems.
        /// </summary>
        public event SelectedIndexChangedHandler SelectedIndexChanged;

        public delegate void SelectedIndexChangedHandler(int selectedIndex);
        public delegate void TimeLineClickHandler(TimeLineElement TimeLineElement);

        private void grid_TimeLineElementClicked(TimeLineElement TimeLineElement)
        {
            if (TimeLineClicked != null)
                TimeLineClicked(TimeLineElement);
        }

        /// <summary>
        /// Creates a category and adds it to the name table and to the end of both ordered lists. A
        /// duplicate name returns null and changes nothing. The category goes into the visible list
        /// without checking its Visible flag; UpdateVisibleCategories filters it later.
        /// </summary>
        public TimeLineCategory AddTimeLineCategory(string categoryName, string displayName
                                                  , int imageIndex, string imageToolTipText, Font overrideFont, object tag)
        {
            if (htCategories.Contains(categoryName) == false)
            {
                TimeLineCategory tlc = new TimeLineCategory(this,categoryName, displayName, overrideFont, imageIndex, imageToolTipText, tag);
                htCategories.Add(categoryName, tlc);
                this.alOrderedCategories.Add(tlc);
                this.alOrderedVisibleCategories.Add(tlc);
                return tlc;
            }
            else
                return null;
        }

        /// <summary>
        /// Files an item under its category and creates that category from the item's names when
        /// none exists. A null item is ignored.
        /// </summary>
        public void AddTimeLineItem(TimeLineItem item)
        {
            if (item == null)
                return;

            TimeLineCategory tlc = null;
            // Null names become empty strings, so every item with no category name shares one
            // category keyed by "".
            if (item.CategoryName == null)
                item.CategoryName = "";

            if (item.CategoryDisplayName == null)
                item.CategoryDisplayName = "";

            if (htCategories.Contains(item.CategoryName) == false)
            {
                tlc = new TimeLineCategory(this, item.CategoryName, item.CategoryDisplayName);
                htCategories.Add(item.CategoryName, tlc);
                this.alOrderedCategories.Add(tlc);
                this.alOrderedVisibleCategories.Add(tlc);
            }
            else
                tlc = (TimeLineCategory)htCategories[item.CategoryName];

            // If the category has no item list, the item is dropped.
            if (tlc.Items != null)
            {
                int i = 0;
                // Finds the first item that starts strictly later and inserts before it, keeping
                // the list sorted by start time. Equal times keep their arrival order: new start 3
                // into 1, 3, 3, 5 gives i = 3, before the 5.
                foreach (TimeLineItem tli in tlc.Items)
                {
                    if (item.StartTime.Ticks < tli.StartTime.Ticks)
                        break;
                    i++;
                }

                tlc.Items.Insert(i, item);
            }
        }

        /// <summary>
        /// Rebuilds the visible list from alOrderedCategories, keeping their order and dropping
        /// categories whose Visible is false. Nothing is repainted here; RefreshDisplayedItems
        /// rebuilds the grid rows from the new list.
        /// </summary>
        public void UpdateVisibleCategories()
        {
            this.alOrderedVisibleCategories.Clear();
            string name;
            TimeLineCategory tlc;
            foreach (TimeLineCategory tlCat in this.alOrderedCategories)
            {
                name = tlCat.CategoryName;
                tlc = (TimeLineCategory)htCategories[name];
                if (tlc.Visible == true)
                    this.alOrderedVisibleCategories.Add(tlc);
            }
        }

        /// <summary>
        /// Height for the row header: one CellHeight per visible row plus one pixel, shifted by the
        /// grid's scroll offset and capped at the space under the header. Example: Height 400 gives
        /// 398 - 55 = 343 available; 10 rows at 25 give 251, or 201 when scrolled 50 pixels down.
        /// </summary>
        private int CalcRowHeaderHeight()
        {
            int maxHeight = this.Height - 2;
            int availHeight = maxHeight - this.header.Height;
            int calcHeight = alOrderedVisibleCategories.Count * this.CellHeight + 1;
            // For an auto-scrolling control, DisplayRectangle.Top is zero or negative as the view
            // scrolls down. The row header gets this offset so it can draw its rows shifted to
            // match the grid.
            rowHeader.displayTop = this.grid.DisplayRectangle.Top;
            calcHeight += this.grid.DisplayRectangle.Top;
            // When the rows do not fit, the height is clipped and the row header is told so
            // through heightTruncated.
            if (calcHeight > availHeight)
            {
                calcHeight = availHeight;
                rowHeader.heightTruncated = true;
            }
            else
            {
                rowHeader.heightTruncated = false;
            }

            return calcHeight;
        }

        /// <summary>
        /// Width for the row header: the widest visible category display name, measured in the
        /// category's font or the default font, plus image space, plus 15 pixels of padding, and
        /// never below RowHeaderMinWidth. Example: text 120.4 wide with 16-pixel images gives 120 +
        /// 19 + 15 = 154.
        /// </summary>
        private int CalcRowHeaderWidth()
        {
            int maxWidth = 5;
            int imageOffset = 0;

            // Image space (image width plus 3) is added only when the category image list has at
            // least one image, and only for categories whose ImageIndex is not -1.
            if (CategoryImageList != null && CategoryImageList.Images.Count > 0)
                imageOffset = CategoryImageList.ImageSize.Width + 3;

            using (Graphics g = this.CreateGraphics())
            {
                SizeF texSize;
                int width;
                string categoryName;
                string catDisplayName;
                int iVal = 0;
                foreach (TimeLineCategory catItem in alOrderedVisibleCategories)
                {
                    categoryName = catItem.CategoryName;
                    catDisplayName = catItem.CategoryDisplayName;

                    ArrayList categoryItems = ((TimeLineCategory)htCategories[categoryName]).Items;

                    TimeLineCategory tlc = this.GetCategory(iVal);
                    if (tlc.Visible == true)
                    {
                        if (tlc.Font != null)
                            texSize = g.MeasureString(catDisplayName, tlc.Font);
                        else
                            texSize = g.MeasureString(catDisplayName, font);
                        // Measured widths are truncated to whole pixels before comparing.
                        if (tlc.ImageIndex != -1)
                            width = (int)texSize.Width + imageOffset;
                        else
                            width = (int)texSize.Width;

                        if (width > maxWidth)
                            maxWidth = width;
                    }
                    iVal++;
                }
                g.Dispose();
            }

            // Also refreshes the grid's scroll size, since this runs after the visible row count
            // or date range may have changed.
            this.grid.AutoScrollMinSize = new Size(this.AutoScrollMinWidth, alOrderedVisibleCategories.Count * this.CellHeight);
            maxWidth += 15;
            if (maxWidth < RowHeaderMinWidth)
                return RowHeaderMinWidth;
            else
                return maxWidth;
        }

        /// <summary>
        /// Call after changing StartDate or EndDate: clears the three cached x positions, then
        /// rebuilds every element against the new range.
        /// </summary>
        public void OnDatesDisplayedChanged()
        {
            this.curDateXPosition = -1;
            this.displayDateXPosition = -1;
            this.firstSaturdayPosition = -1;
            this.RefreshDisplayedItems();
        }

        /// <summary>
        /// Rebuilds the grid from the visible categories: clears elements, creates one element per
        /// item in view, re-sizes the row header and repaints. The current selection is cleared
        /// first and restored at the end, which raises SelectedIndexChanged twice when rows are
        /// selectable.
        /// </summary>
        public void RefreshDisplayedItems()
        {
            int prevIndex = this.SelectedIndex;
            grid.Clear();
            // Clearing the selection first stops the setter from scrolling to or painting a row
            // while the grid is empty.
            this.SelectedIndex = -1;

            TimeLineCategory tlc = this.GetCategory(prevIndex);
            if (tlc != null)
                tlc.Refresh();

            int i = 0;
            string categoryName;
            ArrayList categoryItems;
            foreach (TimeLineCategory item in alOrderedVisibleCategories)
            {
                categoryName = item.CategoryName;
                categoryItems = ((TimeLineCategory)htCategories[categoryName]).Items;
                foreach (TimeLineItem timeLineItem in categoryItems)
                {
                    // Items that start before StartDate are skipped, so nothing is placed at a
                    // negative column.
                    if (timeLineItem.StartTime.Ticks >= startDate.Ticks)
                    {
                        TimeLineElement tle = this.GetGridElement(i, timeLineItem);
                        // GetGridElement returns null once an item starts past the horizontal
                        // scroll maximum; because items are sorted by start time, the rest of the
                        // category lies further right and the loop stops there.
                        if (tle == null)
                            break;

                        grid.AddTimeLineElement(tle);
                    }
                }
                i++;
            }

            int newWidth = this.CalcRowHeaderWidth();
            rowHeader.Height = this.CalcRowHeaderHeight();
            // A width change goes through RowHeaderWidth, which relays out and repaints every
            // part, and the left strip is invalidated for the new width. Otherwise the four parts
            // are only repainted.
            if (newWidth != rowHeader.Width)
            {
                this.RowHeaderWidth = newWidth;
                Rectangle invalRect = new Rectangle(1, 1, rowHeader.Width, (this.Height - 2));
                this.Invalidate(invalRect);
            }
            else
            {
                descHeader.Refresh();
                rowHeader.Refresh();
                header.Refresh();
                grid.Refresh();
            }
            // The old index is restored even if the visible list has shrunk; the setter then
            // clears the selected name when the index is past the end.
            if (prevIndex != -1)
                this.SelectedIndex = prevIndex;
        }

        /// <summary>
        /// Maps a visible row index to its category through the name table; any index outside the
        /// visible list, including -1, returns null.
        /// </summary>
        public TimeLineCategory GetCategory(int catIndex)
        {
            if (catIndex < 0 || catIndex > alOrderedVisibleCategories.Count - 1)
                return null;

            return (TimeLineCategory)htCategories[alOrderedVisibleCategories[catIndex].CategoryName]; ;
        }

        /// <summary>
        /// Looks up any category by name, hidden or not; a missing name gives null from the
        /// Hashtable indexer.
        /// </summary>
        public TimeLineCategory FindCategory(string name)
        {
            return (TimeLineCategory)htCategories[name];
        }

        /// <summary>
        /// Builds the grid element for an item in visible row catIndex, or returns null when its
        /// column is beyond the grid's horizontal scroll maximum.
        /// </summary>
        private TimeLineElement GetGridElement(int catIndex, TimeLineItem item)
        {
            // The day offset is truncated toward zero: an item 3.75 days after StartDate falls in
            // column 3, at x = 1 + 3 * 35 = 106 with CellWidth 35.
            int days = (int)item.StartTime.Subtract(startDate).TotalDays;
            int indexX = 1 + days * this.CellWidth;

            if (indexX > grid.HorizontalScroll.Maximum)
                return null;

            TimeLineElement tleGrid = new TimeLineElement(item, this);

            // One pixel smaller than the cell in each direction, leaving the grid line between
            // cells visible.
            tleGrid.Width = this.CellWidth-1;
            tleGrid.Height = this.CellHeight-1;
            tleGrid.Top = 1 + catIndex * CellHeight;
            int scrollPos = this.HorzScrollPosition;
            // Left is stored relative to the current horizontal scroll, so the element appears at
            // its column for the offset at build time.
            tleGrid.Left = indexX - scrollPos;
            return tleGrid;
        }

        /// <summary>
        /// Drops all categories, items and grid elements without repainting or resizing the row
        /// header.
        /// </summary>
        public void ClearItemLists()
        {
            alOrderedCategories.Clear();
            alOrderedVisibleCategories.Clear();
            htCategories.Clear();
            grid.Clear();
        }

        /// <summary>
        /// Same as ClearItemLists, then repaints the empty grid and collapses the row header.
        /// </summary>
        public void ClearItems()
        {
            alOrderedCategories.Clear();
            alOrderedVisibleCategories.Clear();
            htCategories.Clear();
            this.grid.Clear();
            grid.Refresh();
            // The row header is resized directly rather than through RowHeaderWidth, so the grid
            // and date header keep their current positions.
            rowHeader.Height = 0;
            rowHeader.Width = 0;
            rowHeader.Refresh();
        }

        /// <summary>
        /// The date header repaints so its day columns follow the grid's horizontal offset.
        /// </summary>
        private void grid_HorzScrollValueChanged(object sender, ScrollEventArgs e)
        {
            header.Refresh();
        }

        /// <summary>
        /// Vertical scrolling changes the grid's display offset, so the row header is moved back
        /// under the header and its height and row offset are recalculated.
        /// </summary>
        private void grid_VertScrollValueChanged(object sender, ScrollEventArgs e)
        {
            rowHeader.Top = 56;
            rowHeader.Height = this.CalcRowHeaderHeight();
            rowHeader.Refresh();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            Rectangle clientRectangle = this.ClientRectangle;
            // Invalidates the left strip, including the one-pixel divider next to the row header,
            // because its fill and border are drawn by this panel rather than a child.
            Rectangle paintRectangle = new Rectangle(clientRectangle.Left, this.ClientRectangle.Top, rowHeader.Width + 1, this.ClientRectangle.Height);
            Invalidate(paintRectangle);

            base.OnResize(eventargs);

            grid.Width = this.Width - (2 + this.RowHeaderWidth);
            grid.Height = this.Height - 57;
            header.Width = this.Width - (2 + this.RowHeaderWidth);
            // The scroll size and row header height are recomputed after the children resize,
            // since both depend on the new client size.
            grid.AutoScrollMinSize = new Size(this.AutoScrollMinWidth, alOrderedVisibleCategories.Count * this.CellHeight);
            rowHeader.Height = this.CalcRowHeaderHeight();
            rowHeader.Refresh();
        }

        /// <summary>
        /// Fills the whole left column with the row header extra colour, visible where the row
        /// header is shorter than the panel, then draws a black one-pixel border.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            Rectangle clientRectangle = this.ClientRectangle;
            // Width and height shrink by one because DrawRectangle includes the right and bottom
            // edges, which would otherwise fall outside the client area.
            clientRectangle.Width -=1;
            clientRectangle.Height -=1;

            Rectangle rowHeaderArea = new Rectangle(clientRectangle.Left, clientRectangle.Top, rowHeader.Width, clientRectangle.Height);

            e.Graphics.FillRectangle(this.catExtraBrush, rowHeaderArea);
            e.Graphics.DrawRectangle(Pens.Black, clientRectangle);

        }

        /// <summary>
        /// Draws the divider between the row header column and the grid, then the border again over
        /// anything base painting drew.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle clientRectangle = this.ClientRectangle;
            clientRectangle.Width -=1;
            clientRectangle.Height -=1;

            // The line runs from y = 0 down to TIME_LINE_GRID_WIDTH, well past the bottom of the
            // panel.
            e.Graphics.DrawLine(dividerPen, this.RowHeaderWidth, 0, this.RowHeaderWidth, TIME_LINE_GRID_WIDTH);

            e.Graphics.DrawRectangle(Pens.Black, clientRectangle);
        }

        /// <summary>
        /// A changed value is traced, moves DisplayDate to the new start, and raises
        /// StartDateChanged. It does not rebuild the grid; OnDatesDisplayedChanged or
        /// RefreshDisplayedItems does. Setting the same value only writes a trace line.
        /// </summary>
        [Category("TimeLine"),Description("Sets the start date to show in the TimeLine. Updates the display when changed. This is the left-most date in the TimeLine.")]
        public DateTime StartDate
        {
            get
            {
                return this.startDate;
            }
            set
            {
                if (this.startDate != value)
                {
                    System.Diagnostics.Trace.WriteLine("TimeLine - StartDate. Changed from: " + this.startDate.ToString() + " to:" + value.ToString());
                    this.startDate = value;
                    DisplayDate = this.startDate;
                    if (this.StartDateChanged != null)
                        this.StartDateChanged();
                }
                else
                    System.Diagnostics.Trace.WriteLine("TimeLine - StartDate. Stayed at: " + this.startDate.ToString());
            }
        }

        /// <summary>
        /// Only stores the value; SetScrollBarToDisplayDate reads it to centre the scroll position.
        /// </summary>
        [Category("TimeLine"), Description("Sets the display date to show in the TimeLine. Usually this will be the same as startDate unless the caller wants to move the display date into view by moving the scroll position.")]
        public DateTime DisplayDate
        {
            get
            {
                return this.displayDate;
            }
            set
            {
                if (this.displayDate != value)
                {
                    this.displayDate = value;
                }
            }
        }

        /// <summary>
        /// Only stores the value; AutoScrollMinWidth reads it the next time the grid's scroll size
        /// is recomputed.
        /// </summary>
        [Category("TimeLine"), Description("Sets the last date to show in the TimeLine.")]
        public DateTime EndDate
        {
            get
            {
                return this.endDate;
            }
            set
            {
                if (this.endDate != value)
                {
                    this.endDate = value;
                }
            }
        }

        /// <summary>
        /// Scrolls so DisplayDate's column sits near the middle of the grid. Example: grid width
        /// 600 and CellWidth 35 give 605 / 35 = 17 columns, with the middle at 8. A date 10 days
        /// after start gives 350 - 280 = 70.
        /// </summary>
        private void SetScrollBarToDisplayDate()
        {
            TimeSpan ts = this.displayDate.Date - this.StartDate;

            int nWidth = grid.Width;
            // Adds the remainder to the width, so a grid that is not a whole number of cells
            // counts extra pixels before dividing.
            nWidth += nWidth % CellWidth;
            int nCols = nWidth / CellWidth;
            int nMiddle = nCols / 2;

            this.HorzScrollPosition = ts.Days * this.CellWidth - nMiddle * this.CellWidth;
        }

        /// <summary>
        /// Raised by the StartDate setter after the start and display dates have both been updated.
        /// </summary>
        public event StartDateChangedHandler StartDateChanged;
        public delegate void StartDateChangedHandler();

    }
}
