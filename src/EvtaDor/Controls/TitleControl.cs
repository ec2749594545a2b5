/*
 * Puts a title bar above a control's content: a label docked at the top, painted with a vertical
 * gradient between Color1 and Color2 and text in m_TextColor. Each child added later is brought to
 * the front so that it docks after the label and fills only the space below it.
 * CDraginControlManager relies on this for its tab control, and uses TitleText in its layout file
 * name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace EvtaDor.Controls
{
	[System.ComponentModel.Designer("System.Windows.Forms.Design.ParentControlDesigner,System.Design",typeof(System.ComponentModel.Design.IDesigner))]
	public class TitleControl : QualeNia.CControlBase
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		protected System.Windows.Forms.Label lblTitle;
		Color m_Color1;
		Color m_Color2;
		private StringFormat sFormat = new StringFormat();
		private DockStyle m_ControlDockStayle = DockStyle.Fill;
		private Color m_TextColor = Color.White;

		public TitleControl()
		{
			m_Color1 = Color.SlateGray;
			m_Color2 = Color.Gainsboro;
			sFormat.Alignment = StringAlignment.Near;
			sFormat.LineAlignment = StringAlignment.Center;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// A subclass's InitializeComponent runs after this, so a style set there, such as
			// CDraginControlManager's Sunken3D, takes effect.
			this.BorderStyle =QualeNia.EBorderStyle.Raised3D;
			// Subscribed after InitializeComponent, so adding lblTitle itself does not trigger the
			// handler.
			this.ControlAdded+=new ControlEventHandler(TitleControl_ControlAdded);
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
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
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(272, 20);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "label1";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.lblTitle_Paint);
			// 
			// TitleControl
			// 
			this.Controls.Add(this.lblTitle);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "TitleControl";
			this.Size = new System.Drawing.Size(272, 248);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// get/set
		/// </summary>
		public Color Color1
		{
			get{return this.m_Color1;}
			set
			{
				this.m_Color1 = value;
				this.lblTitle.Invalidate();
			}
		}

		/// <summary>
		/// get/set
		/// </summary>
		public Color Color2
		{
			get{return this.m_Color2;}
			set
			{
				this.m_Color2 = value;
				this.lblTitle.Invalidate();
			}
		}

		#region Property
		/// <summary>
		/// get/set
		/// </summary>
		public string TitleText
		{
			get{return this.lblTitle.Text;}
			set
			{
				this.lblTitle.Text = value;
			}
		}
		/// <summary>
		/// get/set
		/// </summary>
		private DockStyle ControlDockStyle
		{
			get{return this.m_ControlDockStayle;}
			set{this.m_ControlDockStayle = value;}
		}

		private Color TextColor
		{
			get{return m_TextColor;}
			set{this.m_TextColor = value;}
		}
		#endregion

		#region Create brush

		private Brush GetGradienBrush(Rectangle bgp,Color Color1,Color Color2)
		{

			// A 90 degree angle makes the gradient run top to bottom across bgp; the caller owns
			// the returned brush and must dispose it.
			LinearGradientBrush tumbbrush = new LinearGradientBrush( bgp,Color1,Color2,90f,true );

			tumbbrush.SetSigmaBellShape(0.5f,0.5f);
			tumbbrush.SetBlendTriangularShape(0.5f,0.6f);

			return tumbbrush;

		}

		#endregion

		#region Draw label

		private void lblTitle_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Label lbl = (Label)sender;
			Rectangle rect = new Rectangle(0,0,lbl.Width,lbl.Height);

			// A new brush is made on every paint, so the gradient always matches the current size
			// and colours, and disposed after it.
			Brush tumbbrush = GetGradienBrush(rect,m_Color1,m_Color2);
			e.Graphics.FillRectangle(tumbbrush,rect);
			tumbbrush.Dispose();
			using(Brush textBrush = new SolidBrush(m_TextColor))
				e.Graphics.DrawString(lbl.Text,lbl.Font,textBrush,lbl.Bounds,this.sFormat);
		}
		#endregion

		#region 
		/// <summary>
		/// bring the added control to front
		/// </summary>
		private void TitleControl_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e)
		{
			// WinForms docks controls in reverse z-order, so bringing a child to the front docks
			// it last, after the top label, and a Fill child then takes only the remaining area.
			e.Control.BringToFront();
			this.UpdateZOrder();
		}
		#endregion
	}
}
