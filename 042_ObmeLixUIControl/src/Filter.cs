using System.Collections.Generic;
using System.Windows;

namespace ObmeLix.UIControl 
{    
    /// <summary>
    /// Control data type.
    /// </summary>
    public enum ControlDataType
    {
        /// <summary>
        /// Integer.
        /// </summary>
        Integer,
        /// <summary>
        /// UnsignedInteger.
        /// </summary>
        UnsignedInteger,
        /// <summary>
        /// Text.
        /// </summary>
        Text
    }

    /// <summary>
    /// Dashboard filter by node group.
    /// </summary>
    public interface IDashboardFilter
    {
        /// <summary>
        /// All node groups.
        /// </summary>
        IEnumerable<string> AllNodeGroups { get; set; }

        /// <summary>
        /// Enables or disables the node group filter.
        /// </summary>
        /// <param name="isEnable">Whether the filter is enabled.</param>
        /// <param name="group">The node group.</param>
        void SetNodeGroupFilter(bool isEnable, string group);
    }

    /// <summary>
    /// A single filter input. It supplies its label and input elements, checks and clears the
    /// input, and tests values against it.
    /// </summary>
    internal interface IFilter
    {
        UIElement GetLabel(string header);

        UIElement GetInput();

        void CheckInput();

        void Clear();

        /// <summary>
        /// Returns whether the given value passes this filter's current input.
        /// </summary>
        bool Filter(object value);
    }
}
