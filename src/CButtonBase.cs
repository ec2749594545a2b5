using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QualeNia
{
	/// <summary>
	/// Base of the gradient buttons CButton and CCheckBox. The framework's Button gives Image,
	/// DialogResult and IButtonControl, so a CButton can be a form's AcceptButton or CancelButton.
	/// </summary>
	public class CButtonBase : Button
	{
		#region Protected Member Variables

		/// <summary>
		/// Drawn pressed while set: held down for CButton, checked for CCheckBox.
		/// </summary>
		protected bool	m_Pressed = false;

		/// <summary>
		/// Pen of the focus rectangle.
		/// </summary>
		protected Pen	focusPen;

		#endregion Protected Member Variables

		#region Private Member Variables

		private Color	m_CuteColor1 = Color.White;
		private Color	m_CuteColor2 = Color.LightSteelBlue;
		private int		m_CuteTransparent1 = 255;
		private int		m_CuteTransparent2 = 255;

		#endregion Private Member Variables

		#region Public Constructor

		public CButtonBase()
		{
			focusPen = new Pen(Color.Black);
			focusPen.DashStyle = DashStyle.Dot;
		}

		#endregion Public Constructor

		#region Public Properties

		/// <summary>
		/// Top colour of the gradient.
		/// </summary>
		public Color cuteColor1
		{
			get { return m_CuteColor1; }
			set { m_CuteColor1 = value; Invalidate(); }
		}

		/// <summary>
		/// Bottom colour of the gradient.
		/// </summary>
		public Color cuteColor2
		{
			get { return m_CuteColor2; }
			set { m_CuteColor2 = value; Invalidate(); }
		}

		/// <summary>
		/// Alpha (0-255) of cuteColor1.
		/// </summary>
		public int cuteTransparent1
		{
			get { return m_CuteTransparent1; }
			set { m_CuteTransparent1 = value; Invalidate(); }
		}

		/// <summary>
		/// Alpha (0-255) of cuteColor2.
		/// </summary>
		public int cuteTransparent2
		{
			get { return m_CuteTransparent2; }
			set { m_CuteTransparent2 = value; Invalidate(); }
		}

		#endregion Public Properties
	}
}
