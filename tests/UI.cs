using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace QualeNia.Tests
{
	/// <summary>
	/// Drives the controls as Windows Forms does: the protected On... methods stand for the user's
	/// input, and private fields are read only where the control shows nothing else.
	/// </summary>
	static class UI
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static void Raise(object target, string method, object args)
		{
			target.GetType().GetMethod(method, Members, null, new[] { args.GetType() }, null).Invoke(target, new[] { args });
		}

		/// <summary>
		/// Sends a window message to the control's WndProc, as a real mouse or key input arrives.
		/// </summary>
		public static void Send(Control control, int msg, int wParam, int x = 5, int y = 5)
		{
			Message m = Message.Create(control.Handle, msg, (IntPtr)wParam, (IntPtr)((y << 16) | x));
			control.GetType().GetMethod("WndProc", Members, null, new[] { typeof(Message).MakeByRefType() }, null).Invoke(control, new object[] { m });
		}

		public const int WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202, MK_LBUTTON = 1;

		public static T Get<T>(object target, string name)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo field = t.GetField(name, Members | BindingFlags.DeclaredOnly);
				if (field != null) return (T)field.GetValue(target);
				PropertyInfo property = t.GetProperty(name, Members | BindingFlags.DeclaredOnly);
				if (property != null) return (T)property.GetValue(target, null);
			}
			throw new MissingMemberException(target.GetType().Name, name);
		}

		public static MouseEventArgs Mouse(MouseButtons button, int delta = 0)
		{
			return new MouseEventArgs(button, 1, 5, 5, delta);
		}

		public static Form Show(params Control[] controls)
		{
			Form form = new Form();
			form.Size = new Size(700, 600);
			form.Controls.AddRange(controls);
			form.Show();
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// Shows the form as a dialog and runs one step a timer tick; a dialog still open after the
		/// last step is closed with Abort, so a test fails instead of hanging.
		/// </summary>
		public static DialogResult Dialog(Form form, params Action[] steps)
		{
			int next = 0;
			using (Timer timer = new Timer())
			{
				timer.Interval = 50;
				timer.Tick += delegate
				{
					if (next < steps.Length) steps[next++]();
					else { timer.Stop(); form.DialogResult = DialogResult.Abort; form.Close(); }
				};
				form.Shown += delegate { timer.Start(); };
				return form.ShowDialog();
			}
		}

		public static Bitmap Draw(Control control)
		{
			Bitmap bitmap = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
			return bitmap;
		}
	}
}
