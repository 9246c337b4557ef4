/*
 * Matches planned visit points from a saved import file against a vehicle's recorded stops for the
 * same day, and turns each matched point into a client row tagged with the maps whose bounds
 * contain the stop's coordinates. The top GET button loads the file chosen in fise, reads that
 * day's stop report, pairs each point with the stop whose time window overlaps it longest (through
 * suprapunere), and fills lista_clienti and the harti list. The user then narrows each row to one
 * map with the lower GET and SET buttons. SAVE converts coordinates through parinte.parinte and
 * appends every row to clienti.txt and to that form's listView1. Map bounds come from limite.txt,
 * read in the constructor, and captions are translated from config files by setlanguage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using Joaqs.UI;
namespace SELNODEX
{
	public class RunImp : System.Windows.Forms.Form
	{
		/// <summary>
		/// Selected saved-file name; xpButton6_Click splits it on '~' and uses part 0 as the
		/// vehicle and part 2 as a year-month-day date.
		/// </summary>
		internal XpComboBox fise;
		/// <summary>
		/// Visit points read from the import file, five columns each; column 3 holds a "start~end"
		/// time pair that is compared against the stops.
		/// </summary>
		internal System.Windows.Forms.ListView lista_puncte;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private XpButton xpButton6;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Stops for the selected vehicle and day; column 0 is "start~end", columns 1 and 2 are the
		/// coordinates used for map lookup and saving.
		/// </summary>
		internal System.Windows.Forms.ListView lista_stationari;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.Label comentarii;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.ColumnHeader columnHeader15;
		private System.Windows.Forms.ColumnHeader columnHeader16;
		private System.Windows.Forms.ColumnHeader columnHeader17;
		private System.Windows.Forms.ColumnHeader columnHeader18;
		private System.Windows.Forms.ColumnHeader tip;
		private System.Windows.Forms.ColumnHeader columnHeader19;
		private System.Windows.Forms.ColumnHeader columnHeader20;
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
		private XpButton xpButton2;
		/// <summary>
		/// Output rows with 21 columns; column 1 is the ';'-joined map list, columns 9 and 10 the
		/// coordinates, and SAVE copies all 21 in this order.
		/// </summary>
		internal System.Windows.Forms.ListView lista_clienti;
		/// <summary>
		/// Hidden table of map bounds: column 0 is the map name, columns 1 to 4 the lower and upper
		/// bounds for the first and then the second coordinate, as text for DmsToSeconds.
		/// </summary>
		private System.Windows.Forms.ListView limite;
		private System.Windows.Forms.ColumnHeader columnHeader21;
		private System.Windows.Forms.ColumnHeader columnHeader22;
		private System.Windows.Forms.ColumnHeader columnHeader23;
		private System.Windows.Forms.ColumnHeader columnHeader24;
		private System.Windows.Forms.ColumnHeader columnHeader25;
		private XpButton getm;
		private XpButton getl;
		/// <summary>
		/// Distinct map names found among the client rows; its text drives the lower GET and the
		/// SET buttons.
		/// </summary>
		internal XpComboBox harti;


		/// <summary>
		/// Language name from the settings file; "romana" means the captions are left as designed.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Index of the current language in limbaje.txt; it stays 0 when no entry matches, and 0
		/// skips translation.
		/// </summary>
		internal int index_limbaj=0;
		/// <summary>
		/// Owning form; the matching and saving code reaches its parinte for coordinate helpers and
		/// the target list.
		/// </summary>
		internal Import parinte=null;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The language is applied right after InitializeComponent, so the captions it replaces are
		/// the designer texts.
		/// </summary>
		public RunImp(Import parinte)
		{
			InitializeComponent();
			setlanguage(0,"","");

			this.parinte=parinte;
			limite.Items.Clear();
			// Each line of limite.txt is tab-separated; lines with fewer than five fields are
			// skipped and extra fields are ignored.
			if (File.Exists(Directory.GetCurrentDirectory()+@"\limite.txt"))
			{
				StreamReader sr = File.OpenText(Directory.GetCurrentDirectory()+@"\limite.txt"); 
				string input; 
				while ((input=sr.ReadLine())!=null)
				{
					string[] d=input.Split('\t');
					if (d.Length>=5) limite.Items.Add(new ListViewItem(new String [] {d[0],d[1],d[2],d[3],d[4]}));

				}
				sr.Close();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.fise = new XpComboBox();
			this.lista_puncte = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.xpButton6 = new XpButton();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lista_stationari = new System.Windows.Forms.ListView();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.comentarii = new System.Windows.Forms.Label();
			this.lista_clienti = new System.Windows.Forms.ListView();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
			this.tip = new System.Windows.Forms.ColumnHeader();
			this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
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
			this.xpButton2 = new XpButton();
			this.getm = new XpButton();
			this.limite = new System.Windows.Forms.ListView();
			this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader25 = new System.Windows.Forms.ColumnHeader();
			this.harti = new XpComboBox();
			this.getl = new XpButton();
			this.SuspendLayout();
			// 
			// fise
			// 
			this.fise.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fise.Location = new System.Drawing.Point(84, 2);
			this.fise.Name = "fise";
			this.fise.Size = new System.Drawing.Size(212, 21);
			this.fise.TabIndex = 12;
			// 
			// lista_puncte
			// 
			this.lista_puncte.CheckBoxes = true;
			this.lista_puncte.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{
																						  this.columnHeader1,
																						  this.columnHeader2,
																						  this.columnHeader3,
																						  this.columnHeader4,
																						  this.columnHeader5});
			this.lista_puncte.FullRowSelect = true;
			this.lista_puncte.GridLines = true;
			this.lista_puncte.Location = new System.Drawing.Point(2, 26);
			this.lista_puncte.MultiSelect = false;
			this.lista_puncte.Name = "lista_puncte";
			this.lista_puncte.Size = new System.Drawing.Size(454, 450);
			this.lista_puncte.TabIndex = 9;
			this.lista_puncte.UseCompatibleStateImageBehavior = false;
			this.lista_puncte.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Denumire Punct";
			this.columnHeader1.Width = 138;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Adresa";
			this.columnHeader2.Width = 40;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Tip Punct";
			this.columnHeader3.Width = 86;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Vizita";
			this.columnHeader4.Width = 162;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Alte Informatii";
			this.columnHeader5.Width = 90;
			// 
			// xpButton6
			// 
			this.xpButton6.Location = new System.Drawing.Point(853, 504);
			this.xpButton6.Name = "xpButton6";
			this.xpButton6.Size = new System.Drawing.Size(59, 20);
			this.xpButton6.TabIndex = 11;
			this.xpButton6.Text = "SET";
			this.xpButton6.Click += new System.EventHandler(this.xpButton6_Click_1);
			// 
			// label1
			// 
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Location = new System.Drawing.Point(0, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 18);
			this.label1.TabIndex = 10;
			this.label1.Text = "Fisiere salvate";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.Location = new System.Drawing.Point(460, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 18);
			this.label2.TabIndex = 10;
			this.label2.Text = "Stationari";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lista_stationari
			// 
			this.lista_stationari.CheckBoxes = true;
			this.lista_stationari.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{
																							   this.columnHeader6,
																							   this.columnHeader7,
																							   this.columnHeader8,
																							   this.columnHeader9,
																							   this.columnHeader10});
			this.lista_stationari.FullRowSelect = true;
			this.lista_stationari.GridLines = true;
			this.lista_stationari.Location = new System.Drawing.Point(458, 26);
			this.lista_stationari.MultiSelect = false;
			this.lista_stationari.Name = "lista_stationari";
			this.lista_stationari.Size = new System.Drawing.Size(454, 450);
			this.lista_stationari.TabIndex = 9;
			this.lista_stationari.UseCompatibleStateImageBehavior = false;
			this.lista_stationari.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Stationare";
			this.columnHeader6.Width = 162;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "latitudine";
			this.columnHeader7.Width = 86;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "longitudine";
			this.columnHeader8.Width = 86;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Durata(s)";
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Timp";
			this.columnHeader10.Width = 90;
			// 
			// comentarii
			// 
			this.comentarii.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.comentarii.Location = new System.Drawing.Point(556, 8);
			this.comentarii.Name = "comentarii";
			this.comentarii.Size = new System.Drawing.Size(356, 18);
			this.comentarii.TabIndex = 10;
			this.comentarii.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lista_clienti
			// 
			this.lista_clienti.BackColor = System.Drawing.Color.PapayaWhip;
			this.lista_clienti.CheckBoxes = true;
			this.lista_clienti.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{
																							this.columnHeader11,
																							this.columnHeader12,
																							this.columnHeader13,
																							this.columnHeader14,
																							this.columnHeader15,
																							this.columnHeader16,
																							this.columnHeader17,
																							this.columnHeader18,
																							this.tip,
																							this.columnHeader19,
																							this.columnHeader20,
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
			this.lista_clienti.ForeColor = System.Drawing.Color.Black;
			this.lista_clienti.FullRowSelect = true;
			this.lista_clienti.GridLines = true;
			this.lista_clienti.Location = new System.Drawing.Point(0, 478);
			this.lista_clienti.MultiSelect = false;
			this.lista_clienti.Name = "lista_clienti";
			this.lista_clienti.Size = new System.Drawing.Size(784, 204);
			this.lista_clienti.TabIndex = 13;
			this.lista_clienti.UseCompatibleStateImageBehavior = false;
			this.lista_clienti.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "Name";
			this.columnHeader11.Width = 150;
			// 
			// columnHeader12
			// 
			this.columnHeader12.Text = "Maps";
			this.columnHeader12.Width = 120;
			// 
			// columnHeader13
			// 
			this.columnHeader13.Text = "Address";
			this.columnHeader13.Width = 250;
			// 
			// columnHeader14
			// 
			this.columnHeader14.Text = "X";
			this.columnHeader14.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader14.Width = 0;
			// 
			// columnHeader15
			// 
			this.columnHeader15.Text = "Y";
			this.columnHeader15.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader15.Width = 0;
			// 
			// columnHeader16
			// 
			this.columnHeader16.Text = "Distance";
			this.columnHeader16.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader16.Width = 0;
			// 
			// columnHeader17
			// 
			this.columnHeader17.Text = "Time";
			this.columnHeader17.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader17.Width = 0;
			// 
			// columnHeader18
			// 
			this.columnHeader18.Text = "Details";
			this.columnHeader18.Width = 0;
			// 
			// tip
			// 
			this.tip.Text = "type";
			this.tip.Width = 100;
			// 
			// columnHeader19
			// 
			this.columnHeader19.Text = "lat";
			this.columnHeader19.Width = 80;
			// 
			// columnHeader20
			// 
			this.columnHeader20.Text = "lon";
			this.columnHeader20.Width = 80;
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
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(834, 660);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(78, 20);
			this.xpButton2.TabIndex = 11;
			this.xpButton2.Text = "SAVE";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// getm
			// 
			this.getm.Location = new System.Drawing.Point(786, 504);
			this.getm.Name = "getm";
			this.getm.Size = new System.Drawing.Size(61, 20);
			this.getm.TabIndex = 11;
			this.getm.Text = "GET";
			this.getm.Click += new System.EventHandler(this.getm_Click);
			// 
			// limite
			// 
			this.limite.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{
																					 this.columnHeader21,
																					 this.columnHeader22,
																					 this.columnHeader23,
																					 this.columnHeader24,
																					 this.columnHeader25});
			this.limite.FullRowSelect = true;
			this.limite.GridLines = true;
			this.limite.Location = new System.Drawing.Point(788, 526);
			this.limite.MultiSelect = false;
			this.limite.Name = "limite";
			this.limite.Size = new System.Drawing.Size(124, 92);
			this.limite.TabIndex = 14;
			this.limite.UseCompatibleStateImageBehavior = false;
			this.limite.View = System.Windows.Forms.View.Details;
			this.limite.Visible = false;
			// 
			// columnHeader21
			// 
			this.columnHeader21.Text = "H";
			this.columnHeader21.Width = 20;
			// 
			// columnHeader22
			// 
			this.columnHeader22.Text = "Lm";
			this.columnHeader22.Width = 26;
			// 
			// columnHeader23
			// 
			this.columnHeader23.Text = "LM";
			this.columnHeader23.Width = 27;
			// 
			// columnHeader24
			// 
			this.columnHeader24.Text = "lm";
			this.columnHeader24.Width = 23;
			// 
			// columnHeader25
			// 
			this.columnHeader25.Text = "lM";
			this.columnHeader25.Width = 23;
			// 
			// harti
			// 
			this.harti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.harti.Location = new System.Drawing.Point(786, 480);
			this.harti.Name = "harti";
			this.harti.Size = new System.Drawing.Size(126, 21);
			this.harti.TabIndex = 12;
			// 
			// getl
			// 
			this.getl.Location = new System.Drawing.Point(296, 2);
			this.getl.Name = "getl";
			this.getl.Size = new System.Drawing.Size(92, 20);
			this.getl.TabIndex = 11;
			this.getl.Text = "GET";
			this.getl.Click += new System.EventHandler(this.xpButton6_Click);
			// 
			// RunImp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(912, 681);
			this.Controls.Add(this.limite);
			this.Controls.Add(this.lista_clienti);
			this.Controls.Add(this.fise);
			this.Controls.Add(this.lista_puncte);
			this.Controls.Add(this.xpButton6);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lista_stationari);
			this.Controls.Add(this.comentarii);
			this.Controls.Add(this.xpButton2);
			this.Controls.Add(this.getm);
			this.Controls.Add(this.harti);
			this.Controls.Add(this.getl);
			this.Name = "RunImp";
			this.Text = "RunImp";
			this.ResumeLayout(false);

		}
		#endregion


		#region Language
		/// <summary>
		/// Walks the control tree depth first and replaces every caption, menu item text or list
		/// column header equal to oldt with newt; the match is exact and case-sensitive.
		/// </summary>
		public void ProcessControls(Control ctrl,string oldt,string newt)
		{ 
			if (ctrl.Text==oldt){ctrl.Text=newt;}
			foreach (Control c in ctrl.Controls)
			{
				if (c.Text==oldt){c.Text=newt;}
				// The type name is matched by substring, so derived menu strip and list view types
				// are handled as well.
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
				{
					SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
				}
				if (c.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
					foreach (ColumnHeader ch in ((ListView)c).Columns)
						if (ch.Text==oldt){ch.Text=newt;}
				}
				// Recursing into each child reaches nested containers; the child's own text is
				// compared again there, which matters only when newt equals oldt.
				ProcessControls(c,oldt,newt);
			}
		}
		/// <summary>
		/// Recursively renames menu items and their submenus; items that are not ToolStripMenuItem,
		/// such as separators, are skipped, and any exception is shown in a message box instead of
		/// propagating.
		/// </summary>
		private void SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems,string oldt,string newt)
		{
			try
			{
				foreach (object o in dropDownItems)
				{
					ToolStripMenuItem ts = o as ToolStripMenuItem;
					if (ts!=null)
					{
						if (ts.Text==oldt){ts.Text=newt;}
						if (ts.HasDropDownItems)
						{
							SetToolStripItems(ts.DropDownItems,oldt,newt);
						}
					}					
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"SetToolStripItems",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
			}


		}

		/// <summary>
		/// With tip 0, reads the saved language and translates from the default captions (column 3
		/// of meniu.txt) to that language's column. Otherwise it translates from column oldL+3 to
		/// newL+3, using indexes looked up by name in limbaje.txt.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL)
		{

			if (tip==0)
			{
				if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+@"setari_curente.txt")==true)
				{
					StreamReader sr = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+@"setari_curente.txt"); 
					string input; 
					while ((input=sr.ReadLine())!=null)
					{
						// A line such as "Limbaj:\tenglish" yields the name after the
						// seven-character prefix; the length check skips a line holding only the
						// prefix and one more character.
						if ((input.IndexOf("Limbaj:")==0)&(input.Length>8))
						{
							limbaj=input.Substring(7).Trim().Trim('\t');
							if (limbaj!="romana")
							{
								if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+@"limbaje.txt")==true)
								{
									StreamReader sr2 = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+@"limbaje.txt"); 
									string input2; 
									string[] t=null;
									while ((input2=sr2.ReadLine())!=null)
									{
										t=input2.Split('\t');
										if ((t.Length>1)&&(t[1]==limbaj))
										{
											// The first line whose second field equals the
											// language name gives the index; int.Parse throws if
											// its first field is not a number.
											index_limbaj=int.Parse(t[0]);
											break;
										}
									}
									sr2.Close();
								}
								if ((index_limbaj>0)&(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+@"meniu.txt")==true))
								{
									StreamReader sr2 = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+@"meniu.txt"); 
									string input2; 
									string[] t=null;
									while ((input2=sr2.ReadLine())!=null)
									{
										t=input2.Split('\t');
										// Line layout is three leading fields, then one caption
										// per language index; with index 2 the translation is
										// field 5, and shorter lines are skipped.
										if (t.Length > index_limbaj + 3) ProcessControls(this,t[3],t[index_limbaj+3]);
									}
									sr2.Close();
								}

							}

						}

					}
					sr.Close();

				}

			}else
			{
				// Both indexes must be found (each starts at -1) before meniu.txt is read.
				if (oldL!=newL)
				{
					if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+@"limbaje.txt")==true)
					{
						StreamReader sr2 = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+@"limbaje.txt"); 
						string input2; 
						string[] t=null;
						int ioldL=-1;
						int inewL=-1;
						
						while ((input2=sr2.ReadLine())!=null)
						{
							t=input2.Split('\t');
							if ((t.Length>1)&&(t[1]==oldL))
							{
								ioldL=int.Parse(t[0]);
							}else
								if ((t.Length>1)&&(t[1]==newL))
								{
									inewL=int.Parse(t[0]);
								}
						}
						sr2.Close();
						if ((ioldL>=0)&(inewL>=0)&(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+@"meniu.txt")==true))
						{
							StreamReader sr = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+@"meniu.txt"); 
							string input; 
							t=null;
							while ((input=sr.ReadLine())!=null)
							{
								t=input.Split('\t');
								// The line must be long enough for the larger of the two indexes,
								// otherwise it is skipped.
								if (t.Length > Math.Max(ioldL, inewL) + 3) ProcessControls(this,t[ioldL+3],t[inewL+3]);
							}
							sr.Close();

						}

					}

				}
			}

		}
		#endregion


		#region
		/// <summary>
		/// Returns how many seconds two "H:M:S" windows overlap, or 0 when they do not overlap,
		/// merely touch, or any value fails to parse or lies outside 0-23, 0-59, 0-59.
		/// </summary>
		public int suprapunere(string dela1,string panala1,string dela2,string panala2)
		{
			try
			{
				string[] s=dela1.Split(':');
				int t1=int.Parse(s[0]);
				int t2=int.Parse(s[1]);
				int t3=int.Parse(s[2]);

				if ((t1<0)|(t1>23)|(t2<0)|(t2>59)|(t3<0)|(t3>59))
					return 0;

				int t11=t1*3600+t2*60+t3;

				s=panala1.Split(':');
				t1=int.Parse(s[0]);
				t2=int.Parse(s[1]);
				t3=int.Parse(s[2]);

				if ((t1<0)|(t1>23)|(t2<0)|(t2>59)|(t3<0)|(t3>59))
					return 0;

				int t12=t1*3600+t2*60+t3;

				s=dela2.Split(':');
				int t21=int.Parse(s[0]);
				int t22=int.Parse(s[1]);
				int t23=int.Parse(s[2]);

				if ((t21<0)|(t21>23)|(t22<0)|(t22>59)|(t23<0)|(t23>59))
					return 0;

				int t231=t21*3600+t22*60+t23;
			
				s=panala2.Split(':');
				t1=int.Parse(s[0]);
				t2=int.Parse(s[1]);
				t3=int.Parse(s[2]);

				if ((t1<0)|(t1>23)|(t2<0)|(t2>59)|(t3<0)|(t3>59))
					return 0;

				int t232=t1*3600+t2*60+t3;
			
				// Example: 08:00:00-09:00:00 against 08:30:00-10:00:00 gives max start 30600 and
				// min end 32400, so 1800. A window whose end is before its start yields 0 or a
				// shortened overlap.
				return (Math.Max(t11,t231)>Math.Min(t12,t232))?0:Math.Min(t12,t232)-Math.Max(t11,t231);
			}
			catch
			{
				// Missing ':' parts or non-numeric text raise exceptions that end up here as 0.
				return 0;
			}

		}
		#endregion

		#region

		/// <summary>
		/// Rebuilds all three lists and the map choices from scratch on each click, so earlier
		/// checks and SET choices are lost.
		/// </summary>
		private void xpButton6_Click(object sender, System.EventArgs e)
		{
			lista_puncte.Items.Clear();
			lista_stationari.Items.Clear();
			lista_clienti.Items.Clear();
			harti.Items.Clear();
			if (fise.Text.Length<2)
			{
				MessageBox.Show("Nu aveti nici un fisier salvat anterior selectat");
				return;
			}
		
			string[] s =fise.Text.Split('~');
			string[] data=s[2].Split('-');
			try
			{
				DateTime d=new DateTime(int.Parse(data[0]),int.Parse(data[1]),int.Parse(data[2]));

				// The point file lives under import with the selected name plus ".txt"; only lines
				// with exactly five tab-separated fields become points.
				StreamReader sr2 = File.OpenText(Directory.GetCurrentDirectory()+@"\import\"+fise.Text+".txt"); 
				string input1; 
				while ((input1=sr2.ReadLine())!=null)
				{
					string[] v=input1.Split('\t');
					if ((v.Length==5))
					{
						lista_puncte.Items.Add(new ListViewItem(new String []{v[0],v[1],v[2],v[3],v[4]}));					
					}
				}
				sr2.Close();		

				// Month and day come from int.Parse, so the folder names have no leading zeros.
				if (!File.Exists(Directory.GetCurrentDirectory()+@"\conflicte\zile\"+d.Year.ToString()+@"\"+d.Month.ToString()+@"\"+d.Day.ToString()+@"\temp\raport_stationari.txt"))
				{
					comentarii.Text="Nu exista raportul de stationari la masina "+s[0]+" pe data de "+s[2]+"!";
				}else
				{
 
					sr2 = File.OpenText(Directory.GetCurrentDirectory()+@"\conflicte\zile\"+d.Year.ToString()+@"\"+d.Month.ToString()+@"\"+d.Day.ToString()+@"\temp\raport_stationari.txt"); 
					while ((input1=sr2.ReadLine())!=null)
					{
						string[] v=input1.Split('\t');
						// A report line is kept when field 0 equals the date text from the file
						// name and field 1 equals the vehicle part with '-' removed and
						// lower-cased.
						if (v[0]==s[2]&&v[1]==s[0].Replace("-","").ToLower())
						{
							// Fields 3 and 4 are joined with '~' so the stop has the same
							// "start~end" form as a point's visit time.
							lista_stationari.Items.Add(new ListViewItem(new String []{v[3]+"~"+v[4],v[5],v[6],v[7],v[2]}));					
						}
					}
					sr2.Close();		



				}
				if (lista_stationari.Items.Count<1)
				{
					comentarii.Text="Nu exista stationari in raportul de stationari ale masinii "+s[0]+" pe data de "+s[2]+"!";
				}

				// For each point, temp1 keeps the best stop's index, coordinates and overlap; ties
				// keep the earlier stop because the comparison is strict.
				for (int t=0;t<lista_puncte.Items.Count;t++)
				{
					double[] temp1=new double[4];
					string[] time1=lista_puncte.Items[t].SubItems[3].Text.Split('~');
					int maxtime=0;
					for (int t1=0;t1<lista_stationari.Items.Count;t1++)
					{
						string[] time2=lista_stationari.Items[t1].SubItems[0].Text.Split('~');
						int gmaxtime=suprapunere(time1[0],time1[1],time2[0],time2[1]);
						if (gmaxtime>maxtime)
						{
							temp1[0]=t1;
							temp1[1]=double.Parse(lista_stationari.Items[t1].SubItems[1].Text);
							temp1[2]=double.Parse(lista_stationari.Items[t1].SubItems[2].Text);
							temp1[3]=gmaxtime;
							maxtime=gmaxtime;
						}

					}
					// Points with no overlapping stop are left unchecked and produce no client
					// row.
					if (maxtime>0)
					{
						lista_puncte.Items[t].Checked=true;
						lista_stationari.Items[(int)temp1[0]].Checked=true;
						string harte="";
						for (int t1=0;t1<limite.Items.Count;t1++)
						{
							// A map is listed when both coordinates lie strictly inside its bounds
							// after DmsToSeconds conversion; a stop inside several maps gets
							// several names.
							if ((parinte.parinte.DmsToSeconds(limite.Items[t1].SubItems[1].Text)<temp1[1])&(temp1[1]<parinte.parinte.DmsToSeconds(limite.Items[t1].SubItems[2].Text))
								&(parinte.parinte.DmsToSeconds(limite.Items[t1].SubItems[3].Text)<temp1[2])&(temp1[2]<parinte.parinte.DmsToSeconds(limite.Items[t1].SubItems[4].Text)))
							{
								harte+=limite.Items[t1].SubItems[0].Text+";";
							}
						}


						// When the list contains parinte.parinte.zonazoster, the zona_gauss result
						// is appended after the trailing ';'; otherwise the trailing ';' is
						// trimmed.
						if (harte.IndexOf(parinte.parinte.zonazoster)>=0)
						{
							string zz=parinte.parinte.zona_gauss(temp1[1],temp1[2]);
							harte+=zz;
						}else
							harte=harte.Trim(';');
						// X and Y start as "0" and are filled by SAVE; Distance and Time get fixed
						// 50 and 120, and the address gets a fixed "Bucuresti#" prefix with '~'
						// turned into spaces.
						lista_clienti.Items.Add(new ListViewItem(new String []{lista_puncte.Items[t].SubItems[0].Text,harte,"Bucuresti#"+lista_puncte.Items[t].SubItems[1].Text.Trim('~').Replace("~"," "),"0","0","50","120",lista_puncte.Items[t].SubItems[4].Text,lista_puncte.Items[t].SubItems[2].Text,temp1[1].ToString(),temp1[2].ToString(),"","","","","","","","","",""}));					
		
					}
				}
				string[] ha;
				// Collects distinct map names by searching the newline-joined text built so far;
				// the leading "\n" lets the first name be added.
				string h="\n";
				for (int i=0;i<lista_clienti.Items.Count;i++)
				{
					ha=lista_clienti.Items[i].SubItems[1].Text.Split(';');
					for (int j=0;j<ha.Length;j++)
						if (h.IndexOf(ha[j])<0)
							h+=ha[j]+"\n";
				}
				ha=h.Trim('\n').Split('\n');
				for (int j=0;j<ha.Length;j++)
					harti.Items.Add(ha[j]);
				if (harti.Items.Count>0)
					harti.SelectedIndex=0;
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.ToString());
			}
		}

		/// <summary>
		/// Checks exactly the rows whose map list contains the chosen map name and unchecks all
		/// others.
		/// </summary>
		private void getm_Click(object sender, System.EventArgs e)
		{
			for (int i=0;i<lista_clienti.Items.Count;i++)
				lista_clienti.Items[i].Checked=(lista_clienti.Items[i].SubItems[1].Text.IndexOf(harti.Text)>=0);
		}

		/// <summary>
		/// Reduces each checked row that can use the chosen map to that map alone, which clears the
		/// ';' that SAVE rejects.
		/// </summary>
		private void xpButton6_Click_1(object sender, System.EventArgs e)
		{
			for (int i=0;i<lista_clienti.Items.Count;i++)
				if (lista_clienti.Items[i].Checked&&lista_clienti.Items[i].SubItems[1].Text.IndexOf(harti.Text)>=0)
					lista_clienti.Items[i].SubItems[1].Text=harti.Text;
		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			// Validation runs before the file is opened, so a rejected save writes nothing; a ';'
			// at position 0 does not trigger it.
			for (int i=0;i<lista_clienti.Items.Count;i++)
				if (lista_clienti.Items[i].SubItems[1].Text.IndexOf(";")>0)
				{
					MessageBox.Show("La punctul "+((int)(i+1)).ToString()+" nu i s-a lamurit inca harta!");
					return;
				}

			// Rows are appended, so saving twice duplicates them in clienti.txt; every row is
			// written, checked or not.
			StreamWriter outfile=File.AppendText(Directory.GetCurrentDirectory()+@"\"+"clienti.txt");
			try
			{
				for (int i=0;i<lista_clienti.Items.Count;i++)
				{
					// Converts the row's coordinates on its single map and stores the rounded
					// results in the X and Y columns before copying the row.
					double[] d=parinte.parinte.xy_from_latlon(lista_clienti.Items[i].SubItems[1].Text,double.Parse(lista_clienti.Items[i].SubItems[9].Text),double.Parse(lista_clienti.Items[i].SubItems[10].Text));
					lista_clienti.Items[i].SubItems[3].Text=(Math.Round(d[0])).ToString();
					lista_clienti.Items[i].SubItems[4].Text=(Math.Round(d[1])).ToString();
					parinte.parinte.listView1.Items.Add(new ListViewItem(new String []{lista_clienti.Items[i].SubItems[0].Text,
																						   lista_clienti.Items[i].SubItems[1].Text,
																						   lista_clienti.Items[i].SubItems[2].Text,
																						   lista_clienti.Items[i].SubItems[3].Text,
																						   lista_clienti.Items[i].SubItems[4].Text,
																						   lista_clienti.Items[i].SubItems[5].Text,
																						   lista_clienti.Items[i].SubItems[6].Text,
																						   lista_clienti.Items[i].SubItems[7].Text,
																						   lista_clienti.Items[i].SubItems[8].Text,
																						   lista_clienti.Items[i].SubItems[9].Text,
																						   lista_clienti.Items[i].SubItems[10].Text,
																						   lista_clienti.Items[i].SubItems[11].Text,
																						   lista_clienti.Items[i].SubItems[12].Text,
																						   lista_clienti.Items[i].SubItems[13].Text,
																						   lista_clienti.Items[i].SubItems[14].Text,
																						   lista_clienti.Items[i].SubItems[15].Text,
																						   lista_clienti.Items[i].SubItems[16].Text,
																						   lista_clienti.Items[i].SubItems[17].Text,
																						   lista_clienti.Items[i].SubItems[18].Text,
																						   lista_clienti.Items[i].SubItems[19].Text,
																						   lista_clienti.Items[i].SubItems[20].Text}));					

					outfile.WriteLine(lista_clienti.Items[i].SubItems[0].Text+"\t"+
						lista_clienti.Items[i].SubItems[1].Text+"\t"+
						lista_clienti.Items[i].SubItems[2].Text+"\t"+
						lista_clienti.Items[i].SubItems[3].Text+"\t"+
						lista_clienti.Items[i].SubItems[4].Text+"\t"+
						lista_clienti.Items[i].SubItems[5].Text+"\t"+
						lista_clienti.Items[i].SubItems[6].Text+"\t"+
						lista_clienti.Items[i].SubItems[7].Text+"\t"+
						lista_clienti.Items[i].SubItems[8].Text+"\t"+
						lista_clienti.Items[i].SubItems[9].Text+"\t"+
						lista_clienti.Items[i].SubItems[10].Text+"\t"+
						lista_clienti.Items[i].SubItems[11].Text+"\t"+
						lista_clienti.Items[i].SubItems[12].Text+"\t"+
						lista_clienti.Items[i].SubItems[13].Text+"\t"+
						lista_clienti.Items[i].SubItems[14].Text+"\t"+
						lista_clienti.Items[i].SubItems[15].Text+"\t"+
						lista_clienti.Items[i].SubItems[16].Text+"\t"+
						lista_clienti.Items[i].SubItems[17].Text+"\t"+
						lista_clienti.Items[i].SubItems[18].Text+"\t"+
						lista_clienti.Items[i].SubItems[19].Text+"\t"+
						lista_clienti.Items[i].SubItems[20].Text);
					// Flushing after each row keeps lines already written on disk if a later row
					// throws, for example on an unparsable coordinate.
					outfile.Flush();
				}
			}
			finally
			{
				if (outfile!=null)
					((IDisposable)outfile).Dispose();
			}
			MessageBox.Show("Punctele au fost adaugate la fisierul clienti.txt");
		}
		#endregion
	}
}
