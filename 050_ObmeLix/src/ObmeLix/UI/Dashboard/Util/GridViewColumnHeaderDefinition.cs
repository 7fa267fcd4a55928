/*
 * Describes one grid column by its header text, binding path, and an optional value converter with
 * its parameter.
 */
using System.Windows.Data;

namespace ObmeLix.UI.Dashboard.Util
{
    public class GridViewColumnHeaderDefinition
    {
        public string Header { get; set; }

        public string BindingPath { get; set; }

        public IValueConverter Converter { get; set; }

        public object ConverterParameters { get; set; }
    }
}
