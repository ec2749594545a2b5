/*
 * Draws a push button with a two-colour vertical gradient and keeps the inherited m_Pressed flag
 * in step with mouse and keyboard input. A left mouse down or the Enter key sets the flag, mouse
 * moves recompute it, and mouse up, key up, click and key press clear it. OnPaint reads the flag
 * to pick a sunken face with a reversed gradient or a raised one, so each handler that changes the
 * flag also calls Invalidate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QualeNia
{
	/// <summary>
	/// Cute HyperCheckButton Control Class
	/// </summary>
	public class CButton : CButtonBase 
	{
		
		#region Public Constructor

		public CButton()
		{
			
			//Wire events.
			base.MouseDown			+= new MouseEventHandler(ButtonPressed);
			base.MouseUp			+= new MouseEventHandler(ButtonReleased);
			base.MouseMove			+= new MouseEventHandler(MouseMoved);
			base.KeyPress			+= new KeyPressEventHandler(KeyPressed);
			base.KeyUp				+= new KeyEventHandler(CButton_KeyUp);
		}

		#endregion Public Constructor

		#region Protected Overrides

		/// <summary>
		/// Uncheck.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick(EventArgs e)
		{
			if(m_Pressed)
			{
				m_Pressed = false;
				base.Invalidate();
			}
			// The flag is cleared before base.OnClick raises Click, so Click handlers find the
			// button already drawn released.
			base.OnClick (e);
		}

		/// <summary>
		/// Uncheck.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if(m_Pressed)
			{
				m_Pressed = false;
				base.Invalidate();
			}
			// base.OnKeyPress raises KeyPress, and the KeyPressed handler runs after this clear:
			// for Enter it sets the flag again, so the face stays sunken until KeyUp clears it.
			base.OnKeyPress(e);
		}

		/// <summary>
		/// Paint control.
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
			Color col1	= Color.FromArgb(cuteTransparent1,	cuteColor1);
			Color col2	= Color.FromArgb(cuteTransparent2,	cuteColor2);

			pe.Graphics.Clear(this.BackColor);

			// This check comes after Clear so an empty control still gets its background, and it
			// returns before the gradient brushes below, which cannot be built from an empty
			// rectangle.
			if( ClientRectangle.Width == 0 || ClientRectangle.Height == 0)
				return;

			StringFormat sf = new StringFormat();
			sf.Alignment	= StringAlignment.Center;
			sf.LineAlignment= StringAlignment.Center;

			Brush fill;
			SolidBrush sb = null;
			if(Enabled)
				sb = new SolidBrush(ForeColor);
			else
				sb = new SolidBrush(Color.DimGray);

			if(m_Pressed)
			{
				fill = new System.Drawing.Drawing2D.LinearGradientBrush(this.ClientRectangle, col2, col1, 90);

				Rectangle textR = ClientRectangle;
				// Growing the text box by 2 in each dimension moves its centre by one pixel: for a
				// 100x30 client the centre goes from (50,15) to (51,16), so the caption looks
				// pushed in.
				textR.Height +=2;textR.Width +=2;

				//Draw border.
				ControlPaint.DrawBorder3D(pe.Graphics, ClientRectangle, Border3DStyle.Sunken, Border3DSide.All);

				Rectangle rect = ClientRectangle;
				rect.X++;rect.Y++;
				rect.Width--;rect.Height--;
				pe.Graphics.FillRectangle(fill, rect);
				
				pe.Graphics.DrawString(Text, Font, sb, textR, sf);
			} 
			//Normal paint.
			else 
			{
				fill = new System.Drawing.Drawing2D.LinearGradientBrush(this.ClientRectangle, col1, col2, 90);

				//Draw border.
				ControlPaint.DrawBorder3D(pe.Graphics, ClientRectangle, Border3DStyle.Raised, Border3DSide.All);

				Rectangle rect = ClientRectangle;
				rect.X++;rect.Y++;
				// The raised face is filled inside the border, inset one pixel and three pixels
				// narrower and shorter: a 100x30 client fills (1,1,97,27).
				rect.Width-=3;rect.Height-=3;
				pe.Graphics.FillRectangle(fill, rect);
				
				pe.Graphics.DrawString(Text, Font, sb, ClientRectangle, sf);
			}

			//Draw image.
			if(Image != null)
				pe.Graphics.DrawImage(Image, ClientRectangle);
		
			
			// The focus frame is drawn last, over any image, inset by 2 and 6 smaller: a 100x30
			// client gets the frame (2,2,94,24).
			if(this.Focused)
			{
				Rectangle r = ClientRectangle;
				r.X+=2;
				r.Y+=2;
				r.Width-=6;
				r.Height-=6;

				pe.Graphics.DrawRectangle(focusPen, r);
			}


			fill.Dispose();
			sb.Dispose();
			sf.Dispose();
		}
		#endregion Protected Overrides

		#region Control Events

		/// <summary>
		/// Track mouse movement to update the pressed state.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MouseMoved(object sender, MouseEventArgs e)
		{
			bool wasPressed = m_Pressed;

			// The look is pressed only while the left button is held and the pointer is inside, so
			// dragging out releases it and dragging back in restores it, with a repaint only when
			// the flag changes.
			m_Pressed		= ( ClientRectangle.Contains( e.X , e.Y ) && ( e.Button == MouseButtons.Left ) );
						
			if(wasPressed!=m_Pressed)
				base.Invalidate();
		}

		/// <summary>
		/// ButtonDown was pressed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonPressed(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				m_Pressed = true;
				base.Invalidate();
			}
		}

		/// <summary>
		/// Keypressed event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void KeyPressed(object sender, KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)Keys.Enter)
			{
				m_Pressed = true;
				base.Invalidate();
			}
		}

		/// <summary>
		/// Button has been released.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonReleased(object sender, MouseEventArgs e)
		{			
			if(m_Pressed == true )
			{
				m_Pressed = false;
				
				base.Invalidate();
			}
		}

		/// <summary>
		/// KeyUp in Button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CButton_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Releasing any key clears the flag, not only Enter.
			if(m_Pressed == true)
			{
				m_Pressed = false;
				base.Invalidate();
			}
		}

		#endregion Control Events
	}
}
