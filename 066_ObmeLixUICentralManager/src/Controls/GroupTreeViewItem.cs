/*
 * A tree node that adds two bindable flags: IsGroup, which defaults to true, and IsLoading, which
 * defaults to false. It also carries an arbitrary Data payload. Data is a plain CLR property, so
 * setting it raises no property-change notification and it cannot be a binding target.
 */
using System.Windows;
using System.Windows.Controls;

namespace ObmeLix.UI.CentralManager.Controls
{
    public class GroupTreeViewItem : TreeViewItem
    {
        public bool IsGroup
        {
            get { return (bool)this.GetValue(IsGroupProperty); }
            set { this.SetValue(IsGroupProperty, value); }
        }
        public static DependencyProperty IsGroupProperty =
            DependencyProperty.Register("IsGroup", typeof(bool), typeof(GroupTreeViewItem), new PropertyMetadata(true));

        public bool IsLoading { 
            get { return (bool)this.GetValue(IsLoadingProperty); } 
            set { this.SetValue(IsLoadingProperty, value);} 
        }
        public static DependencyProperty IsLoadingProperty =
            DependencyProperty.Register("IsLoading", typeof(bool), typeof(GroupTreeViewItem), new PropertyMetadata(false));

        public object Data { get; set; }
    }
}
