/*
 * Shows a small dialog where the user picks a map, then a point on that map, then an address, all
 * taken from the tab-separated clienti.txt in the working directory. Choosing a map refills the
 * point list, and choosing a point refills the address list, so selections must be made in that
 * order before Save. Save copies the matching clienti.txt row into the selected row of the parent
 * FP form's smK_EditListView1, then mirrors every row of that list into listView2. At
 * construction, setlanguage reads the config files and swaps control captions from Romanian to the
 * configured language by walking the control tree recursively.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Joaqs.UI;

namespace SELNODEX
{
	/// <summary>
	/// Summary description for edit_point_fp.
	/// </summary>
	public class edit_point_fp : System.Windows.Forms.Form
	{
		private Joaqs.UI.XpButton alege;
		private Joaqs.UI.XpButton save1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		internal System.Windows.Forms.ComboBox punct;
		internal System.Windows.Forms.ComboBox harta;
		internal System.Windows.Forms.ComboBox adresa;
		/// <summary>
		/// Language name read from setari_curente.txt. The default "romana" means the captions are
		/// left untranslated.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Column offset into meniu.txt. It stays 0 when the language is not found in limbaje.txt,
		/// and 0 turns translation off.
		/// </summary>
		internal int index_limbaj=0; //ce limba am pe win 0-ro, 1-eng ....
		/// <summary>
		/// Parent form whose smK_EditListView1, listView2 and indici are read and written by
		/// save1_Click.
		/// </summary>
		internal FP parinte;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		public edit_point_fp(FP parinte)
		{
		
			InitializeComponent();
			// Runs after InitializeComponent because it matches against the captions set there. It
			// does not use parinte, so assigning parinte afterwards is fine.
			setlanguage(0,"","");
			this.parinte=parinte;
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
			this.alege = new Joaqs.UI.XpButton();
			this.punct = new System.Windows.Forms.ComboBox();
			this.save1 = new Joaqs.UI.XpButton();
			this.harta = new System.Windows.Forms.ComboBox();
			this.adresa = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// alege
			// 
			this.alege.BackColor = System.Drawing.Color.LightGray;
			this.alege.Location = new System.Drawing.Point(187, 88);
			this.alege.Name = "alege";
			this.alege.Size = new System.Drawing.Size(102, 22);
			this.alege.TabIndex = 8;
			this.alege.Text = "Exit";
			this.alege.UseVisualStyleBackColor = false;
			this.alege.Click += new System.EventHandler(this.alege_Click);
			// 
			// punct
			// 
			this.punct.BackColor = System.Drawing.Color.PapayaWhip;
			this.punct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.punct.DropDownWidth = 300;
			this.punct.Location = new System.Drawing.Point(133, 30);
			this.punct.Name = "punct";
			this.punct.Size = new System.Drawing.Size(238, 21);
			this.punct.Sorted = true;
			this.punct.TabIndex = 6;
			this.punct.SelectedIndexChanged += new System.EventHandler(this.punct_SelectedIndexChanged);
			// 
			// save1
			// 
			this.save1.BackColor = System.Drawing.Color.LightGray;
			this.save1.Location = new System.Drawing.Point(84, 88);
			this.save1.Name = "save1";
			this.save1.Size = new System.Drawing.Size(102, 22);
			this.save1.TabIndex = 7;
			this.save1.Text = "Save";
			this.save1.UseVisualStyleBackColor = false;
			this.save1.Click += new System.EventHandler(this.save1_Click);
			// 
			// harta
			// 
			this.harta.BackColor = System.Drawing.Color.PapayaWhip;
			this.harta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.harta.DropDownWidth = 300;
			this.harta.Location = new System.Drawing.Point(133, 6);
			this.harta.Name = "harta";
			this.harta.Size = new System.Drawing.Size(238, 21);
			this.harta.Sorted = true;
			this.harta.TabIndex = 6;
			this.harta.SelectedIndexChanged += new System.EventHandler(this.harta_SelectedIndexChanged);
			// 
			// adresa
			// 
			this.adresa.BackColor = System.Drawing.Color.PapayaWhip;
			this.adresa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.adresa.DropDownWidth = 300;
			this.adresa.Location = new System.Drawing.Point(133, 54);
			this.adresa.Name = "adresa";
			this.adresa.Size = new System.Drawing.Size(238, 21);
			this.adresa.Sorted = true;
			this.adresa.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(119, 16);
			this.label1.TabIndex = 9;
			this.label1.Text = "Point";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(119, 16);
			this.label2.TabIndex = 9;
			this.label2.Text = "Map";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(119, 16);
			this.label3.TabIndex = 9;
			this.label3.Text = "Address";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// edit_point_fp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(373, 113);
			this.Controls.Add(this.alege);
			this.Controls.Add(this.punct);
			this.Controls.Add(this.save1);
			this.Controls.Add(this.harta);
			this.Controls.Add(this.adresa);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Name = "edit_point_fp";
			this.Text = "Edit points";
			this.ResumeLayout(false);
		}
		#endregion
		//aici am modif limbajul uilor
		public void ProcessControls(Control ctrl,string oldt,string newt)
		{	
			//am gasit!!!
			if (ctrl.Text==oldt)
			{
				// Only exact, whole-text matches are replaced.
				ctrl.Text=newt;
			}
			//daca controlu are subcontrol trec prin el
			foreach (Control c in ctrl.Controls)
			{
				// Each child is compared here and again as ctrl in its own recursive call. Once a
				// child is renamed it no longer equals oldt, unless newt equals oldt.
				if (c.Text==oldt)
				{
					c.Text=newt;
				}
				//call recursive for control
				if(c.GetType().ToString().ToLower().IndexOf("menustrip")>-1)
					SetToolStripItems(((System.Windows.Forms.MenuStrip)c).Items,oldt,newt);
				// The type is matched by its full name in lower case, so
				// "System.Windows.Forms.ListView" contains "listview". Column headers are not
				// controls, so they are handled here.
				if (c.GetType().ToString().ToLower().IndexOf("listview")>-1)
				{
					//interate through the items of the ListView for its ColumnHeaders
					foreach (ColumnHeader col in ((ListView)c).Columns)
					{
						if (col.Text==oldt)
						{
							col.Text=newt;
						}
					}
				}
				// Recursion follows the nesting of the controls, so controls inside containers are
				// reached at any depth.
				ProcessControls(c,oldt,newt);
			}
		}

		private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt,string newt)
		{
			try
			{
			foreach (object toolItem in dropDownItems)
				{
					// Items that are not ToolStripMenuItem, such as separators, become null and
					// are skipped.
					ToolStripMenuItem item=toolItem as ToolStripMenuItem;
					if(item!=null)
					{
						if (item.Text==oldt)
						{
							item.Text=newt;
						}
						if (item.HasDropDownItems)
						{
							SetToolStripItems(item.DropDownItems,oldt,newt);
						}
					}
				}
			}
			catch(Exception ee)
			{
				// Any exception is only shown to the user and is not rethrown. Items already
				// renamed keep their new text.
				MessageBox.Show(ee.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		internal void setlanguage(int tip,string oldL,string newL)
		{
			// tip 0 is the startup case. It reads the saved language and translates from Romanian.
			// Any other tip translates from oldL to newL.
			if(tip==0)// la init
			{
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"setari_curente.txt"))
				{
					System.IO.StreamReader f2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"setari_curente.txt");
					string sir=null;
					while((sir=f2.ReadLine())!=null)
					{
						// The line must start with "Limbaj:" and be longer than 8 characters. For
						// "Limbaj:\tengleza", Substring(7) gives "\tengleza", and trimming leaves
						// "engleza".
						if(sir.IndexOf("Limbaj:")==0 && sir.Length>8)
						{
							limbaj=sir.Substring(7).Trim().Trim('\t');
							if(limbaj!="romana")//schimb doar daca e alta limba
							{
								//iau indicele limbii
								if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"limbaje.txt"))
								{
									System.IO.StreamReader ff = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"limbaje.txt");
									string sirff=null;
									string[] loc=null;
									while((sirff=ff.ReadLine())!=null)
									{
										loc=sirff.Split('\t');
										// Each limbaje.txt line is read as index, tab, name. The
										// first line whose name matches sets the index. int.Parse
										// throws if that index is not a number.
										if(loc.Length>1 && loc[1]==limbaj)
										{
											index_limbaj=int.Parse(loc[0]);
											break;
										}

									}
									ff.Close();//fac close aici
								}	
								// Index 0 is the Romanian column, so translation runs only for a
								// positive index.
								if(index_limbaj>0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"meniu.txt"))
								{
									System.IO.StreamReader f3 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"meniu.txt");
									string sirf=null;
									string[] vect=null;
									//citesc meniurile	
									while((sirf=f3.ReadLine())!=null)
									{
										vect=sirf.Split('\t');
										// Column 3 of meniu.txt holds the Romanian text and column
										// index_limbaj+3 the target language. A line with too few
										// columns is skipped.
										if (vect.Length > index_limbaj + 3) ProcessControls(this,vect[3],vect[index_limbaj+3]);
									}
									f3.Close();
								}

							}
						}
					}
					f2.Close();
				}
			}
			else// la schimbarea unei limbi
			{
				// Identical names do nothing.
				if(oldL!=newL)
				{
					if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"limbaje.txt"))
					{
						System.IO.StreamReader ff = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"limbaje.txt");
						string sirff=null;
						string[] loc=null;
						int indexOld=-1;
						int indexNew=-1;
						while((sirff=ff.ReadLine())!=null)
						{
							loc=sirff.Split('\t');
							// Because of the else-if, a line that matches oldL is never checked
							// against newL. A later line that matches the same name overwrites the
							// earlier index.
							if(loc.Length>1 && loc[1]==oldL)
							{
								indexOld=int.Parse(loc[0]);
							}
							else if(loc.Length>1 && loc[1]==newL)
							{
								indexNew=int.Parse(loc[0]);
							}

						}
						ff.Close();//fac close aici
						if(indexOld>=0 && indexNew>=0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"meniu.txt") )//vad daca sunt indecsii corecti
						{
							System.IO.StreamReader f3 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"meniu.txt");
							string sirf=null;
							string[] vect=null;
							//citesc meniurile	
							while((sirf=f3.ReadLine())!=null)
							{
								vect=sirf.Split('\t');
								// For indexOld 0 and indexNew 1, a line needs at least 5 columns,
								// and vect[3] is replaced by vect[4] wherever it appears.
								if (vect.Length > Math.Max(indexOld, indexNew) + 3) ProcessControls(this,vect[indexOld+3],vect[indexNew+3]);
							}
							f3.Close();
						}
					}
				}
			}
		}

		private void punct_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This fires again after Items.Clear in harta_SelectedIndexChanged. When SelectedItem
			// is null, nothing is done.
			if (punct.SelectedItem!=null && punct.SelectedItem.ToString().Length>0)
			{
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"clienti.txt"))
				{
					adresa.Items.Clear();
					System.IO.StreamReader f2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"clienti.txt");
					string sir;
					while((sir=f2.ReadLine())!=null)
					{
						string[] temp=sir.Split('\t');
						// Lines of clienti.txt are read as point, map, address, followed by the
						// four values that Save copies. Each line is expected to have at least
						// three tab-separated fields.
						if (temp[1]==harta.Text && temp[0]==punct.Text)
							adresa.Items.Add(temp[2]);
					}
					f2.Close();
				}
				else
				{
					MessageBox.Show("Fisierul clienti.txt a fost sters neautorizat. Contactati furnizorul programului");
				}	
			}
		}

		private void harta_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedItem is used without a null check here, unlike in
			// punct_SelectedIndexChanged.
			if (harta.SelectedItem.ToString().Length>0)
			{
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"clienti.txt"))
				{
					// The address list is not cleared here. It keeps the previous point's
					// addresses until a new point is chosen.
					punct.Items.Clear();
					System.IO.StreamReader f2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"clienti.txt");
					string sir;
					while((sir=f2.ReadLine())!=null)
					{
						string[] temp=sir.Split('\t');
						if (temp[1]==harta.Text)
						{
							punct.Items.Add(temp[0]);
						}
					}
					f2.Close();
				}
				else
				{
					MessageBox.Show("Fisierul clienti.txt a fost sters neautorizat. Contactati furnizorul programului");
				}	
			}
		}

		private void save1_Click(object sender, System.EventArgs e)
		{
			// The fields are checked in the order map, point, address, and only the first empty
			// one is reported.
			if(harta.Text.Length < 1)
			{
				MessageBox.Show("Nu ati selectat nici o harta");
			}
			else if(punct.Text.Length < 1)
			{
				MessageBox.Show("Nu ati selectat nici o punct");
			}
			else if(adresa.Text.Length < 1)
			{
				MessageBox.Show("Nu ati selectat nici o adresa");
			}
			else
			{
				//edita in smk_editlistview noile valori
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"clienti.txt"))
				{
					System.IO.StreamReader f2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"clienti.txt");
					string sir;
					while((sir=f2.ReadLine())!=null)
					{
						string[] temp=sir.Split('\t');
						// Only the first row that matches all three fields is copied. If no row
						// matches, nothing is written to the selected row, but listView2 is still
						// refreshed below.
						if (temp[1]==harta.Text && temp[0]==punct.Text && temp[2]==adresa.Text)
						{
							// Needs at least one selected item in smK_EditListView1 with at least
							// 15 subitems. Only the first selected item is changed.
							parinte.smK_EditListView1.SelectedItems[0].SubItems[0].Text=temp[0];
							parinte.smK_EditListView1.SelectedItems[0].SubItems[1].Text=temp[1];
							parinte.smK_EditListView1.SelectedItems[0].SubItems[2].Text=temp[2];
							//pun si lat lng alt
							parinte.smK_EditListView1.SelectedItems[0].SubItems[11].Text=temp[3];
							parinte.smK_EditListView1.SelectedItems[0].SubItems[12].Text=temp[4];
							parinte.smK_EditListView1.SelectedItems[0].SubItems[13].Text=temp[5];
							parinte.smK_EditListView1.SelectedItems[0].SubItems[14].Text=temp[6];
							break;
						}
					}
					f2.Close();
				}
				else
				{
					MessageBox.Show("Fisierul clienti.txt a fost sters neautorizat. Contactati furnizorul programului");
					// Returning here skips the listView2 refresh.
					return;
				}
				//modif si in view
				string[] vect_ind=parinte.indici.Split('~');
				for(int i=0;i<vect_ind.Length;i++)
				{
					// Every column of listView2 is copied. Both rows need at least
					// listView2.Columns.Count subitems.
					for(int j=0;j<parinte.listView2.Columns.Count;j++)
						parinte.listView2.Items[int.Parse(vect_ind[i])].SubItems[j].Text=parinte.smK_EditListView1.Items[i].SubItems[j].Text;
				}
			
			}
			
		}

		private void alege_Click(object sender, System.EventArgs e)
		{
			// Closes without saving. Changes already made by Save stay in the parent's lists.
			this.Close();
		}
				
	}
}
