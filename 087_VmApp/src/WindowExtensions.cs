using System;
using System.Windows;
using System.Windows.Interop;
using Forms = System.Windows.Forms;

namespace VmApp
{
    internal static class WindowExtensions
    {
        public static void BeginInvoke(this Window window, Action action)
        {
            window.Dispatcher.BeginInvoke(action);
        }

        /// <summary>
        /// The cursor position on the screen, in the window's device-independent units.
        /// </summary>
        public static Point GetMousePosition(this Window window)
        {
            var pos = Forms.Control.MousePosition;
            return FromDevice(window, new Point(pos.X, pos.Y));
        }

        /// <summary>
        /// Moves location onto an edge of the working area when the window would come within
        /// snapDistance of it.
        /// </summary>
        public static Point SnapToScreenEdge(this Window window, int snapDistance, Point location)
        {
            var area = WorkingArea(window);
            if (Math.Abs(location.X - area.Left) <= snapDistance)
                location.X = area.Left;
            else if (Math.Abs(area.Right - (location.X + window.ActualWidth)) <= snapDistance)
                location.X = area.Right - window.ActualWidth;
            if (Math.Abs(location.Y - area.Top) <= snapDistance)
                location.Y = area.Top;
            else if (Math.Abs(area.Bottom - (location.Y + window.ActualHeight)) <= snapDistance)
                location.Y = area.Bottom - window.ActualHeight;
            return location;
        }

        /// <summary>
        /// The height from the window's top to the bottom of the working area it is on.
        /// </summary>
        public static double GetAvailableScreenHeight(this Window window)
        {
            return Math.Max(0, WorkingArea(window).Bottom - window.Top);
        }

        private static Rect WorkingArea(Window window)
        {
            var area = Forms.Screen.FromHandle(new WindowInteropHelper(window).Handle).WorkingArea;
            return new Rect(FromDevice(window, new Point(area.Left, area.Top)), FromDevice(window, new Point(area.Right, area.Bottom)));
        }

        private static Point FromDevice(Window window, Point point)
        {
            var source = PresentationSource.FromVisual(window);
            return source == null ? point : source.CompositionTarget.TransformFromDevice.Transform(point);
        }
    }
}
