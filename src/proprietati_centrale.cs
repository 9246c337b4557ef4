/*
 * The form keeps a list of up to ten properties, each with a code from P1 to P10, a name and a
 * type. The user can add, edit or delete them through the adedprop_centrale dialog. When the form
 * is built, its visible texts are switched to the current language: setlanguage reads the language
 * from config files and has ProcessControls replace each matching text across controls, menu items
 * and list columns. A delete reaches into the parent form, clears that property's column in its
 * list and rewrites clienti_centrali.txt from it. It then calls the parent's delprop and rewrites
 * proprietati_centrale.txt from this form's list.
 */
namespace SELNODEX
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
    using System.IO;

	public class proprietati_centrale : System.Windows.Forms.Form
	{
        /// <summary>
        /// Rows hold the property code (SubItems[0]), name (1) and type (2). Sorting is ascending
        /// by text, so "P10" is listed before "P2". The handlers reach rows through
        /// SelectedIndices, not by position.
        /// </summary>
        internal System.Windows.Forms.ListView props;
        private Joaqs.UI.XpButton xpButton1;
        private Joaqs.UI.XpButton xpButton2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private Joaqs.UI.XpButton xpButton3;
        private System.Windows.Forms.ColumnHeader columnHeader3;

        internal string limbaj = "romana"; // limbajul in care lucreaza utilizatorul
        internal int index_limbaj = 0; // indexul limbajului in fisierul "limbaje.txt"
        /// <summary>
        /// Deleting a property works on this form's list1 (listView1) and on its
        /// PropertyColumn1..PropertyColumn10 columns. It must be set before the Del button is used.
        /// </summary>
        internal geofpunctecentrale parinte = null; // referinta la forma ce a deschis aceasta forma
        private System.ComponentModel.Container components = null;

		public proprietati_centrale(geofpunctecentrale parinte)
		{
			InitializeComponent();
            this.parinte = parinte;

            // This runs after InitializeComponent so the controls already exist with their
            // starting texts, which the lookup in meniu.txt matches against.
            setlanguage(0,"","");
		}
        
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
		private void InitializeComponent()
		{
            this.props = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.xpButton3 = new Joaqs.UI.XpButton();
            this.SuspendLayout();
            // 
            // props
            // 
            this.props.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.props.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.props.FullRowSelect = true;
            this.props.GridLines = true;
            this.props.Location = new System.Drawing.Point(0, 16);
            this.props.MultiSelect = false;
            this.props.Name = "props";
            this.props.Size = new System.Drawing.Size(214, 182);
            this.props.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.props.TabIndex = 0;
            this.props.UseCompatibleStateImageBehavior = false;
            this.props.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Nr.";
            this.columnHeader1.Width = 30;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Name";
            this.columnHeader2.Width = 120;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Type";
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(218, 34);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(76, 22);
            this.xpButton1.TabIndex = 1;
            this.xpButton1.Text = "Add";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(218, 58);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(76, 22);
            this.xpButton2.TabIndex = 1;
            this.xpButton2.Text = "Edit";
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // xpButton3
            // 
            this.xpButton3.Location = new System.Drawing.Point(218, 82);
            this.xpButton3.Name = "xpButton3";
            this.xpButton3.Size = new System.Drawing.Size(76, 22);
            this.xpButton3.TabIndex = 1;
            this.xpButton3.Text = "Del";
            this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
            // 
            // proprietati_centrale
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(297, 199);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.props);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.xpButton3);
            this.Name = "proprietati_centrale";
            this.Text = "Central properties";
            this.ResumeLayout(false);

		}
		#endregion

        #region setare limba
        /// <summary>
        /// Sets newt on ctrl and on every descendant whose Text equals oldt exactly. A MenuStrip's
        /// items and a ListView's column headers are not child controls, so they are handled here
        /// explicitly.
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            if (ctrl.Text == oldt)
            {
                ctrl.Text = newt;
            }
            foreach (Control c in ctrl.Controls)
            {
                if (c.Text == oldt) { c.Text = newt; }

                // The MenuStrip and ListView checks match on the lowercased full type name, so
                // subclasses whose names contain these words are caught too.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                }
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader ch in ((ListView)c).Columns)
                    {
                        if (ch.Text == oldt) { ch.Text = newt; }
                    }
                }

                // The recursion walks nested containers to any depth. Each child is checked once
                // here and again as ctrl in the recursive call, and the second check changes
                // nothing once the text is already newt.
                ProcessControls(c, oldt, newt);
            }
        }
        /// <summary>
        /// Goes through a menu item collection depth-first, renaming entries whose text is oldt. An
        /// exception is shown in a message box rather than passed to ProcessControls.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {//seteaza textul in toolstripuri
            try
            {
                foreach (Object cm in dropDownItems)
                {
                    ToolStripMenuItem ctsm = cm as ToolStripMenuItem;
                    // Entries that are not ToolStripMenuItem, such as separators, come out null
                    // from the "as" cast and are skipped.
                    if (ctsm != null)
                    {
                        if (ctsm.Text == oldt) { ctsm.Text = newt; }
                        if (ctsm.HasDropDownItems)
                        {
                            this.SetToolStripItems(ctsm.DropDownItems, oldt, newt);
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
        /// With tip 0 it applies the language saved in config/setari_curente.txt and ignores oldL
        /// and newL. Any other tip switches the texts from language oldL to language newL. All
        /// files are looked up under the current working directory.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0)
            {//se seteaza limbajul conform setarilor curente
                // se verifica existenta setarilor curente
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    StreamReader f = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
                    string linie = null;
                    while ((linie = f.ReadLine()) != null)
                    {
                        // The line must begin with "Limbaj:" and be at least 9 characters long.
                        // Substring(7) keeps what follows the colon, with spaces and tabs trimmed,
                        // so "Limbaj: engleza" gives "engleza".
                        if (linie.IndexOf("Limbaj:") == 0 && linie.Length > 8)
                        {//s-a gasit denumirea limbajului curent
                            limbaj = linie.Substring(7).Trim().Trim(new char[] { '\t' });
                            if (limbaj != "romana")
                            {//limba romana este limba initiala, de aceea nu mai e nevoie sa se caute indexul limbajului in fisierul limbaje.txt ci se trece
                             //direct la meniul propriu-zis
                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                                {
                                    StreamReader f1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                                    string linie1 = null; string[] artfis = null;
                                    while ((linie1 = f1.ReadLine()) != null)
                                    {
                                        // Each line of limbaje.txt is expected as an integer
                                        // index, a tab, then the language name. int.Parse throws
                                        // if the first field of a matching line is not an integer.
                                        artfis = linie1.Split(new char[] { '\t' });
                                        if (artfis.Length > 1 && artfis[1] == limbaj)
                                        {
                                            // The first line with a matching name decides the
                                            // index.
                                            index_limbaj = int.Parse(artfis[0]);
                                            break;
                                        }
                                    }
                                    f1.Close();
                                }
                                // index_limbaj stays 0 if the language is not found in
                                // limbaje.txt, and then no translation is applied. Column 3 of
                                // meniu.txt holds the Romanian text the controls start with, and
                                // language k sits at column k+3; lines with fewer columns are
                                // skipped.
                                if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                                {
                                    StreamReader f2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                                    string linie2 = null; string[] terms = null;
                                    while ((linie2 = f2.ReadLine()) != null)
                                    {
                                        terms = linie2.Split(new char[] { '\t' });
                                        // Example: with index_limbaj 2, a line needs at least 6
                                        // fields, and the text in field 3 is replaced by the text
                                        // in field 5.
                                        if (terms.Length > index_limbaj + 3)
                                            ProcessControls(this, terms[3], terms[index_limbaj + 3]);
                                    }
                                    f2.Close();
                                }
                            }
                        }
                    }
                    f.Close();
                }
            }
            else
            {//se seteaza limbajul conform selectiei
                // When the two names are equal, nothing is read or changed.
                if (oldL != newL)
                {//setam numai daca limbajele sunt diferite
                    // se verifica existenta fisierului limbaje.txt
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                    {
                        StreamReader f = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                        // An index of -1 means the language was not found in limbaje.txt. If a
                        // name appears on several lines, the last one wins.
                        string linie = null; string[] artfis = null; int oldint = -1, newint = -1;
                        while ((linie = f.ReadLine()) != null)
                        {
                            artfis = linie.Split(new char[] { '\t' });
                            if (artfis.Length > 1 && artfis[1] == oldL)
                            {
                                oldint = int.Parse(artfis[0]);
                            }
                            else if (artfis.Length > 1 && artfis[1] == newL)
                            {
                                newint = int.Parse(artfis[0]);
                            }
                        }
                        f.Close();
                        // Unlike the tip 0 branch, index 0 is accepted here, which maps to field
                        // 3. Example: oldint 0 and newint 2 need more than 5 fields and replace
                        // terms[3] with terms[5].
                        if (oldint >= 0 && newint >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                        {
                            StreamReader f1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                            string linie1 = null; string[] terms = null;
                            while ((linie1 = f1.ReadLine()) != null)
                            {
                                terms = linie1.Split(new char[] { '\t' });
                                if (terms.Length > Math.Max(oldint, newint) + 3)
                                    ProcessControls(this, terms[oldint + 3], terms[newint + 3]);
                            }
                            f1.Close();
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Add button. It offers only the codes P1..P10 not yet in the list, then opens the dialog
        /// modally with the first free code selected.
        /// </summary>
        private void xpButton1_Click(object sender, System.EventArgs e)
        {
            // With ten rows every code is in use. Stopping here keeps the code combo from being
            // empty when SelectedIndex is set to 0 below.
            if (props.Items.Count == 10)
            {
                MessageBox.Show("Nu mai exista nici o proprietate nedefinita inca");
                return;
            }
            adedprop_centrale f = new adedprop_centrale(this);
            // Example: if P1 and P3 exist, the combo gets P2, P4, …, P10, and P2 is preselected.
            for (int i = 1; i < 11; i++)
            {
                bool ok = true;
                for (int j = 0; j < props.Items.Count; j++)
                {
                    // A code counts as taken only when the first cell matches "P" plus the number
                    // exactly.
                    if (props.Items[j].SubItems[0].Text == "P" + i.ToString())
                    {
                        ok = false; break;
                    }
                }
                if (ok)
                    f.cbx_cod.Items.Add("P" + i.ToString());
            }
            f.cbx_cod.SelectedIndex = 0;
            f.txt_name.Text = "";
            f.cbx_type.SelectedIndex = 0;
            f.ShowDialog();
        }

        /// <summary>
        /// Edit button. It fills the dialog from the selected row. The code is the only choice in
        /// the combo and is disabled so it cannot change.
        /// </summary>
        private void xpButton2_Click(object sender, System.EventArgs e)
        {
            if (props.SelectedItems.Count < 1)
            {
                MessageBox.Show("Nu ati selectat nici o proprietate spre a fi editata");
                return;
            }
            adedprop_centrale f = new adedprop_centrale(this);
            f.cbx_cod.Items.Add(props.Items[props.SelectedIndices[0]].SubItems[0].Text);
            f.cbx_cod.SelectedIndex = 0; f.cbx_cod.Enabled = false;
            f.txt_name.Text = props.Items[props.SelectedIndices[0]].SubItems[1].Text;
            // A type stored as "Stoc(…)" is split into the type "Stoc" and its detail text. Any
            // other type is copied into the combo as is.
            if (props.Items[props.SelectedIndices[0]].SubItems[2].Text.IndexOf("Stoc(") == 0)
            {
                f.cbx_type.Text = "Stoc";
                // Example: "Stoc(12)" has "(" at 4 and ")" at 7. Substring(5, 7 - 5) puts "12"
                // into detalii. With "Stoc()" the ")" is at 5, so the detail is left unset.
                if (props.Items[props.SelectedIndices[0]].SubItems[2].Text.IndexOf("(") == 4
                    && props.Items[props.SelectedIndices[0]].SubItems[2].Text.IndexOf(")") > 5)
                {
                    f.detalii.Text = props.Items[props.SelectedIndices[0]].SubItems[2].Text.Substring(5,
                        props.Items[props.SelectedIndices[0]].SubItems[2].Text.IndexOf(")") - 5);
                }
            }
            else
            {
                f.cbx_type.Text = props.Items[props.SelectedIndices[0]].SubItems[2].Text;
            }
            f.ShowDialog();
        }

        /// <summary>
        /// Del button. After the user confirms, it clears the property from the parent form, saves
        /// both text files and removes the row here.
        /// </summary>
        private void xpButton3_Click(object sender, System.EventArgs e)
        {
            if (props.SelectedItems.Count < 1)
            {
                MessageBox.Show("Nu ati selectat nici o proprietate spre a fi stearsa");
                return;
            }
            // Answering No leaves everything unchanged, and nothing is written.
            if (MessageBox.Show("Vreti intr-adevar sa stergeti proprietatea selectata?", "My Application",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            // Code Pn maps to the parent's PropertyColumnn and to sub-item 10+n of every parent
            // row. For example, P3 uses sub-item 13. The header goes back to the bare code, and
            // width 0 hides the column. A code outside P1..P10 matches no case, but the files are
            // still rewritten.
            switch (props.Items[props.SelectedIndices[0]].SubItems[0].Text)
            {
                case "P1":
                    parinte.PropertyColumn1.Text = "P1"; parinte.PropertyColumn1.Width = 0;
                    for (int i = 0; i < parinte.listView1.Items.Count; i++)
                        parinte.listView1.Items[i].SubItems[11].Text = "";
                    break;
                case "P2":
                    parinte.PropertyColumn2.Text = "P2"; parinte.PropertyColumn2.Width = 0;
                    for (int i = 0; i < parinte.listView1.Items.Count; i++)
                        parinte.listView1.Items[i].SubItems[12].Text = "";
                    break;
                case "P3":
                    parinte.PropertyColumn3.Text = "P3"; parinte.PropertyColumn3.Width = 0;
                    for (int i = 0; i < parinte.listView1.Items.Count; i++)
                        parinte.listView1.Items[i].SubItems[13].Text = "";
                    break;
                case "P4":
                    parinte.PropertyColumn4.Text = "P4"; parinte.PropertyColumn4.Width = 0;
                    for (int i = 0; i < parinte.listView1.Items.Count; i++)
                        parinte.listView1.Items[i].SubItems[14].Text = "";
                    break;
                case "P5":
                    parinte.PropertyColumn5.Text = "P5"; parinte.PropertyColumn5.Width = 0;
                    for (int i = 0; i < parinte.listView1.Items.Count; i++)
                        parinte.listView1.Items[i].SubItems[15].Text = "";
                    break;
                case "P6":
                    parinte.PropertyColumn6.Text = "P6"; parinte.PropertyColumn6.Width = 0;
                    for (int i = 0; i < parinte.listView1.Items.Count; i++)
                        parinte.listView1.Items[i].SubItems[16].Text = "";
                    break;
                case "P7":
                    parinte.PropertyColumn7.Text = "P7"; parinte.PropertyColumn7.Width = 0;
                    for (int i = 0; i < parinte.listView1.Items.Count; i++)
                        parinte.listView1.Items[i].SubItems[17].Text = "";
                    break;
                case "P8":
                    parinte.PropertyColumn8.Text = "P8"; parinte.PropertyColumn8.Width = 0;
                    for (int i = 0; i < parinte.listView1.Items.Count; i++)
                        parinte.listView1.Items[i].SubItems[18].Text = "";
                    break;
                case "P9":
                    parinte.PropertyColumn9.Text = "P9"; parinte.PropertyColumn9.Width = 0;
                    for (int i = 0; i < parinte.listView1.Items.Count; i++)
                        parinte.listView1.Items[i].SubItems[19].Text = "";
                    break;
                case "P10":
                    parinte.PropertyColumn10.Text = "P10"; parinte.PropertyColumn10.Width = 0;
                    for (int i = 0; i < parinte.listView1.Items.Count; i++)
                        parinte.listView1.Items[i].SubItems[20].Text = "";
                    break;
            }
            //se scriu noile valori in fisier
            StreamWriter outFile = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "clienti_centrali.txt");
            // CreateText truncates clienti_centrali.txt and rewrites it from the parent's rows
            // after the blanking above, so the deleted property's values are not saved. Each line
            // holds sub-items 0 to 20, separated by tabs. Every row must therefore have at least
            // 21 sub-items.
            try
            {//prima data se scriu entitatile
                for (int i = 0; i < parinte.listView1.Items.Count; i++)
                {
                    outFile.WriteLine(parinte.listView1.Items[i].SubItems[0].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[1].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[2].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[3].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[4].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[5].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[6].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[7].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[8].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[9].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[10].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[11].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[12].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[13].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[14].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[15].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[16].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[17].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[18].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[19].Text + "\t"
                        + parinte.listView1.Items[i].SubItems[20].Text);
                    // Flushing after each row pushes it to disk before the next one is built.
                    outFile.Flush();
                }
            }
            finally
            {
                if (outFile != null) outFile.Dispose();
            }
            // The code is read from the selected row before RemoveAt, because afterwards
            // SelectedIndices[0] no longer points to that row.
            parinte.delprop(props.Items[props.SelectedIndices[0]].SubItems[0].Text);
            props.Items.RemoveAt(props.SelectedIndices[0]);
            // proprietati_centrale.txt is recreated from the remaining rows as code, name and type
            // separated by tabs, in the list's sorted order. Unlike clienti_centrali.txt, it is
            // disposed through a using block.
            using (StreamWriter outputFile = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "proprietati_centrale.txt"))
            {
                for (int i = 0; i < props.Items.Count; i++)
                {
                    outputFile.WriteLine(props.Items[i].SubItems[0].Text + "\t"
                        + props.Items[i].SubItems[1].Text + "\t"
                        + props.Items[i].SubItems[2].Text);
                    outputFile.Flush();
                }
            }
        }

	}
}
