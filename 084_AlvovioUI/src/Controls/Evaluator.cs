/*
 * An eleven-dot rating control: dots for indices 0 through 10 lie along one axis, and a triangular
 * caret points at the dot for Value. Mouse clicks, drags and arrow keys all change Value through
 * its setter, which constrains the number, raises ValueChanged, and raises ManualChange when the
 * change came from user input. Dot size and caret rectangle are cached, cleared whenever size,
 * orientation or value changes, and recomputed lazily on the next paint.
 */
namespace Alvovio.UI.Controls {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class Evaluator : PelvetroUserControl {

		private NetPromoter mScore = new NetPromoter();
		/// <summary>
		/// Set around user-driven changes; the Value setter resets it when it raises ManualChange,
		/// so one input raises that event at most once.
		/// </summary>
		private bool mManualChange;
		private EOrientation mOrientation;
		private bool mDragging;
		public EventHandler ValueChanged;
		public EventHandler ManualChange;
		private Size mDotSize;
		private Rectangle mCaretRect;
		private System.ComponentModel.IContainer components;
		public enum EOrientation {
			Horizontal,
			Vertical
		}

		public Evaluator() {
			SetStyle( ControlStyles.Selectable, true );
			InitializeComponent();
			Cursor = Cursors.Hand;
			MouseDown += new MouseEventHandler( Evaluator_MouseDown );
			MouseUp += new MouseEventHandler( Evaluator_MouseUp );
			MouseMove += new MouseEventHandler( Evaluator_MouseMove );
			Enter += new EventHandler( Evaluator_Enter );
			Leave += new EventHandler( Evaluator_Leave );
		}

		/// <summary>
		/// Claiming the arrow keys keeps them from moving focus, so they reach OnKeyDown.
		/// </summary>
		protected override bool IsInputKey( Keys keyData ) {
			switch ( keyData ) {
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					return true;
				default:
					return base.IsInputKey( keyData );
			}
		}

		protected override void OnKeyDown( KeyEventArgs e ) {
			if ( Enabled ) {
				e.Handled = true;
				// Reset afterwards so that a key which leaves Value unchanged does not leave the
				// flag set.
				mManualChange = true;
				switch ( e.KeyCode ) {
					case Keys.Left:
					case Keys.Down:
						--Value;
						break;
					case Keys.Up:
					case Keys.Right:
						++Value;
						break;
					default:
						e.Handled = false;
						break;
				}
				mManualChange = false;
			}

			// Keys that were not handled, and every key while disabled, go to the base class.
			if ( !e.Handled ) {
				base.OnKeyDown( e );
			}
		}

		private void Evaluator_Leave( object sender, EventArgs e ) {
			Invalidate();
		}

		private void Evaluator_Enter( object sender, EventArgs e ) {
			Invalidate();
		}

		public EOrientation Orientation {
			get { return mOrientation; }
			set {
				if ( mOrientation != value ) {
					mOrientation = value;
					// Dot size comes from the width or the height depending on orientation, so the
					// cache must be rebuilt.
					mDotSize = Size.Empty;
					Invalidate();
				}
			}
		}

		private void Evaluator_MouseMove( object sender, MouseEventArgs e ) {
			if ( mDragging ) {
				SetValueFromPoint( e.Location );
			}
		}

		private void SetValueFromPoint( Point p ) {
			if ( Orientation == EOrientation.Horizontal ) {
				// Example: with width 111 and X 55, the result is 55/110*11 = 5.5, truncated to 5.
				// The setter then constrains the value. In vertical mode Y is inverted, so the
				// bottom edge maps to 0.
				Value = (int)((double)p.X/(double)(ClientRectangle.Width - 1)*11.0);
			} else {
				Value = (int)((double)(ClientRectangle.Height - 1 - p.Y)/(double)(ClientRectangle.Height - 1)*11.0);
			}
		}

		public bool Dragging {
			get { return mDragging; }
		}

		private void Evaluator_MouseUp( object sender, MouseEventArgs e ) {
			if ( Enabled ) {
				mDragging = false;
				mManualChange = true;
				// Releasing the button sets the value at the release point even without any
				// movement, so a plain click selects a dot.
				SetValueFromPoint( e.Location );
				mManualChange = false;
				Invalidate();
			}
		}

		private void Evaluator_MouseDown( object sender, MouseEventArgs e ) {
			if ( Enabled ) {
				// Pressing only starts the drag; the flag stays set until a later value change
				// consumes it.
				mManualChange = true;
				mDragging = true;
				Focus();
				Invalidate();
			}
		}

		public int Value {
			get { return mScore.Value; }
			set {
				// The value is constrained before the comparison, so an out-of-range request that
				// clamps to the current value raises no events.
				value = NetPromoter.ConstrainValue( value );
				if ( mScore.Value != value ) {
					mScore.Value = value;
					// The caret position depends on the value.
					mCaretRect = Rectangle.Empty;
					OnValueChanged();
					if ( mManualChange ) {
						mManualChange = false;
						OnManualChange();
					}
					Invalidate();
				}
			}
		}

		protected override void OnResize( EventArgs e ) {
			// Both caches depend on the client size.
			mDotSize = Size.Empty;
			mCaretRect = Rectangle.Empty;
			base.OnResize( e );
		}

		protected void OnValueChanged() {
			if ( ValueChanged != null ) {
				ValueChanged( this, EventArgs.Empty );
			}
		}

		protected void OnManualChange() {
			if ( ManualChange != null ) {
				ManualChange( this, EventArgs.Empty );
			}
		}

		//
		// Caret is the triangle-shaped indicator; it always points at and is the same width as the corresponding dot.
		// "Dot" scale width/height for current orientation
		// "Breadth" width/height of caret
		// "Depth" of the caret is the half of the breadth (assume rounded up), which is added to the relative position so caret looks like a line coming off the corresponding dot.

		public Size DotSize {
			get {
				if ( mDotSize.IsEmpty ) {
					int d = Orientation == EOrientation.Horizontal ? ClientRectangle.Width : ClientRectangle.Height;
					// Example: width 111 gives 110/11 = 10 pixel dots; a small control never gets
					// dots under 5 pixels.
					int div = Math.Max( (d - 1)/11, 5 );
					mDotSize = new Size( div, div );
				}
				return mDotSize;
			}
		}

		public Rectangle CaretRect {
			get {
				if ( mCaretRect.IsEmpty ) {
					Rectangle rc = GetDotRectForValue( Value );
					Point ptTopLeft;
					if ( Orientation == EOrientation.Horizontal ) {
						// Breadth equals the dot's extent on this axis, so the caret starts
						// exactly at the dot's edge.
						ptTopLeft = new Point( rc.Left + (rc.Width - CaretBreadth)/2, 0 );
					} else {
						ptTopLeft = new Point( 0, rc.Top + (rc.Height - CaretBreadth)/2 );
					}
					mCaretRect = new Rectangle( ptTopLeft, new Size( CaretBreadth, CaretBreadth ) );
				}
				return mCaretRect;
			}
		}

		private Rectangle GetDotRectForValue( int value ) {
			// Dots sit at value times the dot size along the axis; in vertical mode they stack
			// upward from the bottom. CaretDepth+1 across the axis leaves room for the caret.
			// Example: horizontal with 10 pixel dots gives value 3 a left of 30 and a top of 6.
			int div = value*DotSize.Width;
			int left = Orientation == EOrientation.Horizontal ? div : CaretDepth + 1;
			int top = Orientation == EOrientation.Horizontal ? CaretDepth + 1 : ClientRectangle.Height - 1 - div - DotSize.Height;

			return new Rectangle( new Point( left, top ), DotSize );
		}

		private int CaretBreadth {
			get {
				return Orientation == EOrientation.Horizontal ? DotSize.Width : DotSize.Height;
			}
		}

		private int CaretDepth {
			get {
				return (CaretBreadth + 1)/2;
			}
		}

		private Color ModifyColorForEnabledStatus( Color c ) {
			// Apply alpha in disabled state:
			return Enabled ? c : Color.FromArgb( 64, c );
		}

		private Color GetFillColorForValue( int i ) {
			// Dots up to and including Value take their per-index color; the rest are grey.
			return i <= Value ? NetPromoter.ColorForValue[i] : SystemColors.ControlDark;
		}

		private Color GetOutlineColorForValue( int i ) {
			return i <= Value ? Color.Black : Color.Gray;
		}

		protected override void OnPaint( PaintEventArgs pe ) {
			Graphics g = pe.Graphics;

			// Draw the dots
			Rectangle r;
			Color fill, outline;
			for ( int i = 10; i >= 0; --i ) {
				r = GetDotRectForValue( i );
				fill = ModifyColorForEnabledStatus( GetFillColorForValue( i ) );
				outline = ModifyColorForEnabledStatus( GetOutlineColorForValue( i ) );
				System.Drawing.Brush b = new SolidBrush( fill );
				Pen p = new Pen( outline );
				try {
					// The outline is drawn before the fill, so the fill covers the inside of the
					// outline.
					g.DrawEllipse( p, r );
					g.FillEllipse( b, r );
				}
				finally {
					p.Dispose();
					b.Dispose();
				}
			}

			// Draw the caret
			r = CaretRect;
			bool horiz = Orientation == EOrientation.Horizontal;
			Point p1 = new Point( r.Left, r.Top );
			// Two corners along the top or left edge plus the centre form a triangle that points
			// down or right, toward the dots.
			Point p2 = new Point( horiz ? r.Right : r.Left, horiz ? r.Top : r.Bottom );
			Point p3 = new Point( r.Left + r.Width/2, r.Top + r.Height/2 );
			Point[] pts = new Point[3] { p1, p2, p3 };
			// Enter and Leave invalidate the control so this focus colour is repainted.
			Color c = ModifyColorForEnabledStatus( this.Focused ? SystemColors.Highlight : Color.Black );
			using ( SolidBrush caretBrush = new SolidBrush( c ) ) {
				g.FillPolygon( caretBrush, pts );
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if ( disposing ) {
				if ( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
