/*
 * Shows a small WinForms dialog that asks for the name of a new central geofence and adds it to
 * the combo box of the owning geof_centrale form. After its controls are laid out, the constructor
 * relabels them from tab-separated text files under the config folder of the current directory,
 * matching each label by its current text. The Add handler trims the name and rejects it if it is
 * empty or already in the parent's cbx_geof list. It then asks the parent's verificaregeof, and
 * only a reply containing "R:NU" adds and selects the name and closes the dialog.
 */
using System;
using Joaqs.UI;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;

namespace SELNODEX {

	public class newgeof_central : System.Windows.Forms.Form {
		
		


		/// <summary>
		/// Holds the typed name; the Add handler trims it in place, so the list entry and the
		/// comparisons use the trimmed text.
		/// </summary>
		internal Joaqs.UI.InputTextBox nume;
		
		

        private Joaqs.UI.InputTextBox inputTextBox2;
        private Joaqs.UI.XpButton xpButton1;
        private Joaqs.UI.XpButton xpButton2;
        private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Translation runs before parinte is assigned, which works because setlanguage never reads
		/// parinte; the Add handler does dereference it, so it must not be null.
		/// </summary>
		public newgeof_central(geof_centrale parinte) {			
			InitializeComponent();
			setlanguage(0,"","");
            this.parinte = parinte;
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
                if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			nume = new Joaqs.UI.InputTextBox();
			inputTextBox2 = new Joaqs.UI.InputTextBox();
			xpButton1 = new Joaqs.UI.XpButton();
			xpButton2 = new Joaqs.UI.XpButton();
			SuspendLayout();

            nume.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
			nume.Location = new System.Drawing.Point(117, 4);
			nume.Name = "nume";
			nume.Size = new System.Drawing.Size(232, 20);
			nume.TabIndex = 0;

            inputTextBox2.Location = new System.Drawing.Point(2, 4);
            inputTextBox2.Name = "inputTextBox2";
            inputTextBox2.ReadOnly = true;
            inputTextBox2.Size = new System.Drawing.Size(114, 20);
            inputTextBox2.TabIndex = 1;
            inputTextBox2.Text = "Name";

            xpButton1.Location = new System.Drawing.Point(177, 29);
            xpButton1.Name = "xpButton1";
            xpButton1.Size = new System.Drawing.Size(89, 24);
            xpButton1.TabIndex = 2;
            xpButton1.Text = "Cancel";
            xpButton1.Click += new System.EventHandler(xpButton1_Click);

            xpButton2.Location = new System.Drawing.Point(87, 29);
            xpButton2.Name = "xpButton2";
            xpButton2.Size = new System.Drawing.Size(89, 24);
            xpButton2.TabIndex = 2;
            xpButton2.Text = "Add";
            xpButton2.Click += new System.EventHandler(xpButton2_Click);

            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			BackColor = System.Drawing.Color.White;
			ClientSize = new System.Drawing.Size(352, 55);
			Controls.Add(xpButton1);
			                                        Controls.Add(inputTextBox2);
			Controls.Add(nume);
                                                    Controls.Add(xpButton2);
			Name = "newgeof_central";
			Text = "Add central geofence";
			ResumeLayout(false);
			PerformLayout();
			 
		}
		
		/// <summary>
		/// Replaces text that exactly equals oldt with newt on ctrl and, recursively, on every
		/// child control, on MenuStrip items and on ListView column headers; anything whose text
		/// differs even slightly is left alone.
		/// </summary>
		public void ProcessControls(Control ctrl, String oldt, String newt) 
		{
			if (ctrl.Text == oldt)
				ctrl.Text=newt;
			foreach (Control c in ctrl.Controls) 
			{
				if (c.Text == oldt) c.Text = newt;
				// Controls are recognised by their lower-cased type name containing "menustrip" or
				// "listview", not by an is-check.
				if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
					this.SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
				if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
				{
					foreach(ColumnHeader col in ((ListView)c).Columns)
						if (col.Text == oldt)
							col.Text = newt;
				}
				ProcessControls(c, oldt, newt);
			}
										
		}

		/// <summary>
		/// Walks a menu item collection depth-first and touches only ToolStripMenuItem entries; any
		/// exception is reported in a message box instead of being thrown to the caller.
		/// </summary>
		void SetToolStripItems(ToolStripItemCollection dropDownItems, String oldt, String newt)
		{
			try
			{
				foreach (object item in dropDownItems)
				{
					ToolStripMenuItem toolStripMenuItem = item as ToolStripMenuItem;
					if (toolStripMenuItem != null)
					{
						if  (toolStripMenuItem.Text ==  oldt)
							toolStripMenuItem.Text =  newt;
						if (toolStripMenuItem.HasDropDownItems)
						{
							this.SetToolStripItems(toolStripMenuItem.DropDownItems, oldt, newt);
						}
					}
				}
			}catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message,"SetToolStripItems",
					System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}



		/// <summary>
		/// With the default "romana" no relabeling happens, and index_limbaj stays 0 unless
		/// limbaje.txt maps the configured language to a number.
		/// </summary>
		internal String limbaj="romana";
		internal int index_limbaj=0;
	        internal geof_centrale parinte=null;

		/// <summary>
		/// With tip 0 it applies the language named in setari_curente.txt; with any other tip it
		/// converts labels from language oldL to newL.
		/// </summary>
		internal void setlanguage(int tip,String oldL,String newL)
		{					
			if (tip == 0)
			{
				if (File.Exists(Directory.GetCurrentDirectory()
					+ Path.DirectorySeparatorChar
					+ "config"
					+ Path.DirectorySeparatorChar
					+ "setari_curente.txt"
					))
				{
					#region "dechiderea fisier de configurare curent"
					StreamReader fs =  File.OpenText(
						Directory.GetCurrentDirectory() 
						+ Path.DirectorySeparatorChar
						+ "config"
						+ Path.DirectorySeparatorChar
						+ "setari_curente.txt");
					String r = null;
					while ((r=fs.ReadLine())!= null)					
					{
						// The line must start with "Limbaj:" and be longer than 8 characters; the
						// text after the 7-character prefix is trimmed of spaces and tabs, so
						// "Limbaj:\tenglish" gives "english".
						if (r.IndexOf("Limbaj:")==0 && r.Length>8)
						{
							limbaj=r.Substring(7).Trim().Trim(new Char[]{'\t'});
							if (limbaj != "romana")
							{
								if (File.Exists(Directory.GetCurrentDirectory() 
									+ Path.DirectorySeparatorChar 
									+ "config"
									+ Path.DirectorySeparatorChar 
									+ "limbaje.txt"
									))
								{
									StreamReader fs2 =  File.OpenText(
										Directory.GetCurrentDirectory() 
										+ Path.DirectorySeparatorChar 
										+ "config"
										+ Path.DirectorySeparatorChar 
										+ "limbaje.txt");
									String r2 = null;
									String[] v2=null;
									while ((r2=fs2.ReadLine())!= null)					
									{
										// limbaje.txt lines hold a number and a language name
										// separated by a tab; the first matching line wins, and
										// int.Parse throws if its number column is not an integer.
										v2 = r2.Split(new Char[]  {'\t'});
										if (v2.Length>=2 && v2[1] == limbaj) 
										{
											index_limbaj = int.Parse(v2[0]);
											break;
										}
									}
									fs2.Close();
								}
						
								// Only a positive index translates, because index 0 would read
								// column 3 as both the source and the target.
								if (index_limbaj>0)
								if (File.Exists(Directory.GetCurrentDirectory() 
									+ Path.DirectorySeparatorChar 
									+ "config"
									+ Path.DirectorySeparatorChar 
									+ "meniu.txt"
									))
								{					
									StreamReader fs2 =  File.OpenText(
										Directory.GetCurrentDirectory() 
										+ Path.DirectorySeparatorChar 
										+ "config"
										+ Path.DirectorySeparatorChar 
										+ "meniu.txt");
									
									String r2 = null;
									String[] v2 =null;
									while ((r2=fs2.ReadLine())!= null)					
									{
										v2 =  r2.Split(new Char[]{'\t'});
										// Each meniu.txt line maps a label: column 3 holds the text
										// set in the designer and column index_limbaj+3 holds its
										// translation, so index 2 reads column 5. A line with fewer
										// tab-separated columns is skipped.
										if (v2.Length > index_limbaj + 3) ProcessControls(this,v2[3],v2[index_limbaj+3]);
									}
									fs2.Close();
								}
							}
						}
					}
					fs.Close();
					#endregion
				}
			}
			else
			{
				if (oldL!= newL)
				{
					if (File.Exists(Directory.GetCurrentDirectory() 
						+ Path.DirectorySeparatorChar 
						+ "config"
						+ Path.DirectorySeparatorChar 
						+ "limbaje.txt"
						))
					{
						#region "actualizare pentru limba aleasa"
						StreamReader fs =  File.OpenText(
							Directory.GetCurrentDirectory() 
							+ Path.DirectorySeparatorChar 
							+ "config"
							+ Path.DirectorySeparatorChar 
							+ "limbaje.txt");
						String r = null;
						String[] v=null;
						Int32 oldindex_limbaj =-1;Int32 newindex_limbaj=-1;
						while ((r=fs.ReadLine())!= null)					
						{
							v = r.Split(new Char[]  {'\t'});
							// Unlike the tip 0 loop, this one does not stop early, so the last
							// line matching each name decides its index.
							if (v.Length >=2 && v[1] == oldL) 
								oldindex_limbaj = int.Parse(v[0]);
							else
								if (v.Length >=2 && v[1] == newL) 
								newindex_limbaj = int.Parse(v[0]);
						}
						fs.Close();
						// Both languages must be found; an index of 0 is allowed here, so column 3
						// can serve as either side.
						if (oldindex_limbaj >= 0 && newindex_limbaj >=0)
						if (File.Exists(Directory.GetCurrentDirectory() 
							+ Path.DirectorySeparatorChar 
							+ "config"
							+ Path.DirectorySeparatorChar 
							+ "meniu.txt"
							))
						{					
							StreamReader fs2 =  File.OpenText(Directory.GetCurrentDirectory() 
								+ Path.DirectorySeparatorChar 
								+ "config"
								+ Path.DirectorySeparatorChar 
								+ "meniu.txt");
							String r2 = null;
							String[] v2 =null;
							while ((r2=fs2.ReadLine())!= null)					
							{
								v2 =  r2.Split(new Char[]{'\t'});
								// For example, old index 1 and new index 2 need more than 5
								// columns and replace text equal to column 4 with column 5; this
								// works only if the controls currently show the old language's
								// text exactly.
								if (v2.Length > Math.Max(oldindex_limbaj, newindex_limbaj) + 3) ProcessControls(this,v2[oldindex_limbaj+3],v2[newindex_limbaj+3]);
							}
							fs2.Close();
						}
						#endregion
					}
				}
			}			
		}


        ////////////////////////////////////////////////////////////////
        // buton cancel


        private void xpButton1_Click(object sender, System.EventArgs e)
        {
            // Closes without changing the parent form.
            this.Close();
        }


        ////////////////////////////////////////////////////////////////
        // buton adaugare
        //////////////////////////////////////////////////////////////// 


        private void xpButton2_Click(object sender, System.EventArgs e)
        {
            String resp;
            nume.Text = nume.Text.Trim();

            if (nume.Text.Length < 1)
            {
                System.Windows.Forms.MessageBox.Show("Nu ati introdus nimic la numele noului geofence");
                return;
            }


            // The comparison is exact and case-sensitive against each item's ToString.
            for (int i = 0; i < parinte.cbx_geof.Items.Count; i++)
            {
                if (parinte.cbx_geof.Items[i].ToString() == nume.Text)
                {
                    System.Windows.Forms.MessageBox.Show("Exista deja un geofence central cu acest nume");
                    return;
                }
            }

            // "R:DA" is checked first; a reply containing neither marker leaves the dialog open
            // with no message.
            resp = parinte.verificaregeof(nume.Text);
            if (resp.IndexOf("R:DA") >= 0)
            {
                System.Windows.Forms.MessageBox.Show("Exista deja un geofence central cu acest nume");
                return;
            }
            else if (resp.IndexOf("R:NU") >= 0)
            {
                // Adding the name and setting the combo's Text makes the new geofence the parent's
                // current selection.
                parinte.cbx_geof.Items.Add(nume.Text);
                parinte.cbx_geof.Text = nume.Text;
                this.Close();
            }
        }




    }
}
