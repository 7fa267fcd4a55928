/*
 * Tri-state selection flag for list items, with a display text derived from it and change
 * notifications for both.
 */
using System;

using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UIControl
{
    public class SelectableUIItem : NotifyPropertyChangedObject
    {
        private Nullable<bool> _isSelected;

        public Nullable<bool> IsSelected
        {
            get
            {
                return this._isSelected;
            }
            set
            {
                Nullable<bool> tmp = value;
                // Notifications go out only on a real change, including null to false.
                // SelectionDesc is notified too because it is computed from this value.
                if (tmp != this._isSelected)
                {
                    this._isSelected = value;
                    Notify("IsSelected");
                    Notify("SelectionDesc");
                }
            }
        }

        public string SelectionDesc
        {
            get {
                // Null means a partial selection and maps to the half-selected text.
                if (!_isSelected.HasValue)
                {
                    return WPFDashboard.Selection_Half;
                }
                else if(_isSelected.Value)
                {
                    return WPFDashboard.Yes;
                }
                else
                {
                    return WPFDashboard.No;
                }
            }
        }
    }
}
