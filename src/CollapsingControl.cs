/*
 * Shows a panel that switches between an expanded and a collapsed height, driven by a small label
 * in its top-left corner or by calls to Expand, Collapse or CollapseExpand. Each switch sets the
 * label text and the opened flag and raises Expanded or Collapsed with the control's Top. The
 * panel paints its own outline and a vertical gradient: the top colour shows selection or focus
 * and the bottom colour follows ControlState. Focus handlers on the panel and on the children it
 * holds at construction keep m_Selected in step, and properties that change the look repaint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace QualeNia {
  /// <summary>
  /// ParentControlDesigner lets child controls be dropped onto the panel at design time.
  /// </summary>
  [Designer("System.Windows.Forms.Design.ParentControlDesigner,System.Design", typeof(System.ComponentModel.Design.IDesigner))]
  public class CollapsingControl : CControlBase {

		//Color backcolors
		enum BackColorsEnum 
		{
			NormalColor1	= -5192482,
			NormalColor2	= -12156236,

			ProgramColor1	= -12156235,
			ProgramColor2	= -12156234,

			NextColor1		= -12156233,
			NextColor2		= -12156232
		};

		//Border colors
		enum BorderColorEnum 
		{
			ProgramBorderColor = -65536,//full alpha red
			NextBorderColor	= -16728064,// full alpha green
			PreloadBorderColor = -16728064 // full alpha green
		};

    #region Eventi
    /// <summary>
    /// Event expanded handler
    /// </summary>
    public delegate void ExpandedEventHandler(object sender, ColapsingEventArgs e);

    //Events:
    public event ExpandedEventHandler Expanded;

    /// <summary>
    /// Event collapsed handler
    /// </summary>
    public delegate void CollapsedEventHandler(object sender, ColapsingEventArgs e);

    public event CollapsedEventHandler Collapsed;
    #endregion Eventi

    #region Private Member Variables
    private int  heightExpanded;
    private int  heightCollapsed;
    private bool opened;
    private bool autoClose;
    private int  padding;
		private	 ControlStateEnum	m_State;
		private	 bool				m_Selected;
		private	 ToolTip			ttip;
    #endregion Private Member Variables

    #region protected componets
    protected System.Windows.Forms.Label lblbutton;
		protected System.Drawing.Color		color1;
		protected System.Drawing.Color		color2;
		protected System.Drawing.Color		selectedColor;
    #endregion protected componets


    #region Public Constructor  
    public CollapsingControl() {
      color1		= Color.FromArgb(100, Color.LightSteelBlue);
      color2		= Color.FromArgb(100, Color.SteelBlue);
			selectedColor	= Color.SteelBlue;

			//Initialize
			InitializeComponent();
			// IntSelect runs after InitializeComponent, so the label is already in Controls and
			// gets the focus handlers too.
			IntSelect();

      heightExpanded  = 112;
      heightCollapsed = 31;
      opened          = false;
      autoClose       = false;
      padding         = 5;

			m_State				= ControlStateEnum.Normal;

			//Inital size
			Height				= heightExpanded;
			// The height is first set to the expanded size; Collapse below then shrinks it to 31,
			// and its Collapsed event reaches no one because nothing can have subscribed yet.
			Width				= 352;
			//Sele acontrol normale
			m_Selected			= false;

			// With UserPaint and AllPaintingInWmPaint the Paint handler draws the whole surface,
			// double buffered.
			SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer , true);
			SetStyle( ControlStyles.StandardDoubleClick, true );
          
			// This sets this class's int Padding property, replacing the 5 assigned above.
			Padding = 0;
			Collapse();
    }
    #endregion Public Constructor

		#region initialize component

		private void IntSelect() 
		{
			this.GotFocus	+= new EventHandler(CollapsingControl_GotFocus);
			this.LostFocus	+= new EventHandler(CollapsingControl_LostFocus);
			this.Click		+= new EventHandler(CollapsingControl_Click);

			// Only controls present at this moment are wired; controls added later do not get
			// these handlers.
			foreach (Control ctrl in this.Controls) 
			{
				ctrl.GotFocus	+= new EventHandler(CollapsingControl_GotFocus);
				ctrl.LostFocus	+= new EventHandler(CollapsingControl_LostFocus);
			}
		}

		private void InitializeComponent() 
		{
			this.lblbutton = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//			
			// lblbutton
			//			
			this.lblbutton.BackColor = System.Drawing.Color.Transparent;
			this.lblbutton.Font = new System.Drawing.Font("Webdings", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.lblbutton.Location = new System.Drawing.Point(3, 3);
			this.lblbutton.Name = "lblbutton";
			this.lblbutton.Size = new System.Drawing.Size(15, 15);
			this.lblbutton.TabIndex = 128;
			this.lblbutton.Text = "5";
			this.lblbutton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblbutton.MouseEnter+=new EventHandler(lblbutton_MouseEnter);
			this.lblbutton.MouseLeave+=new EventHandler(lblbutton_MouseLeave);
			this.lblbutton.MouseDown+=new MouseEventHandler(lblbutton_MouseDown);
			//	
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.lblbutton);
			this.Name = "CollapsingControl";
			this.Size = new System.Drawing.Size(350, 110);
			this.Resize += new EventHandler(this.CollapsingPanel_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.CollapsingPanel_Paint);
			this.ResumeLayout(false);
		}
		#endregion initialize component

    #region Public Methods 
    /// <summary>
    /// Collapse o expand the panel
    /// </summary>
    public void CollapseExpand() {
      // Any height other than the expanded one counts as collapsed: with the defaults, 31 expands
      // to 112 and 112 collapses to 31, and a height of 50 set by hand also expands.
      if(this.Height != HeightExpanded)
        Expand();
      else
        Collapse();
    }
    /// <summary>
    /// Expand the panel
    /// </summary>
    public virtual void Expand() {
      //Set the height
      this.Height = this.HeightExpanded;
      //Change the label
      this.lblbutton.Text="5";
      //Set the opened property
      this.opened = true;
			
      //Raise the event, with eventargs the top position
      if(Expanded != null)
        Expanded(this, new ColapsingEventArgs(this.Top));
    }
    /// <summary>
    /// Collapse the panel.
    /// </summary>
    public virtual void Collapse() {
      //Set the height
      this.Height = this.HeightCollapsed;
      //Change the label
      this.lblbutton.Text="6";
      //Set the opened property
      this.opened = false;

      //Raise the event, with eventargs the top position
      if(Collapsed != null)
        Collapsed(this, new ColapsingEventArgs(this.Top));
    }
    #endregion Public Methods


    #region Private EventHandlers

    private void CollapsingPanel_Paint(object sender, PaintEventArgs e)
    {
      // The size is narrowed to short, so values beyond 32767 wrap around.
      short heightx = (short)this.Height;
      short widthx = (short)this.Width;

			// The outline is one pixel short on width and height so its right and bottom edges
			// stay inside the control: a 352x31 panel draws from (0,0) to (351,30).
			e.Graphics.DrawRectangle(Pens.Black,0,0,(widthx-1),(heightx-1));

			Rectangle rect	= new Rectangle(0,0,(this.Width-1),(this.Height-1));
			Graphics g		= e.Graphics;
			
			Color col1;

			if(m_Selected)
				col1	= selectedColor;
			else
				col1	= color1;

			// Focus also gives selectedColor, so either selection or focus colours the top.
			if(this.Focused)
				col1 = selectedColor;

			Color col2;

			// Program gives translucent red at the bottom, Next and Preload translucent green, and
			// Normal or any other value falls back to color2.
			switch(ControlState) 
			{
				case( ControlStateEnum.Program ):
				{
					col2	= Color.FromArgb(100, Color.Red);
					break;
				}
				case( ControlStateEnum.Next ):
				{
					col2	= Color.FromArgb(100, Color.Green);
					break;
				}
				case( ControlStateEnum.Preload ):
				{
					col2	= Color.FromArgb(100, Color.Green);
					break;
				}
				case( ControlStateEnum.Normal ):
				{
					col2	= color2;
					break;
				}
			default:
					col2 = color2;
					break;
			}

			// At 90 degrees the gradient runs top to bottom, with col1 at the top.
			Brush fillColor = new System.Drawing.Drawing2D.LinearGradientBrush(rect, col1, col2, 90);

			//Draw border.
			ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Raised, Border3DSide.All);
			Rectangle rect2 = rect;
			// The fill sits inside the border: a 352x31 panel gives rect (0,0,351,30) and rect2
			// (1,1,348,27).
			rect2.X+=1;rect2.Y+=1;rect2.Width-=3;rect2.Height-=3;

			g.FillRectangle(fillColor, rect2);
			fillColor.Dispose();
    }
    private void CollapsingPanel_Resize(object sender, EventArgs e)
    {
      // A repaint on resize is needed because the outline and gradient depend on the current size,
      // which each Expand or Collapse changes.
      Invalidate();
		}
    #endregion Private EventHandlers

    private void label3_Click(object sender, EventArgs e)
    {
      this.SuspendLayout();
      this.CollapseExpand();
      this.ResumeLayout();
      this.Focus();
      this.Invalidate();
    }

		private void lblbutton_MouseEnter(object sender, EventArgs e)
		{
			this.lblbutton.ForeColor = Color.Red;
			lblbutton.Text = lblbutton.Text;
			// The ToolTip is created on the first MouseEnter and kept for the next ones.
			if(ttip == null) ttip = new ToolTip();
			ttip.SetToolTip(this.lblbutton, "Click to Expand / Collapse ");
		}

		private void lblbutton_MouseLeave(object sender, EventArgs e)
		{
			this.lblbutton.ForeColor = Color.Black;
			lblbutton.Text = lblbutton.Text;
		}

		private void lblbutton_MouseDown(object sender, MouseEventArgs e)
		{
			// Only the left button toggles; taking focus afterwards marks the panel selected
			// through the GotFocus handler.
			if(e.Button == MouseButtons.Left)
			{
				this.CollapseExpand();
				this.Focus();
				this.Invalidate();
			}
		}



    #region Public Properties

      #region Behavior properties
			/// <summary>
      /// Get/Set the expanded height of the control.
      /// </summary>
      [CategoryAttribute("Collapsing Properties"), Browsable(true)]
      public int HeightExpanded { 
         get {
          return this.heightExpanded;
        }
         set {
           // A new expanded height does not resize the panel; it takes effect at the next Expand
           // and also changes which height CollapseExpand treats as expanded.
           this.heightExpanded = value;
           this.Invalidate();
        }
      }

      /// <summary>
      /// Get/Set the collapsed height of the control.
      /// </summary>
      [CategoryAttribute("Collapsing Properties"), Browsable(true)]
      public int HeightCollapsed {
        get {
          return this.heightCollapsed;
        }
        set {
					// A new collapsed height likewise takes effect only at the next Collapse.
					this.heightCollapsed = value;
					this.Invalidate();
        }
      }
      #endregion Behavior properties

      #region Apearance properties

			/// <summary>
			/// State control color..
			/// </summary>
			[CategoryAttribute("Collapsing Properties"), Browsable(true)]
			public ControlStateEnum ControlState 
			{
				get { return this.m_State; }
				set 
				{
					m_State = value;
					this.Invalidate();
				}
			}

			/// <summary>
			/// Get/Set the state of the Panel.
			/// </summary>
      [CategoryAttribute("Collapsing Properties"), Browsable(true)]
      public bool Opened {
        get {
          return this.opened;
        }
        set {
          // Expand or Collapse runs on every set, even with an unchanged value, so the height is
          // reapplied and the event raised again.
          this.opened = value;
          if(value)
            Expand();
          else
            Collapse();
        }
      }

      /// <summary>
      /// Get/Set the auto close flag.
      /// </summary>
      [CategoryAttribute("Collapsing Properties"), Browsable(true)]
      public bool AutoClose {
        get {
          return this.autoClose;
        }
        set {
          this.autoClose = value;
        }
      }

			/// <summary>
			/// IF Selected has a special color.
			/// </summary>
			[CategoryAttribute("Collapsing Properties"), Browsable(true)]
			public bool Selected 
			{
				get { return this.m_Selected; }
				set 
				{
					m_Selected = value;
					this.Invalidate();
				}
			}

      /// <summary>
      /// Get/Set the padding of the Panel.
      /// </summary>
      [CategoryAttribute("Collapsing Properties"), Browsable(true)]
      public int Padding {
        get {
          return this.padding;
        }
        set{
          this.padding = value;
        }
      }
      #endregion Apearance properties
    #endregion Public Properties

		#region Local event handler
		private void CollapsingControl_GotFocus(object sender, EventArgs e)
		{
			// This also runs when the label gains focus, since IntSelect wires the children to the
			// same handler.
			m_Selected = true;
			Invalidate();
		}

		private void CollapsingControl_LostFocus(object sender, EventArgs e)
		{
			m_Selected = false;
			Invalidate();
		}

		private void CollapsingControl_Click(object sender, EventArgs e)
		{
			// Clicking the panel body takes focus, which marks it selected and repaints it.
			Focus();
		}
		#endregion event handler
  }
}
