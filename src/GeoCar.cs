/*
 * A Windows Forms dialog that lets the user build an ordered list of "zone/map" entries: a map is
 * picked from harti.txt, a zone from the .tif files in geofencing/<map>, and Add appends the pair.
 * Save joins the list with ';' and stores it in the selected row of the parent form's car or
 * dispatch list, depending on the window title. It then rewrites that list's file under geofencing
 * and rebuilds the gecar grid, which shows, for each zone, which rows hold it at each list
 * position. At construction, setlanguage replaces control texts using the config files.
 */
using System;
namespace SELNODEX
{
	/// <summary>
	/// Summary description for GeoCar.
	/// </summary>
	public class GeoCar : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox cbx_geof;
		private System.Windows.Forms.ComboBox cbx_harta;
		private System.Windows.Forms.Label label11;
		private Joaqs.UI.XpButton add;
		private Joaqs.UI.XpButton del;
		private Joaqs.UI.XpButton xpButton3;
		private Joaqs.UI.XpButton xpButton4;
		internal System.Windows.Forms.ListBox lst_geof;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		internal System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		internal Joaqs.UI.XpButton save;
		private Joaqs.UI.XpButton exit;
		/// <summary>
		/// Grid with one row per distinct zone: column 0 holds the zone name and columns
		/// CAR1..CAR10 hold, for list positions 1..10, the rows that have that zone at that
		/// position.
		/// </summary>
		internal System.Windows.Forms.ListView gecar;
		internal System.Windows.Forms.ColumnHeader pos1;
		internal System.Windows.Forms.ColumnHeader pos2;
		internal System.Windows.Forms.ColumnHeader pos3;
		internal System.Windows.Forms.ColumnHeader pos4;
		internal System.Windows.Forms.ColumnHeader pos5;
		internal System.Windows.Forms.ColumnHeader pos6;
		internal System.Windows.Forms.ColumnHeader pos7;
		internal System.Windows.Forms.ColumnHeader pos8;
		internal System.Windows.Forms.ColumnHeader pos9;
		internal System.Windows.Forms.ColumnHeader pos10;
		///<summary>
		///Required designer variable.
		///</summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Language name read from setari_curente.txt; while it stays "romana", no text replacement
		/// happens at construction.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Numeric language column found in limbaje.txt; stays 0 when no match is found, and 0 also
		/// blocks translation in setlanguage(0,...).
		/// </summary>
		internal int index_limbaj=0;
		/// <summary>
		/// State of the header-click toggle: "0" initially, "1" after an ascending sort, "2" after
		/// a descending one.
		/// </summary>
		internal string sortare="0";
		/// <summary>
		/// Owner form whose lst_ourcars or lstdisp rows are read and written by save_Click.
		/// </summary>
		private geof parinte=null;
		public GeoCar(geof parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, because the translation walks the controls it
			// creates and matches their designer texts.
			this.setlanguage(0,"","");

			this.parinte=parinte;
			cbx_harta.Items.Clear();
			// Each line of harti.txt becomes one map name, later used as a subdirectory name under
			// geofencing.
			if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"harti.txt"))
			{
				System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"harti.txt");
				string line=null;
				
				while((line=sr.ReadLine())!=null)
					cbx_harta.Items.Add(line);
				sr.Close();
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("The harti.txt file was moved, removed or renamed unauthorised!");
				// The form is closed straight from the constructor when the map list file is
				// absent.
				this.Close();
			}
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


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label10 = new System.Windows.Forms.Label();
			this.cbx_geof = new System.Windows.Forms.ComboBox();
			this.cbx_harta = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.add = new Joaqs.UI.XpButton();
			this.del = new Joaqs.UI.XpButton();
			this.save = new Joaqs.UI.XpButton();
			this.exit = new Joaqs.UI.XpButton();
			this.xpButton3 = new Joaqs.UI.XpButton();
			this.xpButton4 = new Joaqs.UI.XpButton();
			this.lst_geof = new System.Windows.Forms.ListBox();
			this.gecar = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.pos1 = new System.Windows.Forms.ColumnHeader();
			this.pos2 = new System.Windows.Forms.ColumnHeader();
			this.pos3 = new System.Windows.Forms.ColumnHeader();
			this.pos4 = new System.Windows.Forms.ColumnHeader();
			this.pos5 = new System.Windows.Forms.ColumnHeader();
			this.pos6 = new System.Windows.Forms.ColumnHeader();
			this.pos7 = new System.Windows.Forms.ColumnHeader();
			this.pos8 = new System.Windows.Forms.ColumnHeader();
			this.pos9 = new System.Windows.Forms.ColumnHeader();
			this.pos10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.Location = new System.Drawing.Point(5, 8);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(95, 16);
			this.label10.TabIndex = 5;
			this.label10.Text = "Map";
			// 
			// cbx_geof
			// 
			this.cbx_geof.BackColor = System.Drawing.Color.PapayaWhip;
			this.cbx_geof.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbx_geof.ForeColor = System.Drawing.Color.Black;
			this.cbx_geof.Location = new System.Drawing.Point(103, 30);
			this.cbx_geof.Name = "cbx_geof";
			this.cbx_geof.Size = new System.Drawing.Size(304, 21);
			this.cbx_geof.TabIndex = 3;
			this.cbx_geof.SelectedIndexChanged += new System.EventHandler(this.cbx_geof_SelectedIndexChanged);
			// 
			// cbx_harta
			// 
			this.cbx_harta.BackColor = System.Drawing.Color.PapayaWhip;
			this.cbx_harta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_harta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbx_harta.ForeColor = System.Drawing.Color.Black;
			this.cbx_harta.Location = new System.Drawing.Point(103, 6);
			this.cbx_harta.Name = "cbx_harta";
			this.cbx_harta.Size = new System.Drawing.Size(304, 21);
			this.cbx_harta.TabIndex = 2;
			this.cbx_harta.SelectedIndexChanged += new System.EventHandler(this.cbx_harta_SelectedIndexChanged);
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.Location = new System.Drawing.Point(5, 32);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(97, 16);
			this.label11.TabIndex = 4;
			this.label11.Text = "Geof.";
			// 
			// add
			// 
			this.add.Enabled = false;
			this.add.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.add.Location = new System.Drawing.Point(2, 56);
			this.add.Name = "add";
			this.add.Size = new System.Drawing.Size(101, 24);
			this.add.TabIndex = 8;
			this.add.Text = "Add";
			this.add.Click += new System.EventHandler(this.add_Click);
			// 
			// del
			// 
			this.del.Enabled = false;
			this.del.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.del.Location = new System.Drawing.Point(2, 80);
			this.del.Name = "del";
			this.del.Size = new System.Drawing.Size(101, 24);
			this.del.TabIndex = 7;
			this.del.Text = "Del";
			this.del.Click += new System.EventHandler(this.del_Click);
			// 
			// save
			// 
			this.save.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.save.Location = new System.Drawing.Point(323, 336);
			this.save.Name = "save";
			this.save.Size = new System.Drawing.Size(85, 24);
			this.save.TabIndex = 6;
			this.save.Text = "Save";
			this.save.Click += new System.EventHandler(this.save_Click);
			// 
			// exit
			// 
			this.exit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.exit.Location = new System.Drawing.Point(667, 336);
			this.exit.Name = "exit";
			this.exit.Size = new System.Drawing.Size(85, 24);
			this.exit.TabIndex = 7;
			this.exit.Text = "Exit";
			this.exit.Click += new System.EventHandler(this.exit_Click);
			// 
			// xpButton3
			// 
			this.xpButton3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.xpButton3.Location = new System.Drawing.Point(16, 134);
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new System.Drawing.Size(87, 24);
			this.xpButton3.TabIndex = 7;
			this.xpButton3.Text = "Down";
			this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
			// 
			// xpButton4
			// 
			this.xpButton4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.xpButton4.Location = new System.Drawing.Point(16, 108);
			this.xpButton4.Name = "xpButton4";
			this.xpButton4.Size = new System.Drawing.Size(87, 24);
			this.xpButton4.TabIndex = 8;
			this.xpButton4.Text = "Up";
			this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
			// 
			// lst_geof
			// 
			this.lst_geof.BackColor = System.Drawing.Color.PapayaWhip;
			this.lst_geof.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lst_geof.ForeColor = System.Drawing.Color.Black;
			this.lst_geof.Location = new System.Drawing.Point(103, 58);
			this.lst_geof.Name = "lst_geof";
			this.lst_geof.Size = new System.Drawing.Size(304, 277);
			this.lst_geof.TabIndex = 9;
			this.lst_geof.SelectedIndexChanged += new System.EventHandler(this.lst_geof_SelectedIndexChanged);
			// 
			// gecar
			// 
			this.gecar.BackColor = System.Drawing.Color.PapayaWhip;
			this.gecar.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					this.columnHeader1,
																					this.pos1,
																					this.pos2,
																					this.pos3,
																					this.pos4,
																					this.pos5,
																					this.pos6,
																					this.pos7,
																					this.pos8,
																					this.pos9,
																					this.pos10,
																					this.columnHeader12});
			this.gecar.FullRowSelect = true;
			this.gecar.GridLines = true;
			this.gecar.Location = new System.Drawing.Point(0, 362);
			this.gecar.MultiSelect = false;
			this.gecar.Name = "gecar";
			this.gecar.Size = new System.Drawing.Size(751, 146);
			this.gecar.TabIndex = 10;
			this.gecar.UseCompatibleStateImageBehavior = false;
			this.gecar.View = System.Windows.Forms.View.Details;
			this.gecar.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.gecar_ColumnClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "GEO";
			this.columnHeader1.Width = 80;
			// 
			// pos1
			// 
			this.pos1.Text = "CAR1";
			// 
			// pos2
			// 
			this.pos2.Text = "CAR2";
			// 
			// pos3
			// 
			this.pos3.Text = "CAR3";
			// 
			// pos4
			// 
			this.pos4.Text = "CAR4";
			// 
			// pos5
			// 
			this.pos5.Text = "CAR5";
			// 
			// pos6
			// 
			this.pos6.Text = "CAR6";
			// 
			// pos7
			// 
			this.pos7.Text = "CAR7";
			// 
			// pos8
			// 
			this.pos8.Text = "CAR8";
			// 
			// pos9
			// 
			this.pos9.Text = "CAR9";
			// 
			// pos10
			// 
			this.pos10.Text = "CAR10";
			// 
			// columnHeader12
			// 
			this.columnHeader12.Text = "map";
			this.columnHeader12.Width = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(421, 6);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(330, 330);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 11;
			this.pictureBox1.TabStop = false;
			// 
			// GeoCar
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(753, 507);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.gecar);
			this.Controls.Add(this.lst_geof);
			this.Controls.Add(this.add);
			this.Controls.Add(this.del);
			this.Controls.Add(this.save);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.cbx_geof);
			this.Controls.Add(this.cbx_harta);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.exit);
			this.Controls.Add(this.xpButton3);
			this.Controls.Add(this.xpButton4);
			this.Name = "GeoCar";
			this.Text = "Car geofencing";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Recursively sets Text to newt wherever it exactly equals oldt, on the control, every
		/// descendant, MenuStrip items and ListView column headers; non-matching texts are left
		/// alone.
		/// </summary>
		public void ProcessControls(System.Windows.Forms.Control ctrl,string oldt,string newt)
		{
			if(ctrl.Text==oldt)
				ctrl.Text=newt;
			foreach(System.Windows.Forms.Control c in ctrl.Controls)
			{
				if(c.Text==oldt)
					c.Text=newt;
				// The type test is a substring match on the lower-cased full type name, so any
				// type whose name contains "menustrip" or "listview" takes these branches.
				if(c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
					this.SetToolStripItems(((System.Windows.Forms.MenuStrip)c).Items,oldt,newt);
				if(c.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
					foreach(System.Windows.Forms.ColumnHeader ch in ((System.Windows.Forms.ListView)c).Columns)
					{
						if(ch.Text==oldt)
							ch.Text=newt;
					}
				}
				// Depth-first recursion, so the whole control tree under this form is visited.
				ProcessControls(c,oldt,newt);
			}
		}
		/// <summary>
		/// Walks menu items recursively; items that are not ToolStripMenuItem, such as separators,
		/// are skipped, and any exception is shown in a message box instead of being thrown to the
		/// caller.
		/// </summary>
		private void SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems,string oldt,string newt)
		{
			try
			{
				foreach(object item in dropDownItems)
				{
					System.Windows.Forms.ToolStripMenuItem tsmi = item as System.Windows.Forms.ToolStripMenuItem;
					if (tsmi != null)
					{
						if(tsmi.Text==oldt)
							tsmi.Text=newt;
						if (tsmi.HasDropDownItems == true)
							SetToolStripItems(tsmi.DropDownItems,oldt,newt);
					}
				}
			}
			catch(System.Exception exp)
			{
				System.Windows.Forms.MessageBox.Show(exp.Message,"SetToolStripItems",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// With tip 0, applies the language saved in config; otherwise it translates from oldL to
		/// newL. In both cases, meniu.txt lines are tab-separated, column 3 holds the text being
		/// matched, and language n sits in column n+3.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL)
		{
			if(tip==0)
			{
				if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt"))
				{
					System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt");
					string line=null;
					while((line=sr.ReadLine())!=null)
					{
						// "Limbaj:" is 7 characters, so at least two more are required; e.g.
						// "Limbaj:\tenglish" yields "english" after the space and tab trimming.
						if(line.IndexOf("Limbaj:")==0 && line.Length>8)
						{
						
							limbaj=line.Substring(7).Trim().Trim(new char[]{'\t'});
							if(limbaj!="romana")
							{
								if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt"))
								{
									System.IO.StreamReader sr2=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
									string line2=null;
									string[] parts2=null;
									while((line2=sr2.ReadLine())!=null)
									{
										// limbaje.txt lines are "<index>\t<name>"; the first line
										// whose name matches wins, and a non-numeric index makes
										// int.Parse throw.
										parts2=line2.Split(new char[]{'\t'});
										if(parts2.Length>1 && parts2[1]==limbaj)
										{
											index_limbaj=int.Parse(parts2[0]);
											break;
										}
									}
									sr2.Close();
								}
								if(index_limbaj>0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt"))
								{
									System.IO.StreamReader sr2=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
									string line2=null;
									string[] parts2=null;
									while((line2=sr2.ReadLine())!=null)
									{
										parts2=line2.Split(new char[]{'\t'});
										// Lines too short to have the target column are skipped;
										// e.g. with index 2, parts[3] is replaced by parts[5].
										if (parts2.Length > index_limbaj + 3) this.ProcessControls(this,parts2[3],parts2[index_limbaj+3]);
									}
									sr2.Close();
								}
							}
						}
					}
					sr.Close();
				}
			}
			else
			{
				if(oldL!=newL)
				{
					if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt"))
					{
						System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
						string line=null;
						string[] parts=null;
						int oldl=-1,newl=-1;
						while((line=sr.ReadLine())!=null)
						{
							parts=line.Split(new char[]{'\t'});
							// Because of the else-if, a line is tested against newL only when it
							// did not match oldL.
							if(parts.Length>1 && parts[1]==oldL)
							{
								oldl=int.Parse(parts[0]);
							}
							else if(parts.Length>1 && parts[1]==newL)
							{
								newl=int.Parse(parts[0]);
							}
						}
						
						sr.Close();
						// Unlike the tip 0 path, index 0 is accepted here, since the test is >=0.
						if(oldl>=0 && newl>=0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt"))
						{
							System.IO.StreamReader sr2=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
							string line2=null;
							string[] parts2=null;
							while((line2=sr2.ReadLine())!=null)
							{
								parts2=line2.Split(new char[]{'\t'});
								// Both columns must exist; e.g. oldl 1 and newl 2 replace parts[4]
								// with parts[5].
								if (parts2.Length > Math.Max(oldl, newl) + 3) this.ProcessControls(this,parts2[oldl+3],parts2[newl+3]);
							}
							sr2.Close();
						}
					}
				}
			}
		}

		private void cbx_geof_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The image path is geofencing/<map>/<zone>.tif, which is the same layout that
			// cbx_harta_SelectedIndexChanged scans.
			if(cbx_geof.Text.Length>0 && cbx_geof.SelectedIndex>=0)
			{
				pictureBox1.Image=new System.Drawing.Bitmap(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"geofencing"+System.IO.Path.DirectorySeparatorChar+cbx_harta.Text+System.IO.Path.DirectorySeparatorChar+cbx_geof.Text+".tif");
			}
			// Add becomes usable only once the selected map has at least one zone.
			add.Enabled=cbx_geof.Items.Count>0;
		}
		private void cbx_harta_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cbx_harta.Text.Length>0)
			{
				// Clearing the zone box first keeps zones from a previously chosen map out of the
				// list.
				cbx_geof.Items.Clear();
				cbx_geof.Text="";
				if(System.IO.Directory.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"geofencing"+System.IO.Path.DirectorySeparatorChar+cbx_harta.Text))
				{
					string[] v_strfile=System.IO.Directory.GetFiles(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"geofencing"+System.IO.Path.DirectorySeparatorChar+cbx_harta.Text);
					for(int i=0;i<v_strfile.Length;i++)
					{
						// The extension test is case-sensitive, so ".TIF" files are not listed.
						// The name is cut after the last separator with 5 characters dropped
						// (separator plus ".tif"): e.g. ".../City/Zone1.tif" gives "Zone1".
						if(v_strfile[i].Substring(v_strfile[i].Length-4)==".tif")
							cbx_geof.Items.Add(v_strfile[i].Substring(v_strfile[i].LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1,v_strfile[i].Length-v_strfile[i].LastIndexOf(System.IO.Path.DirectorySeparatorChar)-5));
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("The "+cbx_harta.Text+" directory was moved, removed or renamed unauthorised.");
				}
			}
		}

		private void add_Click(object sender, System.EventArgs e)
		{
			// cbx_geof keeps the default editable style, so its text may be typed rather than
			// picked; an empty text adds nothing.
			if(cbx_geof.Text.Length==0)
				return;
			// Entries are "zone/map"; an identical entry already present is not added twice.
			foreach(object o in lst_geof.Items)
				if(o.Equals(cbx_geof.Text+"/"+cbx_harta.Text))
					return;
			lst_geof.Items.Add(cbx_geof.Text+"/"+cbx_harta.Text);

		}

		private void del_Click(object sender, System.EventArgs e)
		{
			if(lst_geof.SelectedIndex>-1)
			{
				lst_geof.Items.RemoveAt(lst_geof.SelectedIndex);
				// After RemoveAt the list usually has no selection, which disables Del again.
				del.Enabled=lst_geof.SelectedIndex>-1;
			}

		}

		private void lst_geof_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			del.Enabled=lst_geof.SelectedItems.Count>0;
		}

		private void xpButton4_Click(object sender, System.EventArgs e)
		{
			// The first item cannot move up. Remove(o) drops the first equal item, which is the
			// selected one because add_Click keeps entries unique.
			if(lst_geof.SelectedIndex>0)
			{
				int pos=lst_geof.SelectedIndex;
				object o=lst_geof.Items[lst_geof.SelectedIndex];
				lst_geof.Items.Remove(o);
				lst_geof.Items.Insert(pos-1,o);
				lst_geof.SelectedIndex=pos-1;
			}
		}

		private void xpButton3_Click(object sender, System.EventArgs e)
		{
			// Runs only when there is a selection that is not the last item.
			if(lst_geof.SelectedIndex>=0 && lst_geof.SelectedIndex<lst_geof.Items.Count-1)
			{
				int pos=lst_geof.SelectedIndex;
				object o=lst_geof.Items[lst_geof.SelectedIndex];
				lst_geof.Items.Remove(o);
				lst_geof.Items.Insert(pos+1,o);
				lst_geof.SelectedIndex=pos+1;
			}
		}

		private void exit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Joins the list with ';', e.g. ["A/M1","B/M1"] gives "A/M1;B/M1". The title decides the
		/// target: a title with neither "Car: " nor "Dispatch: " saves nothing but still shows the
		/// message.
		/// </summary>
		private void save_Click(object sender, System.EventArgs e)
		{
			string strgeof="";
			for(int i=0;i<lst_geof.Items.Count;i++)
			{
				strgeof+=(strgeof.Length>0?";":"")+lst_geof.Items[i].ToString();
			}
			if(this.Text.IndexOf("Car: ")>=0)
			{
				// Requires a selected row in the parent's lst_ourcars; its SubItems[1] receives
				// the joined string.
				parinte.lst_ourcars.Items[parinte.lst_ourcars.SelectedIndices[0]].SubItems[1].Text=strgeof;
				// CreateText overwrites geocar.txt, writing one "<name>\t<zones>" line per parent
				// row, so every row is saved, not only the edited one.
				using(System.IO.StreamWriter sw=System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"geofencing"+System.IO.Path.DirectorySeparatorChar+"geocar.txt"))
				{
					for(int i=0;i<parinte.lst_ourcars.Items.Count;i++)
					{
						sw.WriteLine(parinte.lst_ourcars.Items[i].SubItems[0].Text+"\t"+parinte.lst_ourcars.Items[i].SubItems[1].Text);
						sw.Flush();
					}
					sw.Close();
				}
				gecar.Items.Clear();
	
				// Collects distinct zone names from all rows into one tab-separated string. A name
				// is added only if it is not already one of the names collected so far.
				string strgeofname="";
				for(int i=0;i<parinte.lst_ourcars.Items.Count;i++)
				{
					string[] parts=parinte.lst_ourcars.Items[i].SubItems[1].Text.Split(new char[]{';'});
					for(int j=0;j<parts.Length;j++)
						if(("\t"+strgeofname+"\t").IndexOf("\t"+parts[j]+"\t")<0)
						{
							strgeofname+=(strgeofname.Length>0?"\t":"")+parts[j];
						}
				}
				if(strgeofname.Length>0)
				{
					// E.g. rows "A;B" and "B;C" produce the zone rows A, B and C.
					string[] partsgeofname=strgeofname.Split(new char[]{'\t'});
					for(int i=0;i<partsgeofname.Length;i++)
					{
						// Eleven strings: the zone name plus ten empty position cells; this caps
						// the positions shown at ten.
						gecar.Items.Add(new System.Windows.Forms.ListViewItem(new string[]{partsgeofname[i],"","","","","","","","","","" }));
						gecar.Items[gecar.Items.Count-1].Text=partsgeofname[i];
						for(int j=0;j<parinte.lst_ourcars.Items.Count;j++)
						{
							// IndexOf is only a substring prefilter; the exact match against each
							// split part happens below.
							if(parinte.lst_ourcars.Items[j].SubItems[1].Text.IndexOf(partsgeofname[i])>=0)
							{
								string[] parts=parinte.lst_ourcars.Items[j].SubItems[1].Text.Split(new char[]{';'});
								// Position k goes to column k+1, and break records only the first
								// occurrence per row. E.g. a row "Car7" holding "B;A" adds "Car7"
								// under CAR2 in zone A's row.
								for(int k=0;k<parts.Length && k+1<gecar.Items[gecar.Items.Count-1].SubItems.Count;k++)
								{
									if(parts[k]==partsgeofname[i])
									{
										gecar.Items[gecar.Items.Count-1].SubItems[k+1].Text=gecar.Items[gecar.Items.Count-1].SubItems[k+1].Text+(gecar.Items[gecar.Items.Count-1].SubItems[k+1].Text.Length>0?";":"")+parinte.lst_ourcars.Items[j].SubItems[0].Text;
										break;
									}
								}
							}
						}
					}
				}
			}
			if(this.Text.IndexOf("Dispatch: ")>=0)
			{
				// Dispatch mode mirrors the car branch but uses SubItems[3] of the selected
				// lstdisp row and writes geodisp.txt.
				parinte.lstdisp.Items[parinte.lstdisp.SelectedIndices[0]].SubItems[3].Text=strgeof;
				using(System.IO.StreamWriter sw=System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"geofencing"+System.IO.Path.DirectorySeparatorChar+"geodisp.txt"))
				{
					for(int i=0;i<parinte.lstdisp.Items.Count;i++)
					{
						sw.WriteLine(parinte.lstdisp.Items[i].SubItems[0].Text+"\t"+parinte.lstdisp.Items[i].SubItems[3].Text);
						sw.Flush();
					}
					sw.Close();
				}
				gecar.Items.Clear();
	
				string strgeofname="";
				for(int i=0;i<parinte.lstdisp.Items.Count;i++)
				{
					string[] parts=parinte.lstdisp.Items[i].SubItems[3].Text.Split(new char[]{';'});
					for(int j=0;j<parts.Length;j++)
						if(("\t"+strgeofname+"\t").IndexOf("\t"+parts[j]+"\t")<0)
						{
							strgeofname+=(strgeofname.Length>0?"\t":"")+parts[j];
						}
				}
				if(strgeofname.Length>0)
				{
					string[] partsgeofname=strgeofname.Split(new char[]{'\t'});
					for(int i=0;i<partsgeofname.Length;i++)
					{
						gecar.Items.Add(new System.Windows.Forms.ListViewItem(new string[]{partsgeofname[i],"","","","","","","","","","" }));
						gecar.Items[gecar.Items.Count-1].Text=partsgeofname[i];
						for(int j=0;j<parinte.lstdisp.Items.Count;j++)
						{
							if(parinte.lstdisp.Items[j].SubItems[3].Text.IndexOf(partsgeofname[i])>=0)
							{
								string[] parts=parinte.lstdisp.Items[j].SubItems[3].Text.Split(new char[]{';'});
								for(int k=0;k<parts.Length && k+1<gecar.Items[gecar.Items.Count-1].SubItems.Count;k++)
								{
									if(parts[k]==partsgeofname[i])
									{
										gecar.Items[gecar.Items.Count-1].SubItems[k+1].Text=gecar.Items[gecar.Items.Count-1].SubItems[k+1].Text+(gecar.Items[gecar.Items.Count-1].SubItems[k+1].Text.Length>0?";":"")+parinte.lstdisp.Items[j].SubItems[0].Text;
										break;
									}
								}
							}
						}
					}
				}
			}
			// Shown after either branch, and also when neither branch ran.
			System.Windows.Forms.MessageBox.Show("The date was successfully saved");
		}

		/// <summary>
		/// Alternates ascending and descending sorts on any header click. With no custom sorter,
		/// Sort orders by item text, which is the zone column, whichever header was clicked.
		/// </summary>
		private void gecar_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if(sortare=="0" || sortare=="2")
			{
				gecar.Sorting=System.Windows.Forms.SortOrder.Ascending;
				gecar.Sort();
				// Sorting is reset to None so that items added later by save_Click keep insertion
				// order.
				gecar.Sorting=System.Windows.Forms.SortOrder.None;
				sortare="1";
			}
			else if(sortare=="1")
			{
				gecar.Sorting=System.Windows.Forms.SortOrder.Descending;
				gecar.Sort();
				gecar.Sorting=System.Windows.Forms.SortOrder.None;

				sortare="2";
			}
		}
	}
}
