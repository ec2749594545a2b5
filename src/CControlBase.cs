using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QualeNia
{
	[System.ComponentModel.Designer("System.Windows.Forms.Design.ParentControlDesigner,System.Design",typeof(System.ComponentModel.Design.IDesigner))]
	public class CControlBase : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private const int WS_EX_CLIENTEDGE = 0x00000200;
		private const int WS_EX_DLGMODALFRAME = 0x00000001;
		private const int WS_BORDER = 0x00800000;
		private const int WS_THICKFRAME = 0x00040000;

		public CControlBase()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Sets Raised3D as the starting border; the BorderStyle setter only restyles when the
			// value changes.
			this.ResetBorderStyle();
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
			// 
			// CControlBase
			// 
			this.Name = "CControlBase";
		}
		#endregion

		#region BorderStyle

		protected override System.Windows.Forms.CreateParams CreateParams
		{
			get
			{
				// Reset the styles back to their defaults...
				CreateParams cp = base.CreateParams;

				// All four border bits are cleared first so only the one chosen by borderStyle
				// survives; without this a style from an earlier value would stay set after
				// UpdateStyles.
				cp.ExStyle &= (~WS_EX_CLIENTEDGE);
				cp.ExStyle &= (~WS_EX_DLGMODALFRAME);
				cp.Style &= (~WS_BORDER);
				cp.Style &= (~WS_THICKFRAME);
		
				switch (this.borderStyle)
				{
					case EBorderStyle.FixedSingle:
						cp.Style |= WS_BORDER;
						break;
					case EBorderStyle.Raised3D:
						cp.ExStyle |= WS_EX_DLGMODALFRAME;
						break;
					case EBorderStyle.Sunken3D:
						cp.ExStyle |= WS_EX_CLIENTEDGE;
						break;
					case EBorderStyle.Sizeable3D:
						cp.Style |= WS_THICKFRAME;
						break;
					default:
						break;
				}
				return cp;

			}
		}

		private void ResetBorderStyle()
		{
			this.BorderStyle = EBorderStyle.Raised3D;
		}
		EBorderStyle borderStyle;
		/// <summary>
		///    <para>
		///       Gets/sets the border style
		///       for the window.
		///    </para>
		/// </summary>
		public EBorderStyle BorderStyle
		{
			get
			{
				return borderStyle;
			}
			set
			{
				if (borderStyle != value)
				{
					
					// we can't just defaultValue() test as new is NONE while old on initialize is 3D
					if (!System.Enum.IsDefined(typeof(EBorderStyle), value))
					{
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int) value, typeof(EBorderStyle));
					}

					borderStyle = value;
					// UpdateStyles makes Windows Forms read CreateParams again, so the new border
					// takes effect without recreating the control.
					UpdateStyles();
				}
			}
		}
		#endregion

		/// <summary>
		/// Converts seconds to "HH:MM:SS:FF" at 25 frames per second. Example: 3725.48 gives 1
		/// hour, 2 minutes, 5 seconds, and 0.48 * 25 = 12 frames, so "01:02:05:12".
		/// </summary>
		public static string TimeToString(double doubleTime)
		{
			int currTime = (int)doubleTime;

			int currHour = currTime / (3600);
			int currMin = (currTime - currHour * 3600) / 60;
			int currFrame = 0;

			currTime -= currHour * 3600 + currMin * 60;
			double temp = (doubleTime - (currHour * 3600 + currMin * 60));
			// The fractional second times 25 gives the frame number; the cast truncates, so 0.999
			// s becomes frame 24, not 25.
			temp = (temp - currTime) * 25;
			currFrame = (int)temp;

			return String.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}",
				currHour,
				currMin,
				currTime,
				currFrame);
		}
	}
}
