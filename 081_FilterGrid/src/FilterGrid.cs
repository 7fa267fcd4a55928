using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GridExtensions;
using GridExtensions.GridFilters;

namespace FilterGrid
{
public delegate void RowSelectedEvent( object sender, int objectID );
public delegate void RowChangedEvent( object sender, int objectID );
public delegate void LeaveGridEvent(object sender, EventArgs e);

public class FilterGrid : System.Windows.Forms.DataGrid
{
	public event RowSelectedEvent RowSelected;
	public event RowChangedEvent RowChanged;
	public event LeaveGridEvent LeaveGrid;
	private DataGridFilterExtender dataGridFilterExtender1;
	private bool mouseOnRow = false; 
	private bool mouseDownInCell = false;
	private bool columnResized = false;
	private int currenrRow = 0;
	private int lastSelectedID = -1;
	private int idBeforeSortAction = -1;
	private string excelTemplateName = "";

	#region Properties

	public string DateTimeColumnFormatString { get; set; } = "yyyy-MM-dd HH:mm";
	private bool isVisible = true;
	private bool lastPaintFailed = false;

	#endregion

	#region Member Methods and event handlers...

	public FilterGrid()
	{
		InitializeComponent();

		ReadOnly = true;
		dataGridFilterExtender1.BeforeFiltersChanging += dataGridFilterExtender1_BeforeFiltersChanging;
	}

	#region Filter Methods

	/// <summary>
	/// Initialize the filter to the grid using the DataTable
	/// </summary>
	/// <param name="dataTable"></param>
	public void InitializeFilter(DataTable dataTable)
	{
		// Filters are read before the data source is replaced, so they can be put back after the
		// reload; the extender rebuilds its filter boxes when the table changes.
		string[] filters = GetFilters();
		bool refreshing = false;
		TableStyles.Clear();
		// A grid that already had data counts as a refresh, and only a refresh restores the
		// earlier filters.
		if (DataSource != null)
			refreshing = true;

		// Setting null first makes the grid rebind even when the same DataTable instance is passed
		// again.
		DataSource = null;
		DataSource = dataTable;

		DataGridTableStyle style = DataGridStyleCreator.CreateTableStyle(dataTable, this, true);
		style.AlternatingBackColor = AlternatingBackColor;
		style.BackColor = BackColor;
		style.ForeColor = ForeColor;
		style.GridLineColor = GridLineColor;
		style.HeaderBackColor = HeaderBackColor;
		style.HeaderForeColor = HeaderForeColor;
		style.LinkColor = LinkColor;
		style.SelectionBackColor = SelectionBackColor;
		style.SelectionForeColor = SelectionForeColor;

		// Remove hidden index column
		TableStyles[0].GridColumnStyles.RemoveAt(0);

		int count = TableStyles[0].GridColumnStyles.Count;
		for (int i = 0; i < count; i++)
		{
			DataGridColumnStyle dataGridColumnStyle = TableStyles[0].GridColumnStyles[i];
			// DateTime columns use DateTimeColumnFormatString, which must be set before this call
			// to take effect.
			if( dataGridColumnStyle.PropertyDescriptor.PropertyType == typeof( DateTime ))
			{
				DataGridTextBoxColumn column = dataGridColumnStyle as DataGridTextBoxColumn;
				if( column != null )
					column.Format = this.DateTimeColumnFormatString;
			}

			// Shares the width, less 50 pixels, evenly among the visible columns; for example a
			// 650-pixel grid with 4 columns gives 150 each.
			dataGridColumnStyle.Width = (Width - 50)/count;
			dataGridColumnStyle.NullText = "";
		}
		// A new table drops any manual column sizing, so OnLayout spreads the widths again.
		columnResized = false;

		// The grid's cell edit boxes are hidden so no stale editor shows over the new data.
		HideEditTextBoxes();
		
		if( refreshing && dataGridFilterExtender1.KeepFilters )
			SetFilters( filters );	
	}

	protected override void OnLayout(LayoutEventArgs levent)
	{
		base.OnLayout(levent);
		if( Created )
		{
			// While the cursor is on a column header the user may be dragging a column edge, so
			// widths are left alone.
			System.Windows.Forms.DataGrid.HitTestInfo test = HitTest( PointToClient(System.Windows.Forms.Cursor.Position) );
			if( test.Type == HitTestType.ColumnHeader )	// Is the user just changin' column size?
				return;
		}

		// Once the user has resized a column, layout keeps the user's widths until the next
		// InitializeFilter.
		if (!columnResized)
		{
			// Layout can run before any table style exists.
			if (TableStyles.Count > 0)
			{
				int count = TableStyles[0].GridColumnStyles.Count;
				for (int i = 0; i < count; i++)
				{
					DataGridColumnStyle dataGridColumnStyle = TableStyles[0].GridColumnStyles[i];
					dataGridColumnStyle.Width = (Width-50)/count;
				}
			}
		}
	}

	/// <summary>
	/// Clean()s up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if( disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Remove the filters system's filters
	/// </summary>
	public void ClearFilters()
	{
		dataGridFilterExtender1.ClearFilters();
	}

	public bool KeepFilters
	{
		set
		{
			dataGridFilterExtender1.KeepFilters = value;
		}
	}

	public string[] GetFilters()
	{
		try
		{
			return dataGridFilterExtender1.GetFilters();
		}
		catch
		{ 
			// Returns null when filters cannot be read, for example before a data source is set;
			// SetFilters must accept null in that case.
			return null; 
		}
	}
	
	public void SetFilters(string[] filters)
	{
		dataGridFilterExtender1.SetFilters(filters);
	}

	/// <summary>
	/// Remove the last column
	/// </summary>
	public void HideLastColumn ()
	{
		int lastIndex = TableStyles[0].GridColumnStyles.Count - 1;
		if (lastIndex>=0)
			TableStyles[0].GridColumnStyles.RemoveAt(lastIndex);
	}

	/// <summary>
	/// Set focus on the first filter box so a filter can be created right away
	/// </summary>
	public void SetFocusOnFirstFilterBox()
	{
		// Focus on the filter box right away, can't use this method when the grid pops up, as it wont work properly with rapid key strokes from a barcode reader
		// The way to get around this will be to move the focus when key pressed event is detected (since the barcode reader will give us multiple key strokes).
		if (dataGridFilterExtender1.GetGridFilters()[0] != null)
		{
			dataGridFilterExtender1.GetGridFilters()[0].FilterControl.Focus();
		}
	}

	public string ExcelTemplateName { get
	{
		return excelTemplateName;
	} set
	{
		excelTemplateName = value;
	} }

	public bool IsVisible { get
	{
		return isVisible;
	} set
	{
		isVisible = value;
		// In the designer only the flag is stored, so the control stays visible while it is
		// edited.
		if (!this.DesignMode)
		{
			this.Visible = value;
			// Hiding the grid also hides its filter boxes, which are otherwise drawn above the
			// columns.
			if (value)
				dataGridFilterExtender1.FilterBoxPosition = GridExtensions.FilterPosition.Top;
			else
				dataGridFilterExtender1.FilterBoxPosition = GridExtensions.FilterPosition.Hidden;
		}
	} }

	#endregion

	#region [Mouse handling methods]
	protected override bool ProcessKeyPreview(ref Message m)
	{
		int key = 256;
		if( (int)m.WParam == (int)Keys.Enter )
		{
			// Enter counts as a row pick only for this message type with a positive lParam; any
			// other Enter goes to the base class.
			long lParam = (long)m.LParam;
			if (lParam > 0 && m.Msg == key)
			{
				OnRowSelected();	
				return true;
			}
			else
			{
				return base.ProcessKeyPreview(ref m);
			}
		}
		else if( (int)m.WParam == (int)Keys.Escape )
		{
			if( LeaveGrid != null )
				LeaveGrid( this, new EventArgs() );
			// Escape is always consumed, even when nobody handles LeaveGrid.
			return true;
		}
		else
			return base.ProcessKeyPreview (ref m);
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
		// Set with, OnMouseUp is called if left button was pressed or released in a cell or column header
		mouseDownInCell = false;

		HitTestInfo test = HitTest( PointToClient(System.Windows.Forms.Cursor.Position) );
		if( test.Type == HitTestType.ColumnHeader )	// Is the user just clicking column header in order to sort Grid? If so remember selected row. I use siHideAsInvalid for row selection to have smart column resizing
		{
			// Remembers the current record before a header click sorts the grid, so OnMouseUp can
			// select it again afterwards.
			idBeforeSortAction = this.CurrentObjectID;
		}

		if( test.Type == HitTestType.ColumnResize )	// Is the user just changin' column size?
		{						
			columnResized = true;
		}

		if( test.Type == HitTestType.Cell )	// If user is pressing a cell remember it
		{
			mouseDownInCell = true;
		}

		base.OnMouseDown (e);
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Right)
		{
			// A right click with Ctrl or Shift opens the export menu, if one was created, and skips
			// normal mouse-up handling.
			if (exportContextMenu != null && ((ModifierKeys & System.Windows.Forms.Keys.Control) != 0 || (ModifierKeys & System.Windows.Forms.Keys.Shift) != 0))
			{
				exportContextMenu.Show((Control) this, new Point(e.X, e.Y));
				return;
			}
		}

		base.OnMouseUp(e);

		// Handlers run from base.OnMouseUp may have disposed the grid.
		if( this.IsDisposed )
			return;
		
		System.Windows.Forms.DataGrid.HitTestInfo test = HitTest( PointToClient(System.Windows.Forms.Cursor.Position) );
		if( test.Type == HitTestType.ColumnHeader )	// Is the user just clicking column header in order to sort Grid? If so remember selected row. I use siHideAsInvalid for row selection to have smart column resizing
		{
			base.OnMouseUp(e);
			// Only positive IDs are restored, because -1 means no record was current before
			// sorting.
			if (idBeforeSortAction > 0)
				this.CurrentObjectID = this.idBeforeSortAction;
			return;
		}
	}

	[Browsable(false)]
	public object GetColumnValueSelectedRow(string columnName)
	{
		// Reads from the current position of the binding, which follows sorting and filtering
		// rather than the raw table order.
		CurrencyManager cm = (CurrencyManager)base.BindingContext[DataSource];
		if (cm.Count > 0)
			return ((DataRowView)cm.Current).Row[columnName];
		else
			return null;
	}

	[Browsable(false)]
	public int[] SelectedRows
	{
		get
		{
			ArrayList arr = new ArrayList();
			// Row indexes are counted against the unfiltered table, so with an active filter the
			// loop can run past the view, and it stops at the first IndexOutOfRangeException.
			for (int row = 0; row < this.TotalRows; row++)
			{
				try
				{
					if (this.IsSelected(row))
					{
						int key = GetKey (row);
						arr.Add (key);
					}
				}
				catch (IndexOutOfRangeException)
				{
					break;
				}
			}
			// Holds the column-0 key of each selected row, in row order.
			return (int[]) arr.ToArray (typeof (int));
		}
	}

	internal DataTable Selection
	{
		get
		{
			DataTable orig = (DataTable) DataSource;
			// Copy keeps the schema and Clear empties the rows, so only the selected rows get
			// imported.
			DataTable data = orig.Copy ();
			data.Rows.Clear ();
			foreach (int key in SelectedRows)
			{
				// Selects rows of the source table by an ID column; keys that match no row add
				// nothing.
				string filter = string.Format ("ID='{0}'", key.ToString ()); 
				foreach (DataRow r in orig.Select (filter))
				{
					data.ImportRow (r);
				}
			}
			return data;
		}
	}

	private int GetKey (int row)
	{
		CurrencyManager cm = (CurrencyManager)base.BindingContext[DataSource];
		// The row is read straight from the bound list, so the binding position does not move.
		// Column 0 of the data source must hold an int ID; this is the column InitializeFilter
		// hides.
		int key =(int) ((DataRowView) cm.List[row]).Row[0];
		return key;
	}
	
	[Browsable(false)]
	public int TotalRows
	{
		get
		{
			if (DataSource != null)
				return ((DataTable) DataSource).Rows.Count;
			else return 0;
		}
	}

	[Browsable(false)]
	public int CurrentObjectID
	{
		get
		{
			if (DataSource != null)
				return GetObjectID();
			else return -1;
		}
		set
		{
			// Negative IDs are ignored, so -1 (no record) never changes the selection.
			if (value < 0)
				return;
			if (DataSource != null)
			{
				if (currenrRow > 0)
				{
					try
					{
						// The old highlight is cleared first; if that row no longer exists the
						// stored row is reset to 0.
						this.UnSelect (currenrRow);
					}
					catch
					{
						currenrRow = 0;
					}
				}

				// Find the object in the grid and select it
				if (DataSource != null)
				{
					CurrencyManager cm = (CurrencyManager)base.BindingContext[DataSource];
					int row = 0;

					// Searches the bound view, which is sorted and filtered, so the row index
					// matches what is on screen. If the ID is not found the position stays where
					// it was.
					foreach (DataRowView rowView in cm.List)
					{
						if ((int)rowView.Row[0] == value)
						{
							cm.Position = row;
							this.Select (row);
							break;
						}
						row ++;
					}
				}
			}
		}
	}

	private void Grid_DoubleClick(object sender, System.EventArgs e)
	{
		if(mouseOnRow)
		{
			OnRowSelected();
		}
	}

	private void Grid_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
	{
		if(e.KeyChar == 13)
		{
			OnRowSelected();
		}
	}

	// Check if mouse is was pressed on a row other than the current selected
	private void Grid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
	{ 
		// If not on the header or empty area
		HitTestInfo hitPoint = HitTest(e.X, e.Y);
		int hitIndex = hitPoint.Row;
		// A negative row index means the header or empty space, so a double click there does not
		// pick a record.
		if(hitIndex >= 0)
		{
			mouseOnRow = true;
		}
		else // On header or empty area
		{
			mouseOnRow = false;
		}
	}

	private void Grid_CurrentCellChanged(object sender, System.EventArgs e)
	{
		Select (this.CurrentCell.RowNumber);

		if(currenrRow != this.CurrentCell.RowNumber)			// Change to another row
		{
			currenrRow = this.CurrentCell.RowNumber;
			if (RowChanged != null)
			{
				int curr = GetObjectID();
				// RowChanged fires only for a positive ID that differs from the last one reported,
				// so repaints and repeated moves do not raise it twice.
				if (curr > 0 && lastSelectedID != curr)
				{
					lastSelectedID = curr;
					RowChanged (this, curr);
				}
			}
		}
	}

	private void Grid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		if(mouseOnRow)
		{
			//browse to new row
			HitTestInfo hitPoint = HitTest(e.X, e.Y);
			int hitIndex = hitPoint.Row;
			//select if the point's on a row
			if(hitIndex >= 0)
			{
				this.Select(hitIndex);
			}
		}
		else
		{
			//user has clicked on empty area
		}
	}

	#endregion

	#region Notification Methods

	private void OnRowSelected()
	{
		if (RowSelected != null)
		{
			int objectID = GetObjectID();
			// Zero or -1 means no valid record, so Enter or a double click on an empty grid raises
			// nothing.
			if (objectID>0)	// Don't want to fire row selected if object is invalid
				RowSelected(this, objectID);
		}
	}

	#endregion

	#region Helper Methods
	/// <summary>
	/// Returns the primary objectid of the selected row. If no row is selected it returns -1
	/// </summary>
	/// <returns></returns>
	private int GetObjectID()
	{
		int selectedRowID = -1;
		if (DataSource != null)
		{
			CurrencyManager cm = (CurrencyManager)base.BindingContext[DataSource];
			// With an empty view there is no current row, so -1 is returned.
			if (cm.Count > 0)
				selectedRowID = (int)((DataRowView)cm.Current).Row[0];
		}
		return selectedRowID;
	}

	#endregion
	
	protected override void OnPaint(PaintEventArgs e)
	{
		try
		{
			base.OnPaint(e);
			lastPaintFailed = false;
		}
		catch 
		{
			try
			{
				// If there is no data in the grid and grid cannot paint it throws an exception.
				// We will try to Paint it again with no data, if it fails again will just leave it as is.
				if( this.IsHandleCreated )
				{
					// Invalidates only after the first failure in a row, so a grid that keeps
					// failing to paint does not start a repaint loop.
					if( !lastPaintFailed )
						this.Invalidate();
				}
			}
			catch
			{
			}
			lastPaintFailed = true;
		}
	}

	#endregion

	#region "Public Methods"

	private void Grid_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	{
		// Usually paint is called when the a "Select" is done in the List or Overview forms.
		if (VisibleRowCount > 0)
		{
			// Paint follows a programmatic select, so the current row and RowChanged are updated
			// here as well as in CurrentCellChanged.
			currenrRow = this.CurrentCell.RowNumber;
			if (RowChanged != null)
			{
				int curr = GetObjectID();
				if (curr > 0 && lastSelectedID != curr)
				{
					lastSelectedID = curr;
					RowChanged (this, curr);
				}
			}
		}
	}

	#endregion

	/// <summary>
	/// Registers a failure/exception in the log file TelnoFen.log
	/// </summary>
	/// <param name="exception">The exeption that should be recorded</param>
	private void LogError ( Exception exception )
	{
		try
		{
			string strLog = this.Name + " at: " + DateTime.Now.ToLongTimeString () + Environment.NewLine;
			strLog += "Type      : " + exception.GetType ().ToString () + Environment.NewLine;
			strLog += "Message   : " + exception.Message + Environment.NewLine;
			strLog += "Stacktrace: " + exception.StackTrace + Environment.NewLine;

			String strFileName = "TelnoFen.log";

			System.IO.StreamWriter streamWriter = new System.IO.StreamWriter (strFileName, true);
			streamWriter.WriteLine (strLog);
			streamWriter.Close ();
		}
		catch
		{
		}
	}

	private void dataGridFilterExtender1_BeforeFiltersChanging(object sender, System.EventArgs e)
	{
		HideEditTextBoxes();
	}

	private void HideEditTextBoxes()
	{
		try
		{
			// Only TextBox children are hidden; the grid's own scroll bars are left visible.
			foreach (System.Windows.Forms.Control control in this.Controls)
			{
				System.Windows.Forms.TextBox textBox = control as System.Windows.Forms.TextBox;
				if (textBox != null)
					textBox.Visible = false;
			}
		}
		catch
		{
		}
	}

	private void FilterGrid_KeyUp(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Delete){
			// The Delete key clears every filter.
			dataGridFilterExtender1.ClearFilters();
		}

	}

	private System.Windows.Forms.ContextMenu exportContextMenu;
	private System.Windows.Forms.MenuItem menuItemToExcel;
	private System.Windows.Forms.MenuItem menuItemToPrinter;
	private System.Windows.Forms.MenuItem menuItemToCSV;
	private System.ComponentModel.IContainer components = null;

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		GridExtensions.GridFilterFactories.DefaultGridFilterFactory gridFilterFactory1 = new GridExtensions.GridFilterFactories.DefaultGridFilterFactory();
		this.dataGridFilterExtender1 = new GridExtensions.DataGridFilterExtender( this.components );
		( (System.ComponentModel.ISupportInitialize)( this.dataGridFilterExtender1 ) ).BeginInit();
		( (System.ComponentModel.ISupportInitialize)( this ) ).BeginInit();
		this.SuspendLayout();
		dataGridFilterExtender1.DataGrid = this;
		gridFilterFactory1.CreateDistinctGridFilters = false;
		gridFilterFactory1.DefaultGridFilterType = typeof( GridExtensions.GridFilters.TextGridFilter );
		gridFilterFactory1.DefaultShowDateInBetweenOperator = false;
		gridFilterFactory1.DefaultShowNumericInBetweenOperator = false;
		gridFilterFactory1.HandleEnumerationTypes = true;
		gridFilterFactory1.MaximumDistinctValues = 20;
		this.dataGridFilterExtender1.FilterFactory = gridFilterFactory1;
		this.dataGridFilterExtender1.GridMode = GridExtensions.GridMode.Manual;
		this.dataGridFilterExtender1.KeepFilters = true;
		this.Paint += new System.Windows.Forms.PaintEventHandler( this.Grid_Paint );
		this.DoubleClick += new System.EventHandler( this.Grid_DoubleClick );
		this.MouseUp += new System.Windows.Forms.MouseEventHandler( this.Grid_MouseUp );
		this.CurrentCellChanged += new System.EventHandler( this.Grid_CurrentCellChanged );
		this.MouseDown += new System.Windows.Forms.MouseEventHandler( this.Grid_MouseDown );
		this.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.Grid_KeyPress );
		this.KeyUp += new System.Windows.Forms.KeyEventHandler( this.FilterGrid_KeyUp );
		( (System.ComponentModel.ISupportInitialize)( this.dataGridFilterExtender1 ) ).EndInit();
		( (System.ComponentModel.ISupportInitialize)( this ) ).EndInit();
		this.ResumeLayout( false );
	}
	#endregion

	}
}
