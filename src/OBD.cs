/*
 * Builds a report window for vehicle parameter readings. At construction it parses a tagged text
 * file of cars, groups, subgroups and their links into hidden list views, and it loads a code
 * table from a tab-separated file. The group and subgroup drop-downs cascade into a checkable car
 * list. The Get button reads date-named data files for each checked car, keeps the readings inside
 * the chosen range and spreads the coded values of each reading into one column per code. The
 * other buttons read that result table to show a code's details, to write and open an HTML
 * chart-and-map page, or to sum one parameter over time, while the language methods rewrite
 * control texts from config tables.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using Joaqs.UI;

namespace SELNODEX
{
	/// <summary>
	/// Form opened with the main Form1 as parent; its state lives in its controls, several of which
	/// are hidden and serve as in-memory lookup tables.
	/// </summary>
	public class OBD : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Result table: five fixed columns (car, moment, latitude, longitude, and a zero-width
		/// info column holding the raw reading text) plus one column per code, added by
		/// xpButton1_Click.
		/// </summary>
		internal System.Windows.Forms.ListView lst_rez;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		internal System.Windows.Forms.ListView firme;
		private System.Windows.Forms.ColumnHeader columnHeader91;
		private System.Windows.Forms.ColumnHeader columnHeader92;
		internal System.Windows.Forms.ListView lst_grupuri;
		private System.Windows.Forms.ColumnHeader columnHeader81;
		private System.Windows.Forms.ColumnHeader columnHeader82;
		/// <summary>
		/// One row per car: its name and the ';'-delimited set of its group names built in the
		/// constructor.
		/// </summary>
		internal System.Windows.Forms.ListView lst_masini;
		private System.Windows.Forms.ColumnHeader columnHeader83;
		private System.Windows.Forms.ColumnHeader columnHeader84;
		/// <summary>
		/// Hidden link table: group id, subgroup id.
		/// </summary>
		internal System.Windows.Forms.ListView grupuri_subgrupuri;
		private System.Windows.Forms.ColumnHeader columnHeader85;
		private System.Windows.Forms.ColumnHeader columnHeader86;
		/// <summary>
		/// Hidden link table: subgroup id, car name.
		/// </summary>
		internal System.Windows.Forms.ListView subgrupuri_masini;
		private System.Windows.Forms.ColumnHeader columnHeader87;
		private System.Windows.Forms.ColumnHeader columnHeader88;
		/// <summary>
		/// Hidden table: subgroup id, subgroup name.
		/// </summary>
		internal System.Windows.Forms.ListView lst_subgrupuri;
		private System.Windows.Forms.ColumnHeader columnHeader89;
		private System.Windows.Forms.ColumnHeader columnHeader90;
		/// <summary>
		/// Hidden; used only to load cars.txt so its text can be read back.
		/// </summary>
		internal System.Windows.Forms.RichTextBox container;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.ComboBox subgrup2;
		/// <summary>
		/// Group names, kept in step with ggdd, plus a final "Toate" entry.
		/// </summary>
		private System.Windows.Forms.ComboBox grup2;
        internal Joaqs.UI.XpDateTimePicker pozstatto;
		/// <summary>
		/// Checkable list of the cars for the current group choice; its second column has width 0.
		/// </summary>
		internal System.Windows.Forms.ListView points_car2;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.ColumnHeader columnHeader15;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.Label label4;
        internal Joaqs.UI.XpDateTimePicker pozstatfrom;
		private System.Windows.Forms.Label label120;
		private System.Windows.Forms.Label label119;
        private XpButton xpButton1;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private XpButton xpButton2;
        /// <summary>
        /// Titles of the parameter columns of lst_rez, in the same order; the chart, detail and
        /// total buttons act on its text.
        /// </summary>
        private XpComboBox parametri;
        private Label label1;
        /// <summary>
        /// Hidden code table loaded from temp/obd.txt: code, label and further descriptive columns.
        /// </summary>
        internal ListView coduri;
        private XpButton xpButton3;
        private XpButton xpButton4;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
		/// <summary>
		/// Current language name; "romana" is the base language and needs no translation.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Column number of the current language in the translation files; 0 leaves texts
		/// unchanged, which setpagelang relies on.
		/// </summary>
		internal int index_limbaj=0;
		/// <summary>
		/// Main form, used here for date-string conversion, the ll_s value conversion and the map
		/// key cheie.
		/// </summary>
		internal Form1 parinte=null;
		/// <summary>
		/// For each group, "id;third field" of its record, at the same index as its name in
		/// grup2.Items.
		/// </summary>
		internal string[] ggdd=null;

        /// <summary>
        /// Builds all lookup tables from temp/cars.txt and temp/obd.txt. The order of steps
        /// matters, because the group names must exist before each car's group names are computed
        /// from them.
        /// </summary>
        public OBD(Form1 parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.parinte=parinte;

			grup2.Items.Clear();
			// Reads temp/cars.txt under the current directory as plain text into the hidden rich
			// text box, and the text is then taken back through container.Text. A missing file
			// throws here, before any list is filled.
			container.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"cars.txt",RichTextBoxStreamType.PlainText);
			
			// Keeps everything after the "<body>" tag; the 6 skipped characters are the length of
			// that tag.
			string raspuns=container.Text.Substring(container.Text.IndexOf("<body>")+6);
			
			// With no "<br>" past the first character, the response is taken as a message rather
			// than data and is shown with its closing tags removed. Nothing else in the
			// constructor runs, so every list stays empty.
			if (raspuns.IndexOf("<br>")<1)	
				MessageBox.Show(raspuns.Replace("</body></html>",""));
			else
			{
				// Turns the section markers into newlines and every remaining "<br>" into a tab,
				// giving one line per section and one tab-separated entry per record.
				// "<br>Subgrupuri-Masini<br>" must be replaced before "Masini<br>", which is a
				// suffix of it; in the other order a stray "<br>Subgrupuri-" would remain.
				raspuns=raspuns.Substring(0,raspuns.IndexOf("</body>")).Replace("<br>Firme<br>","\n").Replace("<br>Subgrupuri-Masini<br>","\n").Replace("Masini<br>","").Replace("<br>Grupuri<br>","\n").Replace("<br>Grupuri-Subgrupuri<br>","\n").Replace("<br>Subgrupuri<br>","\n").Replace("<br>","\t");
				// Sections by index, as read below: 0 cars, 1 groups, 2 subgroups, 3
				// group-to-subgroup links, 4 subgroup-to-car links, 5 firms. Fewer than six lines
				// makes a later index throw.
				string[] liste=raspuns.Split('\n');
				lst_masini.Items.Clear();
				string[] flist=liste[0].Split('\t');
				for (int x=0;x<flist.Length;x++)
				{
					// Each car starts with an empty second column, which is filled later with its
					// group names.
					lst_masini.Items.Add(new ListViewItem(new string[]{flist[x],""}));
				}
				string header="";
				// Group records have at least three ';'-separated fields. A record with no ';', or
				// with ';' at position 0, is skipped.
				string[] hlist=liste[1].Split('\t');
				for (int x=0;x<hlist.Length;x++)
					if (hlist[x].IndexOf(";")>0)
					{
						string[] xx=hlist[x].Split(';');
						grup2.Items.Add(xx[1]);
						// Field 1 goes to grup2 and fields 0 and 2 go to ggdd at the same index.
						// For example, record "7;Nord;x" adds "Nord" to the combo and "7;x" to
						// ggdd, so ggdd[i].Split(';')[0] is the group id.
						header+=(header.Length>0?"\t":"")+xx[0]+";"+xx[2];
					}
				ggdd=header.Split('\t');
				// "Toate" is appended after the loop, so it has no ggdd entry; the handlers below
				// index ggdd only when a named group is chosen. Setting the text raises
				// grup2_SelectedIndexChanged, which fills the car list from lst_masini, already
				// loaded above.
				grup2.Items.Add("Toate");grup2.Text="Toate";

				lst_subgrupuri.Items.Clear();
				// Subgroup, link and firm records are split at their first ';' into two columns:
				// id and name for subgroups, group id and subgroup id for group links, subgroup id
				// and car name for car links.
				hlist=liste[2].Split('\t');
				for (int x=0;x<hlist.Length;x++)
					if (hlist[x].IndexOf(";")>0)
						lst_subgrupuri.Items.Add(new ListViewItem(new string[]{hlist[x].Substring(0,hlist[x].IndexOf(";")),hlist[x].Substring(hlist[x].IndexOf(";")+1)}));

				grupuri_subgrupuri.Items.Clear();
				hlist=liste[3].Split('\t');
				for (int x=0;x<hlist.Length;x++)
					if (hlist[x].IndexOf(";")>0)
						grupuri_subgrupuri.Items.Add(new ListViewItem(new string[]{hlist[x].Substring(0,hlist[x].IndexOf(";")),hlist[x].Substring(hlist[x].IndexOf(";")+1)}));

				subgrupuri_masini.Items.Clear();
				hlist=liste[4].Split('\t');
				for (int x=0;x<hlist.Length;x++)
					if (hlist[x].IndexOf(";")>0)
						subgrupuri_masini.Items.Add(new ListViewItem(new string[]{hlist[x].Substring(0,hlist[x].IndexOf(";")),hlist[x].Substring(hlist[x].IndexOf(";")+1)}));

				firme.Items.Clear();
				hlist=liste[5].Split('\t');
				// This loop stops one entry short, so the last tab-separated token of the firm
				// section is never added.
				for (int x=0;x<hlist.Length-1;x++)
					if (hlist[x].IndexOf(";")>0)
						firme.Items.Add(new ListViewItem(new string[]{hlist[x].Substring(0,hlist[x].IndexOf(";")),hlist[x].Substring(hlist[x].IndexOf(";")+1)}));
			
				// setez grupurile masinilor
				for (int x=0;x<lst_masini.Items.Count;x++)
				{
					// Each string is a ';'-delimited set that begins and ends with ';', so
					// membership can be tested as ";id;". sgs collects the car's subgroup ids, ggs
					// their group ids and lgs the group names.
					string sgs=";";
					string ggs=";";
					string lgs=";";
					// An id is appended only when removing ";id;" leaves the string unchanged,
					// that is, when it is not yet present, so duplicates are dropped.
					for (int y=0;y<subgrupuri_masini.Items.Count;y++)
						if (lst_masini.Items[x].SubItems[0].Text==subgrupuri_masini.Items[y].SubItems[1].Text)
							sgs+=(sgs.Replace(";"+subgrupuri_masini.Items[y].SubItems[0].Text+";","").Length==sgs.Length?subgrupuri_masini.Items[y].SubItems[0].Text+";":"");
					// A length above 2 means at least one id was added; the outer ';' is stripped
					// before the split so that no empty entries appear.
					if (sgs.Length>2)
					{
						string[] fff=sgs.Substring(1,sgs.Length-2).Split(';');
						for (int y=0;y<fff.Length;y++)
						{
							for (int z=0;z<grupuri_subgrupuri.Items.Count;z++)
								if (fff[y]==grupuri_subgrupuri.Items[z].SubItems[1].Text)
									ggs+=(ggs.Replace(";"+grupuri_subgrupuri.Items[z].SubItems[0].Text+";","").Length==ggs.Length?grupuri_subgrupuri.Items[z].SubItems[0].Text+";":"");
						}
					}
				
					if (ggs.Length>2)
					{
						string[] ffff=ggs.Substring(1,ggs.Length-2).Split(';');
						for (int y=0;y<ffff.Length;y++)
						{
							// Looks each group id up in ggdd and takes the name at the same index
							// in grup2.Items, which depends on the two staying in step.
							for (int z=0;z<ggdd.Length;z++)
								if (ffff[y]==ggdd[z].Split(';')[0])
									lgs+=(lgs.Replace(";"+grup2.Items[z].ToString()+";","").Length==lgs.Length?grup2.Items[z].ToString()+";":"");
						}
					}

					// Example: a car in subgroups 3 and 5, both linked to group 7 named "Nord",
					// gives sgs ";3;5;" and ggs ";7;", and its column 1 becomes ";Nord;".
					lst_masini.Items[x].SubItems[1].Text=lgs;
				}




                //OBD
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "obd.txt"))
                {
                    // ccount marks whether the header line has been read. The first line of
                    // obd.txt becomes the coduri column titles (60 pixels wide each) and every
                    // later line becomes a row. Later code reads column 0 as the code and column 1
                    // as its label; without the file, each code column keeps the raw code as its
                    // title.
                    int ccount = 0;
                    StreamReader pos = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "obd.txt");
                    string s;
                    string[] tok = null;
                    while ((s = pos.ReadLine()) != null)
                    {
                        tok = s.Split('\t');
                        if (ccount == 0)
                        {
                            ccount = 1;
                            for (int x = 0; x < tok.Length; x++)
                            {
                                coduri.Columns.Add(tok[x], 60);
                            }
                        }
                        else
                        {
                            coduri.Items.Add(new ListViewItem(tok));
                        }
                    }
                    pos.Close();
                }
            }	

		}

		/// <summary>
		/// Walks the control tree depth-first from ctrl and replaces any text exactly equal to oldt
		/// with newt. It covers control texts, menu strip items through SetToolStripItems, and list
		/// view column headers. Matching is exact and case-sensitive, so partial or differently
		/// cased texts stay as they are.
		/// </summary>
		public void ProcessControls(Control ctrl,string oldt,string newt)	
		{
			if (ctrl.Text==oldt)	
				ctrl.Text=newt;
	
			foreach (Control c in ctrl.Controls)
			{
				if (c.Text==oldt)	
					c.Text=newt;

				// The type tests look for substrings in the lower-cased full type name, so any
				// control whose type name contains "menustrip" or "listview" is cast and handled.
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
					this.SetToolStripItems(((System.Windows.Forms.MenuStrip)c).Items,oldt,newt);

				if (c.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
					foreach (ColumnHeader ch in ((ListView)c).Columns)
						if (ch.Text==oldt)	
							ch.Text=newt;
				}


				ProcessControls(c,oldt,newt);	
			}
		}									  

		/// <summary>
		/// Recurses through nested menu items and rewrites exact matches of oldt. Items that are
		/// not ToolStripMenuItem, such as separators, are skipped. Any exception is shown in a
		/// message box rather than passed back to ProcessControls.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt,string newt)
		{
			try
			{

				foreach (var item in dropDownItems)
				{
					var toolStripItem = item as ToolStripMenuItem;
					if (toolStripItem != null)
					{
						if (toolStripItem.Text==oldt)	
							toolStripItem.Text=newt;

						if (toolStripItem.HasDropDownItems)
						{
							this.SetToolStripItems(toolStripItem.DropDownItems,oldt,newt);
						}
					}
				}
			}
			catch (Exception exc) 
			{
				MessageBox.Show(exc.Message, "SetToolStripItems" , MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}							  

		/// <summary>
		/// Translates one text through config/webmen.txt, where each tab-separated line has the key
		/// in column 0 and the text for language n in column n. The key is matched ignoring case,
		/// and the first matching line ends the search. If indlim is 0, the file is missing, no
		/// line matches, or the matching line is too short, textul is returned unchanged.
		/// </summary>
		internal string setpagelang(string textul,int indlim)
		{
			string rezultat=textul;

			if (indlim>0)
			{
				if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"webmen.txt"))
				{
					StreamReader pos=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"webmen.txt");
					string s;
					string[] tok=null;
					while ((s = pos.ReadLine()) != null)
					{
						tok=s.Split('\t');
						if (textul.ToLower()==tok[0].ToLower())
						{	
							if (tok.Length > indlim) rezultat=tok[indlim];
							break;
						}
					}
					pos.Close();												   
				}
			}

			return rezultat;
		}

		/// <summary>
		/// With tip 0, reads the saved language and, unless it is the base language, translates the
		/// form from the base texts; any other tip translates from oldL to newL. Names map to
		/// column numbers through config/limbaje.txt (number in column 0, name in column 1), and
		/// config/meniu.txt supplies the text pairs passed to ProcessControls.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL)
		{
			if (tip==0)
			{
				if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"setari_curente.txt"))
				{
					StreamReader pos=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"setari_curente.txt");
					string s;
					while ((s = pos.ReadLine()) != null)
					{
						if (s.IndexOf("Limbaj:")==0)
							if (s.Length>8)
							{
								limbaj=s.Substring(7).Trim().Trim('\t');
								if (limbaj!="romana")
								{
									if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt"))
									{
										StreamReader pos1=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt");
										string s1;
										string[] tok1=null;
										while ((s1 = pos1.ReadLine()) != null)
										{
											tok1=s1.Split('\t');
											if (tok1.Length>1)
												if (tok1[1]==limbaj)	
												{
													// index_limbaj stays 0 when the name is not listed,
													// and the check below then skips translation. A
													// non-numeric column 0 on the matching line makes
													// Int32.Parse throw.
													index_limbaj=Int32.Parse(tok1[0]);
													break;
												}
										}
										pos1.Close();
									}

									if (index_limbaj>0)
										if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt"))
										{
											StreamReader pos1=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt");
											string s1;
											string[] tok1=null;
											while ((s1 = pos1.ReadLine()) != null)
											{
												tok1=s1.Split('\t');
												// In meniu.txt, column 3 holds the base text and
												// language n is in column n+3. A line with too few
												// columns is skipped.
												if (tok1.Length > index_limbaj + 3) ProcessControls(this,tok1[3],tok1[index_limbaj+3]);
											}
											pos1.Close();
										}

								}							
							}
					}
					pos.Close();
				}		
			}
			else
				if (oldL!=newL)
			{
				if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt"))
				{
					StreamReader pos1=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt");
					string s1;
					string[] tok1=null;

					// -1 marks a language that was not found. Both languages must be found before
					// meniu.txt is read, so an unlisted name leaves the form unchanged.
					int oldtok=-1;
					int newtok=-1;

					while ((s1 = pos1.ReadLine()) != null)
					{
						tok1=s1.Split('\t');
						if (tok1.Length>1)
							if (tok1[1]==oldL)	
							{
								oldtok=Int32.Parse(tok1[0]);
							}
							else
								if (tok1[1]==newL)	
							{
								newtok=Int32.Parse(tok1[0]);
							}
					}
					pos1.Close();

					if (oldtok>=0)	
						if (newtok>=0)	
							if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt"))
							{
								StreamReader pos=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt");
								string s;
								string[] tok=null;
								while ((s = pos.ReadLine()) != null)
								{
									tok=s.Split('\t');
									// Both columns must exist on the line. For example, oldtok 0
									// and newtok 2 need at least 6 columns, and the text in column
									// 3 is replaced by the text in column 5.
									if (tok.Length > Math.Max(oldtok, newtok) + 3) ProcessControls(this,tok[oldtok+3],tok[newtok+3]);
								}
								pos.Close();
							}

				}
		
			}
		}

		/// <summary>
		/// Rebuilds subgrup2 for the chosen group. "Toate" offers only "Toate"; a named group takes
		/// its id from ggdd at the selected index, follows grupuri_subgrupuri to the subgroup ids
		/// and lst_subgrupuri to their names. "Toate" is then added last and selected, which raises
		/// subgrup2_SelectedIndexChanged and refreshes the car list.
		/// </summary>
		private void grup2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (grup2.Text.Length>0)
				if (grup2.Text=="Toate")
				{
					subgrup2.Items.Clear();
					subgrup2.Items.Add("Toate");
					subgrup2.Text="Toate";
				}
				else
				{
					subgrup2.Items.Clear();
					for (int x=0;x<grupuri_subgrupuri.Items.Count;x++)
						if (grupuri_subgrupuri.Items[x].SubItems[0].Text==ggdd[grup2.SelectedIndex].Split(';')[0])
							for (int z=0;z<lst_subgrupuri.Items.Count;z++)
								if (grupuri_subgrupuri.Items[x].SubItems[1].Text==lst_subgrupuri.Items[z].SubItems[0].Text)
								{
									subgrup2.Items.Add(lst_subgrupuri.Items[z].SubItems[1].Text);
								}

					subgrup2.Items.Add("Toate");
					subgrup2.Text="Toate";
				}
		
		}

		/// <summary>
		/// Refills points_car2 in three cases. If both choices are "Toate", it lists every car. If
		/// a group is chosen with "Toate", it lists the cars of all that group's subgroups. If a
		/// named subgroup is chosen, it lists the cars linked to the subgroup with that name inside
		/// the chosen group. Column 1 holds the car name without '-' and in lower case, the same
		/// form xpButton1_Click uses for file names.
		/// </summary>
		private void subgrup2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (subgrup2.Text.Length>0)
				if (subgrup2.Text=="Toate")
				{
					if (grup2.Text=="Toate")
					{
						points_car2.Items.Clear();
						for (int x=0;x<lst_masini.Items.Count;x++)
								points_car2.Items.Add(new ListViewItem(new string[]{lst_masini.Items[x].SubItems[0].Text,lst_masini.Items[x].SubItems[0].Text.Replace("-","").ToLower()}));
					}
					else
					{
						string try_car="";
						points_car2.Items.Clear();
						for (int x=0;x<grupuri_subgrupuri.Items.Count;x++)
							if (grupuri_subgrupuri.Items[x].SubItems[0].Text==ggdd[grup2.SelectedIndex].Split(';')[0])
							{
								for (int y=0;y<subgrupuri_masini.Items.Count;y++)
									if (subgrupuri_masini.Items[y].SubItems[0].Text==grupuri_subgrupuri.Items[x].SubItems[1].Text)
										try_car+=(try_car.Replace(subgrupuri_masini.Items[y].SubItems[1].Text,"").Length==try_car.Length?(try_car.Length>0?"\t":"")+subgrupuri_masini.Items[y].SubItems[1].Text:"");
							}
						string[] part=try_car.Split('\t');
						for (int x=0;x<part.Length;x++)
								points_car2.Items.Add(new ListViewItem(new string[]{part[x],part[x].Replace("-","").ToLower()}));
					}
				}
				else
				{
					points_car2.Items.Clear();
					for (int x=0;x<grupuri_subgrupuri.Items.Count;x++)
						if (grupuri_subgrupuri.Items[x].SubItems[0].Text==ggdd[grup2.SelectedIndex].Split(';')[0])
						{
							for (int y=0;y<lst_subgrupuri.Items.Count;y++)
								if (lst_subgrupuri.Items[y].SubItems[1].Text==subgrup2.Text&&grupuri_subgrupuri.Items[x].SubItems[1].Text==lst_subgrupuri.Items[y].SubItems[0].Text)
								{
									for (int z=0;z<subgrupuri_masini.Items.Count;z++)
										if (lst_subgrupuri.Items[y].SubItems[0].Text==subgrupuri_masini.Items[z].SubItems[0].Text)
												points_car2.Items.Add(new ListViewItem(new string[]{subgrupuri_masini.Items[z].SubItems[1].Text,subgrupuri_masini.Items[z].SubItems[1].Text.Replace("-","").ToLower()}));
								}
						}
				}
		
		}

		/// <summary>
		/// Sets the check mark of every car row to match checkBox3.
		/// </summary>
		private void checkBox3_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox3.Checked)
			{
				for (int x=0;x<points_car2.Items.Count;x++)
					points_car2.Items[x].Checked=true;
			}
			else
			{
				for (int x=0;x<points_car2.Items.Count;x++)
					points_car2.Items[x].Checked=false;
			}
		}

		/// <summary>
		/// Loads the readings of the checked cars between the two pickers into lst_rez. It then
		/// adds one column per code found in those readings and places each reading's coded values
		/// in them. The start must be earlier than the end and at least one car must be checked.
		/// </summary>
		private void xpButton1_Click(object sender, EventArgs e)
		{
            if (pozstatfrom.Value >= pozstatto.Value)
                MessageBox.Show("Data initiala trebuie sa fie mai mica decat data finala!");
            else
            if (points_car2.CheckedItems.Count < 1)
                MessageBox.Show("Nu ati bifat nici o masina!");
            else
            {
                lst_rez.Items.Clear();
                // Removes parameter columns left by a previous run, so that only the five fixed
                // columns remain before new ones are added.
                while (lst_rez.Columns.Count > 5)
                {
                    lst_rez.Columns.RemoveAt(lst_rez.Columns.Count - 1);
                }
                DateTime d_start = pozstatfrom.Value;
                DateTime datas = pozstatfrom.Value;
                DateTime datasf = pozstatto.Value;

                // datas steps day by day for each car, while d_start and datasf stay fixed as the
                // bounds.
                for (int k = 0; k < points_car2.CheckedItems.Count; k++)
                {
                    datas = pozstatfrom.Value;
                    // Appends 00:00:00 to the day's date string, so the start of the day is
                    // compared with the end. The end day is therefore read even when the end time
                    // is early: from 10:30 on one day to 08:00 two days later, three days are
                    // read.
                    while (parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(datas) + " 00:00:00") <= datasf)
                    {
                        // Day files are at date/<year>/<month>/<day>/, named by the car name
                        // without '-', in lower case, plus .txt. Month and day are not
                        // zero-padded, so month 3 is folder "3". Days with no file are skipped.
                        if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "date" + Path.DirectorySeparatorChar.ToString() + datas.Year.ToString() + Path.DirectorySeparatorChar.ToString()
                            + datas.Month.ToString() + Path.DirectorySeparatorChar.ToString() + datas.Day.ToString() + Path.DirectorySeparatorChar.ToString() + points_car2.CheckedItems[k].SubItems[0].Text.Replace("-", "").ToLower() + ".txt"))
                        {
                            StreamReader pos = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "date" + Path.DirectorySeparatorChar.ToString() + datas.Year.ToString() + Path.DirectorySeparatorChar.ToString()
                                + datas.Month.ToString() + Path.DirectorySeparatorChar.ToString() + datas.Day.ToString() + Path.DirectorySeparatorChar.ToString() + points_car2.CheckedItems[k].SubItems[0].Text.Replace("-", "").ToLower() + ".txt");

                            string s;
                            while ((s = pos.ReadLine()) != null)
                            {
                                string[] tok = s.Split('\t');
                                // Field 1 of a line is a time of day joined to the current date.
                                // Only readings inside the full start-to-end range are kept, which
                                // trims the first and last days.
                                if ((d_start <= parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(datas) + " " + tok[1])) && (parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(datas) + " " + tok[1]) <= datasf))
                                {

                                    // Fields 2 and 3 pass through parinte.ll_s, are divided by
                                    // 3600 and rounded to 6 decimals. They are written with the
                                    // invariant culture so the decimal separator is '.', as the
                                    // generated chart script needs. Field 5 is kept whole as the
                                    // info text, and a line with fewer than six fields throws.
                                    lst_rez.Items.Add(new ListViewItem(new string[]{points_car2.CheckedItems[k].SubItems[0].Text,parinte.DateToStringMySQL(datas)+" "+tok[1],Math.Round(parinte.ll_s(tok[2])/3600.0,6).ToString(System.Globalization.CultureInfo.InvariantCulture),Math.Round(parinte.ll_s(tok[3])/3600.0,6).ToString(System.Globalization.CultureInfo.InvariantCulture),tok[5]}));

                                }
                            }
                            pos.Close();
                        }
                        datas = datas.AddDays(1);
                    }
                }

                // The first pass collects each distinct code. An info text is split on '~', and
                // its third part holds entries separated by 'I'; an entry with exactly two '='
                // gives a code and a value. For example, "x~y~a=K1=5Ib=K2=7" yields K1 with 5 and
                // K2 with 7.
                string[] st = null;
                string[] stt = null;
                string[] sttt = null;
                // col keeps the codes tab-delimited with a leading and a trailing tab, so testing
                // "\tK\t" does not match a longer code that contains K.
                string col = "\t";
                for (int x = 0; x < lst_rez.Items.Count; x++)
                {
                    st = lst_rez.Items[x].SubItems[4].Text.Split('~');
                    if (st.Length > 2)
                    {
                        stt = st[2].Split('I');
                        for (int y = 0; y < stt.Length; y++)
                        {
                            if (stt[y].IndexOf("=") >= 0)
                            {
                                sttt = stt[y].Split('=');
                                if (sttt.Length == 3)
                                    if (col.IndexOf("\t" + sttt[1] + "\t") < 0)
                                    {
                                        col = col + sttt[1] + "\t";
                                    }
                            }
                        }
                    }
                }

                col = col.Trim('\t');
                parametri.Items.Clear();
                bool islocaldef = true;
                if (col.Length > 0)
                {
                    // A code found in column 0 of coduri is titled by its column 1 label, and an
                    // unknown code by itself. parametri lists the same titles in the same order.
                    string[] cols = col.Split('\t');
                    for (int x = 0; x < cols.Length; x++)
                    {
                        islocaldef = true;
                        for (int y = 0; y < coduri.Items.Count; y++)
                        {
                            if (cols[x] == coduri.Items[y].SubItems[0].Text)
                            {
                                lst_rez.Columns.Add(coduri.Items[y].SubItems[1].Text, 60);
                                parametri.Items.Add(coduri.Items[y].SubItems[1].Text);

                                islocaldef = false;
                                break;
                            }
                        }
                        if (islocaldef)
                        {
                            lst_rez.Columns.Add(cols[x], 60);
                            parametri.Items.Add(cols[x]);
                        }
                    }
                }

                if (lst_rez.Columns.Count > 5)
                {
                    // The second pass rebuilds each row with one cell per column. The five fixed
                    // cells are copied, and the parameter cells start empty and are filled from
                    // that row's own info text, so a code missing from a reading leaves its cell
                    // blank.
                    string[] linie = new string[lst_rez.Columns.Count];
                    for (int x = 0; x < lst_rez.Items.Count; x++)
                    {
                        for (int s = 0; s < 5; s++)
                        {
                            linie[s] = lst_rez.Items[x].SubItems[s].Text;
                        }
                        for (int s = 5; s < lst_rez.Columns.Count; s++)
                        {
                            linie[s] = "";
                        }
                        st = lst_rez.Items[x].SubItems[4].Text.Split('~');
                        if (st.Length > 2)
                        {
                            stt = st[2].Split('I');
                            for (int y = 0; y < stt.Length; y++)
                            {
                                if (stt[y].IndexOf("=") >= 0)
                                {
                                    sttt = stt[y].Split('=');
                                    if (sttt.Length == 3)
                                    {
                                        // A code found in coduri is matched by its label, the title its column got;
                                        // an unknown code by its raw text.
                                        string titlu = sttt[1];
                                        for (int z = 0; z < coduri.Items.Count; z++)
                                        {
                                            if (sttt[1] == coduri.Items[z].SubItems[0].Text)
                                            {
                                                titlu = coduri.Items[z].SubItems[1].Text;
                                                break;
                                            }
                                        }
                                        for (int s = 5; s < lst_rez.Columns.Count; s++)
                                        {
                                            if (lst_rez.Columns[s].Text == titlu)
                                            {
                                                linie[s] = sttt[2];
                                                break;
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        // Replaces the row with a new item built from linie; the same array is
                        // refilled for the next row.
                        lst_rez.Items[x] = new ListViewItem(linie);
                    }
                }

                if (parametri.Items.Count > 0)
                {
                    // Selects the first parameter so that the chart, detail and total buttons
                    // start with a choice.
                    parametri.SelectedIndex = 0;
                }


            }
        }

        /// <summary>
        /// Shows the details of the selected parameter from the coduri row whose label (column 1)
        /// equals it. Columns 3 to 8 supply type, minimum, maximum, step, unit and description, and
        /// each '~' in the description becomes a new indented line. A matching row with fewer than
        /// nine columns throws, and nothing is shown when no label matches.
        /// </summary>
        private void xpButton3_Click(object sender, EventArgs e)
        {
            if (parametri.SelectedIndex >= 0)
            {
                for (int x = 0; x < coduri.Items.Count; x++)
                {
                    if (coduri.Items[x].SubItems[1].Text == parametri.Text)
                    {
                        MessageBox.Show("Tip: " + coduri.Items[x].SubItems[3].Text + "\r\n" +
                                         "Valoare minima: " + coduri.Items[x].SubItems[4].Text + "\r\n" +
                                         "Valoare maxima: " + coduri.Items[x].SubItems[5].Text + "\r\n" +
                                         "Unitate de masura: " + coduri.Items[x].SubItems[7].Text + "\r\n" +
                                         "Pas: " + coduri.Items[x].SubItems[6].Text + "\r\n" +
                                         "Descriere: " + coduri.Items[x].SubItems[8].Text.Replace("~", "\r\n\t"));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes temp/grafobd.html, a page that loads the visualization library from the public
        /// jsapi service and fills a table of latitude, longitude, moment and the selected
        /// parameter from lst_rez. The page draws a map of the points above a line chart of the
        /// parameter over time, and the file is then opened. A not-found message appears when no
        /// parameter column has the selected title.
        /// </summary>
        private void xpButton2_Click(object sender, EventArgs e)
		{
            int ind = -1;
            // Searches only the parameter columns from index 5, so any match makes ind at least 5
            // and the ind > 0 test just means found. If titles repeat, the last match wins.
            for (int x = 5; x < lst_rez.Columns.Count; x++)
            {
                if (lst_rez.Columns[x].Text == parametri.Text)
                {
                    ind = x;
                }
            }

            if (ind > 0)
            {
               
                string lasttime = "";
                DateTime dt;

                using (StreamWriter writeText = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "grafobd.html"))
                {
	                // The title is the translated report name, the car of the first result row and
	                // the picker range, so at least one result row is needed.
	                writeText.Write("<html><head><title>"+setpagelang("RAPORT "+parametri.Text,index_limbaj)+" ("+lst_rez.Items[0].SubItems[0].Text+": "+parinte.DateTimeToStringMySQL(pozstatfrom.Value)+"<-->"+parinte.DateTimeToStringMySQL(pozstatto.Value)+")</title>");
                    writeText.Flush();

                    // The Maps script tag, with parinte.cheie as its key, is written only when
                    // that key is non-empty.
                    if (parinte.cheie.Length > 0)
                    {
                        writeText.Write("<script src=\"https://maps.googleapis.com/maps/api/js?key=" + parinte.cheie + "&callback=initMap\" type=\"text/javascript\"></script>");
                        writeText.Flush();
		            }

					writeText.Write("<script type=\"text/javascript\" src=\"https://www.google.com/jsapi\"></script>\r\n");
                    writeText.Flush();
                    writeText.Write("<script type=\"text/javascript\">\r\n");
                    writeText.Flush();
                    writeText.Write("google.load(\"visualization\", \"1\", {packages:[\"map\",\"corechart\"]});\r\n");
                    writeText.Flush();
                    writeText.Write("google.setOnLoadCallback(drawChart);\r\n");
                    writeText.Flush();
					// Declares the table columns and opens the JavaScript row array that the loop
					// below fills.
					writeText.Write("function drawChart()\r\n{\r\n\tvar geoData = new google.visualization.DataTable();\r\n\tgeoData.addColumn('number','Lat');\r\n\tgeoData.addColumn('number','Lon');\r\n\tgeoData.addColumn('date','Moment');\r\n\tgeoData.addColumn('number','"+parametri.Text+"');\r\n\tgeoData.addRows([");
					writeText.Flush();

                    int z = 0;
                    for (int x = 0; x < lst_rez.Items.Count; x++)
                    {
                        // Only rows that carry a value for the parameter are written. A row is
                        // skipped when its moment equals that of the last written row, so
                        // consecutive readings with the same time stamp appear once.
                        if ((lst_rez.Items[x].SubItems[ind].Text.Length > 0) && (lst_rez.Items[x].SubItems[1].Text != lasttime))
                        {
                            dt = parinte.StringMySQLToDateTime(lst_rez.Items[x].SubItems[1].Text);

                            // JavaScript Date counts months from 0, hence Month - 1. z puts a
                            // comma before every row after the first. Latitude, longitude and the
                            // value text are written unquoted, as numbers.
                            writeText.Write("\r\n\t\t" + (z == 1 ? "," : "") + "[" + lst_rez.Items[x].SubItems[2].Text + "," + lst_rez.Items[x].SubItems[3].Text + ",new Date(" + dt.Year.ToString() + ", " + (dt.Month - 1).ToString() + ", " + dt.Day.ToString() + ", " + dt.Hour.ToString() + ", " + dt.Minute.ToString() + ", " + dt.Second.ToString() + ")," + lst_rez.Items[x].SubItems[ind].Text + "]");
                            writeText.Flush();

                            lasttime = lst_rez.Items[x].SubItems[1].Text;
                            z = 1;
                        }
                    }
					writeText.Write("\r\n\t\t]);\r\n\t\t");
					writeText.Flush();
					writeText.Write("var formatter3 = new google.visualization.DateFormat({pattern: \"yyyy-MMM-dd, HH:mm:ss\"});\r\n\t\tformatter3.format(geoData, 1);\r\n\t\t");
					writeText.Flush();
					// The chart draws columns 2 and 3 (moment and value) and the map below draws
					// columns 0 and 1. The select listeners pass the selected row number between
					// them so both views point at the same reading.
					writeText.Write("var dataView1 = new google.visualization.DataView(geoData);\r\n\t\tdataView1.setColumns([2, 3]);\r\n\t\tvar chart1 = new google.visualization.LineChart(document.getElementById('containerID1'));\r\n\t\tvar options = {legend: 'none',title: '"+parametri.Text+"',pointSize: 2, explorer: { actions: ['dragToZoom', 'rightClickToReset'], maxZoomIn: .01, keepInBounds: true, axis: 'horizontal'}};\r\n\t\tchart1.draw(dataView1, options);\r\n\t\t");
					writeText.Flush();
                    writeText.Write("var geoView = new google.visualization.DataView(geoData);\r\n\t\tgeoView.setColumns([0, 1]);\r\n\t\tvar map = new google.visualization.Map(document.getElementById('map_div'));\r\n\t\tmap.draw(geoView, {showTip: true});\r\n\t\t");	
					writeText.Flush();
                    writeText.Write("google.visualization.events.addListener(chart1, 'select',\r\n\t\tfunction() {\r\n\t\tmap.setSelection(([{row:chart1.getSelection()[0].row,column:null}]) );\r\n\t\t}\r\n\t);\r\n\t\t");
					writeText.Flush();
                    writeText.Write("google.visualization.events.addListener(map, 'select', \r\n\t\tfunction() {\r\n\t\tchart1.setSelection(([{row:map.getSelection()[0].row,column:null}]) );\r\n\t\tchart2.setSelection(([{row:map.getSelection()[0].row,column:null}]) );\r\n\t\t}\r\n\t\t);\r\n\t\t");
					writeText.Flush();
					writeText.Write("}\r\n</script>\r\n</head>\r\n<body>\r\n");
					writeText.Flush();
					writeText.Write("<table style=\"height: 100%;width: 100%;\" border=\"1\">\r\n<tr style=\"height: 80%;width: 100%;\"><td>\r\n<div id=\"map_div\" style=\"width: 100%; height: 100%;\"></div>\r\n</td></tr>\r\n");
					writeText.Flush();
					writeText.Write("<tr style=\"height: 20%;width: 100%;\"><td>\r\n<div id=\"containerID1\" style=\"width: 100%; height: 100%;\"></div>\r\n</td></tr>\r\n</table>\r\n</body>\r\n</html>");
					writeText.Flush();
					writeText.Close();
				}
                // Process.Start on the .html path opens it with the application registered for
                // that file type.
                System.Diagnostics.Process.Start(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "grafobd.html");
            }
            else
            {
                MessageBox.Show("Cod negasit.");
            }
		}

        /// <summary>
        /// Sums the parameter titled "MAF" over time with the trapezoid rule across the rows of
        /// lst_rez, then shows the sum divided by 100.
        /// </summary>
        private void xpButton4_Click(object sender, EventArgs e)
        {
            // Assigns the text and then compares it; that comparison is what reports the parameter
            // as missing from the current results.
            parametri.Text = "MAF";
            if (parametri.Text != "MAF")
                MessageBox.Show("Nu aveti MAF pe OBD!");
            else
            {
                int ind = -1;
                for (int x = 5; x < lst_rez.Columns.Count; x++)
                {
                    if (lst_rez.Columns[x].Text == parametri.Text)
                    {
                        ind = x;
                    }
                }

                string curval = "";
                string curst = "";
                double timediff = -1;
                double cret = 0;

                if (ind > 0)
                {
                    int z = 0;
                    for (int x = 0; x < lst_rez.Items.Count; x++)
                    {
                        // As in the chart, rows without a value, or with the same moment as the
                        // previous row used, are skipped.
                        if ((lst_rez.Items[x].SubItems[ind].Text.Length > 0) && (lst_rez.Items[x].SubItems[1].Text != curst))
                        {
                            if (z == 0)
                            {
                                curval = lst_rez.Items[x].SubItems[ind].Text;
                                curst = lst_rez.Items[x].SubItems[1].Text;
                                z = 1;
                            }
                            else
                            {
                                try
                                {
                                    // Each step adds (current + previous) / 2 × the seconds
                                    // between them, but only for gaps above 0 and under 30
                                    // seconds. For example, values 200 and then 300 ten seconds
                                    // apart add 2500, which is shown as 25. A value or moment that
                                    // fails to parse skips that step silently.
                                    timediff = parinte.StringMySQLToDateTime(lst_rez.Items[x].SubItems[1].Text).Subtract(parinte.StringMySQLToDateTime(curst)).TotalSeconds;

                                    if ((timediff > 0) && (timediff < 30))
                                    {
                                        cret += ((Double.Parse(lst_rez.Items[x].SubItems[ind].Text) + Double.Parse(curval)) * timediff) / 2;
                                    }
                                }
                                catch
                                {
                                }

                                // The current reading becomes the previous one even when its step
                                // was skipped, so the next step is measured from this reading.
                                curval = lst_rez.Items[x].SubItems[ind].Text;
                                curst = lst_rez.Items[x].SubItems[1].Text;
                            }
                        }
                    }

                    // The extra figure, the same sum divided by a fixed constant and rounded to 2
                    // decimals, appears only when the car of the first result row is "TELT-001".
                    MessageBox.Show((cret / 100.0).ToString() + " grame aer" + (lst_rez.Items[0].SubItems[0].Text == "TELT-001" ? ", " + Math.Round(cret / 2875158.88, 2).ToString() + "L" : ""));
                }
                else
                {
                    MessageBox.Show("Cod negasit.");
                }
            }
        }


		#region Windows Form Designer generated code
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
			// Releases the component container when disposing, then lets the base form dispose its
			// controls.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.xpButton3 = new Joaqs.UI.XpButton();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.parametri = new Joaqs.UI.XpComboBox();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.coduri = new System.Windows.Forms.ListView();
            this.firme = new System.Windows.Forms.ListView();
            this.columnHeader91 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader92 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lst_grupuri = new System.Windows.Forms.ListView();
            this.columnHeader81 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader82 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lst_masini = new System.Windows.Forms.ListView();
            this.columnHeader83 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader84 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.grupuri_subgrupuri = new System.Windows.Forms.ListView();
            this.columnHeader85 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader86 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.subgrupuri_masini = new System.Windows.Forms.ListView();
            this.columnHeader87 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader88 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lst_subgrupuri = new System.Windows.Forms.ListView();
            this.columnHeader89 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader90 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.container = new System.Windows.Forms.RichTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.subgrup2 = new System.Windows.Forms.ComboBox();
            this.grup2 = new System.Windows.Forms.ComboBox();
            this.pozstatto = new Joaqs.UI.XpDateTimePicker();
            this.points_car2 = new System.Windows.Forms.ListView();
            this.columnHeader14 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader15 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pozstatfrom = new Joaqs.UI.XpDateTimePicker();
            this.label120 = new System.Windows.Forms.Label();
            this.label119 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lst_rez = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.xpButton4 = new Joaqs.UI.XpButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.xpButton4);
            this.panel1.Controls.Add(this.xpButton3);
            this.panel1.Controls.Add(this.xpButton2);
            this.panel1.Controls.Add(this.parametri);
            this.panel1.Controls.Add(this.xpButton1);
            this.panel1.Controls.Add(this.coduri);
            this.panel1.Controls.Add(this.firme);
            this.panel1.Controls.Add(this.lst_grupuri);
            this.panel1.Controls.Add(this.lst_masini);
            this.panel1.Controls.Add(this.grupuri_subgrupuri);
            this.panel1.Controls.Add(this.subgrupuri_masini);
            this.panel1.Controls.Add(this.lst_subgrupuri);
            this.panel1.Controls.Add(this.container);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label58);
            this.panel1.Controls.Add(this.subgrup2);
            this.panel1.Controls.Add(this.grup2);
            this.panel1.Controls.Add(this.pozstatto);
            this.panel1.Controls.Add(this.points_car2);
            this.panel1.Controls.Add(this.checkBox3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.pozstatfrom);
            this.panel1.Controls.Add(this.label120);
            this.panel1.Controls.Add(this.label119);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(242, 666);
            this.panel1.TabIndex = 0;
            // 
            // xpButton3
            // 
            this.xpButton3.Location = new System.Drawing.Point(7, 386);
            this.xpButton3.Name = "xpButton3";
            this.xpButton3.Size = new System.Drawing.Size(40, 18);
            this.xpButton3.TabIndex = 1;
            this.xpButton3.Text = "Detalii";
            this.xpButton3.UseVisualStyleBackColor = true;
            this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(60, 396);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(40, 21);
            this.xpButton2.TabIndex = 1;
            this.xpButton2.Text = "Grafic";
            this.xpButton2.UseVisualStyleBackColor = true;
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // parametri
            // 
            this.parametri.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.parametri.FormattingEnabled = true;
            this.parametri.Location = new System.Drawing.Point(60, 369);
            this.parametri.Name = "parametri";
            this.parametri.Size = new System.Drawing.Size(176, 21);
            this.parametri.TabIndex = 1;
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(115, 323);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(63, 21);
            this.xpButton1.TabIndex = 80;
            this.xpButton1.Text = "Get";
            this.xpButton1.UseVisualStyleBackColor = true;
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // coduri
            // 
            this.coduri.BackColor = System.Drawing.Color.PapayaWhip;
            this.coduri.FullRowSelect = true;
            this.coduri.GridLines = true;
            this.coduri.Location = new System.Drawing.Point(7, 312);
            this.coduri.MultiSelect = false;
            this.coduri.Name = "coduri";
            this.coduri.Size = new System.Drawing.Size(38, 22);
            this.coduri.TabIndex = 79;
            this.coduri.UseCompatibleStateImageBehavior = false;
            this.coduri.View = System.Windows.Forms.View.Details;
            this.coduri.Visible = false;
            // 
            // firme
            // 
            this.firme.BackColor = System.Drawing.Color.PapayaWhip;
            this.firme.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader91,
            this.columnHeader92});
            this.firme.FullRowSelect = true;
            this.firme.GridLines = true;
            this.firme.Location = new System.Drawing.Point(7, 284);
            this.firme.MultiSelect = false;
            this.firme.Name = "firme";
            this.firme.Size = new System.Drawing.Size(38, 22);
            this.firme.TabIndex = 79;
            this.firme.UseCompatibleStateImageBehavior = false;
            this.firme.View = System.Windows.Forms.View.Details;
            this.firme.Visible = false;
            // 
            // columnHeader91
            // 
            this.columnHeader91.Text = "Id";
            // 
            // columnHeader92
            // 
            this.columnHeader92.Text = "Name";
            // 
            // lst_grupuri
            // 
            this.lst_grupuri.BackColor = System.Drawing.Color.PapayaWhip;
            this.lst_grupuri.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader81,
            this.columnHeader82});
            this.lst_grupuri.FullRowSelect = true;
            this.lst_grupuri.GridLines = true;
            this.lst_grupuri.Location = new System.Drawing.Point(7, 144);
            this.lst_grupuri.MultiSelect = false;
            this.lst_grupuri.Name = "lst_grupuri";
            this.lst_grupuri.Size = new System.Drawing.Size(38, 22);
            this.lst_grupuri.TabIndex = 76;
            this.lst_grupuri.UseCompatibleStateImageBehavior = false;
            this.lst_grupuri.View = System.Windows.Forms.View.Details;
            this.lst_grupuri.Visible = false;
            // 
            // columnHeader81
            // 
            this.columnHeader81.Text = "Id";
            // 
            // columnHeader82
            // 
            this.columnHeader82.Text = "Name";
            // 
            // lst_masini
            // 
            this.lst_masini.BackColor = System.Drawing.Color.PapayaWhip;
            this.lst_masini.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader83,
            this.columnHeader84});
            this.lst_masini.FullRowSelect = true;
            this.lst_masini.GridLines = true;
            this.lst_masini.Location = new System.Drawing.Point(7, 256);
            this.lst_masini.MultiSelect = false;
            this.lst_masini.Name = "lst_masini";
            this.lst_masini.Size = new System.Drawing.Size(38, 22);
            this.lst_masini.TabIndex = 77;
            this.lst_masini.UseCompatibleStateImageBehavior = false;
            this.lst_masini.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader83
            // 
            this.columnHeader83.Text = "Name";
            // 
            // columnHeader84
            // 
            this.columnHeader84.Text = "grupuri";
            // 
            // grupuri_subgrupuri
            // 
            this.grupuri_subgrupuri.BackColor = System.Drawing.Color.PapayaWhip;
            this.grupuri_subgrupuri.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader85,
            this.columnHeader86});
            this.grupuri_subgrupuri.FullRowSelect = true;
            this.grupuri_subgrupuri.GridLines = true;
            this.grupuri_subgrupuri.Location = new System.Drawing.Point(7, 200);
            this.grupuri_subgrupuri.MultiSelect = false;
            this.grupuri_subgrupuri.Name = "grupuri_subgrupuri";
            this.grupuri_subgrupuri.Size = new System.Drawing.Size(38, 22);
            this.grupuri_subgrupuri.TabIndex = 78;
            this.grupuri_subgrupuri.UseCompatibleStateImageBehavior = false;
            this.grupuri_subgrupuri.View = System.Windows.Forms.View.Details;
            this.grupuri_subgrupuri.Visible = false;
            // 
            // columnHeader85
            // 
            this.columnHeader85.Text = "Id_group";
            // 
            // columnHeader86
            // 
            this.columnHeader86.Text = "Id_subgroup";
            // 
            // subgrupuri_masini
            // 
            this.subgrupuri_masini.BackColor = System.Drawing.Color.PapayaWhip;
            this.subgrupuri_masini.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader87,
            this.columnHeader88});
            this.subgrupuri_masini.FullRowSelect = true;
            this.subgrupuri_masini.GridLines = true;
            this.subgrupuri_masini.Location = new System.Drawing.Point(7, 228);
            this.subgrupuri_masini.MultiSelect = false;
            this.subgrupuri_masini.Name = "subgrupuri_masini";
            this.subgrupuri_masini.Size = new System.Drawing.Size(38, 22);
            this.subgrupuri_masini.TabIndex = 74;
            this.subgrupuri_masini.UseCompatibleStateImageBehavior = false;
            this.subgrupuri_masini.View = System.Windows.Forms.View.Details;
            this.subgrupuri_masini.Visible = false;
            // 
            // columnHeader87
            // 
            this.columnHeader87.Text = "Id_subgroup";
            // 
            // columnHeader88
            // 
            this.columnHeader88.Text = "car";
            // 
            // lst_subgrupuri
            // 
            this.lst_subgrupuri.BackColor = System.Drawing.Color.PapayaWhip;
            this.lst_subgrupuri.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader89,
            this.columnHeader90});
            this.lst_subgrupuri.FullRowSelect = true;
            this.lst_subgrupuri.GridLines = true;
            this.lst_subgrupuri.Location = new System.Drawing.Point(7, 172);
            this.lst_subgrupuri.MultiSelect = false;
            this.lst_subgrupuri.Name = "lst_subgrupuri";
            this.lst_subgrupuri.Size = new System.Drawing.Size(38, 22);
            this.lst_subgrupuri.TabIndex = 75;
            this.lst_subgrupuri.UseCompatibleStateImageBehavior = false;
            this.lst_subgrupuri.View = System.Windows.Forms.View.Details;
            this.lst_subgrupuri.Visible = false;
            // 
            // columnHeader89
            // 
            this.columnHeader89.Text = "Id";
            // 
            // columnHeader90
            // 
            this.columnHeader90.Text = "denumire";
            // 
            // container
            // 
            this.container.Location = new System.Drawing.Point(7, 116);
            this.container.Name = "container";
            this.container.Size = new System.Drawing.Size(38, 22);
            this.container.TabIndex = 73;
            this.container.Text = "";
            this.container.Visible = false;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(4, 79);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 20);
            this.label6.TabIndex = 71;
            this.label6.Text = "Subgrup";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 372);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 16);
            this.label1.TabIndex = 72;
            this.label1.Text = "Parametru";
            // 
            // label58
            // 
            this.label58.Location = new System.Drawing.Point(4, 56);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(52, 20);
            this.label58.TabIndex = 72;
            this.label58.Text = "Group";
            // 
            // subgrup2
            // 
            this.subgrup2.BackColor = System.Drawing.Color.PapayaWhip;
            this.subgrup2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.subgrup2.ForeColor = System.Drawing.Color.Black;
            this.subgrup2.Location = new System.Drawing.Point(60, 76);
            this.subgrup2.Name = "subgrup2";
            this.subgrup2.Size = new System.Drawing.Size(177, 21);
            this.subgrup2.TabIndex = 69;
            this.subgrup2.SelectedIndexChanged += new System.EventHandler(this.subgrup2_SelectedIndexChanged);
            // 
            // grup2
            // 
            this.grup2.BackColor = System.Drawing.Color.PapayaWhip;
            this.grup2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.grup2.ForeColor = System.Drawing.Color.Black;
            this.grup2.Location = new System.Drawing.Point(60, 53);
            this.grup2.Name = "grup2";
            this.grup2.Size = new System.Drawing.Size(177, 21);
            this.grup2.TabIndex = 70;
            this.grup2.SelectedIndexChanged += new System.EventHandler(this.grup2_SelectedIndexChanged);
            // 
            // pozstatto
            // 
            this.pozstatto.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            this.pozstatto.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.pozstatto.Location = new System.Drawing.Point(60, 28);
            this.pozstatto.Name = "pozstatto";
            this.pozstatto.Size = new System.Drawing.Size(177, 20);
            this.pozstatto.TabIndex = 65;
            // 
            // points_car2
            // 
            this.points_car2.BackColor = System.Drawing.Color.PapayaWhip;
            this.points_car2.CheckBoxes = true;
            this.points_car2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader14,
            this.columnHeader15});
            this.points_car2.ForeColor = System.Drawing.Color.Black;
            this.points_car2.FullRowSelect = true;
            this.points_car2.GridLines = true;
            this.points_car2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.points_car2.Location = new System.Drawing.Point(60, 116);
            this.points_car2.MultiSelect = false;
            this.points_car2.Name = "points_car2";
            this.points_car2.Size = new System.Drawing.Size(177, 206);
            this.points_car2.TabIndex = 62;
            this.points_car2.UseCompatibleStateImageBehavior = false;
            this.points_car2.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Masina";
            this.columnHeader14.Width = 100;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Width = 0;
            // 
            // checkBox3
            // 
            this.checkBox3.Location = new System.Drawing.Point(90, 100);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(16, 14);
            this.checkBox3.TabIndex = 64;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(140, 101);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 12);
            this.label4.TabIndex = 63;
            this.label4.Text = "Cars";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pozstatfrom
            // 
            this.pozstatfrom.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            this.pozstatfrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.pozstatfrom.Location = new System.Drawing.Point(60, 6);
            this.pozstatfrom.Name = "pozstatfrom";
            this.pozstatfrom.Size = new System.Drawing.Size(177, 20);
            this.pozstatfrom.TabIndex = 66;
            // 
            // label120
            // 
            this.label120.Location = new System.Drawing.Point(4, 28);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(52, 20);
            this.label120.TabIndex = 67;
            this.label120.Text = "Pana la:";
            this.label120.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label119
            // 
            this.label119.Location = new System.Drawing.Point(4, 6);
            this.label119.Name = "label119";
            this.label119.Size = new System.Drawing.Size(52, 20);
            this.label119.TabIndex = 68;
            this.label119.Text = "De la:";
            this.label119.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lst_rez);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(242, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(778, 666);
            this.panel2.TabIndex = 1;
            // 
            // lst_rez
            // 
            this.lst_rez.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.lst_rez.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lst_rez.FullRowSelect = true;
            this.lst_rez.GridLines = true;
            this.lst_rez.HideSelection = false;
            this.lst_rez.Location = new System.Drawing.Point(0, 0);
            this.lst_rez.MultiSelect = false;
            this.lst_rez.Name = "lst_rez";
            this.lst_rez.Size = new System.Drawing.Size(778, 666);
            this.lst_rez.TabIndex = 0;
            this.lst_rez.UseCompatibleStateImageBehavior = false;
            this.lst_rez.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Masina";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Moment";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Latitudine";
            this.columnHeader3.Width = 70;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Longitudine";
            this.columnHeader4.Width = 70;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Info";
            this.columnHeader5.Width = 0;
            // 
            // xpButton4
            // 
            this.xpButton4.Location = new System.Drawing.Point(100, 396);
            this.xpButton4.Name = "xpButton4";
            this.xpButton4.Size = new System.Drawing.Size(46, 21);
            this.xpButton4.TabIndex = 1;
            this.xpButton4.Text = "Consum";
            this.xpButton4.UseVisualStyleBackColor = true;
            this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
            // 
            // OBD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1020, 666);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "OBD";
            this.Text = "OBD";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
