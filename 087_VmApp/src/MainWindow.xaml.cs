/*
 * Drives the main VM tree window: a poller feeds a PollComparer, whose DataReady event passes add,
 * update and delete deltas to RefreshData. RefreshData merges them into a server, datacenter, host
 * and VM TreeView or, while a search is active, into a flat list of VM items ordered by display
 * name. The window chrome is custom: the header drags the window with edge snapping, and close and
 * minimize hide the window to the tray or taskbar, with a tray icon and context menu to bring it
 * back. Opening settings stops polling; when the dialog is accepted polling restarts, and newly
 * added servers get placeholder nodes with spinning icons. VM commands become VmOperation objects
 * whose Finished and Failed events update the item's state and pending-operation marker on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using VmApp.DataModel;
using VmApp.Poll;
using VmApp.Tabs;
using VmApp.TreeItems;
using Forms = System.Windows.Forms;

namespace VmApp
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow
	{
		/// <summary>
		/// True only between a captured left-button press on the header and the next mouse-up;
		/// while it is set, MouseMove repositions the window.
		/// </summary>
		private bool _movingWindow = false;
		/// <summary>
		/// Cursor position relative to the window's top-left when dragging began, subtracted from
		/// each later cursor position so the window keeps the same grip point.
		/// </summary>
		private Point _movingOffset;
        /// <summary>
        /// Created in InitTrayIcon and disposed in ExitApp before the application shuts down.
        /// </summary>
        private Forms.NotifyIcon _trayIcon;
		private IPoller _poller;
        private PollComparer _deltaSource;
		/// <summary>
		/// Set only by ExitApp; until then OnClosing cancels every close and hides the window
		/// instead, and the settings flow may restart the poller.
		/// </summary>
		private bool _pendingStop;
        /// <summary>
        /// Non-null while the search box holds text; it switches RefreshData from the hierarchical
        /// merge to the flat filtered list.
        /// </summary>
        private SearchFilter _filter = null;

		public MainWindow()
		{
			InitializeComponent();
			InitTrayIcon();

			// Uses the position that OnClosed saved when restoring is enabled, otherwise a fixed
			// 200,200 origin.
			if (Settings.RestoreWindowLoc)
			{
				this.Left = Settings.WindowX;
				this.Top = Settings.WindowY;
			}
			else
			{
				this.Left = 200;
				this.Top = 200;
			}
		}

		/// <summary>
		/// Caps the border at the available screen height. On any tab but the dashboard, both its
		/// min and max height are pinned to its current rendered height so switching tabs does not
		/// resize the window. For example, ActualHeight 500 on a 900-high screen gives min 500 and
		/// max 500. On the dashboard the minimum is cleared so the tree can shrink again.
		/// </summary>
		protected override Size MeasureOverride(Size availableSize)
		{
			brdMain.MaxHeight = this.GetAvailableScreenHeight();

			if (!tiDashboard.IsSelected)
			{
				brdMain.MinHeight = brdMain.ActualHeight;
				brdMain.MaxHeight = Math.Min(brdMain.ActualHeight, brdMain.MaxHeight);
			}
			else
			{
				brdMain.ClearValue(FrameworkElement.MinHeightProperty);
			}

			return base.MeasureOverride(availableSize);
		}

		protected override void OnInitialized(EventArgs e)
		{
			base.OnInitialized(e);

			// Settings.Opacity is a percentage, so 85 becomes 0.85.
			Opacity = Settings.Opacity / 100.0;

			// Starting minimized follows the tray setting: hidden entirely when minimizing to
			// tray, otherwise a normal minimized window.
			if (Settings.StartMinimized)
			{
				if (Settings.MinimizeToTray)
					Visibility = Visibility.Hidden;
				else
					this.WindowState = WindowState.Minimized;
			}

			// Initialize runs only when no manifest is present yet; Window_Loaded reads
			// HasManifest again to decide whether the share ticker and web tabs appear.
			if (!WebBug.HasManifest)
				WebBug.Initialize();
		}

		/// <summary>
		/// Unless ExitApp has set _pendingStop, the close is cancelled and the close-button handler
		/// hides the window, so the app keeps running. base.OnClosing raises Closing after Cancel
		/// is set, so subscribers see the cancelled state.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (!_pendingStop)
				e.Cancel = true;    // This will cause it to be hidden instead of closing
                
			base.OnClosing(e);

			if (!_pendingStop)
				MainWindowControls_CloseClicked(this, null);
		}

		/// <summary>
		/// Runs for a close that OnClosing did not cancel, such as the shutdown started by ExitApp,
		/// and persists the position the constructor restores.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			Settings.WindowX = (int)Left;
			Settings.WindowY = (int)Top;
			Settings.SaveSettings();

			base.OnClosed(e);
		}

        #region Tray Methods
        /// <summary>
        /// The icon is read from an embedded resource whose name is the window type's namespace
        /// plus the file name, so the resource must be embedded under that namespace. The stream is
        /// disposed as soon as the Icon has been built.
        /// </summary>
        private void InitTrayIcon()
        {
            this._trayIcon = new Forms.NotifyIcon();
            var asm = this.GetType().Assembly;
            var ns = this.GetType().Namespace;
            
            using (var stream = asm.GetManifestResourceStream(ns + ".orion_generic_icon_orange.ico"))
            {
                this._trayIcon.Icon = new System.Drawing.Icon(stream);
            }

            this._trayIcon.DoubleClick += TrayIcon_DoubleClick;
            this._trayIcon.MouseUp += this.TrayIcon_MouseUp;
            this._trayIcon.Visible = true;
            this._trayIcon.BalloonTipText = Title;
            this._trayIcon.Text = Title;
        }

        /// <summary>
        /// Fully restores the window from the tray or from the minimized state and puts it back in
        /// the taskbar.
        /// </summary>
        private void TrayIcon_DoubleClick(object sender, EventArgs e)
        {
            Visibility = Visibility.Visible;
            WindowState = WindowState.Normal;
            ShowInTaskbar = true;
            this.Activate();
        }

        /// <summary>
        /// Only right-button releases open the WPF context menu. It is placed at the absolute
        /// screen cursor position because the WinForms tray icon gives it no WPF placement target.
        /// The check marks are refreshed from Settings on every open, since the settings dialog can
        /// change the same values.
        /// </summary>
        private void TrayIcon_MouseUp(object sender, Forms.MouseEventArgs e)
        {
            if (e.Button != Forms.MouseButtons.Right)
                return;

            var mousePos = Forms.Control.MousePosition;
            ctxTray.HorizontalOffset = mousePos.X;
            ctxTray.VerticalOffset = mousePos.Y;
            ctxTray.Placement = PlacementMode.AbsolutePoint;

            miMinimizeToTray.IsChecked = Settings.MinimizeToTray;
            miMinimizeOnStartup.IsChecked = Settings.StartMinimized;
            miAutoStart.IsChecked = Settings.RunOnLogin;

            ctxTray.IsOpen = true;
        }
        #endregion

        #region Main Window Controls
        /// <summary>
        /// Also reached from OnClosing, so both the custom close button and a system close only
        /// hide the window; ExitApp makes the same share-count call with force: true.
        /// </summary>
        private void MainWindowControls_CloseClicked(object sender, RoutedEventArgs e)
        {
            this.Hide();
            WebBug.SendEmailShareCount(false);
        }

        private void MainWindowControls_ConfigClicked(object sender, RoutedEventArgs e)
        {
            LaunchConfigDlg();
        }

        private void MainWindowControls_HelpClicked(object sender, RoutedEventArgs e)
        {
            App.LaunchHelp();
        }

        /// <summary>
        /// With minimize-to-tray on, the window is hidden and removed from the taskbar; otherwise
        /// it is minimized normally.
        /// </summary>
        private void MainWindowControls_MinimizeClicked(object sender, RoutedEventArgs e)
        { 
            if (Settings.MinimizeToTray)
            {
                Visibility = Visibility.Hidden;
                ShowInTaskbar = false;
            }
            else
            {
                this.WindowState = WindowState.Minimized;
            }
        }
        #endregion

        #region Window Header Events
        /// <summary>
        /// Capture goes to the title text block so MouseMove keeps arriving even when the cursor
        /// outruns the header; if capture fails, dragging never starts.
        /// </summary>
        private void windowHeader_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (e.ChangedButton != MouseButton.Left)
				return;

			bool didCapture = this.tbWindowTitle.CaptureMouse();

			if (!didCapture)
				return;

			_movingWindow = true;
			_movingOffset = e.GetPosition(this);
		}

		/// <summary>
		/// Turns the cursor position back into a window origin by subtracting the grip offset, then
		/// passes it to SnapToScreenEdge with a threshold of 20. Left and Top are assigned only
		/// when the result differs, which avoids needless moves.
		/// </summary>
		private void windowHeader_MouseMove(object sender, MouseEventArgs e)
		{
			if (!_movingWindow)
				return;

			var winLoc = this.GetMousePosition();
			winLoc.X -= _movingOffset.X;
			winLoc.Y -= _movingOffset.Y;

			// implement snapping
			var snapLoc = this.SnapToScreenEdge(20, winLoc);
			if (snapLoc.X != this.Left || snapLoc.Y != this.Top)
			{
				this.Left = snapLoc.X;
				this.Top = snapLoc.Y;
			}
		}

		private void windowHeader_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// Ends the drag and releases capture whichever button was released.
			_movingWindow = false;
			this.tbWindowTitle.ReleaseMouseCapture();

			// on restore, need to update max height of the window
			brdMain.MaxHeight = this.GetAvailableScreenHeight();
		}
		#endregion

		#region TreeView Events
        /// <summary>
        /// The VM node most recently expanded; expanding a different VM node collapses this one, so
        /// at most one VM's control panel is open at a time.
        /// </summary>
        private TreeViewItem _lastExpandedVmNode = null;

		private void tv_Expanded(object sender, RoutedEventArgs e)
		{
			var tvi = e.OriginalSource as TreeViewItem;
			// Measure is necessary for having everything resize properly but requires 
			// that the control be invalidated first.
			if (tvi != null && VmProperties.GetIsVirtualMachine(tvi))
			{
				if (_lastExpandedVmNode != null && _lastExpandedVmNode != tvi)
					_lastExpandedVmNode.IsExpanded = false;

				_lastExpandedVmNode = tvi;
			}

			tv.InvalidateVisual();
			
			this.InvalidateMeasure();
		}

		private void tv_Collapsed(object sender, RoutedEventArgs e)
		{
			tv.InvalidateVisual();
			this.InvalidateMeasure();
		}

        #endregion

		/// <summary>
		/// Forcing software rendering needs the window's HwndSource, which exists once the window
		/// has loaded.
		/// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs args)
		{
			if (Settings.SoftwareGraphicsOverride)
			{
				var presentationSource = PresentationSource.FromVisual(this) as HwndSource;

				var hwndTarget = presentationSource.CompositionTarget;
				hwndTarget.RenderMode = RenderMode.SoftwareOnly;
			}

            // With a manifest, the ticker shows only the first TickerItems entry, because the loop
            // breaks after one, and each TabItems entry becomes a web tab that loads lazily.
            // Without a manifest, a container style collapses every tab and the ticker area is
            // hidden.
            if (WebBug.HasManifest)
            {
                this.grdShareTickHolder.Visibility = Visibility.Visible;

                {
                    var tick = string.Empty;
                    var url = string.Empty;
                    foreach (var kvp in WebBug.TickerItems)
                    {
                        tick = kvp.Key.Trim();
                        url = kvp.Value.Trim();
                        break;
                    }

                    // An empty ticker collection leaves tick empty, so the link is left unchanged.
                    if (!string.IsNullOrEmpty(tick))
                    {
                        lnkLink.NavigateUri = new Uri(url);
                        var tickRun = new Run(tick);
                        lnkLink.Inlines.Clear();
                        lnkLink.Inlines.Add(tickRun);
                    }
                }

                // One descriptor for IsSelected is shared by all the tabs to watch their selection
                // changes.
                var dpDesc = DependencyPropertyDescriptor.FromProperty(TabItem.IsSelectedProperty, typeof(TabItem));

                foreach (var kvp in WebBug.TabItems)
                {
                    var ti = new TabItem();
                    ti.Header = kvp.Key;
                    var url = new Uri(kvp.Value, UriKind.Absolute);

                    var webContent = new WebContentControl();

                    // The handler is declared before it is assigned so the lambda can unsubscribe
                    // itself. As a result each tab loads its URL only on the first IsSelected
                    // change.
                    EventHandler handler = null;
                    handler = (o, e) =>
                    {
                        dpDesc.RemoveValueChanged(ti, handler);
                        webContent.LoadUrl(url.ToString());
                    };

                    ti.Content = webContent;
                    ti.VerticalContentAlignment = VerticalAlignment.Stretch;
                    // Ctrl+click on the tab opens the URL externally through Process.Start; the
                    // event is not marked handled, so selection still proceeds in both cases.
                    ti.PreviewMouseLeftButtonDown += (o, e) => { if ((Keyboard.Modifiers & ModifierKeys.Control) == 0) return; Process.Start(url.ToString()); };
                    tcTabs.Items.Add(ti);
                    dpDesc.AddValueChanged(ti, handler);
                }
            }
            else
            {
                Style noVis = new Style();
                noVis.Setters.Add(new Setter(TabItem.VisibilityProperty, Visibility.Collapsed));
                tcTabs.ItemContainerStyle = noVis;

                this.grdShareTickHolder.Visibility = Visibility.Collapsed;
            }

			// Each DataReady hands RefreshData the comparer's most recent adds, updates and
			// deletes; RefreshData marshals to the dispatcher itself if the event fires off the UI
			// thread.
			_poller = new Poller();
			_deltaSource = new PollComparer(_poller);
			_deltaSource.DataReady += (o, e) =>
			{
				RefreshData(_deltaSource.MostRecentAdds, _deltaSource.MostRecentUpdates, _deltaSource.MostRecentDeletes);
			};
			_poller.Start();

			if (Settings.ShowWizard)
			{
				LaunchConfigDlgOnStartUp();
			}
		}

		/// <summary>
		/// Re-posts itself through BeginInvoke when called off the UI thread, so every tree change
		/// happens on the dispatcher. The first data removes the loading placeholder. With a filter
		/// active the flat path takes over. Otherwise UIMergeStrategy merges the server deltas into
		/// tv.Items, ordered by Settings.SortComparisonFunction on the server id, and its callback
		/// fills each server node.
		/// </summary>
		private void RefreshData(IEnumerable<VmServerDelta> adds, IEnumerable<VmServerDelta> updates, IEnumerable<string> deletes)
		{
			if (!this.Dispatcher.CheckAccess())
			{
				this.Dispatcher.BeginInvoke((Action)(() =>
				{
					RefreshData(adds, updates, deletes);
				}));
				return;
			}

            if (tv.Items.Count > 0 && tv.Items[0] == this.tviLoading)
            {
                tv.Items.Clear();
            }

            if (_filter != null)
            {
                RefreshFiltered(adds, updates, deletes);
                return;
            }

			var strategy = new UIMergeStrategy<VmServerDelta>(deletes, adds, updates, tv.Items,
				x => Settings.SortComparisonFunction(x.Id),
				(item, svrDelta) =>
				{
					VmProperties.SetIsServer(item, true);
					VmProperties.SetVmServerName(item, svrDelta.Id);

					item.Header = svrDelta.DisplayName;

					var anyChild = item.Items.OfType<object>().FirstOrDefault() as TreeViewItem;

					// ESX servers skip the datacenter level in the tree. Host nodes sit directly
					// under the server, and only the first datacenter delta is merged, taking the
					// first insert and falling back to the first update.
					if (svrDelta.IsEsx)
					{
						var dcDelta = svrDelta.ChildInserts.FirstOrDefault() ?? svrDelta.ChildUpdates.FirstOrDefault();

						if (dcDelta != null)
						{
							new DeltaUIMergeStrategy<VmDatacenterDelta, VmHostDelta>(
									dcDelta,
									item.Items,
									MergeHost)
								.DoMerge();
						}

					}
					else
					{
						// Non-ESX servers show a datacenter level. If the first child is still a
						// host node from the ESX layout, the children are cleared and the
						// datacenter merge is skipped for this pass.
						if (anyChild != null && VmProperties.GetIsVmHost(anyChild))
						{
							item.Items.Clear();
							return;
						}

						new DeltaUIMergeStrategy<VmServerDelta, VmDatacenterDelta>(
							svrDelta,
							item.Items,
							(dcItem, dcDelta) =>
							{
								VmProperties.SetIsDatacenter(dcItem, true);
								dcItem.Header = dcDelta.DisplayName;

								new DeltaUIMergeStrategy<VmDatacenterDelta, VmHostDelta>(
									dcDelta,
									dcItem.Items,
									MergeHost)
										.DoMerge();
							}).DoMerge();
					}
				});

			strategy.DoMerge();
		}

		/// <summary>
		/// Used by both server layouts: marks the node as a host, sets its header and merges its VM
		/// deltas beneath it.
		/// </summary>
		private void MergeHost(TreeViewItem hostItem, VmHostDelta hostDelta)
		{
			VmProperties.SetIsVmHost(hostItem, true);
			hostItem.Header = hostDelta.DisplayName;

			new DeltaUIMergeStrategy<VmHostDelta, VmDelta>(
				hostDelta,
				hostItem.Items,
				(vmItem, vmDelta) =>
				{
					VmProperties.SetIsVirtualMachine(vmItem, true);

					// A placeholder child holding VmControls is added only when the VM node has no
					// children, so repeated merges never duplicate it; the -20 left margin shifts
					// the controls 20 units left.
					if (vmItem.Items.Count == 0)
					{
						var placeholderItem = new TreeViewItem() {
							VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
							Header = new VmControls { Margin = new Thickness(-20, 0, 0, 0) } 
						};

						vmItem.Items.Add(placeholderItem);
					}

					vmItem.Header = vmDelta.DisplayName;

					vmItem.ToolTip = BuildToolTip(vmDelta);
				}).DoMerge();
		}

        /// <summary>
        /// Keeps tv.Items as a flat list of VM nodes. The filter first absorbs the poll deltas. A
        /// single pass then walks the existing items alongside a queue of the filter's current VMs,
        /// assuming the queue follows the same display-name order as the items. Items missing from
        /// the current set are removed, queued VMs that sort earlier are inserted ahead of the
        /// item, an equal name refreshes that item, and any left over are appended.
        /// </summary>
        private void RefreshFiltered(IEnumerable<VmServerDelta> adds, IEnumerable<VmServerDelta> updates, IEnumerable<string> deletes)
        {
            if (_filter == null)
                return;

            // Builds a VM node with the same placeholder child as MergeHost, plus the server name,
            // VM key and sort key that the walk below reads back.
            var ctorTvi = new Func<VmDelta, TreeViewItem>(x =>
            {
                var tvi = new TreeViewItem
                {
                    Header = x.DisplayName,
                    Items = { new TreeViewItem { Header = new VmControls { Margin = new Thickness(-20, 0, 0, 0) } } }
                };

                VmProperties.SetVmKey(tvi, x.Id);
                VmProperties.SetIsVirtualMachine(tvi, true);
                VmProperties.SetVmSortKey(tvi, x.DisplayName);
                VmProperties.SetVmState(tvi, x.State);
                VmProperties.SetVmServerName(tvi, x.ServerId);
                VmProperties.SetVmErrorMessage(tvi, x.ErrorMessage);
                tvi.ToolTip = BuildToolTip(x);
                return tvi;
            });

            _filter.MergePoll(adds, updates, deletes);

            var current = new Queue<VmDelta>(_filter.CurrentVMs);
            // The composite key keeps the same VM id on two servers distinct; for example, server
            // s1 with VM 42 gives "s1%%%%42".
            var removeSet = current.ToDictionary(x => x.ServerId + "%%%%" + x.Id, x => x);

            for (int i = 0; i < tv.Items.Count; i++)
            {
                var existingTvi = tv.Items[i] as TreeViewItem;
                if (existingTvi == null)
                    continue;

                var server = VmProperties.GetVmServerName(existingTvi);
                var key = VmProperties.GetVmKey(existingTvi);

                if (!removeSet.ContainsKey(server + "%%%%" + key))
                {
                    // Decrementing i keeps the index on the element that slid into this slot.
                    tv.Items.RemoveAt(i);
                    i--;
                    continue;
                }

                var sortKey = VmProperties.GetVmSortKey(existingTvi);
                // For example, item "Beta" with queue head "Alpha": "Beta".CompareTo("Alpha") is
                // greater than 0, so Alpha is inserted at i and i advances to stay on Beta.
                while (current.Count > 0 && sortKey.CompareTo(current.Peek().DisplayName) > 0)
                {
                    var insertDelta = current.Dequeue();
                    var insertTvi   = ctorTvi(insertDelta);

                    tv.Items.Insert(i, insertTvi);
                    ++i;
                }

                // A queue head with the same display name is taken as this item; only its state
                // and tooltip are refreshed, not its header.
                if (current.Count > 0 && sortKey.CompareTo(current.Peek().DisplayName) == 0)
                {
                    var existingDelta = current.Dequeue();
                    VmProperties.SetVmState(existingTvi, existingDelta.State);
                    existingTvi.ToolTip = BuildToolTip(existingDelta);
                }
            }

            // Anything still queued sorts after every existing item, so it is appended in order.
            while (current.Count > 0)
            {
                tv.Items.Add(ctorTvi(current.Dequeue()));
            }
        }

		/// <summary>
		/// Fills a VmTooltip from the delta's datacenter, host, id, name, OS and server, then wraps
		/// it in a ToolTip with zero margin, padding and border.
		/// </summary>
		private ToolTip BuildToolTip(VmDelta delta)
		{
			var tt = new VmTooltip()
			{
				txrDatacenter = { Text = delta.DataCenter },
				txrHost = { Text = delta.Host },
				txrId = { Text = delta.Id },
				txrName = { Text = delta.DisplayName },
				txrOs = { Text = delta.OS },
				txrServer = { Text = delta.ServerId }
			};

			return new System.Windows.Controls.ToolTip() { Content = tt, Margin = new Thickness(0), Padding = new Thickness(0), BorderThickness = new Thickness(0) };
		}


		/// <summary>
		/// The delayed launch runs on a thread-pool thread so the 100 ms sleep does not block the
		/// UI thread.
		/// </summary>
		private void LaunchConfigDlgOnStartUp()
        {
            ThreadPool.QueueUserWorkItem(x => LaunchConfigDlgOnStartUpSync());
        }

        private void LaunchConfigDlgOnStartUpSync()
        {
            // needed to give the program time to init
            // not sure why, but the window will launch behind the main
            // window otherwise.
            Thread.Sleep(100);

            // On the pool thread CheckAccess is false, so the dialog is opened back on the
            // dispatcher.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    LaunchConfigDlg();
                }));
            }
        }

		/// <summary>
		/// Stops the poller and waits for it before showing the dialog. It snapshots the server
		/// list as a PollerRequest so that, after an accepted dialog, it can tell whether the
		/// servers changed. If a SettingsDialog is already open, that window is brought into view
		/// instead of a second one being created.
		/// </summary>
		private void LaunchConfigDlg()
		{
			if (this._poller != null)
			{
				_poller.Stop(blocking: true);
			}

			var newSettings = new PollerRequest(Settings.Servers);
			SettingsDialog win = null;

			if (Application.Current.Windows != null)
			{
				foreach (var w in Application.Current.Windows)
				{
					win = w as SettingsDialog;

					if (win != null)
						break;
				}
			}

			bool origMintotray = Settings.MinimizeToTray;

			if (win == null)
			{
				win = new SettingsDialog();

				// The dialog is owned by the main window only when that window is visible, not
				// when it is hidden in the tray.
				if (this.Visibility != Visibility.Hidden)
				{
					win.Owner = this;
					Activate();
				}

				win.ShowDialog();

                if (win.DialogResult == null || !win.DialogResult.Value)
				{
					// Dlg was canceled or closed, resume polling
					if (!this._pendingStop && _poller != null)
						_poller.Start();
					return;
				}
                    
				// When the dialog toggled minimize-to-tray, turning it on hides any window that is
				// not in the Normal state and drops it from the taskbar; turning it off restores
				// the taskbar button.
				if (origMintotray != Settings.MinimizeToTray)
				{
					if (Settings.MinimizeToTray)
					{
						this.Visibility = (WindowState == System.Windows.WindowState.Normal) ? Visibility.Visible : Visibility.Hidden;
						this.ShowInTaskbar = WindowState == System.Windows.WindowState.Normal;
					}
					else
						this.ShowInTaskbar = true;
				}
                
				if (!this._pendingStop && _poller != null)
				{
					// Polling restarts with the new settings first; comparing against the
					// pre-dialog request then decides whether the tree needs server adds and
					// removes.
					PollerRequest pollerRequest = new PollerRequest(Settings.Servers);
					_poller.Start();
					if (!pollerRequest.Equals(newSettings))
					{
						// This query is lazy and reads the tree, or the cached servers while a
						// filter shows flat VM items. It is enumerated before RefreshData changes
						// the items.
						var updatedServers = _filter != null
							? _deltaSource.GetAllData().Select(x => x.Id).ToList()
							: tv.Items.OfType<TreeViewItem>().Select(x => VmProperties.GetVmKey(x));
						// svrDict starts as the new server list, and every server already shown is
						// removed from it, leaving only the added ones. Example: the tree has A
						// and B and the settings list B and C, so removedSvrs is [A] and svrDict
						// ends with only C.
						var svrDict = Settings.Servers.ToDictionary(x => x, x => true);

						var removedSvrs = updatedServers.Where(x => !svrDict.ContainsKey(x)).ToList();
						foreach (var updatedSvr in updatedServers) svrDict.Remove(updatedSvr);

						var inserts = Enumerable.Empty<VmServerDelta>();

						// Each added server becomes a placeholder delta built from its name in the
						// green state, and the sequence is re-sorted by the sort function after
						// each append.
						foreach (var svr in svrDict)
							inserts = inserts.Append(new VmServerDelta(svr.Key, svr.Key, VmObjectState.Green, string.Empty, false))
											.OrderBy(x => Settings.SortComparisonFunction(x.Id));

						// We have to make sure the data provider treats each of these as new objects
						foreach (var removed in removedSvrs)
							_deltaSource.RemoveCachedServer(removed);

						RefreshData(adds: inserts, updates: Enumerable.Empty<VmServerDelta>(), deletes: removedSvrs);

						// Under a filter the tree holds no server nodes, so the lookup is empty
						// and no spinners are added.
						var serverLookup = _filter != null
							? new Dictionary<string, TreeViewItem>()
							: tv.Items.OfType<TreeViewItem>().ToDictionary(x => VmProperties.GetVmKey(x), x => x);
						// Each placeholder server node gets a header with its bold name and a
						// 16x16 loading image spun about its center (8,8) once per second without
						// end. The header stays until a later server merge sets it back to the
						// display name.
						foreach (var placeholderSvr in inserts)
						{
                            TreeViewItem svrItem;
							if (serverLookup.TryGetValue(placeholderSvr.Id, out svrItem))
							{
								var loadingIcon = new BitmapImage();
								loadingIcon.BeginInit();
								loadingIcon.UriSource = new Uri("pack://application:,,,/VmApp;component/Images/loading_16x16.png");
								loadingIcon.EndInit();

								var loadingImage = new Image() { 
                                    Source = loadingIcon,
									RenderTransform = new RotateTransform() { Angle = 0, CenterX = 8, CenterY = 8 },
                                    Width = 16, 
                                    Height = 16,
                                    VerticalAlignment = System.Windows.VerticalAlignment.Center
								};

								var headerPanel = new StackPanel()
								{
									Orientation = Orientation.Horizontal,
									Children = {
										new TextBlock() {
											Text = placeholderSvr.DisplayName,
											Foreground = Brushes.WhiteSmoke,
											FontWeight = FontWeights.Bold,
                                            VerticalAlignment = System.Windows.VerticalAlignment.Center,
											Margin = new Thickness(0, 0, 3, 0)
										},
										loadingImage
									}
								};

								svrItem.Header = headerPanel;

								var anim = new DoubleAnimation() { From = 0, To = 360, Duration = new Duration(TimeSpan.FromSeconds(1)), RepeatBehavior = RepeatBehavior.Forever };
								loadingImage.RenderTransform.BeginAnimation(RotateTransform.AngleProperty, anim);
							}
						}
					}
				}
			}
			else
			{
				// A settings dialog that is already open is brought into view rather than
				// duplicated.
				win.BringIntoView();
			}
		}

		/// <summary>
		/// The order matters. _pendingStop is set first so OnClosing lets the shutdown close go
		/// through and the settings flow will not restart polling. The poller is then stopped
		/// synchronously and the share count is sent with force. Finally the tray icon is disposed
		/// before Shutdown so it does not remain in the notification area.
		/// </summary>
		private void ExitApp()
		{
			_pendingStop = true;

			if (_poller != null)
			{
				_poller.Stop(blocking: true);
			}

			WebBug.SendEmailShareCount(force: true);

			_trayIcon.Dispose();
			Application.Current.Shutdown();
		}

		/// <summary>
		/// Reuses an open AboutWindow by activating it; otherwise a new one is shown modally.
		/// </summary>
		private void miAbout_Click(object sender, RoutedEventArgs e)
		{
			AboutWindow win = null;

			if (Application.Current.Windows != null)
			{
				foreach (var w in Application.Current.Windows)
				{
					win = w as AboutWindow;

					if (win != null)
						break;
				}
			}

			if (win == null)
			{
				win = new AboutWindow();
				win.ShowDialog();
			}
			else
			{
				win.Activate();
				win.BringIntoView();
			}
		}

		private void miShow_Click(object sender, RoutedEventArgs e)
		{
			// Visibility needs restoring only when the window is out of the taskbar, which is the
			// tray-hidden case.
			if (!ShowInTaskbar)
				Visibility = Visibility.Visible;

			Activate();
			Show();
			WindowState = WindowState.Normal;
            this.BringIntoView();
		}

		private void miSettings_Click(object sender, RoutedEventArgs e)
		{
			LaunchConfigDlg();
		}

		private void miMinimizeToTray_Click(object sender, RoutedEventArgs e)
		{
			// Taskbar presence follows the new tray setting immediately.
			Settings.MinimizeToTray = !Settings.MinimizeToTray;
			Settings.SaveSettings();

			ShowInTaskbar = !Settings.MinimizeToTray;
		}

		private void miMinimizeOnStartup_Click(object sender, RoutedEventArgs e)
		{
			Settings.StartMinimized = !Settings.StartMinimized;
			Settings.SaveSettings();
		}

		private void miAutoStart_Click(object sender, RoutedEventArgs e)
		{
			Settings.RunOnLogin = !Settings.RunOnLogin;
			Settings.SaveSettings();
		}

		private void miExit_Click(object sender, RoutedEventArgs e)
		{
			ExitApp();
		}

		private void Window_Help_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			App.LaunchHelp();
		}

        private void VmOpCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Commands without a VmOpCommandData parameter are ignored.
            var cmdData = e.Parameter as VmOpCommandData;
            if (cmdData == null)
                return;

            ExecuteVmOperation(cmdData, false);
        }

        /// <summary>
        /// Maps the requested operation to a VmOperation built with the server's stored
        /// credentials. It also chooses the pending-operation marker for the node and the state the
        /// node takes on success; Snapshot leaves the state unchanged. noPrompt skips the restart
        /// prompt.
        /// </summary>
        private void ExecuteVmOperation(VmOpCommandData data, bool noPrompt)
        {            
            VmOperation op = null;
            
            var pendingOp = VmOperationEnum.None;
            var targetState = VmObjectState.Green;
            var setTargetState = true;

            switch (data.Operation)
            {
                case VmOperationEnum.Start:
                    op = new VmStartOperation(data.VmId, data.Server, Settings.GetUsernameForServer(data.Server), Settings.GetPasswordForServer(data.Server));
                    pendingOp = VmOperationEnum.Start;
                    targetState = VmObjectState.Green;
                    break;

                case VmOperationEnum.Stop:
                    op = new VmStopOperation(data.VmId, data.Server, Settings.GetUsernameForServer(data.Server), Settings.GetPasswordForServer(data.Server));
                    pendingOp = VmOperationEnum.Stop;
                    targetState = VmObjectState.Red;
                    break;

                // Restart has three routes. With prompting on and noPrompt false, the prompt
                // chooses between snapshot-then-restart and a plain restart through a recursive
                // call with noPrompt true, leaving op null here. With noPrompt set or snapshots
                // off, the restart op is built directly. Otherwise a snapshot with a generated
                // name and description runs first.
                case VmOperationEnum.Restart:
                    if (Settings.PromptBeforeRestart && !noPrompt)
                    {
                        var promptWindow = new RestartPromptWindow();
                        promptWindow.Owner = this;
                        promptWindow.VmName = data.Tvi.Header as string;
                        promptWindow.ServerName = data.Server;
                        var shouldRestart = promptWindow.ShowDialog();
                        if (!shouldRestart.HasValue || !shouldRestart.Value)
                            return;

                        // Choosing not to be asked again also stores the snapshot choice, so later
                        // restarts follow it without the prompt.
                        if (promptWindow.cbDontAsk.IsChecked == true)
                        {
                            Settings.PromptBeforeRestart = false;
                            Settings.SnapshotBeforeRestart = promptWindow.TakeSnapshot;
                            Settings.SaveSettings();
                        }

                        if (promptWindow.TakeSnapshot)
                        {
                            HandleSnapshotAndRestart(promptWindow.SnapshotName, promptWindow.SnapshotDesc, data.VmId, data.Server, data.Tvi);
                            return;
                        }else
                        {
                            ExecuteVmOperation(data, true);  
                        }

                    }else if (noPrompt || !Settings.SnapshotBeforeRestart)
                    {
                        op = new VmRestartOperation(data.VmId, data.Server, Settings.GetUsernameForServer(data.Server), Settings.GetPasswordForServer(data.Server));
                        pendingOp = VmOperationEnum.Restart;
                        targetState = VmObjectState.Green;
                    }else if (Settings.SnapshotBeforeRestart)
                    {
                        HandleSnapshotAndRestart(App.GetSnapshotName(), App.GetSnapshotDesc(true, Settings.GetUsernameForServer(data.Server)), data.VmId, data.Server, data.Tvi);
                    }
                    break;

                case VmOperationEnum.Snapshot:
                    var snapshotPrompt = new SnapshotPromptWindow();
                    snapshotPrompt.Owner = this;
                    snapshotPrompt.SnapshotName = App.GetSnapshotName();
                    snapshotPrompt.SnapshotDescription = App.GetSnapshotDesc(false, Settings.GetUsernameForServer(data.Server));
                    // A cancelled or closed prompt (a null result) aborts the snapshot.
                    if (!snapshotPrompt.ShowDialog().GetValueOrDefault(false))
                        return;

                    op = new VmSnapshotOperation(snapshotPrompt.SnapshotName, snapshotPrompt.SnapshotDescription, data.VmId, data.Server, Settings.GetUsernameForServer(data.Server), Settings.GetPasswordForServer(data.Server));
                    pendingOp = VmOperationEnum.Snapshot;
                    setTargetState = false;
                    break;

                case VmOperationEnum.Suspend:
                    op = new VmSuspendOperation(data.VmId, data.Server, Settings.GetUsernameForServer(data.Server), Settings.GetPasswordForServer(data.Server));
                    pendingOp = VmOperationEnum.Suspend;
                    targetState = VmObjectState.Suspended;
                    break;

                case VmOperationEnum.Resume:
                    op = new VmResumeOperation(data.VmId, data.Server, Settings.GetUsernameForServer(data.Server), Settings.GetPasswordForServer(data.Server));
                    pendingOp = VmOperationEnum.Resume;
                    targetState = VmObjectState.Green;
                    break;
            }

            if (op != null)
            {
                HookVmOperation(op, data, pendingOp, targetState, setTargetState);
            }
        }

		/// <summary>
		/// Marks the node with the pending operation before starting. Both outcome handlers run on
		/// the UI thread and clear the marker. Success also sets the target state when requested.
		/// Failure shows the operation's FailMessage, titled with the VM name when the header is a
		/// plain string.
		/// </summary>
		private void HookVmOperation(VmOperation op, VmOpCommandData data, VmOperationEnum pendingOp, VmObjectState targetState, bool setTargetState)
		{
			VmProperties.SetPendingOperation(data.Tvi, pendingOp);

			EventHandler onFail = (o, e) =>
			{
				this.BeginInvoke(() =>
					{
						data.Tvi.ClearValue(TreeItems.VmProperties.PendingOperationProperty);

						var title = "Operation Failed";

						if (data != null && data.Tvi != null && data.Tvi.Header != null && data.Tvi.Header is string)
							title = data.Tvi.Header.ToString();

						MessageBox.Show(pendingOp.ToString() + " operation failed: " + op.FailMessage, title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
					});
			};

			EventHandler onSuccess = (o, e) =>
			{
				this.BeginInvoke(() =>
					{
						if (setTargetState)
							VmProperties.SetVmState(data.Tvi, targetState);

						data.Tvi.ClearValue(TreeItems.VmProperties.PendingOperationProperty);
					});
			};

			op.Failed += onFail;
			op.Finished += onSuccess;

			op.Start();
		}

		/// <summary>
		/// Chains a snapshot and a restart. On snapshot success, a Restart with noPrompt true runs
		/// on the UI thread, using the server and VM id from the snapshot op. On failure only the
		/// pending marker is cleared: the restart never runs and no message is shown.
		/// </summary>
		private void HandleSnapshotAndRestart(string snapshotName, string snapshotDesc, string vmId, string server, TreeViewItem vmNode)
		{
			var snapshotOp = new VmSnapshotOperation(snapshotName, snapshotDesc, vmId, server, Settings.GetUsernameForServer(server), Settings.GetPasswordForServer(server));

			VmProperties.SetPendingOperation(vmNode, VmOperationEnum.Snapshot);

			EventHandler onSuccess = (o, e) =>
			{
				this.BeginInvoke(() =>
					{
						ExecuteVmOperation(new VmOpCommandData(VmOperationEnum.Restart, snapshotOp.ServerName, snapshotOp.VmId, vmNode), true);
					});
			};

			EventHandler onFail = (o, e) =>
			{
				this.BeginInvoke(() =>
					{
						vmNode.ClearValue(TreeItems.VmProperties.PendingOperationProperty);
					});
			};

			snapshotOp.Finished += onSuccess;
			snapshotOp.Failed += onFail;

			snapshotOp.Start();
		}

        private void btnShare_Click(object sender, RoutedEventArgs e)
        {
            WebBug.ShareViaEmail();
        }

        /// <summary>
        /// Empty text drops the filter and rebuilds the full tree from the comparer's cached data,
        /// passed as adds. Any other text builds a new SearchFilter from that data and clears the
        /// tree. The following empty refresh then makes RefreshFiltered fill the flat list from the
        /// filter's current VMs.
        /// </summary>
        private void SearchBox_SearchTextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(searchBox.SearchText))
            {
                brdSearch.Visibility = Visibility.Collapsed;
                _filter = null;
                tv.Items.Clear();
                RefreshData(_deltaSource.GetAllData(), Enumerable.Empty<VmServerDelta>(), Enumerable.Empty<string>());
                return;
            }

            brdSearch.Visibility = Visibility.Visible;

            txrVmSearchString.Text = searchBox.SearchText;
            _filter = new SearchFilter(searchBox.SearchText, _deltaSource.GetAllData());
            tv.Items.Clear();
            RefreshData(Enumerable.Empty<VmServerDelta>(), Enumerable.Empty<VmServerDelta>(), Enumerable.Empty<string>());
        }

        private void lnkLink_Click(object sender, RoutedEventArgs e)
        {
            // Any exception from launching the link is caught and ignored.
            try
            {
                Process.Start(lnkLink.NavigateUri.ToString());
            }
            catch (Exception)
            {
            }
        }
    }
}
