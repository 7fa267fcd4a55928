// Stand-in for the Nevron chart control (a vendor library no package serves), with the members the
// console's storage pane uses: one chart holding a pie series, a legend and footer labels. It draws
// the pie slices (with their detachments), the legend items and the labels with GDI+, and hit-tests
// the slices.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nevron.GraphicsCore;
using Nevron.Standard;

namespace Nevron.GraphicsCore
{
    public enum RenderDevice { GDI, OpenGL }
    public enum FrameType { None, Standard }
    public enum PredefinedProjection { Isometric }
}

namespace Nevron.Standard
{
    public enum ShadowType { None, Solid }
    public enum HorzAlign { Left, Center, Right }
    public enum VertAlign { Top, Middle, Bottom }
    public enum CursorType { Default, Hand }

    [Serializable] public class NBackground { public FrameType FrameType = FrameType.Standard; }
    [Serializable] public class NBackplane { public bool Visible = true; }
    [Serializable] public class NShadow { public ShadowType Type; }

    [Serializable]
    public class NTextProps
    {
        public NBackplane Backplane = new NBackplane();
        public NShadow Shadow = new NShadow();
        public HorzAlign HorzAlign;
        public VertAlign VertAlign;
        public Font Font = new Font(FontFamily.GenericSansSerif, 9f);
    }

    [Serializable]
    public class NLabel
    {
        public string Text;
        public NTextProps TextProps = new NTextProps();
        public float HorizontalMargin;
        public float VerticalMargin;
    }

    [Serializable]
    public class NLabelCollection : List<NLabel>
    {
        /// <summary>A label whose margins are percentages of the control's size from its top left.</summary>
        public NLabel AddFooter(string text)
        {
            NLabel label = new NLabel { Text = text };
            Add(label);
            return label;
        }
    }

    [Serializable] public class NWatermarkCollection : List<object> { }
    [Serializable] public class NFillEffect { public Color Color; public NFillEffect() { } public NFillEffect(Color color) { Color = color; } }
    [Serializable] public class NLineProperties { public float Width = 1; }
}

namespace Nevron.NChart
{
    public enum SeriesType { Pie }
    public enum PieStyle { Flat, ThreeDEdged }
    public enum AppearanceFillMode { Automatic }
    public enum SeriesLegendMode { None, SeriesLabels }
    public enum DataLabelsMode { None, Every }
    public enum SeriesTooltipMode { None, Point }
    public enum SeriesCursorMode { None, Point }
    public enum SeriesURLMode { None, Point }
    public enum LegendExpandMode { AutomaticHorizontalAndVertical }
    public enum LegendMode { None, SeriesLabels }
    public enum PredefinedChartStyle { Classic_3D }
    public enum MarginMode { Percentage }
    public enum LightScheme { Effect_Fall }

    [Serializable] public class NSettings { public RenderDevice RenderDevice; }
    [Serializable] public class NInteractivityOperation { }
    [Serializable] public class NTooltipInteractivityOperation : NInteractivityOperation { public int AutoPopDelay, InitialDelay, ReshowDelay; }
    [Serializable] public class NCursorChangeInteractivityOperation : NInteractivityOperation { }
    [Serializable] public class NInteractivityOperationsCollection : List<NInteractivityOperation> { }

    [Serializable] public class NView { public PredefinedProjection Projection; public void SetPredefinedProjection(PredefinedProjection p) { Projection = p; } }
    [Serializable] public class NLightModel { public LightScheme Scheme; public void SetPredefinedScheme(LightScheme s) { Scheme = s; } }
    [Serializable] public class NAppearance { public AppearanceFillMode FillMode; }
    [Serializable] public class NSeriesLegend { public SeriesLegendMode Mode; public string Format; }
    [Serializable] public class NDataLabels { public DataLabelsMode Mode; public string Format; }

    [Serializable]
    public class NSeriesInteractivity
    {
        /// <summary>
        /// OnPaint and HitTest never read these modes or lists, and the control never reads its
        /// InteractivityOperations, so no tooltip or hand cursor appears on hover as it does in
        /// Nevron.
        /// </summary>
        public SeriesTooltipMode TooltipMode;
        public SeriesCursorMode CursorMode;
        public SeriesURLMode URLMode;
        public List<string> Tooltips = new List<string>();
        public List<string> URLs = new List<string>();
        public List<CursorType> Cursors = new List<CursorType>();
    }

    [Serializable]
    public class NDetachments : List<float>
    {
        /// <summary>Sets count detachments, each a random value between min and max.</summary>
        public void FillRandomRange(int count, double min, double max)
        {
            Random random = new Random();
            Clear();
            for (int i = 0; i < count; i++)
                Add((float)(min + random.NextDouble() * (max - min)));
        }
    }

    [Serializable] public abstract class NSeriesBase { }

    [Serializable]
    public class NPieSeries : NSeriesBase
    {
        /// <summary>
        /// OnPaint reads neither PieStyle, PieEdgePercent nor DataLabels and draws every series as
        /// flat GDI+ slices. Nevron renders the edged 3D style and the data labels the series asks
        /// for.
        /// </summary>
        public PieStyle PieStyle;
        public float PieEdgePercent;
        public NAppearance Appearance = new NAppearance();
        public NSeriesLegend Legend = new NSeriesLegend();
        public NDataLabels DataLabels = new NDataLabels();
        public NSeriesInteractivity Interactivity = new NSeriesInteractivity();
        public List<double> Values = new List<double>();
        public List<string> Labels = new List<string>();
        public List<NFillEffect> FillEffects = new List<NFillEffect>();
        public NDetachments Detachments = new NDetachments();

        public void Add(double value, string label, NFillEffect fill, NLineProperties line)
        {
            Values.Add(value);
            Labels.Add(label);
            FillEffects.Add(fill);
        }
    }

    [Serializable]
    public class NSeriesCollection : List<NSeriesBase>
    {
        public NSeriesBase Add(SeriesType type)
        {
            NPieSeries series = new NPieSeries();
            Add(series);
            return series;
        }
    }

    [Serializable]
    public class NChart
    {
        public PredefinedChartStyle PredefinedChartStyle;
        public float Height = 100;
        public MarginMode MarginMode;
        public RectangleF Margins = new RectangleF(5, 5, 90, 90);
        public NView View = new NView();
        public NLightModel LightModel = new NLightModel();
        public NSeriesCollection Series = new NSeriesCollection();
    }

    [Serializable] public class NChartCollection : List<NChart> { }

    [Serializable]
    public class NLegendDataItem
    {
        public string Text;
        public NLegendItemInteractivity Interactivity = new NLegendItemInteractivity();
        public NFillEffect MarkFillEffect = new NFillEffect();
    }

    [Serializable] public class NLegendItemInteractivity { public string Tooltip; }

    [Serializable]
    public class NLegendData
    {
        public LegendExpandMode ExpandMode;
        public int ColCount = 1;
        public NLineProperties OutlineHorizontalLinesProps = new NLineProperties();
        public NLineProperties OutlineVerticalLinesProps = new NLineProperties();
        public NLineProperties VerticalLinesProps = new NLineProperties();
        public NLineProperties HorizontalLinesProps = new NLineProperties();
        public List<NLegendDataItem> Items = new List<NLegendDataItem>();
    }

    [Serializable]
    public class NLegend
    {
        public HorzAlign HorzAlign;
        public VertAlign VertAlign;
        public float HorizontalMargin;
        public float VerticalMargin;
        public LegendMode Mode;
        public NLegendData Data = new NLegendData();
        public NBackplane Backplane = new NBackplane();
    }

    [Serializable] public class NLegendCollection : List<NLegend> { }

    public class NHitTestResult
    {
        public int DataPointIndex = -1;
        public object Object;
    }

    public class NChartControl : Control
    {
        /// <summary>
        /// RenderDevice is never read; drawing is always GDI+ in OnPaint, while Nevron switches to
        /// OpenGL when that device is chosen.
        /// </summary>
        public NSettings Settings = new NSettings();
        public NBackground Background = new NBackground();
        public NChartCollection Charts = new NChartCollection { new NChart() };
        public NLegendCollection Legends = new NLegendCollection { new NLegend() };
        public NLabelCollection Labels = new NLabelCollection();
        public NWatermarkCollection Watermarks = new NWatermarkCollection();
        public NInteractivityOperationsCollection InteractivityOperations = new NInteractivityOperationsCollection();

        public NChartControl()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        private RectangleF PieBounds(NChart chart)
        {
            float size = Math.Min(Width * chart.Margins.Width / 100, chart.Height);
            return new RectangleF(Width * chart.Margins.X / 100, Height * chart.Margins.Y / 100, size, size);
        }

        /// <summary>The slice under a point of the control, if any.</summary>
        public NHitTestResult HitTest(int x, int y)
        {
            NHitTestResult result = new NHitTestResult();
            foreach (NChart chart in Charts)
                foreach (NPieSeries pie in chart.Series)
                {
                    RectangleF r = PieBounds(chart);
                    double dx = x - (r.X + r.Width / 2), dy = y - (r.Y + r.Height / 2);
                    if (dx * dx + dy * dy > r.Width * r.Width / 4)
                        continue;
                    double angle = (Math.Atan2(dy, dx) * 180 / Math.PI + 360) % 360, start = 0, total = Total(pie);
                    for (int i = 0; i < pie.Values.Count && total > 0; i++)
                    {
                        double sweep = pie.Values[i] / total * 360;
                        if (angle >= start && angle < start + sweep)
                        {
                            result.DataPointIndex = i;
                            result.Object = pie;
                        }
                        start += sweep;
                    }
                }
            return result;
        }

        private static double Total(NPieSeries pie)
        {
            double total = 0;
            foreach (double v in pie.Values)
                total += v;
            return total;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (NChart chart in Charts)
                foreach (NPieSeries pie in chart.Series)
                {
                    RectangleF r = PieBounds(chart);
                    double total = Total(pie);
                    float start = 0;
                    for (int i = 0; i < pie.Values.Count && total > 0; i++)
                    {
                        float sweep = (float)(pie.Values[i] / total * 360);
                        float detach = i < pie.Detachments.Count ? pie.Detachments[i] : 0;
                        double mid = (start + sweep / 2) * Math.PI / 180;
                        RectangleF slice = r;
                        slice.Offset((float)(Math.Cos(mid) * detach), (float)(Math.Sin(mid) * detach));
                        using (SolidBrush brush = new SolidBrush(pie.FillEffects[i].Color))
                            g.FillPie(brush, slice.X, slice.Y, slice.Width, slice.Height, start, sweep);
                        start += sweep;
                    }
                }
            foreach (NLegend legend in Legends)
            {
                float y = Height * legend.VerticalMargin / 100;
                foreach (NLegendDataItem item in legend.Data.Items)
                {
                    using (SolidBrush brush = new SolidBrush(item.MarkFillEffect.Color))
                        g.FillRectangle(brush, Width * legend.HorizontalMargin / 100, y + 3, 10, 10);
                    g.DrawString(item.Text, Font, Brushes.Black, Width * legend.HorizontalMargin / 100 + 14, y);
                    y += Font.Height + 2;
                }
            }
            foreach (NLabel label in Labels)
                g.DrawString(label.Text, label.TextProps.Font, Brushes.Black, Width * label.HorizontalMargin / 100, Height * label.VerticalMargin / 100);
        }
    }
}
