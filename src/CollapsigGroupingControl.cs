/*
 * Shows a list of CollapsingControl items inside a GroupingControl. It scrolls them with a
 * vertical scrollbar or, in AutoSize mode, grows the expanded height to fit them all. Items go
 * into pnlControls, whose ControlAdded and ControlRemoved handlers tell groupingControl1 about the
 * change, restack the items and call UpdateGroupingControl. That method lays out groupingControl1
 * from the padding and size and, without AutoSize, recomputes the scroll range through
 * UpdatePanel. Scrolling moves pnlControls up by the Top of a chosen item, while focus and click
 * events on each added item keep its Selected flag and SelectedItem in step.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QualeNia
{
	/// <summary>
	/// This 'extended panel' presents child controls in a series of collapsing controls.
	/// </summary>

	

	public class CollapsigGroupingControl : QualeNia.CollapsingControl
	   
	{
		/// <summary>
		/// Hosts the scrollbar and pnlControls; its height, divided by the item height, gives how
		/// many items fit.
		/// </summary>
		protected GroupingControl groupingControl1;
        /// <summary>
        /// Holds the items; scrolling sets its Top to a negative value so items above the grouping
        /// control's top move out of view.
        /// </summary>
        private System.Windows.Forms.Panel pnlControls;
		protected System.Windows.Forms.VScrollBar contolScrollBar;
		

		private int m_ItemHeigth;
		private Padding m_GroupingPadding;
		/// <summary>
		/// Set when an item gets focus; losing focus leaves it set, and only removing that item
		/// clears it.
		/// </summary>
		private CollapsingControl	m_SelectedItem;
		private bool m_AutoSize;

				
		public CollapsigGroupingControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Padding.All sets all four sides to 5, then Top and Bottom are overridden, leaving 5
			// at the left and right, 31 at the top and 15 at the bottom.
			m_ItemHeigth = 112;
			m_GroupingPadding = new Padding();
			m_GroupingPadding.All = 5;
			m_GroupingPadding.Top = 31;
			m_GroupingPadding.Bottom = 15;

			
			// UpdateGroupingControl reads this panel's height through newPanel to size the control
			// in AutoSize mode.
			groupingControl1.newPanel = pnlControls;
            pnlControls.Width = groupingControl1.Width - contolScrollBar.Width;
            pnlControls.Location = new Point(0, 0);
			contolScrollBar.ValueChanged += new EventHandler(contolScrollBar_ValueChanged);
			pnlControls.ControlAdded += new ControlEventHandler(pnlControls_ControlAdded);
			pnlControls.ControlRemoved += new ControlEventHandler(pnlControls_ControlRemoved);
			groupingControl1.Load += new EventHandler(groupingControl1_Load);
			// m_AutoSize is still false here, so this lays out the designer size with the
			// scrollbar branch.
			UpdateGroupingControl();
			
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,
				true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		
			
		}


       
		

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupingControl1 = new QualeNia.GroupingControl();
            this.contolScrollBar = new System.Windows.Forms.VScrollBar();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.groupingControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblbutton
            // 
            this.lblbutton.Name = "lblbutton";
            this.lblbutton.Text = "5";
            // 
            // groupingControl1
            // 
            this.groupingControl1.BackColor = System.Drawing.Color.DimGray;
            this.groupingControl1.BorderStyle = QualeNia.EBorderStyle.Sunken3D;
            this.groupingControl1.Controls.Add(this.contolScrollBar);
            this.groupingControl1.Controls.Add(this.pnlControls);
            this.groupingControl1.Location = new System.Drawing.Point(8, 32);
            this.groupingControl1.Name = "groupingControl1";
            this.groupingControl1.Size = new System.Drawing.Size(296, 100);
            this.groupingControl1.TabIndex = 129;
            // 
            // contolScrollBar
            // 
            this.contolScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.contolScrollBar.LargeChange = 1;
            this.contolScrollBar.Location = new System.Drawing.Point(275, 0);
            this.contolScrollBar.Maximum = 0;
            this.contolScrollBar.Name = "contolScrollBar";
            this.contolScrollBar.Size = new System.Drawing.Size(17, 96);
            this.contolScrollBar.TabIndex = 1;
            // 
            // pnlControls
            // 
            this.pnlControls.Location = new System.Drawing.Point(24, 16);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(144, 56);
            this.pnlControls.TabIndex = 0;
            // 
            // CollapsigGroupingControl
            // 
            this.Controls.Add(this.groupingControl1);
            this.HeightExpanded = 200;
            this.Name = "CollapsigGroupingControl";
            this.Opened = true;
            this.Size = new System.Drawing.Size(346, 200);
            this.Controls.SetChildIndex(this.groupingControl1, 0);
            this.Controls.SetChildIndex(this.lblbutton, 0);
            this.groupingControl1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion



		#region public properties


		/// <summary>
		/// Height of owned items
		/// </summary>
		[Category("CollapsigGroupingControl"),
		Browsable (true)]
		public int ItemHeigth
		{
			get
			{
				return m_ItemHeigth;
			}
			set
			{
				// Heights of zero or less are rejected, since GetMaxVisibleControls divides by it. A
				// new height changes how many items fit, so the scroll range is recomputed.
				if(value <= 0) throw (new Exception("Value must be great from zero"));
				m_ItemHeigth = value;
				UpdatePanel();
				Invalidate();
			}
		}
		
		/// <summary>
		/// Padding in GroupingControl
		/// </summary>
		[Category("CollapsigGroupingControl"),
		Browsable (true), 
		EditorBrowsable (EditorBrowsableState.Always)]
		public Padding GroupingPadding
		{
			get
			{
				return m_GroupingPadding;
			}
			set
			{
				m_GroupingPadding = value;
				UpdateGroupingControl();
				Invalidate();
			}
		}

		/// <summary>
		/// GroupingControl BackColor
		/// </summary>
		[Category("CollapsigGroupingControl"),
		Browsable (true)]
		public Color GroupingBackColor
		{
			get
			{
				return groupingControl1.BackColor;
			}
			set
			{
				groupingControl1.BackColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Set scrollbar visible
		/// </summary>
		[Category("CollapsigGroupingControl"),
		Browsable (true)]
		public bool AutoSize
		{
			get
			{
				return m_AutoSize;
			}
			set
			{
				m_AutoSize = value;
				// Only the scrollbar's visibility changes here; the height and panel width follow
				// on the next UpdateGroupingControl call, such as from adding or removing an item.
				if(m_AutoSize) contolScrollBar.Visible = false; else contolScrollBar.Visible = true;
			}
		}

		/// <summary>
		/// GroupingControl bordertyle
		/// </summary>
		[Category("CollapsigGroupingControl"),
		Browsable (true)]
		public EBorderStyle GroupingBorderStyle
		{
			get
			{
				return groupingControl1.BorderStyle;
			}
			set
			{
				groupingControl1.BorderStyle = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Control heith in expanded state
		/// </summary>
		public new int HeightExpanded
		{
			get
			{
				return base.HeightExpanded;
			}
			set
			{
				base.HeightExpanded = value;
				// Re-applies the open or closed state so the new height shows at once, then fits
				// groupingControl1 inside it.
				if(Opened) Expand(); else Collapse();
				UpdateGroupingControl();
				Invalidate();
			}
		}

		/// <summary>
		/// Width control
		/// </summary>
		public new int Width
		{
			set
			{
				// Declared new, so the relayout runs only when Width is set through this type;
				// setting it through a base-type reference skips UpdateGroupingControl.
				base.Width = value;
				UpdateGroupingControl();
				Invalidate();
			}
			get
			{
				return base.Width;
			}
		}

		/// <summary>
		/// Control size
		/// </summary>
		public new Size Size
		{
			set
			{
				// As with Width, only a Size set through this type triggers the relayout.
				base.Size = value;
				UpdateGroupingControl();
				Invalidate();
			}
			get
			{
				return base.Size;
			}
		}

		/// <summary>
		/// Selected item
		/// </summary>
		[Category("CollapsigGroupingControl"),
		Browsable (true)]
		public CollapsingControl SelectedItem
		{
			get
			{
				return m_SelectedItem;
			}
		}	

		/// <summary>
		/// Control collection items
		/// </summary>
		public ControlCollection Items
		{
			get
			{
				// Adding or removing through this collection raises the same panel events as
				// AddItem and ClearItems.
				return pnlControls.Controls;
			}
		}
		#endregion
	

		#region public methods

		/// <summary>
		/// Add CollapingControl in CollapigGroupingControl
		/// </summary>
		/// <param name="collapingControl"></param>
		public void AddItem(CollapsingControl collapingControl)
		{
			// The panel's ControlAdded handler does the stacking, layout and event wiring.
			pnlControls.Controls.Add(collapingControl);
		}

		/// <summary>
		/// Clear Item List
		/// </summary>
		public virtual void ClearItems()
		{
			pnlControls.Controls.Clear();
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Update groupingcontrol and scrollbar
		/// </summary>
		protected virtual void UpdatePanel()
		{
			// Example: groupingControl1 300 high with ItemHeigth 112 fits 2 items, so 5 items give
			// Maximum 3, and with LargeChange 1 the user can reach Value 3. A panel shorter than
			// groupingControl1 needs no scrolling and gets Maximum 0.
			if(pnlControls.Height >= groupingControl1.Height ) 
                contolScrollBar.Maximum = Math.Max(0, pnlControls.Controls.Count - GetMaxVisibleControls());
			else 
			{
				contolScrollBar.Maximum = 0;
			}
			// Called directly with null arguments to re-apply the current value to pnlControls.Top
			// after the range changes.
			contolScrollBar_ValueChanged(null, null);
		}

		/// <summary>
		/// Return max visible controls
		/// </summary>
		/// <returns></returns>
		protected virtual int GetMaxVisibleControls()
		{
			// Integer division rounds down, so a partly visible item isn't counted.
			return groupingControl1.Height / m_ItemHeigth;
		}

		/// <summary>
		/// Update groupingcontrol
		/// </summary>
		protected virtual void UpdateGroupingControl()
		{
			if(m_AutoSize)
			{
				// Example: a panel 336 high with padding top 31 and bottom 15 gives 336 + 46 + 5 =
				// 387 for the expanded height and 341 for groupingControl1.
				int height = groupingControl1.newPanel.Height + m_GroupingPadding.Top + m_GroupingPadding.Bottom;

				height += 5;
				// Layout is redone only when the computed height differs, so repeated calls with
				// the same panel height change nothing.
				if(base.HeightExpanded != height)
				{
					base.HeightExpanded = height;
					groupingControl1.Location = 
						new Point(m_GroupingPadding.Left, m_GroupingPadding.Top);
					groupingControl1.Size = 
						new Size(Width - (m_GroupingPadding.Left + m_GroupingPadding.Right), HeightExpanded - (m_GroupingPadding.Top + m_GroupingPadding.Bottom));
				    pnlControls.Width = groupingControl1.Width;
					// Expand in AutoSize mode only restacks and does not call back into this
					// method.
					if(Opened) Expand(); else Collapse();
				
				}
			}
			else
			{
				groupingControl1.Location = new Point(m_GroupingPadding.Left, m_GroupingPadding.Top);
				groupingControl1.Size = 
					new Size(Width - (m_GroupingPadding.Left + m_GroupingPadding.Right), HeightExpanded - (m_GroupingPadding.Top + m_GroupingPadding.Bottom));
				// The panel leaves room for the scrollbar docked at the right.
				pnlControls.Width = groupingControl1.Width - contolScrollBar.Width;
				UpdatePanel();
			}
		}

		/// <summary>
		/// Call a groupingControl.RepositionControls();
		/// </summary>
		protected void RefreshItemsEx()
		{
			UpdateGroupingControl();
			groupingControl1.RepositionControls();
		}

		#endregion

		#region private methods

		/// <summary>
		/// internal select collapsingcontrols
		/// </summary>
		/// <param name="colapsingControl"></param>
		private void IntSelect(CollapsingControl colapsingControl)
		{
			// Click focuses the item, and the GotFocus and LostFocus handlers then set or clear
			// its Selected flag.
			colapsingControl.GotFocus += new EventHandler(collapsingControl_GotFocus);
			colapsingControl.LostFocus += new EventHandler(collapsingControl_LostFocus);	
			colapsingControl.Click += new EventHandler(collapsingControl_Click);
			// Only direct children are hooked; the handlers act only when the sender is itself a
			// CollapsingControl, so focus on other children does nothing.
			foreach(Control control in colapsingControl.Controls)
			{
				control.GotFocus += new EventHandler(collapsingControl_GotFocus);
				control.LostFocus += new EventHandler(collapsingControl_LostFocus);
			}
		}
	
		#endregion

		#region protected virtual event methods

		/// <summary>
		/// Scroll event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void contolScrollBar_ValueChanged(object sender, EventArgs e)
		{
			int itemCount = pnlControls.Controls.Count;
			int scrollValue = contolScrollBar.Value;

			 // Value 0 aligns the last control in the collection with the top, value 1 the one
			 // before it, and so on. A value at or past the item count, including any value with
			 // no items, moves the panel up by its full height.
			 if(scrollValue >= itemCount) pnlControls.Top = (-pnlControls.Height);
			 else pnlControls.Top = (-pnlControls.Controls[itemCount - scrollValue  -1].Top);
		}

		/// <summary>
		/// Add Control
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void pnlControls_ControlAdded(object sender, ControlEventArgs e)
		{
			groupingControl1.CollapsingControlAdded(sender, e);
			// The items are stacked first, so the scroll range or the auto height counts the new one.
			groupingControl1.RepositionControls();
			UpdateGroupingControl();
			if(e.Control is CollapsingControl) IntSelect(e.Control as CollapsingControl);
		}
		/// <summary>
		/// Control remove
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void pnlControls_ControlRemoved(object sender, ControlEventArgs e)
		{
			if(e.Control is CollapsingControl) groupingControl1.RemoveCollapsingControl(e.Control as CollapsingControl);
			// A removed item no longer counts as the selection.
			if(e.Control == m_SelectedItem) m_SelectedItem = null;
			// The rest are restacked and the scroll range or the auto height recomputed, as on an add.
			groupingControl1.RepositionControls();
			UpdateGroupingControl();
		}
			
		#endregion

		#region collapsingcontrol event methods

		private void collapsingControl_GotFocus(object sender, EventArgs e)
		{
				if(sender is CollapsingControl)
				{
					CollapsingControl colapsing = sender as CollapsingControl;
					colapsing.Selected = true;
					m_SelectedItem = colapsing;
					colapsing.Invalidate();


				}
		}

		private void collapsingControl_LostFocus(object sender, EventArgs e)
		{
			if(sender is CollapsingControl)
			{
				CollapsingControl colapsing = sender as CollapsingControl;
				// Clears the flag but keeps SelectedItem pointing at this item.
				colapsing.Selected = false;
				colapsing.Invalidate();
			}
		}

		private void collapsingControl_Click(object sender, EventArgs e)
		{
			if(sender is CollapsingControl)
			{
				CollapsingControl control = sender as CollapsingControl;
				control.Focus();
			}
		}

		private void groupingControl1_Load(object sender, EventArgs e)
		{
		}
			
		#endregion

		#region CollapsingControl public methods 

		/// <summary>
		/// Expand control
		/// </summary>
		public override void Expand()
		{
            // Without AutoSize the layout and scroll range are refreshed before stacking; in
            // AutoSize mode only the items are restacked before expanding.
            if (!m_AutoSize)
            {
                UpdateGroupingControl();
                groupingControl1.RepositionControls();
                base.Expand();
            }
            else
            {
                groupingControl1.RepositionControls();
                base.Expand();
            }
		}

		/// <summary>
		/// Return item at point, or null
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public Control GetItemAtPoint(Point point)
		{
            // point is in screen coordinates and is converted to the panel's client coordinates.
            Point pt = pnlControls.PointToClient(point);
            Control item = pnlControls.GetChildAtPoint(pt);
			// An item whose Top lies in the scrolled-off part counts as hidden: with the panel at
			// Top -224, an item at Top 112 gives null while one at 224 is returned.
			if(item != null && item.Top < Math.Abs(pnlControls.Top)) item = null;
			return item;
		}

		#endregion

		
		
	}
}
