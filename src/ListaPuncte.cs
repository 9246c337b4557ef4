/*
 * Shows each GIF from the image/GIF folder under the current directory as a PozaPunct tile in a
 * horizontally scrolling panel, and names each tile from image/puncte_definite.txt. The user ticks
 * exactly one tile, and OK sends its code and picture to the Add_tippunct form given to the
 * constructor. Cancel closes the form without changing that form. setlanguage and ProcessControls
 * translate control captions by exact text match, using columns in config/meniu.txt picked through
 * config/limbaje.txt.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace SELNODEX
{
	public class ListaPuncte : System.Windows.Forms.Form
	{
		#region fields

		private System.Windows.Forms.Panel panel1;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton2;

		/// <summary>
		/// limbaj is read from setari_curente.txt, and the default "romana" skips translation;
		/// index_limbaj stays 0 unless the language is found in limbaje.txt.
		/// </summary>
		internal string limbaj="romana";
		internal int index_limbaj=0;
		//pozele
		internal int nrpoze=0;
		/// <summary>
		/// Holds one tile per GIF in the order GetFiles returned them; a tile's 1-based place in
		/// this array is the position reported by OK.
		/// </summary>
		internal PozaPunct[] pozele=null;

	    /// <summary>
	    /// OK overwrites this form's CodeLabel text and image with the chosen tile.
	    /// </summary>
	    private Add_tippunct parinte=null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion fields

		#region constructor
		public ListaPuncte(Add_tippunct parinte)
		{
			InitializeComponent();
			// The language pass runs before any tile exists, so it only reaches the designer-built
			// controls, never tile texts.
			this.setlanguage(0, "", "");
 
			this.parinte=parinte;
			//citirea imaginilor din director
			FileInfo[] v=(new DirectoryInfo(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "GIF" )).GetFiles("*.gif");
			// Collects the file names joined by tabs, later split back into the images array.
			string x="";
			foreach(FileInfo f in v)
			{
				x+= (x.Length>0 ? "\t" : "")  + f.Name;
			}
			// Joining names with tabs and splitting again drops empty entries, so nrpoze is 0
			// when the folder holds no GIFs.
			string[] images=x.Split(new char[]{'\t'}, StringSplitOptions.RemoveEmptyEntries);
			nrpoze=images.Length;
			// With no GIFs the array is empty and every later loop does nothing.
			pozele=new PozaPunct[nrpoze];

			//construiesc poze

			this.panel1.SuspendLayout();
			for(int i=0;i<nrpoze;i++)
			{
				pozele[i]=new PozaPunct(this);
				// Tiles sit in one row 100 px apart, so the fourth tile is at x=300; the 600 px
				// panel scrolls once there are more than six.
				pozele[i].Location = new System.Drawing.Point(100*i, 0);
				pozele[i].Name = "poza" + (i+1).ToString();
				pozele[i].Size = new System.Drawing.Size(100,140);
				pozele[i].imagine.Image=Image.FromFile(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "GIF" + Path.DirectorySeparatorChar + images[i]);
				// The code is the file name without its extension, whatever the extension's case.
				pozele[i].cod.Text= Path.GetFileNameWithoutExtension(images[i]);
				this.panel1.Controls.Add(pozele[i]);
			}
			panel1.ResumeLayout();

			//scriu denumirile punctelor definite in puncte_definite.txt
			StreamReader sr=File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar  + "puncte_definite.txt");
			string s=null;
			while ((s= sr.ReadLine())!=null)
			{
				// Each line is expected as name, tab, code; lines with fewer than two fields are
				// skipped.
				string[] x1= s.Split('\t');
				if (x1.Length<2) continue;
				for(int i=0;i<nrpoze;i++)
				{
					// Every tile whose code matches takes the name, and a later line with the same
					// code overwrites an earlier one.
					if (pozele[i].cod.Text==x1[1]) pozele[i].denumire.Text=x1[0];
				}
			}
			sr.Close();
		}
		#endregion constructor

		#region methods

		#region Resources

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#endregion Resources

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
			this.xpButton1.Location = new System.Drawing.Point(211, 164);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(82, 24);
			this.xpButton1.TabIndex = 1;
			this.xpButton1.Text = "OK";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(307, 164);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(82, 24);
			this.xpButton2.TabIndex = 1;
			this.xpButton2.Text = "Cancel";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// ListaPuncte
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(600, 191);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.xpButton2);
			this.Name = "ListaPuncte";
			this.Text = "Point list";
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code

		/// <summary>
		/// Recursively replaces every caption exactly equal to oldt with newt on ctrl and all its
		/// descendants. This includes MenuStrip items through SetToolStripItems and ListView column
		/// headers.
		/// </summary>
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
		if (ctrl.Text==oldt)
			{
				ctrl.Text=newt;
			}
		foreach (Control itm in ctrl.Controls)
		{
			if (itm.Text==oldt)
			{
				itm.Text=newt;
			}
			// The control kind is recognised by its runtime type name, lowercased, containing the
			// given text.
			if (itm.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
			{
				SetToolStripItems(((MenuStrip)itm).Items, oldt, newt);
			}
			if (itm.GetType().ToString().ToLower().IndexOf("listview")>=0)
			{
				foreach(ColumnHeader lvc in ((ListView)itm).Columns)
				{
					if (lvc.Text==oldt)
					{
						lvc.Text=newt;
					}
				}
			}
			ProcessControls(itm, oldt, newt);
		}
		}

	/// <summary>
	/// Walks menu items depth-first, renaming exact matches and descending into submenus; entries
	/// that are not ToolStripMenuItem, such as separators, are passed over. Any exception ends the
	/// walk of that collection and is shown in a message box.
	/// </summary>
	private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt, string newt)
			{
			try
				{
				foreach (var dropDownItem in dropDownItems)
					{
					ToolStripMenuItem menuItem = dropDownItem as ToolStripMenuItem;
					if (menuItem != null)
					{
						if (menuItem.Text==oldt)
						{
							menuItem.Text=newt;
						}
						if (menuItem.HasDropDownItems)
						{
							SetToolStripItems(menuItem.DropDownItems, oldt, newt);
						}
					}
			  
					}

				}
				catch(Exception err) 
				{
				MessageBox.Show(err.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

			}

		/// <summary>
		/// With tip 0 it reads the current language from setari_curente.txt and translates from the
		/// Romanian column. With any other tip it translates from oldL's column to newL's. Any
		/// missing config file makes the call do nothing.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL)
		{
		if(tip==0)
		{
		if (System.IO.File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
		{
		//citire limba
		StreamReader sr=File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
		string s=null;
		while ((s= sr.ReadLine())!=null)
		{
			// The line must start with "Limbaj:" and be longer than 8 characters; "Limbaj:
			// english" yields "english" after trimming.
			if (s.IndexOf("Limbaj:")==0 && s.Length>8)
			{
				limbaj=s.Substring(7).Trim().Trim('\t');
				if (limbaj!="romana")
				{
					//caut daca exista fisierul cu limbile disponibile
					if (System.IO.File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
					{

						StreamReader sr2=File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
						string s2=null;
						string[] d=null;
						//1. caut sa am indexul limbii
						while ((s2= sr2.ReadLine())!=null)
						{
							// limbaje.txt lines are index, tab, name; the first match wins, and a
							// non-numeric index makes Int32.Parse throw.
							d=s2.Split('\t');
							if (d.Length>1 && d[1]==limbaj)
							{
								index_limbaj= Int32.Parse(d[0]);
								break;
							}
						}
						sr2.Close();
					}
					// A language not listed in limbaje.txt leaves index_limbaj at 0, which skips
					// the pass.
					if (index_limbaj>0 && System.IO.File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
					{
						//index RO e 0, deci plec de la 1 pt index limbi
						StreamReader sr2a=File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
						string s2a=null;
						string[] d2a=null;
						//3. citesc fiser
						while ((s2a= sr2a.ReadLine())!=null)
						{
							d2a=s2a.Split('\t');
							// meniu.txt holds the Romanian text in column 3 and language N in
							// column N+3. For example, index 2 reads column 5. A line with fewer
							// columns is skipped.
							if (d2a.Length>index_limbaj+3) ProcessControls(this,d2a[3], d2a[index_limbaj+3]);
						}
						sr2a.Close();
					}
				}
			}
		}
		sr.Close();
		}
		}
		//45 de la schimbare limba
		else
		{
		if (oldL!=newL)
		{
		// -1 means not found; both languages must be found before meniu.txt is read.
		int oldL_index=-1;
		int newL_index=-1;
		if (System.IO.File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
		{
		//caut indexul limbilor
		StreamReader sr=File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
		string s=null;
		string[] d=null;
		// No break here, so the last matching line sets each index; the else-if lets a line count
		// only for oldL when it matches both.
		while ((s= sr.ReadLine())!=null)
		{
			d=s.Split('\t');
			if (d.Length>1 && d[1]==oldL)
			{
				oldL_index=Int32.Parse(d[0]);
			}
			else if (d.Length>1 && d[1]==newL)
			{
				newL_index= Int32.Parse(d[0]);
			}
		}
		sr.Close();
		//45.2 dupa ce am cautat indexul limbilor
		if (oldL_index>=0 && newL_index>=0 && System.IO.File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
		{
		StreamReader sr2=File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
		string s2=null;
		string[] d2=null;
		while ((s2= sr2.ReadLine())!=null)
		{
			d2=s2.Split('\t');
			// Indexes 1 and 2 replace the text in column 4 with the text in column 5, so the line
			// needs at least six fields.
			if (d2.Length>Math.Max(oldL_index,newL_index)+3) ProcessControls(this,d2[oldL_index+3], d2[newL_index+3]);
		}
		sr2.Close();
		}
		}
		}
		}
		}
		#endregion methods

		#region events

		#region fila 0

		/// <summary>
		/// Gathers the ticked tiles: codes joined by newlines and 1-based positions joined by ';'.
		/// Exactly one tick is required. Ticking tiles 2 and 5 lists positions 2 and 5 and leaves
		/// the form open.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			int nr=0; string caiimg=""; string pozitii="";
			for(int i=0;i<nrpoze;i++)
			{
				if(pozele[i].CheckBox.Checked)
				{
					nr++;
					 caiimg=caiimg + (caiimg.Length>0 ? "\n" : "") + pozele[i].cod.Text;
					pozitii=pozitii + (pozitii.Length>0 ? ";" : "") + (i+1).ToString();
				}
			}
			if (nr>1)
			{
				MessageBox.Show("Ati selectat mai mult de o imagine, si anume pozitiile: \r\n" + pozitii.Replace(";","\r\n"));
			}
			else if (nr==0)
			{
				MessageBox.Show("Nu ati selectat nici o imagine");
			}
			else
			{
			// With a single tick caiimg holds just that one code, with no separator.
			parinte.CodeLabel.Text=caiimg;
			// The file name is rebuilt from the code, which is the file name without its extension.
			parinte.imagine.Image=Image.FromFile(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "GIF" + Path.DirectorySeparatorChar + caiimg + ".gif");
			// The form closes only after a valid single selection.
			this.Close();
			}
		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion fila 0


		#endregion events
	}


}
