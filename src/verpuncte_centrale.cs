/*
 * Finds pairs of points from a parent form's list that lie within a chosen distance, and
 * translates its own captions using tab-separated files under the config folder. The constructor
 * builds the controls and applies the saved language, then stores the parent. The button handler
 * later reads the parent's listView1 rows and calls its DistanceBetweenPoints. Captions are
 * replaced by exact text match: setlanguage picks the source and target columns of meniu.txt, and
 * ProcessControls applies each pair across the control tree.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;

namespace SELNODEX
{
	public class verpuncte_centrale : System.Windows.Forms.Form
	{
		internal Joaqs.UI.XpButton xpButton1;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListView lst_dubluri;
		private System.Windows.Forms.RichTextBox txt_dubluri;
		/// <summary>
		/// Language read from the settings file; "romana" is the default and needs no translation.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Index of limbaj in limbaje.txt. It stays 0 when the name is not found, and 0 leaves the
		/// captions unchanged.
		/// </summary>
		internal int index_limbaj=0;
		/// <summary>
		/// Parent form that supplies the point rows and the distance calculation.
		/// </summary>
		geofpunctecentrale parinte=null;
		private System.ComponentModel.Container components = null;

		public verpuncte_centrale(geofpunctecentrale parinte)
		{		
			InitializeComponent();
			// Mode 0 does not use the parent, so the parent can be stored after this call.
			setlanguage(0, "", "");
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

		private void InitializeComponent()
		{
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.lst_dubluri = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.txt_dubluri = new System.Windows.Forms.RichTextBox();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(94, 246);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(105, 24);
			this.xpButton1.TabIndex = 2;
			this.xpButton1.Text = "Verifica";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
			this.numericUpDown1.Location = new System.Drawing.Point(194, 7);
			this.numericUpDown1.Maximum = new System.Decimal(new int[] {
																		   10000,
																		   0,
																		   0,
																		   0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(68, 20);
			this.numericUpDown1.TabIndex = 3;
			this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown1.Value = new System.Decimal(new int[] {
																		 10,
																		 0,
																		 0,
																		 0});
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Location = new System.Drawing.Point(4, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(188, 18);
			this.label1.TabIndex = 4;
			this.label1.Text = "Perechi de puncte mai apropiate de:";
			// 
			// lst_dubluri
			// 
			this.lst_dubluri.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
			this.lst_dubluri.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader1,
																						  this.columnHeader2,
																						  this.columnHeader3});
			this.lst_dubluri.FullRowSelect = true;
			this.lst_dubluri.GridLines = true;
			this.lst_dubluri.Location = new System.Drawing.Point(4, 32);
			this.lst_dubluri.MultiSelect = false;
			this.lst_dubluri.Name = "lst_dubluri";
			this.lst_dubluri.Size = new System.Drawing.Size(286, 92);
			this.lst_dubluri.TabIndex = 5;
			this.lst_dubluri.UseCompatibleStateImageBehavior = false;
			this.lst_dubluri.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "P1";
			this.columnHeader1.Width = 100;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "P2";
			this.columnHeader2.Width = 100;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "d";
			// 
			// txt_dubluri
			// 
			this.txt_dubluri.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
			this.txt_dubluri.Location = new System.Drawing.Point(4, 130);
			this.txt_dubluri.Name = "txt_dubluri";
			this.txt_dubluri.Size = new System.Drawing.Size(286, 104);
			this.txt_dubluri.TabIndex = 6;
			this.txt_dubluri.Text = "";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.Location = new System.Drawing.Point(264, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(26, 18);
			this.label2.TabIndex = 7;
			this.label2.Text = "m";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// verpuncte_centrale
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txt_dubluri);
			this.Controls.Add(this.lst_dubluri);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.xpButton1);
			this.Name = "verpuncte_centrale";
			this.Text = "Verify central points";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);

		}


		/// <summary>
		/// Replaces caption oldt with newt on ctrl and, recursively, on every descendant, including
		/// menu-strip items and list-view column headers. Only exact, case-sensitive matches
		/// change.
		/// </summary>
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			if(ctrl.Text==oldt)
				ctrl.Text=newt;

			foreach(Control c in ctrl.Controls) 
			{
				if(c.Text==oldt)
					c.Text=newt;

				// The control's kind is found by checking whether its lowercased full type name
				// contains the word.
				if(c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
					SetToolStripItems(((MenuStrip)c).Items, oldt, newt);

				if(c.GetType().ToString().ToLower().IndexOf("listview")>=0)
					foreach(System.Windows.Forms.ColumnHeader lvc in ((ListView)c).Columns)
					{
						if(lvc.Text==oldt)
							lvc.Text=newt;
					}
					
				ProcessControls(c, oldt, newt);
			} 			
		}

		/// <summary>
		/// Renames matching menu items depth-first and skips items that are not menu items. Any
		/// exception is shown in a message box.
		/// </summary>
		private  void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try 
			{
				foreach(var dropDownItem in dropDownItems)
				{
					var toolStripMenuItem = dropDownItem as ToolStripMenuItem;
					if (toolStripMenuItem != null) 
					{
						if(toolStripMenuItem.Text==oldt)
							toolStripMenuItem.Text=newt;
							
						if(toolStripMenuItem.HasDropDownItems)
							SetToolStripItems(toolStripMenuItem.DropDownItems, oldt, newt); 
					}
				}
			}
			catch(Exception ex) 
			{
				MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		/// <summary>
		/// With tip 0, maps the default captions to the saved language. Any other tip maps captions
		/// from oldL to newL, and does nothing when the two are equal.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL)
		{
			if(tip==0)
			{
				if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt"))
				{
					StreamReader f=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt"); 
					string buf=null;
					while((buf=f.ReadLine())!=null) 
					{
						// The prefix is 7 characters, so "Limbaj:\tenglish" gives "\tenglish", and
						// trimming leaves "english".
						if(buf.IndexOf("Limbaj:")==0 && buf.Length>8)
						{
							limbaj=buf.Substring(7).Trim().Trim('\t');

							if(limbaj!="romana")
							{
								if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt"))
								{
									StreamReader f1=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt"); 
									string buf1=null;
									string [] buft1=null;
									while((buf1=f1.ReadLine())!=null) 
									{
										// A limbaje.txt line is an index, a tab, then a language
										// name; the first matching name wins.
										buft1=buf1.Split('\t');
										if(buft1.Length>1)
											if(buft1[1]==limbaj)
											{
												index_limbaj=int.Parse(buft1[0]);
												break;
											}
									}
									f1.Close();
								}
								
								// Index 0, whether from column 0 or from a name that was not
								// found, applies no translation.
								if(index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
								{
									StreamReader f1=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"); 
									string buf1=null;
									string [] buft1=null;
									while((buf1=f1.ReadLine())!=null) 
									{
										buft1=buf1.Split('\t');										
										// Column 3 of each line of meniu.txt holds the Romanian
										// label and column index+3 the label in the chosen
										// language; a line with fewer columns is skipped.
										if (buft1.Length > index_limbaj + 3) ProcessControls(this, buft1[3], buft1[index_limbaj+3]);
									}
									f1.Close();
								}
							}
						}
					}
					f.Close();
				}	
			}
			else
			{
				if(oldL!=newL)
				{
					if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt"))
					{
						StreamReader f=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt"); 
						string buf=null;
						string [] buft=null;
						int index_loldL=-1;
						int index_lnewL=-1;
						while((buf=f.ReadLine())!=null) 
						{
							buft=buf.Split('\t');
							if(buft.Length>1 && buft[1]==oldL)
								index_loldL=int.Parse(buft[0]);
							else
								if(buft.Length>1 && buft[1]==newL)
									index_lnewL=int.Parse(buft[0]);
						}
						f.Close();

						if(index_loldL>=0 && index_lnewL>=0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
						{
							StreamReader f1=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"); 
							string buf1=null;
							string [] buft1=null;
							while((buf1=f1.ReadLine())!=null) 
							{
								buft1=buf1.Split('\t');
								
								// Example: with indices 1 and 2, a line needs at least 6 columns,
								// and column 4 is mapped to column 5.
								if (buft1.Length > Math.Max(index_loldL, index_lnewL) + 3) ProcessControls(this, buft1[index_loldL+3], buft1[index_lnewL+3]);
							}
							f1.Close();
						}
					}
				}
			}
		}


		/// <summary>
		/// Checks every unordered pair of rows once; with 3 rows, the pairs are (0,1), (0,2) and
		/// (1,2). Sub-items 9 and 10 hold the coordinates and sub-item 0 the name. A value that
		/// fails to parse silently drops that pair.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			lst_dubluri.Items.Clear();
			txt_dubluri.Text="";
			decimal dis;
			for(int i=0; i<parinte.listView1.Items.Count-1; i++)
				for(int j=i+1; j<parinte.listView1.Items.Count; j++)
					try
					{
						// Rounding to one decimal happens before the comparison, so with threshold
						// 10 a distance of 10.04 becomes 10.0 and is listed.
						dis=(decimal)Math.Round(parinte.DistanceBetweenPoints(double.Parse(parinte.listView1.Items[i].SubItems[9].Text),double.Parse(parinte.listView1.Items[i].SubItems[10].Text),double.Parse(parinte.listView1.Items[j].SubItems[9].Text),double.Parse(parinte.listView1.Items[j].SubItems[10].Text)), 1);
						if(dis<=numericUpDown1.Value)
							lst_dubluri.Items.Add(new ListViewItem(
								new string[]{parinte.listView1.Items[i].SubItems[0].Text,parinte.listView1.Items[j].SubItems[0].Text,dis.ToString()}));
					}
					catch{}
				
			// Writes each listed pair into the text box as one tab-separated line.
			for(int n=0; n<lst_dubluri.Items.Count; n++)
				txt_dubluri.AppendText(lst_dubluri.Items[n].SubItems[0].Text+"\t"+lst_dubluri.Items[n].SubItems[1].Text+"\t"+lst_dubluri.Items[n].SubItems[2].Text+"\r\n");
		}

	}
}
