/*
 * A dialog that builds a list of stored items, each a name with a unit of measure, and hands it to
 * the owning form as one string. The constructor lays out the controls, relabels them for the
 * language named in the current settings file, and then keeps the parent form. Add checks the
 * typed name and unit and appends a row, Del removes the selected row, and Save joins all rows
 * into the parent's detalii text box. Close just shuts the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Joaqs.UI;
//
using System.IO;
using System.Web;
using global::MySQLDriverCS;
using System.Security.Cryptography;   
using System.Web.Security;
using System.Collections.Generic;

namespace SELNODEX {
	public class stoc : System.Windows.Forms.Form {
		internal Joaqs.UI.InputTextBox denumire;
		private Joaqs.UI.InputTextBox inputTextBox2;
		private Joaqs.UI.InputTextBox inputTextBox4;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton3;
		internal System.Windows.Forms.ListView obiecte;
		internal System.Windows.Forms.ComboBox um;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		/// <summary>
		/// Starts as "romana"; setlanguage(0, ...) replaces it with the value from the settings
		/// file when that file has a Limbaj line.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Index of the current language in limbaje.txt. It stays 0 when the language is not found
		/// there, and 0 means no relabelling is done at startup.
		/// </summary>
		internal int index_limbaj=0;
		/// <summary>
		/// Set in the constructor after the labels are translated. Save writes into this form's
		/// detalii box, so it must be set before Save is clicked.
		/// </summary>
		internal adedprop parinte=null;
		private Joaqs.UI.XpButton xpButton2;
		private Joaqs.UI.XpButton xpButton4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        public stoc(adedprop parinte) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Runs after InitializeComponent because the lookup matches the controls' default
            // Romanian texts, so the controls must already exist.
            setlanguage(0, "", "");
            //
            this.parinte = parinte;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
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
			this.denumire.BackColor = System.Drawing.Color.PapayaWhip;
			this.denumire.Location = new System.Drawing.Point(88, 32);
			this.denumire.Name = "denumire";
			this.denumire.Size = new System.Drawing.Size(112, 20);
			this.denumire.TabIndex = 0;
			// 
			// inputTextBox2
			// 
			this.inputTextBox2.Location = new System.Drawing.Point(88, 8);
			this.inputTextBox2.Name = "inputTextBox2";
			this.inputTextBox2.ReadOnly = true;
			this.inputTextBox2.Size = new System.Drawing.Size(112, 20);
			this.inputTextBox2.TabIndex = 0;
			this.inputTextBox2.Text = "Denumire";
			this.inputTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// inputTextBox4
			// 
			this.inputTextBox4.Location = new System.Drawing.Point(208, 8);
			this.inputTextBox4.Name = "inputTextBox4";
			this.inputTextBox4.ReadOnly = true;
			this.inputTextBox4.Size = new System.Drawing.Size(112, 20);
			this.inputTextBox4.TabIndex = 0;
			this.inputTextBox4.Text = "Unitate de masura";
			this.inputTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(3, 32);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(81, 20);
			this.xpButton1.TabIndex = 1;
			this.xpButton1.Text = "Add";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton3
			// 
			this.xpButton3.Location = new System.Drawing.Point(3, 58);
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new System.Drawing.Size(81, 20);
			this.xpButton3.TabIndex = 1;
			this.xpButton3.Text = "Del";
			this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
			// 
			// obiecte
			// 
			this.obiecte.BackColor = System.Drawing.Color.PapayaWhip;
			this.obiecte.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.columnHeader1,
																					  this.columnHeader2});
			this.obiecte.FullRowSelect = true;
			this.obiecte.GridLines = true;
			this.obiecte.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.obiecte.Location = new System.Drawing.Point(88, 60);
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
			this.um.BackColor = System.Drawing.Color.PapayaWhip;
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
			this.um.Location = new System.Drawing.Point(208, 32);
			this.um.Name = "um";
			this.um.Size = new System.Drawing.Size(112, 21);
			this.um.TabIndex = 3;
			this.um.Text = "bucati";
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(153, 256);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(75, 22);
			this.xpButton2.TabIndex = 1;
			this.xpButton2.Text = "Save";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// xpButton4
			// 
			this.xpButton4.Location = new System.Drawing.Point(269, 256);
			this.xpButton4.Name = "xpButton4";
			this.xpButton4.Size = new System.Drawing.Size(75, 22);
			this.xpButton4.TabIndex = 1;
			this.xpButton4.Text = "Close";
			this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
			// 
			// stoc
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(349, 279);
			this.Controls.Add(this.um);
			this.Controls.Add(this.obiecte);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.denumire);
			this.Controls.Add(this.inputTextBox2);
			this.Controls.Add(this.inputTextBox4);
			this.Controls.Add(this.xpButton3);
			this.Controls.Add(this.xpButton2);
			this.Controls.Add(this.xpButton4);
			this.Name = "stoc";
			this.Text = "Obiecte stocate";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        #endregion
        #region save+language

        /// <summary>
        /// Replaces the text oldt with newt on ctrl and on every control beneath it, recursively.
        /// It also updates menu strip items, via SetToolStripItems, and list view column headers,
        /// which are not in Controls. Only exact, case-sensitive matches change.
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            if (ctrl.Text == oldt) ctrl.Text = newt;
            foreach (Control c in ctrl.Controls)
            {
                if (c.Text == oldt) c.Text = newt;
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0) SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                { foreach (ColumnHeader ch in ((ListView)c).Columns) { if (ch.Text == oldt) ch.Text = newt; } }
                ProcessControls(c, oldt, newt);
            }
        }

        /// <summary>
        /// Walks menu items depth-first through their drop-downs. Items that are not
        /// ToolStripMenuItem, such as separators, are skipped by the as-cast. Any exception shows a
        /// message box and ends the walk.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (Object o in dropDownItems)
                {
                    ToolStripMenuItem item = o as ToolStripMenuItem;
                    if (item != null)
                    {
                        if (item.Text == oldt) item.Text = newt;
                        if (item.HasDropDownItems) SetToolStripItems(item.DropDownItems, oldt, newt);
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// With tip 0, reads the language from config/setari_curente.txt and relabels from
        /// Romanian. With any other tip, relabels from language oldL to language newL. Both paths
        /// use limbaje.txt (index, tab, name) and meniu.txt (tab-separated text columns).
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0)
            {
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "setari_curente.txt"))
                {
                    StreamReader fsetari = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "setari_curente.txt");
                    string sirsetari = null;
                    while ((sirsetari = fsetari.ReadLine()) != null)
                    {
                        // The line must start with "Limbaj:" and be over 8 characters long. For
                        // example, "Limbaj: engleza" gives "engleza" after Substring(7) and Trim.
                        if ((sirsetari.IndexOf("Limbaj:") == 0) && (sirsetari.Length > 8))
                        {
                            limbaj = sirsetari.Substring(7).Trim().Trim('\t');
                            if (limbaj != "romana")
                            {
                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt"))
                                {
                                    StreamReader flimb = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                                    string sirlimb = null; string[] vallimb = null;
                                    while ((sirlimb = flimb.ReadLine()) != null)
                                    {
                                        vallimb = sirlimb.Split('\t');
                                        // The first line whose second field equals the language
                                        // name sets the index. A non-numeric first field makes
                                        // int.Parse throw.
                                        if (vallimb.Length > 1) if (vallimb[1] == limbaj) { index_limbaj = int.Parse(vallimb[0]); break; }
                                    }
                                    flimb.Close();
                                }
                                if ((index_limbaj > 0) && (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt")))
                                {
                                    StreamReader fmeniu = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                                    string sirmeniu = null; string[] valmeniu = null;
                                    while ((sirmeniu = fmeniu.ReadLine()) != null)
                                    {
                                        valmeniu = sirmeniu.Split('\t');
                                        // Column 3 of meniu.txt holds the Romanian text and column
                                        // index_limbaj + 3 the translation. A line with fewer
                                        // tab-separated fields is skipped.
                                        if (valmeniu.Length > index_limbaj + 3) ProcessControls(this, valmeniu[3], valmeniu[index_limbaj + 3]);
                                    }
                                    fmeniu.Close();
                                }
                            }
                        }
                    }
                    fsetari.Close();
                }
            }
            else
            {
                // Identical names would only swap each text for itself, so nothing is done.
                if (oldL != newL)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt"))
                    {
                        StreamReader flimb = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                        string sirlimb = null; string[] vallimb = null; int ioldL = -1, inewL = -1;
                        while ((sirlimb = flimb.ReadLine()) != null)
                        {
                            // Because of the else, a line matching oldL is not also tested against
                            // newL. Both indices start at -1, and a name that is never found
                            // leaves its index at -1, which blocks the relabel.
                            vallimb = sirlimb.Split('\t');
                            if (vallimb.Length > 1)
                                if (vallimb[1] == oldL) ioldL = int.Parse(vallimb[0]);
                                else if (vallimb[1] == newL) inewL = int.Parse(vallimb[0]);
                        }
                        flimb.Close();
                        if ((ioldL >= 0) && (inewL >= 0) && (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt")))
                        {
                            StreamReader fmeniu = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                            string sirmeniu = null; string[] valmeniu = null;
                            while ((sirmeniu = fmeniu.ReadLine()) != null)
                            {
                                valmeniu = sirmeniu.Split('\t');
                                // For example, with ioldL 0 and inewL 2, a line needs at least 6
                                // fields, and column 3 text is replaced by column 5 text.
                                if (valmeniu.Length > Math.Max(ioldL, inewL) + 3) ProcessControls(this, valmeniu[ioldL + 3], valmeniu[inewL + 3]);
                            }
                            fmeniu.Close();
                        }
                    }
                }
            }

        }
        #endregion

        /// <summary>
        /// Trims the name, then rejects an empty name or unit, or one containing ',' or ';',
        /// because Save uses those characters as separators. The unit is not trimmed, and the combo
        /// box also accepts typed text outside its list.
        /// </summary>
        private void xpButton1_Click(object sender, System.EventArgs e)
        {
            denumire.Text = denumire.Text.Trim();
            if (denumire.Text.Length < 1)
            {
                MessageBox.Show("Nu ati introdus denumirea");
                return;
            }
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
            // Only the name is compared, exactly and case-sensitively. A row with the same name
            // and a different unit is still rejected.
            for (int i = 0; i < obiecte.Items.Count; i++)
                if (denumire.Text == obiecte.Items[i].SubItems[0].Text)
                {
                    MessageBox.Show("Acest obiect exista deja in lista");
                    return;
                }
            obiecte.Items.Add(new ListViewItem(new string[2] { denumire.Text, um.Text }));
        }

        /// <summary>
        /// MultiSelect is off, so at most one row can be selected. With nothing selected, the click
        /// does nothing.
        /// </summary>
        private void xpButton3_Click(object sender, System.EventArgs e)
        {
            if (obiecte.SelectedItems.Count == 1)
            {
                obiecte.Items.RemoveAt(obiecte.SelectedIndices[0]);
            }
        }

        /// <summary>
        /// Rows added or removed since the last Save are not passed to the parent.
        /// </summary>
        private void xpButton4_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Builds "name,unit" pairs joined by ';'. For example, rows (surub, bucati) and (cablu,
        /// metru) give "surub,bucati;cablu,metru", and an empty list gives "". The dialog stays
        /// open afterwards.
        /// </summary>
        private void xpButton2_Click(object sender, System.EventArgs e)
        {
            string serstoc = "";
            if (obiecte.Items.Count > 0) serstoc = obiecte.Items[0].SubItems[0].Text + "," + obiecte.Items[0].SubItems[1].Text;
            for (int j = 1; j < obiecte.Items.Count; j++)
                serstoc=serstoc+";" + obiecte.Items[j].SubItems[0].Text + "," + obiecte.Items[j].SubItems[1].Text;
            // The dialog stores nothing itself. The parent's text box is the only place the result
            // goes.
            parinte.detalii.Text = serstoc;
            MessageBox.Show("Structura stocului a fost salvata");
        }

	}
}
