/*
 * Lists local client points read from a tab-separated clienti.txt and copies the chosen ones into
 * the parent geofpunctecentrale form and its clienti_centrali.txt file. The constructor first
 * translates control captions through setlanguage, which feeds rows of config/meniu.txt to the
 * recursive ProcessControls and SetToolStripItems. It then sets up column sorting and fills
 * listView1. xpButton1_Click picks rows by the checked radio button (selected row, all, by type,
 * by map, or checked boxes), asks the parent whether each name exists, adds new ones through the
 * parent, and then rewrites clienti_centrali.txt from every row of the parent's list. Both lists
 * carry rows of 21 subitems, and that width is assumed wherever rows are copied or saved.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace SELNODEX
{
	/// <summary>
	/// Summary description for import_clienti.
	/// </summary>
	public partial class import_clienti : System.Windows.Forms.Form
	{
		/// <summary>
		/// Drop-down of point types; shown only while the type radio button is checked, and its
		/// Text is compared with column 8 of each row during a type import.
		/// </summary>
		internal Joaqs.UI.XpComboBox tipuri;
		/// <summary>
		/// The Import button; its Click runs xpButton1_Click.
		/// </summary>
		internal Joaqs.UI.XpButton xpButton1;
		/// <summary>
		/// The radio buttons selected, all, type, map and chec sit together in panel1 and choose
		/// which branch of xpButton1_Click runs; selected starts checked in the designer.
		/// </summary>
		internal Joaqs.UI.XpRadioButton selected;
		internal Joaqs.UI.XpRadioButton all;
		internal Joaqs.UI.XpRadioButton type;
		internal Joaqs.UI.XpRadioButton map;
		/// <summary>
		/// Drop-down of maps; shown only while map is checked, and its Text is compared with column
		/// 1 (Map) of each row during a map import.
		/// </summary>
		internal Joaqs.UI.XpComboBox harti;
		private System.Windows.Forms.Label label1;
		internal Joaqs.UI.XpRadioButton chec;
		/// <summary>
		/// Language name taken from the Limbaj: line of setari_curente.txt; "romana" leaves the
		/// captions as designed.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Language index looked up in limbaje.txt, where index n selects column n+3 of meniu.txt;
		/// it stays 0 unless a language other than romana is found, and only values above 0 trigger
		/// translation at start.
		/// </summary>
		internal int index_limbaj=0;
		/// <summary>
		/// Form that receives imported points; every import branch calls its
		/// verificare_existenta_client and adauga_client and writes its listView1, so it must be
		/// set before Import is clicked.
		/// </summary>
		internal geofpunctecentrale parinte=null;
		/// <summary>
		/// Keeps listView1 sortable by clicked column; created in the constructor.
		/// </summary>
		private ListViewSortManager m_sortMgr;
		/// <summary>
		/// Takes the form that will receive the imported points and stores it in parinte.
		/// </summary>
		public import_clienti(geofpunctecentrale parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Translation runs right after InitializeComponent so the designer captions exist to
			// be matched, and before the list is filled; it uses only the saved language setting,
			// hence tip 0 and empty language names.
			this.setlanguage(0,"","");
			this.parinte=parinte;
			// Comparers for the first nine columns: Name, Map and Address as text, X, Y, Distance
			// and Time as 32-bit integers, Details and type as text; column 0 is the starting sort
			// column with no order applied.
			m_sortMgr = new ListViewSortManager(this.listView1, new Type[]{
																typeof (ListViewTextSort),
																typeof (ListViewTextSort),
																typeof (ListViewTextSort),
                                                                typeof (ListViewInt32Sort),
                                                                typeof (ListViewInt32Sort),
                                                                typeof (ListViewInt32Sort),
                                                                typeof (ListViewInt32Sort),
                                                                typeof (ListViewTextSort),
																typeof (ListViewTextSort)}, 0, SortOrder.None);
			// clienti.txt is looked up in the current working directory, so the result depends on
			// where the process was started.
			string sPath0 =Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti.txt";

			if (File.Exists(sPath0)==true)
			{
				// Same path as sPath0, built again.
				string sPath =Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti.txt";
			
				// File.OpenText reads the file as UTF-8 text.
				StreamReader sr = File.OpenText(sPath);
				string input;
				while ((input=sr.ReadLine()) != null)
				{
					string[] zzz;
					// Each line is split on tabs; for example a line with 23 fields gives 23
					// strings here and only the first 21 are kept.
					zzz=input.Split('\t');
					// Lines with 20 or fewer fields are skipped without notice; longer ones fill
					// exactly the 21 columns, one field per column in order.
					if (zzz.Length>20)
						listView1.Items.Add(new ListViewItem(new String[]{zzz[0],zzz[1],zzz[2],zzz[3],zzz[4],zzz[5],zzz[6],zzz[7],zzz[8],zzz[9],zzz[10],zzz[11],zzz[12],zzz[13],zzz[14],zzz[15],zzz[16],zzz[17],zzz[18],zzz[19],zzz[20]}));
				}
				sr.Close();
			}
			else
			{
				// The close waits for the form's Load event, so the caller still gets a usable
				// form instance back.
				MessageBox.Show("The clienti.txt file was moved, removed or renamed unauthorised!");
				this.Load += delegate(object s, EventArgs ev) { this.Close(); };
			}
		}

		#region Windows Form Designer generated code


		#endregion
		/// <summary>
		/// Replaces every caption equal to oldt with newt, starting at ctrl and going down through
		/// all nested children. Comparison is exact and case-sensitive, so a caption with extra
		/// spaces or different case stays as it is. Besides control Text it also walks MenuStrip
		/// items and ListView column headers, which are not reached through the Controls
		/// collection.
		/// </summary>
		public void ProcessControls(Control ctrl,string oldt,string newt)
		{
			// The root is checked here; children are checked in the loop and again as roots of
			// their own recursive call.
			if (ctrl.Text==oldt)
			{
				ctrl.Text=newt;
			}
			foreach( Control c in ctrl.Controls )
			{
				if (c.Text==oldt)
				{
					c.Text=newt;
				}

				// Matching goes by the lowercased full type name, so any control whose type name
				// contains menustrip is cast and walked here.
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
				{
					SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
				}
				// Column headers of a ListView are matched one by one; this is how listView1's
				// headers such as Name, Map and Address get translated. Text in the rows is not
				// touched.
				if (c.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
					foreach( ColumnHeader control in ((ListView)c).Columns )
					{
						if (control.Text==oldt)
						{
							control.Text=newt;
						}
					}
				}
				// Recursion reaches controls nested inside containers, such as the radio buttons
				// inside panel1.
				ProcessControls(c,oldt,newt);
			}
		}
		
		/// <summary>
		/// Walks a menu item collection and all its submenus, renaming exact matches of oldt to
		/// newt. Items that are not ToolStripMenuItem, such as separators, are skipped along with
		/// anything under them. Any exception is shown in a message box instead of being passed to
		/// the caller.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt,string newt)
		{
			try
			{
				foreach(object item in dropDownItems)
				{
					ToolStripMenuItem childItem = item as ToolStripMenuItem;
					if (childItem != null)
					{
						if (childItem.Text==oldt)
						{
							childItem.Text=newt;
						}
		              
						// Recursion into each submenu, so captions at any depth are renamed.
						if (childItem.HasDropDownItems)
						{
							SetToolStripItems(childItem.DropDownItems,oldt,newt);
						}
	              
					}
				}
			}
			catch (Exception a)
			{
				MessageBox.Show(a.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Translates control captions in two ways. With tip 0 it reads the saved language and maps
		/// meniu.txt column 3 to that language's column; with any other tip it maps the column of
		/// oldL to the column of newL. limbaje.txt lines are read as index, tab, name, and each
		/// meniu.txt line holds one caption per language starting at column 3, so language index n
		/// sits at column n+3.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL)
		{
			if (tip==0)
			{
				// If setari_curente.txt is missing, nothing happens and the designer captions
				// stay.
				if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt")==true)
				{
					StreamReader sr = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
					string input;
					while ((input=sr.ReadLine()) != null)
					{
						// Only lines that begin exactly with Limbaj: count, and each such line is
						// handled in turn.
						if (input.IndexOf("Limbaj:")==0)
						{
							// Needs at least two characters after the seven of the prefix; for
							// "Limbaj:\tabc", Substring(7) gives "\tabc" and trimming leaves
							// "abc".
							if (input.Length>8)
							{
								limbaj=input.Substring(7).Trim().Trim('\t');
								// For romana no file is read, so index_limbaj stays 0 and nothing
								// is translated.
								if (limbaj!="romana")
								{
									if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt")==true)
									{
										StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
										string input1;
										string[] text=null;
										while ((input1=sr1.ReadLine()) != null)
										{
											text=input1.Split('\t');
											// The first line with a matching name wins because of
											// the break; int.Parse throws if the index field is
											// not a number.
											if (text.Length>1 && text[1]==limbaj)
											{
												// Example: the line "2\tabc" gives index_limbaj 2.
												index_limbaj=int.Parse(text[0]);
												break;
											}
										}
										sr1.Close();
									}
									// A language missing from limbaje.txt leaves index_limbaj at
									// 0, which skips this step.
									if (index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt")==true)
									{
										StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
										string input1;
										string[] text=null;
										while ((input1=sr1.ReadLine()) != null)
										{
											text=input1.Split('\t');
											// Column 3 is taken as the current caption and column
											// index_limbaj+3 as its replacement; with index 2 that
											// is text[3] to text[5], and lines with 5 or fewer
											// fields are skipped. Every line starts a full walk of
											// the form.
											if (text.Length > index_limbaj + 3) ProcessControls((Control)this,text[3],text[index_limbaj+3]);
										}
										sr1.Close();
									}
								}
							}
						}
					}
					sr.Close();
				}
			}
			else
			{
				// Equal old and new names mean no work; otherwise both indexes are looked up.
				if (oldL != newL)
				{
					if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt")==true)
					{
						StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
						string input1;
						string[] text=null;
						// -1 marks a language not found; unlike the tip 0 path, index 0 is
						// accepted here, so column 3 can be the source or the target.
						int index_old=-1;
                        int index_new=-1;
						// There is no break: the whole file is read, and the last line naming each
						// language wins.
						while ((input1=sr1.ReadLine()) != null)
						{
							text=input1.Split('\t');
							if (text.Length>1 && text[1]==oldL)
							{
								index_old=int.Parse(text[0]);
							}
							else if (text.Length>1 && text[1]==newL)
							{
								index_new=int.Parse(text[0]);
							}
						}
						sr1.Close();
						// Both languages must be found; an unknown name on either side skips
						// translation.
						if (index_old>=0 && index_new>=0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt")==true)
						{
							StreamReader sr=new StreamReader(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
							string input;
							string[] text1=null;
							while ((input=sr.ReadLine()) != null)
							{
								text1=input.Split('\t');
								// Example: index_old 0 and index_new 2 map text1[3] to text1[5],
								// so a line needs at least 6 fields; current captions must equal
								// the old language's text exactly for anything to change.
								if (text1.Length > Math.Max(index_old, index_new) + 3) ProcessControls((Control)this,text1[index_old+3],text1[index_new+3]);
							}
							sr.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Shows the type drop-down only while type is checked; the Click handler rejects a type
		/// import with nothing chosen there.
		/// </summary>
		private void type_CheckedChanged(object sender, System.EventArgs e)
		{
			if (type.Checked==true)
			{
				tipuri.Visible=true;
			}
			else
			{
				tipuri.Visible=false;
			}
		}

		/// <summary>
		/// Shows the map drop-down only while map is checked, the same way as the type drop-down.
		/// </summary>
		private void map_CheckedChanged(object sender, System.EventArgs e)
		{
			if (map.Checked==true)
			{
				harti.Visible=true;
			}
			else
			{
				harti.Visible=false;
			}
		}

		/// <summary>
		/// Runs the import for whichever radio button is checked, tested in the order selected,
		/// all, type, map, chec. Every branch treats a reply from verificare_existenta_client that
		/// contains "R:DA" as a name that already exists. Each new point is passed to adauga_client
		/// and also appended to the parent's listView1 with the same 21 values, then
		/// clienti_centrali.txt is rewritten from the whole parent list.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			if (selected.Checked==true)
			{
				// MultiSelect is false in the designer, so at most one row is selected and only
				// SelectedItems[0] is used.
				if (this.listView1.SelectedItems.Count<1)
				{
					MessageBox.Show("You have no item selected");
				}
				else
				{
					string r="";
					// Duplicates are detected by the Name column alone; other columns play no
					// part.
					r=this.parinte.verificare_existenta_client(this.listView1.SelectedItems[0].SubItems[0].Text);
					if (r.IndexOf("R:DA")>=0)
					{
						// A single import stops on a duplicate, with no option to continue.
						MessageBox.Show("There is already a central point with "+ this.listView1.SelectedItems[0].SubItems[0].Text+" name at this firm.\nSet another name and save again");
						return;
					}

					string res="";
					// Values go in column order: Name, Map, Address, X, Y, Distance, Time,
					// Details, type, lat, lon, then P1 to P10.
					res=this.parinte.adauga_client(new String[]{this.listView1.SelectedItems[0].SubItems[0].Text,this.listView1.SelectedItems[0].SubItems[1].Text,this.listView1.SelectedItems[0].SubItems[2].Text,this.listView1.SelectedItems[0].SubItems[3].Text,this.listView1.SelectedItems[0].SubItems[4].Text,this.listView1.SelectedItems[0].SubItems[5].Text,this.listView1.SelectedItems[0].SubItems[6].Text,this.listView1.SelectedItems[0].SubItems[7].Text,this.listView1.SelectedItems[0].SubItems[8].Text,this.listView1.SelectedItems[0].SubItems[9].Text,this.listView1.SelectedItems[0].SubItems[10].Text,this.listView1.SelectedItems[0].SubItems[11].Text,this.listView1.SelectedItems[0].SubItems[12].Text,this.listView1.SelectedItems[0].SubItems[13].Text,this.listView1.SelectedItems[0].SubItems[14].Text,this.listView1.SelectedItems[0].SubItems[15].Text,this.listView1.SelectedItems[0].SubItems[16].Text,this.listView1.SelectedItems[0].SubItems[17].Text,this.listView1.SelectedItems[0].SubItems[18].Text,this.listView1.SelectedItems[0].SubItems[19].Text,this.listView1.SelectedItems[0].SubItems[20].Text});

					// The parent's list is updated here directly, in addition to the adauga_client
					// call.
					this.parinte.listView1.Items.Add(new ListViewItem(new String[]{this.listView1.SelectedItems[0].SubItems[0].Text,this.listView1.SelectedItems[0].SubItems[1].Text,this.listView1.SelectedItems[0].SubItems[2].Text,this.listView1.SelectedItems[0].SubItems[3].Text,this.listView1.SelectedItems[0].SubItems[4].Text,this.listView1.SelectedItems[0].SubItems[5].Text,this.listView1.SelectedItems[0].SubItems[6].Text,this.listView1.SelectedItems[0].SubItems[7].Text,this.listView1.SelectedItems[0].SubItems[8].Text,this.listView1.SelectedItems[0].SubItems[9].Text,this.listView1.SelectedItems[0].SubItems[10].Text,this.listView1.SelectedItems[0].SubItems[11].Text,this.listView1.SelectedItems[0].SubItems[12].Text,this.listView1.SelectedItems[0].SubItems[13].Text,this.listView1.SelectedItems[0].SubItems[14].Text,this.listView1.SelectedItems[0].SubItems[15].Text,this.listView1.SelectedItems[0].SubItems[16].Text,this.listView1.SelectedItems[0].SubItems[17].Text,this.listView1.SelectedItems[0].SubItems[18].Text,this.listView1.SelectedItems[0].SubItems[19].Text,this.listView1.SelectedItems[0].SubItems[20].Text}));
					this.parinte.listView1.Refresh();
	
					// File.CreateText creates or truncates the file, so it ends up holding exactly
					// the rows of the parent's list, including rows that were there before this
					// import. Every parent row must have at least 21 subitems, or indexing throws
					// partway through the write.
					using (StreamWriter outfile = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt")) 
					{
						for (int i=0;i<this.parinte.listView1.Items.Count;i++)
						{
							outfile.WriteLine(this.parinte.listView1.Items[i].SubItems[0].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[1].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[2].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[3].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[4].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[5].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[6].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[7].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[8].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[9].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[10].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[11].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[12].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[13].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[14].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[15].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[16].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[17].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[18].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[19].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[20].Text);
							// Each line is flushed as it is written; the using block closes the
							// file at the end.
							outfile.Flush();

						}
					}
				}
			}
			else if (all.Checked==true)
			{
				// Bulk imports ask once up front; answering No leaves everything unchanged.
				if (MessageBox.Show("You really want to import all points?", "My Application",MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
				{
					for (int q=0;q<this.listView1.Items.Count;q++)
					{
						string r="";
						r=this.parinte.verificare_existenta_client(this.listView1.Items[q].SubItems[0].Text);
						// Duplicate names are skipped. Answering No at this prompt returns at
						// once, so the refresh and file rewrite below do not run for this batch,
						// though points already added stay in the parent list.
						if (r.IndexOf("R:DA")>=0)
						{
							if (MessageBox.Show("There is already a central point with "+ this.listView1.Items[q].SubItems[0].Text+" name at this firm.\r\nClick `YES` if you want to continue with the rest of points or `NO` if not", "My Application",MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No)
								return;
						}
						else
						{
							string res="";
							res=this.parinte.adauga_client(new String[]{this.listView1.Items[q].SubItems[0].Text,this.listView1.Items[q].SubItems[1].Text,this.listView1.Items[q].SubItems[2].Text,this.listView1.Items[q].SubItems[3].Text,this.listView1.Items[q].SubItems[4].Text,this.listView1.Items[q].SubItems[5].Text,this.listView1.Items[q].SubItems[6].Text,this.listView1.Items[q].SubItems[7].Text,this.listView1.Items[q].SubItems[8].Text,this.listView1.Items[q].SubItems[9].Text,this.listView1.Items[q].SubItems[10].Text,this.listView1.Items[q].SubItems[11].Text,this.listView1.Items[q].SubItems[12].Text,this.listView1.Items[q].SubItems[13].Text,this.listView1.Items[q].SubItems[14].Text,this.listView1.Items[q].SubItems[15].Text,this.listView1.Items[q].SubItems[16].Text,this.listView1.Items[q].SubItems[17].Text,this.listView1.Items[q].SubItems[18].Text,this.listView1.Items[q].SubItems[19].Text,this.listView1.Items[q].SubItems[20].Text});

							// Appended only when the name was new, so skipped duplicates never
							// reach the parent list.
							this.parinte.listView1.Items.Add(new ListViewItem(new String[]{this.listView1.Items[q].SubItems[0].Text,this.listView1.Items[q].SubItems[1].Text,this.listView1.Items[q].SubItems[2].Text,this.listView1.Items[q].SubItems[3].Text,this.listView1.Items[q].SubItems[4].Text,this.listView1.Items[q].SubItems[5].Text,this.listView1.Items[q].SubItems[6].Text,this.listView1.Items[q].SubItems[7].Text,this.listView1.Items[q].SubItems[8].Text,this.listView1.Items[q].SubItems[9].Text,this.listView1.Items[q].SubItems[10].Text,this.listView1.Items[q].SubItems[11].Text,this.listView1.Items[q].SubItems[12].Text,this.listView1.Items[q].SubItems[13].Text,this.listView1.Items[q].SubItems[14].Text,this.listView1.Items[q].SubItems[15].Text,this.listView1.Items[q].SubItems[16].Text,this.listView1.Items[q].SubItems[17].Text,this.listView1.Items[q].SubItems[18].Text,this.listView1.Items[q].SubItems[19].Text,this.listView1.Items[q].SubItems[20].Text}));
						}
					}
					this.parinte.listView1.Refresh();
	
					using (StreamWriter outfile = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt")) 
					{
						for (int i=0;i<this.parinte.listView1.Items.Count;i++)
						{
							outfile.WriteLine(this.parinte.listView1.Items[i].SubItems[0].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[1].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[2].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[3].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[4].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[5].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[6].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[7].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[8].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[9].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[10].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[11].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[12].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[13].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[14].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[15].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[16].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[17].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[18].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[19].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[20].Text);
							outfile.Flush();

						}
					}
					
					// Shown after the loop whether or not some names were skipped as duplicates.
					MessageBox.Show("All points was imported");
				}
			}
			else if (type.Checked==true)
			{
				// A type import needs an entry chosen in tipuri.
				if (this.tipuri.SelectedIndex<0)
				{
					MessageBox.Show("Nu aveti nici un tip de punct selectat!");
					return;
				}

				if (MessageBox.Show("You really want to import all points of "+ this.tipuri.Text+" type?", "My Application",MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
				{
					for (int z=0;z<this.listView1.Items.Count;z++)
					{
						// Filters on column 8 (type) ignoring case, so "Depot" matches "depot";
						// ToLower uses the current culture.
						if (this.listView1.Items[z].SubItems[8].Text.ToLower()==this.tipuri.Text.ToLower())
						{
							string r="";
							r=this.parinte.verificare_existenta_client(this.listView1.Items[z].SubItems[0].Text);
							if (r.IndexOf("R:DA")>=0)
							{
								if (MessageBox.Show("There is already a central point with "+ this.listView1.Items[z].SubItems[0].Text+" name at this firm.\r\nClick `YES` if you want to continue with the rest of points or `NO` if not", "My Application",MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No)
									return;
							}
							else
							{
								string res="";
								res=this.parinte.adauga_client(new String[]{this.listView1.Items[z].SubItems[0].Text,this.listView1.Items[z].SubItems[1].Text,this.listView1.Items[z].SubItems[2].Text,this.listView1.Items[z].SubItems[3].Text,this.listView1.Items[z].SubItems[4].Text,this.listView1.Items[z].SubItems[5].Text,this.listView1.Items[z].SubItems[6].Text,this.listView1.Items[z].SubItems[7].Text,this.listView1.Items[z].SubItems[8].Text,this.listView1.Items[z].SubItems[9].Text,this.listView1.Items[z].SubItems[10].Text,this.listView1.Items[z].SubItems[11].Text,this.listView1.Items[z].SubItems[12].Text,this.listView1.Items[z].SubItems[13].Text,this.listView1.Items[z].SubItems[14].Text,this.listView1.Items[z].SubItems[15].Text,this.listView1.Items[z].SubItems[16].Text,this.listView1.Items[z].SubItems[17].Text,this.listView1.Items[z].SubItems[18].Text,this.listView1.Items[z].SubItems[19].Text,this.listView1.Items[z].SubItems[20].Text});

								this.parinte.listView1.Items.Add(new ListViewItem(new String[]{this.listView1.Items[z].SubItems[0].Text,this.listView1.Items[z].SubItems[1].Text,this.listView1.Items[z].SubItems[2].Text,this.listView1.Items[z].SubItems[3].Text,this.listView1.Items[z].SubItems[4].Text,this.listView1.Items[z].SubItems[5].Text,this.listView1.Items[z].SubItems[6].Text,this.listView1.Items[z].SubItems[7].Text,this.listView1.Items[z].SubItems[8].Text,this.listView1.Items[z].SubItems[9].Text,this.listView1.Items[z].SubItems[10].Text,this.listView1.Items[z].SubItems[11].Text,this.listView1.Items[z].SubItems[12].Text,this.listView1.Items[z].SubItems[13].Text,this.listView1.Items[z].SubItems[14].Text,this.listView1.Items[z].SubItems[15].Text,this.listView1.Items[z].SubItems[16].Text,this.listView1.Items[z].SubItems[17].Text,this.listView1.Items[z].SubItems[18].Text,this.listView1.Items[z].SubItems[19].Text,this.listView1.Items[z].SubItems[20].Text}));
							}
						}
					}
					// Reached only when the loop ends without a No at a duplicate prompt; the save
					// step matches the other branches.
					this.parinte.listView1.Refresh();
	
					using (StreamWriter outfile = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt")) 
					{
						for (int i=0;i<this.parinte.listView1.Items.Count;i++)
						{
							outfile.WriteLine(this.parinte.listView1.Items[i].SubItems[0].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[1].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[2].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[3].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[4].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[5].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[6].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[7].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[8].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[9].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[10].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[11].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[12].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[13].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[14].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[15].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[16].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[17].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[18].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[19].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[20].Text);
							outfile.Flush();

						}
					}
					
					MessageBox.Show("All points of "+this.tipuri.Text+" type was imported");
				}
			}
			else if (map.Checked==true)
			{
				// A map import needs an entry chosen in harti.
				if (this.harti.SelectedIndex<0)
				{
					MessageBox.Show("Nu aveti nici harta selectata!");
					return;
				}

				if (MessageBox.Show("You really want to import all points from "+ this.harti.Text+" map?", "My Application",MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
				{
					for (int z=0;z<this.listView1.Items.Count;z++)
					{
						// Filters on column 1 (Map) ignoring case, the same way as the type
						// filter.
						if (this.listView1.Items[z].SubItems[1].Text.ToLower()==this.harti.Text.ToLower())
						{
							string r="";
							r=this.parinte.verificare_existenta_client(this.listView1.Items[z].SubItems[0].Text);
							if (r.IndexOf("R:DA")>=0)
							{
								if (MessageBox.Show("There is already a central point with "+ this.listView1.Items[z].SubItems[0].Text+" name at this firm.\r\nClick `YES` if you want to continue with the rest of points or `NO` if not", "My Application",MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No)
									return;
							}
							else
							{
								string res="";
								res=this.parinte.adauga_client(new String[]{this.listView1.Items[z].SubItems[0].Text,this.listView1.Items[z].SubItems[1].Text,this.listView1.Items[z].SubItems[2].Text,this.listView1.Items[z].SubItems[3].Text,this.listView1.Items[z].SubItems[4].Text,this.listView1.Items[z].SubItems[5].Text,this.listView1.Items[z].SubItems[6].Text,this.listView1.Items[z].SubItems[7].Text,this.listView1.Items[z].SubItems[8].Text,this.listView1.Items[z].SubItems[9].Text,this.listView1.Items[z].SubItems[10].Text,this.listView1.Items[z].SubItems[11].Text,this.listView1.Items[z].SubItems[12].Text,this.listView1.Items[z].SubItems[13].Text,this.listView1.Items[z].SubItems[14].Text,this.listView1.Items[z].SubItems[15].Text,this.listView1.Items[z].SubItems[16].Text,this.listView1.Items[z].SubItems[17].Text,this.listView1.Items[z].SubItems[18].Text,this.listView1.Items[z].SubItems[19].Text,this.listView1.Items[z].SubItems[20].Text});
								
								this.parinte.listView1.Items.Add(new ListViewItem(new String[]{this.listView1.Items[z].SubItems[0].Text,this.listView1.Items[z].SubItems[1].Text,this.listView1.Items[z].SubItems[2].Text,this.listView1.Items[z].SubItems[3].Text,this.listView1.Items[z].SubItems[4].Text,this.listView1.Items[z].SubItems[5].Text,this.listView1.Items[z].SubItems[6].Text,this.listView1.Items[z].SubItems[7].Text,this.listView1.Items[z].SubItems[8].Text,this.listView1.Items[z].SubItems[9].Text,this.listView1.Items[z].SubItems[10].Text,this.listView1.Items[z].SubItems[11].Text,this.listView1.Items[z].SubItems[12].Text,this.listView1.Items[z].SubItems[13].Text,this.listView1.Items[z].SubItems[14].Text,this.listView1.Items[z].SubItems[15].Text,this.listView1.Items[z].SubItems[16].Text,this.listView1.Items[z].SubItems[17].Text,this.listView1.Items[z].SubItems[18].Text,this.listView1.Items[z].SubItems[19].Text,this.listView1.Items[z].SubItems[20].Text}));
							}
						}
					}
					this.parinte.listView1.Refresh();

                    using (StreamWriter outfile = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt")) 
					{
						for (int i=0;i<this.parinte.listView1.Items.Count;i++)
						{
							outfile.WriteLine(this.parinte.listView1.Items[i].SubItems[0].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[1].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[2].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[3].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[4].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[5].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[6].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[7].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[8].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[9].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[10].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[11].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[12].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[13].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[14].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[15].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[16].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[17].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[18].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[19].Text+"\t"+
								this.parinte.listView1.Items[i].SubItems[20].Text);
							outfile.Flush();

						}
					}
					MessageBox.Show("All points from "+this.harti.Text+" type was imported");
				}
			}
			else if (chec.Checked==true)
			{
				// This branch works from the check boxes of listView1, not from the selection.
				if (this.listView1.CheckedItems.Count<1)
				{
					MessageBox.Show("Nu aveti bifat nici un client!");
					return;
				}
				if (MessageBox.Show("You really want to import all checked points?", "My Application",MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
				{
					{
						// Loops over the checked rows in list order; each one is imported or
						// skipped in the same way as in the all branch.
						for (int z=0;z<this.listView1.CheckedItems.Count;z++)
						{
							string r="";
							r=this.parinte.verificare_existenta_client(this.listView1.CheckedItems[z].SubItems[0].Text);
							if (r.IndexOf("R:DA")>=0)
							{
								if (MessageBox.Show("There is already a central point with "+ this.listView1.CheckedItems[z].SubItems[0].Text+" name at this firm.\r\nClick `YES` if you want to continue with the rest of points or `NO` if not", "My Application",MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No)
									return;
							}
							else
							{
								string res="";
								res=this.parinte.adauga_client(new String[]{this.listView1.CheckedItems[z].SubItems[0].Text,this.listView1.CheckedItems[z].SubItems[1].Text,this.listView1.CheckedItems[z].SubItems[2].Text,this.listView1.CheckedItems[z].SubItems[3].Text,this.listView1.CheckedItems[z].SubItems[4].Text,this.listView1.CheckedItems[z].SubItems[5].Text,this.listView1.CheckedItems[z].SubItems[6].Text,this.listView1.CheckedItems[z].SubItems[7].Text,this.listView1.CheckedItems[z].SubItems[8].Text,this.listView1.CheckedItems[z].SubItems[9].Text,this.listView1.CheckedItems[z].SubItems[10].Text,this.listView1.CheckedItems[z].SubItems[11].Text,this.listView1.CheckedItems[z].SubItems[12].Text,this.listView1.CheckedItems[z].SubItems[13].Text,this.listView1.CheckedItems[z].SubItems[14].Text,this.listView1.CheckedItems[z].SubItems[15].Text,this.listView1.CheckedItems[z].SubItems[16].Text,this.listView1.CheckedItems[z].SubItems[17].Text,this.listView1.CheckedItems[z].SubItems[18].Text,this.listView1.CheckedItems[z].SubItems[19].Text,this.listView1.CheckedItems[z].SubItems[20].Text});

								this.parinte.listView1.Items.Add(new ListViewItem(new String[]{this.listView1.CheckedItems[z].SubItems[0].Text,this.listView1.CheckedItems[z].SubItems[1].Text,this.listView1.CheckedItems[z].SubItems[2].Text,this.listView1.CheckedItems[z].SubItems[3].Text,this.listView1.CheckedItems[z].SubItems[4].Text,this.listView1.CheckedItems[z].SubItems[5].Text,this.listView1.CheckedItems[z].SubItems[6].Text,this.listView1.CheckedItems[z].SubItems[7].Text,this.listView1.CheckedItems[z].SubItems[8].Text,this.listView1.CheckedItems[z].SubItems[9].Text,this.listView1.CheckedItems[z].SubItems[10].Text,this.listView1.CheckedItems[z].SubItems[11].Text,this.listView1.CheckedItems[z].SubItems[12].Text,this.listView1.CheckedItems[z].SubItems[13].Text,this.listView1.CheckedItems[z].SubItems[14].Text,this.listView1.CheckedItems[z].SubItems[15].Text,this.listView1.CheckedItems[z].SubItems[16].Text,this.listView1.CheckedItems[z].SubItems[17].Text,this.listView1.CheckedItems[z].SubItems[18].Text,this.listView1.CheckedItems[z].SubItems[19].Text,this.listView1.CheckedItems[z].SubItems[20].Text}));
							}
						}
						// Refresh and save run once, after all checked rows have been processed.
						this.parinte.listView1.Refresh();
	
						using (StreamWriter outfile = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt")) 
						{
							for (int i=0;i<this.parinte.listView1.Items.Count;i++)
							{
								outfile.WriteLine(this.parinte.listView1.Items[i].SubItems[0].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[1].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[2].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[3].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[4].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[5].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[6].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[7].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[8].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[9].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[10].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[11].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[12].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[13].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[14].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[15].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[16].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[17].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[18].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[19].Text+"\t"+
									this.parinte.listView1.Items[i].SubItems[20].Text);
								outfile.Flush();

							}
						}
					}
					MessageBox.Show("All checked points was imported");
				}
			}
			else
			{
				// Reached only when none of the five radio buttons is checked.
				MessageBox.Show("Nu ati bifat nici un tip de stergere");
			}


		}
	}
}
