/*
 * Adds selected and enabled flags to UIDataItem, settable through constructor overloads or later.
 */
namespace ObmeLix.UI.Dashboard.Common.Controls
{
    public class UISelectableDataItem : UIDataItem
    {        
        public bool IsSelected
        {
            get;
            set;
        }

        public bool IsEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// IsSelected and IsEnabled stay false here, and the next overload leaves IsEnabled false.
        /// </summary>
        public UISelectableDataItem(object data, string displayName)
            : base(data, displayName)
        {
        }

        public UISelectableDataItem(object data, string displayName, bool isSelected)
            : base(data, displayName)
        {
            IsSelected = isSelected;
        }

        public UISelectableDataItem(object data, string displayName, bool isSelected, bool isEnabled)
            : base(data, displayName)
        {
            IsSelected = isSelected;

            IsEnabled = isEnabled;
        }
    }
}
