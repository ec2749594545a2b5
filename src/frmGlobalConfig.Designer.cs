using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace QualeNia
{
    /// <summary>
    /// Dialog that hosts configuration pages on tabs.
    /// </summary>
    public class frmGlobalConfig : Form
    {
        // Required variable for form
        private Container components = null;

        
		public frmGlobalConfig()
		{
            InitializeComponent();

            // Initialize collection
            m_ConfigControls = new System.Collections.ArrayList();

            m_Save = false;

            Closing += new System.ComponentModel.CancelEventHandler(frmConfig_Closing);

            // We don't want this form in the taskbar
            ShowInTaskbar = false;
		}

        protected override void Dispose( bool disposing )
        {
            m_ConfigControls.Clear();

			if ( disposing && components != null )
			{
				components.Dispose();
			}

            base.Dispose(disposing);
        }


        public void AddTabPage(string tabPageName, QualeNia.ConfigControl control)
        {
            TabPage newPage = new TabPage(tabPageName);
            newPage.DockPadding.Top = 5;
            newPage.BackColor = System.Drawing.Color.FromArgb(215,215,215);
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            newPage.Controls.Add(control);

            tabControl.TabPages.Add(newPage);
            m_ConfigControls.Add(control);
        }

        private bool	SaveAllChanges()
        {
            bool success = true;

            foreach( QualeNia.ConfigControl control in m_ConfigControls)
            {
                if( success )
                {
                    success = control.Save();
                }
                else
                {
                    // Just call save if we allready failed, this way we won't have to rewrite this part of the code.
                    control.Save();
                }
            }

            return success;
        }
        
        #region "Designer stuff"
        //
        // Required method for Designer support
        // Do not modify using code editor
        //
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmGlobalConfig));
            this.tabControl = new QualeNia.Color3DTabControl();
            this.pnlBotom = new System.Windows.Forms.Panel();
			this.btnOK = new CButton();
			this.btnCancel = new CButton();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlBotom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Color3D = System.Drawing.Color.White;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.tabControl.HotTrack = true;
            this.tabControl.ItemBackColor = System.Drawing.Color.Silver;
            this.tabControl.ItemFontColor = System.Drawing.Color.Black;
            this.tabControl.Location = new System.Drawing.Point(3, 1);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelctedItemColor = System.Drawing.Color.LightGray;
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(418, 414);
            this.tabControl.SlectItemFontColor = System.Drawing.Color.Black;
            this.tabControl.TabIndex = 1;
            // 
            // pnlBotom
            // 
            this.pnlBotom.Controls.Add(this.btnOK);
            this.pnlBotom.Controls.Add(this.btnCancel);
            this.pnlBotom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotom.Location = new System.Drawing.Point(8, 423);
            this.pnlBotom.Name = "pnlBotom";
            this.pnlBotom.Size = new System.Drawing.Size(424, 33);
            this.pnlBotom.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.cuteColor1 = System.Drawing.Color.White;
            this.btnOK.cuteColor2 = System.Drawing.Color.LightSteelBlue;
            this.btnOK.cuteTransparent1 = 100;
            this.btnOK.cuteTransparent2 = 100;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.btnOK.Location = new System.Drawing.Point(266, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.cuteColor1 = System.Drawing.Color.White;
            this.btnCancel.cuteColor2 = System.Drawing.Color.LightSteelBlue;
            this.btnCancel.cuteTransparent1 = 100;
            this.btnCancel.cuteTransparent2 = 100;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Location = new System.Drawing.Point(346, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.tabControl);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.DockPadding.Left = 3;
            this.pnlTop.DockPadding.Right = 3;
            this.pnlTop.DockPadding.Top = 1;
            this.pnlTop.Location = new System.Drawing.Point(8, 8);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(424, 415);
            this.pnlTop.TabIndex = 3;
            // 
            // frmGlobalConfig
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(215,215,215);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(440, 456);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBotom);
            this.DockPadding.Left = 8;
            this.DockPadding.Right = 8;
            this.DockPadding.Top = 8;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGlobalConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.pnlBotom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region "Fields"
        private System.Collections.ArrayList m_ConfigControls;
		private System.Windows.Forms.Panel pnlBotom;
		private QualeNia.Color3DTabControl tabControl;
		private QualeNia.CButton btnOK;
		private QualeNia.CButton btnCancel;
		private System.Windows.Forms.Panel pnlTop;
		private bool m_Save;
		#endregion


        private void frmConfig_Closing(object sender, CancelEventArgs e)
        {
            // If the "OK" button is pressed then update the settings
            if (DialogResult == DialogResult.OK)
                e.Cancel = !SaveAllChanges();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
        
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
        
        }

    }
}
