using System;
using System.Drawing;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// One entry of a TimeLine category: the day it falls on, its marker color or image, and what
    /// the page that added it keeps in Tag. TimeLineElement draws it and sets Element.
    /// </summary>
    public class TimeLineItem
    {
        public DateTime StartTime;
        public DateTime EndTime;
        public Color Color = Color.White;
        public Color TextColor = Color.Black;
        public string CategoryName;
        public string CategoryDisplayName;
        public string Text;
        public string ToolTipText;
        public string Type;
        public int ImageIndex = -1;
        public bool ShowMenu = true;
        public object Tag;
        public TimeLineElement Element;

        public TimeLineItem()
        {
        }

        public TimeLineItem(DateTime startTime, Color color, string categoryName, string categoryDisplayName, string text)
        {
            StartTime = startTime;
            EndTime = startTime.AddDays(1);
            Color = color;
            CategoryName = categoryName;
            CategoryDisplayName = categoryDisplayName;
            Text = text;
        }
    }
}
