using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using GridExtensions.GridFilterFactories;

namespace GridExtensions
{
	/// <summary>
	/// Puts one filter box above each column of a DataGrid bound to a DataTable and filters the
	/// table's default view by what is typed into them (all boxes joined with AND).
	/// </summary>
	public class DataGridFilterExtender : Component, ISupportInitialize
	{
		private DataGrid dataGrid;
		private DataTable table;
		private DataGridTableStyle tableStyle;
		private string[] columns = new string[0];
		private IGridFilter[] filters = new IGridFilter[0];
		private FilterPosition filterBoxPosition = FilterPosition.Top;
		private bool settingFilters;
		// The boxes sit in a bar of their own, so the grid's edit text boxes stay its only TextBox children.
		private readonly Panel filterBar = new Panel();

		public event EventHandler BeforeFiltersChanging;

		public DataGridFilterExtender(IContainer container)
		{
			container.Add(this);
		}

		public DefaultGridFilterFactory FilterFactory { get; set; } = new DefaultGridFilterFactory();
		public GridMode GridMode { get; set; }
		/// <summary>Whether the grid's owner should put the filters back after a reload.</summary>
		public bool KeepFilters { get; set; }

		public DataGrid DataGrid
		{
			get { return dataGrid; }
			set
			{
				if (dataGrid != null)
				{
					dataGrid.Controls.Remove(filterBar);
					dataGrid.DataSourceChanged -= OnGridChanged;
					dataGrid.TableStyles.CollectionChanged -= OnGridChanged;
					dataGrid.Layout -= OnGridLayout;
				}
				dataGrid = value;
				if (dataGrid != null)
				{
					dataGrid.Controls.Add(filterBar);
					dataGrid.DataSourceChanged += OnGridChanged;
					dataGrid.TableStyles.CollectionChanged += OnGridChanged;
					dataGrid.Layout += OnGridLayout;
				}
				RebuildFilters();
			}
		}

		public FilterPosition FilterBoxPosition
		{
			get { return filterBoxPosition; }
			set
			{
				filterBoxPosition = value;
				PlaceFilterBoxes();
			}
		}

		public void BeginInit() { }
		public void EndInit() { }

		public IGridFilter[] GetGridFilters()
		{
			return filters;
		}

		/// <summary>The text of each filter box, in column order.</summary>
		public string[] GetFilters()
		{
			if (table == null)
				throw new InvalidOperationException("The grid has no DataTable to filter.");
			return Array.ConvertAll(filters, f => f.FilterText);
		}

		public void SetFilters(string[] filterTexts)
		{
			if (filterTexts == null)
				return;
			SetAll(i => i < filterTexts.Length ? filterTexts[i] : "");
		}

		public void ClearFilters()
		{
			SetAll(i => "");
		}

		private void SetAll(Func<int, string> text)
		{
			settingFilters = true;
			try
			{
				for (int i = 0; i < filters.Length; i++)
					filters[i].FilterText = text(i);
			}
			finally
			{
				settingFilters = false;
			}
			ApplyFilters();
		}

		private void ApplyFilters()
		{
			if (table == null)
				return;
			if (BeforeFiltersChanging != null)
				BeforeFiltersChanging(this, EventArgs.Empty);
			List<string> parts = new List<string>();
			for (int i = 0; i < filters.Length; i++)
			{
				string filter = filters[i].GetFilter(columns[i]);
				if (filter.Length > 0)
					parts.Add(filter);
			}
			table.DefaultView.RowFilter = string.Join(" AND ", parts.ToArray());
		}

		private void OnGridChanged(object sender, EventArgs e)
		{
			RebuildFilters();
		}

		// One box per column the grid shows: the columns of its first table style, or of the table.
		private void RebuildFilters()
		{
			foreach (IGridFilter filter in filters)
			{
				filterBar.Controls.Remove(filter.FilterControl);
				filter.FilterControl.Dispose();
			}
			if (tableStyle != null)
				tableStyle.GridColumnStyles.CollectionChanged -= OnGridChanged;

			table = dataGrid == null ? null : dataGrid.DataSource as DataTable;
			tableStyle = table != null && dataGrid.TableStyles.Count > 0 ? dataGrid.TableStyles[0] : null;
			List<string> names = new List<string>();
			if (tableStyle != null)
			{
				tableStyle.GridColumnStyles.CollectionChanged += OnGridChanged;
				foreach (DataGridColumnStyle style in tableStyle.GridColumnStyles)
				{
					names.Add(style.MappingName);
					style.WidthChanged -= OnGridLayout;
					style.WidthChanged += OnGridLayout;
				}
			}
			else if (table != null)
			{
				foreach (DataColumn column in table.Columns)
					names.Add(column.ColumnName);
			}
			columns = names.ToArray();
			filters = new IGridFilter[columns.Length];
			for (int i = 0; i < columns.Length; i++)
			{
				filters[i] = FilterFactory.CreateGridFilter(table.Columns[columns[i]]);
				filters[i].Changed += delegate { if (!settingFilters) ApplyFilters(); };
				filterBar.Controls.Add(filters[i].FilterControl);
			}
			ApplyFilters();
			PlaceFilterBoxes();
		}

		private void OnGridLayout(object sender, EventArgs e)
		{
			PlaceFilterBoxes();
		}

		// The bar lies over the grid's caption, each box as wide as its column.
		private void PlaceFilterBoxes()
		{
			if (dataGrid == null)
				return;
			int x = dataGrid.RowHeadersVisible ? dataGrid.RowHeaderWidth : 0;
			int height = 0;
			for (int i = 0; i < filters.Length; i++)
			{
				Control box = filters[i].FilterControl;
				int width = tableStyle != null ? tableStyle.GridColumnStyles[i].Width : dataGrid.PreferredColumnWidth;
				box.SetBounds(x, 0, width, box.Height);
				height = box.Height;
				x += width;
			}
			filterBar.SetBounds(0, 0, x, height);
			filterBar.Visible = filterBoxPosition == FilterPosition.Top && filters.Length > 0;
		}
	}

	public static class DataGridStyleCreator
	{
		/// <summary>
		/// A table style with a text column (check box column for bool) for each column of the table,
		/// added to the grid's table styles when addToGrid is set.
		/// </summary>
		public static DataGridTableStyle CreateTableStyle(DataTable table, DataGrid grid, bool addToGrid)
		{
			DataGridTableStyle style = new DataGridTableStyle();
			style.MappingName = table.TableName;
			PropertyDescriptorCollection properties = ((ITypedList)table.DefaultView).GetItemProperties(null);
			foreach (DataColumn column in table.Columns)
			{
				PropertyDescriptor property = properties[column.ColumnName];
				DataGridColumnStyle columnStyle = column.DataType == typeof(bool)
					? (DataGridColumnStyle)new DataGridBoolColumn(property)
					: new DataGridTextBoxColumn(property);
				columnStyle.MappingName = column.ColumnName;
				columnStyle.HeaderText = column.Caption;
				style.GridColumnStyles.Add(columnStyle);
			}
			if (addToGrid)
				grid.TableStyles.Add(style);
			return style;
		}
	}
}
