using Infragistics.Windows.Chart;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// The point parameters of the scatter-line charts: the x index and the y value of a point.
    /// </summary>
    public static class ChartParameters
    {
        public const ChartParameterType IndexNo = ChartParameterType.ValueX;
        public const ChartParameterType YValue = ChartParameterType.ValueY;
    }
}
