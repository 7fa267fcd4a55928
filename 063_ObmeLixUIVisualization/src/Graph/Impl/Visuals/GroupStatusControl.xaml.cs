/*
 * Draws a bar split into six columns, one per backup status, whose widths follow the counts passed
 * to SetValues. SetValues stores the counts, and RedrawAll turns each one into a star width on its
 * column.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    /// <summary>
    /// Interaction logic for GroupStatusControl.xaml
    /// </summary>
    public partial class GroupStatusControl : UserControl
    {
        private int m_failedValue;
        private int m_cancelledValue;
        private int m_incompleteValue;
        private int m_notAttemptedValue;
        private int m_successfulValue;
        private int m_naValue;


        public GroupStatusControl()
        {
            this.InitializeComponent();            
        }
               
        public void RedrawAll()
        {
            // Star widths share the space in proportion. With failed 2, success 6 and the rest 0,
            // the failed column gets 2/8 of the width, success gets 6/8, and the zero-weight
            // columns take none. A negative count makes the GridLength constructor throw.
            this.FailedColumn.Width = new GridLength(this.m_failedValue, GridUnitType.Star);
            this.CancelledColumn.Width = new GridLength(this.m_cancelledValue, GridUnitType.Star);
            this.IncompleteColumn.Width = new GridLength(this.m_incompleteValue, GridUnitType.Star);
            this.NotAttemptedColumn.Width = new GridLength(this.m_notAttemptedValue, GridUnitType.Star);
            this.SuccessfulColumn.Width = new GridLength(this.m_successfulValue, GridUnitType.Star);
            this.NAColumn.Width = new GridLength(this.m_naValue, GridUnitType.Star);
        }


        /// <summary>
        /// Callers pass the counts in this fixed order, and swapping two arguments would widen the
        /// wrong column.
        /// </summary>
        public void SetValues(int failedValue, 
            int cancelledValue,
            int incompleteValue,
            int notAttemptedValue,
            int successfulValue,
            int naValue)
        {
            this.m_failedValue = failedValue;
            this.m_cancelledValue = cancelledValue;
            this.m_incompleteValue = incompleteValue;
            this.m_notAttemptedValue = notAttemptedValue;
            this.m_successfulValue = successfulValue;
            this.m_naValue = naValue;
            
            this.RedrawAll();
        }
    }
}
