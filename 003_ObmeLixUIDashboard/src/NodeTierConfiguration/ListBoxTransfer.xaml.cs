/*
 * Reusable pair of move buttons that shift items between two ListBox controls supplied by the
 * hosting view through the LeftListBox and RightListBox properties. Four image MouseUp handlers
 * call one routine, which moves either the selected items or all items in the chosen direction.
 * Orientation only arranges the button images.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ObmeLix.UI.Dashboard.NodeTierConfiguration
{
    /// <summary>
    /// Interaction logic for ListBoxTransfer.xaml
    /// </summary>
    public partial class ListBoxTransfer : UserControl
    {
        public static readonly DependencyProperty LeftListBoxProperty;
        public static readonly DependencyProperty RightListBoxProperty;
        static ListBoxTransfer()
        {
            // Registered as dependency properties so the host can bind them in XAML to its own
            // list boxes; neither has a default, so both are null until set.
            ListBoxTransfer.LeftListBoxProperty = DependencyProperty.Register("LeftListBox", typeof(ListBox), typeof(ListBoxTransfer));
            ListBoxTransfer.RightListBoxProperty = DependencyProperty.Register("RightListBox", typeof(ListBox), typeof(ListBoxTransfer));
        }
        public ListBoxTransfer()
        {
            this.InitializeComponent();
        }

        public ListBox LeftListBox
        {
            get
            {
                return (ListBox)base.GetValue(LeftListBoxProperty);
            }
            set
            {
                base.SetValue(LeftListBoxProperty, value);
            }
        }

        public ListBox RightListBox
        {
            get
            {
                return (ListBox)base.GetValue(RightListBoxProperty);
            }
            set
            {
                base.SetValue(RightListBoxProperty, value);
            }
        }

        /// <summary>
        /// Plain CLR property that forwards to the image panel, so it can be set in XAML but not
        /// bound.
        /// </summary>
        public System.Windows.Controls.Orientation Orientation
        {
            get
            {
                return StackPanel_Image.Orientation;
            }
            set
            {
                StackPanel_Image.Orientation = value;
            }
        }

        private void TransferListBoxItems(ListBox src, ListBox dest, bool isAll)
        {
            // Does nothing until both list boxes are assigned.
            if (src == null || dest == null)
            {
                return;
            }
            //here we get items selection (or all the items)
            ICollection items = isAll ? src.Items : src.SelectedItems;
            //here we create a copy of the selection and cast it to an array
            object[] selectedItems = new object[items.Count];
            // The snapshot lets the loop remove items without changing the collection it iterates.
            // This works on Items directly, so both list boxes must be filled through Items; with
            // ItemsSource set, WPF throws on Items.Remove and Items.Add.
            items.CopyTo(selectedItems, 0);
            //here we process all of the selected items
            foreach (object item in selectedItems)
            {
                //remove the item from source and add it to destination
                src.Items.Remove(item);
                // Moved items are appended to the end of the destination in snapshot order; the
                // same object instance moves, not a copy.
                dest.Items.Add(item);
            }
            //refresh the lists
            dest.Items.Refresh();
        }

        private void Image_AllMoveRight_MouseUp(object sender, MouseButtonEventArgs e)
        {
            TransferListBoxItems(LeftListBox, RightListBox, true);
        }

        private void Image_MoveRight_MouseUp(object sender, MouseButtonEventArgs e)
        {
            TransferListBoxItems(LeftListBox, RightListBox, false);
        }

        private void Image_MoveLeft_MouseUp(object sender, MouseButtonEventArgs e)
        {
            TransferListBoxItems(RightListBox, LeftListBox, false);
        }

        private void Image_AllMoveLeft_MouseUp(object sender, MouseButtonEventArgs e)
        {
            TransferListBoxItems(RightListBox, LeftListBox, true);
        }
    }
}
