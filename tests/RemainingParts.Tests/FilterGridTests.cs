/*
 * Drives the FilterGrid control inside a Form over a four-row People table. Filter texts set on
 * the grid narrow the table's DefaultView, and the tests check the row counts and IDs left.
 */
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace RemainingParts.Tests
{
	public class FilterGridTests
	{
		/// <summary>
		/// Ann and Annika both contain "ann"; O'Brien* holds a quote and an asterisk so that
		/// literal matching can be checked.
		/// </summary>
		private static DataTable People()
		{
			DataTable t = new DataTable("People");
			t.Columns.Add("ID", typeof(int));
			t.Columns.Add("Name");
			t.Columns.Add("City");
			t.Rows.Add(1, "Ann", "Oslo");
			t.Rows.Add(2, "Bob", "Rome");
			t.Rows.Add(3, "Annika", "Bergen");
			t.Rows.Add(4, "O'Brien*", "Cork");
			return t;
		}

		[Fact]
		public void FiltersSetGetClearAndSurviveARefresh()
		{
			using (Form form = new Form())
			{
				FilterGrid.FilterGrid grid = new FilterGrid.FilterGrid();
				form.Controls.Add(grid);
				DataTable t = People();
				grid.InitializeFilter(t);

				// "ann" matches Ann and Annika regardless of case, leaving 2 rows; an empty text
				// does not filter.
				grid.SetFilters(new[] { "ann", "" });
				Assert.Equal(new[] { "ann", "" }, grid.GetFilters());
				Assert.Equal(2, t.DefaultView.Count);

				// Adding "berg" leaves only Annika in Bergen, ID 3.
				grid.SetFilters(new[] { "ann", "berg" });
				Assert.Equal(3, (int)t.DefaultView[0]["ID"]);
				Assert.Equal(1, t.DefaultView.Count);

				// a reload of the same grid puts the filters back (KeepFilters)
				grid.InitializeFilter(t);
				Assert.Equal(new[] { "ann", "berg" }, grid.GetFilters());
				Assert.Equal(1, t.DefaultView.Count);

				// Clearing resets every text to empty, and all 4 rows show again.
				grid.ClearFilters();
				Assert.Equal(new[] { "", "" }, grid.GetFilters());
				Assert.Equal(4, t.DefaultView.Count);

				// quotes and LIKE wildcards are matched as typed
				grid.SetFilters(new[] { "'brien*", "" });
				// Only O'Brien* (ID 4) contains "'brien*" literally.
				Assert.Equal(4, (int)t.DefaultView[0]["ID"]);
				Assert.Equal(1, t.DefaultView.Count);
			}
		}

		[Fact]
		public void ReadingTheSelectedRowsKeepsTheCurrentRow()
		{
			using (Form form = new Form())
			{
				FilterGrid.FilterGrid grid = new FilterGrid.FilterGrid();
				form.Controls.Add(grid);
				form.Show();
				grid.InitializeFilter(People());
				// Row 2 is made current and RowChanged is counted before Select(3) is called.
				grid.CurrentObjectID = 2;
				int changes = 0;
				grid.RowChanged += (sender, id) => changes++;
				grid.Select(3);

				// Reading SelectedRows must not move the current row or raise RowChanged.
				Assert.Equal(new[] { 2, 4 }, grid.SelectedRows);
				Assert.Equal(2, grid.CurrentObjectID);
				Assert.Equal(0, changes);
			}
		}
	}
}
