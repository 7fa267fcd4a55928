/*
 * Paints a scrollable calendar grid for an owning TimeLine and hosts TimeLineElement controls on
 * top of it. Painting reads layout values from the TimeLine, such as cell size, weekend start,
 * date columns and selected row. It draws with brushes and a pen cached by the Reset methods, so
 * those must be called again after the TimeLine's colours change. A mouse press on the grid or on
 * a hosted element first selects a row on the TimeLine, then raises TimeLineElementClicked, with
 * null for empty grid. Raw scroll-bar messages are decoded in WndProc and re-raised as
 * HorzScrollValueChanged and VertScrollValueChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
	public class TimeLineGrid : System.Windows.Forms.Panel
	{
		const int WM_HSCROLL = 0x0114;
		const int WM_VSCROLL = 0x0115;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolTip gridToolTip;
		public event TimeLineElementClickHandler TimeLineElementClicked;
		public delegate void TimeLineElementClickHandler(TimeLineElement TimeLineElement);

		private SolidBrush gridBackBrush;
		private SolidBrush gridSelBrush;
		private SolidBrush gridWeekendBrush;
		private SolidBrush curDateBrush;
		private SolidBrush displayDateBrush;

		private TimeLine timeLine;
		private Pen linePen;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( this.components != null )
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PelvetroTimeLine
			// 
			this.Name = "PelvetroTimeLine";
			this.Size = new System.Drawing.Size(668, 316);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDown);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The AutoScrollMinSize of 5000 by 200 is wider than the 1000-pixel width, so the
		/// horizontal scroll bar is present from the start.
		/// </summary>
		public TimeLineGrid(TimeLine stl)
		{
			InitializeComponent();	
			this.TabStop = false;
			timeLine = stl;
			Width=1000;
			Height=200;
			AutoScroll = true;
			AutoScrollMinSize = new Size(5000,200);
			DoubleBuffered = true;

			ResetGridBackBrush();
			ResetGridSelBrush();
			ResetGridLinePen();
			ResetGridWeekendBrush();
			ResetCurDateBrush();
			ResetDisplayDateBrush();
			
			this.MouseDown += new MouseEventHandler(grid_MouseDown);
			this.components = new Container();
			this.gridToolTip = new ToolTip(this.components);
		}

		/// <summary>
		/// Each Reset method replaces one cached brush or pen with one built from the TimeLine's
		/// current colour; with no TimeLine the field keeps its old value.
		/// </summary>
		public void ResetGridBackBrush()
		{
			if(null!=timeLine)
			{
				gridBackBrush = timeLine.GetSolidBrush(timeLine.GridBackColor);
			}
		}
		public void ResetGridSelBrush()
		{
			if(null!=timeLine)
			{
				gridSelBrush = timeLine.GetSolidBrush(timeLine.GridSelRowColor);
			}
		}
		public void ResetCurDateBrush()
		{
			if(null!=timeLine)
			{
				curDateBrush = timeLine.GetSolidBrush(timeLine.CurrentDateColor);
			}
		}
		public void ResetDisplayDateBrush()
		{
			if(null!=timeLine)
			{
				displayDateBrush = timeLine.GetSolidBrush(timeLine.DisplayDateColor);
			}
		}
		public void ResetGridWeekendBrush()
		{
			if(null!=timeLine)
			{
				gridWeekendBrush = timeLine.GetSolidBrush(timeLine.GridWeekendHighlightColor);
			}
		}
		public void ResetGridLinePen()
		{
			if(null!=timeLine)
			{
				linePen = new Pen(timeLine.GridLineColor);
				linePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			}
		}
		/// <summary>
		/// Removes every hosted element together with the tooltips bound to them.
		/// </summary>
		public void Clear()
		{
			Controls.Clear();
			gridToolTip.RemoveAll();
		}

		//Add a timeline element to the grid
		public void AddTimeLineElement(TimeLineElement element)
		{
			if(element.timeLineItem.ToolTipText!=null)
				this.gridToolTip.SetToolTip(element, element.timeLineItem.ToolTipText); 
			// Clicks on an element go to timeLineElement_MouseDown rather than to the grid's own
			// handler.
			element.MouseDown += new MouseEventHandler(timeLineElement_MouseDown);
			Controls.Add(element);
		}

		private void timeLineElement_MouseDown(object sender, MouseEventArgs e)
		{
			Control control = (Control)sender;

			// The mouse position is relative to the element, so adding its Location gives grid
			// client coordinates; an element at (120, 40) clicked at (5, 10) yields (125, 50).
			Point point = control.Location;
			Point gridPoint = new Point(point.X, point.Y);
			gridPoint.X += e.X;
			gridPoint.Y += e.Y;

			TimeLineGrid_SelectCategory(sender, gridPoint);

			if(sender is TimeLineElement)
			{
				TimeLineElement timeLineItem = sender as TimeLineElement;
				if (TimeLineElementClicked != null)
				{
					TimeLineElementClicked(timeLineItem);
				}
			}
		}

		/// <summary>
		/// A press on empty grid still selects a row, then raises the click event with null so
		/// listeners can tell no element was hit.
		/// </summary>
		private void grid_MouseDown(object sender, MouseEventArgs e)
		{
			Point point = new Point(e.X,e.Y);
			TimeLineGrid_SelectCategory(sender, point);
			if(TimeLineElementClicked != null)
			{
				TimeLineElementClicked(null);
			}
		}

		/// <summary>
		/// Left empty so the background is not erased; OnPaint fills the whole display rectangle
		/// itself.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// The scroll parity shifts where dotted lines start, keeping their dots aligned with
			// those already on screen after an odd scroll step.
			int xOffset = HorizontalScroll.Value%2;
			int yOffset = VerticalScroll.Value%2;

			// Need to paint so scrolled lines fit back up properly
			if(timeLine.Enabled)
				e.Graphics.FillRectangle(gridBackBrush, DisplayRectangle);
			else
				e.Graphics.FillRectangle(Brushes.LightGray, DisplayRectangle);

			int weekWidth;
			// A firstSaturdayPosition of -1 means no weekend to show. Each band is two cells wide
			// and repeats every seven cells: with CellWidth 20 and a first Saturday at 60, bands
			// 40 wide start at 60, 200, 340.
			if(timeLine.GridHighlightWeekends && timeLine.firstSaturdayPosition!=-1)
			{
				weekWidth = timeLine.CellWidth*7;

				//highlight each weekend
				for(int position=timeLine.firstSaturdayPosition; position < this.Width; position += weekWidth)
				{
					e.Graphics.FillRectangle(gridWeekendBrush,position,0,timeLine.CellWidth*2,Height);
				}
			}

			// A position of -1 means the date has no column. The current date is filled after the
			// display date, so it shows on top when both fall in the same cell.
			if(timeLine.displayDateXPosition!=-1)
			{
				e.Graphics.FillRectangle(displayDateBrush,timeLine.displayDateXPosition,0,timeLine.CellWidth,DisplayRectangle.Height);
			}
			if(timeLine.curDateXPosition!=-1)
			{
				e.Graphics.FillRectangle(curDateBrush,timeLine.curDateXPosition,0,timeLine.CellWidth,DisplayRectangle.Height);
			}

			//lines representing calendar rows
				for(int yPos = 0, i=0; yPos < DisplayRectangle.Height; yPos += timeLine.CellHeight, i++)
				{
					// The selected row is filled before its top line is drawn, so the line stays
					// visible over the fill.
					if(timeLine.SelectRows && timeLine.SelectedIndex==i)
					{
						e.Graphics.FillRectangle(gridSelBrush, 0, DisplayRectangle.Top + yPos, TimeLine.TIME_LINE_GRID_WIDTH, timeLine.CellHeight );
					}
					e.Graphics.DrawLine(linePen, xOffset,  DisplayRectangle.Top + yPos, TimeLine.TIME_LINE_GRID_WIDTH,  DisplayRectangle.Top + yPos );
				}

			//lines representing calendar columns
				for(int xPos = timeLine.CellWidth; xPos < DisplayRectangle.Width; xPos += timeLine.CellWidth)
				{
					// Columns start one cell in, so no line is drawn at the left edge.
					e.Graphics.DrawLine(linePen, DisplayRectangle.Left + xPos, yOffset, DisplayRectangle.Left + xPos, 6000 );
				}
		}
		public event ScrollEventHandler HorzScrollValueChanged;
		public event ScrollEventHandler VertScrollValueChanged;

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
			protected override void WndProc(ref Message m)
		{
			// The base call runs first, so the panel has already scrolled when the events fire.
			base.WndProc(ref m);
			if (m.Msg == WM_HSCROLL)
			{
				if (HorzScrollValueChanged != null)
				{
					// The low word is the scroll request code and the high word the thumb
					// position; 0x00320005 gives code 5, ThumbTrack, at position 50.
					uint wParam = (uint)m.WParam.ToInt32();
					uint type = wParam & 0x0000FFFF;
					uint val = wParam >> 16;
					HorzScrollValueChanged(this, new ScrollEventArgs(GetEventType(type), (int)val));
				}
			}
			else if (m.Msg == WM_VSCROLL)
			{
				if (VertScrollValueChanged != null)
				{
					uint wParam = (uint)m.WParam.ToInt32();
					uint type = wParam & 0x0000FFFF;
					uint val = wParam >> 16;
					VertScrollValueChanged(this, new ScrollEventArgs(GetEventType(type), (int)val));
				}
			}
		}

		/// <summary>
		/// The order matches the Win32 scroll request codes 0 through 8, so a code can index the
		/// table directly.
		/// </summary>
		private static ScrollEventType[] _events = 
			{
				ScrollEventType.SmallDecrement,
				ScrollEventType.SmallIncrement,
				ScrollEventType.LargeDecrement,
				ScrollEventType.LargeIncrement,
				ScrollEventType.ThumbPosition,
				ScrollEventType.ThumbTrack,
				ScrollEventType.First,
				ScrollEventType.Last,
				ScrollEventType.EndScroll
			};

		/// <summary>
		/// Any code beyond the table is reported as EndScroll.
		/// </summary>
		private ScrollEventType GetEventType(uint wParam)
		{
			ScrollEventType sb;
			if (wParam < (uint)_events.Length)
			{
				sb = _events[wParam];
			}
			else
			{
				sb = ScrollEventType.EndScroll;
			}
			return sb;
		}

		private void TimeLineGrid_SelectCategory(object sender, Point loc)
		{
			if(timeLine.SelectRows)
			{
				// The row is counted from the top of the scrolled display rectangle: with
				// CellHeight 20, Top at -100 and a click at y 45, (45 + 100) / 20 gives row 7.
				// SelectedIndex is only set when that row exists and differs from the current one.
				int visCatIdx =(loc.Y-DisplayRectangle.Top)/timeLine.CellHeight;
				if(visCatIdx < timeLine.alOrderedVisibleCategories.Count && timeLine.SelectedIndex != visCatIdx)
				{
					timeLine.SelectedIndex = visCatIdx;
				}
			}
		}
	}
}
