/*
 * Lets a parent pick a node group and turn a group filter on or off, exposing the result as
 * GroupFilter. GroupFilter is the selected group only while groups exist and the filter is
 * enabled, and null otherwise. Setting Groups, directly or through LoadGroups, keeps the selection
 * inside the new list or clears everything when the list is empty, then raises GroupsChanged.
 * Changing SelectedGroup or IsFilterEnabled from outside pulls an unlisted selection back to the
 * first group and raises SelectedGroupChanged. _isInternalUpdate marks writes the control makes
 * itself, so they skip that correction and event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.CommunicationFoundation.Client;

namespace ObmeLix.UI.Dashboard.Common.Controls
{
    /// <summary>
    /// NodeGroupBox.xaml 
    /// </summary>
    public partial class NodeGroupBox : UserControl
    {
        #region Dependency Property

        /// <summary>
        /// Read-only from outside: only OnGroupsChanged sets it, to true when Groups has at least
        /// one entry.
        /// </summary>
        public static readonly DependencyProperty HasGroupProperty = DependencyProperty.Register("HasGroup", typeof(bool), typeof(NodeGroupBox));
        /// <summary>
        /// The flag and SelectedGroup share OnGroupFilterChanged, so changing either one raises
        /// SelectedGroupChanged.
        /// </summary>
        public static readonly DependencyProperty IsFilterEnabledProperty = DependencyProperty.Register(
            "IsFilterEnabled", typeof(bool), typeof(NodeGroupBox),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(OnGroupFilterChanged)));
        public static readonly DependencyProperty GroupsProperty = DependencyProperty.Register("Groups", typeof(IEnumerable<string>), typeof(NodeGroupBox), new PropertyMetadata(null, new PropertyChangedCallback(OnGroupsChanged)));
        public static readonly DependencyProperty SelectedGroupProperty = DependencyProperty.Register(
            "SelectedGroup", typeof(string), typeof(NodeGroupBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(OnGroupFilterChanged)));

        #endregion

        #region Routed Event

        public static readonly RoutedEvent GroupsChangedEvent = EventManager.RegisterRoutedEvent(
            "GroupsChanged",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(NodeGroupBox)
        );
        public static readonly RoutedEvent SelectedGroupChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectedGroupChanged",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(NodeGroupBox)
        );

        #endregion

        /// <summary>
        /// True while the control writes its own properties; OnGroupFilterChanged returns at once
        /// while it is set.
        /// </summary>
        private bool _isInternalUpdate;

        #region Constructor

        public NodeGroupBox()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating can select group
        /// </summary>
        public bool HasGroup
        {
            get
            {
                return (bool)GetValue(HasGroupProperty);
            }
        }

        /// <summary>
        /// Gets or sets all groups, supplied by parent window
        /// </summary>
        public IEnumerable<string> Groups
        {
            get
            {
                return (IEnumerable<string>)GetValue(GroupsProperty);
            }
            set
            {
                SetValue(GroupsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets current selected group
        /// </summary>
        public string SelectedGroup
        {
            get
            {
                return (string)GetValue(SelectedGroupProperty);
            }
            set
            {
                SetValue(SelectedGroupProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the group filter is enabled
        /// </summary>
        public bool IsFilterEnabled
        {
            get
            {

                return (bool)GetValue(IsFilterEnabledProperty);
            }
            set
            {
                SetValue(IsFilterEnabledProperty, value);
            }
        }

        /// <summary>
        /// Gets current group filter
        /// Returns null if not filter is enabled or has no group
        /// </summary>
        public string GroupFilter
        {
            get
            {
                // Until a non-empty Groups list is assigned, HasGroup is false, so this returns
                // null whatever the flag and selection hold.
                if (!HasGroup || !IsFilterEnabled)
                {
                    return null;
                }

                return SelectedGroup;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Group changed event
        /// </summary>
        public event RoutedEventHandler GroupsChanged
        {
            add
            {
                AddHandler(GroupsChangedEvent, value);
            }

            remove
            {
                RemoveHandler(GroupsChangedEvent, value);
            }
        }

        /// <summary>
        /// Group changed event
        /// </summary>
        public event RoutedEventHandler SelectedGroupChanged
        {
            add
            {
                AddHandler(SelectedGroupChangedEvent, value);
            }

            remove
            {
                RemoveHandler(SelectedGroupChangedEvent, value);
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// Checked by global settings
        /// </summary>
        /// <param name="isEnabled"></param>
        /// <param name="group"></param>
        public void SetGroupFilter(bool isEnabled, string group)
        {
            // If neither the flag nor the group differs, nothing is set and no event is raised.
            bool bChanged = isEnabled != IsFilterEnabled || group != SelectedGroup;
            if (bChanged)
            {
                // Marking these writes as internal skips the per-property callback, so one
                // SelectedGroupChanged is raised for the pair instead of up to two. It also skips
                // the membership check, so the group is stored as given.
                _isInternalUpdate = true;
                this.IsFilterEnabled = isEnabled;
                this.SelectedGroup = group;
                _isInternalUpdate = false;
                this.RaiseEvent(new RoutedEventArgs(NodeGroupBox.SelectedGroupChangedEvent));
            }
        }

        public override string ToString()
        {
            // Unlike GroupFilter, this does not check HasGroup. It returns SelectedGroup, which
            // may be null, whenever the flag is on.
            if (!IsFilterEnabled)
            {
                return string.Empty;
            }

            return SelectedGroup;
        }

        #endregion

        #region Internal

        public static IEnumerable<string> GlobalGroups
        {
            get;
            set;
        }

        /// <summary>
        /// Load groups from server
        /// </summary>
        /// <param name="branch">current branch parameter</param>
        public void LoadGroups(UIBranchParameter branch)
        {
            // A null branch leaves Groups unchanged, and a failed service call is logged and also
            // leaves Groups unchanged.
            if (branch == null)
            {
                return;
            }

            try
            {
                // Assigning Groups runs OnGroupsChanged, which adjusts the selection and raises
                // GroupsChanged.
                this.Groups = ServiceManager.ASDB.GetNodeGroups(new CommunicationFoundation.TransferObject.BranchParameter[] { branch });
            }
            catch (Exception e)
            {
                ExceptionLogger.LogException(e);
            }
        }

        #endregion

        #region DependencyProperty Change Handler

        private static void OnGroupFilterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NodeGroupBox groupBox = d as NodeGroupBox;
            if (groupBox == null || groupBox._isInternalUpdate)
            {
                return;
            }

            // Example: Groups holds A and B, and SelectedGroup becomes C or null. Contains fails,
            // so the selection is set to A. With Groups null or empty, no correction happens. The
            // inner write is flagged internal so this callback does not run again for it.
            if (groupBox.Groups != null && groupBox.Groups.Count() != 0 && !groupBox.Groups.Contains(groupBox.SelectedGroup))
            {
                groupBox._isInternalUpdate = true;
                groupBox.SelectedGroup = groupBox.Groups.First();
                groupBox._isInternalUpdate = false;
            }

            // Raised after any correction, so handlers see the final selection.
            groupBox.RaiseEvent(new RoutedEventArgs(NodeGroupBox.SelectedGroupChangedEvent));
        }

        private static void OnGroupsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NodeGroupBox groupBox = d as NodeGroupBox;
            if (groupBox == null)
            {
                return;
            }

            // Flagged for the whole update so the SelectedGroup and IsFilterEnabled writes below
            // do not raise SelectedGroupChanged; only GroupsChanged is raised at the end.
            groupBox._isInternalUpdate = true;
            IEnumerable<string> Groups = e.NewValue as IEnumerable<string>;
            // An empty list clears the selection, turns the filter off and marks the control as
            // having no groups.
            if (Groups == null || Groups.Count() == 0)
            {
                groupBox.SetValue(SelectedGroupProperty, null);
                groupBox.SetValue(IsFilterEnabledProperty, false);
                groupBox.SetValue(HasGroupProperty, false);
            }
            else
            {
                // Keeps a selection that is in the new list. Otherwise it moves to the first
                // entry: a selection of B, with a new list of A and C, becomes A.
                if (string.IsNullOrEmpty(groupBox.SelectedGroup) || !Groups.Contains(groupBox.SelectedGroup))
                {
                    groupBox.SelectedGroup = groupBox.Groups.First();
                }
                groupBox.SetValue(HasGroupProperty, true);
            }
            groupBox._isInternalUpdate = false;

            groupBox.RaiseEvent(new RoutedEventArgs(NodeGroupBox.GroupsChangedEvent));
        }

        #endregion

    }
}
