/*
 * Lets the user choose a map, a point and an address from the tab-separated clienti.txt and add
 * the matching client as a new row in the parent FP window. Choosing a map refills the point list,
 * and choosing a point refills the address list, so the three lists narrow down step by step. Save
 * looks up the chosen line again and appends it to two list views on the parent. On construction,
 * control captions are translated using the language files in the config folder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Joaqs.UI;

namespace SELNODEX
{
	/// <summary>
	/// Summary description for add_point_fp.
	/// </summary>
	public class add_point_fp : System.Windows.Forms.Form
	{
		/// <summary>
		/// Parent window that receives the saved rows. It is set after setlanguage runs, so the
		/// translation step must not use it.
		/// </summary>
		internal FP parinte;
		private Joaqs.UI.XpButton alege;
		internal System.Windows.Forms.ComboBox punct;
		private Joaqs.UI.XpButton save1;
		internal System.Windows.Forms.ComboBox harta;
		internal System.Windows.Forms.ComboBox adresa;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Language read from setari_curente.txt; while it stays "romana", the captions are not
		/// translated.
		/// </summary>
		internal string limbaj="romana";  
		/// <summary>
		/// Language number found in limbaje.txt. It stays 0 when the language is not listed, and 0
		/// skips the meniu.txt pass.
		/// </summary>
		internal int index_limbaj=0; 
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public add_point_fp(SELNODEX.FP parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
				if(components != null)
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
			this.alege.Location = new System.Drawing.Point(170, 84);
			this.alege.Name = "alege";
			this.alege.Size = new System.Drawing.Size(84, 22);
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
			this.punct.Location = new System.Drawing.Point(97, 30);
			this.punct.Name = "punct";
			this.punct.Size = new System.Drawing.Size(238, 21);
			this.punct.Sorted = true;
			this.punct.TabIndex = 6;
			this.punct.SelectedIndexChanged += new System.EventHandler(this.punct_SelectedIndexChanged);
			// 
			// save1
			// 
			this.save1.BackColor = System.Drawing.Color.LightGray;
			this.save1.Location = new System.Drawing.Point(85, 84);
			this.save1.Name = "save1";
			this.save1.Size = new System.Drawing.Size(84, 22);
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
			this.harta.Location = new System.Drawing.Point(97, 6);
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
			this.adresa.Location = new System.Drawing.Point(97, 54);
			this.adresa.Name = "adresa";
			this.adresa.Size = new System.Drawing.Size(238, 21);
			this.adresa.Sorted = true;
			this.adresa.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 9;
			this.label1.Text = "Point";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 9;
			this.label2.Text = "Map";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(3, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 9;
			this.label3.Text = "Address";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// add_point_fp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(338, 111);
			this.Controls.Add(this.alege);
			this.Controls.Add(this.punct);
			this.Controls.Add(this.save1);
			this.Controls.Add(this.harta);
			this.Controls.Add(this.adresa);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Name = "add_point_fp";
			this.Text = "Add points";
			this.ResumeLayout(false);

		}
		#endregion
		#region Language manager

		/// <summary>
		/// Replaces the caption oldt with newt on ctrl and, by recursion, on every nested control.
		/// The text must match exactly. Menu strips and list-view column headers among the children
		/// are also handled, because their texts are not child controls.
		/// </summary>
		public void ProcessControls (Control ctrl,string oldt,string newt)
		{
			if (ctrl.Text==oldt)		
				ctrl.Text=newt;
			
			foreach (Control c in ctrl.Controls) 
			{ 
				if (c.Text==oldt)       { c.Text=newt; }
				// The control is picked by a case-insensitive match on its type name, so any type
				// whose name contains "menustrip" or "listview" is cast and walked.
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>=0) 
					SetToolStripItems(((MenuStrip)c).Items,oldt,newt); 
				if (c.GetType().ToString().ToLower().IndexOf("listview")>=0) {
					foreach (ColumnHeader s in ((ListView)c).Columns) 
						if (s.Text==oldt) s.Text=newt;}
				ProcessControls (c,oldt,newt);
			}
		}

		
		/// <summary>
		/// Walks menu items recursively and renames every ToolStripMenuItem whose text is oldt.
		/// Other item kinds are skipped. Any exception is shown in a message box instead of being
		/// passed to the caller.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt,string newt)
		{
			try 
			{ 
				foreach (object ti in dropDownItems)
				{ 
					var menuItem = ti as ToolStripMenuItem; 
            
					if (menuItem != null)
					{   
						if (menuItem.Text==oldt)       menuItem.Text=newt;
						if (menuItem.HasDropDownItems) SetToolStripItems(menuItem.DropDownItems,oldt,newt);
					}       
				} 
			}
			catch (Exception ex)   
			{ 
				MessageBox.Show(ex.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error); 
			}
		}
		/// <summary>
		/// With tip 0, applies the saved language at startup. Any other tip switches captions from
		/// language oldL to newL, both looked up by name in limbaje.txt.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL)
		{
			if (tip==0) 
			{
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt")) 
				{
					System.IO.StreamReader st=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt");
					string linie;
					while ((linie=st.ReadLine())!=null)
					{
						// A line only counts when it starts with "Limbaj:" and has more than 8
						// characters. Substring(7) drops the prefix, so "Limbaj: english" gives
						// "english" after trimming. Every such line in the file is processed, not
						// only the first.
						if (linie.IndexOf("Limbaj:")==0 && linie.Length>8) 
						{
							limbaj=linie.Substring(7).Trim().Trim('\t');
							if (limbaj!="romana")
							{
								if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt")) 
								{
									System.IO.StreamReader st2=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
									string linie2;
									string[] texte;
									while ((linie2=st2.ReadLine())!=null)
									{
										texte=linie2.Split('\t');
											
										if (texte.Length>1)
											if (texte[1]==limbaj) 
											{
												// The first line of limbaje.txt whose second column
												// names the language supplies the number in its
												// first column.
												index_limbaj=int.Parse(texte[0]);
												break;
											}
									}
									st2.Close();
								}
								if (index_limbaj>0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt")) 
								{
									System.IO.StreamReader st2=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
									string linie2;
									string[] texte;
									while ((linie2=st2.ReadLine())!=null)
									{
										texte=linie2.Split('\t');
										// The column layout of meniu.txt is assumed: column 3 holds
										// the text as designed, and language n sits in column n+3.
										// A line with fewer columns is skipped.
										if (texte.Length > index_limbaj + 3) ProcessControls(this,texte[3],texte[index_limbaj+3]);
									}
									st2.Close();
								}
									
							}
						}
					}
					st.Close();
				}
			}
			else
			{
				// When the two names are equal nothing is changed, and the files are not read.
				if (oldL!=newL)
				{
					if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt")) 
					{
						System.IO.StreamReader st2=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
						string linie2;
						string[] texte;
						// -1 marks a language not found. Both must be found before meniu.txt is
						// read.
						int index_limbaj_vechi=-1,index_limbaj_nou=-1;

						while ((linie2=st2.ReadLine())!=null)
						{
							texte=linie2.Split('\t');
							// Because of the else, a line that matches oldL is not also checked
							// against newL.
							if (texte.Length>1 && texte[1]==oldL)
								index_limbaj_vechi=int.Parse(texte[0]);
							else
								if (texte.Length>1 && texte[1]==newL)
								index_limbaj_nou=int.Parse(texte[0]);
						}
						st2.Close();

						if (index_limbaj_vechi>=0 && index_limbaj_nou>=0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt")) 
						{
							st2=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");

							while ((linie2=st2.ReadLine())!=null)
							{
								texte=linie2.Split('\t');
								// The old language's column becomes the search text and the new
								// one its replacement. For example, indices 0 and 2 turn the text
								// in column 3 into the text in column 5.
								if (texte.Length > Math.Max(index_limbaj_vechi, index_limbaj_nou) + 3) ProcessControls(this,texte[index_limbaj_vechi+3],texte[index_limbaj_nou+3]);
							}
							st2.Close();
						}
					}
				}
			}


		}
		#endregion

		/// <summary>
		/// Lists the addresses of the lines whose map and point both match the current selections;
		/// the address is the third column.
		/// </summary>
		private void punct_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (punct.SelectedItem.ToString().Length>0) 
			{
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt")) 
				{
					adresa.Items.Clear();
					System.IO.StreamReader st=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt");
					string linie;
					while ((linie=st.ReadLine())!=null)
					{
						string[] vectorm=linie.Split('\t');
						if (vectorm[1]==harta.Text && vectorm[0]==punct.Text)
							adresa.Items.Add(vectorm[2]);
					}
					st.Close();
					// Selecting the first address means Save has an address to use without a
					// further click.
					if (adresa.Items.Count>0) adresa.SelectedIndex=0;
				}
				else
				{
					MessageBox.Show("Fisierul clienti.txt a fost sters neautorizat. Contactati furnizorul programului");
				}
			}
		}

		/// <summary>
		/// Refills the point list with the first column of every line in clienti.txt whose second
		/// column equals the chosen map. Repeated points are added again.
		/// </summary>
		private void harta_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (harta.SelectedItem.ToString().Length>0) 
			{
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt")) 
				{
					punct.Items.Clear();
					System.IO.StreamReader st=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt");
					string linie;
					while ((linie=st.ReadLine())!=null)
					{
						string[] vectorm=linie.Split('\t');
						if (vectorm[1]==harta.Text) 
						{
							punct.Items.Add(vectorm[0]);
						}
					}
					st.Close();
					// Setting SelectedIndex after Clear changes it from -1 to 0, which raises
					// punct_SelectedIndexChanged and refills the addresses in turn.
					if (punct.Items.Count>0) punct.SelectedIndex=0;
				}
				else
				{
					MessageBox.Show("Fisierul clienti.txt a fost sters neautorizat. Contactati furnizorul programului");
				}
			}
		}

		/// <summary>
		/// Checks that a map, a point and an address are all filled in, then searches clienti.txt
		/// for the line with exactly those three values. When no line matches, nothing is added and
		/// no message is shown.
		/// </summary>
		private void save1_Click(object sender, System.EventArgs e)
		{
			if (harta.Text.Length<1) 
				{
					MessageBox.Show("Nu ati selectat nici o harta");
					return;
				}
				if (punct.Text.Length<1) 
				{
					MessageBox.Show("Nu ati selectat nici o punct");
					return;
				}
				if (adresa.Text.Length<1) 
				{
					MessageBox.Show("Nu ati selectat nici o adresa");
					return;
				}
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt")) 
				{
					System.IO.StreamReader st=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt");
					string linie;
					while ((linie=st.ReadLine())!=null)
					{
						string[] vectorm=linie.Split('\t');
						if (vectorm[1]==harta.Text && vectorm[0]==punct.Text && vectorm[2]==adresa.Text) 
						{
							// The row has 15 columns: point, map, address, a default time window
							// from 00:00:00 to 23:59:59, two "Nealocat" status texts, four "-"
							// placeholders, then columns 3 to 6 of the client line.
							parinte.smK_EditListView1.Items.Add(new ListViewItem(new string[]{vectorm[0],vectorm[1],vectorm[2],"00:00:00","23:59:59","Nealocata","Nealocat","-","-","-","-",vectorm[3],vectorm[4],vectorm[5],vectorm[6]}));
							parinte.listView2.Items.Add(new ListViewItem(new string[]{vectorm[0],vectorm[1],vectorm[2],"00:00:00","23:59:59","Nealocata","Nealocat","-","-","-","-",vectorm[3],vectorm[4],vectorm[5],vectorm[6]}));
							// Appends the new row's index in listView2 to a "~"-separated list.
							// For example, with 5 rows the index is 4, so an empty list becomes
							// "4" and the next save makes it "4~5".
							parinte.indici=parinte.indici+(parinte.indici.Length==0 ? "":"~")+(parinte.listView2.Items.Count-1).ToString();

							// Stopping at the first match means one click adds at most one row,
							// even when clienti.txt repeats a line.
							break;
						}
						
					}
					st.Close();
				}
				else
				{
					MessageBox.Show("Fisierul clienti.txt a fost sters neautorizat. Contactati furnizorul programului");
				}	
		}

		/// <summary>
		/// Exit closes the form; rows already saved stay on the parent.
		/// </summary>
		private void alege_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
