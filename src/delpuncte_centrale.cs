/*
 * A Windows Forms dialog that deletes central points from the list shown in its parent form. It
 * works in one of four modes: the selected row, every row, rows of a chosen type, or rows from a
 * chosen map. Each deleted row is passed by its first column to the parent's del_client and
 * removed from the parent's listView1. The remaining rows are then written back to
 * clienti_centrali.txt in the current directory, 21 tab-separated columns per line. On
 * construction the dialog reads the saved language and relabels its controls by replacing matching
 * texts across the whole control tree.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.IO;

namespace SELNODEX
{
	public class delpuncte_centrale : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
        internal Joaqs.UI.XpButton xpButton1;
        internal Joaqs.UI.XpRadioButton selected;
        internal Joaqs.UI.XpRadioButton all;
        internal Joaqs.UI.XpRadioButton type;
        internal Joaqs.UI.XpComboBox tipuri;
        internal Joaqs.UI.XpRadioButton map;
        internal Joaqs.UI.XpComboBox harti;
        /// <summary>
        /// Starts as "romana"; setlanguage replaces it with the value read from setari_curente.txt.
        /// </summary>
        internal string limbaj = "romana";
        /// <summary>
        /// Column offset into meniu.txt for the current language. It stays 0 when the language is
        /// "romana" or is not listed, and then no relabelling is done.
        /// </summary>
        internal int index_limbaj = 0;

        /// <summary>
        /// Parent form whose listView1 and del_client the delete button works on. It is assigned
        /// after setlanguage runs, which is fine because setlanguage does not touch it.
        /// </summary>
        private geofpunctecentrale parinte = null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public delpuncte_centrale(geofpunctecentrale parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Mode 0 loads the saved language. It must follow InitializeComponent because it
			// rewrites the texts of the controls created there.
			this.setlanguage(0, "", "");
			this.parinte = parinte;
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.selected = new Joaqs.UI.XpRadioButton();
            this.all = new Joaqs.UI.XpRadioButton();
            this.type = new Joaqs.UI.XpRadioButton();
            this.map = new Joaqs.UI.XpRadioButton();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.tipuri = new Joaqs.UI.XpComboBox();
            this.harti = new Joaqs.UI.XpComboBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.selected);
            this.panel1.Controls.Add(this.all);
            this.panel1.Controls.Add(this.type);
            this.panel1.Controls.Add(this.map);
            this.panel1.Location = new System.Drawing.Point(6, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(104, 98);
            this.panel1.TabIndex = 0;
            // 
            // selected
            // 
            this.selected.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
            this.selected.Checked = true;
            this.selected.Location = new System.Drawing.Point(4, 4);
            this.selected.Name = "selected";
            this.selected.Size = new System.Drawing.Size(98, 24);
            this.selected.TabIndex = 0;
            this.selected.TabStop = true;
            this.selected.Text = "Selected";
            this.selected.UseVisualStyleBackColor = false;
            // 
            // all
            // 
            this.all.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
            this.all.Location = new System.Drawing.Point(4, 26);
            this.all.Name = "all";
            this.all.Size = new System.Drawing.Size(98, 24);
            this.all.TabIndex = 0;
            this.all.Text = "All";
            this.all.UseVisualStyleBackColor = false;
            // 
            // type
            // 
            this.type.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
            this.type.Location = new System.Drawing.Point(4, 50);
            this.type.Name = "type";
            this.type.Size = new System.Drawing.Size(98, 24);
            this.type.TabIndex = 0;
            this.type.Text = "Type";
            this.type.UseVisualStyleBackColor = false;
            this.type.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
            // 
            // map
            // 
            this.map.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
            this.map.Location = new System.Drawing.Point(4, 74);
            this.map.Name = "map";
            this.map.Size = new System.Drawing.Size(98, 24);
            this.map.TabIndex = 0;
            this.map.Text = "Map";
            this.map.UseVisualStyleBackColor = false;
            this.map.CheckedChanged += new System.EventHandler(this.map_CheckedChanged);
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(96, 126);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(101, 24);
            this.xpButton1.TabIndex = 2;
            this.xpButton1.Text = "Delete";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // tipuri
            // 
            this.tipuri.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
            this.tipuri.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tipuri.Location = new System.Drawing.Point(116, 62);
            this.tipuri.Name = "tipuri";
            this.tipuri.Size = new System.Drawing.Size(170, 21);
            this.tipuri.TabIndex = 3;
            this.tipuri.Visible = false;
            // 
            // harti
            // 
            this.harti.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
            this.harti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.harti.Location = new System.Drawing.Point(116, 86);
            this.harti.Name = "harti";
            this.harti.Size = new System.Drawing.Size(170, 21);
            this.harti.TabIndex = 3;
            this.harti.Visible = false;
            // 
            // delpuncte_centrale
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(292, 151);
            this.Controls.Add(this.tipuri);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.harti);
            this.Name = "delpuncte_centrale";
            this.Text = "Delete central points";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		
		/// <summary>
		/// Recursively replaces every text exactly equal to oldt with newt, on ctrl itself and on
		/// all of its descendants. It also handles menu strip items and list view column headers,
		/// which are not in Controls and so would not be reached by the recursion. The match is
		/// case-sensitive. Each child is tested here and again at the top of its own recursive
		/// call; the second test finds nothing, since the text is already newt.
		/// </summary>
		public void ProcessControls(Control ctrl,string oldt,string newt)
		{
			if (ctrl.Text == oldt) ctrl.Text = newt; 
			foreach (Control c in ctrl.Controls)
			{
				if (c.Text==oldt) c.Text = newt;
				// Menu strips are detected by a substring of the lowercased full type name rather
				// than by a type check, and their items are handed to SetToolStripItems.
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>=0) SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
				if (c.GetType().ToString().ToLower().IndexOf("listview")>=0) foreach(ColumnHeader coll in ((ListView)c).Columns) if (coll.Text==oldt) coll.Text = newt; 
				ProcessControls(c,oldt,newt);
			}
		}
		/// <summary>
		/// Walks a tool strip item collection and its nested drop-downs, replacing matching texts.
		/// Entries that are not ToolStripMenuItem, such as separators, are skipped.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
				foreach (object o in dropDownItems)
				{
					ToolStripMenuItem i = o as ToolStripMenuItem;
					if (i != null)
					{
						if (i.Text == oldt) i.Text = newt;
						if (i.HasDropDownItems)	this.SetToolStripItems(i.DropDownItems, oldt,newt);
					}
				}
			}
			catch(Exception e)
			{
				// Any exception stops the walk of this collection and is only reported in a
				// message box, so the caller continues.
				MessageBox.Show(e.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}
		/// <summary>
		/// With tip 0 it reads the stored language and translates from the base column of
		/// meniu.txt. With any other tip it retranslates from language oldL to language newL,
		/// looking both up in limbaje.txt.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL)
		{
			if (tip == 0)
			{
				if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt"))
				{
					StreamReader sR = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
					string input = null;
					while ((input=sR.ReadLine())!=null)
					{
						// The line must start with "Limbaj:" and be longer than 8 characters.
						// Substring(7) keeps what follows the colon; for example,
						// "Limbaj:\tenglish" gives "english" after trimming.
						if (input.IndexOf("Limbaj:")==0 && input.Length > 8)
						{
							limbaj = input.Substring(7).Trim().Trim('\t');
							if (limbaj != "romana")
							{
								if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt"))
								{
									StreamReader sR2 = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
									string input2 = null;
									string[] item2 = null;
									while ((input2=sR2.ReadLine())!=null)
									{
										item2 = input2.Split('\t');
										// limbaje.txt lines are "index<TAB>name". The first line
										// whose name matches sets index_limbaj; a non-numeric
										// index makes int.Parse throw.
										if (item2.Length > 1 && item2[1]==limbaj){index_limbaj = int.Parse(item2[0]); break;}
									}
									sR2.Close();
								}
								// Without a positive index there is no translation column to use,
								// so meniu.txt is not read.
								if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
								{
									StreamReader sR2 = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
									string input2 = null;
									string[] item2 = null;
									while ((input2=sR2.ReadLine())!=null)
									{
										item2 = input2.Split('\t');
										// Column 3 is matched against the current control texts
										// and column index_limbaj+3 supplies the replacement. For
										// example, with index_limbaj 2 a line needs at least 6
										// columns, and item2[3] is replaced by item2[5].
										if (item2.Length > index_limbaj+3) ProcessControls(this,item2[3],item2[index_limbaj+3]);
									}
									sR2.Close();
								}
							}
						}
					}
					sR.Close();
				}
			}
			else
			{
				// Switching to the same language does nothing.
				if (oldL != newL)
				{
					if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt"))
					{
						StreamReader sR = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
						string input = null;
						string[] item = null;
						// Old and New start at -1, so a language missing from limbaje.txt leaves
						// its value negative and blocks the relabelling below.
						int Old = -1;
						int New = -1;
						while ((input=sR.ReadLine())!=null)
						{
							item = input.Split('\t');
							// Because of the else, a line that matches oldL is never also tested
							// against newL. When a name appears on several lines, the last match
							// wins.
							if (item.Length > 1 && item[1]==oldL){Old = int.Parse(item[0]);} else if (item.Length > 1 && item[1]==newL){New = int.Parse(item[0]);}
						}
						sR.Close();
						if (Old >= 0 && New >= 0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
						{
							StreamReader sR2 = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
							string input2 = null;
							string[] item2 = null;
							while ((input2=sR2.ReadLine())!=null)
							{
								item2 = input2.Split('\t');
								// For example, Old 0 and New 2 require more than 5 columns and
								// replace item2[3] with item2[5]. Lines too short for either
								// column are skipped.
								if (item2.Length > Math.Max(Old, New)+3) ProcessControls(this,item2[Old+3],item2[New+3]);
							}
							sR2.Close();
						}
					}
				}
			}
		}
		
		
		/// <summary>
		/// Deletes according to the checked radio button, then rewrites clienti_centrali.txt from
		/// the rows left in the parent's list.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			if (selected.Checked)
			{
				if (parinte.listView1.SelectedItems.Count < 1)
				{
					MessageBox.Show("You have no item selected");
				}
				else
				{
					// Only the first selected row is deleted, even when several are selected.
					// del_client receives the row's first column before the row is removed.
					parinte.del_client(parinte.listView1.SelectedItems[0].SubItems[0].Text);
					parinte.listView1.Items.RemoveAt(parinte.listView1.SelectedIndices[0]);
					// CreateText truncates the file, so it ends up holding exactly the remaining
					// rows. Every row must have at least 21 subitems, or the indexing below
					// throws.
					StreamWriter s = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt");
					try
					{
						for(int i=0; i<parinte.listView1.Items.Count; i++)
						{
							s.WriteLine(parinte.listView1.Items[i].SubItems[0].Text+"\t"+parinte.listView1.Items[i].SubItems[1].Text+"\t"+parinte.listView1.Items[i].SubItems[2].Text+"\t"+parinte.listView1.Items[i].SubItems[3].Text+"\t"+parinte.listView1.Items[i].SubItems[4].Text+"\t"+parinte.listView1.Items[i].SubItems[5].Text+"\t"+parinte.listView1.Items[i].SubItems[6].Text+"\t"+parinte.listView1.Items[i].SubItems[7].Text+"\t"+parinte.listView1.Items[i].SubItems[8].Text+"\t"+parinte.listView1.Items[i].SubItems[9].Text+"\t"+parinte.listView1.Items[i].SubItems[10].Text+"\t"+parinte.listView1.Items[i].SubItems[11].Text+"\t"+parinte.listView1.Items[i].SubItems[12].Text+"\t"+parinte.listView1.Items[i].SubItems[13].Text+"\t"+parinte.listView1.Items[i].SubItems[14].Text+"\t"+parinte.listView1.Items[i].SubItems[15].Text+"\t"+parinte.listView1.Items[i].SubItems[16].Text+"\t"+parinte.listView1.Items[i].SubItems[17].Text+"\t"+parinte.listView1.Items[i].SubItems[18].Text+"\t"+parinte.listView1.Items[i].SubItems[19].Text+"\t"+parinte.listView1.Items[i].SubItems[20].Text);
							s.Flush();
						}
					}
					finally
					{
						// The finally block closes the writer even when a write throws, so the
						// file handle is not left open.
						if (s != null) ((IDisposable)s).Dispose();
					}
					MessageBox.Show("The point was deleted");
				}
			}
			else if (all.Checked)
			{
				if (MessageBox.Show("You really want to delete all central points?", "My Application", MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
				{
					// del_client runs for every row first; the list is then cleared. The rewrite
					// loop therefore writes nothing and leaves clienti_centrali.txt empty.
					for(int i=0; i<parinte.listView1.Items.Count; i++)
					{
						parinte.del_client(parinte.listView1.Items[i].SubItems[0].Text);
					}
					parinte.listView1.Items.Clear();
					using(StreamWriter s = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt"))
					{
						for(int i=0; i<parinte.listView1.Items.Count; i++)
						{
							s.WriteLine(parinte.listView1.Items[i].SubItems[0].Text+"\t"+parinte.listView1.Items[i].SubItems[1].Text+"\t"+parinte.listView1.Items[i].SubItems[2].Text+"\t"+parinte.listView1.Items[i].SubItems[3].Text+"\t"+parinte.listView1.Items[i].SubItems[4].Text+"\t"+parinte.listView1.Items[i].SubItems[5].Text+"\t"+parinte.listView1.Items[i].SubItems[6].Text+"\t"+parinte.listView1.Items[i].SubItems[7].Text+"\t"+parinte.listView1.Items[i].SubItems[8].Text+"\t"+parinte.listView1.Items[i].SubItems[9].Text+"\t"+parinte.listView1.Items[i].SubItems[10].Text+"\t"+parinte.listView1.Items[i].SubItems[11].Text+"\t"+parinte.listView1.Items[i].SubItems[12].Text+"\t"+parinte.listView1.Items[i].SubItems[13].Text+"\t"+parinte.listView1.Items[i].SubItems[14].Text+"\t"+parinte.listView1.Items[i].SubItems[15].Text+"\t"+parinte.listView1.Items[i].SubItems[16].Text+"\t"+parinte.listView1.Items[i].SubItems[17].Text+"\t"+parinte.listView1.Items[i].SubItems[18].Text+"\t"+parinte.listView1.Items[i].SubItems[19].Text+"\t"+parinte.listView1.Items[i].SubItems[20].Text);
							s.Flush();
						}
					}
					MessageBox.Show("All points was deleted");
				}
			}
			else if (type.Checked)
			{
				if (tipuri.SelectedIndex < 0)
				{
					MessageBox.Show("Nu aveti nici un tip de punct selectat!");
				}
				else
				{
					if (MessageBox.Show("You really want to delete all points of "+tipuri.Text+" type?", "My Application", MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
					{
						// The loop runs backwards so that RemoveAt(i) shifts only rows already
						// visited.
						for(int i=parinte.listView1.Items.Count-1; i>=0; i--)
						{
							// Column 8 holds the type and is compared with the chosen type
							// ignoring case; for example, "Depot" matches "depot".
							if (parinte.listView1.Items[i].SubItems[8].Text.ToLower() == tipuri.Text.ToLower())
							{
								parinte.del_client(parinte.listView1.Items[i].SubItems[0].Text);
								parinte.listView1.Items.RemoveAt(i);
							}
						}
						using(StreamWriter s = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt"))
						{
							for(int i=0; i<parinte.listView1.Items.Count; i++)
							{
								s.WriteLine(parinte.listView1.Items[i].SubItems[0].Text+"\t"+parinte.listView1.Items[i].SubItems[1].Text+"\t"+parinte.listView1.Items[i].SubItems[2].Text+"\t"+parinte.listView1.Items[i].SubItems[3].Text+"\t"+parinte.listView1.Items[i].SubItems[4].Text+"\t"+parinte.listView1.Items[i].SubItems[5].Text+"\t"+parinte.listView1.Items[i].SubItems[6].Text+"\t"+parinte.listView1.Items[i].SubItems[7].Text+"\t"+parinte.listView1.Items[i].SubItems[8].Text+"\t"+parinte.listView1.Items[i].SubItems[9].Text+"\t"+parinte.listView1.Items[i].SubItems[10].Text+"\t"+parinte.listView1.Items[i].SubItems[11].Text+"\t"+parinte.listView1.Items[i].SubItems[12].Text+"\t"+parinte.listView1.Items[i].SubItems[13].Text+"\t"+parinte.listView1.Items[i].SubItems[14].Text+"\t"+parinte.listView1.Items[i].SubItems[15].Text+"\t"+parinte.listView1.Items[i].SubItems[16].Text+"\t"+parinte.listView1.Items[i].SubItems[17].Text+"\t"+parinte.listView1.Items[i].SubItems[18].Text+"\t"+parinte.listView1.Items[i].SubItems[19].Text+"\t"+parinte.listView1.Items[i].SubItems[20].Text);
								s.Flush();
							}
						}
						MessageBox.Show("All points of "+tipuri.Text+" type was deleted");
					}
				}
			}
			else if (map.Checked)
			{
				if (harti.SelectedIndex < 0)
				{
					MessageBox.Show("Nu aveti nici harta selectata!");
				}
				else
				{
					if (MessageBox.Show("You really want to delete all points from "+harti.Text+" map?", "My Application", MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
					{
						for(int i=parinte.listView1.Items.Count-1; i>=0; i--)
						{
							// Column 1 holds the map name and is compared with the chosen map
							// ignoring case, in the same way as the type branch.
							if (parinte.listView1.Items[i].SubItems[1].Text.ToLower() == harti.Text.ToLower())
							{
								parinte.del_client(parinte.listView1.Items[i].SubItems[0].Text);
								parinte.listView1.Items.RemoveAt(i);
							}
						}
						using(StreamWriter s = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt"))
						{
							for(int i=0; i<parinte.listView1.Items.Count; i++)
							{
								s.WriteLine(parinte.listView1.Items[i].SubItems[0].Text+"\t"+parinte.listView1.Items[i].SubItems[1].Text+"\t"+parinte.listView1.Items[i].SubItems[2].Text+"\t"+parinte.listView1.Items[i].SubItems[3].Text+"\t"+parinte.listView1.Items[i].SubItems[4].Text+"\t"+parinte.listView1.Items[i].SubItems[5].Text+"\t"+parinte.listView1.Items[i].SubItems[6].Text+"\t"+parinte.listView1.Items[i].SubItems[7].Text+"\t"+parinte.listView1.Items[i].SubItems[8].Text+"\t"+parinte.listView1.Items[i].SubItems[9].Text+"\t"+parinte.listView1.Items[i].SubItems[10].Text+"\t"+parinte.listView1.Items[i].SubItems[11].Text+"\t"+parinte.listView1.Items[i].SubItems[12].Text+"\t"+parinte.listView1.Items[i].SubItems[13].Text+"\t"+parinte.listView1.Items[i].SubItems[14].Text+"\t"+parinte.listView1.Items[i].SubItems[15].Text+"\t"+parinte.listView1.Items[i].SubItems[16].Text+"\t"+parinte.listView1.Items[i].SubItems[17].Text+"\t"+parinte.listView1.Items[i].SubItems[18].Text+"\t"+parinte.listView1.Items[i].SubItems[19].Text+"\t"+parinte.listView1.Items[i].SubItems[20].Text);
								s.Flush();
							}
						}
						MessageBox.Show("All central points from "+harti.Text+" type was deleted");
					}
				}
			}
			else
			{
				// This message is shown when none of the four mode buttons is checked.
				MessageBox.Show("Nu ati bifat nici un tip de stergere");
			}
		}

		/// <summary>
		/// Runs whenever the type button's checked state changes, so the type combo box is visible
		/// only while that mode is chosen.
		/// </summary>
		private void type_CheckedChanged(object sender, System.EventArgs e)
		{
			if (type.Checked)
			{
				tipuri.Visible = true;
			}
			else
			{
				tipuri.Visible = false;
			}
		}

		/// <summary>
		/// Runs whenever the map button's checked state changes, so the map combo box is visible
		/// only while that mode is chosen.
		/// </summary>
		private void map_CheckedChanged(object sender, System.EventArgs e)
		{
			if (map.Checked)
			{
				harti.Visible = true;
			}
			else
			{
				harti.Visible = false;
			}
		}
	}
}
