/*
 * A dialog for picking a map, then a point on that map, then an address for that point, and
 * copying the matching record into the row selected in the parent form's list. Each list is filled
 * from tab-separated lines of clienti.txt in the working directory: column 0 is the point, column
 * 1 the map and column 2 the address. Choosing a map refills the point list, and choosing a point
 * refills the address list, so the lists fill top to bottom. On construction the form relabels its
 * own controls in the saved language, using the files in the config folder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;

namespace SELNODEX
{
	public class edit_point : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owning form; Save writes into the selected row of its listView1.
		/// </summary>
		internal SELNODEX.FP parinte;

		internal string limbaj="romana";
		/// <summary>
		/// Column offset of the current language in limbaje.txt; 0 leaves the captions
		/// untranslated.
		/// </summary>
		internal int index_limbaj=0;
		private Joaqs.UI.XpButton alege;
		internal System.Windows.Forms.ComboBox punct;
		private Joaqs.UI.XpButton save1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		internal System.Windows.Forms.ComboBox harta;
		internal System.Windows.Forms.ComboBox adresa;
		private System.ComponentModel.Container components = null;

		public edit_point(SELNODEX.FP parinte)
		{
			InitializeComponent();
			// Runs before parinte is assigned, so translation must not touch the parent.
			setlanguage(0,"","");
			this.parinte=parinte;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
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
			this.alege.Location = new System.Drawing.Point(189, 88);
			this.alege.Name = "alege";
			this.alege.Size = new System.Drawing.Size(94, 22);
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
			this.punct.Location = new System.Drawing.Point(118, 30);
			this.punct.Name = "punct";
			this.punct.Size = new System.Drawing.Size(238, 21);
			this.punct.Sorted = true;
			this.punct.TabIndex = 6;
			this.punct.SelectedIndexChanged += new System.EventHandler(this.punct_SelectedIndexChanged);
			// 
			// save1
			// 
			this.save1.BackColor = System.Drawing.Color.LightGray;
			this.save1.Location = new System.Drawing.Point(75, 88);
			this.save1.Name = "save1";
			this.save1.Size = new System.Drawing.Size(94, 22);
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
			this.harta.Location = new System.Drawing.Point(118, 6);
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
			this.adresa.Location = new System.Drawing.Point(118, 54);
			this.adresa.Name = "adresa";
			this.adresa.Size = new System.Drawing.Size(238, 21);
			this.adresa.Sorted = true;
			this.adresa.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(2, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 16);
			this.label1.TabIndex = 9;
			this.label1.Text = "Point";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(2, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 16);
			this.label2.TabIndex = 9;
			this.label2.Text = "Map";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(2, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(110, 16);
			this.label3.TabIndex = 9;
			this.label3.Text = "Address";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// edit_point
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(358, 113);
			this.Controls.Add(this.alege);
			this.Controls.Add(this.punct);
			this.Controls.Add(this.save1);
			this.Controls.Add(this.harta);
			this.Controls.Add(this.adresa);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Name = "edit_point";
			this.Text = "Edit points";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Recursively replaces any text exactly equal to oldt with newt on ctrl and all its
		/// descendants. Menu strips and list view column headers are detected by type name, because
		/// their items and columns are not in Controls.
		/// </summary>
		public void ProcessControls(Control ctrl, string oldt,string newt)
		{
			if (ctrl.Text == oldt) ctrl.Text = newt;
			foreach (Control c in ctrl.Controls)
			{
				if (c.Text == oldt) c.Text = newt;
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>=0) SetToolStripItems(((MenuStrip)(c)).Items, oldt,newt);
				if (c.GetType().ToString().ToLower().IndexOf("listview")>=0)
					foreach (ColumnHeader col in ((ListView)c).Columns)
					{
						if (col.Text == oldt) col.Text = newt;
					}
				ProcessControls(c, oldt, newt);
			}
		}

		/// <summary>
		/// Walks menu items depth-first; items that are not ToolStripMenuItem, such as separators,
		/// are skipped. Errors are shown in a message box rather than thrown.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt,string newt)
		{
			try
			{
				foreach (object downitem in dropDownItems)
				{
					ToolStripMenuItem item = downitem as ToolStripMenuItem;
					if (item != null)
					{
						if (item.Text == oldt) item.Text = newt;
						if (item.HasDropDownItems)
						{
							SetToolStripItems(item.DropDownItems, oldt,newt);
						}
					}
				}
			}
			catch (Exception EX)
			{
				MessageBox.Show(EX.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// With tip 0 the saved language is applied. Otherwise captions are swapped from language
		/// oldL to newL: limbaje.txt lines hold an index and a name separated by a tab. For example
		/// "2&lt;tab&gt;english" gives index 2, whose text sits in column 5 of meniu.txt.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL)
		{
			if (tip==0)
			{
				setlang();
			}
			else
			{
				if (oldL!=newL)
				{
					if (File.Exists(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt"))
					{
						StreamReader reader = File.OpenText(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
						string input=null;
						string[] rtn=null;
						int index_limb_old=-1,index_limb_new=-1;
						while ((input=reader.ReadLine())!=null) 
						{
							rtn=input.Split((char)9);
							if (rtn.Length>1 && rtn[1]==oldL) index_limb_old=int.Parse(rtn[0]);
							else if (rtn.Length>1 && rtn[1]==newL) index_limb_new=int.Parse(rtn[0]);
						}
						reader.Close();
						if (index_limb_old>=0 && index_limb_new>=0 &&
							File.Exists(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt"    ))
						{
							StreamReader reader1 = File.OpenText(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
							string input1=null;
							string[] rtn1=null;
							while ((input1=reader1.ReadLine())!=null) 
							{
								rtn1=input1.Split((char)9);
								// Both columns must exist; for old index 0 and new index 2, a line
								// needs at least 6 fields.
								if (rtn1.Length > Math.Max(index_limb_old, index_limb_new) + 3) ProcessControls(this,rtn1[index_limb_old+3],rtn1[index_limb_new+3]);
							}
							reader1.Close();
						}
					}
				}
			}
		}

		private void setlang()
		{
			if (File.Exists(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt"))
			{
				StreamReader reader = File.OpenText(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt");
				string input=null;
			
				while ((input=reader.ReadLine())!=null) 
				{
					// The value starts after the 7-character "Limbaj:" prefix; surrounding spaces
					// and tabs are trimmed.
					if (input.IndexOf("Limbaj:")==0 && input.Length>8)
					{
						limbaj=input.Substring(7).Trim().Trim((Char)9);
						// romana needs no lookup, because column 3 of meniu.txt is taken as the
						// text the controls already show.
						if (limbaj!="romana")
						{
							if (File.Exists(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt"))
							{
								StreamReader reader1 = File.OpenText(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
								string input1=null;
								string[] rtn1=null;
								while ((input1=reader1.ReadLine())!=null) 
								{
									rtn1=input1.Split((char)9);
									if (rtn1.Length>1 && rtn1[1]==limbaj)
									{
										index_limbaj=int.Parse(rtn1[0]);
										break;
									}
								}
								reader1.Close();
							}
							// Only an index above 0 triggers translation; a language listed with
							// index 0 leaves the captions as designed.
							if (index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt"))
							{
								StreamReader reader2 = File.OpenText(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
								string input2=null;
								string[] rtn2=null;
								while ((input2=reader2.ReadLine())!=null) 
								{
									rtn2=input2.Split((char)9);
									if (rtn2.Length > index_limbaj + 3) ProcessControls(this,rtn2[3],rtn2[index_limbaj+3]);
								}
								reader2.Close();
							}
						}
					}
				}
				reader.Close();
			}
		}

		/// <summary>
		/// Lists the addresses (column 2) of every clienti.txt line whose map and point both match
		/// the current selections.
		/// </summary>
		private void punct_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(punct.SelectedItem.ToString().Length > 0) 
			{
				if(File.Exists(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt"))
				{
					adresa.Items.Clear();
					StreamReader sr = File.OpenText(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt");
					string input = null; 
					while ((input = sr.ReadLine()) != null) 
					{
						string[] rtn = input.Split((char)9);
						if(rtn.Length > 2 && rtn[1] == harta.Text && rtn[0] == punct.Text) adresa.Items.Add(rtn[2]);
					}
					sr.Close();
				}
				else
				{
					MessageBox.Show("Fisierul clienti.txt a fost sters neautorizat. Contactati furnizorul programului");
				}
			}
		}

		/// <summary>
		/// Refills the point list with column 0 of each clienti.txt line whose column 1 equals the
		/// chosen map. The address list keeps its old entries until a point is chosen.
		/// </summary>
		private void harta_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(harta.SelectedItem.ToString().Length > 0) 
			{
				if(File.Exists(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt"))
				{
					punct.Items.Clear();
					StreamReader sr = File.OpenText(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt");
					string input = null; 
					while ((input = sr.ReadLine()) != null) 
					{
						string[] rtn = input.Split((char)9);
						if(rtn[1] == harta.Text)
						{
							punct.Items.Add(rtn[0]);
						}
					}
					sr.Close();
				}
				else
				{
					MessageBox.Show("Fisierul clienti.txt a fost sters neautorizat. Contactati furnizorul programului");
				}
			}
		}

		/// <summary>
		/// Requires all three selections, then copies the first clienti.txt line matching map,
		/// point and address. Fields 0–2 go to subitems 0–2 and fields 3–6 to subitems 11–14. The
		/// parent list therefore needs a selected row with at least 15 subitems, and the line needs
		/// at least 7 fields.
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
			if(File.Exists(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt"))
			{
				StreamReader sr = File.OpenText(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt");
				string input = null; 
				while ((input = sr.ReadLine()) != null) 
				{
					string[] rtn = input.Split((char)9);
					// When no line matches, the row is left unchanged and no message appears.
					if (rtn[1]==harta.Text && rtn[0]==punct.Text && rtn[2]==adresa.Text)
					{
						parinte.listView1.SelectedItems[0].SubItems[0].Text=rtn[0];
						parinte.listView1.SelectedItems[0].SubItems[1].Text=rtn[1];
						parinte.listView1.SelectedItems[0].SubItems[2].Text=rtn[2];
						parinte.listView1.SelectedItems[0].SubItems[11].Text=rtn[3];
						parinte.listView1.SelectedItems[0].SubItems[12].Text=rtn[4];
						parinte.listView1.SelectedItems[0].SubItems[13].Text=rtn[5];
						parinte.listView1.SelectedItems[0].SubItems[14].Text=rtn[6];
						break;
					}
				}
				sr.Close();
			}
			else
			{
				MessageBox.Show("Fisierul clienti.txt a fost sters neautorizat. Contactati furnizorul programului");
				return;
			}
		}

		/// <summary>
		/// Closes the dialog; anything already saved stays in the parent list.
		/// </summary>
		private void alege_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
