#region Using

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace QualeNia
{
	#region TimeCodeControl

	/// <summary>
	/// The timecode control inplements the timecode object used in maya and other
	/// similar applications, it works in hh:mm:ss:ff format. It allows the user
	/// to change the value by either typing directly or using the mousewheel
	/// </summary>
	public class TimeCodeControl : System.Windows.Forms.UserControl
	{		
		#region Members

		/// <summary>
		/// The frames text field
		/// </summary>
		private System.Windows.Forms.TextBox textFrm;
		/// <summary>
		/// The seconds text field
		/// </summary>
		private System.Windows.Forms.TextBox textSec;
		/// <summary>
		/// The minutes text field
		/// </summary>
		private System.Windows.Forms.TextBox textMin;
		/// <summary>
		/// The hours text field
		/// </summary>
		private System.Windows.Forms.TextBox textHur;
		/// <summary>
		/// The colon between seconds and frames
		/// </summary>
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// The colon between minutes and seconds
		/// </summary>
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// The colon between hours and minutes
		/// </summary>
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// The container
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The private member variable for Double TimeCode property
		/// </summary>
		private double m_TimeCode = 0;
		/// <summary>
		///  The private member variable for Hour TimeCode property
		/// </summary>
		private int m_Hour = 0;
		/// <summary>
		///  The private member variable for Minutes TimeCode property
		/// </summary>
		private int m_Min = 0;
		/// <summary>
		///  The private member variable for Seconds TimeCode property
		/// </summary>
		private int m_Sec = 0;
		/// <summary>
		/// The private member variable for Frames TimeCode property
		/// </summary>
		private int m_Frames = 0;
		/// <summary>
		/// The calculated height of the control
		/// </summary>
		private int m_Height;
		/// <summary>
		/// The calculated width of the control
		/// </summary>
		private int m_Width;

		/// <summary>
		/// The private member variable for the ReadOnly property
		/// </summary>
		private bool m_ReadOnly = true;
		/// <summary>
		/// THe private member variable which indicates if the timecode is positive or negative
		/// </summary>
		private TimeCodePlusMinusEnum m_PlusMinus = TimeCodePlusMinusEnum.Plus;

		#endregion

		#region TimeCodeControl

        /// <summary>
        /// The constructor for the class.
        /// </summary>
		public TimeCodeControl()
		{
			//Initialize the child controls
			InitializeComponent();

			//Allow a transparent back color
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);			
			// Setting MaxFrames also pushes the current parts through TimeCode, so the text boxes
			// show 00:00:00:00 instead of the designer's "88" placeholder.
			MaxFrames = 25;

			//THis is the default behavior
			if (!m_ReadOnly)
				//REGISTER FOR MOUSE WHEEL EVENT ON THE THE CHILD CONTROLS
				RegisterEvents();
			// With all parts still zero this yields 0 and formats the boxes; the step repeats what
			// setting MaxFrames just did.
			TimeCode = TimeCodeToDouble();
			//Apply the font of the parent control to the child controls
			TimeCodeControl_FontChanged(this, new EventArgs());
			//Apply the forecolor of the parent control to the child controls
			TimeCodeControl_ForeColorChanged(this, new EventArgs());
			//Apply the backcolor of the parent control to the child controls
			TimeCodeControl_BackColorChanged(this, new EventArgs());

			//Make the child controls use the ContextMenu of the parent
			textFrm.ContextMenu = this.ContextMenu;
			// The context menu is copied only at construction, so one assigned later does not
			// reach these text boxes.
			textHur.ContextMenu = this.ContextMenu;
			textMin.ContextMenu = this.ContextMenu;
			textSec.ContextMenu = this.ContextMenu;
		}

		#endregion

		#region RegisterEvents

        /// <summary>
        /// To register all the events
        /// </summary>
		private void RegisterEvents()
		{
			textFrm.MouseWheel += new MouseEventHandler(textFrm_MouseWheel);
			textSec.MouseWheel += new MouseEventHandler(textSec_MouseWheel);
			textMin.MouseWheel += new MouseEventHandler(textMin_MouseWheel);
			textHur.MouseWheel += new MouseEventHandler(textHur_MouseWheel);
		}
		
		#endregion

		#region UnRegisterEvents
		
        /// <summary>
        /// To unregister all the events
        /// </summary>
		private void UnRegisterEvents()
		{
			textFrm.MouseWheel -= new MouseEventHandler(textFrm_MouseWheel);
			textSec.MouseWheel -= new MouseEventHandler(textSec_MouseWheel);
			textMin.MouseWheel -= new MouseEventHandler(textMin_MouseWheel);
			textHur.MouseWheel -= new MouseEventHandler(textHur_MouseWheel);
		}
		#endregion

		#region Dispose

        /// <summary>
        /// The overridden dispose method.
        /// </summary>
        /// <param name="disposing">true to release managed resources</param>
		protected override void Dispose( bool disposing )
		{
			// Only the components container is disposed here; the child boxes and labels are
			// released by the base control, which disposes its Controls.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// This method initializes the child textbox and label components for the control.
        /// These are for the hours, minutes, seconds and frames timing fields, along with
        /// the colons which are displayed after the hours, minutes and seconds fields.
		/// </summary>
		private void InitializeComponent()
		{
            //This is the Frames timing text field
            this.textFrm = new System.Windows.Forms.TextBox();
            //This is the Seconds timing text field
            this.textSec = new System.Windows.Forms.TextBox();
            //This is the Minutes timing text field
            this.textMin = new System.Windows.Forms.TextBox();
            //This is the Hours timing text field
            this.textHur = new System.Windows.Forms.TextBox();
            //This is the colon symbol for the seconds:frames text field
            this.label3 = new System.Windows.Forms.Label();
            //This is the colon symbol for the minutes:seconds text field
            this.label2 = new System.Windows.Forms.Label();
            //This is the colon symbol for the hours:minutes text field
            this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// textFrm
			// 
			this.textFrm.AutoSize = false;
			this.textFrm.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textFrm.Font = new System.Drawing.Font("Verdana", 8F);
			this.textFrm.Location = new System.Drawing.Point(111, 67);
			this.textFrm.MaxLength = 2;
			this.textFrm.Name = "textFrm";
			this.textFrm.Size = new System.Drawing.Size(24, 16);
			this.textFrm.TabIndex = 20;
			this.textFrm.TabStop = false;
			this.textFrm.Text = "88";
			this.textFrm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textFrm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textHur_MouseDown);
			this.textFrm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textHur_KeyPress);
			this.textFrm.Leave += new System.EventHandler(this.textHur_Leave);
			// 
			// textSec
			// 
			this.textSec.AutoSize = false;
			this.textSec.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textSec.Font = new System.Drawing.Font("Verdana", 8F);
			this.textSec.Location = new System.Drawing.Point(79, 67);
			this.textSec.MaxLength = 2;
			this.textSec.Name = "textSec";
			this.textSec.Size = new System.Drawing.Size(24, 16);
			this.textSec.TabIndex = 18;
			this.textSec.TabStop = false;
			this.textSec.Text = "88";
			this.textSec.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textSec.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textHur_MouseDown);
			this.textSec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textHur_KeyPress);
			this.textSec.Leave += new System.EventHandler(this.textHur_Leave);
			// 
			// textMin
			// 
			this.textMin.AutoSize = false;
			this.textMin.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textMin.Font = new System.Drawing.Font("Verdana", 8F);
			this.textMin.Location = new System.Drawing.Point(47, 67);
			this.textMin.MaxLength = 2;
			this.textMin.Name = "textMin";
			this.textMin.Size = new System.Drawing.Size(24, 16);
			this.textMin.TabIndex = 16;
			this.textMin.TabStop = false;
			this.textMin.Text = "88";
			this.textMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textMin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textHur_MouseDown);
			this.textMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textHur_KeyPress);
			this.textMin.Leave += new System.EventHandler(this.textHur_Leave);
			// 
			// textHur
			// 
			this.textHur.AutoSize = false;
			this.textHur.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textHur.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textHur.Location = new System.Drawing.Point(8, 64);
			this.textHur.MaxLength = 2;
			this.textHur.Name = "textHur";
			this.textHur.Size = new System.Drawing.Size(32, 16);
			this.textHur.TabIndex = 14;
			this.textHur.TabStop = false;
			this.textHur.Text = "88";
			this.textHur.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textHur.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textHur_MouseDown);
			this.textHur.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textHur_KeyPress);
			this.textHur.Leave += new System.EventHandler(this.textHur_Leave);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(103, 67);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(8, 16);
			this.label3.TabIndex = 19;
			this.label3.Text = ":";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(71, 67);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(8, 16);
			this.label2.TabIndex = 17;
			this.label2.Text = ":";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(39, 67);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(8, 16);
			this.label1.TabIndex = 15;
			this.label1.Text = ":";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// TimeCodeControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.textFrm);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textSec);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textMin);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textHur);
			this.Name = "TimeCodeControl";
			this.Size = new System.Drawing.Size(214, 134);
			this.ForeColorChanged += new System.EventHandler(this.TimeCodeControl_ForeColorChanged);
			this.Resize += new System.EventHandler(this.TimeCodeControl_Resize);
			this.FontChanged += new System.EventHandler(this.TimeCodeControl_FontChanged);
			this.BackColorChanged += new System.EventHandler(this.TimeCodeControl_BackColorChanged);
			this.ResumeLayout(false);

		}
		#endregion

		#region OnTimeCodeChange
		//define an event called OnTimeCodeChange of type TimeCodeEventHandler
        /// <summary>
        /// Raised when the timecode is changed with the mouse wheel
        /// </summary>
         public event TimeCodeEventHandler OnTimeCodeChange;
		#endregion

		#region Public Properties

		#region TimeCode
		/// <summary>
		/// The Double TimeCode 
		/// </summary>
		public double TimeCode
		{
			get
			{
				return m_TimeCode;
			}
			set
			{
				// The stored value is the raw input, while the boxes show it rounded to hundredths
				// and truncated to whole frames, so TimeCode can hold more precision than the
				// display.
				m_TimeCode = value;
				SetTimeCode(value);
			}
		}
		#endregion

		#region MaxFrames
		/// <summary>
		/// This tells how many frames a second the timecode will handle 
		/// default is 25
		/// </summary>
		public int MaxFrames
		{
			get
			{
				return m_MaxFrames;
			}
			set
			{
				// Each control has its own frame rate; the static conversions keep to 25.
				m_MaxFrames = value;
				// Recomputes seconds from the stored hours, minutes, seconds and frames under the
				// new rate, then reformats the text boxes, so the frame count is kept and the time
				// in seconds moves.
				TimeCode = TimeCodeToDouble();
			}
		}
		#endregion

		#region ReadOnly
		/// <summary>
		/// Set this to Readonly mode, default is true
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return m_ReadOnly;
			}
			set
			{
				// Skipping an unchanged value keeps the wheel handlers from being added twice or
				// removed when they were never added.
				if (m_ReadOnly == value)
					return;
				m_ReadOnly = value;
				// Wheel editing is wired only while writable; the constructor registers nothing
				// because the control starts read-only.
				if (value)
					UnRegisterEvents();
				else
					RegisterEvents();
			}

		}
		#endregion

		#region PlusMinus
		/// <summary>
		/// Set whether the timecode is Plus or Minus, default Plus
		/// </summary>
		public TimeCodePlusMinusEnum PlusMinus
		{
			get
			{
				return m_PlusMinus;
			}
			set
			{
				m_PlusMinus = value;
			}
		}
		#endregion

		#endregion

		#region Private functions

		#region SetTimeCode
		/// <summary>
		/// This function sets the internal private variables from the double value
		/// </summary>
		/// <param name="doubletime">the timecode in seconds</param>
		private void SetTimeCode(double doubletime)
		{
			//Check if its a negative value
			bool negativetime = doubletime < 0;
			m_PlusMinus = negativetime ? TimeCodePlusMinusEnum.Minus : TimeCodePlusMinusEnum.Plus;
			//Calculates absolute value
			double dourtime = Math.Abs(doubletime);
			//round up to 2 decimals
			dourtime = Math.Round(dourtime, 2);
			//geet int value by ignoring the values after decimal
			int intime = (int)dourtime;

			//Set Hour and shave off from the main time
			int hours = intime / 3600;
			//Set Minute and shave off from the main time
			int minutes = (intime - (hours * 3600))/60;
			//holds the frames once calculated
			int frames = 0;
			//Shave off from the main time and set seconds
			intime = intime - ((hours * 3600) + (minutes * 60));
			//cvalculate the fractional value in seconds
			double t = dourtime - ((hours * 3600) + (minutes * 60));
			//make it into frames now; half a hundredth of a second, in frames, undoes the rounding
			//above, so at 30 fps one frame, 0.0333 s rounded to 0.03 s, is 0.9 + 0.15 frames
			t = (t - intime) * MaxFrames + 0.005 * MaxFrames + 0.000000001;
			//Sets the frames as the last number in the format
			frames = (int)t;
			//set the hidden timecode variables
			m_Hour = hours;
			m_Min = minutes;
			m_Sec = intime;
			m_Frames = frames;
			//Set the textbox values
			//add - sign if it was a -ve timecode originally
			if(negativetime)
				textHur.Text = string.Format("-{0:D2}",hours);
			else
				textHur.Text = string.Format("{0:D2}",hours);
			//Set the minutes
			textMin.Text = string.Format("{0:D2}",minutes);
			//Set the seconds
			textSec.Text = string.Format("{0:D2}",intime);
			//Set the frames
			textFrm.Text = string.Format("{0:D2}",frames);
		}
		#endregion

		#region TimeCodeToDouble
		/// <summary>
		/// This function sets the double timecode value from the internal variables
		/// </summary>
		/// <returns>the timecode in seconds</returns>
		private double TimeCodeToDouble()
		{
			// Wheel scrolling can drive a part below zero; clamping here writes the correction
			// back into the field so the next wheel step starts from zero.
			if (m_Hour < 0)
				m_Hour = 0;
			if (m_Min < 0)
				m_Min = 0;
			if (m_Sec < 0)
				m_Sec = 0;
			// Frames are not clamped, so a negative frame count from the wheel lowers the total,
			// and a count at or above MaxFrames rolls into the next second once SetTimeCode
			// reformats. For example 0:0:1 and 30 frames at 25 fps gives 2.2 s, shown as
			// 00:00:02:05.
			double time = (double)m_Hour * 3600 + (double)m_Min * 60
						 + m_Sec + (double)m_Frames / (double)MaxFrames;
			// Only a negative frame count can make this negative, since the other parts were
			// clamped to zero above; the result is floored at zero, and PlusMinus gives the sign.
			if (time < 0)
				return 0;
			else if (m_PlusMinus == TimeCodePlusMinusEnum.Minus)
				return -Math.Round(time,2);
			else
				return Math.Round(time,2);
		}
		#endregion

		#region StringToTimeCode
		/// <summary>
		/// Function to convert the string values in the textboxes into int for 
		/// the internal variables and call the TimecodeToDouble function set the 
		/// private variables first and then convert to double
		/// </summary>
		private void StringToTimeCode()
		{
			try
			{
				// A "-" sign shown in the hours box for a negative time sets PlusMinus, and the
				// hours are read without it.
				m_PlusMinus = textHur.Text.Trim().StartsWith("-") ? TimeCodePlusMinusEnum.Minus : TimeCodePlusMinusEnum.Plus;
				m_Hour = Math.Abs(Int32.Parse(textHur.Text));
			}
			catch(Exception)
			{
				m_Hour = 0;
			}

			try
			{
				m_Min = Int32.Parse(textMin.Text);
			}
			catch(Exception)
			{
				m_Min = 0;
			}

			try
			{
				m_Sec = Int32.Parse(textSec.Text);
			}
			catch(Exception)
			{
				m_Sec = 0;
			}

			try
			{
				m_Frames = Int32.Parse(textFrm.Text);
			}
			catch(Exception)
			{
				m_Frames = 0;
			}
			TimeCode = TimeCodeToDouble();
		}
		#endregion

		#region SetWidthHeight
		/// <summary>
		/// This function is called by the Font changed function and it resizes all the 
		/// textboxes and labels as per the textbox size plus also sets the control size 
		/// according to all the boxes
		/// </summary>
		private void SetWidthHeight()
		{
			//Create a grapics object for measuring the length and height of individual controls
			Graphics g = Graphics.FromHwnd(Handle);

			//measure the length of the "88" string in the current font
			SizeF szstr = g.MeasureString("88",Font);
			//measure the length of the ":" string too for the labels
			SizeF szlab = g.MeasureString(":",Font);

			//dispose the object
			g.Dispose();

			//We ignore the decimals as we need pixel values for creating the controls
			int txwid = (int)szstr.Width;
			// Every box and label shares this height so the parts sit on one baseline at y = 0.
			int txhit = (int)szstr.Height;
			int lbwid = (int)szlab.Width;

			//Temporarily suspend layout so that the screen doesnt flicker
			SuspendLayout();
			//Place the first textbox at origin 0,0
		    textHur.Location = new Point(0, 0);

		    //Set the textbox's width and height to the measured values
		    textHur.Width = txwid;
			textHur.Height = txhit;

			//Place the first label after the first textbox, x is the width of the first textbox
			//y is kept as 0 i.e. the same baseline as the textbox
		    label1.Location = new Point(textHur.Width, 0);

		    //Set the label's width and height to the measured values
		    label1.Width = lbwid;
			label1.Height = txhit;
			
			//Place the second textbox after the first label, x is the first textbox width plus the first label width
			//y is kept as 0 i.e. the same baseline as the labels and textboxes
			textMin.Location = new Point(label1.Left + lbwid,0);
			
			//Set the textbox's width and height to the measured values
			textMin.Width = txwid;
			textMin.Height = txhit;

			//Place the second label after the second textbox, x is the first textbox width plus the first label width 
			// plus the second textbox width plus the second label width
			//y is kept as 0 i.e. the same baseline as the labels and textboxes
			label2.Location = new Point(textMin.Left + txwid,0);

			//Set the label's width and height to the measured values
			label2.Width = lbwid;
			label2.Height = txhit;

			//Place the third textbox after the second label, x is the first textbox width plus the first label width 
			// plus the second textbox width plus the second label width
			//y is kept as 0 i.e. the same baseline as the labels and textboxes
			textSec.Location = new Point(label2.Left + lbwid,0);
			
			//Set the textbox's width and height to the measured values
			textSec.Width = txwid;
			textSec.Height = txhit;

			//Place the third label after the third textbox, x is the first textbox width plus the first label width 
			// plus the second textbox width plus the second label width plus the third textbox width plus the 
			//third label width
			//y is kept as 0 i.e. the same baseline as the labels and textboxes
			label3.Location = new Point(textSec.Left + txwid,0);

			//Set the label's width and height to the measured values
			label3.Width = lbwid;
			label3.Height = txhit;

			//Place the fourth textbox after the third label, x is the first textbox width plus the first label width 
			// plus the second textbox width plus the second label width plus the third textbox width plus the 
			//third label width plus the fourth textbox width
			//y is kept as 0 i.e. the same baseline as the labels and textboxes
			textFrm.Location = new Point(label3.Left + lbwid,0);
			//Set the textbox's width and height to the measured values
			textFrm.Width = txwid;
			textFrm.Height = txhit;

			//Set the global variables for the control height and width
			m_Height = txhit;
			// Width ends at the right edge of the frames box and height is one text line; the
			// Resize handler keeps the control at this size.
			m_Width = ( textFrm.Left + (txwid));

			//Set the control size explicitly according to the above calculations
			Size = new Size(m_Width,m_Height);

			//Resume layout
			ResumeLayout();
		}
		#endregion

		#region textFrm_MouseWheel
		/// <summary>
		/// Changes the frames with the mouse wheel
		/// </summary>
		private void textFrm_MouseWheel(object sender, MouseEventArgs e)
		{
			// One wheel notch is a delta of 120, so each notch moves the part by one; a
			// partial-notch delta under 120 moves nothing because integer division truncates
			// toward zero.
			m_Frames += e.Delta/120;
			TimeCode = TimeCodeToDouble();
			// The event fires on wheel changes only; typing and leaving a box updates TimeCode
			// without raising it.
			if (OnTimeCodeChange != null)
				OnTimeCodeChange(this,new TimeCodeEventArgs(TimeCode));
		}

		#endregion

		#region textMin_MouseWheel
		/// <summary>
		/// Changes the minutes with the mouse wheel
		/// </summary>
		private void textMin_MouseWheel(object sender, MouseEventArgs e)
		{
			m_Min += e.Delta/120;
			TimeCode = TimeCodeToDouble();
			if (OnTimeCodeChange != null)
				OnTimeCodeChange(this,new TimeCodeEventArgs(TimeCode));
		}
		#endregion

		#region textHur_MouseWheel
		/// <summary>
		/// Changes the hours with the mouse wheel
		/// </summary>
		private void textHur_MouseWheel(object sender, MouseEventArgs e)
		{
			m_Hour += e.Delta/120;
			TimeCode = TimeCodeToDouble();
			if (OnTimeCodeChange != null)
				OnTimeCodeChange(this,new TimeCodeEventArgs(TimeCode));
		}
		#endregion

		#region textSec_MouseWheel
		/// <summary>
		/// Changes the seconds with the mouse wheel
		/// </summary>
		private void textSec_MouseWheel(object sender, MouseEventArgs e)
		{
			m_Sec += e.Delta/120;
			TimeCode = TimeCodeToDouble();
			if (OnTimeCodeChange != null)
				OnTimeCodeChange(this,new TimeCodeEventArgs(TimeCode));
		}
		#endregion

		#region TimeCodeToString
		/// <summary>
		/// This function can be used to convert a double timecode into its human readable 
		/// equivalent string. It uses the default maxframes value of 25
		/// </summary>
		/// <param name="timeCode">the timecode in seconds</param>
		/// <returns>the timecode in hh:mm:ss:ff format</returns>
		public static string TimeCodeToString(double timeCode)
		{
			//Check if the timecode is negative
			bool negativetime = timeCode < 0;
			//take the mod value
			double dourtime = Math.Abs(timeCode);
			//Round off
			dourtime = Math.Round(dourtime, 2);
			//get the int value by ignoring decimals
			int intime = (int)dourtime;
			//Calculate hours
			int hours = intime / 3600;
			//calculate minutes
			int minutes = (intime - (hours * 3600))/60;

			//holds the frames once calculated
			int frames = 0;
			//Calculates seconds by shaving hours and minutes 
			intime = intime - ((hours * 3600) + (minutes * 60));
			//Calculates the fractional value of seconds
			double t = dourtime - ((hours * 3600) + (minutes * 60));
			//Calculate frames from the fractional value by applying maxframes
			t = (t - intime) * 25 + 0.000001;
			//Round off by taking only the int value
			frames = (int)t;

			//Create the final string from the values
			string str = string.Empty;

			//check if its a negative timecode
			if (negativetime)
				str = string.Format("-{0:D2}:{1:D2}:{2:D2}:{3:D2}",hours,minutes,intime,frames);
			else
				str = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}",hours,minutes,intime,frames);
			//return the final string to the calling function
			return str;

		}
		#endregion

		#region StringToTimeCode
		/// <summary>
		/// This function is opposite of the TimeCodeToString function and returns a double value
		/// from the human readable strings passed in. It expects 4 strings, each a number 
		/// like "00", as the hours, minutes, seconds and frames
		/// </summary>
		/// <param name="timeString">the hours, minutes, seconds and frames</param>
		/// <returns>the timecode in seconds</returns>
		public static double StringToTimeCode( string[] timeString)
		{
			int hours = Int32.Parse(timeString[0]);
			int minutes = Int32.Parse(timeString[1]);
			int seconds = Int32.Parse(timeString[2]);
			int frames = Int32.Parse(timeString[3]);
			// Uses 25 frames a second, as TimeCodeToString does. Throws on fewer than four strings
			// or on text Int32.Parse rejects.
			return (double)hours * 3600 + (double)minutes * 60 + seconds + (double)frames/25.0;
		}
		#endregion

		#region ToStringOverride
		/// <summary>
		/// Returns the timecode in hh:mm:ss:ff format
		/// </summary>
		public override string ToString()
		{
			// A negative time has a leading '-', as in the text boxes.
			return (m_PlusMinus == TimeCodePlusMinusEnum.Minus ? "-" : "") + string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}",m_Hour,m_Min,m_Sec,m_Frames);
		}
		#endregion

		#endregion

		#region Event Handling

		#region TimeCodeControl_FontChanged
		/// <summary>
		/// Applies the font to the child controls and resizes them
		/// </summary>
		private void TimeCodeControl_FontChanged(object sender, EventArgs e)
		{
			//Set the font for all the child controls
			textHur.Font = textMin.Font = textSec.Font = textFrm.Font = Font;
			//Set the font for all the child controls label.
			label1.Font = label2.Font = label3.Font = Font;
		    //Set widths and heights
			SetWidthHeight();
			//Update the size
			Invalidate();
		}
		#endregion

		#region TimeCodeControl_Resize
		/// <summary>
		/// Keeps the control at its calculated size
		/// </summary>
		private void TimeCodeControl_Resize(object sender, EventArgs e)
		{
			// Any outside resize is undone, keeping the control at the size measured from the
			// font.
			Size = new System.Drawing.Size(m_Width,m_Height);
		}
		#endregion

		#region TimeCodeControl_BackColorChanged
		/// <summary>
		/// Applies the backcolor to the child controls
		/// </summary>
		private void TimeCodeControl_BackColorChanged(object sender, EventArgs e)
		{
			//Set the backcolors for the text boxes
			textHur.BackColor = textMin.BackColor = textSec.BackColor = textFrm.BackColor = BackColor;
			//Set the backcolors for the labels
			label1.BackColor = label2.BackColor = label3.BackColor = BackColor;
			//redraw
			Invalidate();
		}
		#endregion

		#region TimeCodeControl_ForeColorChanged
		/// <summary>
		/// Applies the forecolor to the child controls
		/// </summary>
		private void TimeCodeControl_ForeColorChanged(object sender, EventArgs e)
		{
			//Set the forecolors for the text boxes
			textHur.ForeColor = textMin.ForeColor = textSec.ForeColor = textFrm.ForeColor = ForeColor;
			//Set the forecolors for the label
			label1.ForeColor = label2.ForeColor = label3.ForeColor = ForeColor;
			//redraw
			Invalidate();
		}
		#endregion

		#region textHur_KeyPress
		/// <summary>
		/// Lets only numbers be typed, and nothing when read only
		/// </summary>
		private void textHur_KeyPress(object sender, KeyPressEventArgs e)
		{
			//Only if it is writeable i.e. ReadOnly property is false
			if (m_ReadOnly)
				e.Handled = true;
			else
			{
				//Let us be user friendly let him type numbers only
				string comparison = "1234567890";
                // Backspace and '.' are let through before the digit test. MaxLength 2
                // still limits each box to two characters.
                if (e.KeyChar == '.' || e.KeyChar == (char)Keys.Back) return;
                if (comparison.IndexOf(e.KeyChar) < 0) e.Handled = true;// we ignore key else            
			}
		}
		#endregion
		
		#region textHur_Leave
		/// <summary>
		/// Reads the timecode back from the text boxes
		/// </summary>
		private void textHur_Leave(object sender, EventArgs e)
		{
			// An emptied box is refilled with "00" so it shows a value; any text Int32.Parse
			// rejects becomes zero in StringToTimeCode.
			if(((TextBox)sender).Text.Trim()=="")
				((TextBox)sender).Text = "00";
			// All four boxes are re-read, not just the one left, so a value typed in one box is
			// combined with the others.
			StringToTimeCode();
		}
		#endregion
		
		#region textHur_MouseDown
		/// <summary>
		/// Shows the context menu of the control
		/// </summary>
		private void textHur_MouseDown(object sender, MouseEventArgs e)
		{
			// The right button over a part shows the control's context menu at the click point,
			// which is in the part's coordinates, when one is set.
			if (ContextMenu != null && e.Button == MouseButtons.Right)
				ContextMenu.Show((Control)sender, new Point(e.X,e.Y));
		}
		#endregion

		#endregion

        /// <summary>
        /// This is the backing variable for max frames.
        /// </summary>
		private int m_MaxFrames = 25;
	}

	#endregion

	#region TimeCodeEventArgs

	/// <summary>
	/// The class that will be passed with the event of the timecode change
	/// </summary>
	public class TimeCodeEventArgs : EventArgs
	{
        /// <summary>
        /// The backing variable for the timecode.
        /// </summary>
		private double m_TimeCode;
        /// <summary>
        /// The default constructor
        /// </summary>
		public TimeCodeEventArgs()
		{
			m_TimeCode = 0;
		}
        /// <summary>
        /// A constructor
        /// </summary>
        /// <param name="timeCode">the timecode</param>
		public TimeCodeEventArgs(double timeCode)
		{
			int intime = (int)timeCode;
			// Snaps the fractional part to a multiple of 0.04 s, one frame at 25 fps, rounding to
			// the nearest. For example 10.37 gives 37/4 + 0.5 = 9.75, truncated to 9, times 4 =
			// 36, so 10.36. The step is fixed at 4 hundredths whatever MaxFrames the control uses.
			int decs=(int)((timeCode -intime)*100/4 + 0.5)*4;
			// The tiny offset keeps a later truncation from dropping a frame when the sum lands
			// just below the exact value in floating point.
			m_TimeCode = (double)intime + (double)decs/100 + 0.000000001;
		}
        /// <summary>
        /// The timecode
        /// </summary>
		public double TimeCode
		{
			get{return m_TimeCode;}
		}
	}
	#endregion

	#region TimeCodeEventHandler

	/// <summary>
	/// The delegate of TimeCodeControl.OnTimeCodeChange
	/// </summary>
	public delegate void TimeCodeEventHandler(object sender, TimeCodeEventArgs e);

	#endregion

	#region TimeCodePlusMinusEnum

	/// <summary>
	/// Whether a timecode is positive or negative
	/// </summary>
	public enum TimeCodePlusMinusEnum
	{
		Plus,
		Minus
	}

	#endregion

	#region TimeCodeLabel
	/// <summary>
	/// TimeCodeLabel is a label control with its standard look and feel like the TimeCodecontrol
	/// This is the tipical timecode you see in many aoplications, good for displaying time info
	/// </summary>

    public class TimeCodeLabel : System.Windows.Forms.Label
    {
        #region instance variables
        private double m_TimeCode;
        #endregion
        #region Designer Constructor and component declares
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Designer constructor
        /// </summary>
        /// <param name="container"></param>
        public TimeCodeLabel(System.ComponentModel.IContainer container):base()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            // This designer path does not set the initial text, unlike the parameterless
            // constructor.
            InitializeComponent(); 
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
           

        }
        /// <summary>
        /// constructor
        /// </summary>
        public TimeCodeLabel():base()
        {
            InitializeComponent();
            m_TimeCode = 0;
            // Shows 00:00:00:00 from the start instead of an empty label.
            this.Text = TimeCodeControl.TimeCodeToString(m_TimeCode);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// method to initialize the components of the control
        /// </summary>
        private void InitializeComponent()
        {
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular , System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.TextAlign = ContentAlignment.MiddleCenter;
        }
        #endregion

        #region TimeCode
        public double TimeCode
        {
            set
            {
                // Rounded to hundredths before formatting, the same rounding TimeCodeToString
                // applies itself.
                m_TimeCode = Math.Round(value,2);
                // The label always formats at 25 frames per second, whatever MaxFrames a
                // TimeCodeControl uses.
                this.Text = TimeCodeControl.TimeCodeToString(m_TimeCode);
            }
            get
            {
                return m_TimeCode;
            }
        }
        #endregion
    }
	#endregion
}
