/*
 * Static helpers snap a seconds value to whole 25-per-second frames, format it as a signed
 * HH:MM:SS:FF string, and replace characters not allowed in file names with underscores.
 */
using System;

namespace QualeNia
{
	#region FUNCTIONS

	/// <summary>
	/// Summary description for FUNCTIONS.
	/// </summary>
	public class FUNCTIONS
	{
		public FUNCTIONS()
		{
		}

		public static double DoubleToTCDouble(double timeCode)
		{
			int intime = (int)timeCode;
			// Rounds the fraction to the nearest multiple of 0.04: for 10.37, (0.37*100/4+0.5)
			// truncates to 9, times 4 is 36, giving 10.36.
			int decs = (int)((timeCode-intime)*100/4+0.5)*4;
			return (double)intime + (double)decs/100 + 0.000000001;
		}    

		/// <summary>
		///	Time code format -> HH:MM:SS:FF
		/// </summary>
		public static string TimeCodeToString(double timeCode)
		{
			bool   bIsNegative = timeCode<0;

			double timecode = Math.Abs(timeCode);
			timecode = Math.Round(timecode,2);

			int sec = (int)timecode;
			int hour = sec/3600;
			int min = (sec - hour*3600)/60;
			int	frame = 0;

			sec -= hour*3600 + min*60;

			double tmp = timecode - (double)(hour*3600 + min*60);
			// The tiny addition keeps products such as 0.48*25 from landing just under 12 and
			// truncating one frame short; 3725.48 gives 01:02:05:12.
			tmp = (tmp-(double)sec)*25+0.000001;
			frame = (int)tmp;

			string retVal=string.Empty;
			if( bIsNegative == true )
			{
				retVal = string.Format("-{0:D2}:{1:D2}:{2:D2}:{3:D2}",hour,min,sec,frame);
			}
			else
			{
				retVal = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}",hour,min,sec,frame);			
			}

			return retVal;
		}

		public static string ReplaceInvalidFileChars(string path)
		{
			string tmp = string.Empty;
			// Null or empty input gives an empty string.
			if(path==string.Empty || path==null)
			{
				return tmp;
			}

			// The dot is replaced too, so "a.b:c" becomes "a_b_c".
			char[]	invalidFileChars = new char[]{'|','\\','/',':','?','*','"','<','>','.'};
			char[]	invalidChars = new char[invalidFileChars.Length + System.IO.Path.InvalidPathChars.Length];

			char[]	tmpChar=null;

			try
			{
				invalidFileChars.CopyTo(invalidChars,0);
				System.IO.Path.InvalidPathChars.CopyTo(invalidChars,invalidFileChars.Length);
				tmpChar = path.ToCharArray();

				for(int i=0; i<tmpChar.Length; i++)
				{
					foreach(char c in invalidChars)
					{
						if(c==tmpChar[i])
						{
							tmpChar[i]='_';
							break;
						}
					}
				}
				System.Text.StringBuilder textBuilder = new System.Text.StringBuilder();
				textBuilder.Append(tmpChar);
				tmp = textBuilder.ToString();
			}
			catch(Exception)
			{
				// On any exception the input is returned unchanged.
				tmp = path;
			}
			finally
			{
			}

			return tmp;
		}

	};

	#endregion
}
