/*
 * Shows a stock list for a parent Edit_puncte_centrale form, with columns for object, unit,
 * quantity, unit value and details. The constructor builds the controls and then translates their
 * captions from tab-separated files in the working directory's config folder, which
 * ProcessControls applies across the whole control tree. Edit opens the selected row in a
 * detobiect_central dialog, and Delete zeroes the row instead of removing it. Save turns every row
 * whose quantity is not "0" into one string and writes it to the parent text box chosen by
 * proprietate, which the caller sets beforehand.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

namespace SELNODEX
{
	public class detstoc_central : System.Windows.Forms.Form
	{
		
		internal System.Windows.Forms.ListView listView1;
        /// <summary>
        /// Defaults to "romana" and is replaced by the "Limbaj:" value from setari_curente.txt when
        /// setlanguage runs.
        /// </summary>
        internal string limbaj = "romana";
        /// <summary>
        /// Column offset into meniu.txt for the current language; while it stays 0, captions are
        /// left as they are.
        /// </summary>
        internal int index_limbaj = 0;
        private Joaqs.UI.XpButton xpButton1;
        private Joaqs.UI.XpButton xpButton2;
        private Joaqs.UI.XpButton xpButton3;
        private Joaqs.UI.XpButton xpButton4;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        internal Edit_puncte_centrale parinte = null;
        /// <summary>
        /// Selects which of the parent's p1..p10 boxes Save writes to; the default -1 matches no
        /// case, so Save then changes nothing.
        /// </summary>
        internal int proprietate = -1;

		private System.ComponentModel.Container components = null;

		public detstoc_central(Edit_puncte_centrale parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent so the controls and column headers it renames already
			// exist; it does not use parinte, which is assigned afterwards.
			setlanguage( 0, "", "" );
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
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.xpButton3 = new Joaqs.UI.XpButton();
            this.xpButton4 = new Joaqs.UI.XpButton();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(2, 2);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(746, 240);
            this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Obiect";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "UM";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Cantitate";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Val. unit.";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Detalii";
            this.columnHeader5.Width = 300;
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(267, 248);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(107, 22);
            this.xpButton1.TabIndex = 1;
            this.xpButton1.Text = "Edit";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(374, 248);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(107, 22);
            this.xpButton2.TabIndex = 1;
            this.xpButton2.Text = "Delete";
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // xpButton3
            // 
            this.xpButton3.Location = new System.Drawing.Point(533, 248);
            this.xpButton3.Name = "xpButton3";
            this.xpButton3.Size = new System.Drawing.Size(107, 22);
            this.xpButton3.TabIndex = 1;
            this.xpButton3.Text = "Save";
            this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
            // 
            // xpButton4
            // 
            this.xpButton4.Location = new System.Drawing.Point(641, 248);
            this.xpButton4.Name = "xpButton4";
            this.xpButton4.Size = new System.Drawing.Size(107, 22);
            this.xpButton4.TabIndex = 1;
            this.xpButton4.Text = "Close";
            this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
            // 
            // detstoc_central
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(748, 273);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.xpButton3);
            this.Controls.Add(this.xpButton4);
            this.Name = "detstoc_central";
            this.Text = "Detalii stoc client";
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Replaces any Text equal to oldt with newt on ctrl and every descendant, including menu
		/// strip items and list view column headers. Children are tested here and again in their
		/// own recursive call, which is harmless because after the first swap their text no longer
		/// equals oldt unless newt equals oldt.
		/// </summary>
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			if(ctrl.Text == oldt)
				ctrl.Text = newt;
			foreach(Control c in ctrl.Controls) 
			{
				
				if(c.Text == oldt)
					c.Text = newt;
				if(c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
					SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
				if(c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
				{
					foreach(ColumnHeader ch in ((ListView)c).Columns)
					{
						if(ch.Text == oldt)
							ch.Text = newt;
					}
				}
				ProcessControls(c, oldt, newt);
			}
		}


		/// <summary>
		/// Walks menu items recursively and skips entries that are not ToolStripMenuItem; any
		/// exception is shown in a message box and ends the walk.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
				foreach (var o in dropDownItems)
				{
					ToolStripMenuItem item2 = o as ToolStripMenuItem;
					if (item2 != null)
					{
						if (item2.Text == oldt)
							item2.Text = newt;
						if (item2.HasDropDownItems) this.SetToolStripItems(item2.DropDownItems, oldt, newt);
					}
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}


		/// <summary>
		/// With tip 0 it loads the saved language at startup; any other tip retranslates the form
		/// from language oldL to newL.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL)
		{
			if(tip == 0)
			{
				if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt"))
				{
					StreamReader ifc = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt");
					string linec = null;
					while((linec = ifc.ReadLine()) != null)
					{
						// Substring(7) drops the "Limbaj:" prefix, so a line such as "Limbaj: X"
						// gives "X" after trimming.
						if(linec.IndexOf("Limbaj:") == 0 && linec.Length > 8)
						{
							limbaj = linec.Substring(7).Trim().Trim('\t');
							if(limbaj != "romana")
							{
								if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt"))
								{
									StreamReader ifs = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
									string lines = null;
									string[] regs = null;
									while((lines = ifs.ReadLine()) != null)
									{
										regs = lines.Split('\t');
										// Each limbaje.txt line is "index<TAB>name"; the first
										// line matching the name sets index_limbaj. int.Parse
										// throws if that index is not a number.
										if(regs.Length > 1 && regs[1] == limbaj)
										{
											index_limbaj = int.Parse(regs[0]);
											break;
										}
									}
									ifs.Close();
								}
								if(index_limbaj > 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt"))
								{
									StreamReader ifs = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
									string lines = null;
									string[] regs = null;
									while((lines = ifs.ReadLine()) != null)
									{
										regs = lines.Split('\t');
										// Column 3 of meniu.txt holds the base caption and column
										// index+3 its translation, so index 2 reads column 5.
										// Lines too short for that column are skipped.
										if(regs.Length > index_limbaj + 3)
											ProcessControls(this, regs[3], regs[index_limbaj + 3]);
									}
									ifs.Close();
								}
							}
						}
					}
					ifc.Close();
				}
			}
			else
			{
				// If the two languages are the same, nothing is read or changed.
				if(oldL != newL)
				{
					if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt"))
					{
						StreamReader ifs = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
						string lines = null;
						string[] regs = null;
						int oldindex = -1;
						int newindex = -1;
						while((lines = ifs.ReadLine()) != null)
						{
							regs = lines.Split('\t');
							// Because of the else-if, a line that matches oldL is not also checked
							// for newL; the loop does not break, so the last match for each name
							// wins.
							if(regs.Length > 1 && regs[1] == oldL)
							{
								oldindex = int.Parse(regs[0]);
							}
							else if(regs.Length > 1 && regs[1] == newL)
							{
								newindex = int.Parse(regs[0]);
							}
						}
						ifs.Close();
						// Both languages must be found. An index of 0 maps to column 3, the base
						// caption itself.
						if(oldindex >= 0 && newindex >= 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt"))
						{
							StreamReader ifs2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
							string lines2 = null;
							string[] regs2 = null;
							while((lines2 = ifs2.ReadLine()) != null)
							{
								regs2 = lines2.Split('\t');
								// The line must have enough columns for the larger of the two
								// indexes.
								if(regs2.Length > Math.Max(oldindex, newindex) + 3)
									ProcessControls(this, regs2[oldindex + 3], regs2[newindex + 3]);
							}
							ifs2.Close();
						}
					}
				}
			}
		}

        private void xpButton3_Click(object sender, EventArgs e)
        {
			string str = "";
			for(int i = 0;i < listView1.Items.Count;i ++)
			{
				// Rows whose quantity is "0", which Delete produces, are left out. Two kept rows A
				// and B give "A0~A1~A2~A3~A4#B0~B1~B2~B3~B4", and an empty list gives "".
				if(listView1.Items[i].SubItems[2].Text != "0")
					str = str + (str.Length > 0 ? "#" : "") +  listView1.Items[i].SubItems[0].Text + "~" + listView1.Items[i].SubItems[1].Text + "~" + listView1.Items[i].SubItems[2].Text + "~" + listView1.Items[i].SubItems[3].Text + "~" + listView1.Items[i].SubItems[4].Text;
			}
			// The int is matched as text; only values 1 to 10 write a box.
			switch(proprietate.ToString())
			{
				case "1":
					parinte.p1.Text = str;
					break;
				case "2":
					parinte.p2.Text = str;
					break;
				case "3":
					parinte.p3.Text = str;
					break;
				case "4":
					parinte.p4.Text = str;
					break;
				case "5":
					parinte.p5.Text = str;
					break;
				case "6":
					parinte.p6.Text = str;
					break;
				case "7":
					parinte.p7.Text = str;
					break;
				case "8":
					parinte.p8.Text = str;
					break;
				case "9":
					parinte.p9.Text = str;
					break;
				case "10":
					parinte.p10.Text = str;
					break;
			}
        }

        private void xpButton1_Click(object sender, EventArgs e)
        {
            // MultiSelect is false, so the only other case is no selection, which shows the
            // warning.
            if (listView1.SelectedItems.Count == 1)
            {
                // Passes this form to the dialog, copies the five columns of the selected row into
                // its fields and shows it modally.
                detobiect_central f = new detobiect_central(this);
                f.denumire.Text = listView1.SelectedItems[0].SubItems[0].Text;
                f.um.Text = listView1.SelectedItems[0].SubItems[1].Text;
                f.cantitate.Text = listView1.SelectedItems[0].SubItems[2].Text;
                f.valoare.Text = listView1.SelectedItems[0].SubItems[3].Text;
                f.detalii.Text = listView1.SelectedItems[0].SubItems[4].Text;
                f.ShowDialog();
            }
            else
            {
                MessageBox.Show("Nu ati selectat nici un obiect");
            }
        }

        private void xpButton2_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 1)
            {
                // The row stays in the list; a quantity of "0" is what makes Save omit it.
                listView1.SelectedItems[0].SubItems[2].Text = "0";
                listView1.SelectedItems[0].SubItems[3].Text = "0";
                listView1.SelectedItems[0].SubItems[4].Text = "";
            }
            else
            {
                MessageBox.Show("Nu ati selectat nici un obiect");
            }
        }

        private void xpButton4_Click(object sender, EventArgs e)
        {
            // Closes without saving; only the Save button writes to the parent.
            this.Close();
        }
    }
}
