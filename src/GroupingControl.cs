#region System
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
#endregion

namespace QualeNia 
{
    /// <summary>
    /// This control acts as a container for hosting CollapsingControl controls.
    /// It has the created and internal management code to host CollapsingControl controls.
    /// Standard UserControl controls can also be hosted on this control.
    /// </summary>
    [DesignerAttribute("System.Windows.Forms.Design.ParentControlDesigner,System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public class GroupingControl : CControlBase
    {
        #region Declarations
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Layout works only on controls inside this panel; while it is null, both reposition
        /// methods do nothing.
        /// </summary>
        public System.Windows.Forms.Panel newPanel = null;
        #endregion

        #region Constructor, Dispose
        public GroupingControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Double buffering with user paint makes the control draw off screen first, avoiding
            // flicker while panels move.
            this.SetStyle( System.Windows.Forms.ControlStyles.DoubleBuffer |
                System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
                System.Windows.Forms.ControlStyles.UserPaint,
                true );
            this.SetStyle( System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true );	
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null ) { components.Dispose(); }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // GroupingControl
            // 
            this.BackColor = System.Drawing.Color.DimGray;
            this.Name = "GroupingControl";
            this.Size = new System.Drawing.Size(200, 200);
            this.Load += new System.EventHandler(this.GroupingControl_Load);

        }
        #endregion

        #region Public methods and event
        public virtual void RepositionControls()
        {
            if (newPanel != null)
            {
                int i = 0;
                if (newPanel.Controls.Count > 0)
                {
                    // Walks from the last control to the first, so the highest index is stacked at
                    // the top and index 0 at the bottom.
                    for (int k = newPanel.Controls.Count - 1; k >= 0; k--)
                    {
                        Control cp = newPanel.Controls[k];
                        CollapsingControl cpGroup = cp as CollapsingControl;
                        if (cpGroup != null)
                        {
                            cpGroup.Left = cpGroup.Padding;
                            // Each panel sits Padding below the previous one. With Padding 4 and
                            // heights 20 and 30, the tops are 4 and 28 and the running total ends
                            // at 58.
                            cpGroup.Top = i + cpGroup.Padding;
                            i += cpGroup.Height + cpGroup.Padding;
                            // Width follows this control's current width, so a resize shows only
                            // after the next reposition.
                            cpGroup.Width = this.Width - (2 * cpGroup.Padding) - 21;
                        }
                    }
                }

                // The panel shrinks to fit the stack, and to zero when it holds no collapsing
                // controls.
                newPanel.Height = i;                                                               
            }
        }

        public virtual void RepositionControlsEx(CollapsingControl sender)
        {
            if ( newPanel != null )
            {
                int i = 0;
                // sender must not be null. Its Top already holds the padding above it, so the stack
                // above it ends at Top less Padding. If it is not in the panel, IndexOf gives -1, the
                // loop is skipped and the height becomes that end.
                int indexCurControl = newPanel.Controls.IndexOf( sender );
                i+= sender.Top - sender.Padding;

                if (newPanel.Controls.Count > 0)
                {
                    for (int k = indexCurControl; k >= 0; k--)
                    {
                        Control cp = newPanel.Controls[k];
                        CollapsingControl cpGroup = cp as CollapsingControl;
                        if (cpGroup != null)
                        {
                            cpGroup.Left = cpGroup.Padding;
                            // The control that changed keeps its own Top; only the controls below
                            // it in the stack, the lower indices, are moved.
                            if(k!=indexCurControl)
                                cpGroup.Top = i + cpGroup.Padding;
                            i += cpGroup.Height + cpGroup.Padding;

                            cpGroup.Width = this.Width - (2 * cpGroup.Padding) - 21;
                        }
                    }
                }

                // Height is the stack above sender plus the stacked heights of sender and every
                // panel below it, as RepositionControls gives it.
                newPanel.Height = i;                                                               
            }
        }

        /// <summary>
        /// Both Expanded and Collapsed go to one coordinator, so either change restacks from that
        /// panel down. Other controls cause a full reposition.
        /// </summary>
        public void CollapsingControlAdded(object sender, ControlEventArgs e)
        {
            // This method is called when a control is added to this control.           
            CollapsingControl cp = e.Control as CollapsingControl;
            if (cp != null)
            {
                // Wireup events for control that is added            
                cp.Expanded += new CollapsingControl.ExpandedEventHandler(CollapsingControlExpanded);
                cp.Expanded += new CollapsingControl.ExpandedEventHandler(CollapsingControlCoordinator);
                cp.Collapsed += new CollapsingControl.CollapsedEventHandler(CollapsingControlCoordinator);
            }
            else
            {
                // For UserControl add reposition
                RepositionControls();
            }
        }		
        
        public void RemoveCollapsingControl( CollapsingControl cp )
        {
            if(cp != null)
            {
                // A fresh delegate unsubscribes the earlier one, because delegates compare equal
                // by target and method.
                cp.Expanded -= new CollapsingControl.ExpandedEventHandler(CollapsingControlExpanded);
                cp.Expanded -= new CollapsingControl.ExpandedEventHandler(CollapsingControlCoordinator);
                cp.Collapsed -= new CollapsingControl.CollapsedEventHandler(CollapsingControlCoordinator);
            }
        }

        #endregion

        #region Private methods
        private void CollapsingControlExpanded(object sender, ColapsingEventArgs e)
        {
            // Called when a CollapsingControl expands, if the "AutoClose"
            // property is true, close all other CollapsingControls first.
            foreach(Control c in newPanel.Controls)
            {
                CollapsingControl ColapsingCtrl = c as CollapsingControl ;
                if(ColapsingCtrl!=null)
                    if(sender!=ColapsingCtrl && ColapsingCtrl.AutoClose )
                        ColapsingCtrl.Collapse();
            }						
        }

       
        protected virtual void CollapsingControlCoordinator(object sender, ColapsingEventArgs e)
        {
            this.RepositionControlsEx(sender as CollapsingControl);

        }
        #endregion

        private void GroupingControl_Load(object sender, System.EventArgs e)
        {

        }
        
    }
}
