/*
 * Builds an HTML report that checks, for each program row in def_fp, a car's stops and stationary
 * periods on one day against the program's points and against a geofence, then shows the report in
 * a help window. The owning FP form (parinte) supplies date parsing, time-to-seconds conversion,
 * point distances and the geofence queries. def_fp and day are not filled anywhere in this form,
 * so they must be set from outside before GO is clicked. For each program, xpButton1_Click loads
 * points into def_progs and the day's movement records into def_stat, matches them by distance and
 * duration, and writes summary tables; it adds detailed tables when detaliate is checked. Control
 * texts are translated at construction by setlanguage through ProcessControls, and report labels
 * pass through setpagelang, both using tab-separated files under config.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GlacialComponents.Controls;
using System.IO;
using Joaqs.UI;
using System.Web;

namespace SELNODEX
{
	/// <summary>
	/// Summary description for rapfp.
	/// </summary>
	public class rapfp : System.Windows.Forms.Form
	{
		/// <summary>
		/// Program rows to report. Columns 0–4 are program name, car, geofencing spec, start time
		/// and end time. The click handler reads them by these indexes, and the program name also
		/// names the points file.
		/// </summary>
		internal System.Windows.Forms.ListView def_fp;
		private System.Windows.Forms.ColumnHeader columnHeader477;
		private System.Windows.Forms.ColumnHeader columnHeader478;
		private System.Windows.Forms.ColumnHeader columnHeader479;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private Joaqs.UI.InputTextBox inputTextBox1;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		/// <summary>
		/// Holds the report day as a string in the format parinte.StringMySQLToDate accepts. It is
		/// also joined with the start and end times for the google geofence query.
		/// </summary>
		internal Joaqs.UI.InputTextBox day;
		/// <summary>
		/// Working table for one program's points, refilled for each def_fp row. Columns 0–8 come
		/// from the points file (name, map, address, lat, lon, radius d, minimum duration t,
		/// details, type). Columns 9–10 hold the visit count and '[]'-joined visit records, and
		/// 11–12 hold the nearest stop and its distance.
		/// </summary>
		internal System.Windows.Forms.ListView def_progs;
		private System.Windows.Forms.ColumnHeader columnHeader465;
		private System.Windows.Forms.ColumnHeader columnHeader466;
		private System.Windows.Forms.ColumnHeader columnHeader467;
		private System.Windows.Forms.ColumnHeader columnHeader468;
		private System.Windows.Forms.ColumnHeader columnHeader469;
		private System.Windows.Forms.ColumnHeader columnHeader470;
		private System.Windows.Forms.ColumnHeader columnHeader471;
		private System.Windows.Forms.ColumnHeader columnHeader472;
		private System.Windows.Forms.ColumnHeader columnHeader473;
		private Joaqs.UI.InputTextBox inputTextBox3;
		private Joaqs.UI.InputTextBox inputTextBox4;
		internal Joaqs.UI.InputTextBox car;
		internal Joaqs.UI.InputTextBox program;
		/// <summary>
		/// Working table of the car's stops and stationary periods for one program. Columns 0–5 are
		/// type, duration, from, to, lat and lon. Columns 6–7 hold the matching point count and
		/// '[]'-joined point records, and 8–9 hold the nearest point and its distance.
		/// </summary>
		internal System.Windows.Forms.ListView def_stat;
		private Joaqs.UI.XpButton xpButton1;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		/// <summary>
		/// Language name read from the Limbaj: line of setari_curente.txt. It stays "romana" when
		/// no such line exists, and that value skips all translation.
		/// </summary>
		internal string limbaj = "romana";
		/// <summary>
		/// Column offset of the current language in the translation files. A value of 0 means no
		/// translation, so setpagelang returns its input unchanged.
		/// </summary>
		internal int index_limbaj = 0;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.ColumnHeader columnHeader15;
		private System.Windows.Forms.ColumnHeader columnHeader16;
		/// <summary>
		/// When checked, the report also gets the three per-item tables; otherwise only the summary
		/// table for each program is written.
		/// </summary>
		private Joaqs.UI.XpCheckBox detaliate;

		/// <summary>
		/// Owning FP form. The report needs its date formatting, TimeToSeconds, dis_2p and geofence
		/// queries, so it must be non-null before GO is clicked.
		/// </summary>
		internal FP parinte = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public rapfp(FP parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent because translation replaces texts that match the
			// designer-set texts of controls and column headers. Tip 0 reads the saved language
			// instead of comparing two given languages.
			setlanguage(0,"","");
			
			this.parinte = parinte;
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
             this.def_fp = new System.Windows.Forms.ListView();
             this.columnHeader477 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader478 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader479 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
             this.inputTextBox1 = new Joaqs.UI.InputTextBox();
             this.day = new Joaqs.UI.InputTextBox();
             this.def_stat = new System.Windows.Forms.ListView();
             this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
             this.def_progs = new System.Windows.Forms.ListView();
             this.columnHeader465 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader466 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader467 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader468 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader469 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader470 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader471 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader472 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader473 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
             this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
             this.inputTextBox3 = new Joaqs.UI.InputTextBox();
             this.inputTextBox4 = new Joaqs.UI.InputTextBox();
             this.car = new Joaqs.UI.InputTextBox();
             this.program = new Joaqs.UI.InputTextBox();
             this.xpButton1 = new Joaqs.UI.XpButton();
             this.detaliate = new Joaqs.UI.XpCheckBox();
             this.SuspendLayout();
             // 
             // def_fp
             // 
             this.def_fp.BackColor = System.Drawing.Color.PapayaWhip;
             this.def_fp.CheckBoxes = true;
             this.def_fp.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader477,
            this.columnHeader478,
            this.columnHeader479,
            this.columnHeader1,
            this.columnHeader2});
             this.def_fp.FullRowSelect = true;
             this.def_fp.GridLines = true;
             this.def_fp.Location = new System.Drawing.Point(0, 24);
             this.def_fp.Name = "def_fp";
             this.def_fp.Size = new System.Drawing.Size(418, 126);
             this.def_fp.TabIndex = 16;
             this.def_fp.UseCompatibleStateImageBehavior = false;
             this.def_fp.View = System.Windows.Forms.View.Details;
             // 
             // columnHeader477
             // 
             this.columnHeader477.Text = "Program";
             this.columnHeader477.Width = 78;
             // 
             // columnHeader478
             // 
             this.columnHeader478.Text = "Car";
             this.columnHeader478.Width = 78;
             // 
             // columnHeader479
             // 
             this.columnHeader479.Text = "Geofencing";
             this.columnHeader479.Width = 78;
             // 
             // columnHeader1
             // 
             this.columnHeader1.Text = "From";
             this.columnHeader1.Width = 78;
             // 
             // columnHeader2
             // 
             this.columnHeader2.Text = "To";
             this.columnHeader2.Width = 78;
             // 
             // inputTextBox1
             // 
             this.inputTextBox1.Location = new System.Drawing.Point(0, 2);
             this.inputTextBox1.Name = "inputTextBox1";
             this.inputTextBox1.ReadOnly = true;
             this.inputTextBox1.Size = new System.Drawing.Size(140, 20);
             this.inputTextBox1.TabIndex = 17;
             this.inputTextBox1.Text = "Day";
             // 
             // day
             // 
             this.day.Location = new System.Drawing.Point(142, 2);
             this.day.Name = "day";
             this.day.ReadOnly = true;
             this.day.Size = new System.Drawing.Size(108, 20);
             this.day.TabIndex = 17;
             // 
             // def_stat
             // 
             this.def_stat.BackColor = System.Drawing.Color.PapayaWhip;
             this.def_stat.CheckBoxes = true;
             this.def_stat.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader14});
             this.def_stat.FullRowSelect = true;
             this.def_stat.GridLines = true;
             this.def_stat.Location = new System.Drawing.Point(0, 174);
             this.def_stat.Name = "def_stat";
             this.def_stat.Size = new System.Drawing.Size(418, 194);
             this.def_stat.TabIndex = 16;
             this.def_stat.UseCompatibleStateImageBehavior = false;
             this.def_stat.View = System.Windows.Forms.View.Details;
             // 
             // columnHeader3
             // 
             this.columnHeader3.Text = "Tip";
             this.columnHeader3.Width = 65;
             // 
             // columnHeader4
             // 
             this.columnHeader4.Text = "Durata(s)";
             this.columnHeader4.Width = 65;
             // 
             // columnHeader5
             // 
             this.columnHeader5.Text = "From";
             this.columnHeader5.Width = 65;
             // 
             // columnHeader6
             // 
             this.columnHeader6.Text = "To";
             this.columnHeader6.Width = 65;
             // 
             // columnHeader7
             // 
             this.columnHeader7.Text = "Lat";
             this.columnHeader7.Width = 65;
             // 
             // columnHeader8
             // 
             this.columnHeader8.Text = "Lon";
             this.columnHeader8.Width = 65;
             // 
             // columnHeader11
             // 
             this.columnHeader11.Text = "nrpvizitate";
             this.columnHeader11.Width = 0;
             // 
             // columnHeader12
             // 
             this.columnHeader12.Text = "punctevizitate";
             this.columnHeader12.Width = 0;
             // 
             // columnHeader13
             // 
             this.columnHeader13.Text = "cmapp";
             this.columnHeader13.Width = 0;
             // 
             // columnHeader14
             // 
             this.columnHeader14.Text = "dcmapp";
             this.columnHeader14.Width = 0;
             // 
             // def_progs
             // 
             this.def_progs.BackColor = System.Drawing.Color.PapayaWhip;
             this.def_progs.CheckBoxes = true;
             this.def_progs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader465,
            this.columnHeader466,
            this.columnHeader467,
            this.columnHeader468,
            this.columnHeader469,
            this.columnHeader470,
            this.columnHeader471,
            this.columnHeader472,
            this.columnHeader473,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader15,
            this.columnHeader16});
             this.def_progs.FullRowSelect = true;
             this.def_progs.GridLines = true;
             this.def_progs.Location = new System.Drawing.Point(0, 390);
             this.def_progs.MultiSelect = false;
             this.def_progs.Name = "def_progs";
             this.def_progs.Size = new System.Drawing.Size(418, 270);
             this.def_progs.TabIndex = 18;
             this.def_progs.UseCompatibleStateImageBehavior = false;
             this.def_progs.View = System.Windows.Forms.View.Details;
             // 
             // columnHeader465
             // 
             this.columnHeader465.Text = "Name";
             // 
             // columnHeader466
             // 
             this.columnHeader466.Text = "Map";
             // 
             // columnHeader467
             // 
             this.columnHeader467.Text = "Address";
             this.columnHeader467.Width = 150;
             // 
             // columnHeader468
             // 
             this.columnHeader468.Text = "lat";
             this.columnHeader468.Width = 0;
             // 
             // columnHeader469
             // 
             this.columnHeader469.Text = "lon";
             this.columnHeader469.Width = 0;
             // 
             // columnHeader470
             // 
             this.columnHeader470.Text = "d";
             this.columnHeader470.Width = 0;
             // 
             // columnHeader471
             // 
             this.columnHeader471.Text = "t";
             this.columnHeader471.Width = 0;
             // 
             // columnHeader472
             // 
             this.columnHeader472.Text = "Details";
             // 
             // columnHeader473
             // 
             this.columnHeader473.Text = "Type";
             // 
             // columnHeader9
             // 
             this.columnHeader9.Text = "Nr. vis";
             this.columnHeader9.Width = 0;
             // 
             // columnHeader10
             // 
             this.columnHeader10.Text = "Detalii";
             this.columnHeader10.Width = 0;
             // 
             // columnHeader15
             // 
             this.columnHeader15.Text = "ceamaiapstat";
             this.columnHeader15.Width = 0;
             // 
             // columnHeader16
             // 
             this.columnHeader16.Text = "dceamapstat";
             this.columnHeader16.Width = 0;
             // 
             // inputTextBox3
             // 
             this.inputTextBox3.Location = new System.Drawing.Point(0, 152);
             this.inputTextBox3.Name = "inputTextBox3";
             this.inputTextBox3.ReadOnly = true;
             this.inputTextBox3.Size = new System.Drawing.Size(140, 20);
             this.inputTextBox3.TabIndex = 17;
             this.inputTextBox3.Text = "Opriri/stationari";
             // 
             // inputTextBox4
             // 
             this.inputTextBox4.Location = new System.Drawing.Point(0, 368);
             this.inputTextBox4.Name = "inputTextBox4";
             this.inputTextBox4.ReadOnly = true;
             this.inputTextBox4.Size = new System.Drawing.Size(140, 20);
             this.inputTextBox4.TabIndex = 17;
             this.inputTextBox4.Text = "Program";
             // 
             // car
             // 
             this.car.Location = new System.Drawing.Point(142, 152);
             this.car.Name = "car";
             this.car.ReadOnly = true;
             this.car.Size = new System.Drawing.Size(108, 20);
             this.car.TabIndex = 17;
             // 
             // program
             // 
             this.program.Location = new System.Drawing.Point(142, 368);
             this.program.Name = "program";
             this.program.ReadOnly = true;
             this.program.Size = new System.Drawing.Size(108, 20);
             this.program.TabIndex = 17;
             // 
             // xpButton1
             // 
             this.xpButton1.Location = new System.Drawing.Point(767, 12);
             this.xpButton1.Name = "xpButton1";
             this.xpButton1.Size = new System.Drawing.Size(91, 22);
             this.xpButton1.TabIndex = 19;
             this.xpButton1.Text = "GO";
             this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
             // 
             // detaliate
             // 
             this.detaliate.Location = new System.Drawing.Point(866, 14);
             this.detaliate.Name = "detaliate";
             this.detaliate.Size = new System.Drawing.Size(70, 18);
             this.detaliate.TabIndex = 20;
             this.detaliate.Text = "detaliate";
             // 
             // rapfp
             // 
             this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
             this.ClientSize = new System.Drawing.Size(992, 661);
             this.Controls.Add(this.detaliate);
             this.Controls.Add(this.xpButton1);
             this.Controls.Add(this.def_progs);
             this.Controls.Add(this.inputTextBox1);
             this.Controls.Add(this.def_fp);
             this.Controls.Add(this.day);
             this.Controls.Add(this.def_stat);
             this.Controls.Add(this.inputTextBox3);
             this.Controls.Add(this.inputTextBox4);
             this.Controls.Add(this.car);
             this.Controls.Add(this.program);
             this.Name = "rapfp";
             this.Text = "rapfp";
             this.ResumeLayout(false);
             this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Replaces every text equal to oldt with newt across the whole control tree: the control
		/// itself, each child, MenuStrip items at any depth and ListView column headers. Matching
		/// is exact and case-sensitive.
		/// </summary>
		public void ProcessControls(Control ctrl, string  oldt, string newt) 
		{
			if(ctrl.Text == oldt)
			{
				ctrl.Text =newt;
			}
			
			foreach (Control c in ctrl.Controls)
			{
				if(c.Text ==oldt)
				{
					c.Text = newt;
				}
				// The control type is detected by a substring of the lowercased full type name,
				// not by a type check.
				if(c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
				{
					SetToolStripItems(((System.Windows.Forms.MenuStrip)c).Items,oldt,newt);
				}
				// Column headers are not part of Controls, so they are renamed here separately.
				if(c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
				{
					foreach(System.Windows.Forms.ColumnHeader ch in ((System.Windows.Forms.ListView)c).Columns)
					{
						if(ch.Text == oldt)
						{
							ch.Text = newt;
						}
					}
				}
				// The recursive call checks the child's own text again; if it matched, it already
				// equals newt by now.
				ProcessControls(c, oldt, newt);
			}
		
		
		}

		/// <summary>
		/// Walks a menu item collection depth-first and renames each ToolStripMenuItem whose text
		/// equals oldt. Other item kinds fail the as-cast and are skipped. Any exception is shown
		/// in a message box instead of propagating.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
				foreach (object toolItem in dropDownItems)
				{
					ToolStripMenuItem menuItem = toolItem as ToolStripMenuItem;

					if (menuItem != null)
					{
						if(menuItem.Text == oldt)
						{
							menuItem.Text = newt;
						}
						if (menuItem.HasDropDownItems)
						{
							SetToolStripItems(menuItem.DropDownItems,oldt,newt);
						}
					}
				}
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);
 			}

		}
		
		/// <summary>
		/// Returns the text unchanged when indlim is 0 or webmen.txt is missing. Otherwise it finds
		/// the first line whose first tab field equals the text ignoring case and returns column
		/// indlim, or the text unchanged when that line has fewer than indlim+1 fields.
		/// </summary>
		internal string setpagelang(string textul, int indlim)
		{
			string newt = textul;
			
			if(indlim>0)
			{
				// The file is reopened on every call, so each translated label in a report costs
				// one read of webmen.txt up to the first match.
				if(File.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString() +"config"+Path.DirectorySeparatorChar.ToString() +"webmen.txt"))
				{
					StreamReader stre = File.OpenText(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString() +"config"+Path.DirectorySeparatorChar.ToString() +"webmen.txt");
					string inputstre = null;
					string [] sir2 = null;
					while((inputstre = stre.ReadLine())!=null) 
					{	
						sir2 = inputstre.Split('\u0009');
						// Only the first matching line is used; a match with too few columns still
						// ends the search. Example: with indlim 2, the line 'Raportare', tab, 'A',
						// tab, 'B' returns 'B'.
						if(textul.ToLower() == sir2[0].ToLower())
						{
							if (sir2.Length > indlim) newt = sir2[indlim];
							break;
						}
					
					}
					stre.Close();

				}
			} 
			return newt;
		}

		/// <summary>
		/// With tip 0, reads the saved language and translates from the base column. Otherwise it
		/// translates from language oldL to newL. In both cases, each row of meniu.txt drives one
		/// ProcessControls pass over this form.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL )
		{
			if(tip==0)
			{
                
				if(File.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString() +"config"+Path.DirectorySeparatorChar.ToString() +"setari_curente.txt"))
				{
					StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString() +"config"+Path.DirectorySeparatorChar.ToString() +"setari_curente.txt");
					string inputstr = null;
                    while((inputstr = sr.ReadLine())!=null) 
					{	
					   // The line must start with Limbaj: and be longer than 8 characters. The
					   // value after the 7-character prefix is trimmed of spaces, then of tabs.
					   // The loop does not stop at the first such line, so a later Limbaj: line
					   // overrides an earlier one.
					   if(inputstr.IndexOf("Limbaj:") == 0 && inputstr.Length>8)
					   {
							limbaj = inputstr.Substring(7).Trim().Trim('\u0009');
							if(limbaj != "romana")
							{
								if(File.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString() +"config"+Path.DirectorySeparatorChar.ToString() +"limbaje.txt"))
								{
									StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString() +"config"+Path.DirectorySeparatorChar.ToString() +"limbaje.txt");
									string inputstr1 = null;
									string [] sir1 = null;
									while((inputstr1 = sr1.ReadLine())!=null) 
									{	
										sir1 = inputstr1.Split('\u0009');
										// limbaje.txt maps a numeric index in column 0 to a
										// language name in column 1. Int32.Parse throws if the
										// matched index is not an integer.
										if(sir1.Length>1 && sir1[1]== limbaj)
										{
											index_limbaj = Int32.Parse(sir1[0]);
											break;
										}
					
									}
									sr1.Close();

								}
								// index_limbaj stays 0 when the language is not listed, and then
								// meniu.txt is not read at all.
								if(index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString() +"config"+Path.DirectorySeparatorChar.ToString() +"meniu.txt"))
								{
									StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString() +"config"+Path.DirectorySeparatorChar.ToString() +"meniu.txt");
									string inputstr1 = null;
									string [] sir1 = null;
									while((inputstr1 = sr1.ReadLine())!=null) 
									{	
										sir1 = inputstr1.Split('\u0009');
										 // meniu.txt column 3 holds the base text, and column
										 // index+3 holds its translation. For index 2, texts equal
										 // to column 3 become column 5. Rows too short to have
										 // that column are ignored.
										 if (sir1.Length > index_limbaj + 3) ProcessControls(this,sir1[3], sir1[index_limbaj+3]);
					
									}
									sr1.Close();

								}
							}
						}
					}
					sr.Close();
				}
					
			}
			else
			{
				// Equal language names mean nothing changes, so no file is read.
				if(oldL != newL)
				{
					if(File.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString() +"config"+Path.DirectorySeparatorChar.ToString() +"limbaje.txt"))
					{
						StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString() +"config"+Path.DirectorySeparatorChar.ToString() +"limbaje.txt");
						string inputstr1 = null;
						string [] sir1 = null;
						int indlmvech = -1;
						int indlmnou = -1;
						// Both indexes are collected in one pass. A line matching oldL is not
						// tested against newL, which cannot matter because the names differ.
						while((inputstr1 = sr1.ReadLine())!=null) 
						{	
							sir1 = inputstr1.Split('\u0009');
							if(sir1.Length>1 && sir1[1]== oldL)
							{
								indlmvech = Int32.Parse(sir1[0]);
							}
							else if(sir1.Length>1 && sir1[1] == newL)
							{
								indlmnou = Int32.Parse(sir1[0]);
							}
					
						}
						sr1.Close();
						// Both languages must be listed (index at least 0). Index 0 maps to column
						// 3, the same column that tip 0 treats as base text.
						if(indlmvech>=0 && indlmnou>=0 && File.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString() +"config"+Path.DirectorySeparatorChar.ToString() +"meniu.txt"))
						{
							StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString() +"config"+Path.DirectorySeparatorChar.ToString() +"meniu.txt");
							string inputstr = null;
							string [] sir = null;
							while((inputstr = sr.ReadLine())!=null) 
							{	
								sir = inputstr.Split('\u0009');
								 // Example: indlmvech 1 and indlmnou 2 replace texts equal to
								 // column 4 with column 5. Rows shorter than the larger column
								 // plus one are skipped.
								 if (sir.Length > Math.Max(indlmvech, indlmnou) + 3) ProcessControls(this,sir[indlmvech+3], sir[indlmnou+3]);
					
							}
							sr.Close();

						}
					}
				}
			}
		
		
		}
		
		/// <summary>
		/// Writes raport_programe.html under temp in the working directory, with one section per
		/// def_fp row, then opens it in a help window. def_progs and def_stat are reused as working
		/// tables, so after the call they hold the data of the last program.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
		    string locatie = Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"raport_programe.html";
			// CreateText replaces any earlier report. The finally block disposes the writer even
			// when reading a data file throws.
			StreamWriter srrap = File.CreateText(locatie);
			try
			{
				// generare cap tabel
				srrap.Write("<html><head><title>"+setpagelang("Raport programe",index_limbaj)+"</title></head><body><br><br><br><center>"+setpagelang("Raportare",index_limbaj)+"<br>"+parinte.DateToString(parinte.StringMySQLToDate(day.Text))+"</center>");
				srrap.Flush();
				for(int i=0;i<def_fp.Items.Count;i++)
				{
					// Both working tables are cleared for each program so that counts and
					// nearest-match cells start empty. The matching below treats an empty string
					// as "none yet".
					def_stat.Items.Clear();
					def_progs.Items.Clear();
					// page-break-before starts each program section on a new printed page.
					srrap.Write("<p style=\"text-align: 'center'; font: '16pt'; courier; color: 'blue';page-break-before: always\">Program:"+def_fp.Items[i].SubItems[0].Text+" din "+parinte.DateToString(parinte.StringMySQLToDate(day.Text))+"</p>"+"Masina: "+def_fp.Items[i].SubItems[1].Text+"<br>"+setpagelang("Geofencing",index_limbaj)+": "+def_fp.Items[i].SubItems[2].Text+"<br>"+setpagelang("Interval orar",index_limbaj)+": "+def_fp.Items[i].SubItems[3].Text+" <-> "+def_fp.Items[i].SubItems[4].Text+"<br>");
					srrap.Flush();
					// The points file is named after the program and must exist, or File.OpenText
					// throws. Each line needs at least 9 tab-separated fields, and four empty
					// cells are appended for columns 9–12.
					StreamReader stre= File.OpenText(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString()+"points"+Path.DirectorySeparatorChar.ToString()+"programe"+Path.DirectorySeparatorChar.ToString()+def_fp.Items[i].SubItems[0].Text+".txt");
					string inputstre = null;
					while((inputstre = stre.ReadLine())!=null) 
					{	
						string [] sir2 = inputstre.Split('\u0009');
						def_progs.Items.Add(new ListViewItem(new string[]{sir2[0],sir2[1],sir2[2],sir2[3],sir2[4],sir2[5],sir2[6],sir2[7],sir2[8],"","","","" }));
					}
					stre.Close();

					DateTime mydt = parinte.StringMySQLToDate(day.Text);
					// Movement records live under conflicte/zile/year/month/day with no zero
					// padding, so month 3 gives folder 3, not 03. Without this file, def_stat
					// stays empty and every point is reported unvisited.
					if(File.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString()+"conflicte"+Path.DirectorySeparatorChar.ToString()+"zile"+Path.DirectorySeparatorChar.ToString()+mydt.Year.ToString()+Path.DirectorySeparatorChar.ToString()+mydt.Month.ToString()+Path.DirectorySeparatorChar.ToString()+mydt.Day.ToString()+Path.DirectorySeparatorChar.ToString()+"temp" +Path.DirectorySeparatorChar.ToString() +"raport_deplasare.txt"))
					{
						stre= File.OpenText(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString()+"conflicte"+Path.DirectorySeparatorChar.ToString()+"zile"+Path.DirectorySeparatorChar.ToString()+mydt.Year.ToString()+Path.DirectorySeparatorChar.ToString()+mydt.Month.ToString()+Path.DirectorySeparatorChar.ToString()+mydt.Day.ToString()+Path.DirectorySeparatorChar.ToString()+"temp" +Path.DirectorySeparatorChar.ToString() +"raport_deplasare.txt");
						inputstre = null;
						string [] sir2;
						while((inputstre = stre.ReadLine())!=null) 
						{	
							
							sir2 = inputstre.Split('\u0009');
							// Keeps a record when its car (column 1) equals the program's car
							// ignoring hyphens and case, and its type is oprire or stationare. It
							// must also overlap the program interval: its end (column 5) is at or
							// after the program start, and its start (column 4) is not after the
							// program end. A stop that began before the start but ends inside the
							// interval is kept.
							if((sir2[1].Replace("-","").ToLower() == def_fp.Items[i].SubItems[1].Text.Replace("-","").ToLower())  &&  (sir2[2].ToLower()=="oprire" || sir2[2].ToLower()=="stationare") && parinte.TimeToSeconds(sir2[5])>= parinte.TimeToSeconds(def_fp.Items[i].SubItems[3].Text)&& !(parinte.TimeToSeconds(sir2[4])>parinte.TimeToSeconds(def_fp.Items[i].SubItems[4].Text)))
								def_stat.Items.Add(new ListViewItem(new string[]{sir2[2],sir2[8],sir2[4],sir2[5],sir2[6],sir2[7],"","","","" }));
						}
						stre.Close();

					}
					// Compares every stop with every point. A pair matches when the rounded
					// distance is at most the point's radius (column 5) and the stop lasted at
					// least the point's minimum (column 6). Example: radius 100, distance 73, stop
					// 300 and minimum 120 is a match; with a 60-second stop it is not.
					for(int j=0; j<def_stat.Items.Count; j++)
					{
						for(int k=0; k<def_progs.Items.Count; k++)
						{
							// dis_2p gets stop lat/lon, then point lat/lon. double.Parse uses the
							// current culture, so coordinates must be in its number format.
							double distan = Math.Round(parinte.dis_2p(double.Parse(def_stat.Items[j].SubItems[4].Text),double.Parse(def_stat.Items[j].SubItems[5].Text),double.Parse(def_progs.Items[k].SubItems[3].Text),double.Parse(def_progs.Items[k].SubItems[4].Text)));
							if( distan <= (double.Parse(def_progs.Items[k].SubItems[5].Text)))
							{
								
								if(double.Parse(def_stat.Items[j].SubItems[1].Text)>=double.Parse(def_progs.Items[k].SubItems[6].Text))
								{
									// An empty count marks the first match; later matches raise
									// the count and append a record after a '[]' separator.
									// Stop-side record fields are joined with '<>': point name,
									// address, lat, lon and distance.
									if(def_stat.Items[j].SubItems[6].Text =="")
									{
										def_stat.Items[j].SubItems[6].Text ="1";
										def_stat.Items[j].SubItems[7].Text=def_progs.Items[k].SubItems[0].Text+"<>"+def_progs.Items[k].SubItems[2].Text+"<>"+def_progs.Items[k].SubItems[3].Text+"<>"+def_progs.Items[k].SubItems[4].Text+"<>"+distan;
									}
									else
									{
										def_stat.Items[j].SubItems[6].Text =(int.Parse(def_stat.Items[j].SubItems[6].Text)+1).ToString();									
										def_stat.Items[j].SubItems[7].Text+="[]"+def_progs.Items[k].SubItems[0].Text+"<>"+def_progs.Items[k].SubItems[2].Text+"<>"+def_progs.Items[k].SubItems[3].Text+"<>"+def_progs.Items[k].SubItems[4].Text+"<>"+distan;
									}
									// Point-side record fields are stop type, duration, from, to,
									// lat, lon and distance.
									if(def_progs.Items[k].SubItems[9].Text =="")
									{
										def_progs.Items[k].SubItems[9].Text ="1";
										def_progs.Items[k].SubItems[10].Text=def_stat.Items[j].SubItems[0].Text+"<>"+def_stat.Items[j].SubItems[1].Text+"<>"+def_stat.Items[j].SubItems[2].Text+"<>"+def_stat.Items[j].SubItems[3].Text+"<>"+def_stat.Items[j].SubItems[4].Text+"<>"+def_stat.Items[j].SubItems[5].Text+"<>"+distan;
									}
									else
									{
										def_progs.Items[k].SubItems[9].Text =(int.Parse(def_progs.Items[k].SubItems[9].Text)+1).ToString();									
										def_progs.Items[k].SubItems[10].Text+="[]"+def_stat.Items[j].SubItems[0].Text+"<>"+def_stat.Items[j].SubItems[1].Text+"<>"+def_stat.Items[j].SubItems[2].Text+"<>"+def_stat.Items[j].SubItems[3].Text+"<>"+def_stat.Items[j].SubItems[4].Text+"<>"+def_stat.Items[j].SubItems[5].Text+"<>"+distan;
									}
								}

							}
							// The nearest pairing is tracked for every pair, matched or not.
							// Because the test uses <=, a later pair at equal distance replaces an
							// earlier one. These cells supply the nearest-point text for stops
							// with no match.
							if(def_stat.Items[j].SubItems[9].Text == "" || distan<=double.Parse(def_stat.Items[j].SubItems[9].Text))
							{
								def_stat.Items[j].SubItems[8].Text = def_progs.Items[k].SubItems[0].Text+"<>"+def_progs.Items[k].SubItems[2].Text+"<>"+def_progs.Items[k].SubItems[3].Text+"<>"+def_progs.Items[k].SubItems[4].Text;										
								def_stat.Items[j].SubItems[9].Text=distan.ToString();
							}
							// Same nearest tracking from the point's side, kept in columns 11–12
							// for the unvisited-point rows.
							if(def_progs.Items[k].SubItems[12].Text == "" || distan<=double.Parse(def_progs.Items[k].SubItems[12].Text))
							{
								def_progs.Items[k].SubItems[11].Text = def_stat.Items[j].SubItems[0].Text+"<>"+def_stat.Items[j].SubItems[1].Text+"<>"+def_stat.Items[j].SubItems[2].Text+"<>"+def_stat.Items[j].SubItems[3].Text+"<>"+def_stat.Items[j].SubItems[4].Text+"<>"+def_stat.Items[j].SubItems[5].Text;										
								def_progs.Items[k].SubItems[12].Text=distan.ToString();
							}
						}

					}



					// Per-program totals: visited and unvisited points, stops and stationary
					// periods split by whether they matched any point, and geofence time and
					// distance for each state.
					int nrpvizitate =0;
					int nrpnevizitate =0;
					int nropriut =0;
					int nropraund =0;
					int nrstaut =0;
					int nrstaund =0;
					double timpopr =0;
					double timpstat =0;
					double timpout=0;
					double distopr =0;
					double diststat =0;
					double distout=0;
					string tabelvizite="";
					string tabelstat="";
					string tabelgeof="";
					string [] cona;
					// The geofencing cell must contain at least one '~'. The part before it
					// chooses the query, with google handled separately, and the part after it is
					// passed on as the zone.
					cona = def_fp.Items[i].SubItems[2].Text.Split('~');
					string rezusso="";
					if(cona[0].ToLower()=="google")
					{
						parinte.carsvsgeofgoog(def_fp.Items[i].SubItems[1].Text,day.Text+" "+def_fp.Items[i].SubItems[3].Text,day.Text+" "+def_fp.Items[i].SubItems[4].Text,cona[1],"Area");
					}
					else
					{
						// Returns text whose lines are parsed below as tab-separated geofence
						// segments.
						rezusso=parinte.carsvsgeofozi(def_fp.Items[i].SubItems[1].Text,day.Text,def_fp.Items[i].SubItems[3].Text,def_fp.Items[i].SubItems[4].Text,cona[1],cona[0]);
					}
					for(int j=0; j<def_progs.Items.Count; j++)
					{
						
						// A point counts as unvisited when its count is empty or "0". Its
						// nearest-stop string then supplies the type, duration and interval. If no
						// stops exist for the day, that string is empty and the cell stays empty.
						if(def_progs.Items[j].SubItems[9].Text == "" || def_progs.Items[j].SubItems[9].Text =="0")
						{
							string [] temppapp;
							temppapp = def_progs.Items[j].SubItems[11].Text.Replace("<>","\u0009").Split('\u0009');
							tabelvizite+="<tr><td>"+def_progs.Items[j].SubItems[0].Text+"</td><td>"+def_progs.Items[j].SubItems[2].Text+"</td><td>"+def_progs.Items[j].SubItems[8].Text+"</td><td>"+setpagelang("NEVIZITAT",index_limbaj)+"</td><td>"+(temppapp.Length<4?"":setpagelang("Cea mai apropiata",index_limbaj)+":<br>"+temppapp[0]+": "+temppapp[1]+"sec("+temppapp[2]+" <-> "+temppapp[3]+") "+setpagelang("la",index_limbaj)+" "+def_progs.Items[j].SubItems[12].Text+" "+setpagelang("metri de punct",index_limbaj))+"</td></th>";
							nrpnevizitate++;
						}
						else
						{
							string temp ="";
							// Splits the visit records on '[]' and each record on '<>'. Field 6 is
							// the distance, so each line shows type, duration, interval and
							// distance in metres.
							string [] tpp1 = def_progs.Items[j].SubItems[10].Text.Replace("[]","\n").Split('\n');
							for(int jj=0; jj< tpp1.Length; jj++)
							{
								string [] tpp2 = tpp1[jj].Replace("<>","\u0009").Split('\u0009');
								temp += (temp.Length>0?"<br>":"")+tpp2[0]+": "+tpp2[1]+"sec("+tpp2[2]+" <-> "+tpp2[3]+") "+setpagelang("la",index_limbaj)+" "+tpp2[6]+" "+setpagelang("metri de punct",index_limbaj);
							}
                            
							tabelvizite+="<tr><td>"+def_progs.Items[j].SubItems[0].Text+"</td><td>"+def_progs.Items[j].SubItems[2].Text+"</td><td>"+def_progs.Items[j].SubItems[8].Text+"</td><td>"+def_progs.Items[j].SubItems[9].Text+"</td><td>"+temp+"</td></th>";
							nrpvizitate++;
						}
					}
                    
					for(int j=0; j<def_stat.Items.Count; j++)
					{
						// A stop with no matching point counts toward the "other" totals and shows
						// its nearest point; a matched one counts as useful. Types are compared
						// case-insensitively, and the filter above admits only oprire and
						// stationare.
						if(def_stat.Items[j].SubItems[6].Text == "" || def_stat.Items[j].SubItems[6].Text=="0")
						{
							string [] temppapp;
							temppapp = def_stat.Items[j].SubItems[8].Text.Replace("<>","\u0009").Split('\u0009');

							tabelstat+="<tr><td>"+def_stat.Items[j].SubItems[0].Text+"</td><td>"+def_stat.Items[j].SubItems[1].Text+"(s)</td><td>"+def_stat.Items[j].SubItems[2].Text+"<->"+def_stat.Items[j].SubItems[3].Text+"</td><td>"+setpagelang("ZERO",index_limbaj)+"</td><td>"+setpagelang("Cel mai apropiat",index_limbaj)+":<br>"+temppapp[0]+"("+temppapp[1]+") "+setpagelang("la",index_limbaj)+" "+def_stat.Items[j].SubItems[9].Text+"(m)</td></th>";
							if(def_stat.Items[j].SubItems[0].Text.ToLower()=="oprire")
								nropraund++;
							if(def_stat.Items[j].SubItems[0].Text.ToLower()=="stationare")
								nrstaund++;
						}
						else
						{
							string temp ="";
							string [] tpp1 = def_stat.Items[j].SubItems[7].Text.Replace("[]","\n").Split('\n');
							for(int jj=0; jj< tpp1.Length; jj++)
							{
								string [] tpp2 = tpp1[jj].Replace("<>","\u0009").Split('\u0009');
								// Field 4 of a stop-side record is the distance in metres.
								temp += (temp.Length>0?"<br>":"")+tpp2[0]+"("+tpp2[1]+") "+setpagelang("la",index_limbaj)+" "+tpp2[4]+" metri";
							}
                            
							tabelstat+="<tr><td>"+def_stat.Items[j].SubItems[0].Text+"</td><td>"+def_stat.Items[j].SubItems[1].Text+"(s)</td><td>"+def_stat.Items[j].SubItems[2].Text+"<->"+def_stat.Items[j].SubItems[3].Text+"</td><td>"+def_stat.Items[j].SubItems[6].Text+"</td><td>"+temp+"</td></th>";
							if(def_stat.Items[j].SubItems[0].Text.ToLower()=="oprire")
								nropriut++;
							if(def_stat.Items[j].SubItems[0].Text.ToLower()=="stationare")
								nrstaut++;
						}
					}
                     
					// Each line of rezusso with exactly four tab fields (from, to, state,
					// distance) becomes a geofence row. Other lines, including an empty one, are
					// skipped.
					string [] inregs = rezusso.Split('\n');
					for(int j=0; j< inregs.Length; j++)
					{
						string [] reziliere =inregs[j].Split('\u0009');
						if(reziliere.Length ==4)
						{
							string tipzona ="";
							// State 0 counts as OUT, 1 as IN and any other value as BLIND ZONE.
							// Example: a line with state 1 and distance 250 adds 250 to distopr
							// and its TimeToSeconds difference to timpopr.
							if(reziliere[2]=="0")
							{
								tipzona ="OUT";
								distout +=double.Parse(reziliere[3]);
								 timpout += parinte.TimeToSeconds(reziliere[1]) -parinte.TimeToSeconds(reziliere[0]);
							}
							else  if(reziliere[2]=="1")
							{
								tipzona = "IN";
								distopr += double.Parse(reziliere[3]);
								timpopr += parinte.TimeToSeconds(reziliere[1]) -parinte.TimeToSeconds(reziliere[0]);

							}
							else
							{
								diststat+=double.Parse(reziliere[3]);
								tipzona = "BLIND ZONE";
								timpstat += parinte.TimeToSeconds(reziliere[1]) -parinte.TimeToSeconds(reziliere[0]);

							}

							tabelgeof +="<tr><td>"+tipzona+"</td><td>"+(parinte.TimeToSeconds(reziliere[1]) -parinte.TimeToSeconds(reziliere[0])).ToString()+"sec</td><td>"+reziliere[0]+"<->"+reziliere[1]+"</td><td>"+reziliere[3]+ " metri</td></tr>";

						}
					}
					// First block of the summary table: points visited, unvisited and their total.
					srrap.Write("<br>"+setpagelang("Raport cumulat",index_limbaj)+"<br><table border='1'><tr><td rowspan='2'>Program</td><td>"+setpagelang("Vizitate",index_limbaj)+"</td><td>"+setpagelang("Nevizitate",index_limbaj)+"</td><td>Total</td></tr><tr><td>"+nrpvizitate.ToString()+"</td><td>"+nrpnevizitate.ToString()+"</td><td>"+(nrpvizitate+nrpnevizitate).ToString()+"</td></tr>");
                    srrap.Flush();
					// Useful stops and stationary periods are those matching at least one point.
					// Each pair of rows gives useful, other and total counts.
					srrap.Write("<tr><td rowspan='4'>"+setpagelang("Deplasare",index_limbaj)+"</td><td>"+setpagelang("Opriri utile",index_limbaj)+"</td><td>"+setpagelang("Alte opriri",index_limbaj)+"</td><td>"+setpagelang("Total opriri",index_limbaj)+"</td></tr><tr><td>"+nropriut.ToString()+"</td><td>"+nropraund.ToString()+"</td><td>"+(nropriut+nropraund).ToString()+"</td></tr><tr><td>"+setpagelang("Stationari utile",index_limbaj)+"</td><td>"+setpagelang("Alte stationari",index_limbaj)+"</td><td>"+setpagelang("Total stationari",index_limbaj)+"</td></tr><tr><td>"+nrstaut.ToString()+"</td><td>"+nrstaund.ToString()+"</td><td>"+(nrstaut+nrstaund).ToString()+"</td></tr>");
                    srrap.Flush();
					srrap.Write("<tr><td rowspan='4'>"+setpagelang("Geofencing",index_limbaj)+"</td><td>"+setpagelang("Timp inauntru",index_limbaj)+"</td><td>"+setpagelang("Timp in afara",index_limbaj)+"</td><td>"+setpagelang("Timp blind zone",index_limbaj)+"</td></tr><tr><td>"+timpopr.ToString()+"(s)</td><td>"+timpout.ToString()+"(s)</td><td>"+timpstat.ToString()+"(s)</td></tr><tr><td>"+setpagelang("Distanta inauntru",index_limbaj)+"</td><td>"+setpagelang("Distanta inafara",index_limbaj)+"</td><td>"+setpagelang("Distanta blind zone",index_limbaj)+"</td></tr><tr><td>"+distopr.ToString()+" (m)</td><td>"+distout.ToString()+" (m)</td><td>"+diststat.ToString()+" (m)</td></tr></table><br>");
                    srrap.Flush();
					// The detail strings are built for every program, but they are written only
					// when detaliate is checked.
					if(detaliate.Checked)
					{
						srrap.Write("<br>"+setpagelang("Raport detaliat vizitare puncte program",index_limbaj)+"<br><table border='1'><tr><th>"+setpagelang("Denumire",index_limbaj)+"</th><th>"+setpagelang("Adresa",index_limbaj)+"</th><th>"+setpagelang("Tip",index_limbaj)+"</th><th>"+setpagelang("Numar vizite",index_limbaj)+"</th><th>"+setpagelang("Detalii vizite",index_limbaj)+"</th></tr>"+tabelvizite+"</table><br>");
						srrap.Flush();
						srrap.Write("<br>"+setpagelang("Raport detaliat opriri/stationari masina versus puncte program",index_limbaj)+"<br><table border='1'><tr><th>"+setpagelang("Tip",index_limbaj)+"</th><th>"+setpagelang("Durata",index_limbaj)+"</th><th>"+setpagelang("Interval",index_limbaj)+"</th><th>"+setpagelang("Puncte in zona",index_limbaj)+"</th><th>"+setpagelang("Detalii puncte",index_limbaj)+"</th></tr>"+tabelstat+"</table><br>");
						srrap.Flush();
						srrap.Write("<br>"+setpagelang("Raport detaliat deplasare masina versus geofencing",index_limbaj)+"<br><table border='1'><tr><th>"+setpagelang("Tip",index_limbaj)+"</th><th>"+setpagelang("Durata",index_limbaj)+"</th><th>"+setpagelang("Interval",index_limbaj)+"</th><th>"+setpagelang("Distanta parcursa",index_limbaj)+"</th></tr>"+tabelgeof+"</table><br>");
						srrap.Flush();
					}
					
					
				}
				// The closing tags are written once, after all program sections.
				srrap.Write("</body></html>");
				srrap.Flush();
				srrap.Close();
			}
			finally
			{
				// On success, Close above has already released the file. If an exception skipped
				// Close, this Dispose releases it.
				if (srrap != null)
					((IDisposable)srrap).Dispose();
			}

			// Same path as the file written above. The help form's web view loads it as a file
			// URI, and its two buttons are hidden.
			string newURL = Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"raport_programe.html";
			help hp = new SELNODEX.help(null,null);
			hp.webView21.Source = new System.Uri(newURL);
			hp.xpButton1.Visible = false;
			hp.xpButton2.Visible = false;
			hp.Show();
		}
	}
}
