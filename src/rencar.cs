/*
 * A small form renames a car plate number throughout a local backup and updates the matching
 * conflict files. The constructor loads temp/cars.txt into the hidden `container` box and fills
 * the `newnumber` list from the first section of its body. `setlanguage` relabels controls from
 * the config files. The Change button validates the old plate and calls `ChangeName` on the "date"
 * tree, which renames plate files and records each renamed day folder in `changed` and
 * `zilechanged`. It then calls `replaceinfiles` on the matching "conflicte/zile" folders, counting
 * rewritten files in `replaced`; `container` also serves as its text buffer.
 */
namespace SELNODEX
{
    public class rencar : System.Windows.Forms.Form
    {
        #region init
        internal System.Windows.Forms.GroupBox groupBox1;
        internal Joaqs.UI.XpComboBox newnumber;
        internal Joaqs.UI.XpTextBox xpTextBox8;
        internal Joaqs.UI.XpTextBox xpTextBox9;
        internal Joaqs.UI.XpTextBox oldnumber;
        internal Joaqs.UI.XpButton xpButton6;
        /// <summary>
        /// Hidden RichTextBox used only as a plain-text buffer: the constructor reads cars.txt
        /// through it, and replaceinfiles loads, edits and saves each file through it, overwriting
        /// its text each time.
        /// </summary>
        internal System.Windows.Forms.RichTextBox container;
        /// <summary>
        /// Current interface language name; it stays "romana" unless setari_curente.txt names
        /// another, and "romana" means no translation is applied.
        /// </summary>
        internal string limbaj = "romana";
        /// <summary>
        /// Column number of the current language in limbaje.txt; 0 means no translation, because
        /// setlanguage only applies meniu.txt when it is above 0.
        /// </summary>
        internal int index_limbaj = 0;
        /// <summary>
        /// variabila asta counteaza zilele in care a fost a fost schimbat numarul masinii
        /// nu numarul total de fisiere/inregistrari
        /// </summary>
        internal int changed = 0, replaced = 0;
        /// <summary>
        /// Day folders whose plain plate file was renamed, each appended with a leading newline by
        /// ChangeName and split back into a list by xpButton6_Click.
        /// </summary>
        internal string zilechanged = "";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        

        #endregion

        /// <summary>
        /// Builds the form, applies the saved language, then reads the car list that fills the
        /// new-number drop-down.
        /// </summary>
        public rencar()
        {
            // Must run first: container and newnumber are created here and are used by the lines
            // below.
            InitializeComponent();
            // tip 0 reads the language from setari_curente.txt; the two language names are ignored
            // in that mode.
            setlanguage(0, "", "");
            container.LoadFile(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "cars.txt", System.Windows.Forms.RichTextBoxStreamType.PlainText);
            // Keeps everything after the "<body>" tag; +6 skips the six characters of the tag
            // itself.
            string temp = container.Text.Substring(container.Text.IndexOf("<body>") + 6);
            // When the body holds no "<br>" after its first character, it is treated as a message
            // and shown with the closing tags removed, and the list is left unfilled.
            if (temp.IndexOf("<br>") < 1)
                System.Windows.Forms.MessageBox.Show(temp.Replace("</body></html>", ""));
            else
            {
                // Cuts at "</body>", turns each section heading into a newline, drops the leading
                // "Masini<br>" heading and turns the remaining "<br>" separators into tabs.
                // "<br>Subgrupuri-Masini<br>" is replaced before "Masini<br>" so that the inner
                // "Masini<br>" is not consumed first. Example: "Masini<br>B1<br>B2<br>Firme<br>X"
                // becomes "B1\tB2\nX".
                temp = temp.Substring(0, temp.IndexOf("</body>")).Replace("<br>Firme<br>", "\n").Replace("<br>Subgrupuri-Masini<br>", "\n").Replace("Masini<br>", "").Replace("<br>Grupuri<br>", "\n").Replace("<br>Grupuri-Subgrupuri<br>", "\n").Replace("<br>Subgrupuri<br>", "\n").Replace("<br>", "\t");
                string[] temporar = temp.Split('\n');
                newnumber.Items.Clear();
                // Only the first section, the car list, feeds the combo box; the later sections
                // are split but not used.
                string[] cars = temporar[0].Split('\t');
                for (int jq = 0; jq < cars.Length; jq++) newnumber.Items.Add(cars[jq]);
            }
        }
        /// <summary>
        /// Walks the control tree depth first and replaces any text that equals oldt exactly with
        /// newt; partial matches are left alone.
        /// </summary>
        public void ProcessControls(System.Windows.Forms.Control ctrl, string oldt, string newt)
        {
            if(ctrl.Text == oldt) ctrl.Text = newt;
            foreach (System.Windows.Forms.Control c in ctrl.Controls)
            {
                if (c.Text == oldt) c.Text = newt;
                // Menu items and list-view column headers are not child controls, so they are
                // matched by type name and handled here.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                    SetToolStripItems(((System.Windows.Forms.MenuStrip)c).Items, oldt, newt);
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                    foreach (System.Windows.Forms.ColumnHeader j in ((System.Windows.Forms.ListView)c).Columns)
                    {
                        if (j.Text == oldt) j.Text = newt;
                    }
                // Recursion reaches controls nested at any depth, such as those inside groupBox1.
                ProcessControls(c, oldt, newt);
            }
        }
        /// <summary>
        /// Relabels menu items whose text equals oldt and descends into their drop-downs; an
        /// exception is reported in a message box and stops the walk of that collection.
        /// </summary>
        private void SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (object item in dropDownItems)
                {
                    // Only ToolStripMenuItem entries are relabelled; separators and other item
                    // types are skipped.
                    System.Windows.Forms.ToolStripMenuItem menuItem = item as System.Windows.Forms.ToolStripMenuItem;
                    if (menuItem != null)
                    {
                        if (menuItem.Text == oldt) menuItem.Text = newt;
                        if (menuItem.HasDropDownItems) SetToolStripItems(menuItem.DropDownItems, oldt, newt);
                    }
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "SetToolStripItems", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand); }
        }
        /// <summary>
        /// With tip 0 it translates from Romanian to the language saved in setari_curente.txt. With
        /// any other tip it translates the current labels from oldL to newL, and does nothing when
        /// they are equal.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0)
            {
                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config"
                    + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config"
                    + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt");
                    string s = null;
                    while ((s = sr.ReadLine()) != null)
                    {
                        // The line must start with "Limbaj:" and be longer than 8 characters;
                        // Substring(7) drops the seven-character key, so "Limbaj: abc" gives
                        // "abc".
                        if (s.IndexOf("Limbaj:") == 0 && s.Length > 8)
                        {
                            limbaj = s.Substring(7).Trim().Trim('\t');
                            if (limbaj != "romana")
                            {
                                //caut in limbaje
                                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config"
                                                + System.IO.Path.DirectorySeparatorChar + "limbaje.txt"))
                                {
                                    System.IO.StreamReader sr2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config"
                                                    + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
                                    string s2 = null;
                                    string[] columns = null;
                                    while ((s2 = sr2.ReadLine()) != null)
                                    {
                                        columns = s2.Split('\t');
                                        // limbaje.txt lines are read as "index<tab>name"; the
                                        // first line with a matching name wins, and a non-numeric
                                        // index makes Convert.ToInt32 throw.
                                        if (columns.Length > 1 && columns[1] == limbaj)
                                        {
                                            index_limbaj = System.Convert.ToInt32(columns[0]);
                                            break;
                                        }
                                    }
                                    sr2.Close();
                                }
                                // Translation runs only when a positive column was found; 0 stays
                                // untranslated because column 3 already holds the Romanian label.
                                if (index_limbaj > 0 &&
                                    System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config"
                                                + System.IO.Path.DirectorySeparatorChar + "meniu.txt"))
                                {
                                    System.IO.StreamReader sr2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config"
                                                    + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
                                    string s2 = null;
                                    string[] columns = null;
                                    while ((s2 = sr2.ReadLine()) != null)
                                    {
                                        columns = s2.Split('\t');
                                        // meniu.txt column 3 holds the Romanian label, and column
                                        // index+3 holds the same label in language index; a line
                                        // with fewer tab columns is skipped.
                                        if (columns.Length > index_limbaj + 3) ProcessControls(this, columns[3], columns[index_limbaj + 3]);
                                    }
                                    sr2.Close();
                                }
                            }
                        }
                    }
                    sr.Close();
                }
            }
            else
            {
                //daca limbile sunt diferite
                if (oldL != newL
                    )
                {
                    //caut in limbaje
                    if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config"
                                    + System.IO.Path.DirectorySeparatorChar + "limbaje.txt"))
                    {
                        System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config"
                                        + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
                        string s = null;
                        string[] columns = null;
                        // -1 marks a language not found in limbaje.txt; both must be found before
                        // any label is changed.
                        int index_oldL = -1, index_newL = -1;
                        while ((s = sr.ReadLine()) != null)
                        {
                            columns = s.Split('\t');
                            // The else-if means a line naming oldL is not also tested against
                            // newL, which matters only when both names appear on the same line.
                            if (columns.Length > 1 && columns[1] == oldL) index_oldL = System.Convert.ToInt32(columns[0]);
                            else if (columns.Length > 1 && columns[1] == newL) index_newL = System.Convert.ToInt32(columns[0]);
                        }
                        sr.Close();
                        if (index_oldL >= 0 && index_newL >= 0 &&
                            System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config"
                                        + System.IO.Path.DirectorySeparatorChar + "meniu.txt"))
                        {

                            System.IO.StreamReader sr2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config"
                                            + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
                            string s2 = null;
                            string[] columns2 = null;
                            while ((s2 = sr2.ReadLine()) != null)
                            {
                                columns2 = s2.Split('\t');
                                // The line needs columns for the higher of the two indexes.
                                // Example: oldL at 0 and newL at 2 require more than 5 columns,
                                // and columns2[3] is swapped for columns2[5].
                                if (columns2.Length > System.Math.Max(index_oldL, index_newL) + 3) ProcessControls(this, columns2[index_oldL + 3], columns2[index_newL + 3]);
                            }
                            sr2.Close();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Process all files in the directory passed in, recurse on any directories
        /// that are found, and process the files they contain.
        /// </summary>
        /// <param name="oldname">numele ce se cauta si se schimba</param>
        /// <param name="newname">numele ce ii va inlocui</param>
        public void ChangeName(string targetDirectory, string tip, string oldname, string newname)
        {
            // Process the list of files found in the directory.
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(targetDirectory);
            // Scans every file with the given extension in this folder and matches the plain,
            // "ev_" and "txt_" names against oldname exactly.
            foreach (System.IO.FileInfo fi in di.GetFiles("*." + tip))
            {
                // Only the plain "<plate>.txt" file counts as a changed day and records its
                // folder; the "ev_" and "txt_" companions are renamed without being counted.
                // A day folder that already holds the new plate's file is skipped and not counted.
                if (fi.Name == oldname + "." + tip && (newname == oldname || !System.IO.File.Exists(System.Convert.ToString(fi.Directory)
                        + System.IO.Path.DirectorySeparatorChar + newname + "." + tip)))
                {
                    changed++;
                    // Each counted day adds "\n" plus the folder path, so the list starts with a
                    // newline that the caller trims.
                    zilechanged += "\n" + targetDirectory;
                    System.IO.File.Move(System.Convert.ToString(fi.Directory) + System.IO.Path.DirectorySeparatorChar + oldname
                            + "." + tip, System.Convert.ToString(fi.Directory) + System.IO.Path.DirectorySeparatorChar + newname + "." + tip);
                }
                // The companion files are renamed whether or not the plain file was renamed in the
                // same folder.
                if (fi.Name == "ev_" + oldname + "." + tip)
                {
                    System.IO.File.Move(System.Convert.ToString(fi.Directory) + System.IO.Path.DirectorySeparatorChar + "ev_" + oldname
                            + "." + tip, System.Convert.ToString(fi.Directory) + System.IO.Path.DirectorySeparatorChar + "ev_" + newname + "." + tip);
                }
                if (fi.Name == "txt_" + oldname + "." + tip)
                {
                    System.IO.File.Move(System.Convert.ToString(fi.Directory) + System.IO.Path.DirectorySeparatorChar + "txt_" + oldname
                            + "." + tip, System.Convert.ToString(fi.Directory) + System.IO.Path.DirectorySeparatorChar + "txt_" + newname + "." + tip);
                }
            }
            // Recurse into subdirectories of this directory.
            string[] subdirectoryEntries = System.IO.Directory.GetDirectories(targetDirectory);
            // Subfolders are handled after the files of the current folder, so every day folder
            // under the starting folder is visited.
            foreach (string subdirectory in subdirectoryEntries)
                ChangeName(subdirectory, tip, oldname, newname);
        }

        /// <summary>
        /// Recursively rewrites every file with the given extension under targetDirectory,
        /// replacing each oldstring[j] with newstring[j]. newstring must have at least as many
        /// entries as oldstring.
        /// </summary>
        public void replaceinfiles(string targetDirectory, string tip, string[] oldstring, string[] newstring)
        {
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(targetDirectory);
            foreach (System.IO.FileInfo fi in di.GetFiles("*." + tip))
            {
                // The buffer is cleared before each file so no text from the previous file carries
                // over.
                container.Text = "";
                container.LoadFile(System.Convert.ToString(fi.Directory) + System.IO.Path.DirectorySeparatorChar + fi.Name, System.Windows.Forms.RichTextBoxStreamType.PlainText);
                bool actualizat = false;
                // Pairs are applied in order, each on the text left by the previous one, so an
                // earlier replacement can create or remove a match for a later one.
                for (int j = 0; j < oldstring.Length; j++)
                    if (container.Text != container.Text.Replace(oldstring[j], newstring[j]))
                    {
                        container.Text = container.Text.Replace(oldstring[j], newstring[j]);
                        actualizat = true;
                    }
                // Only changed files are counted and saved, so unchanged files keep their contents
                // and timestamps.
                if (actualizat)
                {
                    replaced++;
                    container.SaveFile(System.Convert.ToString(fi.Directory) + System.IO.Path.DirectorySeparatorChar + fi.Name, System.Windows.Forms.RichTextBoxStreamType.PlainText);
                }
            }
            // Recurse into subdirectories of this directory.
            string[] subdirectoryEntries = System.IO.Directory.GetDirectories(targetDirectory);
            foreach (string subdirectory in subdirectoryEntries)
                replaceinfiles(subdirectory, tip, oldstring, newstring);
        }
        /// <summary>
        /// Validates the old plate, renames its files in the backup, then rewrites its mentions in
        /// the conflict folders of the affected days, reporting each stage in a message box.
        /// </summary>
        private void xpButton6_Click(object sender, System.EventArgs e)
        {
            oldnumber.Text = oldnumber.Text.Trim();
            if (oldnumber.Text.Length < 1)
            {
                System.Windows.Forms.MessageBox.Show("Nu ati introdus nimic la numarul masinii!");
                return;
            }
            char j;
            
            int lit = 0;
            for (int i = 0; i < oldnumber.Text.Length; i++)
            {
                j = oldnumber.Text[i];
                // Allowed characters are codes 48–57 (digits), 65–90 (uppercase A–Z) and '-'. For
                // example "b123" is rejected at position 1, and the message shows the 1-based
                // position.
                if ((j < 48 || j > 57) && (j < 65 || j > 90) && j != '-')
                {
                    System.Windows.Forms.MessageBox.Show("La numarul masinii pot fi introduse doar litere mari, cifre sau '-'"
                        + "\r\nPe pozitia " + (i + 1).ToString() + " se afla `" + j.ToString() + "` care nu se incadreaza in aceasta categorie!");
                    return;
                }
                if (j >= 65 && j <= 90)
                    lit++;
            }
            // A plate with digits and dashes only, such as "12-34", is rejected because no
            // uppercase letter was counted.
            if (lit == 0)
            {
                System.Windows.Forms.MessageBox.Show("La numarul masinii trebuie sa fie si litere mari!");
                return;
            }
            if (((Joaqs.UI.XpComboBox)newnumber).SelectedIndex < 0)
            {
                System.Windows.Forms.MessageBox.Show("Nu ati ales noul numar!");        
                return;
            }

            // Plates are compared as file names, without dashes and in lower case. A match only
            // triggers a warning and the rename still runs, because there is no return here.
            if (oldnumber.Text.Replace("-", "").ToLower() == ((Joaqs.UI.XpComboBox)newnumber).Text.Replace("-", "").ToLower())
            {
                System.Windows.Forms.MessageBox.Show("Fostul numar este (ca fisier) acelasi cu noul numar");
            }
            
            // Counters and the day list are reset on every click so totals from an earlier run are
            // not added in.
            changed = 0;replaced = 0;
            zilechanged = "";
            // Backup files are named by the dash-free lower-case plate, so "B-12-ABC" is looked up
            // as "b12abc.txt" under the "date" folder.
            ChangeName(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date", 
            "txt", oldnumber.Text.Replace("-", "").ToLower(), ((Joaqs.UI.XpComboBox)newnumber).Text.Replace("-", "").ToLower());
            // No renamed day means the plate was not found, and the conflict folders are not
            // touched.
            if (changed == 0)
            {
                System.Windows.Forms.MessageBox.Show("Nu exista nici o masina cu numarul " + oldnumber.Text + " in backup");
            return;
            }
            if (changed == 1)
            {
                System.Windows.Forms.MessageBox.Show("Numele masinii a fost schimbat in o zi.");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Numele masinii a fost schimbat in " + changed.ToString() + " zile.");
            }
            if (changed > 0)
            {
                //functie sa modifice fisierele pana la data schimbarii
                string[] temporar = (zilechanged.Trim('\n')).Split('\n');
                // Each entry of zilechanged is a day folder under "date"; replacing "date" with
                // "conflicte\zile" gives the matching conflict folder. Only the "date" folder
                // right under the current directory is replaced.
                string radacina = System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar;
                // Example: with radacina "C:\app\" and a day "C:\app\date\d1\d2", the text after
                // "C:\app\date" is "\d1\d2", giving "C:\app\conflicte\zile\d1\d2". In each file
                // the typed plate is replaced first and then its dash-free lower-case form, each
                // by the matching form of the new plate.
                for (int j0 = 0; j0 < temporar.Length; j0++)
                    replaceinfiles(radacina + "conflicte" + System.IO.Path.DirectorySeparatorChar +
                        "zile" + (temporar[j0]).Substring((radacina + "date").Length), "txt", new string[] { oldnumber.Text, oldnumber.Text.Replace("-", "").ToLower() }, new string[] { ((Joaqs.UI.XpComboBox)newnumber).Text, ((Joaqs.UI.XpComboBox)newnumber).Text.Replace("-", "").ToLower() });
                System.Windows.Forms.MessageBox.Show("Numele masinii a fost schimbat in " + replaced.ToString() + " fisiere din conflicte.");
            }
        }
        #region dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, and the base form then
            // frees its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.container = new System.Windows.Forms.RichTextBox();
            this.newnumber = new Joaqs.UI.XpComboBox();
            this.xpTextBox8 = new Joaqs.UI.XpTextBox();
            this.xpTextBox9 = new Joaqs.UI.XpTextBox();
            this.oldnumber = new Joaqs.UI.XpTextBox();
            this.xpButton6 = new Joaqs.UI.XpButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.container);
            this.groupBox1.Controls.Add(this.newnumber);
            this.groupBox1.Controls.Add(this.xpTextBox8);
            this.groupBox1.Controls.Add(this.xpTextBox9);
            this.groupBox1.Controls.Add(this.oldnumber);
            this.groupBox1.Controls.Add(this.xpButton6);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(352, 78);
            this.groupBox1.TabIndex = 91;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Change car number on local back-up";
            // 
            // container
            // 
            this.container.Location = new System.Drawing.Point(322, 12);
            this.container.Name = "container";
            this.container.Size = new System.Drawing.Size(26, 18);
            this.container.TabIndex = 79;
            this.container.Text = "";
            this.container.Visible = false;
            // 
            // newnumber
            // 
            this.newnumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.newnumber.Location = new System.Drawing.Point(123, 48);
            this.newnumber.Name = "newnumber";
            this.newnumber.Size = new System.Drawing.Size(148, 21);
            this.newnumber.TabIndex = 78;
            // 
            // xpTextBox8
            // 
            this.xpTextBox8.ForeColor = System.Drawing.Color.SteelBlue;
            this.xpTextBox8.Location = new System.Drawing.Point(4, 24);
            this.xpTextBox8.Name = "xpTextBox8";
            this.xpTextBox8.ReadOnly = true;
            this.xpTextBox8.Size = new System.Drawing.Size(118, 20);
            this.xpTextBox8.TabIndex = 77;
            this.xpTextBox8.Text = "Old number";
            // 
            // xpTextBox9
            // 
            this.xpTextBox9.ForeColor = System.Drawing.Color.SteelBlue;
            this.xpTextBox9.Location = new System.Drawing.Point(4, 48);
            this.xpTextBox9.Name = "xpTextBox9";
            this.xpTextBox9.ReadOnly = true;
            this.xpTextBox9.Size = new System.Drawing.Size(118, 20);
            this.xpTextBox9.TabIndex = 77;
            this.xpTextBox9.Text = "New number";
            // 
            // oldnumber
            // 
            this.oldnumber.ForeColor = System.Drawing.Color.SteelBlue;
            this.oldnumber.Location = new System.Drawing.Point(123, 24);
            this.oldnumber.Name = "oldnumber";
            this.oldnumber.Size = new System.Drawing.Size(148, 20);
            this.oldnumber.TabIndex = 77;
            // 
            // xpButton6
            // 
            this.xpButton6.Location = new System.Drawing.Point(273, 48);
            this.xpButton6.Name = "xpButton6";
            this.xpButton6.Size = new System.Drawing.Size(75, 23);
            this.xpButton6.TabIndex = 62;
            this.xpButton6.Text = "Change";
            this.xpButton6.Click += new System.EventHandler(this.xpButton6_Click);
            // 
            // rencar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 81);
            this.Controls.Add(this.groupBox1);
            this.Name = "rencar";
            this.Text = "rencar";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
