/*
 * Hosts draggable controls as tab pages under a title bar and keeps their tab order in an XML file
 * named from SaveID and the title. Controls arrive through AddIDragingControl, which places them
 * by the saved layout, or by a drop, placed by the tab header under the cursor. Both paths end in
 * InsertTab, which rebuilds every page from the sorted m_iDragingControlList. A Ctrl plus
 * left-button drag on a tab starts a drag of its control. Removal goes through
 * RemoveIDragingControl, also when a held control raises OnRemoveFromParent, and Dispose writes
 * the current order back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using EvtaDor.Controls;

namespace QualeNia
{
	/// <summary>
	/// Summary description for CDraginControlManager.
	/// </summary>
	[System.ComponentModel.Designer("System.Windows.Forms.Design.ParentControlDesigner,System.Design",typeof(System.ComponentModel.Design.IDesigner))]
	public class CDraginControlManager : TitleControl,IDragingControlManager
	{

		#region private member
		private Color3DTabControl tabControl;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private string m_FileName = string.Empty;

		/// <summary>
		/// Holds the DragingTab pages in sort order; InsertTab rebuilds tabControl's pages from it,
		/// so a page must be added to or removed from both.
		/// </summary>
		private System.Collections.ArrayList m_iDragingControlList;

		/// <summary>
		/// Saved title and tab index pairs; null until the first AddIDragingControl reads it, and
		/// SaveConfig writes only once it is set, which also ensures m_FileName has been filled.
		/// </summary>
		private DraginConfigList m_Congig;

		private string m_SaveID = "Playout";

		private ImageList m_ImageList;

		#endregion

		#region Construction
		public CDraginControlManager()
		{

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_iDragingControlList = new ArrayList();
			this.tabControl.SelectedIndexChanged+=new EventHandler(tabControl_SelectedIndexChanged);
			this.tabControl.Visible = false;
			this.tabControl.SlectItemFontColor = Color.FromArgb(189,72,75);
			m_HideWhenEmpty =false;

		}

		public CDraginControlManager(string saveID):this()
		{
			this.m_SaveID = saveID;
		}
		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The tab layout is saved on an explicit Dispose, not from the finalizer, and before
			// the child controls are released.
			if( disposing )
			{
				this.SaveConfig();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new QualeNia.Color3DTabControl();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.tabControl.Color3D = System.Drawing.Color.White;
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.tabControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tabControl.HotTrack = true;
			this.tabControl.ItemBackColor = System.Drawing.Color.Silver;
			this.tabControl.ItemFontColor = System.Drawing.Color.Black;
			this.tabControl.Location = new System.Drawing.Point(0, 20);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelctedItemColor = System.Drawing.Color.LightGray;
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(434, 294);
			this.tabControl.SlectItemFontColor = System.Drawing.Color.Black;
			this.tabControl.TabIndex = 1;
			this.tabControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tabControl_MouseMove);
			
			// 
			// CDraginControlManager
			// 
			this.AllowDrop = true;
			this.BackColor = System.Drawing.Color.FromArgb(215,215,215);
			this.BorderStyle = EBorderStyle.Sunken3D;
			this.Controls.Add(this.tabControl);
			this.Name = "CDraginControlManager";
			this.Size = new System.Drawing.Size(434, 314);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.CDraginControlManager_DragEnter);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.CDraginControlManager_DragDrop);
			this.Controls.SetChildIndex(this.tabControl, 0);
			this.ResumeLayout(false);
		}
		#endregion

		#region Tab control Item Drag and Drop

		private void CDraginControlManager_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only the first offered format is checked; the effect stays at its default, refusing
			// the drop, unless that data is an IDragingControl.
			string[] formats = e.Data.GetFormats();
			string format = string.Empty;
			if(formats !=null)format = formats[0];
			object o = e.Data.GetData(format, true);
			if(o!=null) 
			{
				if(o is IDragingControl)e.Effect = DragDropEffects.Copy|DragDropEffects.Move|DragDropEffects.Scroll;
			}
		}

		private void CDraginControlManager_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Drop coordinates are in screen space; a drop outside every tab header appends, e.g.
			// with three pages the index becomes 3.
			int index = this.GetDropIndex(new Point(e.X, e.Y));
			if(index<0) index = this.tabControl.TabPages.Count;
			string[] formats = e.Data.GetFormats();
			string format = string.Empty;
			if(formats !=null)format = formats[0];
			object o = e.Data.GetData(format, true);
			if(o!=null) 
			{
				if(o is IDragingControl)
				{
					IDragingControl iDragingControl = (IDragingControl)o;
					this.InsertTab(index,iDragingControl);
				}
			}
		}

		private void tabControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left && ModifierKeys == Keys.Control)
			{
				int index = this.tabControl.SelectedIndex;
				if(this.tabControl.SelectedIndex >=0)
				{
					TabPage tabPage = this.tabControl.TabPages[index];
					if(tabPage.Controls.Count>0) 
					{
						Control c = tabPage.Controls[0];
						if(c is IDragingControl)
						{
							IDragingControl idragingControl = (c as IDragingControl);
							// The receiving manager's InsertTab calls RemoveFromParent on the
							// dragged control before placing it.
							if(idragingControl.CanDrag)this.DoDragDrop(idragingControl, DragDropEffects.Copy|DragDropEffects.Move|DragDropEffects.Scroll);
						}
					}
				}
			}
		}
		#endregion

		#region IDragingControlManager Members

		public void AddIDragingControl(IDragingControl iDragingControl)
		{
			if(iDragingControl!=null)
			{
				// The layout file is read once, on the first add, using SaveID and TitleText as
				// they are at that moment.
				if(this.m_Congig ==null)ReadConfig();
				// read tab position from config file
				int index = -1;
				DraginConfig draginConfig = null;
				// With a saved layout, a known title gets its saved index and an unknown title
				// keeps -1; with no saved layout the control is appended at the current page
				// count.
				if(this.m_Congig!=null && this.m_Congig.Count >0)
				{
					draginConfig = this.m_Congig[iDragingControl.Titel];
					if(draginConfig != null)index= draginConfig.TabIndex;
					else if(this.m_Congig.Count ==0)index = this.tabControl.TabPages.Count;
				}
				else if(this.m_Congig.Count ==0)index = this.tabControl.TabPages.Count;
	
				// With -1 the control is appended only if it has no parent, e.g. layout {0:A, 1:B}
				// and a parentless C gives C the key TabPages.Count; a control already placed
				// elsewhere stays there.
				if(index>=0)
					this.InsertTab(index,iDragingControl);
				else if((iDragingControl as Control).Parent==null)
					this.InsertTab(this.tabControl.TabPages.Count,iDragingControl);
			}
		}

		public void AddIDragingControl(IDragingControl iDragingControl,int imageIndex)
		{
			if(iDragingControl!=null)
			{
				// Set before adding because InsertTab copies the image index onto the new page.
				iDragingControl.ImageIndex = imageIndex;
				this.AddIDragingControl(iDragingControl);
			}
		}
		public IDragingControl RemoveIDragingControl(int index)
		{
			IDragingControl iDragingControl = null;
			// An out-of-range index yields null, which the other overload ignores, so null is
			// returned; pages are DragingTab because InsertTab creates them.
			if(index>=0 && index<this.tabControl.TabCount)
				iDragingControl = (this.tabControl.TabPages[index] as DragingTab).iDragingControl;
			this.RemoveIDragingControl(iDragingControl);
			return iDragingControl;
		}
		public void RemoveIDragingControl(IDragingControl iDragingControl)
		{
			if(iDragingControl !=null)
			{
				
				TabPage p = null;
				// The control's parent page is the one InsertTab made; clearing it detaches the
				// control before the page leaves both tabControl and m_iDragingControlList.
				if((iDragingControl as Control).Parent!=null && (iDragingControl as Control).Parent is TabPage)
					p = (iDragingControl as Control).Parent as TabPage;
				if(p!=null)
				{
					p.Controls.Clear();
					this.tabControl.TabPages.Remove(p);
					this.m_iDragingControlList.Remove(p);
				}
			
				iDragingControl.OnRemoveFromParent -=new EventHandler(iDragingControl_OnRemoveFromParent);
				// When the last page goes, the tab control hides, and the whole manager as well if
				// HideWhenEmpty is set.
				if(this.tabControl.TabPages!=null && this.tabControl.TabCount<1)
				{
					this.tabControl.Visible = false;
					if(this.m_HideWhenEmpty)this.Visible = false;
				}
			}
		}

		public void SelectTab(string tabText)
		{

			// Returns early when that tab is already selected; otherwise the first page whose text
			// matches is selected, and with no match the selection stays.
			if(tabControl.TabPages!=null && tabControl.TabPages.Count >0 && tabControl.SelectedTab!=null && tabControl.SelectedTab.Text == tabText)return;
			foreach(TabPage tabPage in tabControl.TabPages)
			{
				if(tabPage.Text == tabText)
				{
					this.tabControl.SelectedTab = tabPage;
					break;
				}
			}
		}
		public void RefreshAllIDragingControls()
		{
			if(tabControl!=null && tabControl.TabPages!=null)
			{
				foreach(TabPage tabPage in tabControl.TabPages)
				{
					if(tabPage.Controls.Count>0 && tabPage.Controls[0] is IDragingControl)(tabPage.Controls[0] as IDragingControl).RefreshControl();
				}
			}
		}

		private bool m_HideWhenEmpty =false;
		public bool HideWhenEmpty
		{
			get
			{
				return m_HideWhenEmpty;
			}
			// True hides the manager only while no pages exist; false always shows it, and the tab
			// control too if it has pages.
			set
			{
				m_HideWhenEmpty = value;
				if(this.m_HideWhenEmpty)
				{
					if(this.tabControl.TabPages!=null && this.tabControl.TabCount<1)
					{
						this.tabControl.Visible = false;
						this.Visible = false;
					}
				}
				else
				{
					this.Visible = true;
					if(this.tabControl.TabPages!=null && this.tabControl.TabCount>0)
						this.tabControl.Visible = true;
				}
			}
		}

		public string SaveID
		{
			get{return this.m_SaveID;}
			set{this.m_SaveID = value;}
		}
		#endregion

		private void iDragingControl_OnRemoveFromParent(object sender, EventArgs e)
		{
			// When a held control raises OnRemoveFromParent, its tab here is removed by the same
			// path as an explicit removal.
			if(sender is IDragingControl)
			{
				this.RemoveIDragingControl(sender as IDragingControl);
			}
		}

		#region Save Config

		private void ReadConfig()
		{
			// The file lies in the application base directory, e.g. SaveID Playout and title Clips
			// give Playout_Clips.xml; a missing or unreadable file gives an empty list, so
			// controls are appended in add order.
			string configPath =AppDomain.CurrentDomain.BaseDirectory+this.m_SaveID+"_"+ this.TitleText+".xml";
			m_FileName = configPath;
			
			m_Congig = DraginConfigList.ReadFromXml(configPath);
			if(m_Congig==null)m_Congig = new DraginConfigList();
		}

		private void SaveConfig()
		{
			if(this.m_Congig!=null)
			{
				// Rebuilt from the live pages; pageIndex counts every page, even one without an
				// IDragingControl, so pages A, empty, B save A as 0 and B as 2.
				this.m_Congig.Clear();
				int pageIndex = 0;
				foreach(TabPage page in this.tabControl.TabPages)
				{
					if(page.Controls.Count>0)
					{
						Control c = page.Controls[0];
						if(c is IDragingControl)
						{
							IDragingControl id = c as IDragingControl;
							this.m_Congig.Add(new DraginConfig(pageIndex,id.Titel));
						}
					}
					
					pageIndex++;
				}
				m_Congig.SaveToXml(this.m_FileName);
			}
		}
		#endregion

		#region private function

		private void InsertTab(int tabIndex, IDragingControl iDragingControl)
		{
			// Detaching comes before subscribing, so the handler added here does not run for this
			// detach, while a manager subscribed earlier can still drop its old tab.
			iDragingControl.RemoveFromParent();
			// add remove event
			iDragingControl.OnRemoveFromParent +=new EventHandler(iDragingControl_OnRemoveFromParent);

			DragingTab dragingTab = new DragingTab(iDragingControl.Titel);
			dragingTab.AllowDrop = true;

			// TabPageIndex is only a sort key, not a position; inserting at 1 when keys 0, 1, 2
			// exist gives two pages keyed 1, whose relative order the unstable ArrayList.Sort
			// leaves open.
			dragingTab.TabPageIndex = tabIndex;
			if(iDragingControl.ImageIndex>=0)dragingTab.ImageIndex = iDragingControl.ImageIndex;
			dragingTab.Controls.Add(iDragingControl as Control);
			
			m_iDragingControlList.Add(dragingTab);
			m_iDragingControlList.Sort();

			if(!this.tabControl.Visible)this.tabControl.Visible = true;
			if(!this.Visible)this.Visible =true;
			// All pages are removed and re-added from the sorted list, so tab order always follows
			// the keys.
			if(tabControl!=null && tabControl.TabPages!=null && tabControl.TabPages.Count>0)tabControl.TabPages.Clear();
			foreach(TabPage dragTab in this.m_iDragingControlList)
				this.tabControl.TabPages.Add(dragTab);
			// Selects the new page wherever it sorted, also when the index was past the end or
			// shared.
			tabControl.SelectedTab = dragingTab;
		}

		private int GetDropIndex(Point dropPoint)
		{
			int index =-1;

			// Converts the screen point to tab control coordinates and returns the first header
			// containing it, or -1 over the page body or outside.
			Point p = this.tabControl.PointToClient(dropPoint);
			for(int i =0; i<tabControl.TabPages.Count;i++)
			{
				if(tabControl.GetTabRect(i).Contains(p))
				{
					index = i;
					break;
				}
			}
			return index;
		}

		#endregion

		#region Tab Event

		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(tabControl.SelectedTab!=null)
			{
				TabPage selTab = tabControl.SelectedTab;
				if(selTab.Controls.Count>0 &&selTab.Controls[0] is IDragingControl)
					(selTab.Controls[0] as IDragingControl).RefreshControl();
			}
		}
		
		#endregion

		public System.Windows.Forms.ImageList ImageList
		{
			get{return this.m_ImageList;}
			set
			{
				this.m_ImageList = value;
				// Passed on so the ImageIndex InsertTab sets on each page can resolve to an image.
				if(this.tabControl!=null)this.tabControl.ImageList =this.m_ImageList;
			}
		}
	}


	#region DraginConfigList Class
	public class DraginConfig
	{
		protected int m_TabIndex;
		protected string m_Titel;
		public DraginConfig()
		{
			m_TabIndex =0;
			m_Titel = string.Empty;
		}

		public DraginConfig(int tabIndex,string titel)
		{
			this.m_TabIndex = tabIndex;
			this.m_Titel= titel;
		}

		public int TabIndex
		{
			get{return m_TabIndex;}
			set{m_TabIndex = value;}
		}

		public string Titel
		{
			get{return m_Titel;}
			set{m_Titel = value;}
		}
	}

	public class DraginConfigList : System.Collections.CollectionBase 
	{
		public DraginConfigList()
		{
		}

		public int Add(DraginConfig draginConfig)
		{
			return List.Add(draginConfig);
			
		}
		public void Remove(DraginConfig draginConfig)
		{
			List.Remove(draginConfig);

		}

		public DraginConfig this[int   index]   { 
			//utility strongly typed accessor 
			get   {   return   (DraginConfig)List[index];   } 
			set   {   List[index]   =   value;   } 
		} 

		/// <summary>
		/// Linear search returning the first entry with that title, or null; titles are how
		/// AddIDragingControl finds saved positions.
		/// </summary>
		public DraginConfig this[string titel]
		{
			get
			{
				DraginConfig draginConfig = null;
				foreach(DraginConfig config in List)
					if(config.Titel == titel)
					{
						draginConfig = config;
						break;
					}
				return draginConfig;
			}
		}

		private int GetTabIndex(string titel)
		{
			DraginConfig draginConfig = this[titel];
			if(draginConfig!=null)return draginConfig.TabIndex;
			
			return -1;
		}

		#region Xml read write
		public void SaveToXml(string fileName)
		{
			try
			{
				Type[] types=new Type[1];
				types[0]=typeof(DraginConfig);
				
				// Any failure, such as an unwritable path, is swallowed, so the layout is simply
				// not saved.
				XmlSerializer serializer = new XmlSerializer(typeof(DraginConfigList),types);
				using(TextWriter textWriter = new StreamWriter(fileName))
					serializer.Serialize(textWriter, this);
			}
			catch(Exception)
			{
			}

		}

		public static DraginConfigList ReadFromXml(string fileName)
		{
			DraginConfigList rList=null;
			try
			{

				// Returns null both for a missing file and for any read or parse error; ReadConfig
				// turns either into an empty list.
				if(File.Exists(fileName))
				{
					Type[] types=new Type[1];
					types[0]=typeof(DraginConfig);

					XmlSerializer serializer =new XmlSerializer(typeof(DraginConfigList),types);
					using(TextReader textReader = new StreamReader(fileName))
						rList = (DraginConfigList)serializer.Deserialize(textReader);
				}
			}
			catch(Exception)
			{
			}
			return rList;
		}
		#endregion
	}


	internal class DragingTab : TabPage,IComparable
	{
		private int m_TabIndex;
		public DragingTab()
		{
			m_TabIndex =0;
		}
		public DragingTab(string titel):base(titel)
		{
			m_TabIndex =0;
		}

		public int TabPageIndex
		{
			get{return m_TabIndex;}
			set{this.m_TabIndex = value;}
		}

		public IDragingControl iDragingControl
		{
			get {return GetIDragingControl();}
		}

		private IDragingControl GetIDragingControl()
		{
			if(base.Controls.Count>0 && base.Controls[0] is IDragingControl)return base.Controls[0] as IDragingControl;
			else return null;
		}

		#region IComparable Members

		public int CompareTo(object obj)
		{
			if(obj is DragingTab)return this.TabPageIndex.CompareTo((obj as DragingTab).TabPageIndex);
			else return 0;
		}
		#endregion
	}
	#endregion
}
