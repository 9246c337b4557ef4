/*
 * Lets the user add or edit one row of the parent Bonuri's listView1, holding date, car, optional
 * litres, receipt sum, odometer reading, a full-tank flag and free-text details. The constructor
 * first translates the form's own captions: setlanguage reads the config text files and passes
 * each pair of texts to ProcessControls, which replaces exact matches anywhere in the control
 * tree. Save then appends a new row, refusing a duplicate date and car, or overwrites the selected
 * row, depending on tipforma, which starts as "add". ADD opens a detdetbon dialog that is given
 * this form.
 */
using System;
using System.Windows.Forms;

namespace SELNODEX
{
    public partial class detalii_bon : Form
    {
        /// <summary>
        /// The owning list form; Save writes into its listView1 and reaches the date formatter
        /// through parinte.parinte.parinte, so this chain must be set before Save is clicked.
        /// </summary>
        internal Bonuri parinte = null;
        /// <summary>
        /// tipforma chooses Save's behaviour: "add" appends a row, "edit" overwrites the selected
        /// one, and any other value makes Save do nothing and leave the form open.
        /// </summary>
        internal string limbaj = "romana", tipforma = "add";
        /// <summary>
        /// Language number from limbaje.txt; it stays 0 when the language is not listed, and 0
        /// skips translation.
        /// </summary>
        internal int index_limbaj = 0;
        /// <summary>
        /// setlanguage does not use parinte, so translating before storing it is harmless.
        /// </summary>
        public detalii_bon(Bonuri parinte)
        {
            InitializeComponent();
            setlanguage(0, "", "");
            this.parinte = parinte;
        }

        /// <summary>
        /// Matching is exact and case-sensitive on the whole text: with oldt "Car" and newt
        /// "Masina", label1 changes but a caption "Car number" would not. Menu items and list view
        /// column headers are checked too, since they are not child controls.
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            if (ctrl.Text == oldt) ctrl.Text = newt;
            foreach (Control c in ctrl.Controls)
            {
                if (c.Text == oldt) c.Text = newt;

                // The test looks at the runtime type's full name, so only types whose name
                // contains "menustrip" have their items walked.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0) SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0) foreach (ColumnHeader cl in ((ListView)c).Columns)
                        if (cl.Text == oldt) cl.Text = newt;

                // Recursion reaches nested containers to any depth; the child's own text has
                // already been replaced, so the check at the top of the call finds newt.
                ProcessControls(c, oldt, newt);
            }
        }
        /// <summary>
        /// Walks submenus recursively; entries that are not ToolStripMenuItem, and anything under
        /// them, are skipped, and any exception is shown in a message box instead of propagating.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (var item in dropDownItems)
                {
                    if (item is ToolStripMenuItem menuItem)
                    {
                        if (menuItem.Text == oldt) menuItem.Text = newt;
                        if (menuItem.HasDropDownItems) SetToolStripItems(menuItem.DropDownItems, oldt, newt);
                    }
                }
            }
            catch (Exception e) { MessageBox.Show(e.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// tip 0 translates from the base texts into the language named in setari_curente.txt; any
        /// other tip retranslates from oldL to newL. All three files are looked up under "config"
        /// in the current working directory.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0)
            {
                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "setari_curente.txt"))
                {
                    System.IO.StreamReader clasa1 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "setari_curente.txt");
                    string nr = null;
                    while ((nr = clasa1.ReadLine()) != null)
                    {
                        // The prefix must start the line and at least two characters must follow
                        // it; Substring(7) drops "Limbaj:", so "Limbaj:\tenglish" gives "english".
                        if (nr.IndexOf("Limbaj:") == 0 && nr.Length > 8)
                        {
                            limbaj = nr.Substring(7).Trim().Trim('\t');
                            if (limbaj != "romana")
                            {
                                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt"))
                                {
                                    System.IO.StreamReader clasa2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                                    string linieC = null;
                                    string[] singC = null;
                                    while ((linieC = clasa2.ReadLine()) != null)
                                    {
                                        singC = linieC.Split('\t');
                                        // limbaje.txt lines are number, tab, name, and the first
                                        // matching line wins; int.Parse throws if the number field
                                        // is not an integer, and nothing here catches it.
                                        if (singC.Length > 1 && singC[1] == limbaj)
                                        {
                                            index_limbaj = int.Parse(singC[0]);
                                            break;
                                        }
                                    }
                                    clasa2.Close();
                                }
                                // A missing entry or a language numbered 0 leaves the form
                                // untranslated.
                                if (index_limbaj > 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt"))
                                {
                                    System.IO.StreamReader f = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                                    string linieM = null;
                                    string[] singM = null;
                                    while ((linieM = f.ReadLine()) != null)
                                    {
                                        singM = linieM.Split('\t');
                                        // Column 3 of meniu.txt holds the base text and column
                                        // index_limbaj + 3 the translation, so index 2 reads column
                                        // 5. A line with fewer than index_limbaj + 4 tab-separated
                                        // fields is skipped.
                                        if (singM.Length > index_limbaj + 3) ProcessControls(this, singM[3], singM[index_limbaj + 3]);
                                    }
                                    f.Close();
                                }
                            }
                        }
                    }
                    clasa1.Close();
                }
            }
            else
            {
                // Switching to the same language does nothing; this branch also leaves limbaj and
                // index_limbaj unchanged.
                if (oldL != newL)
                {
                    if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt"))
                    {
                        System.IO.StreamReader clasa = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                        string linie = null;
                        string[] sing = null;
                        int index_nou = -1, index_vechi = -1;
                        while ((linie = clasa.ReadLine()) != null)
                        {
                            sing = linie.Split('\t');
                            // Each index stays -1 unless a line names its language; if a name
                            // appears on several lines, the last one wins.
                            if (sing.Length > 1 && sing[1] == oldL) index_vechi = int.Parse(sing[0]);
                            else if (sing.Length > 1 && sing[1] == newL) index_nou = int.Parse(sing[0]);
                        }
                        clasa.Close();
                        // Both languages must be found, otherwise nothing is retranslated.
                        if (index_vechi >= 0 && index_nou >= 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt"))
                        {
                            System.IO.StreamReader f = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                            string linieM = null;
                            string[] singM = null;
                            while ((linieM = f.ReadLine()) != null)
                            {
                                singM = linieM.Split('\t');
                                // Translates between two translation columns rather than from the
                                // base column: with old index 1 and new index 2, a line needs at
                                // least six fields and singM[4] is replaced by singM[5].
                                if (singM.Length > Math.Max(index_vechi, index_nou) + 3) ProcessControls(this, singM[index_vechi + 3], singM[index_nou + 3]);
                            }
                            f.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes without writing anything to the parent list.
        /// </summary>
        private void xpButton2_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void xpButton1_Click(object sender, EventArgs e)
        {
            if (this.tipforma == "add")
            {
                // The formatted date and car text are compared with columns 0 and 1 of every row;
                // a match on both shows a message and keeps the form open. Edit mode does no such
                // check.
                for (int i = 0; i < parinte.listView1.Items.Count; i++)
                    if (this.parinte.parinte.parinte.DateTimeToStringMySQL(this.datainreg.Value) == this.parinte.listView1.Items[i].SubItems[0].Text &&
                        this.masina.Text == this.parinte.listView1.Items[i].SubItems[1].Text)
                    {
                        MessageBox.Show("Exista deja un bon la aceeasi data si la aceeasi masina!");
                        return;
                    }
                // Row layout is date, car, litres, receipt sum, odometer, full flag, details; an
                // unchecked box stores "-" whatever its number, so the default litres value of 20
                // is written as "20" only when alimentare is checked. Numbers are formatted with
                // the current culture.
                parinte.listView1.Items.Add(new ListViewItem(new string[] { this.parinte.parinte.parinte.DateTimeToStringMySQL(this.datainreg.Value),
                    this.masina.Text,
                    this.alimentare.Checked?this.cantitate.Value.ToString():"-",
                    this.valoarebon.Checked?this.sumabon.Value.ToString():"-",
                    this.kilometraj.Checked?this.valoare.Value.ToString():"-",
                    this.plin.Checked?"1":"0",
                    this.detalii.Text}));
                Close();
            }
            // Needs a selected row in parinte.listView1; SelectedItems[0] throws when nothing is
            // selected. The seven columns are written in the same order as in add mode.
            if (this.tipforma == "edit")
            {
                parinte.listView1.SelectedItems[0].SubItems[0].Text = this.parinte.parinte.parinte.DateTimeToStringMySQL(this.datainreg.Value);
                parinte.listView1.SelectedItems[0].SubItems[1].Text = this.masina.Text;
                parinte.listView1.SelectedItems[0].SubItems[2].Text = this.alimentare.Checked ? this.cantitate.Value.ToString() : "-";
                parinte.listView1.SelectedItems[0].SubItems[3].Text = this.valoarebon.Checked ? this.sumabon.Value.ToString() : "-";
                parinte.listView1.SelectedItems[0].SubItems[4].Text = this.kilometraj.Checked ? this.valoare.Value.ToString() : "-";
                parinte.listView1.SelectedItems[0].SubItems[5].Text = this.plin.Checked ? "1" : "0";
                parinte.listView1.SelectedItems[0].SubItems[6].Text = this.detalii.Text;
                Close();
            }
        }
        /// <summary>
        /// Opens detdetbon modally with its type list preset to the first entry; ShowDialog blocks
        /// until that dialog closes.
        /// </summary>
        private void xpButton3_Click(object sender, EventArgs e)
        {
            detdetbon detdet = new detdetbon(this);
            detdet.cbx_tipdet.SelectedIndex = 0;
            detdet.ShowDialog();
        }
    }
}
