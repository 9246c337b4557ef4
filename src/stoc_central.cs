/*
 * A dialog for editing a list of stored objects, each a name with a unit of measure, which it
 * writes as one string into the detalii control of the adedprop_centrale parent. Add checks the
 * input and appends a row, Del removes the selected row, and Save joins all rows into the parent's
 * text. On construction, setlanguage reads tab-separated files under a config folder in the
 * current working directory and translates captions. It walks the control tree with
 * ProcessControls, which hands menu strips to SetToolStripItems.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Joaqs.UI;
using Exception=System.Exception;

namespace SELNODEX
{
	public class stoc_central : System.Windows.Forms.Form
	{
		/// <summary>
		/// Name entry for a new row. Add trims its text in place before checking it.
		/// </summary>
		internal Joaqs.UI.InputTextBox denumire;
		private Joaqs.UI.InputTextBox inputTextBox2;
		private Joaqs.UI.InputTextBox inputTextBox4;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton3;
		/// <summary>
		/// Detail list where subitem 0 holds the name and subitem 1 the unit; Save reads these two
		/// columns in this order.
		/// </summary>
		internal System.Windows.Forms.ListView obiecte;
		/// <summary>
		/// Unit chooser. Its default style also accepts typed text, so Add checks um.Text rather
		/// than relying on the list entries.
		/// </summary>
		internal System.Windows.Forms.ComboBox um;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private Joaqs.UI.XpButton xpButton2;
		private Joaqs.UI.XpButton xpButton4;

		/// <summary>
		/// Current language name. It starts as the base language and is replaced by the "Limbaj:"
		/// value from setari_curente.txt.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Offset of the chosen language's column in meniu.txt. It stays 0 when no translation
		/// applies.
		/// </summary>
		internal int index_limbaj=0;
        /// <summary>
        /// Form whose detalii control receives the saved string.
        /// </summary>
        internal adedprop_centrale parinte=null;
		private System.ComponentModel.Container components = null;

		public stoc_central(adedprop_centrale parinte)
		{
			InitializeComponent();
            // Runs after InitializeComponent so the controls exist to be relabelled. Tip 0 means
            // the language is read from the settings file.
            setlanguage(0, "", "");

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
            this.denumire = new Joaqs.UI.InputTextBox();
            this.inputTextBox2 = new Joaqs.UI.InputTextBox();
            this.inputTextBox4 = new Joaqs.UI.InputTextBox();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.xpButton3 = new Joaqs.UI.XpButton();
            this.obiecte = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.um = new System.Windows.Forms.ComboBox();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.xpButton4 = new Joaqs.UI.XpButton();
            this.SuspendLayout();
            // 
            // denumire
            // 
            this.denumire.BackColor = System.Drawing.Color.Azure;
            this.denumire.Location = new System.Drawing.Point(80, 32);
            this.denumire.Name = "denumire";
            this.denumire.Size = new System.Drawing.Size(112, 20);
            this.denumire.TabIndex = 0;
            // 
            // inputTextBox2
            // 
            this.inputTextBox2.Location = new System.Drawing.Point(80, 8);
            this.inputTextBox2.Name = "inputTextBox2";
            this.inputTextBox2.ReadOnly = true;
            this.inputTextBox2.Size = new System.Drawing.Size(112, 20);
            this.inputTextBox2.TabIndex = 0;
            this.inputTextBox2.Text = "Denumire";
            this.inputTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // inputTextBox4
            // 
            this.inputTextBox4.Location = new System.Drawing.Point(200, 8);
            this.inputTextBox4.Name = "inputTextBox4";
            this.inputTextBox4.ReadOnly = true;
            this.inputTextBox4.Size = new System.Drawing.Size(112, 20);
            this.inputTextBox4.TabIndex = 0;
            this.inputTextBox4.Text = "Unitate de masura";
            this.inputTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(-1, 32);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(81, 20);
            this.xpButton1.TabIndex = 1;
            this.xpButton1.Text = "Add";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // xpButton3
            // 
            this.xpButton3.Location = new System.Drawing.Point(-1, 58);
            this.xpButton3.Name = "xpButton3";
            this.xpButton3.Size = new System.Drawing.Size(81, 20);
            this.xpButton3.TabIndex = 1;
            this.xpButton3.Text = "Del";
            this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
            // 
            // obiecte
            // 
            this.obiecte.BackColor = System.Drawing.Color.Azure;
            this.obiecte.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.obiecte.FullRowSelect = true;
            this.obiecte.GridLines = true;
            this.obiecte.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.obiecte.Location = new System.Drawing.Point(80, 60);
            this.obiecte.MultiSelect = false;
            this.obiecte.Name = "obiecte";
            this.obiecte.Size = new System.Drawing.Size(256, 192);
            this.obiecte.TabIndex = 2;
            this.obiecte.UseCompatibleStateImageBehavior = false;
            this.obiecte.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Denumire";
            this.columnHeader1.Width = 114;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "UM";
            this.columnHeader2.Width = 114;
            // 
            // um
            // 
            this.um.BackColor = System.Drawing.Color.Azure;
            this.um.Items.AddRange(new object[] {
            "amper",
            "amper pe metru",
            "amper pe metru patrat",
            "becquerel",
            "bucati",
            "candela",
            "candela pe metru patrat",
            "coulomb",
            "coulomb pe kilogram",
            "coulomb pe metru cub",
            "coulomb pe metru patrat",
            "coulomb pe metru patrat",
            "farad",
            "farad pe metru",
            "grad Celsius",
            "gray",
            "gray pe secunda",
            "hectar",
            "henry",
            "henry pe metru",
            "hertz",
            "joule",
            "joule pe kelvin",
            "joule pe kilogram",
            "joule pe kilogram-kelvin",
            "joule pe metru cub",
            "joule pe mol",
            "joule pe mol-kelvin",
            "katal",
            "katal pe metru cub",
            "kelvin",
            "kilogram",
            "kilogram pe metru cub",
            "kilogram pe metru cub",
            "kilogram pe metru patrat",
            "kilometri e ora",
            "kilometru",
            "lumen",
            "lux",
            "metru",
            "metru cub",
            "metru cub pe kilogram",
            "metru la puterea minus unu",
            "metru patrat",
            "metru pe secunda",
            "metru pe secunda la patrat",
            "mol",
            "mol pe metru cub",
            "newton",
            "newton pe metru",
            "newton-metru",
            "ohm",
            "pascal",
            "pascal-secunda",
            "radian",
            "radian pe secunda",
            "radian pe secunda la patrat",
            "secunda",
            "siemens",
            "sievert",
            "steradian",
            "tesla",
            "volt",
            "volt pe metru",
            "watt",
            "watt pe metru patrat",
            "watt pe metru patrat-steradian",
            "watt pe steradian",
            "weber"});
            this.um.Location = new System.Drawing.Point(200, 32);
            this.um.Name = "um";
            this.um.Size = new System.Drawing.Size(112, 21);
            this.um.TabIndex = 3;
            this.um.Text = "bucati";
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(137, 256);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(83, 22);
            this.xpButton2.TabIndex = 1;
            this.xpButton2.Text = "Save";
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // xpButton4
            // 
            this.xpButton4.Location = new System.Drawing.Point(253, 256);
            this.xpButton4.Name = "xpButton4";
            this.xpButton4.Size = new System.Drawing.Size(83, 22);
            this.xpButton4.TabIndex = 1;
            this.xpButton4.Text = "Close";
            this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
            // 
            // stoc_central
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.LightSkyBlue;
            this.ClientSize = new System.Drawing.Size(338, 279);
            this.Controls.Add(this.um);
            this.Controls.Add(this.obiecte);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.denumire);
            this.Controls.Add(this.inputTextBox2);
            this.Controls.Add(this.inputTextBox4);
            this.Controls.Add(this.xpButton3);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.xpButton4);
            this.Name = "stoc_central";
            this.Text = "Obiecte stocate";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Replaces every caption exactly equal to oldt with newt, case-sensitively. It checks the
        /// control itself, each child, the items of any menu strip and the column headers of any
        /// list view, and recurses into each child.
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            if (ctrl.Text == oldt)
            {
                ctrl.Text = newt;
            }
            foreach (Control c in ctrl.Controls)
            {
                if (c.Text == oldt)
                {
                    c.Text = newt;
                }
                // Matches by the lower-cased full type name, so a control class whose name lacks
                // this text is not searched as a menu.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                }
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader col in ((ListView)c).Columns)
                    {
                        if (col.Text == oldt)
                        {
                            col.Text = newt;
                        }
                    }
                }
                ProcessControls(c, oldt, newt);
            }
        }

        /// <summary>
        /// Only ToolStripMenuItem entries are renamed and descended into; other item kinds are
        /// passed over together with anything below them. Any exception is shown in a message box
        /// instead of propagating.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (object itm in dropDownItems)
                {
                    ToolStripMenuItem dropDownItem = itm as ToolStripMenuItem;
                    if (dropDownItem != null)
                    {
                        if (dropDownItem.Text == oldt)
                        {
                            dropDownItem.Text = newt;
                        }
                        if (dropDownItem.HasDropDownItems)
                        {
                            // Invoke recursively:
                            SetToolStripItems(dropDownItem.DropDownItems, oldt, newt);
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
        /// With tip 0, it loads the language from the settings file and translates from the base
        /// column. Any other tip translates the current captions from language oldL to newL.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0)
            {
                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\" + "config" + @"\" + "setari_curente.txt"))
                {
                    System.IO.StreamReader sr1 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\" + "config" + @"\" + "setari_curente.txt");
                    string linie1 = null;
                    while ((linie1 = sr1.ReadLine()) != null)
                    {
                        // The line needs at least two characters after "Limbaj:". For
                        // "Limbaj:\tabc", Substring(7) gives "\tabc", and trimming gives "abc".
                        if (linie1.IndexOf("Limbaj:") == 0 && linie1.Length > 8)
                        {
                            limbaj = linie1.Substring(7).Trim().Trim('\t');
                            // The base language needs no translation, because the designer
                            // captions are already in it.
                            if (limbaj != "romana")
                            {
                                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\" + "config" + @"\" + "limbaje.txt"))
                                {
                                    System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\" + "config" + @"\" + "limbaje.txt");
                                    string linie = null;
                                    string[] lmb = null;
                                    while ((linie = sr.ReadLine()) != null)
                                    {
                                        // Each limbaje.txt line is index<TAB>name. The first match
                                        // stops the scan, and a non-numeric index makes int.Parse
                                        // throw.
                                        lmb = linie.Split('\t');
                                        if (lmb.Length > 1 && lmb[1] == limbaj)
                                        {
                                            index_limbaj = int.Parse(lmb[0]);
                                            break;
                                        }
                                    }
                                    sr.Close();
                                }

                                // An index of 0, or a language not found in limbaje.txt, leaves
                                // the captions untouched.
                                if (index_limbaj > 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\" + "config" + @"\" + "meniu.txt"))
                                {
                                    System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\" + "config" + @"\" + "meniu.txt");
                                    string linie = null;
                                    string[] msg = null;
                                    while ((linie = sr.ReadLine()) != null)
                                    {
                                        msg = linie.Split('\t');
                                        // Column 3 of meniu.txt holds the Romanian text and column
                                        // index_limbaj + 3 holds the chosen language. A line with
                                        // fewer columns is skipped.
                                        if (msg.Length > index_limbaj + 3)
                                            ProcessControls(this, msg[3], msg[index_limbaj + 3]);
                                    }
                                    sr.Close();
                                }
                            }
                        }
                    }
                    // The reader is closed only after the whole file, so every matching "Limbaj:"
                    // line applies its translation again.
                    sr1.Close();
                }
            }
            else
            {
                // Switching to the same language does nothing.
                if (oldL != newL)
                {
                    if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\" + "config" + @"\" + "limbaje.txt"))
                    {
                        System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\" + "config" + @"\" + "limbaje.txt");
                        string linie = null;
                        string[] lmb = null;
                        int ix_old = -1, ix_new = -1;
                        while ((linie = sr.ReadLine()) != null)
                        {
                            lmb = linie.Split('\t');
                            // No break here, so the last line naming each language wins. Because
                            // of the else, one line can set only one of the two indices.
                            if (lmb.Length > 1 && lmb[1] == oldL)
                            {
                                ix_old = int.Parse(lmb[0]);
                            }
                            else if (lmb.Length > 1 && lmb[1] == newL)
                            {
                                ix_new = int.Parse(lmb[0]);
                            }
                        }
                        sr.Close();

                        // Both languages must be found. Unlike tip 0, index 0 is accepted here,
                        // which makes column 3 a valid source or target.
                        if (ix_old >= 0 && ix_new >= 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\" + "config" + @"\" + "meniu.txt"))
                        {
                            System.IO.StreamReader sr1 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\" + "config" + @"\" + "meniu.txt");
                            string linie1 = null;
                            string[] msg = null;
                            while ((linie1 = sr1.ReadLine()) != null)
                            {
                                msg = linie1.Split('\t');
                                // For example, with ix_old 0 and ix_new 2, msg[3] becomes msg[5].
                                // The line needs at least six columns.
                                if (msg.Length > ix_old + 3 && msg.Length > ix_new + 3)
                                    ProcessControls(this, msg[ix_old + 3], msg[ix_new + 3]);
                            }
                            sr1.Close();
                        }
                    }
                }
            }
        }

        private void xpButton1_Click(object sender, System.EventArgs e)
        {
            denumire.Text = denumire.Text.Trim();
            // Trimming first means a name made only of spaces counts as empty.
            if (denumire.Text.Length < 1)
            {
                MessageBox.Show("Nu ati introdus denumirea");
                return;
            }
            // Commas and semicolons are rejected because Save uses them to separate fields and
            // rows.
            if (denumire.Text.IndexOf(",") >= 0)
            {
                MessageBox.Show("Denumirea nu trebuie sa contina virgule");
                return;
            }

            if (denumire.Text.IndexOf(";") >= 0)
            {
                MessageBox.Show("Denumirea nu trebuie sa contina caracterul `;`");
                return;
            }

            // The unit is not trimmed, so a unit made only of spaces passes this check.
            if (um.Text.Length < 1)
            {
                MessageBox.Show("Nu ati introdus unitatea de masura");
                return;
            }
            if (um.Text.IndexOf(",") >= 0)
            {
                MessageBox.Show("Unitatea de masura nu trebuie sa contina virgule");
                return;
            }

            if (um.Text.IndexOf(";") >= 0)
            {
                MessageBox.Show("Unitatea de masura nu trebuie sa contina caracterul `;`");
                return;
            }

            // Duplicates are detected by exact name only. The same name with a different unit is
            // still refused.
            for (int i = 0; i < obiecte.Items.Count; i++)
            {
                if (denumire.Text == obiecte.Items[i].SubItems[0].Text)
                {
                    MessageBox.Show("Acest obiect exista deja in lista");
                    return;
                }
            }

            ListViewItem itm = new ListViewItem(new string[] { denumire.Text, um.Text });
            obiecte.Items.Add(itm);
        }

        private void xpButton3_Click(object sender, System.EventArgs e)
        {
            // MultiSelect is off, so at most one row can be selected. With no selection the click
            // does nothing.
            if (obiecte.SelectedItems.Count == 1)
            {
                obiecte.Items.RemoveAt(obiecte.SelectedIndices[0]);
            }
        }

        private void xpButton4_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rows ("a","bucati") and ("b","metru") produce "a,bucati;b,metru". An empty list produces
        /// "".
        /// </summary>
        private void xpButton2_Click(object sender, System.EventArgs e)
        {
            string ret = "";
            if (obiecte.Items.Count > 0)
            {
                ret = obiecte.Items[0].SubItems[0].Text + "," + obiecte.Items[0].SubItems[1].Text;
            }
            for (int i = 1; i < obiecte.Items.Count; i++)
            {
                ret = ret + ";" + obiecte.Items[i].SubItems[0].Text + "," + obiecte.Items[i].SubItems[1].Text;
            }
            
            // Overwrites the parent's previous value. The dialog stays open afterwards.
            parinte.detalii.Text = ret;
            MessageBox.Show("Structura stocului a fost salvata");
        }
	}
}
