// Stand-in for the Infragistics WPF chart (Infragistics3.Wpf.Chart.v8.1): the chart's data model
// (series, data points and their parameters, axes, legend) with the members the dashboard and the
// report service use. It keeps what it is handed; it draws no chart.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://infragistics.com/Chart", "Infragistics.Windows.Chart")]

namespace Infragistics.Windows.Chart
{
    public enum ChartType
    {
        Column, Bar, Pie, Line, Scatter, ScatterLine, StackedColumn, Table, Area, PointLine,
        PieChart = Pie,
        LineChartType = Line,
        PointChartType = Scatter,
    }

    public enum AxisType { PrimaryX, PrimaryY, Category, Numeric }

    public enum ChartParameterType
    {
        ValueX, ValueY, Exploded, ExplodedRadius, IsSelected, AddText, Tag4,
        IsExploded = Exploded, Explode = Exploded, DoExplode = Exploded, ExplodedPie = Exploded,
        PieChart_ExplodedPieSlice = Exploded,
        Offset = ExplodedRadius, Pie_Offset = ExplodedRadius, PieDistance = ExplodedRadius,
        ExplodeOutside = ExplodedRadius,
    }

    /// <summary>
    /// Unlike the real XamChart, which renders its series, this stub has no template or drawing
    /// code, so it only holds the series, axes and legend it is given and shows nothing on screen.
    /// </summary>
    public class XamChart : Control
    {
        public XamChart()
        {
            Series = new SeriesCollection(this);
            Legend = new Legend();
        }

        public SeriesCollection Series { get; }
        public AxisCollection Axes { get; } = new AxisCollection();
        public Legend Legend { get; set; }

        public event EventHandler<DataBindEventArgs> DataBind;

        /// <summary>The series or data point under the mouse: the element the event was raised on.</summary>
        public HitTestArgs HitTest(MouseEventArgs e)
        {
            return new HitTestArgs { SelectedObject = e.OriginalSource as DataPoint ?? (object)(e.OriginalSource as Series) };
        }

        internal void Adopt(object child) { AddLogicalChild(child); }

        internal void OnDataBind() { DataBind?.Invoke(this, new DataBindEventArgs()); }
    }

    public class SeriesCollection : ObservableCollection<Series>
    {
        readonly XamChart owner;
        internal SeriesCollection(XamChart owner) { this.owner = owner; }
        protected override void InsertItem(int index, Series item)
        {
            base.InsertItem(index, item);
            owner.Adopt(item);
        }
    }

    public class DataBindEventArgs : EventArgs { }

    public class HitTestArgs : EventArgs
    {
        public object SelectedObject { get; set; }
    }

    /// <summary>
    /// A series filled from DataSource: one data point per row or item, its label and value taken
    /// from the fields DataMapping names ("Label = Date; Value = Failed"); without a mapping, the
    /// first field is the label and the second the value.
    /// </summary>
    public abstract class DataPointSeries : FrameworkContentElement
    {
        object dataSource;

        protected DataPointSeries() { DataPoints = new DataPointCollection(this); }

        public DataPointCollection DataPoints { get; }
        public string DataMapping { get; set; }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Bind(); }
        }

        void Bind()
        {
            DataPoints.Clear();
            IEnumerable rows = dataSource is DataTable ? ((DataTable)dataSource).DefaultView : dataSource as IEnumerable;
            if (rows == null)
                return;
            var map = (DataMapping ?? "").Split(';').Select(m => m.Split('=')).Where(m => m.Length == 2)
                .ToDictionary(m => m[0].Trim(), m => m[1].Trim(), StringComparer.OrdinalIgnoreCase);
            foreach (object row in rows)
            {
                PropertyDescriptorCollection fields = TypeDescriptor.GetProperties(row);
                Func<string, int, object> field = (name, index) =>
                    map.ContainsKey(name) ? fields[map[name]]?.GetValue(row) : (fields.Count > index ? fields[index].GetValue(row) : null);
                object label = field("Label", 0), value = field("Value", 1);
                DataPoints.Add(new DataPoint
                {
                    Label = label == null ? null : label.ToString(),
                    Value = value == null || value is DBNull ? 0 : Convert.ToDouble(value),
                });
            }
            (Parent as XamChart)?.OnDataBind();
        }

        internal void Adopt(DataPoint point) { AddLogicalChild(point); }
    }

    public class Series : DataPointSeries
    {
        public ChartType ChartType { get; set; }
        public string Label { get; set; }
        public Brush Fill { get; set; }
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; }
        public object ExtraParameters { get; set; }
    }

    public class DataPointCollection : ObservableCollection<DataPoint>
    {
        readonly DataPointSeries owner;
        internal DataPointCollection(DataPointSeries owner) { this.owner = owner; }
        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            owner.Adopt(item);
        }
    }

    public class DataPoint : FrameworkContentElement
    {
        public static readonly DependencyProperty MarkerProperty =
            DependencyProperty.Register("Marker", typeof(Marker), typeof(DataPoint));

        public DataPoint() { ChartParameters = new ChartParameterCollection(); }

        public double Value { get; set; }
        public string Label { get; set; }
        public Brush Fill { get; set; }
        public object ExtraParameters { get; set; }
        public ChartParameterCollection ChartParameters { get; }
        public Marker Marker
        {
            get { return (Marker)GetValue(MarkerProperty); }
            set { SetValue(MarkerProperty, value); }
        }
    }

    public class ChartParameter
    {
        public ChartParameter() { }
        public ChartParameter(ChartParameterType type, object value) { Type = type; Value = value; }
        public ChartParameterType Type { get; set; }
        public object Value { get; set; }
    }

    public class ChartParameterCollection : Collection<ChartParameter>
    {
        public void Add(ChartParameterType type, object value) { Add(new ChartParameter(type, value)); }
    }

    public class Marker
    {
        public string Format { get; set; }
        public double MarkerSize { get; set; }
    }

    public class Label
    {
        public string Format { get; set; }
    }

    public class Axis
    {
        public Axis() { Label = new Label(); }
        public AxisType AxisType { get; set; }
        public bool AutoRange { get; set; }
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public double Unit { get; set; }
        public Label Label { get; set; }
    }

    public class AxisCollection : ObservableCollection<Axis> { }

    public class Legend
    {
        public bool Visible { get; set; } = true;
    }
}
