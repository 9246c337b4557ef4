/*
 * A dialog that deletes rows from the parent form's listView1 and then rewrites clienti.txt in the
 * working directory from the rows that remain. Four radio buttons choose the scope: the selected
 * row, every row, rows whose column 8 equals the type picked in tipuri, or rows whose column 1
 * equals the map picked in harti. Each combo box is shown only while its radio button is checked.
 * On construction, setlanguage reads the config files and relabels the form by replacing control
 * texts that match one meniu.txt column with another. It walks controls, menu strips and list view
 * headers recursively.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;

namespace SELNODEX
{
	public class delpuncte : System.Windows.Forms.Form 
	{
		private System.Windows.Forms.Panel panel1;
		internal Joaqs.UI.XpButton xpButton1;
		internal Joaqs.UI.XpRadioButton selected;
		internal Joaqs.UI.XpRadioButton all;
		internal Joaqs.UI.XpRadioButton type;
		internal Joaqs.UI.XpComboBox tipuri;
		internal Joaqs.UI.XpRadioButton map;
		internal Joaqs.UI.XpComboBox harti;
		/// <summary>
		/// Language name taken from the "Limbaj:" line of setari_curente.txt. While it stays
		/// "romana", startup relabelling is skipped entirely.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Number of the configured language from limbaje.txt. At startup it picks the meniu.txt
		/// column, and the value 0 means no relabelling.
		/// </summary>
		internal int index_limbaj=0;
		/// <summary>
		/// Owner of the listView1 that the Delete button edits. It is assigned after setlanguage
		/// runs, so setlanguage must not use it, and it must be non-null before the button is
		/// clicked.
		/// </summary>
		private geofpuncte parinte=null;
		
		private System.ComponentModel.Container components = null;

		public delpuncte(geofpuncte parinte)
		{
			// The controls must exist with their designer texts before setlanguage runs, because
			// relabelling finds controls by matching that text exactly.
			InitializeComponent();
			setlanguage(0,"","");
			this.parinte=parinte;
		}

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

		private void InitializeComponent ()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.selected = new Joaqs.UI.XpRadioButton();
			this.all = new Joaqs.UI.XpRadioButton();
			this.type = new Joaqs.UI.XpRadioButton();
			this.map = new Joaqs.UI.XpRadioButton();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.tipuri = new Joaqs.UI.XpComboBox();
			this.harti = new Joaqs.UI.XpComboBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.selected);
			this.panel1.Controls.Add(this.all);
			this.panel1.Controls.Add(this.type);
			this.panel1.Controls.Add(this.map);
			this.panel1.Location = new System.Drawing.Point(6, 10);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(104, 98);
			this.panel1.TabIndex = 0;
			// 
			// selected
			// 
			this.selected.Checked = true;
			this.selected.Location = new System.Drawing.Point(4, 4);
			this.selected.Name = "selected";
			this.selected.Size = new System.Drawing.Size(98, 24);
			this.selected.TabIndex = 0;
			this.selected.TabStop = true;
			this.selected.Text = "Selected";
			// 
			// all
			// 
			this.all.Location = new System.Drawing.Point(4, 26);
			this.all.Name = "all";
			this.all.Size = new System.Drawing.Size(98, 24);
			this.all.TabIndex = 0;
			this.all.Text = "All";
			// 
			// type
			// 
			this.type.Location = new System.Drawing.Point(4, 50);
			this.type.Name = "type";
			this.type.Size = new System.Drawing.Size(98, 24);
			this.type.TabIndex = 0;
			this.type.Text = "Type";
			// Wiring this handler keeps tipuri visible only while the Type option is checked; map
			// is wired the same way for harti.
			this.type.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// map
			// 
			this.map.Location = new System.Drawing.Point(4, 74);
			this.map.Name = "map";
			this.map.Size = new System.Drawing.Size(98, 24);
			this.map.TabIndex = 0;
			this.map.Text = "Map";
			this.map.CheckedChanged += new System.EventHandler(this.map_CheckedChanged);
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(98, 126);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(97, 24);
			this.xpButton1.TabIndex = 2;
			this.xpButton1.Text = "Delete";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// tipuri
			// 
			this.tipuri.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tipuri.Location = new System.Drawing.Point(116, 64);
			this.tipuri.Name = "tipuri";
			this.tipuri.Size = new System.Drawing.Size(170, 21);
			this.tipuri.TabIndex = 3;
			this.tipuri.Visible = false;
			// 
			// harti
			// 
			this.harti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.harti.Location = new System.Drawing.Point(116, 88);
			this.harti.Name = "harti";
			this.harti.Size = new System.Drawing.Size(170, 21);
			this.harti.TabIndex = 3;
			this.harti.Visible = false;
			// 
			// delpuncte
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 151);
			this.Controls.Add(this.tipuri);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.harti);
			this.Name = "delpuncte";
			this.Text = "delpuncte";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Replaces every text equal to oldt with newt on ctrl and all its descendants, depth
		/// first. The match is exact and case-sensitive. Because the calls for different meniu.txt
		/// rows run in sequence, a control renamed to a value that a later row uses as its old text
		/// is renamed again.
		/// </summary>
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			if (ctrl.Text==oldt)
			{
				ctrl.Text=newt;
			}
			foreach (Control c in ctrl.Controls)
			{
				if (c.Text==oldt)
				{
					c.Text=newt;
				}
				
				// Menu items and column headers are not in the Controls collection, so they need
				// separate walks. This branch is chosen by the lowercased full type name
				// containing "menustrip".
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
				{
					this.SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
				}


				// Column headers are relabelled here; the list items themselves are left
				// untouched.
				if (c.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
					foreach (ColumnHeader h in ((ListView)c).Columns)
					{
						if (h.Text==oldt)
						{
							h.Text=newt;
						}
					}
				}
				// The recursive call checks c's own text again, but after a replacement that text
				// equals newt, so it only changes again when oldt equals newt.
				this.ProcessControls(c,oldt,newt);

			}
		}

		/// <summary>
		/// Walks a menu tree and relabels only ToolStripMenuItem entries. Other item kinds, such as
		/// separators, are skipped, and their drop-downs are not visited. Any exception shows a
		/// message box and stops the walk at the level where it was caught.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt, string newt)
		{
			try
			{
				foreach (object o in dropDownItems)
				{
					ToolStripMenuItem menuItem = o as ToolStripMenuItem;
					if (menuItem != null)
					{

						if (menuItem.Text==oldt)
						{
							menuItem.Text=newt;
						}

						if (menuItem.HasDropDownItems) 
						{ 
							this.SetToolStripItems(menuItem.DropDownItems,oldt,newt);
						} 
					} 
				}

			}
			catch(Exception er){MessageBox.Show(er.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);}

		}

		/// <summary>
		/// With tip 0 the configured language is read and applied to the designer texts. Any other
		/// tip switches labels that are currently in oldL to newL, and oldL and newL are looked up
		/// by name in limbaje.txt.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL)
		{
			if(tip==0)
			{
				// All config paths are built from the current working directory, so the files are
				// found only when the process starts in the right folder.
				if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt"))
				{
					StreamReader pR=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
					string readLine=null;
					while((readLine=pR.ReadLine())!=null)
					{
						// The line must start with "Limbaj:" (7 characters) and be longer than 8.
						// For example, "Limbaj:\tenglish" gives Substring(7) = "\tenglish", which
						// trims to "english".
						if(readLine.IndexOf("Limbaj:")==0 && readLine.Length>8)
						{
							// Reading continues after a match, so several Limbaj lines each
							// trigger their own lookup and relabel pass.
							limbaj=readLine.Substring(7).Trim().Trim('\t');
							if(limbaj!="romana")
							{
								if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt"))
								{
									StreamReader pR2=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
									string readLine2=null;
									string[] items2=null;
									while((readLine2=pR2.ReadLine())!=null)
									{
										items2=readLine2.Split('\t');
										// limbaje.txt rows are "number<TAB>name", and the first
										// row with a matching name wins. A non-numeric first
										// column makes int.Parse throw.
										if(items2.Length>1 && items2[1]==limbaj)
										{
											index_limbaj=int.Parse(items2[0]);
											break;
										}
									}
									pR2.Close();
								}
								// Unlike the switch branch, index 0 is excluded here, so language
								// 0 is never applied at startup.
								if(index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
								{
									StreamReader pR2=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
									string readLine2=null;
									string[] items2=null;
									while((readLine2=pR2.ReadLine())!=null)
									{
										// In each meniu.txt row, column 3 holds the text shown now
										// and column index+3 holds that language's text. A row with
										// fewer columns is skipped.
										items2=readLine2.Split('\t');
										// For example, with index_limbaj = 2 a row needs at least
										// 6 columns, and every text equal to items2[3] becomes
										// items2[5].
										if (items2.Length > index_limbaj + 3) ProcessControls(this,items2[3],items2[index_limbaj+3]);
									}
									pR2.Close();
								}
							}
						}
					}
					pR.Close();
				}
			}
			else
			{
				// Equal names skip all file reading. The else-if below can only miss a row because
				// oldL and newL differ, so a row matches at most one of them.
				if(oldL!=newL)
				{
					if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt"))
					{
						StreamReader pR2=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
						string readLine2=null;
						string[] items2=null;
						int indx_old=-1;
						int indx_new=-1;
						while((readLine2=pR2.ReadLine())!=null)
						{
							items2=readLine2.Split('\t');
							// If a name appears on several rows, the last matching row's number is
							// kept.
							if(items2.Length>1 && items2[1]==oldL)
							{
								indx_old=int.Parse(items2[0]);
							}
							else if(items2.Length>1 && items2[1]==newL)
							{
								indx_new=int.Parse(items2[0]);
							}
						}
						pR2.Close();
						// Both languages must have been found. Index 0 is allowed here, which maps
						// to column 3 itself.
						if(indx_old>=0 && indx_new>=0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
						{
							StreamReader pR=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
							string readLine=null;
							string[] items=null;
							while((readLine=pR.ReadLine())!=null)
							{
								items=readLine.Split('\t');
								// For example, indx_old = 0 and indx_new = 2 require more than 5
								// columns, and items[3] texts are replaced by items[5].
								if (items.Length > Math.Max(indx_old, indx_new) + 3) ProcessControls(this,items[indx_old+3],items[indx_new+3]);
							}
							pR.Close();
						}

					}
				}
			}

		}

		/// <summary>
		/// Acts on whichever radio button is checked, first match in the order selected, all, type,
		/// map. After any deletion it rewrites clienti.txt completely from listView1's current
		/// rows.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			if(this.selected.Checked)
			{
				if(this.parinte.listView1.SelectedItems.Count<1)
				{
					MessageBox.Show("You have no item selected");
				}
				else
				{
					// Only the first selected row is removed, even when several are selected.
					this.parinte.listView1.Items.RemoveAt(this.parinte.listView1.SelectedIndices[0]);
					// CreateText overwrites clienti.txt, and every remaining row is written as 21
					// tab-separated subitems (0 through 20). Every row must have at least 21
					// subitems, or the indexing throws partway, leaving the file partly written.
					using (StreamWriter outputFile = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti.txt"))
					{
						for (int i=0;i<this.parinte.listView1.Items.Count;i++)
						{
							outputFile.WriteLine(this.parinte.listView1.Items[i].SubItems[0].Text+"\t"+this.parinte.listView1.Items[i].SubItems[1].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[2].Text+"\t"+this.parinte.listView1.Items[i].SubItems[3].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[4].Text+"\t"+this.parinte.listView1.Items[i].SubItems[5].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[6].Text+"\t"+this.parinte.listView1.Items[i].SubItems[7].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[8].Text+"\t"+this.parinte.listView1.Items[i].SubItems[9].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[10].Text+"\t"+this.parinte.listView1.Items[i].SubItems[11].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[12].Text+"\t"+this.parinte.listView1.Items[i].SubItems[13].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[14].Text+"\t"+this.parinte.listView1.Items[i].SubItems[15].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[16].Text+"\t"+this.parinte.listView1.Items[i].SubItems[17].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[18].Text+"\t"+this.parinte.listView1.Items[i].SubItems[19].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[20].Text);
							outputFile.Flush();
						}

					}
					MessageBox.Show("The point was deleted");
				}
			}
			else if(this.all.Checked)
			{
				if(MessageBox.Show("You really want to delete all points?", "My Application",MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
				{
					// After Clear the write loop below runs zero times, so clienti.txt is
					// truncated to an empty file.
					this.parinte.listView1.Items.Clear();
					using (StreamWriter outputFile = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti.txt"))
					{
						for (int i=0;i<this.parinte.listView1.Items.Count;i++)
						{
							outputFile.WriteLine(this.parinte.listView1.Items[i].SubItems[0].Text+"\t"+this.parinte.listView1.Items[i].SubItems[1].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[2].Text+"\t"+this.parinte.listView1.Items[i].SubItems[3].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[4].Text+"\t"+this.parinte.listView1.Items[i].SubItems[5].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[6].Text+"\t"+this.parinte.listView1.Items[i].SubItems[7].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[8].Text+"\t"+this.parinte.listView1.Items[i].SubItems[9].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[10].Text+"\t"+this.parinte.listView1.Items[i].SubItems[11].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[12].Text+"\t"+this.parinte.listView1.Items[i].SubItems[13].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[14].Text+"\t"+this.parinte.listView1.Items[i].SubItems[15].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[16].Text+"\t"+this.parinte.listView1.Items[i].SubItems[17].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[18].Text+"\t"+this.parinte.listView1.Items[i].SubItems[19].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[20].Text);
							outputFile.Flush();
						}

					}
					MessageBox.Show("All points was deleted");
				}

			}
			else if(this.type.Checked)
			{
				if(this.tipuri.SelectedIndex<0)
				{
					MessageBox.Show("Nu aveti nici un tip de punct selectat!");
				}
				else if(MessageBox.Show("You really want to delete all points of "+this.tipuri.Text+" type?", "My Application",MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
				{
					// The loop runs backwards so RemoveAt does not shift rows not yet visited. For
					// example, with 5 rows removing index 3 leaves indices 0 to 2 unchanged for
					// the next passes.
					for(int i=this.parinte.listView1.Items.Count-1;i>=0;i--)
					{
						// Column 8 is compared with the chosen type ignoring case, so "Shop"
						// matches "shop".
						if(this.parinte.listView1.Items[i].SubItems[8].Text.ToLower()==this.tipuri.Text.ToLower())
						{
							this.parinte.listView1.Items.RemoveAt(i);
						}
					}
					// Runs only after the user confirms. Rows were already removed from the view
					// above, so the file mirrors the view.
					using (StreamWriter outputFile = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti.txt"))
					{
						for (int i=0;i<this.parinte.listView1.Items.Count;i++)
						{
							outputFile.WriteLine(this.parinte.listView1.Items[i].SubItems[0].Text+"\t"+this.parinte.listView1.Items[i].SubItems[1].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[2].Text+"\t"+this.parinte.listView1.Items[i].SubItems[3].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[4].Text+"\t"+this.parinte.listView1.Items[i].SubItems[5].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[6].Text+"\t"+this.parinte.listView1.Items[i].SubItems[7].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[8].Text+"\t"+this.parinte.listView1.Items[i].SubItems[9].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[10].Text+"\t"+this.parinte.listView1.Items[i].SubItems[11].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[12].Text+"\t"+this.parinte.listView1.Items[i].SubItems[13].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[14].Text+"\t"+this.parinte.listView1.Items[i].SubItems[15].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[16].Text+"\t"+this.parinte.listView1.Items[i].SubItems[17].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[18].Text+"\t"+this.parinte.listView1.Items[i].SubItems[19].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[20].Text);
							outputFile.Flush();
						}

					}
					MessageBox.Show("All points of "+this.tipuri.Text+" type was deleted");
				}
			}
			else if(this.map.Checked)
			{
				if(this.harti.SelectedIndex<0)
				{
					MessageBox.Show("Nu aveti nici harta selectata!");
				}
				else if(MessageBox.Show("You really want to delete all points from "+this.harti.Text+" map?", "My Application",MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
				{
					// Same backward removal as the type branch, but it matches column 1 against
					// the chosen map name, ignoring case.
					for(int i=this.parinte.listView1.Items.Count-1;i>=0;i--)
					{
						if(this.parinte.listView1.Items[i].SubItems[1].Text.ToLower()==this.harti.Text.ToLower())
						{
							this.parinte.listView1.Items.RemoveAt(i);
						}
					}
					// Rewrites the file with the same 21-column layout used by the other branches.
					using (StreamWriter outputFile = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti.txt"))
					{
						for (int i=0;i<this.parinte.listView1.Items.Count;i++)
						{
							outputFile.WriteLine(this.parinte.listView1.Items[i].SubItems[0].Text+"\t"+this.parinte.listView1.Items[i].SubItems[1].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[2].Text+"\t"+this.parinte.listView1.Items[i].SubItems[3].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[4].Text+"\t"+this.parinte.listView1.Items[i].SubItems[5].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[6].Text+"\t"+this.parinte.listView1.Items[i].SubItems[7].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[8].Text+"\t"+this.parinte.listView1.Items[i].SubItems[9].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[10].Text+"\t"+this.parinte.listView1.Items[i].SubItems[11].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[12].Text+"\t"+this.parinte.listView1.Items[i].SubItems[13].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[14].Text+"\t"+this.parinte.listView1.Items[i].SubItems[15].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[16].Text+"\t"+this.parinte.listView1.Items[i].SubItems[17].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[18].Text+"\t"+this.parinte.listView1.Items[i].SubItems[19].Text+
								"\t"+this.parinte.listView1.Items[i].SubItems[20].Text);
							outputFile.Flush();
						}

					}
					MessageBox.Show("All points from "+this.harti.Text+" type was deleted");
				}
			}
			else
			{
				MessageBox.Show("Nu ati bifat nici un tip de stergere");
			}
		}

		/// <summary>
		/// Only visibility is toggled. The chosen entry in tipuri is kept while it is hidden and is
		/// used again if Type is rechecked.
		/// </summary>
		private void type_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.type.Checked)
			{
				this.tipuri.Visible=true;
			}
			else
			{
				this.tipuri.Visible=false;
			}
		}

		/// <summary>
		/// Mirrors type_CheckedChanged for the map option and the harti combo box.
		/// </summary>
		private void map_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.map.Checked)
			{
				this.harti.Visible=true;
			}
			else
			{
				this.harti.Visible=false;
			}
		}



		}
	}
