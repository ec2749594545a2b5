using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QualeNia
{
    /// <summary>
    /// Color3DTabControl.
    /// </summary>
    public class Color3DTabControl : TabControl
    {
        #region Variables

        /// <summary>
        /// The selcted item color.
        /// </summary>
        protected Color m_SelctedItemColor;

        /// <summary>
        /// The item background color.
        /// </summary>
        protected Color m_ItemBackColor;

        /// <summary>
        /// The slect item font color.
        /// </summary>
        protected Color m_SlectItemFontColor;

        /// <summary>
        /// The item font color.
        /// </summary>
        protected Color m_ItemFontColor;

        /// <summary>
        /// The 3D color.
        /// </summary>
        protected Color m_Color3D;

        /// <summary>
        /// A container for all of this forms components.
        /// </summary>
        private Container components = null;

        #endregion 

        #region Constructor and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Color3DTabControl"/> class.
        /// </summary>
        public Color3DTabControl()
            : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // set defaults
            m_SelctedItemColor = Color.LightGray;
            m_ItemBackColor = Color.Silver;
            m_SlectItemFontColor = Color.Black;
            m_ItemFontColor = Color.Black;
            m_Color3D = Color.White;
            // Repaints on resize so the tabs and the filler after the last tab follow the new
            // width.
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">If true, disposes all managed and unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion 

        #region Methods - Private and Protected

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.Font = new Font("Verdana", 8.25F, FontStyle.Regular , GraphicsUnit.Point, ((byte)(0)));
            this.HotTrack = true;
            this.DrawItem += new DrawItemEventHandler(ColorTabControl_DrawItem);
        }

        /// <summary>
        /// Gets the gradien brush.
        /// </summary>
        /// <param name="bgp">The BGP.</param>
        /// <param name="Color1">The color1.</param>
        /// <param name="Color2">The color2.</param>
        /// <returns></returns>
        protected Brush GetGradienBrush(Rectangle bgp, Color Color1, Color Color2)
        {
            // Vertical gradient from Color1 to Color2. The caller owns the returned brush and must
            // dispose it.
            LinearGradientBrush b = new LinearGradientBrush(bgp, Color1, Color2, 90, true);
            b.SetSigmaBellShape(0.5f, 0.5f);
            b.SetBlendTriangularShape(0.5f, 0.6f);
            return b;
        }

        /// <summary>
        /// Colors the tab control_ draw item.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DrawItemEventArgs"/> instance containing the event data.</param>
        protected virtual void ColorTabControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Any error while painting a tab is swallowed so the rest of the control still paints.
            try
            {
                Font fnt;
                Brush brushBack, brushFore;
                // The selected tab is bold and uses its own colours. Both gradients end in
                // m_Color3D.
                if (e.Index == this.SelectedIndex) // current item
                {
                    fnt = new Font(e.Font, FontStyle.Bold);
                    brushBack = GetGradienBrush(e.Bounds, m_SelctedItemColor, m_Color3D);
                    brushFore = new SolidBrush(m_SlectItemFontColor);
                }
                else // other items
                {
                    fnt = e.Font;
                    brushBack = GetGradienBrush(e.Bounds, m_ItemBackColor, m_Color3D);
                    brushFore = new SolidBrush(m_ItemFontColor);
                }
                string sTabName = this.TabPages[e.Index].Text;
                StringFormat stringf = new StringFormat();
                stringf.Alignment = StringAlignment.Center;
                Image img = null;
				int imgIndex = this.TabPages[e.Index].ImageIndex;
                // The bounds check covers ImageIndex -1 and indexes past the end of the list; in
                // both cases no icon is drawn.
                if (this.ImageList != null && this.ImageList.Images.Count > imgIndex && imgIndex >= 0)// exist
                    img = (Image)this.ImageList.Images[imgIndex].Clone();
                 
                e.Graphics.FillRectangle(brushBack, e.Bounds);
                if (img != null)
                {  // if there is icon,paint picture and string
                    // The selected tab shows its icon at 16x16. Other tabs show it greyed out.
                    if (e.Index == this.SelectedIndex)
						e.Graphics.DrawImage(img, e.Bounds.X + 3, e.Bounds.Y + 3, 16, 16);
					else
					ControlPaint.DrawImageDisabled(e.Graphics, img, e.Bounds.X + 3, e.Bounds.Y + 3, Color.Transparent);
                    Rectangle rtStr = e.Bounds;
                    // Text starts 16 pixels right to clear the icon, e.g. a tab 80 wide leaves 62
                    // for text.
                    rtStr = new Rectangle(rtStr.X + 16, rtStr.Y + 3, rtStr.Width - 18, rtStr.Height - 3);
                    int charactersFitted, linesFilled;
                    e.Graphics.MeasureString(sTabName, fnt, rtStr.Size, stringf, out charactersFitted, out linesFilled);
                    // Text is cut to the characters that fit, e.g. 20 characters with 12 fitting
                    // keeps the first 12.
                    if (charactersFitted < sTabName.Length)
                        sTabName = sTabName.Remove(charactersFitted, sTabName.Length - charactersFitted);
                    e.Graphics.DrawString(sTabName, fnt, brushFore, rtStr, stringf);
                    img.Dispose();
                }
                else
                {  // no icon
                    Rectangle rtStr = e.Bounds;
                    rtStr = new Rectangle(rtStr.X, rtStr.Y + 3, rtStr.Width, rtStr.Height - 3);
                    e.Graphics.DrawString(sTabName, fnt, brushFore, rtStr, stringf);
                }
                // After the last tab, the rest of the strip is filled with the unselected
                // gradient, keeping 3 pixels at the right edge. Example: Left 120 + Width 80 + 1 =
                // 201, and 400 - 201 - 3 = 196 wide. A last tab at the right edge leaves none.
                if (e.Index == this.TabCount - 1 && this.Width - (e.Bounds.Right + 1) - 3 > 0)
                {
                    int nStart = e.Bounds.Left + e.Bounds.Width + 1;//花free空间
                    Rectangle rect = new Rectangle(nStart, e.Bounds.Top, this.Width - nStart - 3, e.Bounds.Height);
                    Brush br = GetGradienBrush(rect, m_ItemBackColor, m_Color3D);
                    e.Graphics.FillRectangle(br, rect);
                    br.Dispose();
                }
                stringf.Dispose();
                // Only the bold font made here is disposed. e.Font belongs to the event.
                if (e.Index == this.SelectedIndex)
                {
                    fnt.Dispose();
                    brushBack.Dispose();
                    brushFore.Dispose();
                }
                else
                {
                    brushBack.Dispose();
                    brushFore.Dispose();
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion 

        #region Properties - Public

        /// <summary>
        /// Gets or sets the color of the selcted item.
        /// </summary>
        /// <value>The color of the selcted item.</value>
        public Color SelctedItemColor
        {
            get { return m_SelctedItemColor; }
            set { m_SelctedItemColor = value; }
        }

        /// <summary>
        /// Gets or sets the color of the item background.
        /// </summary>
        /// <value>The color of the item background.</value>
        public Color ItemBackColor
        {
            get { return m_ItemBackColor; }
            set { m_ItemBackColor = value; }
        }

        /// <summary>
        /// Gets or sets the color of the slect item font.
        /// </summary>
        /// <value>The color of the slect item font.</value>
        public Color SlectItemFontColor
        {
            get { return m_SlectItemFontColor; }
            set { m_SlectItemFontColor = value; }
        }

        /// <summary>
        /// Gets or sets the color of the item font.
        /// </summary>
        /// <value>The color of the item font.</value>
        public Color ItemFontColor
        {
            get { return m_ItemFontColor; }
            set { m_ItemFontColor = value; }
        }

        /// <summary>
        /// Gets or sets the color of the 3D.
        /// </summary>
        /// <value>The color of the 3D.</value>
        public Color Color3D
        {
            get { return m_Color3D; }
            set { m_Color3D = value; }
        }

        #endregion
    }
}
