/*
 * Shows points on a Flash movie hosted in an ActiveX control, after turning caller-supplied
 * delimited strings into an XML file that the movie reads. The caller sets harta, detalii,
 * detalii2 and tip before the form loads. view_points_Load then fills the hidden lst_tip lookup
 * from image/puncte_definite.txt, loads fencing_puncte.swf, picks a layout by tip, writes
 * temp/noduri.xml and passes that path to the movie through SetVariable. Separately, the
 * constructor calls setlanguage, which reads the config files and walks the control tree through
 * ProcessControls to replace control, column and menu texts with those of another language. Every
 * file is located relative to the current working directory, not the executable's folder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace SELNODEX
{
	/// <summary>
	/// The form keeps no state beyond the input strings, the language settings and the XML builder
	/// fields, which view_points_Load rebuilds each time it runs.
	/// </summary>
	public class view_points : System.Windows.Forms.Form
	{
		/// <summary>
		/// The builder fields are shared by every branch of view_points_Load. Each branch assigns a
		/// new XmlDocument, so only the reference to the last built document survives between
		/// loads.
		/// </summary>
		private System.Xml.XmlDocument xmldoc;
		private System.Xml.XmlNode xmlnode;
		private System.Xml.XmlElement date;
		private System.Xml.XmlElement firme;
		private System.Xml.XmlElement firm;
		private System.Xml.XmlElement elemente;
		/// <summary>
		/// Holds only the most recently created text node and is reassigned before every append.
		/// </summary>
		private System.Xml.XmlText xmltext;
		/// <summary>
		/// The movie host receives values only through SetVariable calls, which view_points_Load
		/// makes after LoadMovie.
		/// </summary>
		private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;
		/// <summary>
		/// A hidden, zero-size list used purely as a lookup table. Column 0 is a key compared with
		/// a record's tara value, and column 1 is the suffix appended to "Firma" in element names.
		/// </summary>
		internal System.Windows.Forms.ListView lst_tip;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		/// <summary>
		/// The language name comes from setari_curente.txt. With the default "romana", the
		/// constructor replaces no texts.
		/// </summary>
		internal string limbaj = "romana";
		/// <summary>
		/// The row number from limbaje.txt for limbaj. It stays 0 when the language is not listed,
		/// and a value of 0 also stops meniu.txt from being read.
		/// </summary>
		internal int index_limbaj = 0;
		/// <summary>
		/// The caller must assign these before the form is shown, because Load reads them once. tip
		/// selects the switch branch (LM, EV, EVP, DEP or SL). harta goes to the movie and, for LM,
		/// to the clienti.txt match. detalii and detalii2 carry records as ';'-separated segments
		/// of '~'-separated fields. Any other tip value loads the movie without writing XML.
		/// </summary>
		internal string harta = "", detalii = "", detalii2 = "", tip = "";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public view_points()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This must come after InitializeComponent, because ProcessControls walks
			// this.Controls, which is empty before it. Passing 0 takes the saved-setting path, so
			// the two language names are ignored.
			setlanguage(0, "", "");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not when called from a
			// finalizer.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(view_points));
			this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
			this.lst_tip = new System.Windows.Forms.ListView();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).BeginInit();
			this.SuspendLayout();
			// 
			// axShockwaveFlash1
			// 
			this.axShockwaveFlash1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axShockwaveFlash1.Enabled = true;
			this.axShockwaveFlash1.Location = new System.Drawing.Point(0, 0);
			this.axShockwaveFlash1.Name = "axShockwaveFlash1";
			this.axShockwaveFlash1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash1.OcxState")));
			this.axShockwaveFlash1.Size = new System.Drawing.Size(592, 623);
			this.axShockwaveFlash1.TabIndex = 0;
			// 
			// lst_tip
			// 
			this.lst_tip.BackColor = System.Drawing.Color.PapayaWhip;
			this.lst_tip.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			                                                                         this.columnHeader9,
			                                                                         this.columnHeader10});
			this.lst_tip.ForeColor = System.Drawing.Color.Black;
			this.lst_tip.FullRowSelect = true;
			this.lst_tip.GridLines = true;
			this.lst_tip.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lst_tip.Location = new System.Drawing.Point(448, 0);
			this.lst_tip.MultiSelect = false;
			this.lst_tip.Name = "lst_tip";
			this.lst_tip.Size = new System.Drawing.Size(0, 0);
			this.lst_tip.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lst_tip.TabIndex = 12;
			this.lst_tip.View = System.Windows.Forms.View.Details;
			this.lst_tip.Visible = false;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "tip";
			this.columnHeader9.Width = 120;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Cod";
			this.columnHeader10.Width = 0;
			// 
			// view_points
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 623);
			this.Controls.Add(this.lst_tip);
			this.Controls.Add(this.axShockwaveFlash1);
			this.Name = "view_points";
			this.Text = "View";
			this.Load += new System.EventHandler(this.view_points_Load);
			((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion


		/*************************************/
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			// Replaces oldt with newt in ctrl, in all its descendants, in MenuStrip item trees and
			// in ListView column headers. Matching is whole-string and case-sensitive, so "Cod"
			// matches only "Cod" and not "cod" or "Cod:".
			if (ctrl.Text == oldt) ctrl.Text = newt;
			// Each child is tested here and tested again as ctrl in the recursive call below. The
			// repeat can only reassign the value it already holds.
			foreach (Control _child in ctrl.Controls)
			{
				if (_child.Text == oldt) _child.Text = newt;
				// The type is recognised by its full name containing "menustrip", for example
				// "System.Windows.Forms.MenuStrip". Menu items are not Controls, so without this
				// branch they would keep their text.
				if (_child.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
				{
					this.SetToolStripItems(((MenuStrip)_child).Items, oldt, newt);
				}
				// Column headers are not Controls either, so they are renamed here. lst_tip's
				// "tip" and "Cod" headers are matched this way.
				if (_child.GetType().ToString().ToLower().IndexOf("listview") >= 0)
				{
					foreach (ColumnHeader ch in ((ListView)_child).Columns)
						if (ch.Text == oldt) ch.Text = newt;
				}
				// The recursion is depth-first and goes as deep as the form's containers are
				// nested.
				ProcessControls(_child, oldt, newt);

			}
		}

		/// <summary>
		/// Recursively renames ToolStripMenuItem entries whose text equals oldt, descending into
		/// every drop-down. If an exception occurs, a message box titled with the method name is
		/// shown and the remaining items at that level are skipped. Outer levels still continue,
		/// because each recursive call catches its own exceptions.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
				foreach (var tsi in dropDownItems)
				{
					// as yields null for items that are not menu items, such as separators, so
					// they are passed over without a cast exception and their children are not
					// visited.
					var tsmi = tsi as ToolStripMenuItem;
					if (tsmi != null)
					{
						if (tsmi.Text == oldt)
						{
							tsmi.Text = newt;
						}
						if (tsmi.HasDropDownItems)
						{
							SetToolStripItems(tsmi.DropDownItems, oldt, newt);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Works in two modes. With tip 0 it reads the saved language from
		/// config/setari_curente.txt and translates from column 3 of meniu.txt. With any other tip
		/// it translates from oldL to newL, looking both up in limbaje.txt. Whenever a needed file
		/// is missing, the method returns without changing anything.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL)
		{
			if (tip == 0)
			{
				//se seteaza dupa variabila curenta
				if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
				{
					StreamReader reader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
					string buffer = null;
					while ((buffer = reader.ReadLine()) != null)
					{
						// "Limbaj:" is 7 characters long, so Substring(7) takes the rest of the
						// line. Length > 8 requires at least two characters after the prefix.
						// Example: "Limbaj:\tenglish" yields "english" once spaces and tabs are
						// trimmed.
						if (buffer.IndexOf("Limbaj:") == 0 && buffer.Length > 8)
						{
							limbaj = buffer.Substring(7).Trim().Trim('\t');
							// For "romana" nothing is looked up or replaced, so the texts set at
							// design time stay as they are.
							if (limbaj != "romana")
							{
								// se cauta codul limbii
								if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
								{
									StreamReader myreader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
									string mybuffer = null;
									string[] mybits;
									while ((mybuffer = myreader.ReadLine()) != null)
									{
										// Each line of limbaje.txt is tab-separated as number then
										// name. The first line whose name matches wins, and its
										// number must parse as an integer.
										mybits = mybuffer.Split('\t');
										if (mybits.Length > 1 && mybits[1] == limbaj)
										{
											index_limbaj = Int32.Parse(mybits[0]);
											break;
										}
									}
									myreader.Close();
								}
								// A language listed with number 0 is handled the same as one that
								// is not found. Example: the line "2\tenglish" sets index_limbaj
								// to 2, which passes this test.
								if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
								{
									StreamReader myreader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
									string mybuffer = null;
									string[] mybits;
									while ((mybuffer = myreader.ReadLine()) != null)
									{
										mybits = mybuffer.Split('\t');
										// meniu.txt column 3 holds the Romanian text and column
										// index+3 the translation. For example, with index_limbaj
										// 2, column 3 is replaced by column 5. Each line needs at
										// least index+4 fields; shorter lines are skipped.
										if (mybits.Length > index_limbaj + 3)
											ProcessControls(this, mybits[3], mybits[index_limbaj + 3]);
									}// end while(mybuffer...
									myreader.Close();
								}

							}
						}//if (buffer.IndexOf("Limbaj:")==0 && buffer.Length>8)
					}
					// The reader is closed only after the whole settings file has been scanned,
					// including any translation work done for a Limbaj line.
					reader.Close();
				}//if (File.Exists(...
			}
			else // schimbare manuala de limba
			{
				// When the names are equal, every text would map onto itself, so the call does
				// nothing.
				if (oldL != newL)
				{
					if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
					{
						StreamReader myreader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
						string mybuffer = null;
						string[] mybits;
						// -1 means not found. Both positions must be found before meniu.txt is
						// read.
						int poz_old = -1, poz_new = -1;
						while ((mybuffer = myreader.ReadLine()) != null)
						{
							mybits = mybuffer.Split('\t');
							// Because of the else, one line can set only one of the two positions.
							// There is no break, so when a name appears on several lines the last
							// occurrence wins.
							if (mybits.Length > 1 && mybits[1] == oldL) poz_old = Int32.Parse(mybits[0]);
							else
								if (mybits.Length > 1 && mybits[1] == newL) poz_new = Int32.Parse(mybits[0]);
						}
						myreader.Close();
						if (poz_old >= 0 && poz_new >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
						{
							StreamReader myreader2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
							string mybuffer2 = null;
							string[] mybits2;
							while ((mybuffer2 = myreader2.ReadLine()) != null)
							{
								mybits2 = mybuffer2.Split('\t');
								// Columns are offset by 3, as in the saved-setting path. Example:
								// poz_old 0 and poz_new 2 read columns 3 and 5, so a line needs at
								// least 6 fields; shorter lines are skipped.
								if (mybits2.Length > Math.Max(poz_old, poz_new) + 3) ProcessControls(this, mybits2[poz_old + 3], mybits2[poz_new + 3]);
							}// end while(mybuffer...
							myreader2.Close();
						}
					}
				}
			}
		}
		/// <summary>
		/// The order of steps matters here. lst_tip must be filled before the switch, because LM
		/// and EVP look up record types in it. The movie must also be loaded before any SetVariable
		/// call.
		/// </summary>
		private void view_points_Load(object sender, System.EventArgs e)
		{
			// Clearing first keeps repeated loads from duplicating rows.
			lst_tip.Items.Clear();
			if (File.Exists(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "puncte_definite.txt"))
			{
				StreamReader reader2 = File.OpenText(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "puncte_definite.txt");
				string buffer = null;
				string[] bits;
				while ((buffer = reader2.ReadLine()) != null)
				{
					// Each line of puncte_definite.txt holds a key and a code separated by a tab.
					// Extra columns are ignored, and lines with fewer than two fields are skipped.
					// Because the list sorts ascending, the lookups below scan in key order and
					// take the first equal key.
					bits = buffer.Split('\t');
					if (bits.Length > 1)
						lst_tip.Items.Add(new ListViewItem(new string[] { bits[0], bits[1] }));
				}
				reader2.Close();
			}
			// Without the movie nothing can be shown, so the else branch warns and closes the
			// form.
			if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "fencing_puncte.swf"))
			{
				axShockwaveFlash1.LoadMovie(0, System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "fencing_puncte.swf");
				// These two variables are set on every path where the movie exists, even when tip
				// matches none of the cases.
				axShockwaveFlash1.SetVariable("_root.textul", harta);
				axShockwaveFlash1.SetVariable("_root.naharta", "gata");
				// These locals are shared between branches. LM fills them from clienti.txt, and
				// EVP refills them for each segment. Each Firma element written from them uses all
				// seven values.
				string tara = "", x2 = "", y2 = "", firma = "", id = "", yy = "", mm = "";
				switch (tip)
				{
					#region LM
					// LM writes a single point. It looks for the clienti.txt row whose column 0
					// equals the first '~' field of detalii and whose column 1 equals harta.
					// Example: detalii "C7~…" with harta "H" matches a row starting "C7\tH\t".
					// clienti.txt must exist, and the matched row needs at least 9 tab fields.
					case "LM":
						// trebuie coordonatele de inceput
						StreamReader reader = File.OpenText(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "clienti.txt");
						string buffer = null;
						string[] bits;
						while ((buffer = reader.ReadLine()) != null)
						{
							bits = buffer.Split('\t');
							if (bits[0] == detalii.Split('~')[0] && bits[1] == harta)
							{
								// Column 2 feeds Adresa, columns 3 and 4 the coordinates, columns
								// 5 and 6 the Telefon text, and column 8 the lst_tip key; column 7
								// is not read.
								tara = bits[8]; x2 = bits[3]; y2 = bits[4]; firma = bits[2]; id = bits[0]; yy = bits[5]; mm = bits[6];
								break;
							}
						}
						reader.Close();
						// Every branch rebuilds the same skeleton: a declaration node, a root Data
						// element, a single Firme child, and one element under Firme per point.
						xmldoc = new System.Xml.XmlDocument();
						xmlnode = xmldoc.CreateNode(System.Xml.XmlNodeType.XmlDeclaration, "", "");

						xmldoc.AppendChild(xmlnode);

						date = xmldoc.CreateElement("", "Data", "");
						xmldoc.AppendChild(date);
						firme = xmldoc.CreateElement("", "Firme", "");
						date.AppendChild(firme);

						// This default suffix is kept when tara has no row in lst_tip.
						string tippp = "001";
						for (int i = 0; i < lst_tip.Items.Count; i++)
						{
							if (lst_tip.Items[i].SubItems[0].Text == tara)
							{
								tippp = lst_tip.Items[i].SubItems[1].Text;
								break;
							}
						}
						// A non-empty tara means a client row was found with a value in column 8.
						// Otherwise the point is built from detalii itself.
						if (tara.Length > 0)
						{
							firm = xmldoc.CreateElement("", "Firma" + tippp, "");
							firme.AppendChild(firm);
							elemente = xmldoc.CreateElement("", "X", "");
							xmltext = xmldoc.CreateTextNode(x2);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Y", "");
							xmltext = xmldoc.CreateTextNode(y2);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Adresa", "");
							// Adresa is firma followed by the literal ";;4;". Example: firma "ABC"
							// gives "ABC;;4;".
							xmltext = xmldoc.CreateTextNode(firma + ";;4;");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Nume", "");
							xmltext = xmldoc.CreateTextNode(id);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Tip", "");
							xmltext = xmldoc.CreateTextNode("Sediu central");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Telefon", "");
							// Example: yy "12" and mm "3" give "d=12;t=3".
							xmltext = xmldoc.CreateTextNode("d=" + yy + ";t=" + mm);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Id", "");
							// Tip, Id, Sigla and WWW get constant texts, which are identical in
							// every branch except DEP.
							xmltext = xmldoc.CreateTextNode("1");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Sigla", "");
							xmltext = xmldoc.CreateTextNode("1");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "WWW", "");
							xmltext = xmldoc.CreateTextNode("ff");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);

						}
						else
						{
							// The fallback needs at least 15 '~' fields in detalii: X comes from
							// field 11, Y from 12, Adresa from 2, Nume from 0, and Telefon from 13
							// and 14. Because tara is "", tippp is still "001" unless lst_tip
							// holds a row with an empty key.
							string[] bits2 = detalii.Split('~');
							string p = bits2[11];
							string r = bits2[12];
							string s = bits2[2];
							string x = bits2[0];
							string y = bits2[13];
							string a = bits2[14];

							firm = xmldoc.CreateElement("", "Firma" + tippp, "");
							firme.AppendChild(firm);
							elemente = xmldoc.CreateElement("", "X", "");
							xmltext = xmldoc.CreateTextNode(p);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Y", "");
							xmltext = xmldoc.CreateTextNode(r);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Adresa", "");
							xmltext = xmldoc.CreateTextNode(s + ";;4;");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Nume", "");
							xmltext = xmldoc.CreateTextNode(x);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Tip", "");
							xmltext = xmldoc.CreateTextNode("Sediu central");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Telefon", "");
							xmltext = xmldoc.CreateTextNode("d=" + y + ";t=" + a);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Id", "");
							xmltext = xmldoc.CreateTextNode("1");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Sigla", "");
							xmltext = xmldoc.CreateTextNode("1");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "WWW", "");
							xmltext = xmldoc.CreateTextNode("ff");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
						}

						//Guardez modificarile facute
						xmldoc.Save(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "noduri.xml");
						// The file is saved before its path is given to the movie, and
						// _root.varxml is set after _root.temp. The temp folder must already
						// exist, since XmlDocument.Save does not create directories. Every branch
						// overwrites the same noduri.xml.
						axShockwaveFlash1.SetVariable("_root.temp", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "noduri.xml");
						axShockwaveFlash1.SetVariable("_root.varxml", "gata");


						break;
					#endregion
					#region EV
					// EV treats detalii and detalii2 as parallel ';' lists. Segment i of detalii
					// gives X and Y, and segment i of detalii2 needs at least 4 '~' fields.
					// detalii2 must have at least as many segments as detalii, because the loop is
					// bounded by detalii alone.
					case "EV":
						string[] bits3 = detalii2.Split(';');
						string[] bits4 = detalii.Split(';');

						xmldoc = new System.Xml.XmlDocument();
						xmlnode = xmldoc.CreateNode(System.Xml.XmlNodeType.XmlDeclaration, "", "");

						xmldoc.AppendChild(xmlnode);

						date = xmldoc.CreateElement("", "Data", "");
						xmldoc.AppendChild(date);
						firme = xmldoc.CreateElement("", "Firme", "");
						date.AppendChild(firme);
						// Every EV element is named "Firma0". The first segment is written before
						// the loop, and the loop repeats the same mapping from segment 1 onward.
						tippp = "0";

						string[] detalii3 = bits4[0].Split('~');
						string[] adresa2 = bits3[0].Split('~');

						firm = xmldoc.CreateElement("", "Firma" + tippp, "");
						firme.AppendChild(firm);
						elemente = xmldoc.CreateElement("", "X", "");
						xmltext = xmldoc.CreateTextNode(detalii3[0]);
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Y", "");
						xmltext = xmldoc.CreateTextNode(detalii3[1]);
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Adresa", "");
						// Example: detalii "10~20;30~40" with detalii2 "a~b~c~d;e~f~g~h" gives two
						// Firma0 elements. The first has X 10, Y 20, Adresa "a ~ b;;4;", Nume "d"
						// and Telefon "c".
						xmltext = xmldoc.CreateTextNode(adresa2[0] + " ~ " + adresa2[1] + ";;4;");
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Nume", "");
						xmltext = xmldoc.CreateTextNode(adresa2[3]);
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Tip", "");
						xmltext = xmldoc.CreateTextNode("Sediu central");
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Telefon", "");
						xmltext = xmldoc.CreateTextNode(adresa2[2]);
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Id", "");
						xmltext = xmldoc.CreateTextNode("1");
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Sigla", "");
						xmltext = xmldoc.CreateTextNode("1");
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "WWW", "");
						xmltext = xmldoc.CreateTextNode("ff");
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);

						for (int i = 1; i < bits4.Length; i++)
						{

							detalii3 = bits4[i].Split('~');
							adresa2 = bits3[i].Split('~');

							firm = xmldoc.CreateElement("", "Firma" + tippp, "");
							firme.AppendChild(firm);
							elemente = xmldoc.CreateElement("", "X", "");
							xmltext = xmldoc.CreateTextNode(detalii3[0]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Y", "");
							xmltext = xmldoc.CreateTextNode(detalii3[1]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Adresa", "");
							xmltext = xmldoc.CreateTextNode(adresa2[0] + " ~ " + adresa2[1] + ";;4;");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Nume", "");
							xmltext = xmldoc.CreateTextNode(adresa2[3]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Tip", "");
							xmltext = xmldoc.CreateTextNode("Sediu central");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Telefon", "");
							xmltext = xmldoc.CreateTextNode(adresa2[2]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Id", "");
							xmltext = xmldoc.CreateTextNode("1");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Sigla", "");
							xmltext = xmldoc.CreateTextNode("1");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "WWW", "");
							xmltext = xmldoc.CreateTextNode("ff");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);

						}
						xmldoc.Save(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "noduri.xml");
						axShockwaveFlash1.SetVariable("_root.temp", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "noduri.xml");
						axShockwaveFlash1.SetVariable("_root.varxml", "gata");
						break;
					#endregion
					#region EVP
					// EVP writes the first segment exactly as EV does, as Firma0. Each later
					// segment needs at least 5 '~' fields in detalii2 and gets its element name
					// from lst_tip.
					case "EVP":
						string[] bits9 = detalii2.Split(';');
						string[] bits10 = detalii.Split(';');

						xmldoc = new System.Xml.XmlDocument();
						xmlnode = xmldoc.CreateNode(System.Xml.XmlNodeType.XmlDeclaration, "", "");

						xmldoc.AppendChild(xmlnode);

						date = xmldoc.CreateElement("", "Data", "");
						xmldoc.AppendChild(date);
						firme = xmldoc.CreateElement("", "Firme", "");
						date.AppendChild(firme);
						tippp = "0";

						string[] detalii9 = bits10[0].Split('~');
						string[] adresa9 = bits9[0].Split('~');

						firm = xmldoc.CreateElement("", "Firma" + tippp, "");
						firme.AppendChild(firm);
						elemente = xmldoc.CreateElement("", "X", "");
						xmltext = xmldoc.CreateTextNode(detalii9[0]);
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Y", "");
						xmltext = xmldoc.CreateTextNode(detalii9[1]);
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Adresa", "");
						xmltext = xmldoc.CreateTextNode(adresa9[0] + " ~ " + adresa9[1] + ";;4;");
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Nume", "");
						xmltext = xmldoc.CreateTextNode(adresa9[3]);
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Tip", "");
						xmltext = xmldoc.CreateTextNode("Sediu central");
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Telefon", "");
						xmltext = xmldoc.CreateTextNode(adresa9[2]);
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Id", "");
						xmltext = xmldoc.CreateTextNode("1");
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Sigla", "");
						xmltext = xmldoc.CreateTextNode("1");
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "WWW", "");
						xmltext = xmldoc.CreateTextNode("ff");
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);

						for (int i = 1; i < bits10.Length; i++)
						{

							string[] detalii10 = bits10[i].Split('~');
							string[] adresa10 = bits9[i].Split('~');
							// Later segments map fields differently from the first. Here field 0
							// goes to Nume, field 1 to Adresa, fields 2 and 3 into the "d=…;t=…"
							// Telefon text, and field 4 to tara.
							tara = adresa10[4]; x2 = detalii10[0]; y2 = detalii10[1]; firma = adresa10[1]; id = adresa10[0]; yy = adresa10[2]; mm = adresa10[3];
							// tippp is reset for each segment, so a match on the previous segment
							// does not carry over to this one.
							tippp = "001";
							for (int j = 0; j < lst_tip.Items.Count; j++)
							{
								if (lst_tip.Items[j].SubItems[0].Text == tara)
								{
									tippp = lst_tip.Items[j].SubItems[1].Text;
									break;
								}
							}
							// An empty tara gives "Firma005" instead of a lookup result. The child
							// elements are the same in both branches.
							if (tara.Length > 0)
							{
								firm = xmldoc.CreateElement("", "Firma" + tippp, "");
								firme.AppendChild(firm);
								elemente = xmldoc.CreateElement("", "X", "");
								xmltext = xmldoc.CreateTextNode(x2);
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								elemente = xmldoc.CreateElement("", "Y", "");
								xmltext = xmldoc.CreateTextNode(y2);
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								elemente = xmldoc.CreateElement("", "Adresa", "");
								xmltext = xmldoc.CreateTextNode(firma + ";;4;");
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								elemente = xmldoc.CreateElement("", "Nume", "");
								xmltext = xmldoc.CreateTextNode(id);
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								elemente = xmldoc.CreateElement("", "Tip", "");
								xmltext = xmldoc.CreateTextNode("Sediu central");
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								elemente = xmldoc.CreateElement("", "Telefon", "");
								xmltext = xmldoc.CreateTextNode("d=" + yy + ";t=" + mm);
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								elemente = xmldoc.CreateElement("", "Id", "");
								xmltext = xmldoc.CreateTextNode("1");
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								elemente = xmldoc.CreateElement("", "Sigla", "");
								xmltext = xmldoc.CreateTextNode("1");
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								elemente = xmldoc.CreateElement("", "WWW", "");
								xmltext = xmldoc.CreateTextNode("ff");
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);

							}
							else
							{
								#region nou
								firm = xmldoc.CreateElement("", "Firma005", "");
								firme.AppendChild(firm);
								elemente = xmldoc.CreateElement("", "X", "");
								xmltext = xmldoc.CreateTextNode(x2);
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								elemente = xmldoc.CreateElement("", "Y", "");
								xmltext = xmldoc.CreateTextNode(y2);
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								elemente = xmldoc.CreateElement("", "Adresa", "");
								xmltext = xmldoc.CreateTextNode(firma + ";;4;");
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								elemente = xmldoc.CreateElement("", "Nume", "");
								xmltext = xmldoc.CreateTextNode(id);
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								elemente = xmldoc.CreateElement("", "Tip", "");
								xmltext = xmldoc.CreateTextNode("Sediu central");
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								elemente = xmldoc.CreateElement("", "Telefon", "");
								xmltext = xmldoc.CreateTextNode("d=" + yy + ";t=" + mm);
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								elemente = xmldoc.CreateElement("", "Id", "");
								xmltext = xmldoc.CreateTextNode("1");
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								elemente = xmldoc.CreateElement("", "Sigla", "");
								xmltext = xmldoc.CreateTextNode("1");
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								elemente = xmldoc.CreateElement("", "WWW", "");
								xmltext = xmldoc.CreateTextNode("ff");
								elemente.AppendChild(xmltext);
								firm.AppendChild(elemente);
								#endregion
							}
						}
						xmldoc.Save(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "noduri.xml");
						axShockwaveFlash1.SetVariable("_root.temp", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "noduri.xml");
						axShockwaveFlash1.SetVariable("_root.varxml", "gata");
						break;
					#endregion
					// DEP writes one element per segment, named "Masin" plus field 0 of the
					// detalii2 segment; for example, field "12" gives "Masin12". Each detalii2
					// segment needs 7 '~' fields and each detalii segment 2. None of the constant
					// Firma children are written.
					case "DEP":
						string[] bits5 = detalii2.Split(';');
						string[] bits6 = detalii.Split(';');

						xmldoc = new System.Xml.XmlDocument();
						xmlnode = xmldoc.CreateNode(System.Xml.XmlNodeType.XmlDeclaration, "", "");

						xmldoc.AppendChild(xmlnode);

						date = xmldoc.CreateElement("", "Data", "");
						xmldoc.AppendChild(date);
						firme = xmldoc.CreateElement("", "Firme", "");
						date.AppendChild(firme);

						for (int i = 0; i < bits6.Length; i++)
						{

							string[] detalii7 = bits6[i].Split('~');
							string[] adresa7 = bits5[i].Split('~');

							firm = xmldoc.CreateElement("", "Masin" + adresa7[0], "");
							firme.AppendChild(firm);
							// Fields 1 to 6 become time, viteza, durata, Nume, zi and ora in that
							// order, and the coordinates are appended last.
							elemente = xmldoc.CreateElement("", "time", "");
							xmltext = xmldoc.CreateTextNode(adresa7[1]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "viteza", "");
							xmltext = xmldoc.CreateTextNode(adresa7[2]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "durata", "");
							xmltext = xmldoc.CreateTextNode(adresa7[3]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Nume", "");
							xmltext = xmldoc.CreateTextNode(adresa7[4]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "zi", "");
							xmltext = xmldoc.CreateTextNode(adresa7[5]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "ora", "");
							xmltext = xmldoc.CreateTextNode(adresa7[6]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "X", "");
							xmltext = xmldoc.CreateTextNode(detalii7[0]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Y", "");
							xmltext = xmldoc.CreateTextNode(detalii7[1]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);

						}
						xmldoc.Save(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "noduri.xml");
						axShockwaveFlash1.SetVariable("_root.temp", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "noduri.xml");
						axShockwaveFlash1.SetVariable("_root.varxml", "gata");
						break;
					#region SL
					// SL names the first segment "Firma4" and every later one "Firma005". The
					// first reads Adresa from field 1 and Telefon from field 2; later segments
					// swap these, reading Adresa from 2 and Telefon from 1. Nume comes from field
					// 0 in both.
					case "SL":
						string[] bits7 = detalii2.Split(';');
						string[] bits8 = detalii.Split(';');

						xmldoc = new System.Xml.XmlDocument();
						xmlnode = xmldoc.CreateNode(System.Xml.XmlNodeType.XmlDeclaration, "", "");

						xmldoc.AppendChild(xmlnode);

						date = xmldoc.CreateElement("", "Data", "");
						xmldoc.AppendChild(date);
						firme = xmldoc.CreateElement("", "Firme", "");
						date.AppendChild(firme);
						tippp = "4";

						string[] detalii8 = bits8[0].Split('~');
						string[] adresa8 = bits7[0].Split('~');

						firm = xmldoc.CreateElement("", "Firma" + tippp, "");
						firme.AppendChild(firm);
						elemente = xmldoc.CreateElement("", "X", "");
						xmltext = xmldoc.CreateTextNode(detalii8[0]);
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Y", "");
						xmltext = xmldoc.CreateTextNode(detalii8[1]);
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Adresa", "");
						xmltext = xmldoc.CreateTextNode(adresa8[1] + ";;4;");
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Nume", "");
						xmltext = xmldoc.CreateTextNode(adresa8[0]);
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Tip", "");
						xmltext = xmldoc.CreateTextNode("Sediu central");
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Telefon", "");
						xmltext = xmldoc.CreateTextNode(adresa8[2]);
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Id", "");
						xmltext = xmldoc.CreateTextNode("1");
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "Sigla", "");
						xmltext = xmldoc.CreateTextNode("1");
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);
						elemente = xmldoc.CreateElement("", "WWW", "");
						xmltext = xmldoc.CreateTextNode("ff");
						elemente.AppendChild(xmltext);
						firm.AppendChild(elemente);

						for (int i = 1; i < bits8.Length; i++)
						{

							detalii8 = bits8[i].Split('~');
							adresa8 = bits7[i].Split('~');

							firm = xmldoc.CreateElement("", "Firma005", "");
							firme.AppendChild(firm);
							elemente = xmldoc.CreateElement("", "X", "");
							xmltext = xmldoc.CreateTextNode(detalii8[0]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Y", "");
							xmltext = xmldoc.CreateTextNode(detalii8[1]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Adresa", "");
							xmltext = xmldoc.CreateTextNode(adresa8[2] + ";;4;");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Nume", "");
							xmltext = xmldoc.CreateTextNode(adresa8[0]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Tip", "");
							xmltext = xmldoc.CreateTextNode("Sediu central");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Telefon", "");
							xmltext = xmldoc.CreateTextNode(adresa8[1]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Id", "");
							xmltext = xmldoc.CreateTextNode("1");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "Sigla", "");
							xmltext = xmldoc.CreateTextNode("1");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente = xmldoc.CreateElement("", "WWW", "");
							xmltext = xmldoc.CreateTextNode("ff");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);

						}
						xmldoc.Save(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "noduri.xml");
						axShockwaveFlash1.SetVariable("_root.temp", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "noduri.xml");
						axShockwaveFlash1.SetVariable("_root.varxml", "gata");
						break;
						#endregion
				}
			}
			else
			{
				// Shows a Romanian warning and closes the form from inside its own Load handler.
				// No XML is written and no movie variable is set.
				System.Windows.Forms.MessageBox.Show("Fisierul fencing_puncte.swf fost mutat din directorul aplicatiei sau a fost redenumit." +
					"\nPana la remedierea acestui fapt nu puteti folosi geofencing-ul");
				Close();
			}
		}
	}
}
