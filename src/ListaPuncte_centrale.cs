/*
 * A Windows Forms dialog shows the GIF files from the image/GIF folder as checkable tiles, labels
 * each one with a name from puncte_definite_centrale.txt, and on OK writes the single checked code
 * and its picture back into the owning form. The constructor first applies the interface language.
 * It then builds the tiles and fills in their names. setlanguage reads the config files and passes
 * each caption pair to ProcessControls, which walks the control tree and uses SetToolStripItems
 * for menus. Three IComparer classes sort list view items by one column, as text, whole numbers or
 * numbers, and negate the result for descending order.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace SELNODEX
{
	/// <summary>
	/// Summary description for ListaPuncte_centrale.
	/// </summary>
	public class ListaPuncte_centrale : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton2;
		/// <summary>
		/// Holds the language name read from setari_curente.txt, and stays "romana" when the file
		/// or its Limbaj line is missing.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Holds the language's index from limbaje.txt; it stays 0 for "romana" or an unknown
		/// language, and 0 means no captions are translated.
		/// </summary>
		internal int index_limbaj=0;
		internal int nrpoze=0;
		/// <summary>
		/// Has nrpoze entries, and entry i is shown to the user as position i+1.
		/// </summary>
		internal PozaPunct_centrale[] pozele=null;
		/// <summary>
		/// Receives the chosen code and image when OK succeeds.
		/// </summary>
		private Add_tippunct_centrale parinte=null;
		private System.ComponentModel.Container components = null;

		public ListaPuncte_centrale(Add_tippunct_centrale parinte)
		{
			InitializeComponent();
			// This runs before any tiles exist, so only the buttons and the window title can be
			// translated here, not the tile captions.
			this.setlanguage(0,"","");
			this.parinte=parinte;
			
			// The folder is resolved from the current working directory, not from the executable's
			// folder.
			System.IO.DirectoryInfo dir=new System.IO.DirectoryInfo(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"image"+System.IO.Path.DirectorySeparatorChar+"GIF");
			string nume_fisiere="";
			// The file names are joined with tabs and split again. Empty entries are dropped, so
			// with no GIF files nrpoze is 0.
			foreach(System.IO.FileInfo x in dir.GetFiles("*.gif"))
				nume_fisiere+=(nume_fisiere.Length>0?"\t":"")+x.Name;
			String[] poze=nume_fisiere.Split(new char[]{'\t'},StringSplitOptions.RemoveEmptyEntries);
			nrpoze=poze.Length;
			this.pozele=new PozaPunct_centrale[this.nrpoze];
			this.panel1.SuspendLayout();
			for(int i=0;i<this.nrpoze;i++)
			{
				this.pozele[i]=new PozaPunct_centrale(this);
				// Tiles sit in one row, 100 pixels apart, so the third tile (i=2) lands at x=200;
				// the panel's AutoScroll lets the user reach tiles beyond its 600-pixel width.
				this.pozele[i].Location=new System.Drawing.Point(100*(i),0);
				this.pozele[i].Name="poza"+(i+1).ToString();
				this.pozele[i].Size=new System.Drawing.Size(100, 140);
				this.pozele[i].imagine.Image=System.Drawing.Image.FromFile(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"image"+System.IO.Path.DirectorySeparatorChar+"GIF"+System.IO.Path.DirectorySeparatorChar+poze[i]);
				// The code is the file name without its extension, whatever the extension's case.
				this.pozele[i].cod.Text=System.IO.Path.GetFileNameWithoutExtension(poze[i]);
				this.panel1.Controls.Add(this.pozele[i]);
			}
			this.panel1.ResumeLayout();
			// There is no existence check here, so this file must be present or the constructor
			// throws.
			System.IO.StreamReader tf=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"image"+System.IO.Path.DirectorySeparatorChar+"puncte_definite_centrale.txt");
			string tline=null;
			while((tline=tf.ReadLine())!=null)
			{
				// Each line is read as a name, a tab, then a code; a line without a tab makes
				// arr1[1] throw.
				String[] arr1 = tline.Split('\t');
				for(int i=0;i<this.nrpoze;i++)
				{
					// The match is an exact, case-sensitive comparison; if several lines carry the
					// same code, the last one read sets the name.
					if(this.pozele[i].cod.Text==arr1[1])this.pozele[i].denumire.Text=arr1[0];
				}
			}
			tf.Close();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(600, 160);
			this.panel1.TabIndex = 0;
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(210, 164);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(85, 24);
			this.xpButton1.TabIndex = 1;
			this.xpButton1.Text = "OK";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(306, 164);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(85, 24);
			this.xpButton2.TabIndex = 1;
			this.xpButton2.Text = "Cancel";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// ListaPuncte_centrale
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(600, 191);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.xpButton2);
			this.Name = "ListaPuncte_centrale";
			this.Text = "Central point list";
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Recursively replaces an exact caption oldt with newt on this control, on each
		/// descendant, on menu strip items and on list view column headers.
		/// </summary>
		public void ProcessControls(System.Windows.Forms.Control ctrl,string oldt,string newt)
		{
			if(ctrl.Text==oldt)
			{
				ctrl.Text=newt;
			}
			foreach(System.Windows.Forms.Control x in ctrl.Controls)
			{
				if(x.Text==oldt)
				{
					x.Text=newt;
				}
				// Menu strips are found by their type name, and their items are not child
				// controls, so they need a separate walk.
				if(x.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
				{
					SetToolStripItems(((System.Windows.Forms.MenuStrip)x).Items,oldt,newt);
				}
				if(x.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
					foreach(System.Windows.Forms.ColumnHeader c in ((System.Windows.Forms.ListView)x).Columns)
					{
						if(c.Text==oldt)c.Text=newt;
					}
				}
				ProcessControls(x,oldt,newt);
			}
		}
		/// <summary>
		/// Descends into each menu item's drop-down list; items that are not ToolStripMenuItem,
		/// such as separators, are skipped, and any exception is shown in a message box instead of
		/// being thrown.
		/// </summary>
		private void SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems,string oldt,string newt) 
		{
			try
			{

				foreach (var item in dropDownItems) 
				{
					var tsmitem = item as System.Windows.Forms.ToolStripMenuItem;
					if (tsmitem != null) 
					{
						if(tsmitem.Text==oldt)
						{
							tsmitem.Text=newt;
						}
						if (tsmitem.HasDropDownItems) 
						{
							this.SetToolStripItems(tsmitem.DropDownItems,oldt,newt);
						}
					}
				}
			}
			catch(Exception er)
			{
				System.Windows.Forms.MessageBox.Show(er.Message,"SetToolStripItems",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}
		/// <summary>
		/// When tip is 0, the saved language is applied to captions that are still in Romanian; for
		/// any other tip, captions are switched from language oldL to newL.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL)
		{
			if(tip==0)
			{
				//citirea limbajului 
				if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt"))
				{
					System.IO.StreamReader tf=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt");
					string tline=null;
					while((tline=tf.ReadLine())!=null)
					{
						// "Limbaj:" is 7 characters, so the length test needs at least two
						// characters after the colon; for "Limbaj:\tengleza", Substring(7) gives
						// "\tengleza" and Trim() returns "engleza".
						if((tline.IndexOf("Limbaj:")==0)&&(tline.Length>8))
						{
							limbaj=tline.Substring(7).Trim().Trim('\t');
							if(limbaj!="romana")
							{
								if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt"))
								{
									System.IO.StreamReader sf=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
									string sline=null;
									string[] arr=null;
									while((sline=sf.ReadLine())!=null)
									{
										// Each line of limbaje.txt is read as a numeric index, a
										// tab, then a language name; a non-numeric index makes
										// int.Parse throw.
										arr=sline.Split('\t');
										if((arr.Length>1)&&(arr[1]==limbaj))
										{
											index_limbaj=int.Parse(arr[0]);
											break;
										}
									}
									sf.Close();
								}
								if((index_limbaj>0)&&System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt"))
								{
									System.IO.StreamReader sf=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
									string sline=null;
									string[] arr=null;
									while((sline=sf.ReadLine())!=null)
									{
										arr=sline.Split('\t');
										// In meniu.txt, column 3 holds the Romanian caption and
										// column index+3 holds its translation; for index 2 the
										// line needs at least 6 columns, and column 5 replaces
										// column 3.
										if (arr.Length > index_limbaj + 3) ProcessControls(this,arr[3],arr[index_limbaj+3]);
									}
									sf.Close();
								}
							}
						}
					}
					tf.Close();	
				}
			}
			else
			{
				if(oldL!=newL)
				{
					//incarcarea fisierului in care se schimba limbajul
					if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt"))
					{
						System.IO.StreamReader sf=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
						string sline=null;
						string[] arr=null;
						// -1 marks a language not yet found; unlike the tip 0 path, index 0 is
						// accepted here.
						int index_limbaj_old=-1;
						int index_limbaj_new=-1;
						while((sline=sf.ReadLine())!=null)
						{
							arr=sline.Split('\t');
							if((arr.Length>1)&&(arr[1]==oldL))
							{
								index_limbaj_old=int.Parse(arr[0]);
							}
							else
								if((arr.Length>1)&&(arr[1]==newL))
							{
								index_limbaj_new=int.Parse(arr[0]);
							}
						}
						sf.Close();
						if((index_limbaj_old>=0)&&(index_limbaj_new>=0)&&System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt"))
						{
							System.IO.StreamReader sff=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
							string ssline=null;
							string[] arrr=null;
							while((ssline=sff.ReadLine())!=null)
							{
								arrr=ssline.Split('\t');
								// Both columns must exist on the line; with an old index of 1 and
								// a new index of 2, column 4 is replaced by column 5. The limbaj
								// and index_limbaj fields are not updated by this path.
								if (arrr.Length > Math.Max(index_limbaj_old, index_limbaj_new) + 3) ProcessControls(this,arrr[index_limbaj_old+3],arrr[index_limbaj_new+3]);
							}
							sff.Close();
						}
					}
				}
			}
		}

		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			// Counts the checked tiles, joins their codes with newlines, and joins their 1-based
			// positions with semicolons.
			int nr=0;
			string cod="";
			string poz="";
			for(int i=0;i<this.nrpoze;i++)
			{
				if(this.pozele[i].CheckBox.Checked==true)
				{
					nr++;
					cod+=(cod.Length>0?"\n":"")+this.pozele[i].cod.Text;
					poz=poz+(poz.Length>0?";":"")+(i+1).ToString();
				}				
			}
			if(nr>1)
			{
				// Each chosen position appears on its own line, so checking tiles 2 and 5 lists
				// "2" and "5".
				System.Windows.Forms.MessageBox.Show("Ati selectat mai mult de o imagine, si anume pozitiile: \r\n"+poz.Replace(";","\r\n"));
			}
			else if(nr==0)
			{
				System.Windows.Forms.MessageBox.Show("Nu ati selectat nici o imagine");
			}
			else
			{
				// Exactly one tile is checked here, so cod holds a single code with no separator.
				this.parinte.codeLabel.Text=cod;
				this.parinte.imagine.Image=System.Drawing.Image.FromFile(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"image"+System.IO.Path.DirectorySeparatorChar+"GIF"+System.IO.Path.DirectorySeparatorChar+cod+".gif");
				this.Close();
			}
		}

		/// <summary>
		/// Closes the dialog without changing the parent form.
		/// </summary>
		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
	public class ListViewTextSort : IComparer
	{
		/// <summary>
		/// Index into SubItems, where 0 is the item's own text.
		/// </summary>
		private int m_column;
		private bool m_ascending;
		
		public ListViewTextSort(int sortColumn, bool ascending)
		{
			m_column = sortColumn;
			m_ascending = ascending;
		}
		public int Compare(Object lhs, Object rhs)
		{
			ListViewItem li1 = lhs as ListViewItem;
			ListViewItem li2 = rhs as ListViewItem;

			// Anything that is not a ListViewItem compares as equal.
			if(li1==null || li2==null) return 0;

			// Get the item text
			ListViewItem.ListViewSubItemCollection item1 = li1.SubItems;
			ListViewItem.ListViewSubItemCollection item2 = li2.SubItems;
			
			// Get the text corresponding to the column
			string itemString1 = (item1.Count>m_column) ? item1[m_column].Text : string.Empty;
			string itemString2 = (item2.Count>m_column) ? item2[m_column].Text : string.Empty;

			
			int result = 0;
			// If either text is empty, OnCompare is skipped, so the numeric subclasses never parse
			// an empty string; for "" against "5" the result is negative, which puts empty cells
			// first when ascending.
			if(itemString1.Length==0 || itemString2.Length==0)result = itemString1.CompareTo(itemString2);
			else result = OnCompare(itemString1, itemString2);
			
			// Reverse the sort if descending
			if(!m_ascending)result = -result;
			return result;
		}
		
		protected virtual int OnCompare(string lhs, string rhs)
		{
			// A case-sensitive comparison using the current culture.
			return string.Compare(lhs, rhs, false);
		}
	}
	/// <summary>
	/// Compares list view items by the whole number in one column; text that is not a number
	/// compares as text.
	/// </summary>
	public class ListViewInt32Sort : ListViewTextSort
	{
		public ListViewInt32Sort(int sortColumn, bool ascending) : base(sortColumn, ascending)
		{
		}
		protected override int OnCompare(string lhs, string rhs)
		{
			int n1, n2;
			// Both texts must parse for a numeric comparison: "10" against "9" gives a positive
			// result, where the text comparison would put "10" first; if only one text parses, the
			// pair compares as text.
			if(Int32.TryParse(lhs, out n1) && Int32.TryParse(rhs, out n2))return n1.CompareTo(n2);
			return base.OnCompare(lhs, rhs);
		}
	}
	/// <summary>
	/// Compares list view items by the number in one column; text that is not a number compares
	/// as text.
	/// </summary>
	public class ListViewDoubleSort : ListViewTextSort
	{
		public ListViewDoubleSort(int sortColumn, bool ascending) : base(sortColumn, ascending)
		{
		}
		protected override int OnCompare(string lhs, string rhs)
		{
			double n1, n2;
			// Parsing uses the current culture's number format; "2.5" against "10" compares as
			// numbers where both parse, and falls back to text otherwise.
			if(Double.TryParse(lhs, out n1) && Double.TryParse(rhs, out n2))return n1.CompareTo(n2);
			return base.OnCompare(lhs, rhs);
		}
	}
}
