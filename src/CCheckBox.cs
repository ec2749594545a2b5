/*
 * Draws a check box in the same style as a button, with the inherited m_Pressed flag as its
 * checked state: checked paints sunken with a reversed gradient, unchecked paints raised.
 * MouseDown records which button was used, and OnClick toggles the state only when that was the
 * left button. Each change through Checked raises CheckStateChanged and repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QualeNia
{
	/// <summary>
	/// Cute CheckBox Control Class.
	/// </summary>
	public class CCheckBox : CButtonBase
	{

		#region Private Member Variables

		/// <summary>
		/// Holds the button from the last MouseDown; it is MouseButtons.None until the first press.
		/// </summary>
		private			MouseButtons		MouseButtonState;
		
		#endregion Private Member Variables

		#region Public Properties

		/// <summary>
		/// Get or set CCheckBox state.
		/// </summary>
		public bool Checked
		{
			
			get 
			{ 
				return m_Pressed;
			}

			set 
			{ 
				m_Pressed = value;
				// Raised on every set, even when the value is unchanged, and subscribers get null
				// event args.
				OnCheckStateChanged(this, null);
				Invalidate();
			}
		}

		#endregion Public Properties


		#region Public Constructor

		public CCheckBox()
		{
			base.MouseDown			+= new MouseEventHandler(ButtonPressed);
		}

		#endregion Public Constructor

		#region Protected Members

		protected override void OnClick(EventArgs e)
		{
			// base.OnClick sits inside this check, so a click not begun with the left button
			// neither toggles the state nor raises Click.
			if( MouseButtonState == MouseButtons.Left ) 
			{
				Checked = (!Checked);
				Invalidate();
				
				base.OnClick(e);
			}
		}


		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
			Color col1	= Color.FromArgb(cuteTransparent1,	cuteColor1);
			Color col2	= Color.FromArgb(cuteTransparent2,	cuteColor2);

			pe.Graphics.Clear(this.BackColor);			

			// An empty control has no room for the gradient, whose brush refuses an empty rectangle.
			if( ClientRectangle.Width == 0 || ClientRectangle.Height == 0)
				return;

			StringFormat sf = new StringFormat();
			sf.Alignment	= StringAlignment.Center;
			sf.LineAlignment= StringAlignment.Center;

			Brush fill;

			if( m_Pressed )
			{
				
				SolidBrush sb = null;
				// A disabled control draws its text in GrayText, checked or not.
				if(Enabled)
					sb = new SolidBrush(this.ForeColor);
				else
					sb = new SolidBrush( SystemColors.GrayText );

				fill = new System.Drawing.Drawing2D.LinearGradientBrush(this.ClientRectangle, col2, col1, 90);

				Rectangle textR = ClientRectangle;
				// Growing the text box by 2 moves the centred caption one pixel right and down
				// while checked.
				textR.Height +=2;textR.Width +=2;

				//Draw border.
				ControlPaint.DrawBorder3D(pe.Graphics, ClientRectangle, Border3DStyle.Sunken, Border3DSide.All);

				Rectangle rect = ClientRectangle;
				rect.X++;rect.Y++;
				rect.Width--;rect.Height--;
				pe.Graphics.FillRectangle(fill, rect);
				
				pe.Graphics.DrawString(Text, Font, sb, textR, sf);
				sb.Dispose();
			} 
			//Normal paint.
			else 
			{
				SolidBrush sb = null;
				if(Enabled)
					sb = new SolidBrush(this.ForeColor);
				else
					sb = new SolidBrush( SystemColors.GrayText );
				
				fill = new System.Drawing.Drawing2D.LinearGradientBrush(this.ClientRectangle, col1, col2, 90);

				//Draw border.
				ControlPaint.DrawBorder3D(pe.Graphics, ClientRectangle, Border3DStyle.Raised, Border3DSide.All);

				Rectangle rect = ClientRectangle;
				rect.X++;rect.Y++;
				rect.Width-=3;rect.Height-=3;
				pe.Graphics.FillRectangle(fill, rect);
				
				pe.Graphics.DrawString(Text, Font, sb, ClientRectangle, sf);
				sb.Dispose();
			}

			// The brushes are released before the image is drawn; the image goes at (4,4) sized
			// Width-8 by Height-10, so a 100x30 control draws it at 92x20.
			fill.Dispose();
			sf.Dispose();

			//Draw image.
			if(Image != null)
				pe.Graphics.DrawImage( Image, 4, 4, this.Width - 8, this.Height - 10);
		}
		
		private void ButtonPressed(object sender, MouseEventArgs e)
		{
			MouseButtonState = e.Button; // remember the button state as this can change during the mouse up and click events
		}
		#endregion Protected Members

		#region Events

		public event EventHandler CheckStateChanged;

			private void OnCheckStateChanged(object sender, EventArgs e)
			{
				// The null check skips the call when nothing has subscribed.
				if( this.CheckStateChanged != null)
					CheckStateChanged( sender, e );
			}

		#endregion Events
	}
}
