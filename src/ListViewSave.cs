/*
 * Stores list view column layouts as XML files named after a save ID in the application startup
 * folder. Save snapshots each column into a ColumnHederEx; the Read overload taking a
 * PixelListView rebuilds and adds columns from the file, while the other returns the raw snapshot
 * list. ColumnHederEx is the serializable form holding one column's settings.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using QualeNia.PixelListViewControls;
using System.Xml.Serialization;

namespace QualeNia
{
	/// <summary>
	/// Summary description for ListViewSave.
	/// </summary>
	public class ListViewSave
	{
		public ListViewSave()
		{
		}

		public static void Save(PixelColumnCollection columnCollection,string saveID)
		{
			string configPath = Application.StartupPath+"\\"+saveID+".xml";

			ArrayList list = new ArrayList();
			// Columns are written in the order ColumnList.Values yields them, and Read adds them
			// back in file order.
			foreach(PixelListViewColumnHeder column in columnCollection.ColumnList.Values)
			{
				list.Add(new ColumnHederEx(column));
			}
			// Errors while writing are swallowed without any message.
			try
			{
				Type[] types=new Type[1];
				types[0]=typeof(ColumnHederEx);
				
				XmlSerializer serializer = new XmlSerializer(typeof(ArrayList),types);
				TextWriter textWriter = new StreamWriter(configPath);
				serializer.Serialize(textWriter, list);
				textWriter.Close();
			}
			catch(Exception)
			{
			}
		}

		public static bool Read(PixelListView owner,string saveID)
		{
			// True only when the file exists and parses; a parse error is shown in a message box,
			// then the finally block sees a null list and returns false.
			bool res = false;
			string configPath = System.Windows.Forms.Application.StartupPath+"\\"+saveID+".xml";
			ArrayList list =null;
			if(File.Exists(configPath))
			{
			
				try
				{
					Type[] types=new Type[1];
					types[0]=typeof(ColumnHederEx);
				
					XmlSerializer serializer =new XmlSerializer(typeof(ArrayList),types);
					using(TextReader textReader = new StreamReader(configPath))
						list = (ArrayList)serializer.Deserialize(textReader);
				}
				catch(Exception exc)
				{
					MessageBox.Show(exc.ToString());
				}
				finally
				{
					if(list!=null)
					{
						foreach(ColumnHederEx column in list)
						{
							// ColumnID is not passed back, only text, width, alignment and bound
							// property; visibility is applied afterwards, once the column belongs
							// to owner.
							PixelListViewColumnHeder pixelColumn = new PixelListViewColumnHeder(column.Text,column.Width,column.TextAligment,column.BindPropertie);
							owner.AddColumn(pixelColumn);
							if(pixelColumn.Visible != column.Visible)pixelColumn.Visible = column.Visible;
						}
						res =true;
					}
					else res = false;
				}
			}
			return res;
		}

		/// <summary>
		/// Returns null when the file is missing or unreadable, after showing the error in the
		/// latter case.
		/// </summary>
		public static ArrayList Read(string saveID)
		{
			string configPath = System.Windows.Forms.Application.StartupPath+"\\"+saveID+".xml";
			ArrayList list =null;
			if(File.Exists(configPath))
			{
				try
				{
					Type[] types=new Type[1];
					types[0]=typeof(ColumnHederEx);
				
					XmlSerializer serializer =new XmlSerializer(typeof(ArrayList),types);
					using(TextReader textReader = new StreamReader(configPath))
						list = (ArrayList)serializer.Deserialize(textReader);
				}
				catch(Exception exc)
				{
					MessageBox.Show(exc.ToString());
				}
			}
			return list;
		}

	}

    public class ColumnHederEx
    {
		private bool m_ColumnVisible = true;
	
	
		private int m_ColumnID = 0;

		private string m_BindPropertie = string.Empty;

		private string m_Text = string.Empty;
		private int m_Width = 150;
		private System.Windows.Forms.HorizontalAlignment m_TextAligment = HorizontalAlignment.Left;
		/// <summary>
		/// The parameterless constructor and public setters let XmlSerializer create and fill
		/// instances; a fresh one is visible, 150 wide and left-aligned.
		/// </summary>
		public ColumnHederEx()
		{
		}
		public ColumnHederEx(PixelListViewColumnHeder column)
		{
			this.m_ColumnVisible = column.Visible;	
			this.m_ColumnID = column.ColumnID;
			this.m_BindPropertie = column.BindPropertie;
			this.m_Text = column.Text;
			this.m_Width = column.Width;
			this.m_TextAligment = column.TextAlign;
		}

		#region
		public int ColumnID
		{
			get{return this.m_ColumnID;}
			set{this.m_ColumnID =value;}
		}
		public bool Visible
		{
			get{return m_ColumnVisible;}
			set{m_ColumnVisible = value;}
		}
		public string BindPropertie
		{
			get{return this.m_BindPropertie;}
			set{m_BindPropertie = value;}
		}

		public string Text
		{
			get {return m_Text;}
			set{m_Text = value;}
		}

		public int Width
		{
			get {return m_Width;}
			set{m_Width = value;}
		}

		public System.Windows.Forms.HorizontalAlignment TextAligment
		{
			get{return m_TextAligment;}
			set{m_TextAligment = value;}
		}

		#endregion

	}

}
