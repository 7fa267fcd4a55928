/*
 * A toggle button that opens an attached ContextMenu beneath itself when clicked. Its checked
 * state is bound to the menu's IsOpen, so it looks pressed only while the menu is open.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace ObmeLix.UI.Visualization.Util
{
    public class DropDownButton : ToggleButton
    {
        public static readonly DependencyProperty DropDownProperty =
            DependencyProperty.Register("DropDown", typeof(ContextMenu), typeof(DropDownButton), new UIPropertyMetadata(null));

        /// <summary>
        /// The binding path runs through the DropDown property, so it follows later changes to
        /// which menu is attached. With no menu attached, the binding has no value to read.
        /// </summary>
        public DropDownButton()
        {
            Binding binding = new Binding();
            binding.Source = this;
            binding.Path = new PropertyPath("DropDown.IsOpen");
            this.SetBinding(ToggleButton.IsCheckedProperty, binding);
        }

        public ContextMenu DropDown
        {
            get { return (ContextMenu)GetValue(DropDownProperty); }
            set { SetValue(DropDownProperty, value); }
        }

        /// <summary>
        /// Replaces the toggle logic. base.OnClick is not called, so the button does not flip its
        /// own state or raise Click, and IsChecked changes only through the binding. With no
        /// DropDown set, a click does nothing.
        /// </summary>
        protected override void OnClick()
        {
            if (this.DropDown != null)
            {
                this.DropDown.PlacementTarget = this;
                this.DropDown.Placement = PlacementMode.Bottom;

                this.DropDown.IsOpen = true;
            }
        }
    }
}
