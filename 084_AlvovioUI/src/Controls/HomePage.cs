/*
 * Arranges up to six HomePagePane controls on a scrollable user control in one of five grid
 * arrangements, chosen by PaneLayout. Callers place panes with AddPane, pick a layout, and then
 * call InitializeHomePage. That call detaches the panes from the previous panel tree, disposes the
 * tree and runs one Layout method. Each Layout method builds a fresh nest of Panels and
 * TableLayoutPanels, puts a blank HomePagePane in any slot it shows that is still empty, and sizes
 * each wrapper panel from its pane's current size plus gutters, scaled by AccessibleScale. It then
 * turns those sizes into column and row percentages and records the total as RecommendedSize,
 * which InitializeHomePage copies into AutoScrollMinSize so a small client area scrolls instead of
 * squeezing the panes. UpdateValues forwards a refresh to every slot that holds a pane.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.UI;
using Alvovio.UI.Utilities;
using Alvovio.UI.Win32;

namespace Alvovio.UI.Controls
{
  /// <summary>
  ///	Defines a HomePage that can display from 3-6 HomePage panes in different configurations
  ///   RecommendedSize - point at which pane contents are in danger of borderline chopping off pane contents.
	/// </summary>
	public class HomePage : UserControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Each Layout method recreates the panels it uses on every InitializeHomePage. Panels a layout
    /// does not use still refer to those of an earlier layout, which have since been disposed.
    /// </summary>
    private Panel pnlRightBase;
    private Panel pnlLeftBase;
    /// <summary>
    /// Created only by Layout3Col5Pane. There it wraps paneTopLeft across both left columns, taking
    /// the place of pnlTopLeft.
    /// </summary>
    private Panel pnlTopBase;
    private Panel pnlTopLeft;
    /// <summary>
    /// Created only by the three-column 4-pane and 6-pane layouts, where it wraps paneTopCenter
    /// between the left and right columns.
    /// </summary>
    private Panel pnlTopCenter;
    private Panel pnlTopRight;
    private Panel pnlBottomLeft;
    private Panel pnlBottomCenter;
    private Panel pnlBottomRight;

    
    /// <summary>
    /// Pane slots, one per PaneLocation, filled by AddPane or by a Layout method's blank default.
    /// They outlive every panel tree: InitializeHomePage detaches them before the old tree is
    /// disposed, and the next Layout method parents them again.
    /// </summary>
    private HomePagePane paneTopLeft;
    private HomePagePane paneTopCenter;
    private HomePagePane paneTopRight;
    private HomePagePane paneBottomLeft;
    private HomePagePane paneBottomCenter;
    private HomePagePane paneBottomRight;
    /// <summary>
    /// Root of the current panel tree and the only control a Layout method adds directly to this
    /// HomePage. InitializeHomePage removes and disposes it to tear the whole previous tree down in
    /// one step.
    /// </summary>
    private Panel pnlBase;
    /// <summary>
    /// Outer table that every layout builds. It has two percentage columns and uses GrowStyle
    /// FixedSize, so it holds exactly as many controls as it has cells.
    /// </summary>
    private TableLayoutPanel pnlTableLayoutBase;
    /// <summary>
    /// Inner table inside pnlLeftBase, used by the three-column layouts to split the left part into
    /// its own columns or rows.
    /// </summary>
    private TableLayoutPanel pnlTableLayoutLeftBase;
    /// <summary>
    /// Used only by Layout3Col5Pane, as the two-column bottom row beneath the spanning top-left
    /// pane.
    /// </summary>
    private TableLayoutPanel pnlTableLayoutLeftBottom;

    /// <summary>
    /// Selects which Layout method InitializeHomePage runs. Changing it at run time does not
    /// rebuild anything by itself.
    /// </summary>
    private HomePage.PaneLayoutStyle paneLayout;
    /// <summary>
    /// Size computed by the last Layout method that ran. It stays (0,0) from the constructor until
    /// the first InitializeHomePage.
    /// </summary>
    private Size recommendedSize;

    /// <summary>
    /// Custom implementation of dispose.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Only the designer container is disposed explicitly here. base.Dispose disposes the
      // controls still in this control's Controls collection, which covers the current pnlBase
      // tree and the panes parented inside it.
      if( disposing )
      {
        if(components != null)
          components.Dispose();
      }
      // Runs whether or not disposing is true, so the base control always gets its own cleanup.
      base.Dispose( disposing );
    }

    /// <summary>
    /// Creates no panes or panels. The control stays empty until InitializeHomePage runs, and
    /// RecommendedSize reads (0,0) until then.
    /// </summary>
    public HomePage()
    {
      // AutoScroll works together with the AutoScrollMinSize that InitializeHomePage sets: scroll
      // bars appear once the client area is smaller than RecommendedSize.
      this.AutoScroll = true;
      this.Name = "HomePage";
      this.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;

      // Set default layout for designer
      paneLayout = PaneLayoutStyle.TwoCol3Pane;
      // Set default recommended size for designer
      recommendedSize = new Size(0,0);
    }

    /// <summary>
    /// Determines the layout of the Panes to display (i.e. 3, 4, 5, or 6 panes)
    /// </summary>
    [Category("HomePage"),Description("Determines the number of HomePagePanes to display, and the layout of the panes")]
    public HomePage.PaneLayoutStyle PaneLayout
    {
      get
      {
        return this.paneLayout;
      }
      set
      {
        // Outside design mode only the value is stored. The displayed layout stays as it was until
        // the caller runs InitializeHomePage.
        paneLayout = value;
        // Controls.Clear detaches pnlBase without disposing it. InitializeHomePage then still
        // finds pnlBase set, so its Remove does nothing while its Dispose frees the old tree.
        if (this.DesignMode == true)
        {
          // Force Homepage to reinitialize and redraw the panes if the layout's pane layout is changed in the designer
          this.Controls.Clear();
          this.ClientSize = new Size(0,0);
          InitializeHomePage();
          // Refresh repaints at once, so the designer surface shows the rebuilt tree right after
          // the property changes.
          this.Refresh();
        }
      }
    }

    
    /// <summary>
    /// Returns the recommended size of the HomePage.  Can be used to determine
    /// scroll bar size.
    /// </summary>
    [Category("HomePage"),Description("The recommended size of the HomePage")]
    public Size RecommendedSize
    {
      get
      {
        // Reflects the Layout method that last ran. If PaneLayout has changed since the last
        // InitializeHomePage, this value belongs to the old layout.
        return this.recommendedSize;
      }
    }

    /// <summary>
    /// InitializeHomePage maps each value to one Layout method. The number of panes in each name is
    /// how many slots that method fills, creating blank panes for slots that are still empty.
    /// </summary>
    public enum PaneLayoutStyle
    {
        TwoCol3Pane,        // Two column layout with 3 panes
                            //      3rd pane is 1/2 height of panes 1 and 2, anchored at bottom right
        TwoCol4Pane,        // Two column layout with 4 panes
        ThreeCol4Pane,      // Three column layout with 4 panes - 2nd row contains a single HomePagePane - anchored at bottom right
        ThreeCol5Pane,      // Three column layout with 5 panes - top left pane spans both left columns
        ThreeCol6Pane       // Three column layout with 6 panes
    }

    /// <summary>
    /// Names the six pane slots, and AddPane maps each value to one field. Which slots appear
    /// depends on PaneLayoutStyle: TwoCol3Pane, for example, shows only TopLeft, TopRight and
    /// BottomRight.
    /// </summary>
    public enum PaneLocation
    {
        TopLeft,
        TopCenter,
        TopRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    /// <summary>
    /// Adds a pane to the HomePage
    /// </summary>
    /// <exception cref="ArgumentNullException">Invalid pane specified</exception>
    public void AddPane(HomePagePane pane, PaneLocation location)
    {
        // Only stores the reference; the pane appears once InitializeHomePage runs. A second call
        // for the same location replaces that slot's pane in the field.
        if (pane != null)
        {
            switch (location)
            {
                case  PaneLocation.TopLeft:
                    this.paneTopLeft = pane;
                    break;
                case PaneLocation.TopCenter:
                    this.paneTopCenter = pane;
                    break;
                case PaneLocation.TopRight:
                    this.paneTopRight = pane;
                    break;
                case PaneLocation.BottomLeft:
                    this.paneBottomLeft = pane;
                    break;
                case PaneLocation.BottomCenter:
                    this.paneBottomCenter = pane;
                    break;
                case PaneLocation.BottomRight:
                    this.paneBottomRight = pane;
                    break;
                // Reached only by an integer cast to PaneLocation outside the six named values.
                // Such a pane is ignored and no slot changes.
                default:
                    // invalid pane reference - do nothing.
                    break;
            }
        }
        else
        {
            // Null is rejected rather than stored, so a slot stays empty only if AddPane was never
            // called for it. The exception carries no parameter name.
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// Tells each pane to update its values from the data store
    /// </summary>
    public void UpdateValues()
    {
        // Each slot is checked on its own, so empty slots are skipped. Slots holding an earlier
        // layout's blank default, or a pane added for a location the current layout does not show,
        // are still called.
        if (this.paneTopLeft != null)
        {
            paneTopLeft.UpdateValues();
        }
        if (this.paneTopCenter != null)
        {
            paneTopCenter.UpdateValues();
        }
        if (this.paneTopRight != null)
        {
            paneTopRight.UpdateValues();
        }
        if (this.paneBottomLeft != null)
        {
            paneBottomLeft.UpdateValues();
        }
        if (this.paneBottomCenter != null)
        {
            paneBottomCenter.UpdateValues();
        }
        if (this.paneBottomRight != null)
        {
            paneBottomRight.UpdateValues();
        }

    }

    /// <summary>
    /// Determines and initializes the HomePage layout
    /// </summary>
    public void InitializeHomePage()
    {
        // Take the panes out of the previous layout so disposing its panels leaves them intact
        DetachPane(this.paneTopLeft);
        DetachPane(this.paneTopCenter);
        DetachPane(this.paneTopRight);
        DetachPane(this.paneBottomLeft);
        DetachPane(this.paneBottomCenter);
        DetachPane(this.paneBottomRight);
        // pnlBase is null only before the first layout. After that, removing and disposing it
        // takes down the whole previous panel tree; the panes survive only because the DetachPane
        // calls above ran first.
        if (this.pnlBase != null)
        {
            this.Controls.Remove(this.pnlBase);
            // Disposing a panel disposes its child controls as well, so the old tables and wrapper
            // panels go with it. The fields that still point at them refer to disposed controls
            // until a Layout method replaces them.
            this.pnlBase.Dispose();
        }

        // Initialize controls and draw background canvas
        switch (this.PaneLayout)
        {
          // No default case: a PaneLayoutStyle value outside the five named ones removes the old
          // tree without building a new one. RecommendedSize then keeps its previous value.
          case PaneLayoutStyle.TwoCol3Pane:
            Layout2Col3Pane();
            break;
          case PaneLayoutStyle.TwoCol4Pane:
            Layout2Col4Pane();
            break;
          case PaneLayoutStyle.ThreeCol4Pane:
            Layout3Col4Pane();
            break;
          case PaneLayoutStyle.ThreeCol5Pane:
            Layout3Col5Pane();
            break;
          case PaneLayoutStyle.ThreeCol6Pane:
            Layout3Col6Pane();
            break;
        }

        // Make sure scrolls will be available for resolutions less than the recommended size
        this.AutoScrollMinSize = this.RecommendedSize;
    }

    /// <summary>
    /// Removes the pane from whichever control parents it, without disposing it, so the pane keeps
    /// its state and can be parented again by the next Layout method. Null panes and panes never
    /// placed are skipped.
    /// </summary>
    private static void DetachPane(HomePagePane pane)
    {
        if (pane != null && pane.Parent != null)
        {
            pane.Parent.Controls.Remove(pane);
        }
    }


    #region Layouts

    #region 2 Column 3 Pane Layout
    /// <summary>
    /// Builds a two-column table. The left cell holds paneTopLeft at full height; the right cell
    /// stacks paneTopRight above paneBottomRight. The panes' current sizes decide the column split
    /// and RecommendedSize.
    /// </summary>
    private void Layout2Col3Pane()
    {
      //
      // Initialize UI
      //
      this.pnlBase = new System.Windows.Forms.Panel();
      // Every panel used here is new on each call, and the fields are pointed at the new instances
      // before anything is added to them.
      this.pnlTableLayoutBase = new System.Windows.Forms.TableLayoutPanel();
      this.pnlRightBase = new System.Windows.Forms.Panel();
      this.pnlLeftBase = new System.Windows.Forms.Panel();
      this.pnlTopLeft = new System.Windows.Forms.Panel();
      this.pnlBottomRight = new System.Windows.Forms.Panel();
      this.pnlTopRight = new System.Windows.Forms.Panel();

      //
      // Set controls if they are not set
      //
      if (this.paneTopLeft == null)
      {
        // A blank HomePagePane fills each slot this layout shows that AddPane never filled. It
        // stays in its field afterwards, so later layouts and UpdateValues reuse it.
        paneTopLeft = new HomePagePane();
      }
      if (this.paneTopRight == null)
      {
        paneTopRight = new HomePagePane();
      }
      if (this.paneBottomRight == null)
      {
        paneBottomRight = new HomePagePane();
      }
      // Layout is suspended on each new container and on this control, so none of the docking,
      // padding and table changes below triggers a layout pass until the ResumeLayout calls at the
      // end.
      this.pnlBase.SuspendLayout();
      this.pnlTableLayoutBase.SuspendLayout();
      this.pnlRightBase.SuspendLayout();
      this.pnlLeftBase.SuspendLayout();

      this.pnlTopLeft.SuspendLayout();
      this.pnlBottomRight.SuspendLayout();
      this.pnlTopRight.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlRightBase
      // 
      this.pnlRightBase.Controls.Add(this.pnlTopRight);
      // pnlBottomRight is docked Bottom and pnlTopRight Fill. The bottom panel keeps its own
      // height at the foot of the right column and the top panel takes whatever height remains
      // above it.
      this.pnlRightBase.Controls.Add(this.pnlBottomRight);
      this.pnlRightBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlRightBase.Margin = new Padding(0);

      // 
      // pnlLeftBase
      // 
      this.pnlLeftBase.Controls.Add(this.pnlTopLeft);
      this.pnlLeftBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlLeftBase.Margin = new Padding(0);

      // 
      // pnlTopLeft
      // 
      this.pnlTopLeft.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlTopLeft.Controls.Add(this.paneTopLeft);
      this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      // The padding forms the gutters: a full GutterWidth on outer edges and half on an edge
      // shared with a neighbouring panel, so two halves meet as one full gutter between panes.
      // With GutterWidth 9, integer division makes each half 4.
      this.pnlTopLeft.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopLeft.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopLeft.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopLeft.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopLeft.Margin = new Padding(0);

      // 
      // paneTopLeft
      // 
      this.paneTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneTopLeft.Margin = new Padding(0);
      // 
      // pnlBottomRight
      //    
      // 
      this.pnlBottomRight.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlBottomRight.Controls.Add(this.paneBottomRight);
      // Bottom docking means this panel's Height, set below from its pane, decides how much of the
      // right column the lower pane gets. That height survives the final layout pass.
      this.pnlBottomRight.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBottomRight.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomRight.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomRight.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.Margin = new Padding(0);

      // 
      // pnlTopRight
      // 
      this.pnlTopRight.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlTopRight.Controls.Add(this.paneTopRight);
      this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTopRight.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopRight.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopRight.Margin = new Padding(0);

      // 
      // paneTopRight
      // 
      this.paneTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneTopRight.Margin = new Padding(0);

      // 
      // paneBottomRight
      // 
      this.paneBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneBottomRight.Margin = new System.Windows.Forms.Padding(0);

      //
      // Set control heights & widths
      //
      this.pnlBottomRight.Height = this.paneBottomRight.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      // paneBottomRight.Width is the pane's size at this moment. That is its own size before its
      // first layout, or, for a pane docked in an earlier layout, the size that Fill docking gave
      // it there.
      this.pnlBottomRight.Width = this.paneBottomRight.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      // Scaling is applied after the gutters are added. For example, with a 300 by 200 pane,
      // GutterWidth 10 and AccessibleScale 1.25, the unscaled size is 315 by 215. The int cast
      // truncates 393.75 and 268.75 to a scaled size of 393 by 268.
      this.pnlBottomRight.Height = (int)(pnlBottomRight.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlBottomRight.Width = (int)(pnlBottomRight.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      this.pnlTopRight.Height = this.paneTopRight.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.Width = this.paneTopRight.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.Height = (int)(pnlTopRight.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlTopRight.Width = (int)(pnlTopRight.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      // The right column is as wide as its wider panel and as tall as both panels stacked. Two 393
      // by 268 panels give a base of 393 by 536.
      this.pnlRightBase.Width = Math.Max(this.pnlTopRight.Width,this.pnlBottomRight.Width);
      this.pnlRightBase.Height = this.pnlTopRight.Height + this.pnlBottomRight.Height;

      this.pnlTopLeft.Width = this.paneTopLeft.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      // Only one GutterWidth is added to the height. With a 200-high pane, GutterWidth 10 and
      // scale 1.25, the panel is 262 high after truncating 262.5.
      this.pnlTopLeft.Height = this.paneTopLeft.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopLeft.Height = (int)(pnlTopLeft.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlTopLeft.Width = (int)(pnlTopLeft.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      // The left column holds this single panel, so its base takes the panel's size unchanged.
      this.pnlLeftBase.Width = this.pnlTopLeft.Width;
      this.pnlLeftBase.Height = this.pnlTopLeft.Height;

      //
      // Layout controls
      //
      // 2 Column percentages      
      float leftColumn = (((float)this.pnlLeftBase.Width / (float)(this.pnlLeftBase.Width + this.pnlRightBase.Width)) * 100.0f);
      // The split is each base's share of the combined width, so the table keeps the same column
      // proportion at any control width. For example, bases 465 and 393 wide give about 54.2 and
      // 45.8 percent. A zero total makes the float division NaN instead of throwing.
      float rightColumn = 100.0f - leftColumn;

      this.pnlTableLayoutBase.ColumnCount = 2;
      this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, leftColumn));
      this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, rightColumn));
      this.pnlTableLayoutBase.Controls.Add(this.pnlLeftBase, 0, 0);
      // Added without a cell position, pnlRightBase takes the next free cell, (1,0). Because
      // GrowStyle is FixedSize, adding a third control to this one-row, two-column table would
      // throw.
      this.pnlTableLayoutBase.Controls.Add(this.pnlRightBase);
      this.pnlTableLayoutBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTableLayoutBase.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
      this.pnlTableLayoutBase.Margin = new Padding(0);
      this.pnlTableLayoutBase.Name = "pnlTableLayoutBase";
      this.pnlTableLayoutBase.RowCount = 1;
      this.pnlTableLayoutBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

      // After InitializeHomePage sets AutoScrollMinSize, the docked pnlBase fills the scrollable
      // display area, which is never smaller than RecommendedSize. The table's percentages apply
      // to that area.
      this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlBase.Controls.Add(this.pnlTableLayoutBase);
      // Each layout adds a new pnlBase to this control. InitializeHomePage removes and disposes
      // the previous one first.
      this.Controls.Add(this.pnlBase);
      this.Name = "HomePage";

      //
      // Calculate Recommended Size
      //
      int recommendedWidth = this.pnlLeftBase.Width + this.pnlRightBase.Width;
      // Width adds both columns and height takes the taller one, since the columns sit side by
      // side. With the figures above, left 393 by 262 and right 393 by 536, the result is 786 by
      // 536.
      int recommendedHeight  = Math.Max(this.pnlLeftBase.Height, this.pnlRightBase.Height);      
      this.recommendedSize = new Size(recommendedWidth,recommendedHeight);
            
      // Containers resume before this control, and the final ResumeLayout on this control runs the
      // pending layout. That pass stretches the Fill-docked panels to their table cells,
      // overriding the widths and heights set above, which serve only to derive the percentages
      // and RecommendedSize. pnlBottomRight keeps its Height.
      this.pnlBase.ResumeLayout();
      this.pnlTableLayoutBase.ResumeLayout();
      this.pnlRightBase.ResumeLayout();
      this.pnlLeftBase.ResumeLayout();
      this.pnlTopLeft.ResumeLayout();
      this.pnlBottomRight.ResumeLayout();
      this.pnlTopRight.ResumeLayout();
      this.ResumeLayout();
    }
    #endregion //2 Column 3 Pane Layout

    #region 2 Column 4 Pane Layout
    /// <summary>
    /// Builds a 2 by 2 table that holds the four corner panels directly, with no per-column base
    /// panels. Each column's width and each row's height come from the larger panel in that column
    /// or row.
    /// </summary>
    private void Layout2Col4Pane()
    {
      //
      // Initialize UI and set controls 
      //
      this.pnlBase = new System.Windows.Forms.Panel();
      this.pnlTableLayoutBase = new System.Windows.Forms.TableLayoutPanel();
      this.pnlTopLeft = new System.Windows.Forms.Panel();
      this.pnlBottomLeft = new System.Windows.Forms.Panel();
      this.pnlBottomRight = new System.Windows.Forms.Panel();
      this.pnlTopRight = new System.Windows.Forms.Panel();

      // Same defaulting as the other layouts: each of the four slots this layout shows gets a
      // blank pane if still empty, and the pane stays in its field.
      if (this.paneTopLeft == null)
      {
        paneTopLeft = new HomePagePane();
      }
      if (this.paneTopRight == null)
      {
        paneTopRight = new HomePagePane();
      }
      if (this.paneBottomLeft == null)
      {
        paneBottomLeft = new HomePagePane();
      }
      if (this.paneBottomRight == null)
      {
        paneBottomRight = new HomePagePane();
      }
      this.pnlBase.SuspendLayout();
      this.pnlTableLayoutBase.SuspendLayout();

      this.pnlBottomLeft.SuspendLayout();
      this.pnlTopLeft.SuspendLayout();
      this.pnlBottomRight.SuspendLayout();
      this.pnlTopRight.SuspendLayout();
      this.SuspendLayout();
      
      // 
      // pnlBottomLeft
      // 
      this.pnlBottomLeft.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlBottomLeft.Controls.Add(this.paneBottomLeft);
      this.pnlBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlBottomLeft.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomLeft.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomLeft.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      // Bottom-left has full gutters on its outer left and bottom edges and halves toward the
      // panels above it and to its right.
      this.pnlBottomLeft.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomLeft.Margin = new Padding(0);

      // 
      // paneBottomLeft
      // 
      this.paneBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneBottomLeft.Margin = new Padding(0);

      // 
      // pnlTopLeft
      // 
      this.pnlTopLeft.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlTopLeft.Controls.Add(this.paneTopLeft);
      this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      // All four panels here are Fill-docked table cells. Each has half gutters on both inner
      // edges, unlike the 2Col3Pane top-left panel, which spans the whole column height.
      this.pnlTopLeft.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopLeft.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopLeft.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopLeft.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopLeft.Margin = new Padding(0);

      // 
      // paneTopLeft
      // 
      this.paneTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneTopLeft.Margin = new Padding(0);

      // 
      // pnlBottomRight
      // 
      this.pnlBottomRight.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlBottomRight.Controls.Add(this.paneBottomRight);
      // Docked Fill rather than Bottom as in the other layouts: it occupies its own table cell, so
      // its row percentage decides its height.
      this.pnlBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlBottomRight.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomRight.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomRight.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.Margin = new Padding(0);

      // 
      // pnlTopRight
      // 
      this.pnlTopRight.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlTopRight.Controls.Add(this.paneTopRight);
      this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTopRight.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopRight.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopRight.Margin = new Padding(0);

      // 
      // paneTopRight
      // 
      this.paneTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneTopRight.Margin = new Padding(0);

      // 
      // paneBottomRight
      // 
      this.paneBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneBottomRight.Margin = new System.Windows.Forms.Padding(0);

      //
      // Set control heights & widths
      //
      this.pnlBottomRight.Height = this.paneBottomRight.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.Width = this.paneBottomRight.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.Height = (int)(pnlBottomRight.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlBottomRight.Width = (int)(pnlBottomRight.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      this.pnlTopRight.Height = this.paneTopRight.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.Width = this.paneTopRight.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.Height = (int)(pnlTopRight.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlTopRight.Width = (int)(pnlTopRight.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      this.pnlTopLeft.Width = this.paneTopLeft.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      // Height adds half a gutter, matching this panel's half-gutter bottom edge toward the row
      // below. A 200-high pane with GutterWidth 10 gives 205 before scaling.
      this.pnlTopLeft.Height = this.paneTopLeft.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopLeft.Height = (int)(pnlTopLeft.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlTopLeft.Width = (int)(pnlTopLeft.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      this.pnlBottomLeft.Width = this.paneBottomLeft.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      // The bottom row adds a full gutter plus a half, matching its half-gutter top edge and
      // full-gutter bottom edge. A 200-high pane gives 215 with GutterWidth 10.
      this.pnlBottomLeft.Height = this.paneBottomLeft.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomLeft.Height = (int)(pnlBottomLeft.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlBottomLeft.Width = (int)(pnlBottomLeft.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      //
      // Layout Controls
      //
      float leftColumn = Math.Max(this.pnlTopLeft.Width,this.pnlBottomLeft.Width);
      // Each column is as wide as its wider panel. For example, left panels 393 and 393 and right
      // panels 393 and 400 give 393 and 400, about 49.6 and 50.4 percent.
      float rightColumn = Math.Max(this.pnlTopRight.Width,this.pnlBottomRight.Width);      
      float columnWidth1 = ((leftColumn/(leftColumn+rightColumn))*100.0f);
      float columnWidth2 = 100.0f - columnWidth1;

      float topRow = Math.Max(this.pnlTopLeft.Height,this.pnlTopRight.Height);
      float bottomRow = Math.Max(this.pnlBottomLeft.Height,this.pnlBottomRight.Height);
      // rowHeight2 holds the top row's share and rowHeight1 the bottom row's. They are added to
      // RowStyles in that order, so row 0 gets rowHeight2. Rows 262 and 268 high give about 49.4
      // and 50.6 percent.
      float rowHeight2 = ((topRow/(topRow+bottomRow))*100.0f);
      float rowHeight1 = 100.0f - rowHeight2;
      
      // 2 Column Percentages     
      this.pnlTableLayoutBase.ColumnCount = 2;
      this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, columnWidth1));
      this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, columnWidth2));

      this.pnlTableLayoutBase.Controls.Add(this.pnlTopLeft, 0, 0);
      this.pnlTableLayoutBase.Controls.Add(this.pnlTopRight, 1, 0);
      this.pnlTableLayoutBase.Controls.Add(this.pnlBottomLeft, 0, 1);
      // Added without a position, pnlBottomRight takes the last free cell, (1,1). With GrowStyle
      // FixedSize, a fifth control would throw.
      this.pnlTableLayoutBase.Controls.Add(this.pnlBottomRight);
      this.pnlTableLayoutBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTableLayoutBase.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
      this.pnlTableLayoutBase.Margin = new Padding(0);
      this.pnlTableLayoutBase.Name = "pnlTableLayoutBase";

      // Other rows row heights
      this.pnlTableLayoutBase.RowCount = 2;
      this.pnlTableLayoutBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, (rowHeight2)));
      this.pnlTableLayoutBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, (rowHeight1)));

      this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlBase.Controls.Add(this.pnlTableLayoutBase);
      this.Controls.Add(this.pnlBase);
      this.Name = "HomePage";

      //
      // Calculate Recommended size
      //
      int recommendedWidth = (int)leftColumn + (int)rightColumn;
      // The recommended size is the sum of the column maxima by the sum of the row maxima, each
      // float truncated back to int. With the figures above: 393 + 400 by 262 + 268, giving 793 by
      // 530.
      int recommendedHeight = (int)topRow + (int)bottomRow;      
      this.recommendedSize = new Size(recommendedWidth,recommendedHeight);
      
      // Only the six containers this layout created are resumed. The final ResumeLayout on this
      // control runs the pending layout pass.
      this.pnlBase.ResumeLayout();
      this.pnlTableLayoutBase.ResumeLayout();
      this.pnlTopLeft.ResumeLayout();
      this.pnlBottomLeft.ResumeLayout();
      this.pnlBottomRight.ResumeLayout();
      this.pnlTopRight.ResumeLayout();
      this.ResumeLayout();
    }
    #endregion //2 Column 4 Pane Layout

    #region 3 Column 4 Pane Layout
    /// <summary>
    /// Builds two nested tables. The outer one splits pnlLeftBase from pnlRightBase. pnlLeftBase
    /// holds a one-row inner table with the top-left and top-center panes side by side, and
    /// pnlRightBase stacks paneTopRight above paneBottomRight.
    /// </summary>
    private void Layout3Col4Pane()
    {
      //
      // Initialize UI and set controls to defaults 
      //
      this.pnlBase = new System.Windows.Forms.Panel();
      this.pnlTableLayoutBase = new System.Windows.Forms.TableLayoutPanel();
      this.pnlTableLayoutLeftBase = new System.Windows.Forms.TableLayoutPanel();
      this.pnlRightBase = new System.Windows.Forms.Panel();
      this.pnlLeftBase = new System.Windows.Forms.Panel();
      this.pnlTopLeft = new System.Windows.Forms.Panel();
      this.pnlTopCenter = new System.Windows.Forms.Panel();
      this.pnlBottomRight = new System.Windows.Forms.Panel();
      this.pnlTopRight = new System.Windows.Forms.Panel();

      // Four slots are defaulted here. paneBottomLeft and paneBottomCenter are neither created nor
      // shown by this layout.
      if (this.paneTopLeft == null)
      {
        paneTopLeft = new HomePagePane();
      }
      if (this.paneTopCenter == null)
      {
        paneTopCenter = new HomePagePane();
      }
      if (this.paneTopRight == null)
      {
        paneTopRight = new HomePagePane();
      }
      if (this.paneBottomRight == null)
      {
        paneBottomRight = new HomePagePane();
      }
      this.pnlBase.SuspendLayout();
      this.pnlTableLayoutBase.SuspendLayout();
      this.pnlTableLayoutLeftBase.SuspendLayout();
      this.pnlRightBase.SuspendLayout();
      this.pnlLeftBase.SuspendLayout();
      this.pnlTopLeft.SuspendLayout();
      this.pnlTopCenter.SuspendLayout();
      this.pnlBottomRight.SuspendLayout();
      this.pnlTopRight.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlRightBase
      // 
      this.pnlRightBase.Controls.Add(this.pnlTopRight);
      this.pnlRightBase.Controls.Add(this.pnlBottomRight);
      this.pnlRightBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlRightBase.Margin = new Padding(0);


      // 
      // pnlLeftBase
      // 
      this.pnlLeftBase.Controls.Add(this.pnlTableLayoutLeftBase);
      // pnlLeftBase wraps the inner table, giving the outer table cell a plain panel to size, and
      // the inner table fills it.
      this.pnlLeftBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlLeftBase.Margin = new Padding(0);

      // 
      // pnlTopLeft
      // 
      this.pnlTopLeft.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlTopLeft.Controls.Add(this.paneTopLeft);
      this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTopLeft.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopLeft.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopLeft.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopLeft.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopLeft.Margin = new Padding(0);

      // 
      // paneTopLeft
      // 
      this.paneTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneTopLeft.Margin = new Padding(0);

      // 
      // pnlTopCenter
      // 
      this.pnlTopCenter.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlTopCenter.Controls.Add(this.paneTopCenter);
      this.pnlTopCenter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTopCenter.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      // The center panel has half gutters on both sides, since a pane borders it on each side. Its
      // top and bottom are full because it spans the whole left height here.
      this.pnlTopCenter.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopCenter.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopCenter.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopCenter.Margin = new Padding(0);

      // 
      // paneTopCenter
      // 
      this.paneTopCenter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneTopCenter.Margin = new Padding(0);

      // 
      // pnlBottomRight
      // 
      this.pnlBottomRight.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlBottomRight.Controls.Add(this.paneBottomRight);
      // As in 2Col3Pane, the Bottom-docked lower pane keeps its own height and the Fill-docked
      // top-right panel takes the rest of the column.
      this.pnlBottomRight.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBottomRight.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomRight.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomRight.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.Margin = new Padding(0);

      // 
      // pnlTopRight
      // 
      this.pnlTopRight.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlTopRight.Controls.Add(this.paneTopRight);
      this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTopRight.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopRight.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopRight.Margin = new Padding(0);

      // 
      // paneTopRight
      // 
      this.paneTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneTopRight.Margin = new Padding(0);

      // 
      // paneBottomRight
      // 
      this.paneBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneBottomRight.Margin = new System.Windows.Forms.Padding(0);

      //
      // Set control heights & widths
      //
      this.pnlBottomRight.Height = this.paneBottomRight.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.Width = this.paneBottomRight.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.Height = (int)(pnlBottomRight.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlBottomRight.Width = (int)(pnlBottomRight.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      this.pnlTopRight.Height = this.paneTopRight.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.Width = this.paneTopRight.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.Height = (int)(pnlTopRight.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlTopRight.Width = (int)(pnlTopRight.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      this.pnlRightBase.Width = Math.Max(this.pnlTopRight.Width,this.pnlBottomRight.Width);
      this.pnlRightBase.Height = this.pnlTopRight.Height + this.pnlBottomRight.Height;

      this.pnlTopLeft.Width = this.paneTopLeft.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopLeft.Height = this.paneTopLeft.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopLeft.Height = (int)(pnlTopLeft.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlTopLeft.Width = (int)(pnlTopLeft.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      // Width adds one GutterWidth for the two half-gutter sides. A 300-wide pane gives 310 with
      // GutterWidth 10, and 387 after scaling by 1.25 and truncating 387.5.
      this.pnlTopCenter.Width = this.paneTopCenter.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth ;
      this.pnlTopCenter.Height = this.paneTopCenter.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth  ;
      this.pnlTopCenter.Height = (int)(pnlTopCenter.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlTopCenter.Width = (int)(pnlTopCenter.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      // The left base is the two top panels side by side: widths add and height takes the taller.
      // Panels 393 and 387 wide give 780.
      this.pnlLeftBase.Width = this.pnlTopLeft.Width + this.pnlTopCenter.Width;
      this.pnlLeftBase.Height = Math.Max(this.pnlTopLeft.Height, this.pnlTopCenter.Height);

      //
      // Layout Controls
      //
      // Calc LEFT columns container percentages      
      float leftColumn = (((float)this.pnlTopLeft.Width) /((float)(this.pnlTopLeft.Width + this.pnlTopCenter.Width))) * 100.0f;
      // The inner split compares the two left panels. With 393 and 387, the top-left column gets
      // about 50.4 percent.
      float rightColumn = 100 - leftColumn;

      // Layout LEFT container
      this.pnlTableLayoutLeftBase.ColumnCount = 2;
      this.pnlTableLayoutLeftBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, leftColumn));
      this.pnlTableLayoutLeftBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, rightColumn));
      this.pnlTableLayoutLeftBase.Controls.Add(this.pnlTopLeft, 0, 0);
      this.pnlTableLayoutLeftBase.Controls.Add(this.pnlTopCenter, 1, 0);
      this.pnlTableLayoutLeftBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTableLayoutLeftBase.Margin = new Padding(0);
      this.pnlTableLayoutLeftBase.Name = "tableLayoutPanelLeft";
      this.pnlTableLayoutLeftBase.RowCount = 1;
      this.pnlTableLayoutLeftBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

      // Calc percentages for RIGHT container
      leftColumn = (((float)this.pnlLeftBase.Width / (float)(this.pnlLeftBase.Width + this.pnlRightBase.Width)) * 100.0f);
      // Overwrites the inner split values. The ColumnStyles added above were constructed with the
      // earlier values, so the inner styles must be added before this reassignment.
      rightColumn = 100.0f - leftColumn;

      // Layout RIGHT container
      this.pnlTableLayoutBase.ColumnCount = 2;
      this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, leftColumn));
      this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, rightColumn));
      this.pnlTableLayoutBase.Controls.Add(this.pnlLeftBase, 0, 0);
      // Added without a position, pnlRightBase takes the next free cell, (1,0), in the FixedSize
      // outer table.
      this.pnlTableLayoutBase.Controls.Add(this.pnlRightBase);
      this.pnlTableLayoutBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTableLayoutBase.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
      this.pnlTableLayoutBase.Margin = new Padding(0);
      this.pnlTableLayoutBase.Name = "pnlTableLayoutBase";
      this.pnlTableLayoutBase.RowCount = 1;
      this.pnlTableLayoutBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

      this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlBase.Controls.Add(this.pnlTableLayoutBase);
      this.Controls.Add(this.pnlBase);
      this.Name = "HomePage";

      //
      // Calculate recommended size
      //
      int recommendedWidth = this.pnlLeftBase.Width + this.pnlRightBase.Width;
      // With a left base of 780 by 262 and a right base of 393 by 536, the recommended size is
      // 1173 by 536.
      int recommendedHeight  = Math.Max(this.pnlLeftBase.Height, this.pnlRightBase.Height);
      this.recommendedSize = new Size(recommendedWidth,recommendedHeight);

      // All nine suspended containers are resumed before this control's own ResumeLayout runs the
      // pending layout.
      this.pnlBase.ResumeLayout();
      this.pnlTableLayoutBase.ResumeLayout();
      this.pnlTableLayoutLeftBase.ResumeLayout();
      this.pnlRightBase.ResumeLayout();
      this.pnlLeftBase.ResumeLayout();
      this.pnlTopLeft.ResumeLayout();
      this.pnlTopCenter.ResumeLayout();
      this.pnlBottomRight.ResumeLayout();
      this.pnlTopRight.ResumeLayout();
      this.ResumeLayout();
    }
    #endregion //3 Column 4 Pane Layout

    #region 3 Column 5 Pane Layout
    /// <summary>
    /// Builds a left part whose top pane spans both of its columns above a two-column bottom row,
    /// next to the usual right column of two stacked panes. Three tables are nested: outer, left
    /// base, and left bottom.
    /// </summary>
    private void Layout3Col5Pane()
    {
      //
      // Initialize UI and set controls to defaults 
      //
      this.pnlBase = new System.Windows.Forms.Panel();
      this.pnlTableLayoutBase = new System.Windows.Forms.TableLayoutPanel();
      this.pnlTableLayoutLeftBase = new System.Windows.Forms.TableLayoutPanel();
      this.pnlTableLayoutLeftBottom = new System.Windows.Forms.TableLayoutPanel();
      this.pnlRightBase = new System.Windows.Forms.Panel();
      this.pnlLeftBase = new System.Windows.Forms.Panel();
      this.pnlTopBase = new System.Windows.Forms.Panel();
      this.pnlBottomLeft = new System.Windows.Forms.Panel();
      this.pnlBottomCenter = new System.Windows.Forms.Panel();
      this.pnlBottomRight = new System.Windows.Forms.Panel();
      this.pnlTopRight = new System.Windows.Forms.Panel();

      // Five slots are defaulted. paneTopCenter is not shown by this layout, and pnlTopLeft and
      // pnlTopCenter are not created.
      if (this.paneTopLeft == null)
      {
        paneTopLeft = new HomePagePane();
      }
      if (this.paneTopRight == null)
      {
        paneTopRight = new HomePagePane();
      }
      if (this.paneBottomLeft == null)
      {
        paneBottomLeft = new HomePagePane();
      }
      if (this.paneBottomCenter == null)
      {
        paneBottomCenter = new HomePagePane();
      }
      if (this.paneBottomRight == null)
      {
        paneBottomRight = new HomePagePane();
      }
      this.pnlBase.SuspendLayout();
      this.pnlTableLayoutBase.SuspendLayout();
      this.pnlTableLayoutLeftBase.SuspendLayout();
      this.pnlTableLayoutLeftBottom.SuspendLayout();
      this.pnlRightBase.SuspendLayout();
      this.pnlLeftBase.SuspendLayout();
      this.pnlBottomLeft.SuspendLayout();
      this.pnlBottomCenter.SuspendLayout();
      this.pnlTopBase.SuspendLayout();
      this.pnlBottomRight.SuspendLayout();
      this.pnlTopRight.SuspendLayout();
      this.SuspendLayout();

      // 
      // pnlRightBase
      // 
      this.pnlRightBase.Controls.Add(this.pnlTopRight);
      this.pnlRightBase.Controls.Add(this.pnlBottomRight);
      this.pnlRightBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlRightBase.Margin = new Padding(0);

      // 
      // pnlLeftBase
      // 
      this.pnlLeftBase.Controls.Add(this.pnlTableLayoutLeftBase);
      this.pnlLeftBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlLeftBase.Margin = new Padding(0);

      // 
      // pnlBottomLeft
      // 
      this.pnlBottomLeft.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlBottomLeft.Controls.Add(this.paneBottomLeft);
      this.pnlBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlBottomLeft.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomLeft.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomLeft.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomLeft.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomLeft.Margin = new Padding(0);

      // 
      // paneBottomLeft
      // 
      this.paneBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneBottomLeft.Margin = new Padding(0);

      // 
      // pnlBottomCenter
      // 
      this.pnlBottomCenter.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlBottomCenter.Controls.Add(this.paneBottomCenter);
      this.pnlBottomCenter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlBottomCenter.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomCenter.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomCenter.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomCenter.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomCenter.Margin = new Padding(0);

      // 
      // paneBottomCenter
      // 
      this.paneBottomCenter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneBottomCenter.Margin = new Padding(0);

      // 
      // pnlTopBase
      // 
      this.pnlTopBase.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      // paneTopLeft is placed in pnlTopBase, which sits alone in the left table's first row and so
      // spans both left columns.
      this.pnlTopBase.Controls.Add(this.paneTopLeft);
      this.pnlTopBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTopBase.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopBase.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopBase.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopBase.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopBase.Margin = new Padding(0);

     

      // 
      // paneTopLeft
      // 
      this.paneTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneTopLeft.Margin = new Padding(0);

      // 
      // pnlBottomRight
      // 
      this.pnlBottomRight.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlBottomRight.Controls.Add(this.paneBottomRight);
      this.pnlBottomRight.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBottomRight.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomRight.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomRight.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.Margin = new Padding(0);

      // 
      // pnlTopRight
      // 
      this.pnlTopRight.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlTopRight.Controls.Add(this.paneTopRight);
      this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTopRight.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopRight.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopRight.Margin = new Padding(0);

      // 
      // paneTopRight
      // 
      this.paneTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneTopRight.Margin = new Padding(0);

      // 
      // paneBottomRight
      // 
      this.paneBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneBottomRight.Margin = new System.Windows.Forms.Padding(0);

      //
      // Set control heights & widths
      //
      this.pnlBottomRight.Height = this.paneBottomRight.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.Width = this.paneBottomRight.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.Height = (int)(pnlBottomRight.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlBottomRight.Width = (int)(pnlBottomRight.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      this.pnlTopRight.Height = this.paneTopRight.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.Width = this.paneTopRight.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.Height = (int)(pnlTopRight.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlTopRight.Width = (int)(pnlTopRight.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      this.pnlRightBase.Width = Math.Max(this.pnlTopRight.Width,this.pnlBottomRight.Width);
      this.pnlRightBase.Height = this.pnlTopRight.Height + this.pnlBottomRight.Height;

      this.pnlTopBase.Width = this.paneTopLeft.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      // Height adds half a gutter. A 200-high pane gives 205, then 256 after scaling by 1.25 and
      // truncating 256.25.
      this.pnlTopBase.Height = this.paneTopLeft.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopBase.Height = (int)(pnlTopBase.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlTopBase.Width = (int)(pnlTopBase.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      this.pnlBottomLeft.Width = this.paneBottomLeft.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomLeft.Height = this.paneBottomLeft.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth ;
      this.pnlBottomLeft.Height = (int)(pnlBottomLeft.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlBottomLeft.Width = (int)(pnlBottomLeft.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      this.pnlBottomCenter.Width = this.paneBottomCenter.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth ;
      this.pnlBottomCenter.Height = this.paneBottomCenter.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth ;
      this.pnlBottomCenter.Height = (int)(pnlBottomCenter.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlBottomCenter.Width = (int)(pnlBottomCenter.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      // The left base is as wide as the wider of the spanning top panel and the two bottom panels
      // together, and as tall as the top panel plus the taller bottom panel. With top 393 wide and
      // bottoms 393 and 387, width is 780; with heights 256 and 262, height is 518.
      this.pnlLeftBase.Width = Math.Max(this.pnlTopBase.Width , (this.pnlBottomLeft.Width + this.pnlBottomCenter.Width));
      this.pnlLeftBase.Height = this.pnlTopBase.Height + Math.Max(this.pnlBottomLeft.Height, this.pnlBottomCenter.Height);

      //
      // Layout Controls
      //      
      // Calc bottom row percentages - inner container within small LEFT container     
      float leftColumn = (((float)this.pnlBottomLeft.Width) / ((float)(this.pnlBottomLeft.Width + this.pnlBottomCenter.Width))) * 100.0f;
      // Splits only the bottom row's inner table. With 393 and 387, the bottom-left column gets
      // about 50.4 percent.
      float rightColumn = 100.0f - leftColumn;

      // layout bottom row of left container
      this.pnlTableLayoutLeftBottom.ColumnCount = 2;
      this.pnlTableLayoutLeftBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, leftColumn));
      this.pnlTableLayoutLeftBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, rightColumn));
      this.pnlTableLayoutLeftBottom.Controls.Add(this.pnlBottomLeft, 0, 0);
      this.pnlTableLayoutLeftBottom.Controls.Add(this.pnlBottomCenter, 1, 0);
      this.pnlTableLayoutLeftBottom.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTableLayoutLeftBottom.Margin = new Padding(0);
      this.pnlTableLayoutLeftBottom.Name = "pnlTableLayoutLeftBottom";
      this.pnlTableLayoutLeftBottom.RowCount = 1;
      this.pnlTableLayoutLeftBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

      // Layout the LEFT container
      this.pnlTableLayoutLeftBase.ColumnCount = 1;
      this.pnlTableLayoutLeftBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.pnlTableLayoutLeftBase.Controls.Add(this.pnlTopBase, 0, 0);
      // The bottom row is a table nested in the second row of the left table, so its own column
      // percentages apply inside that row.
      this.pnlTableLayoutLeftBase.Controls.Add(this.pnlTableLayoutLeftBottom, 0, 1);
      this.pnlTableLayoutLeftBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTableLayoutLeftBase.Margin = new Padding(0);
      this.pnlTableLayoutLeftBase.Name = "pnlTableLayoutLeftBase";
      this.pnlTableLayoutLeftBase.RowCount = 2;
      // Rows are a fixed 50/50 split rather than derived from panel heights, so the spanning top
      // pane and the bottom row each get half of the left height, whatever their computed sizes.
      this.pnlTableLayoutLeftBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.pnlTableLayoutLeftBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));

      // Calc percentages for RIGHT container
      leftColumn = (((float)this.pnlLeftBase.Width / (float)(this.pnlLeftBase.Width + this.pnlRightBase.Width)) * 100.0f);
      // Reuses leftColumn and rightColumn for the outer split after the bottom row's styles were
      // already created from the earlier values.
      rightColumn = 100.0f - leftColumn;

      // Layout the RIGHT container within the RIGHT container
      this.pnlTableLayoutBase.ColumnCount = 2;
      this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, leftColumn));
      this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, rightColumn));
      this.pnlTableLayoutBase.Controls.Add(this.pnlLeftBase, 0, 0);
      this.pnlTableLayoutBase.Controls.Add(this.pnlRightBase);
      this.pnlTableLayoutBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTableLayoutBase.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
      this.pnlTableLayoutBase.Margin = new Padding(0);
      this.pnlTableLayoutBase.Name = "pnlTableLayoutBase";
      this.pnlTableLayoutBase.RowCount = 1;
      this.pnlTableLayoutBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

      this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlBase.Controls.Add(this.pnlTableLayoutBase);
      this.Controls.Add(this.pnlBase);
      this.Name = "HomePage";

      //
      // Calc recommended size
      //
      int recommendedWidth = this.pnlLeftBase.Width + this.pnlRightBase.Width;
      // With a left base of 780 by 518 and a right base of 393 by 536, the recommended size is
      // 1173 by 536.
      int recommendedHeight  = Math.Max(this.pnlLeftBase.Height, this.pnlRightBase.Height);
      this.recommendedSize = new Size(recommendedWidth,recommendedHeight);
       
      // All eleven containers are resumed, nested tables included, before this control's
      // ResumeLayout performs the pending layout.
      this.pnlBase.ResumeLayout();
      this.pnlTableLayoutBase.ResumeLayout();
      this.pnlTableLayoutLeftBase.ResumeLayout();
      this.pnlTableLayoutLeftBottom.ResumeLayout();
      this.pnlRightBase.ResumeLayout();
      this.pnlLeftBase.ResumeLayout();
      this.pnlBottomCenter.ResumeLayout();
      this.pnlBottomLeft.ResumeLayout();
      this.pnlTopBase.ResumeLayout();
      this.pnlBottomRight.ResumeLayout();
      this.pnlTopRight.ResumeLayout();
      this.ResumeLayout();
    }
    #endregion //3 Column 5 Pane Layout

    #region 3 Column 6 Pane Layout
    /// <summary>
    /// Builds a 2 by 2 inner table of the top-left, top-center, bottom-left and bottom-center panes
    /// inside pnlLeftBase, next to the usual right column of stacked top-right and bottom-right
    /// panes.
    /// </summary>
    private void Layout3Col6Pane()
    {
      //
      // Initialize UI and set controls
      //
      this.pnlBase = new System.Windows.Forms.Panel();
      this.pnlTableLayoutBase = new System.Windows.Forms.TableLayoutPanel();
      this.pnlTableLayoutLeftBase = new System.Windows.Forms.TableLayoutPanel();
      this.pnlRightBase = new System.Windows.Forms.Panel();
      this.pnlLeftBase = new System.Windows.Forms.Panel();
      this.pnlTopLeft = new System.Windows.Forms.Panel();
      this.pnlTopCenter = new System.Windows.Forms.Panel();
      this.pnlBottomLeft = new System.Windows.Forms.Panel();
      this.pnlBottomCenter = new System.Windows.Forms.Panel();
      this.pnlBottomRight = new System.Windows.Forms.Panel();
      this.pnlTopRight = new System.Windows.Forms.Panel();

      // All six slots are shown here, so each empty one gets a blank pane.
      if (this.paneTopLeft == null)
      {
        paneTopLeft = new HomePagePane();
      }
      if (this.paneTopCenter == null)
      {
        paneTopCenter = new HomePagePane();
      }
      if (this.paneTopRight == null)
      {
        paneTopRight = new HomePagePane();
      }
      if (this.paneBottomLeft == null)
      {
        paneBottomLeft = new HomePagePane();
      }
      if (this.paneBottomCenter == null)
      {
        paneBottomCenter = new HomePagePane();
      }
      if (this.paneBottomRight == null)
      {
        paneBottomRight = new HomePagePane();
      }
      this.pnlBase.SuspendLayout();
      this.pnlTableLayoutBase.SuspendLayout();
      this.pnlTableLayoutLeftBase.SuspendLayout();
      this.pnlRightBase.SuspendLayout();
      this.pnlLeftBase.SuspendLayout();
      this.pnlBottomLeft.SuspendLayout();
      this.pnlBottomCenter.SuspendLayout();
      this.pnlTopLeft.SuspendLayout();
      this.pnlTopCenter.SuspendLayout();
      this.pnlBottomRight.SuspendLayout();
      this.pnlTopRight.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlRightBase
      // 
      this.pnlRightBase.Controls.Add(this.pnlTopRight);
      this.pnlRightBase.Controls.Add(this.pnlBottomRight);
      this.pnlRightBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlRightBase.Margin = new Padding(0);

      // 
      // pnlLeftBase
      // 
      this.pnlLeftBase.Controls.Add(this.pnlTableLayoutLeftBase);
      this.pnlLeftBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlLeftBase.Margin = new Padding(0);

      // 
      // pnlBottomLeft
      // 
      this.pnlBottomLeft.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlBottomLeft.Controls.Add(this.paneBottomLeft);
      this.pnlBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlBottomLeft.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomLeft.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomLeft.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomLeft.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomLeft.Margin = new Padding(0);

      // 
      // paneBottomLeft
      // 
      this.paneBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneBottomLeft.Margin = new Padding(0);

      // 
      // pnlBottomCenter
      // 
      this.pnlBottomCenter.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlBottomCenter.Controls.Add(this.paneBottomCenter);
      this.pnlBottomCenter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlBottomCenter.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomCenter.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomCenter.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomCenter.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomCenter.Margin = new Padding(0);

      // 
      // paneBottomCenter
      // 
      this.paneBottomCenter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneBottomCenter.Margin = new Padding(0);

      // 
      // pnlTopLeft
      // 
      this.pnlTopLeft.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlTopLeft.Controls.Add(this.paneTopLeft);
      this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      // In this layout the top-left panel sits above another pane, so its bottom edge is half a
      // gutter rather than the full gutter it has in 3Col4Pane.
      this.pnlTopLeft.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopLeft.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopLeft.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopLeft.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopLeft.Margin = new Padding(0);

     

      // 
      // paneTopLeft
      // 
      this.paneTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneTopLeft.Margin = new Padding(0);

      // 
      // pnlTopCenter
      // 
      this.pnlTopCenter.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlTopCenter.Controls.Add(this.paneTopCenter);
      this.pnlTopCenter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTopCenter.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopCenter.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopCenter.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopCenter.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopCenter.Margin = new Padding(0);

      // 
      // paneTopCenter
      // 
      this.paneTopCenter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneTopCenter.Margin = new Padding(0);

      // 
      // pnlBottomRight
      // 
      this.pnlBottomRight.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlBottomRight.Controls.Add(this.paneBottomRight);
      this.pnlBottomRight.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBottomRight.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomRight.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlBottomRight.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.Margin = new Padding(0);

      // 
      // pnlTopRight
      // 
      this.pnlTopRight.BackColor = Alvovio.UI.Themes.Enterprise.HomePage.BackColor;
      this.pnlTopRight.Controls.Add(this.paneTopRight);
      this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTopRight.DockPadding.Bottom = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.DockPadding.Left = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.DockPadding.Right = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopRight.DockPadding.Top = Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopRight.Margin = new Padding(0);

      // 
      // paneTopRight
      // 
      this.paneTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneTopRight.Margin = new Padding(0);

      // 
      // paneBottomRight
      // 
      this.paneBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneBottomRight.Margin = new System.Windows.Forms.Padding(0);

      //
      // Set control heights & widths
      //
      this.pnlBottomRight.Height = this.paneBottomRight.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.Width = this.paneBottomRight.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomRight.Height = (int)(pnlBottomRight.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlBottomRight.Width = (int)(pnlBottomRight.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      this.pnlTopRight.Height = this.paneTopRight.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.Width = this.paneTopRight.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopRight.Height = (int)(pnlTopRight.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlTopRight.Width = (int)(pnlTopRight.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      this.pnlRightBase.Width = Math.Max(this.pnlTopRight.Width,this.pnlBottomRight.Width);
      this.pnlRightBase.Height = this.pnlTopRight.Height + this.pnlBottomRight.Height;

      this.pnlTopLeft.Width = this.paneTopLeft.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      // Height adds half a gutter, matching the half-gutter bottom edge. A 200-high pane gives
      // 205, then 256 after scaling by 1.25.
      this.pnlTopLeft.Height = this.paneTopLeft.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopLeft.Height = (int)(pnlTopLeft.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlTopLeft.Width = (int)(pnlTopLeft.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);


      this.pnlTopCenter.Width = this.paneTopCenter.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth;
      this.pnlTopCenter.Height = this.paneTopCenter.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlTopCenter.Height = (int)(pnlTopCenter.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlTopCenter.Width = (int)(pnlTopCenter.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      this.pnlBottomLeft.Width = this.paneBottomLeft.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth/2;
      this.pnlBottomLeft.Height = this.paneBottomLeft.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth ;
      this.pnlBottomLeft.Height = (int)(pnlBottomLeft.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlBottomLeft.Width = (int)(pnlBottomLeft.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      this.pnlBottomCenter.Width = this.paneBottomCenter.Width + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth ;
      this.pnlBottomCenter.Height = this.paneBottomCenter.Height + Alvovio.UI.Themes.Enterprise.HomePage.GutterWidth ;
      this.pnlBottomCenter.Height = (int)(pnlBottomCenter.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale);
      this.pnlBottomCenter.Width = (int)(pnlBottomCenter.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale);

      // Width is the wider of the two row sums and height the taller of the two column sums. For
      // example, rows of 393 + 387 give 780 each; columns of 256 + 262 give 518 each, so the base
      // is 780 by 518.
      this.pnlLeftBase.Width = Math.Max((this.pnlTopLeft.Width + this.pnlTopCenter.Width), (this.pnlBottomLeft.Width + this.pnlBottomCenter.Width));
      this.pnlLeftBase.Height = Math.Max((this.pnlTopLeft.Height + this.pnlBottomLeft.Height), (this.pnlTopCenter.Height + this.pnlBottomCenter.Height));

      //
      // Layout Controls
      //
      // left container columns
      float leftColumn = Math.Max(this.pnlTopLeft.Width,this.pnlBottomLeft.Width);
      float rightColumn = Math.Max(this.pnlTopCenter.Width,this.pnlBottomCenter.Width);      
      float columnWidth1 = ((leftColumn/(leftColumn+rightColumn))*100.0f);
      float columnWidth2 = 100.0f - columnWidth1;

      // left containers rows
      float topRow = Math.Max(this.pnlTopLeft.Height,this.pnlTopCenter.Height);
      float bottomRow = Math.Max(this.pnlBottomLeft.Height,this.pnlBottomCenter.Height);
      // rowHeight2 is the top row's share and is added first, so it styles row 0. Rows 256 and 262
      // give about 49.4 and 50.6 percent.
      float rowHeight2 = ((topRow/(topRow+bottomRow))*100.0f);
      float rowHeight1 = 100.0f - rowHeight2;

      this.pnlTableLayoutLeftBase.ColumnCount = 2;
      this.pnlTableLayoutLeftBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, columnWidth1));
      this.pnlTableLayoutLeftBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, columnWidth2));
      this.pnlTableLayoutLeftBase.Controls.Add(this.pnlTopLeft, 0, 0);
      this.pnlTableLayoutLeftBase.Controls.Add(this.pnlTopCenter, 1, 0);
      this.pnlTableLayoutLeftBase.Controls.Add(this.pnlBottomLeft, 0, 1);
      this.pnlTableLayoutLeftBase.Controls.Add(this.pnlBottomCenter, 1, 1);
      this.pnlTableLayoutLeftBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTableLayoutLeftBase.Margin = new Padding(0);
      this.pnlTableLayoutLeftBase.Name = "pnlTableLayoutLeftBase";
      this.pnlTableLayoutLeftBase.RowCount = 2;
      this.pnlTableLayoutLeftBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, (rowHeight2)));
      this.pnlTableLayoutLeftBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, (rowHeight1)));

      // Layout RIGHT container
      leftColumn = (((float)this.pnlLeftBase.Width / (float)(this.pnlLeftBase.Width + this.pnlRightBase.Width)) * 100.0f);
      // The outer split uses pnlLeftBase.Width from the row sums above. A left base of 780 beside
      // a right base of 393 gives about 66.5 and 33.5 percent.
      rightColumn = 100.0f - leftColumn;
      this.pnlTableLayoutBase.ColumnCount = 2;
      this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, leftColumn));
      this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, rightColumn));
      this.pnlTableLayoutBase.Controls.Add(this.pnlLeftBase, 0, 0);
      this.pnlTableLayoutBase.Controls.Add(this.pnlRightBase);
      this.pnlTableLayoutBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTableLayoutBase.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
      this.pnlTableLayoutBase.Margin = new Padding(0);
      this.pnlTableLayoutBase.Name = "pnlTableLayoutBase";
      this.pnlTableLayoutBase.RowCount = 1;
      this.pnlTableLayoutBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

      this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlBase.Controls.Add(this.pnlTableLayoutBase);
      this.Controls.Add(this.pnlBase);
      this.Name = "HomePage";

      //
      // Calc Recommended size
      //
      int recommendedWidth = this.pnlLeftBase.Width + this.pnlRightBase.Width;
      // With a left base of 780 by 518 and a right base of 393 by 536, the recommended size is
      // 1173 by 536.
      int recommendedHeight  = Math.Max(this.pnlLeftBase.Height, this.pnlRightBase.Height);      
      this.recommendedSize = new Size(recommendedWidth,recommendedHeight);
      
      this.pnlBase.ResumeLayout();
      this.pnlTableLayoutBase.ResumeLayout();
      this.pnlTableLayoutLeftBase.ResumeLayout();
      this.pnlRightBase.ResumeLayout();
      this.pnlLeftBase.ResumeLayout();
      this.pnlBottomCenter.ResumeLayout();
      this.pnlBottomLeft.ResumeLayout();
      this.pnlTopLeft.ResumeLayout();
      this.pnlTopCenter.ResumeLayout();
      this.pnlBottomRight.ResumeLayout();
      this.pnlTopRight.ResumeLayout();
      // The last ResumeLayout lays out the whole new tree. Fill-docked panels stretch to their
      // cells, and pnlBottomRight keeps its computed height at the foot of the right column.
      this.ResumeLayout();
    }
    #endregion // 3 Column 6 Pane Layout

    #endregion
  } // End of Class
}
