/*
 * Builds and shows a layered node graph inside a WPF user control. Once the control is loaded, a
 * BackgroundWorker asks the controller for each root's children and fills the node tree
 * recursively. On completion, the UI thread redraws everything: Draw nests one grid per node,
 * ResetParents lets the connector link the drawn visuals, and DrawLines adds Bezier connectors to
 * an overlay canvas. graphNodesHash maps each drawn visible node to its visual and is shared by
 * Draw, DrawLines, ShowNode and the connector. Drag panning, a minimap viewport and a zoom slider
 * move and scale the drawn content inside the scroll viewer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ObmeLix.UI.Visualization.Graph
{
	public partial class GenericTopology : UserControl
	{
		/// <summary>
		/// Selects the anchor point GetLineCanvasPoint returns. BOTTOM and TOP are the centres of
		/// the horizontal edges, and LEFT and RIGHT are the centres of the vertical edges.
		/// </summary>
		public enum LinePosition
		{
			TOP,
			BOTTOM,
			LEFT,
			RIGHT
		}

		public enum LineStyle
		{
			STRAIGHT,
			RIGHTANGLES,
			LSTYLE
		}

		/// <summary>
		/// FitAll scales the content to fit the viewport, never above 100%. Percentage applies the
		/// given rate directly.
		/// </summary>
		public enum ZoomType
		{
			FitAll,
			Percentage
		}

		public double LineThickness = 2.0;

		/// <summary>
		/// Only creates the empty root list. No Loaded handler is attached, so nothing is populated
		/// automatically with this constructor.
		/// </summary>
		public GenericTopology()
		{
			this.InitializeComponent();
			rootNodes = new List<IGraphNode>();
		}

		/// <summary>
		/// This border is the element Zoom scales through its LayoutTransform, and RedrawAll
		/// replaces its child on every redraw.
		/// </summary>
		public FrameworkElement Graph
		{
			get { return border_GraphMargin; }
		}

		/// <summary>
		/// RedrawAll creates a new grid each time, so a reference taken earlier points to a
		/// discarded grid. The value is null before the first redraw.
		/// </summary>
		public FrameworkElement GraphWithoutMargin
		{
			get { return rootGrid; }
		}

		public FrameworkElement View
		{
			get { return scrollViewer_Graph; }
		}

		public void SetMiniMapVisibility(Visibility v)
		{
			border_MiniMap.Visibility = v;
		}

		//The library is also sometimes used with 1 row. The code is added to keep the library still working.
		public GenericTopology(IGraphNode rootNode, IViewController controller)
		{
			this.InitializeComponent();
			rootNodes = new List<IGraphNode>();
			this.controller = controller;
			// With one root only row 0 of the two-row root grid is used. The connector stays null,
			// so ResetParents does nothing.
			rootNodes.Add(rootNode);
			graphNodesHash = new Hashtable();
			// Population starts on Loaded, not here, so the scroll viewer and minimap have real
			// sizes by the time the result is drawn and zoomed.
			this.Loaded += new RoutedEventHandler(GenericTopology_Loaded);
			this.Initialized += new EventHandler(GenericTopology_Initialized);
		}

		// This routine sets up the Topology; the graph is populated and drawn once the control is loaded
		public GenericTopology(IGraphNode topRootNode, IGraphNode bottomRootNode, IViewController controller, IGraphConnector connector)
		{
			this.InitializeComponent();
			rootNodes = new List<IGraphNode>();
			this.controller = controller;
			this.connector = connector;
			// The order decides the layout: RedrawAll puts the first root in grid row 0 and the
			// second in row 1.
			rootNodes.Add(topRootNode);
			rootNodes.Add(bottomRootNode);
			graphNodesHash = new Hashtable();
			this.Loaded += new RoutedEventHandler(GenericTopology_Loaded);
			this.Initialized += new EventHandler(GenericTopology_Initialized);
		}

		void GenericTopology_Initialized(object sender, EventArgs e)
		{
		}

		void GenericTopology_Loaded(object sender, RoutedEventArgs e)
		{
			PopulateAsync();
		}

		private List<IGraphNode> rootNodes;
		private IViewController controller;
		public Grid rootGrid;
		/// <summary>
		/// Overlay canvas added first to rootGrid, so node grids added after it render on top of
		/// the lines.
		/// </summary>
		private Canvas lineCanvas;
		/// <summary>
		/// True from PopulateAsync until the completion handler ends. While set, node SizeChanged
		/// events do not redraw lines, because RedrawAll draws them once itself.
		/// </summary>
		private bool m_isInitializingGraph = false;

		/// <summary>
		/// Keys are IGraphNode instances and values are their visuals. Only nodes drawn with
		/// Visible set are added, so roots and grouped children are absent.
		/// </summary>
		private Hashtable graphNodesHash;
		private IGraphConnector connector;

		/// <summary>
		/// Pointer position and scroll offsets captured when a drag-pan starts. Each move is
		/// measured from these, not from the previous move.
		/// </summary>
		private Point scrollStartPoint;
		private Point scrollStartOffset;
		private BackgroundWorker m_populateWorker;
		/// <summary>
		/// Set when PopulateAsync is called while a worker is still busy. The completion handler
		/// then starts a fresh run instead of drawing.
		/// </summary>
		private bool m_isRepopulatePending;
		/// <summary>
		/// Minimap pixels per pixel of scroll extent. It stays 0 until the first extent change, and
		/// the minimap code uses 0 as "not ready yet".
		/// </summary>
		private double m_miniMapRatio;
		private bool m_isMiniMapPanning;
		/// <summary>
		/// Top-left of the mini graph inside the minimap, offset by one pixel, used as the origin
		/// for placing the viewport rectangle.
		/// </summary>
		private double m_miniGraphX;
		private double m_miniGraphY;
		/// <summary>
		/// Centre of the visible area in unscaled content coordinates, recorded on every scroll so
		/// Zoom can keep the same point centred.
		/// </summary>
		private double m_viewCenterX;
		private double m_viewCenterY;
		private Point m_lastPanningPosition = new Point();
		/// <summary>
		/// Current zoom in percent. RecordViewCenter divides by it to undo the scaling.
		/// </summary>
		private double m_zoomRate = 100;

		/// <summary>
		/// RefreshStarted is raised on every call, including calls that only cancel a busy worker.
		/// RefreshCompleted is raised once, after the final run, so the two events need not pair up
		/// one to one.
		/// </summary>
		public void PopulateAsync()
		{
			m_isInitializingGraph = true;
			OnRefreshStarted();
			graphNodesHash.Clear();
			// Cancelling only sets a flag that PopulateChildren polls. The old worker may keep
			// running briefly, so the new population is started from worker_RunWorkerCompleted
			// once it has finished.
			if (null != m_populateWorker && m_populateWorker.IsBusy)
			{
				m_populateWorker.CancelAsync();
				m_isRepopulatePending = true;
				return;
			}
			// Runs on the UI thread before the worker starts. Only the roots' direct child lists
			// are cleared, and deeper lists are cleared again as PopulateChildren revisits each
			// node.
			ClearGraph();
			m_populateWorker = new BackgroundWorker();
			m_populateWorker.DoWork += worker_DoWork;
			m_populateWorker.RunWorkerCompleted += worker_RunWorkerCompleted;
			m_populateWorker.WorkerSupportsCancellation = true;

			PopulateWorkerArgs workerArgs = new PopulateWorkerArgs();
			// The worker walks this same list instance. Roots are not copied.
			workerArgs.nodes = rootNodes;

			m_populateWorker.RunWorkerAsync(workerArgs);
		}

		private void ClearGraph()
		{
			foreach (IGraphNode node in rootNodes)
			{
				if (null != node.Children)
				{
					node.Children.Clear();
				}
			}
		}

		/// <summary>
		/// Runs on a worker thread, so controller.GetChildren is called off the UI thread. Setting
		/// Cancel makes the completion handler see Cancelled and skip RedrawAll.
		/// </summary>
		private void worker_DoWork(object eventSender, DoWorkEventArgs eventArgs)
		{
			BackgroundWorker bgWorker = eventSender as BackgroundWorker;
			PopulateWorkerArgs workerArgs = eventArgs.Argument as PopulateWorkerArgs;
			if (null != workerArgs)
			{
				foreach (IGraphNode node in workerArgs.nodes)
				{
					PopulateChildren(node, bgWorker);
				}
			}
			if (null != bgWorker)
			{
				if (bgWorker.CancellationPending)
				{
					eventArgs.Cancel = true;
				}
			}
		}

		private void worker_RunWorkerCompleted(object eventSender, RunWorkerCompletedEventArgs eventArgs)
		{
			BackgroundWorker bgWorker = eventSender as BackgroundWorker;
			// Only the most recent worker's result counts. Any other worker returns here without
			// drawing or touching state.
			if (bgWorker != m_populateWorker)
			{
				return;
			}
			// Clearing the reference first matters: the PopulateAsync call below then sees no busy
			// worker and starts a new one instead of cancelling again.
			m_populateWorker = null;
			if (m_isRepopulatePending)
			{
				m_isRepopulatePending = false;
				PopulateAsync();
				return;
			}
			// A cancelled or failed run leaves the previous drawing in place. The zoom and
			// RefreshCompleted below still happen, so listeners are told the refresh ended either
			// way.
			if (!eventArgs.Cancelled && (null == eventArgs.Error))
			{
				RedrawAll();
			}
			// Always fit the whole graph after initialization so that later window resizing takes effect.
			Zoom(ZoomType.FitAll, 0);
			OnRefreshCompleted();
			m_isInitializingGraph = false;
		}

		//This function fills the nodes out and calls itself until we have
		//completely filled out one root down to the leaf nodes on various
		//branches.
		public void PopulateChildren(IGraphNode parentNode, BackgroundWorker bgWorker)
		{
			if (null != bgWorker)
			{
				if (bgWorker.CancellationPending)
				{
					return;
				}
			}
			parentNode.GraphControl = this;
			if (parentNode.Children == null)
			{
				parentNode.Children = new List<IGraphNode>();
			}

			// Clear before repopulating so that repeated refreshes do not end up with duplicate child nodes.
			// Always get the full list of child data rows.
			parentNode.Children.Clear();

			List<IGraphNode> childList = controller.GetChildren(parentNode);
			// A null list turns the node into a leaf with an empty child list.
			if (childList == null)
				return;

			foreach (IGraphNode childNode in childList) {
				if (bgWorker != null) {
					if (bgWorker.CancellationPending) {
						return;
					}
				}

				parentNode.Children.Add(childNode);

				childNode.Parent = parentNode;

				PopulateChildren(childNode, bgWorker);
			}
		}

		public void Refresh()
		{
			PopulateAsync();
		}

		// This routine resets the graph grid and canvas
		// draws the nodes by calling the Draw function
		// repositions parents
		// and draws the lines by calling routines.
		// This results in an entire graph
		public void RedrawAll()
		{
			// Draw uses Hashtable.Add, which throws on a duplicate key. The hash must start empty,
			// and each visible node object may appear only once in the tree.
			graphNodesHash.Clear();
			if (null != rootGrid)
			{
				rootGrid.Visibility = Visibility.Hidden;
			}

			if (null != lineCanvas)
			{
				lineCanvas.Visibility = Visibility.Hidden;
			}

			// Two auto-height rows, one per root. Each root's subtree is centred in its row.
			rootGrid = new Grid();
			RowDefinition row = new RowDefinition();
			row.Height = GridLength.Auto;
			rootGrid.RowDefinitions.Add(row);
			row = new RowDefinition();
			row.Height = GridLength.Auto;
			rootGrid.RowDefinitions.Add(row);

			lineCanvas = new Canvas();
			rootGrid.Children.Add(lineCanvas);
			border_GraphMargin.Child = rootGrid;
			int rowcount = 0;
			foreach (IGraphNode node in rootNodes)
			{
				// Roots are marked not visible, so Draw gives them no visual, no hash entry and no
				// gap row. Only their descendants appear, and DrawLines draws no line up to a
				// root.
				node.Visible = false;
				Grid childGrid = new Grid();
				Grid newGrid = Draw(node);
				childGrid.Children.Add(newGrid);
				childGrid.HorizontalAlignment = HorizontalAlignment.Center;
				rootGrid.Children.Add(childGrid);

				Grid.SetRow(childGrid, rowcount);
				rowcount++;

			}
			rootGrid.HorizontalAlignment = HorizontalAlignment.Center;
			rootGrid.VerticalAlignment = VerticalAlignment.Center;
			// Order matters. The connector needs the filled hash. UpdateLayout must run before
			// DrawLines, or ActualWidth, ActualHeight and TransformToAncestor would give
			// unarranged positions.
			ResetParents();
			this.UpdateLayout();
			DrawLines();
			rootGrid.Visibility = Visibility.Visible;
			lineCanvas.Visibility = Visibility.Visible;
		}

		/// <summary>
		/// Height in pixels of the gap row between a visible node and the row of its children.
		/// Lines are drawn across this gap.
		/// </summary>
		const int HEIGHT_MARGIN = 50;

		// This runs recursively calling itself until all the nodes
		// have been drawn and placed in the grid.
		public Grid Draw(IGraphNode node)
		{
			if (null == node)
			{
				return null;
			}

			Grid currentGrid = new Grid();
			RowDefinition row = new RowDefinition();
			row.Height = GridLength.Auto;
			currentGrid.RowDefinitions.Add(row);
			row = new RowDefinition();
			row.Height = new GridLength((node.Visible ? HEIGHT_MARGIN : 0));
			currentGrid.RowDefinitions.Add(row);

			row = new RowDefinition();
			row.Height = GridLength.Auto;
			currentGrid.RowDefinitions.Add(row);

			FrameworkElement nodeVisual = null;
			if (node.Visible)
			{
				nodeVisual = controller.GetVisualElement(node);
				// The tag lets nodeVisual_PreviewMouseDown find the node from the clicked element.
				// IsHidden uses Hidden, which keeps the node's space in the layout.
				nodeVisual.Tag = node;
				if (node.IsHidden)
				{
					nodeVisual.Visibility = Visibility.Hidden;
				}
				graphNodesHash.Add(node, nodeVisual);

				nodeVisual.PreviewMouseDown += nodeVisual_PreviewMouseDown;
				nodeVisual.SizeChanged += nodeVisual_SizeChanged;
				currentGrid.Children.Add(nodeVisual);
				Grid.SetColumn(nodeVisual, 0);
				Grid.SetRow(nodeVisual, 0);
			}
			List<IGraphNode> children = node.Children;
			if (children != null)
			{
				if ((node.IsGrouped) && (null != nodeVisual))
				{
					// Grouped children are handed to the controller and not passed to Draw, so
					// this method adds no hash entries or lines for them.
					controller.AddGraphNodesToGroupNode(nodeVisual, node, children);
				}
				// Limited child layout: child nodes are wrapped into rows.
				else if (node.LayoutType == IGraphNode.FIVE_WIDE_LAYOUT)
				{
					Grid childHorizontalLineGrid = new Grid();
					childHorizontalLineGrid.Margin = new Thickness (10, 20, 10, 10);
					// Always have at least one row with at least one child.
					RowDefinition childNodeRow = new RowDefinition();
					childHorizontalLineGrid.RowDefinitions.Add(childNodeRow);

					// Lay out five child nodes per row.  If none, we'll have one empty row.
					int gridRow = 0;
					// Example with 7 children: indices 0–4 fill row 0, and 5 and 6 go to row 1 in
					// columns 0 and 1. Columns are created only in row 0, so there are at most
					// five. With exactly 5 children, index 4 still adds a row that stays empty.
					for (int i = 0; i < children.Count(); i++)
					{
						int gridColumn = (i % 5);
						if (gridRow == 0)
						{
							ColumnDefinition columnDef = new ColumnDefinition();
							childHorizontalLineGrid.ColumnDefinitions.Add(columnDef);
						}

						Grid childNodeGrid = Draw(children[i]);
						childHorizontalLineGrid.Children.Add(childNodeGrid);
						Grid.SetColumn(childNodeGrid, gridColumn);
						Grid.SetRow(childNodeGrid, gridRow);

						if (gridColumn == 4)
						{
							childNodeRow = new RowDefinition();
							childHorizontalLineGrid.RowDefinitions.Add(childNodeRow);
							gridRow++;
						}
					}

					currentGrid.Children.Add(childHorizontalLineGrid);
					Grid.SetColumn(childHorizontalLineGrid, 0);
					Grid.SetRow(childHorizontalLineGrid, 2);
				}
				else
				{
					// Without a special layout all children sit in one centred horizontal row, so
					// wide trees grow wide.
					StackPanel childHorizontalLineGrid = new StackPanel();
					childHorizontalLineGrid.Orientation = System.Windows.Controls.Orientation.Horizontal;
					childHorizontalLineGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
					for (int i = 0; i < children.Count(); i++)
					{
						childHorizontalLineGrid.Children.Add(Draw(children[i]));
					}
					currentGrid.Children.Add(childHorizontalLineGrid);
					Grid.SetColumn(childHorizontalLineGrid, 0);
					Grid.SetRow(childHorizontalLineGrid, 2);
				}
			}
			return currentGrid;
		}

		// Called from RedrawAll after the nodes are drawn; lets the connector
		// link the drawn nodes across the graph.
		public void ResetParents()
		{
			// The connector receives the live hash of visible nodes to visuals, not a copy.
			if (null != connector)
			{
				connector.Connect(graphNodesHash);
			}
		}

		/// <summary>
		/// Line endpoints depend on node sizes. After population, any node resize clears the canvas
		/// and redraws every line.
		/// </summary>
		void nodeVisual_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			if (false == m_isInitializingGraph)
			{
				lineCanvas.Children.Clear();
				DrawLines();
			}
		}

		void nodeVisual_PreviewMouseDown(object eventSender, MouseButtonEventArgs eventArgs)
		{
			// Only UserControl visuals are handled. Left click shows details and right click goes
			// to the controller, and other buttons do nothing.
			UserControl senderControl = eventSender as UserControl;
			if (null == senderControl)
			{
				return;
			}
			IGraphNode node = senderControl.Tag as IGraphNode;
			if (null == node)
			{
				return;
			}

			if (MouseButton.Left == eventArgs.ChangedButton)
			{
				controller.ShowDetails(node);
			}
			if (eventArgs.ChangedButton == MouseButton.Right)
			{
				controller.RightClickNode(eventArgs, senderControl);
			}
		}

		// Draw lines based on adding them to intersection points on 
		// a grid.
		public void DrawLines()
		{
			foreach (object key in graphNodesHash.Keys)
			{
				IGraphNode node = key as IGraphNode;
				if (null == node)
				{
					continue;
				}
				if (false == node.Visible)
				{
					continue;
				}

				IGraphNode parentNode = node.Parent;
				if (null != parentNode)
				{
					if (parentNode.Visible)
					{
						FrameworkElement parentElt = graphNodesHash [parentNode] as FrameworkElement;
						FrameworkElement childElt = graphNodesHash [node] as FrameworkElement;
						if ((null != parentElt) && (null != childElt))
						{
							DrawLine(parentElt, childElt, Brushes.Black);
						}
					}
				}

				// Also draw lines to the additional parents of a node.
				if (node.ParentList != null)
				{
					foreach (IGraphNode n in node.ParentList)
					{
						FrameworkElement parentElt = graphNodesHash[n] as FrameworkElement;
						FrameworkElement childElt = graphNodesHash[node] as FrameworkElement;
						if ((null != parentElt) && (null != childElt))
						{
							DrawLine(parentElt, childElt, Brushes.Black);
						}
					}
				}
			}
		}

		private FrameworkElement DrawLine(FrameworkElement ucFrom, FrameworkElement ucTo, SolidColorBrush brush)
		{
			// Hidden and Collapsed endpoints both suppress the line. This is how ShowNode removes
			// lines to a collapsed node.
			if ((Visibility.Visible != ucFrom.Visibility) || (Visibility.Visible != ucTo.Visibility))
			{
				return null;
			}

			Point fromPoint = GetLineCanvasPoint(ucFrom, LinePosition.BOTTOM);
			Point toPoint = GetLineCanvasPoint(ucTo, LinePosition.TOP);

			BezierSegment bezierSegment = new BezierSegment();
			// Both control points end up one third of the way down. Example: from (100,40) to
			// (300,130) gives dy 90, Point1 (100,70) and Point2 (300,70), an S-curve that leaves
			// and enters vertically.
			bezierSegment.Point1 = new Point(fromPoint.X, fromPoint.Y + (toPoint.Y - fromPoint.Y) / 3.0f);
			bezierSegment.Point2 = new Point(toPoint.X, toPoint.Y - (toPoint.Y - fromPoint.Y) / 3.0f * 2.0f);
			bezierSegment.Point3 = toPoint;
			PathFigure pathFigure = new PathFigure();
			pathFigure.StartPoint = fromPoint;
			pathFigure.Segments.Add(bezierSegment);
			PathGeometry pathGeometry = new PathGeometry();
			pathGeometry.Figures.Add(pathFigure);
			System.Windows.Shapes.Path linePath = new System.Windows.Shapes.Path();
			// The stroke colour and 1-pixel width are set here and do not depend on the brush
			// argument.
			linePath.Stroke = new SolidColorBrush(Color.FromRgb(51, 51, 51));
			linePath.StrokeThickness = 1;
			linePath.Data = pathGeometry;

			lineCanvas.Children.Add(linePath);

			return linePath;
		}

		/**
		 * Get the coordination of point which bases on lineCanvas.
		 * 
		 * pos: relative postion to the control
		 * ctrl: which control to relatived
		 * 
		 * */
		private Point GetLineCanvasPoint(FrameworkElement ctrl, LinePosition pos)
		{
			if (null == ctrl)
			{
				return new Point ();
			}

			Point p;

			if (pos == LinePosition.BOTTOM) {
				p = new Point (ctrl.ActualWidth / 2, ctrl.ActualHeight);
			} else if (pos == LinePosition.TOP) {
				p = new Point (ctrl.ActualWidth / 2, 0);
			} else if (pos == LinePosition.LEFT) {
				p = new Point (0, ctrl.ActualHeight / 2);
			} else {
				p = new Point (ctrl.ActualWidth, ctrl.ActualHeight / 2);
			}

			try
			{
				// Coordinates are taken relative to rootGrid. They match lineCanvas because the
				// canvas sits at rootGrid's top-left. If rootGrid is not an ancestor the call
				// throws, a message box appears and the origin is returned.
				return ctrl.TransformToAncestor(rootGrid).Transform(p);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}

			return new Point ();
		}

		protected override void OnPreviewMouseDown( MouseButtonEventArgs e )
		{
			// Drag-panning starts only over empty scroll viewer space, not over the graph. A press
			// on a node therefore still reaches its own handlers.
			if (	scrollViewer_Graph.IsMouseOver
				&&	null != rootGrid
				&&	!rootGrid.IsMouseOver )
			{
				scrollStartPoint = e.GetPosition(this);
				scrollStartOffset.X = scrollViewer_Graph.HorizontalOffset;
				scrollStartOffset.Y = scrollViewer_Graph.VerticalOffset;
				// Each test simplifies to position greater than the viewport size. Presses on the
				// scrollbars are excluded so they keep working.
				if(	   !( scrollStartPoint.X > scrollViewer_Graph.ActualWidth - (scrollViewer_Graph.ActualWidth - scrollViewer_Graph.ViewportWidth) )
					&& !( scrollStartPoint.Y > scrollViewer_Graph.ActualHeight - (scrollViewer_Graph.ActualHeight - scrollViewer_Graph.ViewportHeight) ) )
				{
					this.Cursor = scrollViewer_Graph.ExtentWidth > scrollViewer_Graph.ViewportWidth || scrollViewer_Graph.ExtentHeight > scrollViewer_Graph.ViewportHeight ? Cursors.ScrollAll : Cursors.Arrow;
					this.CaptureMouse();
				}
			}
			base.OnPreviewMouseDown(e);
		}

		protected override void OnPreviewMouseMove( MouseEventArgs e )
		{
			if (this.IsMouseCaptured)
			{
				Point dragPoint = e.GetPosition(this);
				// Both branches compute start minus current. Example: dragging 30 pixels right
				// lowers the horizontal offset by 30, so the content follows the pointer.
				Point dragDelta = new Point(
					dragPoint.X > scrollStartPoint.X ? -( dragPoint.X - scrollStartPoint.X ) : scrollStartPoint.X - dragPoint.X,
					dragPoint.Y > scrollStartPoint.Y ? -( dragPoint.Y - scrollStartPoint.Y ) : scrollStartPoint.Y - dragPoint.Y
					);
				scrollViewer_Graph.ScrollToHorizontalOffset(scrollStartOffset.X + dragDelta.X);
				scrollViewer_Graph.ScrollToVerticalOffset(scrollStartOffset.Y + dragDelta.Y);
			}
			base.OnPreviewMouseMove(e);
		}

		protected override void OnPreviewMouseUp( MouseButtonEventArgs e )
		{
			if (this.IsMouseCaptured)
			{
				this.Cursor = Cursors.Arrow;
				this.ReleaseMouseCapture();
			}
			base.OnPreviewMouseUp(e);
		}

		private void UpdateMiniGraphCoordination()
		{
			GeneralTransform miniGraphToMiniMapTransformation = border_MiniGraph.TransformToAncestor(border_MiniMap);
			Point miniGraphLocationInMiniMap = miniGraphToMiniMapTransformation.Transform(new Point(0, 0));
			m_miniGraphX = miniGraphLocationInMiniMap.X - 1;
			m_miniGraphY = miniGraphLocationInMiniMap.Y - 1;
		}

		/// <summary>
		/// The rectangle shows the scroll viewer's size in minimap scale, capped to the minimap.
		/// Example: ratio 0.1 and an 800×600 view give an 80×60 rectangle. It is centred when
		/// larger than the mini graph.
		/// </summary>
		private void UpdateMiniMapViewPort()
		{
			if (scrollViewer_Graph.ViewportWidth >= scrollViewer_Graph.ExtentWidth && scrollViewer_Graph.ViewportHeight >= scrollViewer_Graph.ExtentHeight)
			{
				border_MiniGraphViewport.Visibility = Visibility.Collapsed;
			}
			else
			{
				border_MiniGraphViewport.Visibility = Visibility.Visible;
			}
			double viewWidth = scrollViewer_Graph.ActualWidth * m_miniMapRatio;
			double viewHeight = scrollViewer_Graph.ActualHeight * m_miniMapRatio;

			border_MiniGraphViewport.Width = Math.Min(viewWidth, border_MiniMap.ActualWidth);
			border_MiniGraphViewport.Height = Math.Min(viewHeight, border_MiniMap.ActualHeight);
			border_MiniGraphViewport.UpdateLayout();

			if (viewWidth >= border_MiniGraph.ActualWidth)
			{
				CenterViewportHorizontally();
			}
			if (viewHeight >= border_MiniGraph.ActualHeight)
			{
				CenterViewportVertically();
			}
		}

		private void CenterViewportHorizontally()
		{
			Canvas.SetLeft(border_MiniGraphViewport, (border_MiniGraph.ActualWidth - border_MiniGraphViewport.ActualWidth) / 2 + m_miniGraphX);
		}

		private void CenterViewportVertically()
		{
			Canvas.SetTop(border_MiniGraphViewport, (border_MiniGraph.ActualHeight - border_MiniGraphViewport.ActualHeight) / 2 + m_miniGraphY);
		}

		/// <summary>
		/// When the extent changes, the ratio is the smaller fit of the minimap. Example: minimap
		/// 200×150 and extent 2000×1000 give 0.1 and 0.15, so 0.1 and a 200×100 mini graph.
		/// </summary>
		private void scrollViewer_Graph_ScrollChanged( object eventSender, ScrollChangedEventArgs eventArgs )
		{
			RecordViewCenter();
			if (eventArgs.ExtentWidthChange != 0 || eventArgs.ExtentHeightChange != 0)
			{
				double widthRatio = border_MiniMap.ActualWidth / scrollViewer_Graph.ExtentWidth;
				double heightRatio = border_MiniMap.ActualHeight / scrollViewer_Graph.ExtentHeight;
				m_miniMapRatio = Math.Min(widthRatio, heightRatio);
				border_MiniGraph.Width = scrollViewer_Graph.ExtentWidth * m_miniMapRatio;
				border_MiniGraph.Height = scrollViewer_Graph.ExtentHeight * m_miniMapRatio;
				border_MiniGraph.UpdateLayout();
				UpdateMiniGraphCoordination();
				UpdateMiniMapViewPort();
			}

			// Until a non-zero ratio exists, positioning would be meaningless and later divisions
			// by the ratio would fail.
			if (m_miniMapRatio == 0)
			{
				return;
			}
			if (eventArgs.ViewportWidthChange != 0 || eventArgs.ViewportHeightChange != 0)
			{
				UpdateMiniGraphCoordination();
				UpdateMiniMapViewPort();
			}
			if ( border_MiniGraphViewport.ActualWidth >= border_MiniGraph.ActualWidth )
			{
				CenterViewportHorizontally();
			}
			else
			{
				Canvas.SetLeft(border_MiniGraphViewport, scrollViewer_Graph.HorizontalOffset * m_miniMapRatio + m_miniGraphX - 1);
			}
			if ( border_MiniGraphViewport.ActualHeight >= border_MiniGraph.ActualHeight )
			{
				CenterViewportVertically();
			}
			else
			{
				Canvas.SetTop(border_MiniGraphViewport, scrollViewer_Graph.VerticalOffset * m_miniMapRatio + m_miniGraphY - 1);
			}
		}

		private void border_MiniGraphViewport_MouseLeftButtonDown( object eventSender, MouseButtonEventArgs eventArgs )
		{
			if (!m_isMiniMapPanning)
			{
				m_isMiniMapPanning = true;
				m_lastPanningPosition = eventArgs.GetPosition(this);
				border_MiniGraphViewport.CaptureMouse();
			}
		}

		/// <summary>
		/// A pointer move of d minimap pixels scrolls d / ratio content pixels. Example: ratio 0.1
		/// and a 5-pixel drag scroll 50 pixels. The last position is updated after each move, so
		/// deltas do not accumulate.
		/// </summary>
		private void border_MiniGraphViewport_MouseMove( object eventSender, MouseEventArgs eventArgs )
		{
			if (m_miniMapRatio == 0)
			{
				return;
			}
			if (m_isMiniMapPanning)
			{
				Point currentPosition = eventArgs.GetPosition(this);
				double dragDeltaX = currentPosition.X - m_lastPanningPosition.X;
				double dragDeltaY = currentPosition.Y - m_lastPanningPosition.Y;
				scrollViewer_Graph.ScrollToHorizontalOffset(scrollViewer_Graph.HorizontalOffset + dragDeltaX / m_miniMapRatio);
				scrollViewer_Graph.ScrollToVerticalOffset(scrollViewer_Graph.VerticalOffset + dragDeltaY / m_miniMapRatio);
				m_lastPanningPosition = currentPosition;
			}
		}

		private void border_MiniGraphViewport_MouseLeftButtonUp( object eventSender, MouseButtonEventArgs eventArgs )
		{
			if (m_isMiniMapPanning)
			{
				border_MiniGraphViewport.ReleaseMouseCapture();
				m_isMiniMapPanning = false;
			}
		}

		/// <summary>
		/// Defaults to the content centre when the content fits. Otherwise it uses the view centre
		/// divided by the zoom. Example: width 800, offset 400 and zoom 50% give (400+400)/0.5 =
		/// 1600.
		/// </summary>
		private void RecordViewCenter()
		{
			m_viewCenterX = border_GraphMargin.ActualWidth / 2;
			m_viewCenterY = border_GraphMargin.ActualHeight / 2;
			double ratio = m_zoomRate / 100;
			if (scrollViewer_Graph.ExtentWidth > scrollViewer_Graph.ActualWidth)
			{
				m_viewCenterX = (scrollViewer_Graph.ActualWidth / 2 + scrollViewer_Graph.HorizontalOffset) / ratio;
			}
			if (scrollViewer_Graph.ExtentHeight > scrollViewer_Graph.ActualHeight)
			{
				m_viewCenterY = (scrollViewer_Graph.ActualHeight / 2 + scrollViewer_Graph.VerticalOffset) / ratio;
			}
		}

		/// <summary>
		/// Zoom the topology fit the specified view window.
		/// </summary>
		public void Zoom(ZoomType zoomType, double zoomRate)
		{
			Size viewportSize;
			viewportSize = new Size();
			viewportSize.Width = scrollViewer_Graph.ActualWidth;
			viewportSize.Height = scrollViewer_Graph.ActualHeight;
			Zoom(zoomType, zoomRate, viewportSize);
		}

		/// <summary>
		/// Zoom the topology to fit the specified rectangle.
		/// </summary>
		public void ZoomToFitRectangle(double width, double height)
		{
			Size viewportSize;
			viewportSize = new Size();
			viewportSize.Width = width;
			viewportSize.Height = height;
			Zoom(ZoomType.FitAll, 0, viewportSize);
		}

		/// <summary>
		/// Example for FitAll: content 2000×1000 and viewport 800×600 give 0.4 and 0.6, so 0.4. The
		/// cap at 1 keeps small graphs at 100%, and a zero-width content gives infinity, which the
		/// cap also turns into 1.
		/// </summary>
		private void Zoom(ZoomType zoomType, double zoomRate, Size viewportSize)
		{
			double contentWidth = border_GraphMargin.ActualWidth;
			double contentHeight = border_GraphMargin.ActualHeight;
			double viewportWidth = viewportSize.Width;
			double viewportHeight = viewportSize.Height;

			double ratio = 0;
			
			double widthRatio = 0;
			double heightRatio = 0;
			switch (zoomType)
			{
				case ZoomType.FitAll:
					widthRatio = viewportWidth / contentWidth;
					heightRatio = viewportHeight / contentHeight;
					ratio = Math.Min(widthRatio, heightRatio);
					ratio = Math.Min(ratio, 1);
					break;
				case ZoomType.Percentage:
					ratio = zoomRate / 100;
					break;
				default:
					break;
			}

			ScaleTransform scaleTransform = new ScaleTransform(ratio, ratio);
			this.Graph.LayoutTransform = scaleTransform;
			// set the scroll-bar to the new positions in accordance with the center of the viewport
			// if scroll bars are available.
			if ( scrollViewer_Graph.ExtentWidth > viewportWidth ||  scrollViewer_Graph.ExtentHeight > viewportHeight )
			{
				// Keeps the recorded centre in the middle. Example: centre 1600 at ratio 0.4 gives
				// 640 − 400 = 240.
				scrollViewer_Graph.ScrollToHorizontalOffset(m_viewCenterX* ratio - viewportWidth/2);
				scrollViewer_Graph.ScrollToVerticalOffset(m_viewCenterY * ratio - viewportHeight / 2);
			}

			m_zoomRate = ratio * 100;
			// Setting the slider raises ValueChanged, which calls Zoom again with the same
			// percentage. Applying the same ratio twice changes nothing further.
			slider_ZoomSlider.Value = m_zoomRate;
		}

		private void slider_ZoomSlider_ValueChanged( object eventSender, RoutedPropertyChangedEventArgs<double> eventArgs )
		{
			// Ignores value changes before the control is loaded, such as the slider's initial
			// value, when sizes are still zero.
			if (this.IsLoaded)
			{
				Zoom(ZoomType.Percentage, eventArgs.NewValue);
			}
		}

		private void button_FitAll_Click( object sender, RoutedEventArgs e )
		{
			Zoom(ZoomType.FitAll, 0);
		}

		private void button_OneHundredPercent_Click( object sender, RoutedEventArgs e )
		{
			Zoom(ZoomType.Percentage, 100);
		}

		public event EventHandler RefreshStarted;
		public event EventHandler RefreshCompleted;
		protected void OnRefreshStarted()
		{
			// Copying the delegate first means a handler removed between the check and the call
			// cannot leave a null to invoke.
			EventHandler handler = RefreshStarted;
			if (null != handler)
			{
				handler.Invoke(this, EventArgs.Empty);
			}
		}
		
		protected void OnRefreshCompleted()
		{
			EventHandler handler = RefreshCompleted;
			if (null != handler)
			{
				handler.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The node needs a visual in graphNodesHash, meaning it was drawn visible by the last
		/// RedrawAll. Collapsed frees the node's layout space. IsHidden makes the next RedrawAll
		/// draw it Hidden. Without needRedraw the existing lines are left unchanged.
		/// </summary>
		public void ShowNode(IGraphNode graphNode,bool isShow,bool needRedraw)
		{
			FrameworkElement nodeVisual = graphNodesHash[graphNode] as FrameworkElement;
			nodeVisual.Visibility = isShow ? Visibility.Visible : Visibility.Collapsed;
			graphNode.IsHidden = !isShow;
			if (needRedraw)
			{
				lineCanvas.Children.Clear();
				DrawLines();
			}
		}
	}
}
