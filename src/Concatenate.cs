/*
 * Builds a combined geofence image from the .tif files of one map and saves it as a new geofence.
 * The constructor translates the form's texts through setlanguage, fills the map list from
 * harti.txt and reads the map allowed for saving from harta.txt. Picking a map lists the .tif
 * files in geofencing/<map>, and selecting one previews it in pictureBox1. ADD overlays that
 * preview's dark pixels onto the composite in pictureBox2, and DEL rebuilds the composite from the
 * files still chosen. Save writes the composite, an empty .mas file and a .txt file into the map
 * folder.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace SELNODEX
{
	public class Concatenate : Form
	{
		private Label label1;
		/// <summary>
		/// The only map name Save accepts; it starts as "Romania" and is replaced by the first line
		/// of harta.txt when that file exists.
		/// </summary>
		internal string harta = "Romania";
		private ComboBox cbx_harta = null;
		private ListView lst_geof;
		private ListView lst_geofsel;
		private Joaqs.UI.XpButton ADD;
		private Joaqs.UI.XpButton DEL;
		/// <summary>
		/// limbaj holds the language name read from config; index_limbaj is its number from
		/// limbaje.txt, used as a column offset into meniu.txt, and stays 0 when no other language
		/// applies.
		/// </summary>
		internal string limbaj = "romana";
		internal int index_limbaj = 0;
        private Label label2;
		private Label label3;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton2;
		private Label label4;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private PictureBox pictureBox1;
		private PictureBox pictureBox2;
		private Joaqs.UI.InputTextBox geofname;
		private System.ComponentModel.Container components = null;

		public Concatenate()
		{
			InitializeComponent();
			// Runs before the map list is filled, so it only translates the texts set in
			// InitializeComponent.
			setlanguage(0, "", "");
			this.cbx_harta.Items.Clear();
			// Each line of harti.txt becomes one map name, and the same name is later used as a
			// folder under geofencing.
			if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"harti.txt") == true)
			{
				StreamReader s=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"harti.txt");
                string a = null;
				while((a = s.ReadLine ()) != null)
				{
					this.cbx_harta.Items.Add(a);
				}
				s.Close ();
			}
			else
			{
				// Without harti.txt the form is closed from inside its own constructor.
				MessageBox.Show ("Fisierul harti.txt fost mutat din directorul aplicatiei sau a fost redenumit.\nPana la remedierea acestui fapt nu puteti folosi geofencing-ul");
				this.Close ();
			}

			if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"harta.txt")==true)
			{
				StreamReader s=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"harta.txt");
				string z;
				// Only the first line is read; an empty file leaves the default map name.
				if((z=s.ReadLine ()) != null)
				{
					try 
					{
						harta=z;
					}
					catch
					{
					}
				}
				s.Close();				
			}

		}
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
		/// <summary>
		/// Creates and places the controls and wires the map list, the source list and the four
		/// buttons to their handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cbx_harta = new System.Windows.Forms.ComboBox();
			this.lst_geof = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.lst_geofsel = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.ADD = new Joaqs.UI.XpButton();
			this.DEL = new Joaqs.UI.XpButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.label4 = new System.Windows.Forms.Label();
			this.geofname = new Joaqs.UI.InputTextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(106, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(71, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Map";
			// 
			// cbx_harta
			// 
			this.cbx_harta.BackColor = System.Drawing.Color.PapayaWhip;
			this.cbx_harta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_harta.ForeColor = System.Drawing.Color.Black;
			this.cbx_harta.Location = new System.Drawing.Point(183, 6);
			this.cbx_harta.Name = "cbx_harta";
			this.cbx_harta.Size = new System.Drawing.Size(157, 21);
			this.cbx_harta.TabIndex = 2;
			this.cbx_harta.SelectedIndexChanged += new System.EventHandler(this.cbx_harta_SelectedIndexChanged);
			// 
			// lst_geof
			// 
			this.lst_geof.BackColor = System.Drawing.Color.PapayaWhip;
			this.lst_geof.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.lst_geof.FullRowSelect = true;
			this.lst_geof.GridLines = true;
			this.lst_geof.Location = new System.Drawing.Point(106, 30);
			this.lst_geof.MultiSelect = false;
			this.lst_geof.Name = "lst_geof";
			this.lst_geof.Size = new System.Drawing.Size(234, 182);
			this.lst_geof.TabIndex = 4;
			this.lst_geof.UseCompatibleStateImageBehavior = false;
			this.lst_geof.View = System.Windows.Forms.View.Details;
			this.lst_geof.SelectedIndexChanged += new System.EventHandler(this.lst_geof_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Geofencing";
			this.columnHeader1.Width = 180;
			// 
			// lst_geofsel
			// 
			this.lst_geofsel.BackColor = System.Drawing.Color.PapayaWhip;
			this.lst_geofsel.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
			this.lst_geofsel.FullRowSelect = true;
			this.lst_geofsel.GridLines = true;
			this.lst_geofsel.Location = new System.Drawing.Point(520, 30);
			this.lst_geofsel.MultiSelect = false;
			this.lst_geofsel.Name = "lst_geofsel";
			this.lst_geofsel.Size = new System.Drawing.Size(202, 182);
			this.lst_geofsel.TabIndex = 4;
			this.lst_geofsel.UseCompatibleStateImageBehavior = false;
			this.lst_geofsel.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Geofencing";
			this.columnHeader2.Width = 180;
			// 
			// ADD
			// 
			this.ADD.Location = new System.Drawing.Point(390, 88);
			this.ADD.Name = "ADD";
			this.ADD.Size = new System.Drawing.Size(50, 24);
			this.ADD.TabIndex = 5;
			this.ADD.Text = ">>>";
			this.ADD.Click += new System.EventHandler(this.ADD_Click);
			// 
			// DEL
			// 
			this.DEL.Location = new System.Drawing.Point(390, 120);
			this.DEL.Name = "DEL";
			this.DEL.Size = new System.Drawing.Size(50, 24);
			this.DEL.TabIndex = 5;
			this.DEL.Text = "<<<";
			this.DEL.Click += new System.EventHandler(this.DEL_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(180, 218);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(97, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Preview";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(596, 218);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(97, 16);
			this.label3.TabIndex = 3;
			this.label3.Text = "Preview";
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(654, 646);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(80, 24);
			this.xpButton1.TabIndex = 5;
			this.xpButton1.Text = "Save";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(736, 646);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(84, 24);
			this.xpButton2.TabIndex = 5;
			this.xpButton2.Text = "Exit";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(287, 650);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(102, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "Name";
			// 
			// geofname
			// 
			this.geofname.Location = new System.Drawing.Point(391, 648);
			this.geofname.Name = "geofname";
			this.geofname.Size = new System.Drawing.Size(254, 20);
			this.geofname.TabIndex = 6;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(6, 236);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(400, 400);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 7;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.White;
			this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox2.Location = new System.Drawing.Point(420, 236);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(400, 400);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 7;
			this.pictureBox2.TabStop = false;
			// 
			// Concatenate
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(826, 673);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.geofname);
			this.Controls.Add(this.ADD);
			this.Controls.Add(this.lst_geof);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cbx_harta);
			this.Controls.Add(this.lst_geofsel);
			this.Controls.Add(this.DEL);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.xpButton2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.pictureBox2);
			this.Name = "Concatenate";
			this.Text = "Concatenate";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// Replaces every Text exactly equal to oldt with newt in ctrl and in all controls below
		/// it, including menu items and ListView column headers.
		/// </summary>
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			if(ctrl.Text == oldt)
			{
				ctrl.Text = newt;
			}

			foreach ( Control c in ctrl.Controls)
			{
				if(c.Text == oldt)
				{
					c.Text = newt;
				}
				// The control kind is recognised by its lowercase full type name containing the
				// text, then the control is cast.
				if(c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
				{
					SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
				}
				if(c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
				{
					foreach(ColumnHeader ch in ((ListView)c).Columns)
					{
						if(ch.Text == oldt)
						{
							ch.Text = newt;
						}
					}
				}
				// The recursive call visits c again as ctrl, so its own text is compared a second
				// time after it may already hold newt.
				this.ProcessControls (c, oldt, newt);
			}
		}
		/// <summary>
		/// Walks the menu items depth first, skips entries that are not ToolStripMenuItem, and
		/// shows any exception in a message box instead of throwing it.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
				foreach (object o in dropDownItems)
				{
					ToolStripMenuItem item = o as ToolStripMenuItem;

					if (item != null)
					{
						if(item.Text == oldt)
						{
							item.Text = newt;
						}
						if (item.HasDropDownItems)
						{
							SetToolStripItems(item.DropDownItems, oldt, newt);
						}
					}
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "SetToolStripItems",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// With tip 0 the form goes from the default texts to the language saved in
		/// setari_curente.txt; with any other tip it goes from oldL to newL, and nothing happens
		/// when the two are equal.
		/// </summary>
		internal void setlanguage(Int32 tip,string oldL, string newL)
		{
			if(tip==0)
			{
				if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt") == true)
				{
					StreamReader s=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt");
					string a;
					while((a = s.ReadLine ()) != null)
					{
						// The line must start with "Limbaj:" and have at least two more
						// characters; for "Limbaj:\tenglish" the value becomes "english" after
						// trimming spaces and tabs.
						if(a.IndexOf("Limbaj:") == 0 && a.Length > 8)
						{
							this.limbaj = a.Substring(7).Trim().Trim(new char[]{'\t'});
							if(this.limbaj != "romana")
							{
								//test daca mai exit limba setata si o caut in fiserul de limbi
								if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt") == true)
								{
									StreamReader sl=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
									string line=null;
									string[] line_p=null;
									while((line=sl.ReadLine())!=null)
									{
										line_p = line.Split(new char[] {'\t'});
										// limbaje.txt lines hold a number and a name separated by
										// a tab; the first match wins, and Int32.Parse throws if
										// that number column is not numeric.
										if(line_p.Length>1 && line_p[1] == this.limbaj)
										{
											this.index_limbaj = Int32.Parse(line_p[0]);
											break;
										}
									}
									sl.Close();
								}
								// An index of 0 means the name was not found or maps to the
								// default column, so no text is replaced.
								if(this.index_limbaj>0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt") == true)
								{
									StreamReader sl=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
									string line=null;
									string[] line_p=null;
									while((line=sl.ReadLine())!=null)
									{
										line_p = line.Split(new char[] {'\t'});
										// Each line of meniu.txt is tab separated; column 3 holds
										// the default text and column index_limbaj+3 holds the
										// same text in the chosen language. A line with fewer
										// columns is skipped.
										if(line_p.Length > this.index_limbaj+3)
											ProcessControls(this,line_p[3], line_p[this.index_limbaj+3]);
									}
									sl.Close();
								}
							}
						}
					}
					s.Close();
				}
			}
			else
			{
				if(oldL != newL)
				{
					if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt") == true)
					{
						StreamReader sl=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
						string line=null;
						string[] line_p=null;
						int indexL = -1;
						int indexN = -1;
						while((line=sl.ReadLine())!=null)
						{
							line_p = line.Split(new char[] {'\t'});
							// Because of the else-if, a line matching oldL is never tested against
							// newL; an index stays -1 when its name is absent, which skips the
							// translation.
							if(line_p.Length>1 && line_p[1] == oldL)
							{
								indexL = Int32.Parse(line_p[0]);
							}
							else
								if(line_p.Length>1 && line_p[1] == newL)
							{
								indexN = Int32.Parse(line_p[0]);
							}
						}
						sl.Close();
						if(indexL >= 0 && indexN >=0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt") == true)
						{
							StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
							string liner=null;
							string[] line_pr=null;
							while((liner=sr.ReadLine())!=null)
							{
								line_pr = liner.Split(new char[] {'\t'});
								// For example, indexL 0 and indexN 2 need at least 6 columns and
								// replace the column 3 text with the column 5 text.
								if (line_pr.Length > Math.Max(indexL, indexN) + 3) ProcessControls(this,line_pr[indexL+3], line_pr[indexN+3]);
							}
							sr.Close();
						}	
					}
				}
			}
		}

		private void lst_geof_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The preview in pictureBox1 is the image ADD overlays later, so it must follow the
			// current selection.
			if(this.lst_geof.SelectedItems.Count>0)
			{
				this.pictureBox1.Image = new Bitmap(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"geofencing"+System.IO.Path.DirectorySeparatorChar+this.cbx_harta.Text+System.IO.Path.DirectorySeparatorChar+this.lst_geof.Items[this.lst_geof.SelectedIndices[0]].SubItems[0].Text+".tif");
			}
		}

		private void cbx_harta_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clears both lists and the composite so pieces from different maps are never mixed;
			// pictureBox1 keeps its last preview.
			if(this.cbx_harta.Text.Length>0)
			{
				if(Directory.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"geofencing"+System.IO.Path.DirectorySeparatorChar+this.cbx_harta.Text)==true)
				{
					this.lst_geof.Items.Clear();
					this.lst_geofsel.Items.Clear();
					this.pictureBox2.Image = null;
					string[] d = System.IO.Directory.GetFiles(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"geofencing"+System.IO.Path.DirectorySeparatorChar+this.cbx_harta.Text);
					for(int i=0;i<d.Length;i++)
					{
						// Only names ending in lowercase ".tif" are listed, with folder and
						// extension removed: for ".../zona.tif" the length passed is 4, giving
						// "zona".
						if(d[i].Substring(d[i].Length-4) == ".tif")
							this.lst_geof.Items.Add(new ListViewItem(new string[] {d[i].Substring(d[i].LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1,d[i].Length - d[i].LastIndexOf(System.IO.Path.DirectorySeparatorChar)-5)}));
					}
				}
				else
				{
					MessageBox.Show ("Directorul "+this.cbx_harta.Text+" fost mutat din subdirectorul geofencing aflat in directorul aplicatiei sau a fost redenumit.\nPana la remedierea acestui fapt nu puteti folosi geofencing-ul");
				}
			}
		}

		private void ADD_Click(object sender, System.EventArgs e)
		{
			if(this.lst_geof.SelectedItems.Count>0)
			{
				// A name that is already chosen is ignored without a message.
				for(int i=0;i<this.lst_geofsel.Items.Count;i++)if(this.lst_geof.SelectedItems[0].SubItems[0].Text == this.lst_geofsel.Items[i].SubItems[0].Text)return;

				this.lst_geofsel.Items.Add(new ListViewItem(new string[] {this.lst_geof.SelectedItems[0].SubItems[0].Text}));

				int x,y;
				// The first piece is loaded straight from its file and becomes the composite.
				if(this.lst_geofsel.Items.Count == 1)
				{
					this.pictureBox2.Image = new Bitmap(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"geofencing"+System.IO.Path.DirectorySeparatorChar+this.cbx_harta.Text+System.IO.Path.DirectorySeparatorChar+this.lst_geofsel.Items[0].SubItems[0].Text+".tif");
				}
				else
				{
					// Copies both images and paints opaque black every pixel whose red channel is
					// 0 in the preview; the loops assume both images are at least 1200 by 1200,
					// otherwise GetPixel throws.
					Bitmap bmp1 = new Bitmap(this.pictureBox2.Image);
					Bitmap bmp2 = new Bitmap(this.pictureBox1.Image);
					Color p;
					for (x=0;x<1200;x++)for (y=0;y<1200;y++)
					{
						p=bmp2.GetPixel(x,y);
						if(p.R == 0)
						{
							bmp1.SetPixel(x,y,Color.FromArgb(255,0,0,0));
						}
					}
					this.pictureBox2.Image = bmp1;
				}
			}
		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			// Checks run in order: non-empty name, name not already listed, the allowed map, then
			// at least one chosen piece.
			this.geofname.Text = this.geofname.Text.Trim();
			if(this.geofname.Text.Length < 1)
			{
				MessageBox.Show ("The geofencing name is empty");
				return;
			}
			else
			{
				// The name is compared only with the files listed for the currently selected map.
				for(int i=0;i<this.lst_geof.Items.Count;i++)if(this.geofname.Text == this.lst_geof.Items[i].SubItems[0].Text)
															{
																MessageBox.Show("This geofencing name already exist!");
																return;
															}
				if(this.cbx_harta.Text != this.harta)
				{
					MessageBox.Show("You can do this kind of geofencing only for "+this.harta+" map!");
					return;
				}
				else
				{
					if(this.lst_geofsel.Items.Count<1)
					{
						MessageBox.Show("You have no piece for concat operation!");
						return;
					}
					else
					{
						// Writes three files with the same base name into the map folder: the
						// composite image, an empty .mas file and a .txt holding harta followed by
						// ";;;0,0,100".
						System.Drawing.Image imge = this.pictureBox2.Image;
						imge.Save(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"geofencing"+System.IO.Path.DirectorySeparatorChar+this.cbx_harta.Text+System.IO.Path.DirectorySeparatorChar+this.geofname.Text+".tif");

						System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"geofencing"+System.IO.Path.DirectorySeparatorChar+this.cbx_harta.Text+System.IO.Path.DirectorySeparatorChar+this.geofname.Text+".mas").Close();
						using (StreamWriter w = System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"geofencing"+System.IO.Path.DirectorySeparatorChar+this.cbx_harta.Text+System.IO.Path.DirectorySeparatorChar+this.geofname.Text+".txt"))
						{
							w.Write(this.harta+";;;0,0,100");
							w.Flush ();
							w.Close ();
						}

						// Listing the new name makes a second Save under the same name fail the
						// duplicate check.
						this.lst_geof.Items.Add(new ListViewItem(new string[] {this.geofname.Text}));
					}
				}
			}
		}

		/// <summary>
		/// Removes the selected chosen piece and rebuilds the composite, since an overlay cannot be
		/// undone pixel by pixel.
		/// </summary>
		private void DEL_Click(object sender, System.EventArgs e)
		{
			if(this.lst_geofsel.SelectedItems.Count > 0)
			{
				this.lst_geofsel.Items.RemoveAt(this.lst_geofsel.SelectedIndices[0]);

				int x,y;
				if(this.lst_geofsel.Items.Count == 0)
				{
					this.pictureBox2.Image = null;
					this.pictureBox2.Refresh();
				}
				else
				{
					// Starts from a white 1200 by 1200 canvas and paints black every pixel whose
					// red channel is 0 in each remaining file; removing the second of three pieces
					// leaves the union of the first and third.
					Bitmap bmp1 = new Bitmap(1200,1200);
					using (Graphics g = Graphics.FromImage(bmp1)) g.Clear(Color.White);
					Bitmap bmp2;
					Color p;
					for(int i=0;i<this.lst_geofsel.Items.Count;i++)
					{
						bmp2 = new Bitmap(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"geofencing"+System.IO.Path.DirectorySeparatorChar+this.cbx_harta.Text+System.IO.Path.DirectorySeparatorChar+this.lst_geofsel.Items[i].SubItems[0].Text+".tif");
						for (x=0;x<1200;x++)for (y=0;y<1200;y++)
						{
							p=bmp2.GetPixel(x,y);
							if(p.R == 0)
							{
								bmp1.SetPixel(x,y,Color.FromArgb(255,0,0,0));
							}
						}
					}
					this.pictureBox2.Image = bmp1;
				}
			}
			else
			{
				// Reached when nothing in the chosen list is selected.
				MessageBox.Show ("You have no geofencing selected to delete!");
			}
		}
	}
}
