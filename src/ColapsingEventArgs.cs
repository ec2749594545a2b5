using System;

namespace QualeNia
{
	/// <summary>
	/// Summary description for ColapsingEventArgs.
	/// </summary>
	public class ColapsingEventArgs : EventArgs
	{
		/// <summary>
		/// Stays 0 when the parameterless constructor is used.
		/// </summary>
		private int m_Top= 0;
		/// <summary>
		/// Constructor
		/// </summary>
		public ColapsingEventArgs()
		{
			
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param Name="top"></param>
		public ColapsingEventArgs(int top)
		{
			m_Top = top;
		}

		/// <summary>
		/// Top
		/// </summary>
		public int Top
		{
			get
			{
				return m_Top;
			}
			set
			{
				m_Top = value;
			}
		}
	}
}
