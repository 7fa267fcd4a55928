/*
 * Draws a button from left-cap, tiled-fill and right-cap bitmaps, with a right-hand area that
 * opens a context menu below the button. OnCreateControl loads the bitmaps and builds the color
 * matrices, and the paint, mouse and text handlers all read those fields afterwards. The mouse and
 * key handlers only set the pressed, hover and pointer-position fields and request repaints.
 * OnPaint then passes through Draw, DrawButton and DrawButtonState, which pick a bitmap set and
 * color matrix from those fields and the control's Enabled and IsDefault state. A pressed look is
 * made by flipping the shared bitmaps top to bottom while they are drawn.
 */
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Alvovio.GIR.UIControl.Properties;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Alvovio.GIR.UIControl
{
    [Description("Custom Drawn Split Button")]
    public class ComboButton : Button
    {
        #region declare

        /// <summary>
        /// These static sizes are shared by every instance; DefaultSize builds the 80 by 22 default
        /// from the first two.
        /// </summary>
        protected static int ButtonDefaultWidth = 80;
        protected static int ButtonHeight = 22;
        /// <summary>
        /// Subtracted from the text rectangle's height in DrawText; at 0 the text is centered over
        /// the full height.
        /// </summary>
        protected static int ButtonShadowOffset = 0;

        /// <summary>
        /// Last pointer position recorded while the left button is held; DrawButton tests it
        /// against ClientRectangle to choose the pressed look.
        /// </summary>
        protected Point ptMousePosition ;
        protected bool mousePressed ;
        protected bool mouseOver;	

        /// <summary>
        /// Bitmaps for the normal look, used when IsDefault is false; imgLeft and imgRight widths
        /// also set the cap rectangles, the fill span and the size of the drop-down area.
        /// </summary>
        protected Image imgLeft;
        protected Image imgFill  ;
        protected Image imgRight  ;
        /// <summary>
        /// Bitmaps for the look used when IsDefault is true; pressedRight replaces the right cap
        /// while such a button is pressed.
        /// </summary>
        protected Image defaultLeft   ;
        protected Image defaultFill   ;
        protected Image defaultRight  ;
        protected Image pressedRight  ;

        /// <summary>
        /// Destination rectangles for the two caps; rcRight.X is reset on every paint so the right
        /// cap follows the current width.
        /// </summary>
        protected Rectangle rcLeft;
        protected Rectangle rcRight;			

        protected ImageAttributes iaNormal;
        protected ImageAttributes iaHighlight; 				 			
        protected ImageAttributes iaDisabled;
        protected ColorMatrix cmNormal;
        protected ColorMatrix cmHighlight;
        protected ColorMatrix cmDisabled;

        /// <summary>
        /// Set only when a left press on the right-cap area actually shows a menu, and cleared at
        /// the start of every mouse press.
        /// </summary>
        protected bool _bDropDown = false;
        /// <summary>
        /// Holds the menu while it is detached from the ContextMenuStrip property after a non-left
        /// press.
        /// </summary>
        protected ContextMenuStrip _contextMenuStrip;
        protected bool sizeToLabel = true;

        #endregion

        #region constructor

        public ComboButton() : base()
        {
            InitializeComponent();
            SetStyle(ControlStyles.StandardClick, true);
        }

        #endregion

        #region Property

        /// <summary>
        /// Reports whether the last left press opened the drop-down menu.
        /// </summary>
        public bool DropDownVisible
        {
            get 
            {
                return _bDropDown;
            }

        }
        public bool MousePressed
        {
            get 
            {
                return mousePressed;
            }

        }


        [Category("Layout")]
        [DefaultValue(true)]
        [Description("Determines wheter the button should automatically size to fit the layout")]
        public bool SizeToLabel
        {
            get
            {
                return sizeToLabel;
            }
            // Runs the text-change path again, which measures the text, may widen the button, and
            // repaints.
            set
            {
                sizeToLabel = value;
                OnTextChanged(System.EventArgs.Empty);
            }
        }
        protected override Size DefaultSize
        {
            get
            {
                return new Size(ButtonDefaultWidth, ButtonHeight);
            }
        }

        /// <summary>
        /// Re-declared only to expose Width in the designer's property grid under Layout; reads and
        /// writes go straight to the base control.
        /// </summary>
        [Browsable(true), Category("Layout")]
        public new int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;                
            }
        }

        [Browsable(true), Category("Layout")]
        public new int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;                
            }
        }

        #endregion

        #region Initialize Components

        private void InitializeComponent()
        {

        }

        #endregion

        #region Overridden Event Methods

        /// <summary>
        /// The order matters: InitializeGraphics reads the widths and heights of the bitmaps that
        /// LoadImages creates.
        /// </summary>
        protected override void OnCreateControl()
        {
            LoadImages();
            InitializeGraphics();
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            if( imgLeft != null )
            {
            Graphics g = this.CreateGraphics();
            SizeF sizeText = g.MeasureString( this.Text, this.Font);
            // Width is the left cap plus the measured text plus the right cap. The button only
            // grows, never shrinks. Images are loaded in OnCreateControl, so a text change before
            // then is not measured.
            int width = imgLeft.Width + (int)sizeText.Width + imgRight.Width;
            if( width > Width )
                Width = width;
            g.Dispose();
            }
            this.Invalidate();
            this.Update();
            base.OnTextChanged(e);

        }


        /// <summary>
        /// Clearing with the parent's back color lets the parent show through wherever the cap
        /// bitmaps are transparent.
        /// </summary>
        protected override void OnPaint( PaintEventArgs e ) 
        {
            Graphics g = e.Graphics;
            g.Clear(Parent.BackColor);

            Draw(g);
        }


        /// <summary>
        /// A left press to the right of Width minus the right-cap width opens the menu. For
        /// example, with an 80-pixel button and a 16-pixel cap, X from 65 to 79 does this.
        /// </summary>
        protected override void OnMouseDown( MouseEventArgs mevent )
        {
            base.OnMouseDown(mevent);
            _bDropDown = false;

            if( mevent.Button == MouseButtons.Left )
            {
                mousePressed = true;
                ptMousePosition.X = mevent.X;
                ptMousePosition.Y = mevent.Y;
                if (mevent.X > Width - imgRight.Width)
                {
                    // Reattaches a menu that an earlier non-left press detached.
                    if (ContextMenuStrip == null)
                        ContextMenuStrip = _contextMenuStrip;

                    if (ContextMenuStrip != null && ContextMenuStrip.Items.Count > 0)
                    {
                        // Places the menu's top-left corner at the button's left edge, one pixel
                        // above its bottom edge.
                        ContextMenuStrip.Show(this, new Point( 0, Height - 1) );
                        _bDropDown = true;
                    }
                }
            }
            else
            {
                // Any other button detaches the menu, so it is kept only in _contextMenuStrip
                // until the next left press on the drop-down area.
                if (ContextMenuStrip != null)
                {
                    _contextMenuStrip = ContextMenuStrip;
                    ContextMenuStrip = null;
                }

            }

        }

        /// <summary>
        /// Follows the pointer during a left drag, so DrawButton can show the unpressed look once
        /// the pointer is outside the button.
        /// </summary>
        protected override void OnMouseMove( MouseEventArgs mevent )
        {
            base.OnMouseMove(mevent);

            if( mousePressed && (mevent.Button & MouseButtons.Left) != 0 )
            {
                ptMousePosition.X = mevent.X;
                ptMousePosition.Y = mevent.Y;
            }
        }

        /// <summary>
        /// Ends the press and repaints at once so the pressed look is removed.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs mevent) 
        {
            base.OnMouseUp(mevent);

            if( mousePressed ) 
            {
                mousePressed = false;	
                Invalidate( );
                Update();	

            } 

        }

        protected override void OnMouseEnter( System.EventArgs e)
        {
            base.OnMouseEnter(e);
            mouseOver = true;

        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            mouseOver = false;
            base.OnMouseLeave(e);

        }

        /// <summary>
        /// Escape cancels a press that is in progress and repaints the unpressed look.
        /// </summary>
        protected override void OnKeyPress( KeyPressEventArgs e )
        {
            base.OnKeyPress(e);
            if( mousePressed && e.KeyChar == (char)((int)Keys.Escape) )
            {
                mousePressed = false;
                Invalidate();
                Update();
            }

        }

        #endregion

        #region protected methods

        /// <summary>
        /// Each resource is copied into a new Bitmap, so the in-place flips in DrawButtonState
        /// change these copies and not the resource images. An override must set imgLeft, imgRight
        /// and imgFill, because other methods read them.
        /// </summary>
        protected virtual void LoadImages()
        {
            imgLeft = new Bitmap( Resources.OrangeButtonLeft );
            imgRight = new Bitmap( Resources.OrangeComboButtonRight );
            imgFill = new Bitmap( Resources.OrangeButtonFill );

            defaultLeft = new Bitmap( Resources.DefaultOrangeButtonLeft);
            defaultRight = new Bitmap( Resources.DefaultOrangeComboButtonRight );
            defaultFill = new Bitmap( Resources.DefaultOrangeButtonFill );
            pressedRight = new Bitmap( Resources.DefaultPressedOrangeComboButtonRight);

        }

        /// <summary>
        /// cmNormal differs from the identity matrix only in its last diagonal element. cmHighlight
        /// is left as the identity, so a hovered button is drawn with unchanged colors.
        /// </summary>
        protected virtual void InitializeGraphics()
        {
            rcLeft = new Rectangle(0, 0, imgLeft.Width, imgLeft.Height);
            rcRight = new Rectangle(0, 0, imgRight.Width, imgRight.Height);

            cmNormal = new ColorMatrix();
            cmNormal.Matrix44 = 0.5f;
            iaNormal = new ImageAttributes();
            iaNormal.SetColorMatrix(cmNormal, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);		 

            cmHighlight = new ColorMatrix();	
            iaHighlight = new ImageAttributes();
            iaHighlight.SetColorMatrix(cmHighlight, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);	

            // Each output color channel is the mean of the three input channels, and alpha is
            // halved. For example, a pixel (90, 30, 0) becomes (40, 40, 40) at half opacity.
            cmDisabled = new ColorMatrix();
            cmDisabled.Matrix00 = 0.33333334f;
            cmDisabled.Matrix01 = 0.33333334f;
            cmDisabled.Matrix02 = 0.33333334f;
            cmDisabled.Matrix10 = 0.33333334f;
            cmDisabled.Matrix11 = 0.33333334f;
            cmDisabled.Matrix12 = 0.33333334f;
            cmDisabled.Matrix20 = 0.33333334f;
            cmDisabled.Matrix21 = 0.33333334f;
            cmDisabled.Matrix22 = 0.33333334f;
            cmDisabled.Matrix33 = 0.5f;						
            iaDisabled = new ImageAttributes();
            iaDisabled.SetColorMatrix(cmDisabled, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);	  
        }

        protected virtual void Draw(Graphics g)
        {
            DrawButton(g);
            DrawText(g);        
        }

        /// <summary>
        /// The checks run in order disabled, pressed, hovered, then normal. A press draws the
        /// clicked look only while the last pointer position is inside ClientRectangle.
        /// </summary>
        protected virtual void DrawButton(Graphics g) 
        {

            rcRight.X = Width - imgRight.Width;
            if( Enabled )
            {								
                if( mousePressed)
                {				
                    // Inside of the button
                    if( ClientRectangle.Contains( ptMousePosition.X, ptMousePosition.Y )  )
                    {
                        DrawButtonState(g, iaNormal, true);
                    }
                    else
                    {
                        DrawButtonState(g, iaNormal, false);
                    }
                }  
                else if( mouseOver )
                {
                    DrawButtonState(g, iaHighlight, false );
                }		
                else
                {
                    DrawButtonState(g, iaNormal, false);
                }
            }
            else
            {
                DrawButtonState(g, iaDisabled, false);
            }

        }

        /// <summary>
        /// Caps are drawn at their own rectangles, and the fill is tiled between them. For example,
        /// with Width 120, a 10-pixel left cap and a 20-pixel right cap, the fill spans x 10 to 99.
        /// The bitmaps are shared fields, so every flip is undone after drawing to keep the next
        /// paint right.
        /// </summary>
        protected virtual void DrawButtonState( Graphics g, ImageAttributes ia, bool isClicked )
        {

            TextureBrush brush;

            if (IsDefault)
            {
                if( isClicked )
                {
                    // The flip changes the shared bitmap in place, so each flipped bitmap is
                    // flipped back once it has been drawn.
                    defaultLeft.RotateFlip(RotateFlipType.Rotate180FlipX);
                    g.DrawImage(defaultLeft, rcLeft, 0, 0,  defaultLeft.Width, defaultLeft.Height, GraphicsUnit.Pixel, ia );
                    defaultLeft.RotateFlip(RotateFlipType.Rotate180FlipX);
                    g.DrawImage(pressedRight, rcRight, 0, 0,  defaultRight.Width, pressedRight.Height, GraphicsUnit.Pixel, ia);
                    defaultFill.RotateFlip(RotateFlipType.Rotate180FlipX);
                    brush = new TextureBrush( defaultFill, new Rectangle(0, 0, defaultFill.Width, defaultFill.Height), ia);			
                }
                else
                {

                    g.DrawImage(defaultLeft, rcLeft, 0, 0,  imgLeft.Width, defaultLeft.Height, GraphicsUnit.Pixel, ia );
                    g.DrawImage(defaultRight, rcRight, 0, 0,  imgRight.Width, defaultRight.Height, GraphicsUnit.Pixel, ia);
                    brush = new TextureBrush( defaultFill, new Rectangle(0, 0, defaultFill.Width, imgFill.Height), ia);	
                }

                brush.WrapMode = WrapMode.Tile;
                // The fill bitmap stays flipped until this fill is done, and is flipped back just
                // after.
                g.FillRectangle( brush, imgLeft.Width, 0, Width-(imgLeft.Width+imgRight.Width), imgFill.Height );				
                brush.Dispose();
                if( isClicked )
                    defaultFill.RotateFlip(RotateFlipType.Rotate180FlipX);
            }
            else
            {
                if( isClicked )
                {
                    // Rotate180FlipX mirrors the bitmap top to bottom; drawing it mirrored gives
                    // the pressed look.
                    imgLeft.RotateFlip(RotateFlipType.Rotate180FlipX);
                    g.DrawImage(imgLeft, rcLeft, 0, 0,   imgLeft.Width, imgLeft.Height, GraphicsUnit.Pixel, ia );
                    imgLeft.RotateFlip(RotateFlipType.Rotate180FlipX);
                    imgRight.RotateFlip(RotateFlipType.Rotate180FlipX);
                    g.DrawImage(imgRight, rcRight, 0, 0,  imgRight.Width, imgRight.Height, GraphicsUnit.Pixel, ia);  
                    imgRight.RotateFlip(RotateFlipType.Rotate180FlipX);
                    imgFill.RotateFlip(RotateFlipType.Rotate180FlipX);
                    brush = new TextureBrush( imgFill, new Rectangle(0, 0, imgFill.Width, imgFill.Height), ia);	
                }
                else
                {

                    g.DrawImage(imgLeft, rcLeft, 0, 0,   imgLeft.Width, imgLeft.Height, GraphicsUnit.Pixel, ia );
                    g.DrawImage(imgRight, rcRight, 0, 0,  imgRight.Width, imgRight.Height, GraphicsUnit.Pixel, ia);  										
                    brush = new TextureBrush( imgFill, new Rectangle(0, 0, imgFill.Width, imgFill.Height), ia);	
                }										

                brush.WrapMode = WrapMode.Tile;
                g.FillRectangle( brush, imgLeft.Width, 0, Width-(imgLeft.Width+imgRight.Width), imgFill.Height );	
                brush.Dispose();
                if( isClicked )
                    imgFill.RotateFlip(RotateFlipType.Rotate180FlipX);
            }
        }

        /// <summary>
        /// The text is centered in a rectangle 20 pixels narrower than the button, so it stays
        /// clear of the right-hand drop-down area.
        /// </summary>
        protected virtual void DrawText(Graphics g) 
        {
            // Text output. Draw a gray shadow one point lower, then the text itself

            RectangleF rect = new RectangleF( 0, 0,  (float)Width-20, (float)Height - ButtonShadowOffset);
            int textOffset = 1;

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            rect.Offset(0, textOffset);
            SolidBrush brush = new SolidBrush(Color.Gray);
            g.DrawString(Text, Font, brush, rect, stringFormat);
            brush.Dispose();

            // Restore position 
            rect.Offset( 0, -textOffset);
            brush= new SolidBrush(Color.Black);
            g.DrawString(Text, Font, brush, rect, stringFormat);
            brush.Dispose();

        }

        /// <summary>
        /// Reports true only when the control's site supplies an IDesignerHost service; a control
        /// without a site gets null back and reports false.
        /// </summary>
        protected virtual bool DesignModeDetected()
        {
            System.ComponentModel.Design.IDesignerHost designerHost =
            (System.ComponentModel.Design.IDesignerHost)GetService(
                typeof(System.ComponentModel.Design.IDesignerHost)); 

            return designerHost != null;
        }


        #endregion
    }
}
