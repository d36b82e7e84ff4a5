/*
 * An owner-drawn button that paints one image over its client area, optionally keying out one
 * color, and draws its caption at one of nine positions. Mouse and Enabled events update the state
 * field and invalidate the control, and OnPaint then chooses the image from that state. When the
 * parent implements IControlBackground, the parent's bitmap under the button is painted first, so
 * keyed-out pixels show the parent's picture.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace IxneZa
{
	public class ImageButton : Control
	{
		/// <summary>
		/// Values are bit combinations in which Disabled, Over, Pressed and Pushed all share
		/// 0x0200. The code compares them only with ==, never as flags.
		/// </summary>
		public enum ButtonState
		{
			All = (0x0000 | 0x0400 | 0x0200 | 0x4000 | 0x0100),
			Checked = 0x0400,
			Disabled = 0x0200 | 0x0003,
			Flat = 0x4000,
			Inactive = 0x0100,
			Normal = 0x0000,
			Over = 0x0200 | 0x0001,
			Pressed = 0x0002 | 0x0200,
			Pushed = 0x0200,
		}

		public enum Contents2DAlignment
		{
			TopLeft,
			TopCenter,
			TopRight,
			MiddleLeft,
			MiddleCenter,
			MiddleRight,
			BottomLeft,
			BottomCenter,
			BottomRight
		}
	
		public Control BackControl;
		protected Color colorTransparent;
		/// <summary>
		/// Changed only through the DialogResult property, which rejects undefined values.
		/// </summary>
		protected DialogResult dialogResult = DialogResult.None ;
        protected Image disabledImage;
		protected bool HasBackground = false;
        protected bool isDefault = false;
        protected bool isTransparentImage = false;
        protected Image image;
		protected ButtonState state;
        protected Image overImage;
		protected Image pressedImage;
		protected Image pushedImage;
		protected Contents2DAlignment textAlign = Contents2DAlignment.BottomCenter;
		protected Point textOffset = new Point(2 , 2);

		private System.ComponentModel.Container components = null;

		public ImageButton()
		{
			InitializeComponent();			
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public void doPaint(Graphics gx, ButtonState bs)
		{
			ImageAttributes ia = new ImageAttributes();
            // Only Pressed and Disabled select a different image; every other state paints Image.
            Image img = this.Image;
			
			if(bs == ButtonState.Pressed)
			{
                img = this.PressedImage;                
			}
			else if ( bs == ButtonState.Disabled )
			{
                img = this.DisabledImage;                
			}

            if(img != null)
            {
                // The source rectangle is the client size at 1:1, so only the top-left part of a
                // larger image is drawn; the image is cropped, not scaled.
                Bitmap bm = new Bitmap(img);
                if (isTransparentImage)
                {
                    Color c = this.colorTransparent;
                    // Passing the same color as both the low and high key makes exactly that color
                    // transparent, so the background painted by OnPaintBackground shows through.
                    ia.SetColorKey(c, c);
                }
                gx.DrawImage(bm,this.ClientRectangle,0,0,this.ClientRectangle.Width,this.ClientRectangle.Height,GraphicsUnit.Pixel,ia);
                bm.Dispose();
            }
            else
            {
                // With no image for the state, the whole control is filled with BackColor,
                // covering the parent background.
                gx.Clear(this.BackColor);
            }
            ia.Dispose();
		}
		
        /// <summary> 
        /// 获得透明颜色。
        /// </summary> 
        /// <param name="bm">包含透明消息的Bmp图像。</param> 
        /// <returns>透明颜色。</returns> 
        internal Color GetTransparentColor(Bitmap bm)
        {
            // Takes the color of the top-left pixel as the transparent color.
            return bm.GetPixel(0, 0);
        }       

		private bool InClient(int x, int y)
		{
			return x >= 0 && x < this.ClientRectangle.Width && y >= 0 && y < this.ClientRectangle.Height;
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ImageButton
			// 
			this.Size = new System.Drawing.Size(32, 32); 
			this.ResumeLayout(false);
		}

		public void NotifyDefault( bool value )
		{
			if ( isDefault != value )
			{
				isDefault = value;
			}
		}

		protected override void OnEnabledChanged( EventArgs e )
		{
			// Re-enabling always returns the button to Normal, dropping any Over or Pressed state.
			state = Enabled ? ButtonState.Normal : ButtonState.Disabled ;
			Invalidate();
			base.OnEnabledChanged (e);
		}
		
		protected override void OnMouseDown( MouseEventArgs e )
		{
			// Capture keeps MouseMove and MouseUp coming to this control while the button is held,
			// even when the pointer leaves its bounds.
			Capture = true;
			state = ButtonState.Pressed;
			Invalidate();
			base.OnMouseDown (e);
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{	
			// 按下时移动鼠标，保持按下状态和鼠标捕获
			if (state != ButtonState.Pressed)
			{
				// Outside a press, capture is released so that moving away delivers mouse events
				// to other controls.
				Capture = false;
			}
			if (state != ButtonState.Disabled && state != ButtonState.Pressed) 
			{
				// Each move that is neither disabled nor pressed sets Over and repaints; Pressed
				// stays in place until mouse up.
				state = ButtonState.Over;
				Invalidate();
			}
			base.OnMouseMove (e);
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			Capture = false;
			
			if (state != ButtonState.Disabled) 
			{
				// Mouse up returns to Normal whether or not the pointer is still over the button.
				state = ButtonState.Normal;
				Invalidate();
			}

			base.OnMouseUp (e);
		}

		protected override void OnPaint( PaintEventArgs e )
		{	
            doPaint(e.Graphics, state);	
		
			if( this.Visible )
			{                
				// Disabled text is drawn gray regardless of ForeColor.
				Brush brush = Enabled ? new SolidBrush( ForeColor ) : new SolidBrush( Color.Gray );


                if (base.Text != null && base.Text.Length > 0)
				{	
					SizeF sf = e.Graphics.MeasureString( base.Text , Font );
					Point p;

					// Most positions inset the text by 4 pixels, but TopRight has no right inset.
					// MiddleCenter falls to the default branch, which centers on both axes. For
					// example, with an 80x40 client and 30x12 text, BottomCenter gives (25, 24).
					switch( textAlign )
					{
						case Contents2DAlignment.TopLeft:
							p = new Point( 4 , 4 );
							break;
						case Contents2DAlignment.TopCenter:
							p = new Point( (int)( ( ClientRectangle.Width - sf.Width )/2 ) , 4 );
							break;
						case Contents2DAlignment.TopRight:
							p = new Point( ClientRectangle.Width - (int)sf.Width , 4 );
							break;
						case Contents2DAlignment.MiddleLeft:
							p = new Point( 4 , (int)( ( ClientRectangle.Height - sf.Height )/2 ) );
							break;
						case Contents2DAlignment.MiddleRight:
							p = new Point( (int)( ClientRectangle.Width - sf.Width - 4 ) , (int)( ( ClientRectangle.Height - sf.Height )/2 ) );
							break;
						case Contents2DAlignment.BottomLeft:
							p = new Point( 4 , (int)( ClientRectangle.Height - sf.Height - 4 ) );
							break;
						case Contents2DAlignment.BottomCenter:
							p = new Point( (int)( ( ClientRectangle.Width - sf.Width )/2 ) , (int)( ClientRectangle.Height - sf.Height - 4 ) );
							break;
						case Contents2DAlignment.BottomRight:
							p = new Point( (int)( ClientRectangle.Width - sf.Width - 4 ) , (int)( ClientRectangle.Height - sf.Height - 4 ) );
							break;
						default:
							p = new Point( (int)( ( ClientRectangle.Width - sf.Width )/2 ) , (int)( ( ClientRectangle.Height - sf.Height )/2 ) );
							break;
					}


					// While pressed, the text shifts by textOffset, which defaults to (2, 2), so
					// it looks pushed in.
					if( state == ButtonState.Pressed )
					{
						p.X+= textOffset.X; 
						p.Y+= textOffset.Y;
					}

                    e.Graphics.DrawString(base.Text, Font, brush, p.X, p.Y);
				}
				brush.Dispose();
			}
		}

		protected override void OnPaintBackground( PaintEventArgs e ) 
		{
			// Without an IControlBackground parent, the standard background is drawn. Otherwise
			// the part of the parent's bitmap covered by this control's Bounds is copied to (0,
			// 0).
			IControlBackground cb = Parent as IControlBackground; 
			if (cb==null) 
			{
				base.OnPaintBackground (e);
			}
			else 
			{
				HasBackground = true;
				// A parent that implements the interface but has no bitmap leaves the background
				// unpainted.
				if (cb.BackgroundImage!=null) 
				{
					e.Graphics.DrawImage( cb.BackgroundImage , 0 ,0 , this.Bounds , GraphicsUnit.Pixel );
				}
			}
		}
		
		protected override void OnTextChanged( EventArgs e )
		{
			Invalidate();
			base.OnTextChanged (e);
		}

		public void PerformClick()
		{
			// Clicks are ignored while the control is disabled.
			if( Enabled == true )
			{
				OnClick( EventArgs.Empty );
			}
		}

		public void SetButtonState( ButtonState value )
		{
			// Lets callers force any state, including Pushed, which none of the mouse handlers
			// set.
			state = value;
			Invalidate();
		}

		public Contents2DAlignment CaptionAlign
		{
			get	{	return textAlign;	}
			set	{	textAlign = value;}
		}
		
		public ButtonState CurrentButtonState
		{
			get	{	return this.state;}
		}

		public DialogResult DialogResult
		{
			get	{	return dialogResult;}
			set
			{
				// Values outside the DialogResult enum are ignored silently rather than throwing.
				if ( Enum.IsDefined(typeof(DialogResult) , value) )
				{
					dialogResult = value;
				}
			}
		}

		public Image DisabledImage
		{
			get	{	return disabledImage;}
			set
			{
				// Each image setter repaints only when the changed image belongs to the current
				// state.
				if ( disabledImage != value ) 
				{
					disabledImage = value;
					if ( state == ButtonState.Disabled )
					{
						Invalidate();
					}
				}
			}
		}

		public Image Image
		{
			get	{	return image;}
			set	
			{				
				if ( image != value )
				{
					image = value;
					if ( state == ButtonState.Normal )
					{
						Invalidate();
					}
				}
			}
		}

		public bool IsTransparentImage
		{
			get	{	return isTransparentImage;}
            set { isTransparentImage = value; }
		}

        public Image OverImage
        {
            get { return overImage; }
            set
            {
                if (overImage != value)
                {
                    overImage = value;
                    if (state == ButtonState.Over)
                    {
                        Invalidate();
                    }
                }
            }
        }

		public Image PressedImage
		{
			get	{	return pressedImage;}
			set
			{
				if ( pressedImage != value ) 
				{
					pressedImage = value;
					if ( state == ButtonState.Pressed )
					{
						Invalidate();
					}
				}
			}
		}

		public Image PushedImage
		{
			get	{	return pushedImage;}
			set
			{
				if ( pushedImage != value ) 
				{
					pushedImage = value;
					if ( state == ButtonState.Pushed )
					{
						Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// DefaultValue(null) tells the designer that a null Text is the default, so it is not
		/// serialized.
		/// </summary>
		[System.ComponentModel.DefaultValue(null)]
		public override string Text
		{
			get	{	return base.Text;}
			set { base.Text = value;}
		}

		public Point TextOffset
		{
			get	{	return textOffset;}
			set	{	textOffset = value;	}
		}

		public Color TransparentColor
		{
			get	{	return colorTransparent;}
			set	{	colorTransparent = value;}
		}
	}
}
