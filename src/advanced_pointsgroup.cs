/*
 * Provides a search dialog that filters the tab-separated records of clienti.txt and copies chosen
 * rows into a list on the owning FP form. The caller fills the zone list (geof), the type and map
 * combo boxes and cinecere, then shows the form. The "Found" button reads every record with at
 * least 21 fields and keeps those that pass each checked filter: type against field 8, map against
 * field 1, and zone through parinte.p_ingeof on fields 9 and 10. "ADD" copies the listed rows into
 * parinte.def_points or parinte.def_progs, skipping duplicates. setlanguage rewrites control
 * captions from the config text files.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Joaqs.UI;

namespace SELNODEX
{
	public class advanced_pointsgroup : System.Windows.Forms.Form
	{
		/// <summary>
		/// When checked, limits results to points that parinte.p_ingeof places inside the zone
		/// selected in geof.
		/// </summary>
		private System.Windows.Forms.CheckBox zona;
		private System.Windows.Forms.CheckBox tippunct;
		/// <summary>
		/// Internal so the owning form can fill it; its selected text is matched against field 8 of
		/// each record and picks the icon shown in photo.
		/// </summary>
		internal System.Windows.Forms.ComboBox types;
		private System.Windows.Forms.CheckBox harta;
		/// <summary>
		/// Internal so the owning form can fill it; its selected text is matched against field 1
		/// (the map) of each record.
		/// </summary>
		internal System.Windows.Forms.ComboBox maps;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton2;
		private Joaqs.UI.XpButton xpButton3;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Language name read from setari_curente.txt; "romana" is the base language, which needs
		/// no caption translation.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Column number from limbaje.txt; translated captions sit in column index_limbaj+3 of
		/// meniu.txt.
		/// </summary>
		internal int index_limbaj=0;
		internal FP parinte=null;
		/// <summary>
		/// Chooses the target list for ADD: "pointsgroup" fills parinte.def_points, "programe"
		/// fills parinte.def_progs, and any other value makes ADD do nothing.
		/// </summary>
		internal string cinecere="";
		
		/// <summary>
		/// Zone list; when the zone filter runs, the selected row's first two cells (map, then
		/// name) are passed to parinte.p_ingeof.
		/// </summary>
		internal System.Windows.Forms.ListView geof;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.ColumnHeader columnHeader23;
		private System.Windows.Forms.PictureBox photo;
		/// <summary>
		/// Search results with all 21 record fields, one per column; lat, lon and P1 to P10 have
		/// width 0 so they stay hidden but still hold values that ADD reads.
		/// </summary>
		internal System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader tip;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		internal System.Windows.Forms.ColumnHeader P1;
		internal System.Windows.Forms.ColumnHeader P2;
		internal System.Windows.Forms.ColumnHeader P3;
		internal System.Windows.Forms.ColumnHeader P4;
		internal System.Windows.Forms.ColumnHeader P5;
		internal System.Windows.Forms.ColumnHeader P6;
		internal System.Windows.Forms.ColumnHeader P7;
		internal System.Windows.Forms.ColumnHeader P8;
		internal System.Windows.Forms.ColumnHeader P9;
		internal System.Windows.Forms.ColumnHeader P10;
		public advanced_pointsgroup(FP parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// setlanguage(0, ...) only reads the config files and this form's controls, so it can
			// run before parinte is assigned.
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
			this.zona = new System.Windows.Forms.CheckBox();
			this.tippunct = new System.Windows.Forms.CheckBox();
			this.types = new System.Windows.Forms.ComboBox();
			this.harta = new System.Windows.Forms.CheckBox();
			this.maps = new System.Windows.Forms.ComboBox();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.xpButton3 = new Joaqs.UI.XpButton();
			this.geof = new System.Windows.Forms.ListView();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
			this.photo = new System.Windows.Forms.PictureBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.tip = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.P1 = new System.Windows.Forms.ColumnHeader();
			this.P2 = new System.Windows.Forms.ColumnHeader();
			this.P3 = new System.Windows.Forms.ColumnHeader();
			this.P4 = new System.Windows.Forms.ColumnHeader();
			this.P5 = new System.Windows.Forms.ColumnHeader();
			this.P6 = new System.Windows.Forms.ColumnHeader();
			this.P7 = new System.Windows.Forms.ColumnHeader();
			this.P8 = new System.Windows.Forms.ColumnHeader();
			this.P9 = new System.Windows.Forms.ColumnHeader();
			this.P10 = new System.Windows.Forms.ColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.photo)).BeginInit();
			this.SuspendLayout();
			// 
			// zona
			// 
			this.zona.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.zona.Location = new System.Drawing.Point(2, 2);
			this.zona.Name = "zona";
			this.zona.Size = new System.Drawing.Size(89, 24);
			this.zona.TabIndex = 43;
			this.zona.Text = "Zona";
			// 
			// tippunct
			// 
			this.tippunct.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tippunct.Location = new System.Drawing.Point(397, 2);
			this.tippunct.Name = "tippunct";
			this.tippunct.Size = new System.Drawing.Size(77, 24);
			this.tippunct.TabIndex = 44;
			this.tippunct.Text = "Tip";
			// 
			// types
			// 
			this.types.BackColor = System.Drawing.Color.PapayaWhip;
			this.types.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.types.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.types.ForeColor = System.Drawing.Color.Black;
			this.types.Location = new System.Drawing.Point(480, 2);
			this.types.Name = "types";
			this.types.Size = new System.Drawing.Size(148, 21);
			this.types.TabIndex = 2;
			this.types.SelectedIndexChanged += new System.EventHandler(this.types_SelectedIndexChanged);
			// 
			// harta
			// 
			this.harta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.harta.Location = new System.Drawing.Point(399, 64);
			this.harta.Name = "harta";
			this.harta.Size = new System.Drawing.Size(79, 24);
			this.harta.TabIndex = 45;
			this.harta.Text = "Harta";
			// 
			// maps
			// 
			this.maps.BackColor = System.Drawing.Color.PapayaWhip;
			this.maps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.maps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.maps.ForeColor = System.Drawing.Color.Black;
			this.maps.Location = new System.Drawing.Point(480, 66);
			this.maps.Name = "maps";
			this.maps.Size = new System.Drawing.Size(148, 21);
			this.maps.TabIndex = 2;
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(533, 88);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(95, 23);
			this.xpButton1.TabIndex = 4;
			this.xpButton1.Text = "Found";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(308, 510);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(95, 23);
			this.xpButton2.TabIndex = 4;
			this.xpButton2.Text = "ADD";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// xpButton3
			// 
			this.xpButton3.Location = new System.Drawing.Point(534, 510);
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new System.Drawing.Size(95, 23);
			this.xpButton3.TabIndex = 4;
			this.xpButton3.Text = "Close";
			this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
			// 
			// geof
			// 
			this.geof.BackColor = System.Drawing.Color.PapayaWhip;
			this.geof.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					this.columnHeader9,
																					this.columnHeader10,
																					this.columnHeader13,
																					this.columnHeader23});
			this.geof.ForeColor = System.Drawing.Color.Black;
			this.geof.FullRowSelect = true;
			this.geof.GridLines = true;
			this.geof.HideSelection = false;
			this.geof.Location = new System.Drawing.Point(91, 2);
			this.geof.MultiSelect = false;
			this.geof.Name = "geof";
			this.geof.Size = new System.Drawing.Size(304, 106);
			this.geof.TabIndex = 41;
			this.geof.UseCompatibleStateImageBehavior = false;
			this.geof.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Map";
			this.columnHeader9.Width = 80;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Name";
			this.columnHeader10.Width = 100;
			// 
			// columnHeader13
			// 
			this.columnHeader13.Text = "Type";
			// 
			// columnHeader23
			// 
			this.columnHeader23.Text = "";
			// 
			// photo
			// 
			this.photo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.photo.Location = new System.Drawing.Point(538, 24);
			this.photo.Name = "photo";
			this.photo.Size = new System.Drawing.Size(40, 40);
			this.photo.TabIndex = 42;
			this.photo.TabStop = false;
			// 
			// listView1
			// 
			this.listView1.BackColor = System.Drawing.Color.PapayaWhip;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader8,
																						this.columnHeader2,
																						this.columnHeader3,
																						this.columnHeader4,
																						this.columnHeader5,
																						this.columnHeader6,
																						this.columnHeader7,
																						this.tip,
																						this.columnHeader11,
																						this.columnHeader12,
																						this.P1,
																						this.P2,
																						this.P3,
																						this.P4,
																						this.P5,
																						this.P6,
																						this.P7,
																						this.P8,
																						this.P9,
																						this.P10});
			this.listView1.ForeColor = System.Drawing.Color.Black;
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(0, 112);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(628, 396);
			this.listView1.TabIndex = 46;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Map";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Address";
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "X";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Y";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Distance";
			this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader5.Width = 58;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Time";
			this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Details";
			// 
			// tip
			// 
			this.tip.Text = "type";
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "lat";
			this.columnHeader11.Width = 0;
			// 
			// columnHeader12
			// 
			this.columnHeader12.Text = "lon";
			this.columnHeader12.Width = 0;
			// 
			// P1
			// 
			this.P1.Text = "P1";
			this.P1.Width = 0;
			// 
			// P2
			// 
			this.P2.Text = "P2";
			this.P2.Width = 0;
			// 
			// P3
			// 
			this.P3.Text = "P3";
			this.P3.Width = 0;
			// 
			// P4
			// 
			this.P4.Text = "P4";
			this.P4.Width = 0;
			// 
			// P5
			// 
			this.P5.Text = "P5";
			this.P5.Width = 0;
			// 
			// P6
			// 
			this.P6.Text = "P6";
			this.P6.Width = 0;
			// 
			// P7
			// 
			this.P7.Text = "P7";
			this.P7.Width = 0;
			// 
			// P8
			// 
			this.P8.Text = "P8";
			this.P8.Width = 0;
			// 
			// P9
			// 
			this.P9.Text = "P9";
			this.P9.Width = 0;
			// 
			// P10
			// 
			this.P10.Text = "P10";
			this.P10.Width = 0;
			// 
			// advanced_pointsgroup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(629, 533);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.photo);
			this.Controls.Add(this.geof);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.zona);
			this.Controls.Add(this.tippunct);
			this.Controls.Add(this.types);
			this.Controls.Add(this.harta);
			this.Controls.Add(this.maps);
			this.Controls.Add(this.xpButton2);
			this.Controls.Add(this.xpButton3);
			this.Name = "advanced_pointsgroup";
			this.Text = "advanced_pointsgroup";
			((System.ComponentModel.ISupportInitialize)(this.photo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void xpButton3_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Replaces every caption equal to oldt with newt in ctrl, its child controls, menu strip
		/// items and list view column headers, recursing through the whole control tree; only
		/// exact, case-sensitive matches change.
		/// </summary>
		public void ProcessControls(Control ctrl,string oldt,string newt)
		{
			if(ctrl.Text==oldt)
			{
				ctrl.Text=newt;
			}

			/// parcurg controalele copil daca exista
			foreach(Control c in ctrl.Controls)
			{
				if(c.Text==oldt)
				{
					c.Text=newt;
				}

				///este un control de tip MENU RAPID si trebuiesc verificate multiple optiuni din controlul cel mare
				if(c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
				{
					SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
				}

				///este un control de tip LISTVIEW si trebuiesc verificate multiple optiuni de headere din controlul cel mare
				if(c.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
					foreach(ColumnHeader coloana in ((ListView)c).Columns)
					{
						if(coloana.Text==oldt)
						{
							coloana.Text=newt;
						}
					}
				}
				
				/// caut la controalele copil
				ProcessControls(c,oldt,newt);
			}
		}

		///Modifica elementele din meniuri
		private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt,string newt)
		{
			try
			{
				foreach(object o in dropDownItems)
				{
					ToolStripMenuItem item = o as ToolStripMenuItem;
					if (item != null)
					{
						if(item.Text==oldt)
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
			catch(Exception ex)
			{
				// An exception only shows a message box, so captions already replaced stay
				// changed.
				MessageBox.Show(ex.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
			
		///Schimba denumirile pentru formul curent
		internal void setlanguage(int tip,string oldL,string newL)
		{
			char sl = System.IO.Path.DirectorySeparatorChar;
			///Schimb formul in limba ceruta
			if(tip==0)
			{
				///Verificarea selectiei unui limbaj
				if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+sl+"config"+sl+"setari_curente.txt"))
				{
					System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+sl+"config"+sl+"setari_curente.txt");
					string linie;
					while((linie=sr.ReadLine())!=null)
					{
						// "Limbaj:" is 7 characters, so Length>8 demands at least two characters
						// after it; the value is Substring(7) trimmed of spaces and tabs.
						if(linie.IndexOf("Limbaj:")==0 && linie.Length>8)
						{
							limbaj=linie.Substring(7).Trim().Trim('\t');
							if(limbaj!="romana")
							{
								///Identifica pozitia elementelor meniu in limba ceruta
								if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+sl+"config"+sl+"limbaje.txt"))
								{
									System.IO.StreamReader sr1=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+sl+"config"+sl+"limbaje.txt");
									string linie1=null;
									string[] camp=null;
									while((linie1=sr1.ReadLine())!=null)
									{
										camp=linie1.Split('\t');
										// limbaje.txt lines are "number<TAB>name"; the first line
										// whose name matches supplies index_limbaj.
										if(camp.Length>1 && camp[1]==limbaj)
										{
											index_limbaj=int.Parse(camp[0]);
											break;
										}
									}
									sr1.Close();
								}

								///Traduc denumirile elementelor
								if(index_limbaj>0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+sl+"config"+sl+"meniu.txt"))
								{
									System.IO.StreamReader sr1=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+sl+"config"+sl+"meniu.txt");
									string linie1=null;
									string[] camp=null;
									while((linie1=sr1.ReadLine())!=null)
									{
										camp=linie1.Split('\t');
										// Example: index_limbaj 2 reads camp[5], and a line needs
										// at least 6 fields; any caption equal to camp[3] becomes
										// camp[5].
										if(camp.Length>index_limbaj+3)
											ProcessControls(this,camp[3],camp[index_limbaj+3]);
									}
									sr1.Close();
								}
							}
						}
					}
					sr.Close();
				}
			}
			else///Schimb formul intre limbi direct
			{
				// Equal languages need no change, so the files are not read at all.
				if(oldL!=newL)
				{
					///Identifica pozitia elementelor meniu in ambele limbi diferite
					if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+sl+"config"+sl+"limbaje.txt"))
					{
						System.IO.StreamReader sr1=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+sl+"config"+sl+"limbaje.txt");
						string linie1=null;
						string[] camp=null;
						int poz_limba_veche=-1;
						int poz_limba_noua=-1;
						while((linie1=sr1.ReadLine())!=null)
						{
							camp=linie1.Split('\t');
							// Both positions are collected in a single pass with no early break;
							// if a name appears on several lines the last match wins.
							if(camp.Length>1 && camp[1]==oldL)
							{
								poz_limba_veche=int.Parse(camp[0]);
							}
							else if(camp.Length>1 && camp[1]==newL)
							{
								poz_limba_noua=int.Parse(camp[0]);
							}
						}
						sr1.Close();

						///Traduc denumirile elementelor
						if(poz_limba_veche>=0 && poz_limba_noua>=0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+sl+"config"+sl+"meniu.txt"))
						{
							System.IO.StreamReader sr2=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+sl+"config"+sl+"meniu.txt");
							string linie2=null;
							string[] camp2=null;
							while((linie2=sr2.ReadLine())!=null)
							{
								camp2=linie2.Split('\t');
								// Both columns must exist: with positions 1 and 3 the line needs
								// more than 6 fields, and camp2[4] captions become camp2[6].
								if (camp2.Length > Math.Max(poz_limba_veche, poz_limba_noua) + 3) ProcessControls(this,camp2[poz_limba_veche+3],camp2[poz_limba_noua+3]);
							}
							sr2.Close();
						}
					}
				}
			}
		}

		private void types_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(types.Text.Length>0)
			{
				char sl = System.IO.Path.DirectorySeparatorChar;
				if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+sl+"image"+sl+"puncte_definite.txt"))
				{
					System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+sl+"image"+sl+"puncte_definite.txt");
					string linie=null;
					while((linie=sr.ReadLine())!=null)
					{
						string[] lin=linie.Split('\t');
						if(lin[0]==types.Text)
						{
							photo.Image=Image.FromFile(System.IO.Directory.GetCurrentDirectory()+sl+"image"+sl+"GIF"+sl+lin[1]+".gif");
							photo.Size=new Size(40,40);
							photo.SizeMode=PictureBoxSizeMode.StretchImage;
							break;
						}
					}
					sr.Close();
				}
			}
		}

		///Cautare
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			// Earlier results are cleared before the checks, so a rejected search leaves the list
			// empty.
			listView1.Items.Clear();

			// Each checked filter needs a selection; otherwise a message is shown and the search
			// stops before the file is read.
			if(zona.Checked==true && this.geof.SelectedItems.Count==0)
			{
				MessageBox.Show("Ati ales filtru dupa zona dar nu ati selectat nicio zona!");
				return;
			}

			if(tippunct.Checked==true && types.SelectedIndex<0)
			{
				MessageBox.Show("Ati ales filtru dupa tip punct dar nu ati selectat tipul!");
				return;
			}

			if(harta.Checked==true && maps.SelectedIndex<0)
			{
				MessageBox.Show("Ati ales filtru dupa harta dar nu ati selectat harta!");
				return;
			}

			char sl = System.IO.Path.DirectorySeparatorChar;
			if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+sl+"clienti.txt")==true)
			{
				System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+sl+"clienti.txt");
				string linie=null;
				while((linie=sr.ReadLine())!=null)
				{
					string []camp=linie.Split('\t');
					// Records with fewer than 21 fields are skipped, which guarantees camp[0] to
					// camp[20] exist for the filters and the row copy.
					if(camp.Length>20)
					{
						int ok=1;

						// ok turns 0 at the first failing filter, so the later checks are skipped;
						// the zone check comes last, so its parsing and call only run for records
						// that passed type and map.
						if(ok==1 && tippunct.Checked==true && types.Text!=camp[8])
							ok=0;

						if(ok==1 && harta.Checked==true && maps.Text!=camp[1])
							ok=0;

						// camp[9] and camp[10] are parsed with double.Parse under the current
						// culture; text that does not parse throws and ends the search.
						if(ok==1 && zona.Checked==true && parinte.p_ingeof(double.Parse(camp[9]),double.Parse(camp[10]),this.geof.SelectedItems[0].SubItems[0].Text,this.geof.SelectedItems[0].SubItems[1].Text)==false)
							ok=0;

						if(ok==1)
							listView1.Items.Add(new ListViewItem(new string[]{camp[0],camp[1],camp[2],camp[3],camp[4],camp[5],camp[6],camp[7],camp[8],camp[9],camp[10],camp[11],camp[12],camp[13],camp[14],camp[15],camp[16],camp[17],camp[18],camp[19],camp[20]}));
					}
				}
				sr.Close();
			}
			else
			{
				// Without clienti.txt there is nothing to search, so the dialog closes after the
				// message.
				MessageBox.Show("The clienti.txt file was moved, removed or renamed unauthorised!");
				this.Close();
			}
		}

		///Add Coordinates
		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			// Rows already in the target list with the same first two cells (name and map) are
			// skipped; the check is against the target only, so duplicate rows inside the results
			// are all added.
			if(cinecere=="pointsgroup")
			{
				for(int i=0;i<listView1.Items.Count;i++)
				{
					bool adauga=true;
					for(int j=0;j<parinte.def_points.Items.Count;j++)
					{
						if(listView1.Items[i].SubItems[0].Text==parinte.def_points.Items[j].SubItems[0].Text && listView1.Items[i].SubItems[1].Text==parinte.def_points.Items[j].SubItems[1].Text)
						{
							adauga=false;
							break;
						}
					}
					if(adauga==true)
						parinte.def_points.Items.Add(new ListViewItem(new string[]{listView1.Items[i].SubItems[0].Text,listView1.Items[i].SubItems[1].Text,listView1.Items[i].SubItems[2].Text,listView1.Items[i].SubItems[3].Text,listView1.Items[i].SubItems[4].Text,listView1.Items[i].SubItems[5].Text,listView1.Items[i].SubItems[6].Text,listView1.Items[i].SubItems[7].Text,listView1.Items[i].SubItems[8].Text}));
				}
			}
			else if(cinecere=="programe")
			{
				for(int i=0;i<listView1.Items.Count;i++)
				{
					bool adauga=true;
					for(int j=0;j<parinte.def_progs.Items.Count;j++)
					{
						if(listView1.Items[i].SubItems[0].Text==parinte.def_progs.Items[j].SubItems[0].Text && listView1.Items[i].SubItems[1].Text==parinte.def_progs.Items[j].SubItems[1].Text)
						{
							adauga=false;
							break;
						}
					}
					if(adauga==true)
						parinte.def_progs.Items.Add(new ListViewItem(new string[]{listView1.Items[i].SubItems[0].Text,listView1.Items[i].SubItems[1].Text,listView1.Items[i].SubItems[2].Text,listView1.Items[i].SubItems[9].Text,listView1.Items[i].SubItems[10].Text,listView1.Items[i].SubItems[5].Text,listView1.Items[i].SubItems[6].Text,listView1.Items[i].SubItems[7].Text,listView1.Items[i].SubItems[8].Text}));
				}
			}
		}
	}
}
