using System.Windows;
using System.Windows.Controls;

namespace ObmeLix.UI.CentralManager.Controls
{
    public class ExplorerBar : ItemsControl
    {        
        public static readonly DependencyProperty AllowMultipleExpandsProperty; 
        
        /// <summary>
        /// The property callback must be registered here, since switching to false immediately
        /// collapses all but the first expanded group.
        /// </summary>
        static ExplorerBar()
        {
            // Create a dependency property.
            AllowMultipleExpandsProperty =
                DependencyProperty.Register("AllowMultipleExpands", typeof(bool),
                typeof(ExplorerBar), new FrameworkPropertyMetadata(true,
                new PropertyChangedCallback(OnAllowMultipleExpandsChanged)));
            
            // Use the default style defined for ExplorerBar
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExplorerBar), new FrameworkPropertyMetadata(typeof(ExplorerBar)));
        }

        public ExplorerBar()
        {
            // Catches Expanded events bubbling up from any nested group, not only direct items.
            this.AddHandler(ExplorerBarItemGroup.ExpandedEvent, new RoutedEventHandler(OnExpanderHasExpanded));
        }

        /// <summary>
        /// AllowMultipleExpands
        ///     This controls whether multiple sections within the
        ///     ExplorerBar can be expanded at the same time.
        ///     If True, multiple sections might be expanded
        ///     If False, only one section at a time may be expanded
        /// </summary>
        public bool AllowMultipleExpands
        {
            get 
            {  
                return (bool) GetValue(AllowMultipleExpandsProperty);  
            }
            set 
            {  
                SetValue(AllowMultipleExpandsProperty, value); 
            }
        }

        /// <summary>
        /// When AllowMultipleExpands is changed to False, then we want to verify
        /// that only one item within the ExplorerBar is expanded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnAllowMultipleExpandsChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) 
        {
            ExplorerBar explorerBar = (ExplorerBar)sender;
            bool bNewValue = (bool)e.NewValue;
            if (bNewValue == true) 
            {
                return;
            }

            // A null argument keeps the first expanded group and collapses the rest.
            explorerBar.ManageSingleExpand(null);
        }

        /// <summary>
        /// On ExplorerBarItem_HasExpanded, when AllowMultipleExpands is False,
        /// call ManageSingleExpand with the expanded element so that
        /// anything expanded before will be contracted.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnExpanderHasExpanded(object sender, RoutedEventArgs args)
        {
            // Find out which item group has expanded, if any
            ExplorerBarItemGroup newExpandedElement = (args.OriginalSource as ExplorerBarItemGroup);
            // Events from sources other than ExplorerBarItemGroup arrive as null and fall back to
            // keeping the first expanded group.
            if (AllowMultipleExpands == false && (newExpandedElement == null || Items.Contains(newExpandedElement))) 
            {
                ManageSingleExpand(newExpandedElement);
            }
        }

        /// <summary>
        /// ManageSingleExpand is called when the AllowMultipleExpands is false and either:
        ///     (1) User changes the AllowMultipleExpands property to False
        ///     (2) User expands an item in the list
        ///     
        /// xpSection is not null - collapse all except this
        /// xpSection is null     - make sure only one is expanded
        /// </summary>
        /// <param name="xpSection"></param>
        private void ManageSingleExpand(ExplorerBarItemGroup xpSection)
        {
            // Used only when xpSection is null: the first expanded item is kept and every later
            // one is collapsed.
            bool foundOneExpanded = false;

            for (int iItemLoop = 0; iItemLoop < Items.Count; iItemLoop++) 
            {  
                // Items that are not an ExplorerBarItemGroup give null and are skipped.
                ExplorerBarItemGroup item = (Items[iItemLoop] as ExplorerBarItemGroup);  
                if (item == null)
                {
                    continue;
                }
                if (xpSection != null)
                {
                    // collapse all except the section specified
                    if (item.Equals(xpSection) == false)
                    {
                        item.IsExpanded = false;                            
                    }
                }
                else 
                {
                    // all we want to do is to make sure there is only one item expanded
                    // once we have found an item we can collapse all the rest
                    if (foundOneExpanded)
                    {
                        item.IsExpanded = false;
                    }
                    else 
                    {
                        // when Expand is False we are checking to see if we have already expanded an element, if we have collapse any other expanded elements
                        if (item.IsExpanded) 
                        {
                            foundOneExpanded = true;
                        }
                    }
                } 
            }  
        }
    }
}
