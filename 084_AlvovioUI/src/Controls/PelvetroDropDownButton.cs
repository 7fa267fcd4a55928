using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Alvovio.UI.Drawing;
using static Alvovio.UI.Themes.Enterprise;

namespace Alvovio.UI.Controls
{
  /// <summary>
  /// Use this control to combine a standard button with a dropdown arrow button.  
  /// The control provides all the look-and-feel of the Enterprise UI's header bar 
  /// dropdown buttons.
  /// </summary>
  [Designer(typeof(PelvetroDropDownButton.PelvetroDropDownButtonDesigner))]
  public class PelvetroDropDownButton : Button
  {
    /// <summary>
    /// Determines the direction that the arrow will be pointed.
    /// </summary>
    public enum Direction
    {
      North,
      South,
      East,
      West,
      // the names the panes of 088 set
      Up = North,
      Down = South
    }

    /// <summary>
    /// Determines which state the control will display itself.
    /// </summary>
    public enum States
    {
      /// <summary>
      /// Displays itself in a normal, or non-highlighted appearance
      /// </summary>
      Normal,
      /// <summary>
      /// Displays itself in a highlighted appearance.
      /// </summary>
      MouseOver
    }

    /// <summary>
    /// Contains the logic to run enterprise UI button in the visual designer.
    /// </summary>
    internal class PelvetroDropDownButtonDesigner : System.Windows.Forms.Design.ParentControlDesigner
    {
      protected override void PostFilterProperties(System.Collections.IDictionary properties)
      {
        // These properties are removed from the designer grid, so the fixed look set in
        // InitializeComponent cannot be changed there.
        properties.Remove("AllowDrop");
        properties.Remove("AutoEllipsis");
        properties.Remove("AutoSize");
        properties.Remove("AutoSizeMode");
        properties.Remove("BackgColor");
        properties.Remove("BackgroundImage");
        properties.Remove("BackgroundImageLayout");
        properties.Remove("CausesValidation");
        properties.Remove("Cursor");
        properties.Remove("DialogResult");
        properties.Remove("FlatAppearance");
        properties.Remove("FlatStyle");
        properties.Remove("Image");
        properties.Remove("ImageAlign");
        properties.Remove("ImageIndex");
        properties.Remove("ImageKey");
        properties.Remove("ImageList");
        properties.Remove("MaximumSize");
        properties.Remove("MinimumSize");
        properties.Remove("Modifiers");
        properties.Remove("TextImageRelation");
        properties.Remove("UseMnemonic");
        properties.Remove("UseVisualStyleBackColor");
        properties.Remove("UseWaitCursor");
        properties.Remove("Visible");
      }
    } 

    private const int arrowPadding = 3;

    // represents percentage of height for arrow height
    private const float arrowHeightRatio = 0.3842F; 

    private Direction direction = Direction.South;
    public States state;
    private bool accent = true;
    private bool mouseInsideButton = true;
    private Color mouseOverColor = Color.LightSteelBlue;

    // to prevent automatic stretching, due to theme changes,
    // maintain a current minimum size for data binding
    private Size defSize = new Size(14, 22);

    // set once the high contrast scale has been applied to the size
    private bool highContrastScaled = false;

    /// <summary>
    /// Initializes an instance of the drop down button.
    /// </summary>
    public PelvetroDropDownButton()
    {
      InitializeComponent();
      InitializeSettings();
    }

    /// <summary>
    /// Create instance of underlying container control.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      
      this.BackColor = Color.Transparent;
      this.FlatAppearance.BorderSize = 0;
      this.FlatAppearance.MouseOverBackColor = Color.AliceBlue;
      this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.Image = global::Alvovio.UI.Properties.Resources.pelvetroDropDownArrow;
      this.Size = new System.Drawing.Size(75, 19);
      this.UseVisualStyleBackColor = false;

      this.ResumeLayout(false);
    }

    /// <summary>
    /// Initializes the underlying container control and applies default values.
    /// </summary>
    private void InitializeSettings()
    {
      // text properties
      Font = Alvovio.UI.Themes.Enterprise.PelvetroDropDownButton.TextFont;

      // The minimum size keeps theme changes from shrinking the control below 14 x 22.
      MinimumSize = defSize;           
      // With no text only the arrow is shown, so the control collapses to the minimum size.
      Size = (Text.Length == 0) ? defSize : Size;
      Dock = DockStyle.None;
      TextAlign = ContentAlignment.MiddleLeft;
      RightToLeft = System.Windows.Forms.RightToLeft.No;

      // need relative sized control for high contrast accessibility features
      if(SystemInformation.HighContrast)
      {
        highContrastScaled = true;
        this.Size = new System.Drawing.Size(
          (int)(this.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale),
          (int)(this.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale));
      }
    }

    /// <summary>
    /// Triggers the button to change its state after the menu closed event fires.
    /// </summary>
    private void AssignMenuCloseEventHandler()
    {
      // The close handler lets the button drop its highlight after the menu closes if the pointer
      // has left meanwhile.
      if (ContextMenuStrip != null)
      {
        this.ContextMenuStrip.Closed += 
				  new ToolStripDropDownClosedEventHandler(this.HandledClosedMenuEvent);
      }
    }

    /// <summary>
    /// Determines whether to show the control based on whether a context menu strip is assigned.
    /// </summary>
    private void ToggleVisibility()
    {
      // At design time the designer controls visibility, so only the running control hides itself
      // when no menu is attached.
      if(!DesignMode)   // do not override design-time VisualStudio setting
      {
        Visible = (ContextMenuStrip != null);
      }
    }

    /// <summary>
    /// Gets the minimum x-coordinate for the arrow.
    /// </summary>
    /// <returns>The x-coordinate which denotes the left boundary for the arrow.</returns>
    private int GetArrowLeftBoundary()
    {
      int arrowWidth = (int)(Height * arrowHeightRatio);
      int rightBoundary;

      // Arrow width is a fixed share of the height: at Height 22, 22 * 0.3842 = 8.45, truncated to
      // 8, so with Width 75 the left boundary is 75 - 8 - 3 = 64. When the control is narrower
      // than arrow plus padding, the boundary is pinned at the padding.
      if (Width >= arrowWidth + arrowPadding)
      {
        rightBoundary = Width - arrowWidth - arrowPadding;
      }

      else
      {
        rightBoundary = arrowPadding;
      }

      return rightBoundary;
    }

    /// <summary>
    /// Gets the maximum x-coordinate for the arrow.
    /// </summary>
    /// <returns>The x-coordinate which denotes the right boundary for the arrow.</returns>
    private int GetArrowRightBoundary()
    {
      // The right edge always sits arrowPadding pixels inside the control, whatever the height, so
      // the arrow can be narrower than arrowWidth only on very narrow controls.
      return Width - arrowPadding;
    }

    /// <summary>
    /// Draws the text on the UI the specified graphics context.
    /// </summary>
    /// <param name="e">The paint event arguments to use for drawing.</param>
    private void DrawText(PaintEventArgs e)
    {
      if (e == null)
      {
        return;
      }

      Graphics graphics = e.Graphics;

      Font textFont = Alvovio.UI.Themes.Enterprise.PelvetroDropDownButton.TextFont;
      SolidBrush textBrush = new SolidBrush(Alvovio.UI.Themes.Enterprise.PelvetroDropDownButton.TextColor);

      try
      {
        // The left inset scales with the accessibility factor so padding grows along with the
        // control in high contrast.
        int startingX = (int)(arrowPadding * Alvovio.UI.Themes.Enterprise.AccessibleScale);
        // Vertical centering uses the font's line height, not the measured string height.
        int startingY = (Height / 2) - (textFont.Height / 2);

        string formattedString = GetFormattedDisplayString(graphics, textFont, Text);
        startingX = GetStringXCoordinate(graphics, textFont, formattedString, startingX);

        graphics.DrawString(formattedString, textFont, textBrush, startingX, startingY);
      }

      finally
      {
        textBrush.Dispose();
      }
    }

    /// <summary>
    /// Truncates the display string, if necessary.
    /// </summary>
    /// <param name="graphics">Container with graphics context.</param>
    /// <param name="font">The font used to render the string.</param>
    /// <param name="stringToFormat">The string to truncate.</param>
    /// <returns>A truncated string that can fit in the free drawing space.</returns>
    private string GetFormattedDisplayString(Graphics graphics, Font font, string stringToFormat)
    {
      int arrowLeftBounds = GetArrowLeftBoundary() - arrowPadding;
      string truncationString = "...";

      // return empty string if we cannot set the string
      if(arrowLeftBounds <= 0)
      {
        return ("");
      }

      int stringWidth;
      string shortenedString;
      bool bConditionDoneCalc;

      SizeF stringSize = graphics.MeasureString(stringToFormat, font);
      stringWidth = (int)stringSize.Width;

      // Truncation is measured against the space left of the arrow, less one more padding, so text
      // never runs into the arrow.
      if (stringWidth > arrowLeftBounds)     // apply truncation
      {
        // The first cut drops as many characters as the ellipsis has, so the shortened text plus
        // "..." starts out about the original length. In right-to-left layout the characters come
        // off the front, because the ellipsis is placed there.
        shortenedString = (RightToLeft == RightToLeft.Yes) ? 
          stringToFormat.Substring(truncationString.Length, (stringToFormat.Length - truncationString.Length)) :
          stringToFormat.Substring(0, (stringToFormat.Length - truncationString.Length));

        SizeF shortenedStringSize = graphics.MeasureString(shortenedString + truncationString, font);
        stringWidth = (int)shortenedStringSize.Width;
        while (stringWidth > arrowLeftBounds)
        {
          // Right-to-left stops at one remaining character rather than zero, because each step
          // removes the first character with Substring(1).
          bConditionDoneCalc = (RightToLeft == RightToLeft.Yes) ? 
            (shortenedString.Length <= 1) : (shortenedString.Length == 0);

          if(bConditionDoneCalc)
          {
            break;
          }


          shortenedString = (RightToLeft == RightToLeft.Yes) ? 
            shortenedString.Substring(1, (shortenedString.Length - 1)) :
            shortenedString.Substring(0, (shortenedString.Length - 1));

          stringWidth = (int)graphics.MeasureString(shortenedString + truncationString, font).Width;
        }

        // The ellipsis goes on the side where characters were removed: leading for right-to-left,
        // trailing otherwise.
        return (RightToLeft == RightToLeft.Yes) ? 
          (truncationString + shortenedString) : (shortenedString + truncationString);
      }

      // no truncation necessary
      return (stringToFormat);
    }

    /// <summary>
    /// Gets the appropriate starting x-coordinate based on the alignment of the text.
    /// </summary>
    /// <param name="graphics">Container with graphics context.</param>
    /// <param name="font">The font used to render the specified dispay string.</param>
    /// <param name="displayString">The displayable string.</param>
    /// <param name="X">The old starting x-coordinate.</param>
    /// <returns>The starting x-coordinate.</returns>
    int GetStringXCoordinate(Graphics graphics, Font font, string displayString, int X)
    {
      // For left alignments the caller's padded start is kept. Other alignments measure from zero
      // against the space left of the arrow.
      if (TextAlign == ContentAlignment.TopLeft || TextAlign == ContentAlignment.MiddleLeft ||
        TextAlign == ContentAlignment.BottomLeft)
      {
        return X;
      }

      int arrowLeftBoundary = GetArrowLeftBoundary() - arrowPadding;
      SizeF stringSize = graphics.MeasureString(displayString, font);
      int stringWidth = (int)stringSize.Width;

      if (TextAlign == ContentAlignment.TopCenter || TextAlign == ContentAlignment.MiddleCenter ||
        TextAlign == ContentAlignment.BottomCenter)
      {
        // Centering happens within the text area only, not the whole control. For a 61-pixel area
        // and 41-pixel text, x is (61 - 41) / 2 = 10; right alignment gives 61 - 41 = 20.
        return (arrowLeftBoundary - stringWidth) / 2;
      }

      return arrowLeftBoundary - stringWidth;
    }

    /// <summary>
    /// Draws the arrow for the control.
    /// </summary>
    /// <param name="e">The paint event arguments to use for drawing.</param>
    private void DrawArrow(PaintEventArgs e)
    {
      if (e == null)
      {
        return;
      }

      switch (direction)
      {
        case Direction.North:
          DrawArrowNorth(e);
          break;

        case Direction.South:
          DrawArrowSouth(e);
          break;

        case Direction.East:
          DrawArrowEast(e);
          break;

        case Direction.West:
          DrawArrowWest(e);
          break;
      }
    }
    
    /// <summary>
    /// Draws the north-pointing arrow.
    /// </summary>
    /// <param name="e">The paint event arguments to use for drawing.</param>
    private void DrawArrowNorth(PaintEventArgs e)
    {
      if (e == null)
      {
        return;
      }

      ArrayList arrayList = new ArrayList();

      // note that following code is bit tricky based on inverted directions x and y axes
      int leftBoundary = GetArrowLeftBoundary();
      int rightBoundary = GetArrowRightBoundary();

      int middle = Height / 2;
      int counterX = leftBoundary;
      int toX = rightBoundary;
      int toY = middle; // starting at south apex of triangle

      // Mirror of the south arrow: rows are added upward from the middle, so toY ends one row
      // above the apex and middle - toY is the height.
      do
      {
        arrayList.Add(new Point(counterX, toY));
        arrayList.Add(new Point(toX, toY));
        --toY;      // go up 1 row
        ++counterX; // move right 1
        --toX;      // move left 1
      } while ((toX - counterX) > -1); // if > 0 continue

      Point[] vertices = (Point[])arrayList.ToArray(typeof(Point));
      GraphicsPath graphicsPath = new GraphicsPath();
      graphicsPath.AddLines(vertices);

      Pen pen = new Pen(SystemInformation.HighContrast ? Color.White : Color.Black);

      try
      {
        e.Graphics.DrawPath(pen, graphicsPath);

        if(accent)
        {
          // add a line accent below the arrow
          graphicsPath = new GraphicsPath();
          arrayList.Clear(); 

          int arrowHeight = middle - toY;
          int arrowAccentThickness = GetArrowAccentThickness(arrowHeight);
          int extra = arrowAccentThickness + 1;

          // The accent sits below the arrow, starting thickness + 1 rows under the middle so a
          // one-row gap is left.
          toY = middle + extra;  

          counterX = leftBoundary;
          toX = rightBoundary;

          // start from middle row
          for (int i = 0; i < arrowAccentThickness; ++i)
          {
            arrayList.Add(new Point(counterX, toY));
            arrayList.Add(new Point(toX, toY));
            ++toY;       // go down 1 row
          }
          vertices = (Point[])arrayList.ToArray(typeof(Point));

          graphicsPath.AddLines(vertices);
          e.Graphics.DrawPath(pen, graphicsPath);
        }// end : if : arrow accent
      }

      finally
      {
        pen.Dispose();
      }
    }

    /// <summary>
    /// Draws the south-pointing arrow.
    /// </summary>
    /// <param name="e">The paint event arguments to use for drawing.</param>
    private void DrawArrowSouth(PaintEventArgs e)
    {
      if (e == null)
      {
        return;
      }

      ArrayList arrayList = new ArrayList();

      // note that following code is bit tricky based on inverted directions x and y axes
      int leftBoundary = GetArrowLeftBoundary();
      int rightBoundary = GetArrowRightBoundary();

      int middle = Height / 2;
      int counterX = leftBoundary;
      int toX = rightBoundary;
      int toY = middle; // starting at north apex of triangle

      // Each pass draws one horizontal row and narrows it by a pixel on both sides. With
      // boundaries 64 and 72 and middle 11, rows run from y 11 to 15, the last being the single
      // point 68, which leaves toY at 16.
      do
      {
        arrayList.Add(new Point(counterX, toY));
        arrayList.Add(new Point(toX, toY));
        ++toY;      // go down 1 row
        ++counterX; // move right 1
        --toX;      // move left 1
      } while ((toX - counterX) > -1); // if > 0 continue

      Point[] vertices = (Point[])arrayList.ToArray(typeof(Point));
      GraphicsPath graphicsPath = new GraphicsPath();
      graphicsPath.AddLines(vertices);

      Pen pen = new Pen(SystemInformation.HighContrast ? Color.White : Color.Black);

      try
      {
        e.Graphics.DrawPath(pen, graphicsPath);

        if (accent)
        {
          // add a line accent above the arrow
          graphicsPath = new GraphicsPath();
          arrayList.Clear(); 

          // toY has run one row past the apex, so in the example above the height is 16 - 11 = 5,
          // giving an accent thickness of 2.
          int arrowHeight = toY - middle;
          int arrowAccentThickness = GetArrowAccentThickness(arrowHeight);
          int extra = arrowAccentThickness + 1;

          // The accent starts thickness + 1 rows above the middle so a one-row gap separates it
          // from the arrow's top edge. In the example the rows drawn are 8 and 7.
          toY = middle - extra;       

          counterX = leftBoundary; 
          toX = rightBoundary;

          // start from middle row
          for (int i = 0; i < arrowAccentThickness; ++i)
          {
            arrayList.Add(new Point(counterX, toY));
            arrayList.Add(new Point(toX, toY));
            --toY;       // go up 1 row
          }
          vertices = (Point[])arrayList.ToArray(typeof(Point));

          graphicsPath.AddLines(vertices);
          e.Graphics.DrawPath(pen, graphicsPath);
        }// end : if : arrow accent
      }

      finally
      {
        pen.Dispose();
      }
    }

    /// <summary>
    /// Draws the east-pointing arrow.
    /// </summary>
    /// <param name="e">The paint event arguments to use for drawing.</param>
    private void DrawArrowEast(PaintEventArgs e)
    {
      if (e == null)
      {
        return;
      }
      
      ArrayList arrayList = new ArrayList();

      // note that following code is bit tricky based on inverted directions x and y axes
      int leftBoundary = GetArrowLeftBoundary();
      int rightBoundary = Width - arrowPadding;
      
      int middle = Height / 2;
      // midwayX is the column where the tip stops. With boundaries 64 and 72 it is 72 - 4 = 68, so
      // columns 72 down to 69 are drawn, each one row taller than the last.
      int midwayX = rightBoundary - ((rightBoundary - leftBoundary) / 2);
      int counterX = rightBoundary;
      int counterY = middle;
      int counterYInverse = middle;

      // The loop ends only when counterX equals midwayX exactly, so the right boundary must be at
      // least 2 pixels past the left one for it to finish.
      for(;;)
      {
        arrayList.Add(new Point(counterX, counterY));
        arrayList.Add(new Point(counterX, counterYInverse));

        --counterX;       // count to middle row
        if (counterX == midwayX) // found center
        {
          break;            // done        
        }

        --counterY;      // go up 1 row
        ++counterYInverse;
      }
 
      Point[] vertices = (Point[])arrayList.ToArray(typeof(Point));
      GraphicsPath graphicsPath = new GraphicsPath();
      graphicsPath.AddLines(vertices);

      Pen pen = new Pen(SystemInformation.HighContrast ? Color.White : Color.Black);

      try
      {
        e.Graphics.DrawPath(pen, graphicsPath);
        if(accent)
        {          
          // add a line accent behind the arrow
          graphicsPath = new GraphicsPath();
          arrayList.Clear();

          // The two Y counters have spread one row beyond the last column drawn, so their
          // difference measures the arrow's full span.
          int arrowHeight = counterYInverse - counterY;
          int arrowAccentThickness = GetArrowAccentThickness(arrowHeight);
          int extra = arrowAccentThickness + 1;

          // counterX is already one column past the tip; moving it back by thickness + 1 leaves a
          // gap before the accent columns.
          counterX -= extra; // reflect 3D thickness

          // start from middle row
          for (int i = 0; i < arrowAccentThickness; ++i)
          {
            arrayList.Add(new Point(counterX, counterY));
            arrayList.Add(new Point(counterX, counterYInverse));
            --counterX;       // count to middle row
          }
          vertices = (Point[])arrayList.ToArray(typeof(Point));

          graphicsPath.AddLines(vertices);
          e.Graphics.DrawPath(pen, graphicsPath);
        }// end : if : arrow accent
      }

      finally
      {
        pen.Dispose();
      }
    }

    /// <summary>
    /// Draws the west-pointing arrow.
    /// </summary>
    /// <param name="e">The paint event arguments to use for drawing.</param>
    private void DrawArrowWest(PaintEventArgs e)
    {
      if (e == null)
      {
        return;
      }
      if (e == null)
      {
          return;
      }

      ArrayList arrayList = new ArrayList();

      // note that following code is bit tricky based on inverted directions x and y axes
      int leftBoundary = GetArrowLeftBoundary();

      int middle = Height / 2;
      int rightBoundary = Width - arrowPadding;
      int midwayX = rightBoundary - ((rightBoundary - leftBoundary) / 2);

      int counterX = leftBoundary;
      int counterY = middle;
      int counterYInverse = middle;

      // Same walk as the east arrow, run left to right; it likewise needs at least a 2-pixel gap
      // between the boundaries to reach midwayX.
      for (;;)
      {
        arrayList.Add(new Point(counterX, counterY));
        arrayList.Add(new Point(counterX, counterYInverse));

        ++counterX;       // count to middle row
        if (counterX == midwayX) // found center
        {
          break;            // done        
        }

        --counterY;      // go up 1 row
        ++counterYInverse;
      }
      
      Point[] vertices = (Point[])arrayList.ToArray(typeof(Point));
      GraphicsPath graphicsPath = new GraphicsPath();
      graphicsPath.AddLines(vertices);

      Pen pen = new Pen(SystemInformation.HighContrast ? Color.White : Color.Black);
      try
      {
        e.Graphics.DrawPath(pen, graphicsPath);

        if (accent)
        {
          // add a line accent behind the arrow
          graphicsPath = new GraphicsPath();
          arrayList.Clear();

          int arrowHeight = counterYInverse - counterY;
          int arrowAccentThickness = GetArrowAccentThickness(arrowHeight);
          int extra = arrowAccentThickness + 1;

          // The accent is drawn past the arrow's tip side, offset by thickness + 1 columns to
          // leave a one-column gap.
          counterX += extra; // reflect 3D thickness

          // start from middle row
          for (int i = 0; i < arrowAccentThickness; ++i)
          {
            arrayList.Add(new Point(counterX, counterY));
            arrayList.Add(new Point(counterX, counterYInverse));
            ++counterX;       // count to middle row
          }
          vertices = (Point[])arrayList.ToArray(typeof(Point));

          graphicsPath.AddLines(vertices);
          e.Graphics.DrawPath(pen, graphicsPath);
        }// end : if : arrow accent
      }

      finally
      {
        pen.Dispose();
      }
    }

    /// <summary>
    /// Draws the normal background for this control.
    /// </summary>
    /// <param name="e">The paint event arguments to use for drawing.</param>
    private void DrawNormalBackground(PaintEventArgs e)
    {
      if (e == null)
      {
        return;
      }

      // High contrast draws only a border so system colours show through. Otherwise the parent's
      // colour fills the control, which needs Parent to be set when painting.
      if (SystemInformation.HighContrast)
      {
        Rectangle rectangle = new Rectangle(0, 0, Width - 1, Height - 1);
        SolidBrush brush = new SolidBrush(Themes.Enterprise.HomePage.ContentPaneBorderColor);
        Pen pen = new Pen(brush, Themes.Enterprise.HomePage.ContentPaneBorderWidth);

        try
        {
          e.Graphics.DrawRectangle(pen, rectangle);
        }
        finally
        {
          pen.Dispose();
          brush.Dispose();
        }
      }
      else
      {
        SolidBrush brush = new SolidBrush(Parent.BackColor);

        try
        {
          e.Graphics.FillRectangle(brush, new Rectangle(0, 0, Width, Height));
        }
        finally
        {
          brush.Dispose();
        }
      }
    }

    /// <summary>
    /// Draws the mouseover background for this control.
    /// </summary>
    /// <param name="e">The paint event arguments to use for drawing.</param>
    private void DrawMouseOverBackground(PaintEventArgs e)
    {
      if (e == null)
      {
        return;
      }

      // Eight points outline a rectangle with 2-pixel chamfered corners, inset 2 pixels from the
      // top and bottom, for the highlighted look.
      Point point1 = new Point(0, 4);
      Point point2 = new Point(2, 2);
      Point point3 = new Point(Width - 3, 2);
      Point point4 = new Point(Width - 1, 4); 
      Point point5 = new Point(Width - 1, Height - 5);
      Point point6 = new Point(Width - 3, Height - 3);
      Point point7 = new Point(2, Height - 3);
      Point point8 = new Point(0, Height - 5);

      Point[] vertices = { point1, point2, point3, point4, point5, point6, point7, point8 };
      // The gradient rectangle spans the polygon's vertical extent so the fill runs from the begin
      // colour at the top to the end colour at the bottom.
      Rectangle rect = new Rectangle(0, 2, Width - 3, Height - 3);

      SolidBrush outlineBrush = new SolidBrush(Alvovio.UI.Themes.Enterprise.PelvetroDropDownButton.MouseOverOutlineColor);
      Pen outlinePen = new Pen(outlineBrush);

      LinearGradientBrush fillBrush = 
        new LinearGradientBrush(rect, Alvovio.UI.Themes.Enterprise.PelvetroDropDownButton.MouseOverGradientBeginColor,
        Alvovio.UI.Themes.Enterprise.PelvetroDropDownButton.MouseOverGradientEndColor, LinearGradientMode.Vertical);

      try
      {
        e.Graphics.DrawPolygon(outlinePen, vertices);
        e.Graphics.FillPolygon(fillBrush, vertices);
      }

      finally
      {
        outlinePen.Dispose();
        outlineBrush.Dispose();
        fillBrush.Dispose();
      }
    }

    /// <summary>
    /// Draws the mouseover border.
    /// </summary>
    /// <param name="e">The paint event arguments to use for drawing.</param>
    private void DrawMouseOverBorder(PaintEventArgs e)
    {
    }

    /// <summary>
    /// Create a region that invalidates portions of the underlying control.
    /// </summary>
    private void CreateRegion()
    {
      Point point1 = new Point(0, 0);
      Point point2 = new Point(Width, Height);

      Point[] vertices = { point1, point2 };

      GraphicsPath graphicsPath = new GraphicsPath();
      graphicsPath.AddLines(vertices);

      this.Region = new Region(graphicsPath);
    }

    /// <summary>
    /// Gets the arrow accent thickness, based on the height of the arrow.
    /// </summary>
    /// <param name="arrowHeight">The height of the arrow.</param>
    /// <returns>The thickness of the accent, in pixels.</returns>
    private int GetArrowAccentThickness(int arrowHeight)
    {
      // Thickness steps up with arrow size: a 5-pixel arrow gets 2, a 14-pixel arrow gets 4, and
      // anything over 30 is capped at 8.
      if (arrowHeight <= 8)
      {
        return 2;
      }

      else if (arrowHeight <= 12)
      {
        return 3;
      }

      else if (arrowHeight <= 15)
      {
        return 4;
      }

      else if (arrowHeight <= 20)
      {
        return 5;
      }

      else if (arrowHeight <= 25)
      {
        return 6;
      }

      else if (arrowHeight <= 30)
      {
        return 7;
      }
      else
      {
        return 8;
      }
    }

    /// <summary>
    /// Paints the control using the default Button painting.
    /// </summary>
    /// <param name="e">The event arguments for the paint event.</param>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
    }

    /// <summary>
    /// Overrides the OnCreateControl to conditionally display the control.
    /// </summary>
    protected override void OnCreateControl()
    {
      base.OnCreateControl();

      ToggleVisibility();  
      // Scaling is applied here once the window handle exists, unless it was already applied at
      // construction.
      if (SystemInformation.HighContrast && !highContrastScaled)
      {
        highContrastScaled = true;
        this.Size = new System.Drawing.Size(
          (int)(this.Width * Alvovio.UI.Themes.Enterprise.AccessibleScale),
          (int)(this.Height * Alvovio.UI.Themes.Enterprise.AccessibleScale));
      }
    }

    /// <summary>
    /// Overrides the OnContextMenuStripChanged to conditionally reset the control.
    /// </summary>
    protected override void OnContextMenuStripChanged(EventArgs e)
    {
      // The close handler is wired before visibility is recomputed, so a newly attached menu is
      // tracked as soon as the button appears.
      AssignMenuCloseEventHandler();
      ToggleVisibility(); 
      if (ContextMenu != null)
      {
          ContextMenu.RightToLeft = RightToLeft.Inherit;
      }
    }

    /// <summary>
    /// Overrides the mouseclick event handler to show the context menu.
    /// </summary>
    /// <param name="e">The mouse event arguments to use to interpret the event.</param>
    protected override void OnMouseClick(MouseEventArgs e)
    {
      HandleMouseClickEvent();
    }

    /// <summary>
    /// Replaces the MouseEnter event to allow mouse-over callbacks.
    /// </summary>
    /// <param name="e">The event arguments for the mouse-enter event.</param>
    protected override void OnMouseEnter(EventArgs e)
    {
      HandleEnterEvent();

      base.OnMouseEnter(e);
    }

    /// <summary>
    /// Replaces the MouseLeave event to allow mouse-over callbacks to modify the control's state.
    /// </summary>
    /// <param name="e">The event arguments for the mouse-leave event.</param>
    protected override void OnMouseLeave(EventArgs e)
    {
      HandleLeaveEvent();

      base.OnMouseLeave(e);
    }

    /// <summary>Switches to the mouse-over state when the control receives focus.</summary>
    /// <param name="e">The event arguments for the enter event.</param>
    protected override void OnEnter(EventArgs e)
    {
      // Keyboard focus gets the same highlight as the pointer, so the button shows as active when
      // tabbed to.
      base.OnEnter(e);
      HandleEnterEvent();
    }

    /// <summary>Leaves the mouse-over state when the control loses focus.</summary>
    /// <param name="e">The event arguments for the leave event.</param>
    protected override void OnLeave(EventArgs e)
    {
      base.OnLeave(e);
      HandleLeaveEvent();
    }

    /// <summary>
    /// Overrides the KeyUp event to accept button-clicking via the keyboard.
    /// </summary>
    /// <param name="kevent">The keyboard event arguments used to detect the key press.</param>
    protected override void OnKeyUp(KeyEventArgs kevent)
    {
      base.OnKeyUp(kevent);
      // Space and Enter open the menu on key release, the same way a mouse click does.
      if (kevent.KeyCode == Keys.Space || kevent.KeyCode == Keys.Return)
      {
        HandleMouseClickEvent();
      }
    }
        /// <summary>
        /// Converts the text alignment for RTL apps.
        /// </summary>
        /// <param name="e">The event arguments to use for handling the event.</param>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            // Only MiddleLeft and MiddleRight are swapped when the reading direction changes.
            // Other alignments are kept as they are.
            this.TextAlign = (RightToLeft == RightToLeft.Yes) ?
                (TextAlign == ContentAlignment.MiddleLeft ? ContentAlignment.MiddleRight : TextAlign) :
                (TextAlign == ContentAlignment.MiddleRight ? ContentAlignment.MiddleLeft : TextAlign);
        }

        /// <summary>Handles the context menu strip closed event.</summary>
    private void HandledClosedMenuEvent(object sender, ToolStripDropDownClosedEventArgs e)
    {
      // revert to mouseover state if still inside button area, else normal
      state = mouseInsideButton ? States.MouseOver : States.Normal;
      Invalidate();
    }

    /// <summary>Reusable logic that handles state when enter event occurs.</summary>
    private void HandleEnterEvent()
    {
      mouseInsideButton = true;
      state = States.MouseOver;
    }

    /// <summary>Reusable logic that handles state when leave event occurs.</summary>
    private void HandleLeaveEvent()
    {
      mouseInsideButton = false;
      // While the menu is open the highlight stays on even after the pointer leaves.
      // HandledClosedMenuEvent settles the state when the menu closes.
      if(ContextMenuStrip != null && !ContextMenuStrip.Visible)
      {
        state = States.Normal;
      }
    }

    /// <summary>Reusable logic that handles state when mouseclick event occurs.</summary>
    private void HandleMouseClickEvent()
    {
      // A click or key press counts as being inside, so closing the menu returns the button to the
      // highlighted state.
      mouseInsideButton = true;
      if (ContextMenuStrip != null)
      {
        // The menu opens directly below the button, with its right edge lined up with the button's
        // right edge.
        ContextMenuStrip.Show(this, 
          new Point(this.Width-this.ContextMenuStrip.Width, this.Height));
      }
    }

    /// <summary>Gets or sets the color to use for mouse-over state.</summary>
    [Description("Determines which color to use to paint the background when mousing over the button."), Category("Appearance")]
    public Color MouseOverColor
    {
      get { return mouseOverColor; }
      set { mouseOverColor = value; }
    }

    /// <summary>
    /// Gets or sets the direction of the arrow to be displayed
    /// </summary>
    [Category("Arrow"), Description("The direction in which the arrow will point.")]
    public Direction ArrowDirection
    {
      get { return direction; }
      // Changing the arrow direction repaints the control so the new arrow appears at once.
      set { direction = value; Invalidate(); }
    }

    /// <summary>
    /// Gets or sets whether the arrow should be painted with its characteristic accent.
    /// </summary>
    [Category("Arrow"), Description("Determines whether arrow will display an accented line above.")]
    public bool ArrowAccent
    {
      get { return accent; }
      set { accent = value; Invalidate(); }
    }
  }
}
