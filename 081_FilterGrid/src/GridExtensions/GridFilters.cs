using System;
using System.Windows.Forms;

namespace GridExtensions
{
	/// <summary>Where the filter boxes of a DataGridFilterExtender are shown.</summary>
	public enum FilterPosition
	{
		Top,
		Hidden
	}

	/// <summary>In Manual mode the grid's owner makes the table styles (see DataGridStyleCreator).</summary>
	public enum GridMode
	{
		Manual
	}

	/// <summary>One filter box of one column.</summary>
	public interface IGridFilter
	{
		Control FilterControl { get; }
		string FilterText { get; set; }
		/// <summary>Row filter expression for the column, or empty when the box is empty.</summary>
		string GetFilter(string columnName);
		event EventHandler Changed;
	}
}

namespace GridExtensions.GridFilters
{
	/// <summary>Text box filter: keeps the rows whose value, as text, contains the typed text.</summary>
	public class TextGridFilter : IGridFilter
	{
		private readonly TextBox textBox = new TextBox();

		public event EventHandler Changed;

		public TextGridFilter()
		{
			textBox.TextChanged += delegate { if (Changed != null) Changed(this, EventArgs.Empty); };
		}

		public Control FilterControl { get { return textBox; } }

		public string FilterText
		{
			get { return textBox.Text; }
			set { textBox.Text = value ?? ""; }
		}

		public string GetFilter(string columnName)
		{
			if (textBox.Text.Length == 0)
				return "";
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			foreach (char c in textBox.Text)
			{
				if ("[]*%".IndexOf(c) >= 0)
					text.Append('[').Append(c).Append(']');
				else
					text.Append(c == '\'' ? "''" : c.ToString());
			}
			return string.Format("CONVERT([{0}], 'System.String') LIKE '*{1}*'", columnName.Replace("]", "\\]"), text);
		}
	}
}

namespace GridExtensions.GridFilterFactories
{
	public class DefaultGridFilterFactory
	{
		public bool CreateDistinctGridFilters { get; set; }
		public Type DefaultGridFilterType { get; set; } = typeof(GridFilters.TextGridFilter);
		public bool DefaultShowDateInBetweenOperator { get; set; }
		public bool DefaultShowNumericInBetweenOperator { get; set; }
		public bool HandleEnumerationTypes { get; set; }
		public int MaximumDistinctValues { get; set; }

		public IGridFilter CreateGridFilter(System.Data.DataColumn column)
		{
			return (IGridFilter)Activator.CreateInstance(DefaultGridFilterType);
		}
	}
}
