/*
 * Paints each tab header of a standard TabControl itself, using solid fills and four settable
 * colors, with the selected tab drawn in bold. It also fills the strip to the right of the last
 * tab with the unselected background color. The DrawItem handler wired in InitializeComponent does
 * all the painting.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QualeNia
{
    public class ColorTabControl : TabControl
    {
        private Color m_SelctedItemColor;
        private Color m_ItemBackColor;
        private Color m_SlectItemFontColor;
        private Color m_ItemFontColor;

        /// <summary>
        /// A container for all of this forms components.
        /// </summary>
        private Container components = null;

        public ColorTabControl()
            : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // set defaults
            m_SelctedItemColor = Color.Gray;
            m_ItemBackColor = Color.White;
            m_SlectItemFontColor = Color.Black;
            m_ItemFontColor = Color.Black;

        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">True if all managed and unmanaged resources should be disposed, otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.HotTrack = true;

            this.DrawItem += new DrawItemEventHandler(ColorTabControl_DrawItem);
        }

        private void ColorTabControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Font fnt;
                Brush brushBack, brushFore;
                // The selected tab gets its own bold Font, which is disposed below; other tabs use
                // e.Font, which belongs to the event and is left alone.
                if (e.Index == this.SelectedIndex)
                {
                    fnt = new Font(e.Font, FontStyle.Bold);
                    brushBack = new SolidBrush(m_SelctedItemColor);
                    brushFore = new SolidBrush(m_SlectItemFontColor);
                }
                else
                {
                    fnt = e.Font;
                    brushBack = new SolidBrush(m_ItemBackColor );
                    brushFore = new SolidBrush(m_ItemFontColor);
                }
                string sTabName = this.TabPages[e.Index].Text;
                StringFormat stringf = new StringFormat();
                stringf.Alignment = StringAlignment.Center;

                e.Graphics.FillRectangle(brushBack, e.Bounds);
                Rectangle rTemp = e.Bounds;
                // Text starts 3 pixels lower and is centered horizontally in the tab.
                rTemp = new Rectangle(rTemp.X, rTemp.Y + 3, rTemp.Width, rTemp.Height - 3);
                e.Graphics.DrawString(sTabName, fnt, brushFore, rTemp, stringf);

                // Example: a last tab with Left 120 and Width 80 on a control 400 wide fills from
                // x 203, 194 pixels wide, starting at y 2 and as tall as the tab.
                if (e.Index == this.TabCount - 1)
                {
                    int nStart = e.Bounds.Left + e.Bounds.Width + 3;//花free空间
                    Brush brush = new SolidBrush(m_ItemBackColor);
                    e.Graphics.FillRectangle(brush, nStart, 2, this.Width - nStart - 3, e.Bounds.Height);
                    brush.Dispose();
                }

                stringf.Dispose();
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



            catch (System.Exception ex)
            {
                // Any drawing error is shown in a message box instead of being thrown.
                MessageBox.Show(ex.Message, "Error Occured", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The setters don't repaint, so a new color shows on the next redraw of the tabs.
        /// </summary>
        public Color SelctedItemColor
        {
            get { return m_SelctedItemColor; }
            set { m_SelctedItemColor = value; }
        }
        public Color ItemBackColor
        {
            get { return m_ItemBackColor; }
            set { m_ItemBackColor = value; }
        }
        public Color SlectItemFontColor
        {
            get { return m_SlectItemFontColor; }
            set { m_SlectItemFontColor = value; }
        }
        public Color ItemFontColor
        {
            get { return m_ItemFontColor; }
            set { m_ItemFontColor = value; }
        }
    }

}
