/*
 * Fills the two designer-built timeline controls with sample data when the form loads. The simple
 * timeline gets four items placed two to five days from today. The complex one first gets five
 * named categories, then four one-day items that name their category. Each control is cleared
 * first, and OnDatesDisplayedChanged is called only after its items are added.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Alvovio.VPro.VProUI
{
	public partial class TimeLineExampleForm : Form
	{
		public TimeLineExampleForm()
		{
			// InitializeComponent builds the timelines and hooks Load to the handler below, so it
			// must run before Load fires.
			InitializeComponent();
		}

		private void TimeLineExampleForm_Load(object sender, EventArgs e)
		{
			timelineComplex.ClearItems();
			timelineSimple.ClearItems();
			timelineSimple.AddTimeLineItem(new TimeLineItem(DateTime.Today.AddDays(3), Color.Blue, "Category1", "Category1", "One"));
			timelineSimple.AddTimeLineItem(new TimeLineItem(DateTime.Today.AddDays(4), Color.Green, "Category1", "Category1", "Two"));
			timelineSimple.AddTimeLineItem(new TimeLineItem(DateTime.Today.AddDays(2), Color.Red, "Category2", "Category2", "Three"));
			timelineSimple.AddTimeLineItem(new TimeLineItem(DateTime.Today.AddDays(5), Color.Orange, "Category2", "Category2", "Four"));
			timelineSimple.OnDatesDisplayedChanged();

			// Categories are added before any item, and the items below name them by these
			// first-argument strings.
			timelineComplex.AddTimeLineCategory("System (C:\\)", "System (C:\\)", 1, null, null, null);
			timelineComplex.AddTimeLineCategory("Data (D:\\)", "Data (D:\\)", 2, null, null, null);
			timelineComplex.AddTimeLineCategory("Apps (E:\\)", "Apps (E:\\) Display Name", 3, null, null, null);
			timelineComplex.AddTimeLineCategory("Backup (F:\\)", "Backup (F:\\)", 0, null, null, null);
			timelineComplex.AddTimeLineCategory("Files and Folders", "Files and Folders", -1, null, new Font("Tahoma", 10, FontStyle.Bold), null);

			// EndTime is StartTime plus one day, so this item runs from today+3 to today+4.
			// ImageIndex 0 is keyed "Drive.png" in timeLineImageList, this control's
			// ItemImageList.
			TimeLineItem itm = new TimeLineItem();
			itm.CategoryName = "System (C:\\)";
			itm.StartTime = DateTime.Today.AddDays(3);
			itm.EndTime = itm.StartTime.AddDays(1);
			itm.Text = "Text";
			itm.Color = Color.Red;
			itm.ImageIndex = 0;
			timelineComplex.AddTimeLineItem(itm);

			// A new object is created for each item, so the one already added is left unchanged.
			itm = new TimeLineItem();
			itm.CategoryName = "Files and Folders";
			itm.StartTime = DateTime.Today.AddDays(2);
			itm.EndTime = itm.StartTime.AddDays(1);
			itm.Text = "Text";
			itm.Color = Color.Red;
			// Index 1 is keyed "Folder.png" in the same list.
			itm.ImageIndex = 1;
			timelineComplex.AddTimeLineItem(itm);

			itm = new TimeLineItem();
			itm.CategoryName = "Files and Folders";
			itm.StartTime = DateTime.Today;
			itm.EndTime = itm.StartTime.AddDays(1);
			itm.Text = "Text";
			itm.Color = Color.Red;
			itm.ImageIndex = 1;
			timelineComplex.AddTimeLineItem(itm);

			itm = new TimeLineItem();
			itm.CategoryName = "System (C:\\)";
			itm.StartTime = DateTime.Today.AddDays(4);
			itm.EndTime = itm.StartTime.AddDays(1);
			itm.Text = "Text";
			itm.Color = Color.Red;
			itm.ImageIndex = 0;
			timelineComplex.AddTimeLineItem(itm);

			// Called once, after all four items are added.
			timelineComplex.OnDatesDisplayedChanged();
		}
	}
}
