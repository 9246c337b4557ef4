/*
 * Shows a small dialog that takes a name for a new geofence and adds it to the cbx_geof combo box
 * of the owning geof form. The constructor builds the controls first and then calls setlanguage
 * with tip 0. setlanguage reads tab-separated files in the config folder under the current
 * directory and rewrites matching captions through ProcessControls and SetToolStripItems, so the
 * control tree must already exist when it runs. Add trims the name, rejects an empty or already
 * listed name, then adds and selects it in the parent and closes. Cancel closes with no change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace SELNODEX
{
	// zona noua pentru geofence
	public class newgeof : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read-only box that serves as the caption beside the name field; its "Name" text is one
		/// of the captions setlanguage may replace.
		/// </summary>
		private Joaqs.UI.InputTextBox inputTextBox2;
        private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton2;
		/// <summary>
		/// Editable name field; being internal, code elsewhere in the assembly can read or preset
		/// it.
		/// </summary>
		internal Joaqs.UI.InputTextBox nume;
        /// <summary>
        /// Holds the value read after the "Limbaj:" prefix; the default "romana" means captions
        /// stay as laid out.
        /// </summary>
        internal string limbaj = "romana";
        /// <summary>
        /// Integer from column 0 of the matching limbaje.txt row; it stays 0 when no row matches,
        /// and 0 makes setlanguage skip the meniu.txt pass.
        /// </summary>
        internal int index_limbaj = 0;
		/// <summary>
		/// Owning form whose cbx_geof receives the new name; Add reads it, so the dialog has to be
		/// built through the constructor that stores it.
		/// </summary>
		internal geof parinte=null;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent must come first because setlanguage matches captions on
        /// this.Controls; setlanguage never reads parinte, so storing it last changes nothing.
        /// </summary>
        public newgeof(geof parinte)
        {
            this.InitializeComponent();
            this.setlanguage(0, "", "");
            this.parinte = parinte;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates two text boxes and two buttons, wires the Click handlers and sizes the form; the
        /// literal captions set here are what tip 0 of setlanguage must find in column 3 of
        /// meniu.txt to translate them.
        /// </summary>
        private void InitializeComponent()
		{
			this.nume = new Joaqs.UI.InputTextBox();
			this.inputTextBox2 = new Joaqs.UI.InputTextBox();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.SuspendLayout();
			// 
			// nume
			// 
			this.nume.BackColor = System.Drawing.Color.PapayaWhip;
			this.nume.Location = new System.Drawing.Point(88, 4);
			this.nume.Name = "nume";
			this.nume.Size = new System.Drawing.Size(232, 20);
			this.nume.TabIndex = 0;
			// 
			// inputTextBox2
			// 
			this.inputTextBox2.Location = new System.Drawing.Point(2, 4);
			this.inputTextBox2.Name = "inputTextBox2";
			this.inputTextBox2.ReadOnly = true;
			this.inputTextBox2.Size = new System.Drawing.Size(84, 20);
			this.inputTextBox2.TabIndex = 1;
			this.inputTextBox2.Text = "Name";
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(161, 26);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(79, 24);
			this.xpButton1.TabIndex = 2;
			this.xpButton1.Text = "Cancel";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(82, 26);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(79, 24);
			this.xpButton2.TabIndex = 2;
			this.xpButton2.Text = "Add";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// newgeof
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(322, 55);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.inputTextBox2);
			this.Controls.Add(this.nume);
			this.Controls.Add(this.xpButton2);
			this.Name = "newgeof";
			this.Text = "Add geofence";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		// process <c>ctrl</c>'s components
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			// process <c>ctrl</c> itself
			if (ctrl.Text == oldt)
			{
				ctrl.Text = newt;
			}
			// process <c>ctrl</c>'s components
			foreach (Control c in ctrl.Controls)
			{
				// if control is a MenuStrip, it is necessary to go deeper
				if (c.Text == oldt)
				{
					c.Text = newt;
				}
				// The test is a substring of the lowercased full type name, e.g.
				// System.Windows.Forms.MenuStrip gives system.windows.forms.menustrip.
				if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
				{
					// Menu items are not in Controls, so they are walked separately.
					SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
				}
				if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
				{
					// Column headers are not child controls either, so their Text is compared
					// here.
					foreach (ColumnHeader ch in ((ListView)c).Columns)
					{
						if (ch.Text == oldt)
						{
							ch.Text = newt;
						}
					}
				}
				// Recursion reaches controls nested in containers at any depth.
				ProcessControls(c, oldt, newt);
			}
		}
		// it it is necessary to go in depth, when the control is a ToolStrip
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			// The try covers one collection level: an exception here is shown in an error box and
			// stops the rest of this level, while one raised in a nested call is caught there and
			// this level continues.
			try
			{
				foreach (object o in dropDownItems)
				{
					// Entries that are not ToolStripMenuItem, such as separators, yield null and
					// are skipped.
					ToolStripMenuItem item = o as ToolStripMenuItem;
					if (item != null)
					{
						if (item.Text == oldt)
						{
							item.Text = newt;
						}
						if (item.HasDropDownItems)
						{
							SetToolStripItems(item.DropDownItems, oldt, newt);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
        // ------------- PUN ORICE FEREASTRA  IN LIMBA SELECTATA -----------------------------------------
        internal void setlanguage(int tip, string oldL, string newL)
        {
            // tip 0 translates from the laid-out captions to the configured value; any other tip
            // switches captions from oldL to newL.
            if (tip == 0)
            {
                // Without setari_curente.txt nothing changes and limbaj keeps "romana".
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
                {

                    StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
                    string s;
                    while ((s = sr.ReadLine()) != null)
                    {
                        // The line must start with "Limbaj:" and be longer than 8 characters; e.g.
                        // "Limbaj: ab" (length 10) gives " ab" from Substring(7), and trimming
                        // leaves "ab".
                        if (s.IndexOf("Limbaj:") == 0 && s.Length > 8)
                        {
                            limbaj = s.Substring(7).Trim().Trim('\t');
                            if (limbaj != "romana")
                            {
                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                                {
                                    StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                                    string s1 = null; string[] vs = null;
                                    while ((s1 = sr1.ReadLine()) != null)
                                    {
                                        // Rows carry the integer in column 0 and the name in
                                        // column 1; the first match wins, and a non-numeric column
                                        // 0 on that row makes Int32.Parse throw out of
                                        // setlanguage.
                                        vs = s1.Split('\t');
                                        if (vs.Length > 1 && vs[1] == limbaj)
                                        {
                                            index_limbaj = Int32.Parse(vs[0]);
                                            break;
                                        }
                                    }
                                    sr1.Close();
                                }

                                // With index_limbaj 0 the pass is skipped, since column 3 would
                                // only be replaced by itself.
                                if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                                {
                                    StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                                    string s1 = null; string[] vs = null;

                                    while ((s1 = sr1.ReadLine()) != null)
                                    {
                                        vs = s1.Split('\t');
                                        // meniu.txt columns from 3 on hold one caption per
                                        // language; column 3 is the base text and column
                                        // index_limbaj + 3 the target, e.g. index 2 reads column 5.
                                        // Rows with fewer columns are skipped.
                                        if (vs.Length > index_limbaj + 3) ProcessControls(this, vs[3], vs[index_limbaj + 3]);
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
                // Identical names leave everything as it is.
                if (oldL != newL)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                    {
                        StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                        string s1 = null; string[] vs = null;
                        // -1 marks a name not found; the scan runs to the end without break, so a
                        // later row with the same name overrides an earlier one.
                        int indOld = -1; int indNew = -1;
                        while ((s1 = sr1.ReadLine()) != null)
                        {
                            vs = s1.Split('\t');
                            if (vs.Length > 1 && vs[1] == oldL)
                                indOld = Int32.Parse(vs[0]);
                            else
                                if (vs.Length > 1 && vs[1] == newL)
                                    indNew = Int32.Parse(vs[0]);
                        }
                        sr1.Close();
                        // Both names must be found; e.g. indOld 0 and indNew 2 replace column 3
                        // text with column 5 text on every row of at least 6 columns.
                        if (indOld >= 0 && indNew >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                        {
                            StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                            string s = null; string[] vs1 = null;
                            while ((s = sr.ReadLine()) != null)
                            {
                                vs1 = s.Split('\t');
                                if (vs1.Length > Math.Max(indOld, indNew) + 3) ProcessControls(this, vs1[indOld + 3], vs1[indNew + 3]);
                            }
                            sr.Close();
                        }
                    }


                }
            }
        }

		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			// Cancel closes without touching the parent.
			Close();
		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
            // The trimmed text is written back, so the checks below and the added entry use the
            // name without surrounding spaces.
            nume.Text = nume.Text.Trim();
			if (nume.Text.Length < 1)
            {
                System.Windows.Forms.MessageBox.Show("Nu ati introdus nimic la numele noului geofence");
				return;
			}

			// Each existing item is compared by exact ToString equality, so a name differing only
			// in letter case counts as new.
			for (int i = 0; i < this.parinte.cbx_geof.Items.Count; i++)
			{
				if (this.parinte.cbx_geof.Items[i].ToString() == nume.Text)
				{
					System.Windows.Forms.MessageBox.Show("Exista deja un geofence cu acest nume");
					return;
				}
			}

            // Setting Text after Add shows the new entry as the parent's current choice.
            this.parinte.cbx_geof.Items.Add(nume.Text);
            this.parinte.cbx_geof.Text = nume.Text;
			Close(); 

		}
		
	}
}
