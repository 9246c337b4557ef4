namespace SELNODEX {
    /// <summary>
    /// Form that lists one client's stock items in a five-column grid (object, unit, quantity, unit
    /// value, details). It lets the user edit or blank the selected row and writes the rows back as
    /// one packed string into a text field of the owning Edit_puncte form. Its captions are
    /// translated at construction from tab-separated files in the config folder.
    /// </summary>
    public class detstoc : System.Windows.Forms.Form {
        internal System.Windows.Forms.ListView listView1;
        private Joaqs.UI.XpButton xpButton1;
        private Joaqs.UI.XpButton xpButton2;
        private Joaqs.UI.XpButton xpButton3;
        private Joaqs.UI.XpButton xpButton4;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;

        /// <summary>
        /// Current language name and its column number in the translation files. The default
        /// "romana" with index 0 means the designer captions are kept unchanged.
        /// </summary>
        internal string limbaj = "romana";
        internal int index_limbaj = 0;

        /// <summary>
        /// Save writes into a field of parinte chosen by proprietate. Only values 1 to 10 match a
        /// case, so the default -1 makes Save build the string and write it nowhere.
        /// </summary>
        internal Edit_puncte parinte = null;
        internal int proprietate = -1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent must run before setlanguage, because the translation walks the
        /// controls it creates and compares their captions.
        /// </summary>
        public detstoc(Edit_puncte parinte) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            setlanguage(0, "", "");
            this.parinte = parinte;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only the designer container is disposed here; the child controls are released
            // through base.Dispose.
            if (disposing) {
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
        private void InitializeComponent() {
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
            this.listView1.BackColor = System.Drawing.Color.PapayaWhip;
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
            this.xpButton1.Location = new System.Drawing.Point(271, 248);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(103, 22);
            this.xpButton1.TabIndex = 1;
            this.xpButton1.Text = "Edit";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(375, 248);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(103, 22);
            this.xpButton2.TabIndex = 1;
            this.xpButton2.Text = "Delete";
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // xpButton3
            // 
            this.xpButton3.Location = new System.Drawing.Point(542, 248);
            this.xpButton3.Name = "xpButton3";
            this.xpButton3.Size = new System.Drawing.Size(103, 22);
            this.xpButton3.TabIndex = 1;
            this.xpButton3.Text = "Save";
            this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
            // 
            // xpButton4
            // 
            this.xpButton4.Location = new System.Drawing.Point(645, 248);
            this.xpButton4.Name = "xpButton4";
            this.xpButton4.Size = new System.Drawing.Size(103, 22);
            this.xpButton4.TabIndex = 1;
            this.xpButton4.Text = "Close";
            this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
            // 
            // detstoc
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(748, 273);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.xpButton3);
            this.Controls.Add(this.xpButton4);
            this.Name = "detstoc";
            this.Text = "Detalii stoc client";
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Recursively replaces every caption exactly equal to oldt with newt on ctrl and all its
        /// descendants, including ListView column headers and MenuStrip items. For example,
        /// ProcessControls(this, "Obiect", "Item") renames the first column header. Matching is
        /// case-sensitive and on the whole text only.
        /// </summary>
        public void ProcessControls(System.Windows.Forms.Control ctrl, string oldt, string newt) {
            if (ctrl.Text == oldt)
                ctrl.Text = newt;

            foreach (System.Windows.Forms.Control c in ctrl.Controls) {
                if (c.Text == oldt) c.Text = newt;
                // Controls are recognised by a lowercase substring of their type name, so derived
                // types whose names contain "menustrip" or "listview" are also handled.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0) SetToolStripItems(((System.Windows.Forms.MenuStrip)c).Items, oldt, newt);
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0) {
                    foreach (System.Windows.Forms.ColumnHeader ch in ((System.Windows.Forms.ListView)c).Columns) {
                        if (ch.Text == oldt) ch.Text = newt;
                    }
                }
                ProcessControls(c, oldt, newt);
            }
        }
        /// <summary>
        /// Walks menu items depth-first, renaming matching ToolStripMenuItem entries and descending
        /// into their drop-downs. Other item kinds such as separators are skipped. Any exception is
        /// reported in a message box instead of propagating.
        /// </summary>
        private void SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems, string oldt, string newt) {
            try {
                foreach (object dropDownItem in dropDownItems) {
                    System.Windows.Forms.ToolStripMenuItem toolStripItem = dropDownItem as System.Windows.Forms.ToolStripMenuItem;
                    if (toolStripItem != null) {
                        if (toolStripItem.Text == oldt) toolStripItem.Text = newt;
                        if (toolStripItem.HasDropDownItems) {
                            SetToolStripItems(toolStripItem.DropDownItems, oldt, newt);
                        }
                    }
                }
            } catch (System.Exception e5) {
                System.Windows.Forms.MessageBox.Show(e5.Message, "SetToolStripItems", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// With tip 0, reads the saved language from config/setari_curente.txt in the current
        /// directory and translates the Romanian captions into it. With any other tip, it
        /// translates directly from oldL to newL. limbaje.txt maps "index&lt;TAB&gt;name", and each
        /// meniu.txt row holds Romanian text in field 3 and the caption for language index k in
        /// field k+3.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL) {
            if (tip == 0) {
                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt")) {
                    System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt");
                    string s = null;
                    while ((s = sr.ReadLine()) != null) {
                        // Only lines starting with "Limbaj:" count. Substring(7) drops that
                        // 7-character prefix, so "Limbaj:\tenglish" yields "english" after
                        // trimming spaces and tabs.
                        if (s.IndexOf("Limbaj:") == 0) {
                            if (s.Length > 8) {
                                limbaj = s.Substring(7).Trim().Trim(('\t'));
                                if (limbaj != "romana") {
                                    if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt")) {
                                        System.IO.StreamReader srr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
                                        string sss = null;
                                        string[] linieS = null;
                                        while ((sss = srr.ReadLine()) != null) {
                                            linieS = sss.Split(('\t'));
                                            if (linieS.Length > 1 && linieS[1] == limbaj) {
                                                // The first matching name wins. A non-numeric index
                                                // field makes int.Parse throw out of the
                                                // constructor.
                                                index_limbaj = int.Parse(linieS[0]);
                                                break;
                                            }
                                        }
                                        srr.Close();
                                    }
                                    // If the name was not found, index_limbaj stays 0 and no
                                    // captions change.
                                    if (index_limbaj > 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt")) {
                                        System.IO.StreamReader sr5 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
                                        string s5 = null;
                                        string[] linieM5 = null;
                                        while ((s5 = sr5.ReadLine()) != null) {
                                            linieM5 = s5.Split(('\t'));
                                            // With index_limbaj 2, a row needs at least 6 fields,
                                            // and field 3 is replaced by field 5 wherever it
                                            // appears.
                                            if (linieM5.Length > index_limbaj + 3)
                                                ProcessControls(this, linieM5[3], linieM5[index_limbaj + 3]);
                                        }
                                        sr5.Close();
                                    }
                                }
                            }
                        }
                    }
                    sr.Close();
                }
            } else {
                // Identical names need no work. Unlike tip 0, this path can target index 0 and so
                // restore the Romanian captions.
                if (oldL != newL) {
                    if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt")) {
                        System.IO.StreamReader srr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
                        string sss = null;
                        string[] linieS = null;
                        int index_limbajOLD = -1;
                        int index_limbajNEW = -1;
                        while ((sss = srr.ReadLine()) != null) {
                            linieS = sss.Split(('\t'));
                            // Each line is tested against oldL first. Because the guard above
                            // excludes equal names, a line can never be needed for both lookups.
                            if (linieS.Length > 1 && linieS[1] == oldL) {
                                index_limbajOLD = int.Parse(linieS[0]);
                            } else if (linieS.Length > 1 && linieS[1] == newL) {
                                index_limbajNEW = int.Parse(linieS[0]);
                            }
                        }
                        srr.Close();
                        // Both indexes must have been found. A missing language leaves its index
                        // at -1 and skips the translation entirely.
                        if (index_limbajOLD >= 0 && index_limbajNEW >= 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt")) {
                            System.IO.StreamReader sr5 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
                            string s5 = null;
                            string[] linieM5 = null;
                            while ((s5 = sr5.ReadLine()) != null) {
                                linieM5 = s5.Split(('\t'));
                                // For old 0 and new 2, a row needs more than 5 fields, and text in
                                // field 3 becomes the text in field 5.
                                if (linieM5.Length > System.Math.Max(index_limbajOLD, index_limbajNEW) + 3) ProcessControls(this, linieM5[index_limbajOLD + 3], linieM5[index_limbajNEW + 3]);
                            }
                            sr5.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Packs every row whose quantity is not exactly "0" as
        /// "object~unit~quantity~value~details", joining rows with "#". For example, two rows give
        /// "Cutie~buc~3~10~x#Lada~kg~1~5~". Values are not escaped, so a "~" or "#" inside a cell
        /// would shift the fields.
        /// </summary>
        private void xpButton3_Click(object sender, System.EventArgs e) {
            string str = "";
            for (int i = 0; i < listView1.Items.Count; i++) {
                // Rows blanked by Delete have quantity "0" and are therefore left out of the saved
                // string.
                if (listView1.Items[i].SubItems[2].Text != "0")
                    str += (str.Length > 0 ? "#" : "") + listView1.Items[i].SubItems[0].Text + "~" + listView1.Items[i].SubItems[1].Text + "~" + listView1.Items[i].SubItems[2].Text + "~" + listView1.Items[i].SubItems[3].Text + "~" + listView1.Items[i].SubItems[4].Text;
            }
            // The number is compared as text; any value outside 1–10 falls through without
            // writing.
            switch (proprietate.ToString()) {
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

        /// <summary>
        /// Opens a modal detobiect dialog that receives this form and is pre-filled from the five
        /// cells of the single selected row. Nothing here reads values back after the dialog
        /// closes.
        /// </summary>
        private void xpButton1_Click(object sender, System.EventArgs e) {
            if (listView1.SelectedItems.Count == 1) {
                detobiect d = new detobiect(this);
                d.denumire.Text = listView1.SelectedItems[0].SubItems[0].Text;
                d.um.Text = listView1.SelectedItems[0].SubItems[1].Text;
                d.cantitate.Text = listView1.SelectedItems[0].SubItems[2].Text;
                d.valoare.Text = listView1.SelectedItems[0].SubItems[3].Text;
                d.detalii.Text = listView1.SelectedItems[0].SubItems[4].Text;
                d.ShowDialog();
            } else {
                // Shown when no row is selected. MultiSelect is off, so the count is otherwise 1.
                System.Windows.Forms.MessageBox.Show("Nu ati selectat nici un obiect");
            }
        }

        /// <summary>
        /// Does not remove the row. It sets quantity and value to "0" and clears the details, so
        /// the row stays visible but Save omits it. The change reaches the parent only after Save.
        /// </summary>
        private void xpButton2_Click(object sender, System.EventArgs e) {
            if (listView1.SelectedItems.Count == 1) {
                listView1.SelectedItems[0].SubItems[2].Text = "0";
                listView1.SelectedItems[0].SubItems[3].Text = "0";
                listView1.SelectedItems[0].SubItems[4].Text = "";
            } else {
                System.Windows.Forms.MessageBox.Show("Nu ati selectat nici un obiect");
            }
        }

        /// <summary>
        /// Closing does not save, so edits since the last Save are not written to the parent.
        /// </summary>
        private void xpButton4_Click(object sender, System.EventArgs e) {
            Close();
        }
    }
}
