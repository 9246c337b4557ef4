/*
 * Edits pairings between cars in the masina combo box and names typed for them, kept as rows in a
 * checkable list. The whole mapping is sent to two remote endpoints when the form closes. The Add
 * button validates and appends a pair, and the Del button removes checked rows. On closing, every
 * car is serialized with its names and posted through getPage on the owner reached via three
 * parinte links. Labels are translated from config files by setlanguage and ProcessControls, which
 * match the designer texts, so relabeling follows InitializeComponent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Timers;

using System.Security.Cryptography;
using SELNODEX;
using Joaqs.UI;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace SELNODEX
{
	public class caroil : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.ComboBox masina;
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.RichTextBox oilcar;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton2;
		internal System.Windows.Forms.ListView listView1;

		internal string limbaj="romana";
		internal int  index_limbaj=0;
		/// <summary>
		/// Owner form, used only in FormClosing, which walks parinte three levels to reach getPage.
		/// </summary>
		private Bonuri parinte=null;
		private System.ComponentModel.IContainer components = null;

		public caroil(Bonuri parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs before parinte is stored, which is fine because relabeling does not touch it.
			setlanguage(0,"","");
			this.parinte=parinte;
		}
	
		#region label controls---------------------------------------------------
		/// <summary>
		/// Same exact-match relabeling as in camere: ctrl itself, its children recursively, plus
		/// menu items and list-view column headers.
		/// </summary>
		public void ProcessControls(Control ctrl,string oldt,string newt)
		{
			if(ctrl.Text==oldt)
			{
				ctrl.Text=newt;
			}
			foreach (Control c in ctrl.Controls)
			{
				if(c.Text==oldt)
				{
					c.Text=newt;
				}
				if(c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
				{
					SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
				}
				if(c.GetType().ToString().ToLower().IndexOf("listview")>=0)
					foreach(ColumnHeader ch in (c as ListView).Columns)
					{
						if(ch.Text==oldt)
						{
							ch.Text=newt;
						}
					}
				ProcessControls(c,oldt,newt);
			}
		}
		private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt,string newt)
		{
			try
			{
				foreach (object obj in dropDownItems)
				{
					ToolStripMenuItem tsmi = obj as ToolStripMenuItem;
					if(tsmi!=null)
					{
						if(tsmi.Text==oldt)
						{
							tsmi.Text=newt;
						}
						if (tsmi.HasDropDownItems)
							SetToolStripItems(tsmi.DropDownItems,oldt,newt);
					}
				}
			}catch(Exception ee)
			{
				MessageBox.Show(ee.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// tip 0 maps meniu.txt column 3 to the saved language's column. Other tips map column j+3
		/// to column i+3, using the indices that limbaje.txt gives for oldL and newL.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL)
		{        
			if(tip==0)
			{
				if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"setari_curente.txt"))
				{
					StreamReader sr = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"setari_curente.txt");
					string si=null;
					while ((si=sr.ReadLine())!=null)
					{
						if(si.IndexOf("Limbaj:")==0 && si.Length>8)
						{
							limbaj=si.Substring(7).Trim().Trim('\t');
							if(limbaj!="romana")
							{
								if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt"))
								{
									StreamReader srl = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt");
									string sl=null;
									string[] v=null;
									while ((sl=srl.ReadLine())!=null)
									{
										v=sl.Split('\t');
										if(v.Length>1 && v[1]==limbaj)
										{
											this.index_limbaj=int.Parse(v[0]);
											break;
										}
									}
									srl.Close();
								}
								if(this.index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt"))
								{
									StreamReader srl = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt");
									string sl=null;
									string[] v=null;
									while ((sl=srl.ReadLine())!=null)
									{
										v=sl.Split('\t');
										// Example: index 1 needs at least five columns and
										// replaces v[3] with v[4].
										if (v.Length > this.index_limbaj + 3) ProcessControls(this,v[3],v[3+this.index_limbaj]);
									}
									srl.Close();
								}
							}
						}
					}		
					sr.Close();
				}
			}
			else
			{
				if (oldL!=newL)
				{
					if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt"))
					{
						StreamReader srl = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt");
						string sl=null;
						string[] v=null;
						int j=-1;
						int i=-1;
						while ((sl=srl.ReadLine())!=null)
						{
							v=sl.Split('\t');
							if(v.Length>1 && v[1]==oldL)
							{
								j=int.Parse(v[0]);
							}
							else if(v.Length>1 && v[1]==newL)
							{
								i=int.Parse(v[0]);
							}
						}
						srl.Close();
						if(j>=0 && i>=0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt"))
						{
							StreamReader srls = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt");
							string sls=null;
							string[] vs=null;
							while ((sls=srls.ReadLine())!=null)
							{
								vs=sls.Split('\t');
								if (vs.Length > Math.Max(j, i) + 3) ProcessControls(this,vs[j+3],vs[i+3]);
							}
							srls.Close();
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Adds one pair after checks: a car must be selected and the trimmed name must have at
		/// least three characters. A name already paired with another car is refused, while an
		/// identical existing pair returns silently. One car may hold several names, so (A,x) and
		/// then (A,y) are both added.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			if(masina.SelectedIndex<0)
			{
				MessageBox.Show("Nu ati ales nici o masina!");
				return;
			}
			// Writing the trimmed text back keeps the stored and compared value free of
			// surrounding whitespace.
			oilcar.Text=oilcar.Text.Trim();
			if(oilcar.Text.Length<3)
			{
				MessageBox.Show("Denumirea masinii din sistemul de alimentare cu carburant trebuie sa contina cel putin 3 caractere!");
				return;
			}
			// The first row carrying the same name decides the outcome. Only when no row has that
			// name is the pair appended.
			for(int i=0;i<listView1.Items.Count;i++)
				if(oilcar.Text==listView1.Items[i].SubItems[1].Text && listView1.Items[i].SubItems[0].Text!=masina.Text)
				{
					MessageBox.Show("Denumirea aleasa in sistemul de alimentare corespunde deja masinii: "+listView1.Items[i].SubItems[0].Text);
					return;
				}
				else if(oilcar.Text==listView1.Items[i].SubItems[1].Text && listView1.Items[i].SubItems[0].Text==masina.Text)
				{
					return;
				}
			listView1.Items.Add(new ListViewItem(new string[]{masina.Text,oilcar.Text}));
		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Doriti intr-adevar sa stergeti perechile bifate?", "My Application", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Iterating from the end keeps the indices of unvisited rows valid while checked
				// rows are removed.
				for(int i=listView1.Items.Count-1;i>=0;i--)
				{
					if(listView1.Items[i].Checked)
					listView1.Items[i].Remove();
				}
			}
		}

		/// <summary>
		/// Serializes every car in masina as car,name~name, joined with semicolons. Cars with no
		/// names are included, and rows whose car is not in masina are dropped. Example: cars A and
		/// B with rows (A,x) and (A,y) give ";A,x~y;B,", which becomes "A,x~y;B," after the trim.
		/// The close is never cancelled, and a reply other than [OK][OK] is only displayed.
		/// </summary>
		private void caroil_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			string oil="";
			string oilc="";
			for(int i=0;i<masina.Items.Count;i++)
			{
				oil+=";"+masina.Items[i].ToString()+",";
				// Reset for each car so that names do not carry over between cars.
				oilc="";
				for(int j=0;j<listView1.Items.Count;j++)
				{
					if(listView1.Items[j].SubItems[0].Text.ToString()==masina.Items[i].ToString())
					{
                        // The ~ separator goes only between names, never before the first one.
                        oilc += (oilc.Length>0?"~":"") + listView1.Items[j].SubItems[1].Text;
                    }
				}
				oil+=oilc;
			}
			// Removes the leading semicolon left by the first car.
			oil=oil.Trim(';');
			// Both endpoints receive the same pars body. Their replies are concatenated, so each
			// must answer [OK] for the check below to pass.
			string return1=parinte.parinte.parinte.getPage("http://203.0.113.25/demo/set_oil.php", "pars="+oil);
			return1+=parinte.parinte.parinte.getPage("http://203.0.113.26/demo/set_oil.php", "pars="+oil);
			if(return1!="[OK][OK]")
			{
				MessageBox.Show(return1);
			}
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

		/// <summary>
		/// The texts Car, Oil-Car, Oil-car, Add and Del are what meniu.txt column 3 must match.
		/// masina is a drop-down list, so only its existing items can be chosen.
		/// </summary>
		private void InitializeComponent()
		{
			this.masina = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.oilcar = new System.Windows.Forms.RichTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.SuspendLayout();
			// 
			// masina
			// 
			this.masina.BackColor = System.Drawing.Color.PapayaWhip;
			this.masina.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.masina.ForeColor = System.Drawing.Color.Black;
			this.masina.Location = new System.Drawing.Point(101, 1);
			this.masina.Name = "masina";
			this.masina.Size = new System.Drawing.Size(217, 21);
			this.masina.TabIndex = 7;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(97, 16);
			this.label1.TabIndex = 8;
			this.label1.Text = "Car";
			// 
			// oilcar
			// 
			this.oilcar.BackColor = System.Drawing.Color.PapayaWhip;
			this.oilcar.ForeColor = System.Drawing.Color.Black;
			this.oilcar.Location = new System.Drawing.Point(101, 27);
			this.oilcar.Name = "oilcar";
			this.oilcar.Size = new System.Drawing.Size(217, 22);
			this.oilcar.TabIndex = 23;
			this.oilcar.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(3, 30);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(97, 16);
			this.label7.TabIndex = 24;
			this.label7.Text = "Oil-Car";
			// 
			// listView1
			// 
			this.listView1.BackColor = System.Drawing.Color.PapayaWhip;
			this.listView1.CheckBoxes = true;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2});
			this.listView1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(0, 55);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(422, 207);
			this.listView1.TabIndex = 25;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Car";
			this.columnHeader1.Width = 150;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Oil-car";
			this.columnHeader2.Width = 150;
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(323, 2);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(99, 22);
			this.xpButton1.TabIndex = 26;
			this.xpButton1.Text = "Add";
			this.xpButton1.UseVisualStyleBackColor = true;
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(323, 25);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(99, 22);
			this.xpButton2.TabIndex = 26;
			this.xpButton2.Text = "Del";
			this.xpButton2.UseVisualStyleBackColor = true;
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// caroil
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(422, 262);
			this.Controls.Add(this.xpButton2);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.oilcar);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.masina);
			this.Controls.Add(this.label1);
			this.Name = "caroil";
			this.Text = "caroil";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.caroil_FormClosing);
			this.ResumeLayout(false);

		}
	}

}
