/*
 * Base for input filters bound either to a reflected property or to a DataColumn. Each constructor
 * sets only one of the two, and subclasses test property for null to pick the source. Styles for
 * the generated controls come from one shared theme dictionary, loaded in the static constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using System.Data;

namespace ObmeLix.UIControl.Filter
{
    internal abstract class BaseFilter : IFilter
    {
        private static ResourceDictionary resource;

        protected PropertyInfo property;

        protected string header;
        protected DataColumn dataColumn;

        static BaseFilter()
        {
            resource = new ResourceDictionary();
            resource.Source = new System.Uri("pack://application:,,,/Dashboard.UIControl;component/Themes/Theme.xaml");
        }

        public BaseFilter(PropertyInfo property)
        {
            this.property = property;
        }

        public BaseFilter(DataColumn dataColumn)
        {
            this.dataColumn = dataColumn;
        }

        protected object FindResource(string name)
        {
            return resource[name];
        }

        public UIElement GetLabel(string header)
        {
            // Kept so subclasses can name the field in CheckInput errors; it stays null until
            // GetLabel runs.
            this.header = header;

            return new Label() { Content = header, Style = (Style)FindResource("SearchCaptionLabelStyle") };
        }

        public abstract UIElement GetInput();

        public abstract bool Filter(object value);

        public abstract void Clear();

        public abstract void CheckInput();
    }
}
