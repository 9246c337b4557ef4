/*
 * Builds a search dialog that filters point records from clienti_centrali.txt by any mix of point
 * type, map and zone, shows the matches in listView1, and copies them into the parent's def_points
 * list. The zone test converts a point's latitude and longitude through
 * parinte.parinte.xy_from_latlon and then reads one pixel of the zone's .tif image, so the parent
 * form must be set before a zone search runs. On construction the layout is built first, and then
 * setlanguage rewrites visible texts from tab-separated tables under config, matching each text
 * exactly.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace SELNODEX {
    /// <summary>
    /// listView1's columns are in the same order as the fields of a clienti_centrali.txt line, so
    /// the search can put field n into column n.
    /// </summary>
    public class advanced_pointsgroup_centrale : Form {
        private CheckBox zona;
        private CheckBox tippunct;
        /// <summary>
        /// Its Text is compared with field 8 of each record and with field 0 of
        /// puncte_definite_centrale.txt; its index is used only to check that something is
        /// selected.
        /// </summary>
        internal ComboBox types;
        private CheckBox harta;
        /// <summary>
        /// Its Text is compared with field 1 of each record when the map filter is on.
        /// </summary>
        internal ComboBox maps;
        private Joaqs.UI.XpButton xpButton1;
        private Joaqs.UI.XpButton xpButton2;
        private Joaqs.UI.XpButton xpButton3;
        /// <summary>
        /// The selected row names the zone: column 0 is the map folder and column 1 is the zone
        /// file name passed to p_ingeof. Only one row can be selected.
        /// </summary>
        internal ListView geof;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private PictureBox photo;
        private System.Windows.Forms.ColumnHeader columnHeader23;
        /// <summary>
        /// Holds 21 columns, one for each record field 0 to 20; lat, lon and P1 to P10 have width
        /// 0, so their values are kept but not shown.
        /// </summary>
        internal ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader tip;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        internal System.Windows.Forms.ColumnHeader P1;
        internal System.Windows.Forms.ColumnHeader P2;
        internal System.Windows.Forms.ColumnHeader P3;
        internal System.Windows.Forms.ColumnHeader P4;
        internal System.Windows.Forms.ColumnHeader P5;
        internal System.Windows.Forms.ColumnHeader P6;
        internal System.Windows.Forms.ColumnHeader P7;
        internal System.Windows.Forms.ColumnHeader P8;
        internal System.Windows.Forms.ColumnHeader P9;
        internal System.Windows.Forms.ColumnHeader P10;
        /// <summary>
        /// Language name read from setari_curente.txt; with "romana" no translation table is
        /// applied.
        /// </summary>
        internal string limbaj = "romana";
        /// <summary>
        /// Index of the current language in limbaje.txt; 0 leaves the texts unchanged, because the
        /// translation step runs only when this is above 0.
        /// </summary>
        internal int index_limbaj = 0;
        /// <summary>
        /// Owner form. xpButton2 writes into its def_points list, and p_ingeof goes through its own
        /// parent to convert coordinates. It is null until the constructor's last step.
        /// </summary>
        internal point_groups_centrale parinte = null;
        private System.ComponentModel.Container components = null;

        public advanced_pointsgroup_centrale(point_groups_centrale parinte) {
            InitializeComponent();
            // Must follow InitializeComponent, because the translation walks the controls and
            // column headers created there; with tip 0 the two strings are ignored and the saved
            // language is used.
            setlanguage(0, "", "");
            this.parinte = parinte;
        }
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// listView1's column order must stay aligned with the record field order, because the
        /// search and xpButton2 fill and read rows by position.
        /// </summary>
        private void InitializeComponent() {
            this.zona = new System.Windows.Forms.CheckBox();
            this.tippunct = new System.Windows.Forms.CheckBox();
            this.types = new System.Windows.Forms.ComboBox();
            this.harta = new System.Windows.Forms.CheckBox();
            this.maps = new System.Windows.Forms.ComboBox();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.xpButton3 = new Joaqs.UI.XpButton();
            this.geof = new System.Windows.Forms.ListView();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
            this.photo = new System.Windows.Forms.PictureBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.tip = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.P1 = new System.Windows.Forms.ColumnHeader();
            this.P2 = new System.Windows.Forms.ColumnHeader();
            this.P3 = new System.Windows.Forms.ColumnHeader();
            this.P4 = new System.Windows.Forms.ColumnHeader();
            this.P5 = new System.Windows.Forms.ColumnHeader();
            this.P6 = new System.Windows.Forms.ColumnHeader();
            this.P7 = new System.Windows.Forms.ColumnHeader();
            this.P8 = new System.Windows.Forms.ColumnHeader();
            this.P9 = new System.Windows.Forms.ColumnHeader();
            this.P10 = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.photo)).BeginInit();
            this.SuspendLayout();
            // 
            // zona
            // 
            this.zona.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zona.Location = new System.Drawing.Point(2, 2);
            this.zona.Name = "zona";
            this.zona.Size = new System.Drawing.Size(98, 24);
            this.zona.TabIndex = 43;
            this.zona.Text = "Zona";
            // 
            // tippunct
            // 
            this.tippunct.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tippunct.Location = new System.Drawing.Point(412, 2);
            this.tippunct.Name = "tippunct";
            this.tippunct.Size = new System.Drawing.Size(98, 24);
            this.tippunct.TabIndex = 44;
            this.tippunct.Text = "Tip";
            // 
            // types
            // 
            this.types.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.types.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.types.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.types.ForeColor = System.Drawing.Color.Black;
            this.types.Location = new System.Drawing.Point(516, 2);
            this.types.Name = "types";
            this.types.Size = new System.Drawing.Size(148, 21);
            this.types.TabIndex = 2;
            this.types.SelectedIndexChanged += new System.EventHandler(this.types_SelectedIndexChanged);
            // 
            // harta
            // 
            this.harta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.harta.Location = new System.Drawing.Point(414, 64);
            this.harta.Name = "harta";
            this.harta.Size = new System.Drawing.Size(100, 24);
            this.harta.TabIndex = 45;
            this.harta.Text = "Harta";
            // 
            // maps
            // 
            this.maps.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.maps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maps.ForeColor = System.Drawing.Color.Black;
            this.maps.Location = new System.Drawing.Point(516, 66);
            this.maps.Name = "maps";
            this.maps.Size = new System.Drawing.Size(148, 21);
            this.maps.TabIndex = 2;
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(561, 88);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(102, 23);
            this.xpButton1.TabIndex = 4;
            this.xpButton1.Text = "Found";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(313, 510);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(102, 23);
            this.xpButton2.TabIndex = 4;
            this.xpButton2.Text = "ADD";
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // xpButton3
            // 
            this.xpButton3.Location = new System.Drawing.Point(561, 510);
            this.xpButton3.Name = "xpButton3";
            this.xpButton3.Size = new System.Drawing.Size(102, 23);
            this.xpButton3.TabIndex = 4;
            this.xpButton3.Text = "Close";
            this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
            // 
            // geof
            // 
            this.geof.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.geof.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader13,
            this.columnHeader23});
            this.geof.ForeColor = System.Drawing.Color.Black;
            this.geof.FullRowSelect = true;
            this.geof.GridLines = true;
            this.geof.HideSelection = false;
            this.geof.Location = new System.Drawing.Point(106, 2);
            this.geof.MultiSelect = false;
            this.geof.Name = "geof";
            this.geof.Size = new System.Drawing.Size(304, 106);
            this.geof.TabIndex = 41;
            this.geof.UseCompatibleStateImageBehavior = false;
            this.geof.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Map";
            this.columnHeader9.Width = 80;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Name";
            this.columnHeader10.Width = 100;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Type";
            // 
            // columnHeader23
            // 
            this.columnHeader23.Text = "";
            // 
            // photo
            // 
            this.photo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.photo.Location = new System.Drawing.Point(574, 24);
            this.photo.Name = "photo";
            this.photo.Size = new System.Drawing.Size(40, 40);
            this.photo.TabIndex = 42;
            this.photo.TabStop = false;
            // 
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader8,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.tip,
            this.columnHeader11,
            this.columnHeader12,
            this.P1,
            this.P2,
            this.P3,
            this.P4,
            this.P5,
            this.P6,
            this.P7,
            this.P8,
            this.P9,
            this.P10});
            this.listView1.ForeColor = System.Drawing.Color.Black;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(0, 112);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(663, 396);
            this.listView1.TabIndex = 46;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Map";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Address";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "X";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Y";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Distance";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader5.Width = 58;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Time";
            this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Details";
            // 
            // tip
            // 
            this.tip.Text = "type";
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "lat";
            this.columnHeader11.Width = 0;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "lon";
            this.columnHeader12.Width = 0;
            // 
            // P1
            // 
            this.P1.Text = "P1";
            this.P1.Width = 0;
            // 
            // P2
            // 
            this.P2.Text = "P2";
            this.P2.Width = 0;
            // 
            // P3
            // 
            this.P3.Text = "P3";
            this.P3.Width = 0;
            // 
            // P4
            // 
            this.P4.Text = "P4";
            this.P4.Width = 0;
            // 
            // P5
            // 
            this.P5.Text = "P5";
            this.P5.Width = 0;
            // 
            // P6
            // 
            this.P6.Text = "P6";
            this.P6.Width = 0;
            // 
            // P7
            // 
            this.P7.Text = "P7";
            this.P7.Width = 0;
            // 
            // P8
            // 
            this.P8.Text = "P8";
            this.P8.Width = 0;
            // 
            // P9
            // 
            this.P9.Text = "P9";
            this.P9.Width = 0;
            // 
            // P10
            // 
            this.P10.Text = "P10";
            this.P10.Width = 0;
            // 
            // advanced_pointsgroup_centrale
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(664, 533);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.photo);
            this.Controls.Add(this.geof);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.zona);
            this.Controls.Add(this.tippunct);
            this.Controls.Add(this.types);
            this.Controls.Add(this.harta);
            this.Controls.Add(this.maps);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.xpButton3);
            this.Name = "advanced_pointsgroup_centrale";
            this.Text = "advanced_pointsgroup";
            ((System.ComponentModel.ISupportInitialize)(this.photo)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Replaces every text exactly equal to oldt with newt, on ctrl and recursively on all its
        /// descendants. For children whose runtime type name contains menustrip or listview, it
        /// also walks menu items and column headers. Matching is whole-string and case-sensitive,
        /// so "Map" does not match "Map:".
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
                // The type is detected by a substring of the lowercased full type name; for
                // example, System.Windows.Forms.ListView gives listview.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                }
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader ch in ((ListView)c).Columns)
                    {
                        if (ch.Text == oldt)
                        {
                            ch.Text = newt;
                        }
                    }
                }

                // Recursion reaches nested containers. A child's Text is checked again there,
                // which changes nothing because it already equals newt.
                ProcessControls(c, oldt, newt);
            }
        }
        /// <summary>
        /// Walks a menu tree depth-first and renames only ToolStripMenuItem entries, skipping other
        /// item kinds. An exception is shown in a message box and stops only the level where it
        /// occurred.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try {
                foreach (object item in dropDownItems)
                {
                    var tsmi = item as ToolStripMenuItem;
                    if (tsmi != null)
                    {
                        if (tsmi.Text == oldt)
                        {
                            tsmi.Text = newt;
                        }
                        if (tsmi.HasDropDownItems)
                        {
                            SetToolStripItems(tsmi.DropDownItems, oldt, newt);
                        }
                    }
                }
            } catch (Exception ex) { MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        /// <summary>
        /// With tip 0 it loads the saved language and translates from the base texts; otherwise it
        /// translates from language oldL to newL and does nothing when the two are equal. All files
        /// are read from config under the current working directory.
        /// </summary>
        internal void setlanguage(int tip,string oldL,string newL)
        {
            if (tip == 0) { 
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "setari_curente.txt")) {
                    StreamReader thisStream = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "setari_curente.txt");
                    string singleLine = null;
                    while ((singleLine = thisStream.ReadLine()) != null) {
                        // The line must be longer than 8 characters so that a value follows
                        // "Limbaj:". The value is everything after the 7-character prefix with
                        // spaces and tabs trimmed, so "Limbaj:\tenglish" gives english.
                        if (singleLine.IndexOf("Limbaj:") == 0 && singleLine.Length > 8) {
                            limbaj = singleLine.Substring(7).Trim().Trim('\t');
                            if (limbaj != "romana") {
                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt")) {
                                    StreamReader thislStream = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                                    string lsingleLine = null;
                                    string[] lwords = null;
                                    while ((lsingleLine = thislStream.ReadLine()) != null) {
                                        lwords = lsingleLine.Split('\t');
                                        // limbaje.txt lines are an index, a tab and a language
                                        // name. The first matching name wins, and int.Parse throws
                                        // if its index field is not a number.
                                        if (lwords.Length > 1 && lwords[1] == limbaj) {
                                            index_limbaj = int.Parse(lwords[0]);break;
                                        }
                                    }
                                    thislStream.Close();
                                }
                                // If the language was not found, index_limbaj keeps its earlier
                                // value (0 at construction) and no texts are replaced.
                                if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt")) {
                                    StreamReader thiStream = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                                    string isingleLine = null;
                                    string[] iwords = null;
                                    while ((isingleLine = thiStream.ReadLine()) != null) {
                                        iwords = isingleLine.Split('\t');
                                        // In meniu.txt the texts start at field 3, with the base
                                        // text in field 3 and language n in field n + 3. A line
                                        // with fewer than index + 4 fields is skipped.
                                        if (iwords.Length > index_limbaj + 3) ProcessControls(this, iwords[3], iwords[index_limbaj + 3]);
                                    }
                                    thiStream.Close();
                                }
                            }
                        }
                    }
                    thisStream.Close();
                } } else {
                if (oldL != newL) {
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt")) {
                        StreamReader thislStream = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                        string lsingleLine = null;
                        string[] lwords = null;
                        int oldlang = -1;
                        int newlang = -1;
                        while ((lsingleLine = thislStream.ReadLine()) != null) {
                            lwords = lsingleLine.Split('\t');
                            // Both indices are found in one pass. The else branch is enough
                            // because, once oldL differs from newL, a single line cannot name both
                            // languages.
                            if (lwords.Length > 1 && lwords[1] == oldL) { oldlang = int.Parse(lwords[0]); } else if (lwords.Length > 1 && lwords[1] == newL) { newlang = int.Parse(lwords[0]); }
                        }
                        thislStream.Close();
                        // Index 0 is accepted here, so translating back to the base column works;
                        // -1 means a name was not found and nothing is done.
                        if (oldlang >= 0 && newlang >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt")) {
                            StreamReader thiStream = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                            string isingleLine = null;
                            string[] iwords = null;
                            while ((isingleLine = thiStream.ReadLine()) != null) {
                                iwords = isingleLine.Split('\t');
                                // Field oldlang + 3 is replaced by field newlang + 3. For example,
                                // oldlang 2 and newlang 0 need at least 6 fields and turn field
                                // 5's text back into field 3's.
                                if (iwords.Length > Math.Max(oldlang, newlang) + 3) ProcessControls(this, iwords[oldlang + 3], iwords[newlang + 3]);
                            }
                            thiStream.Close();
                        }
                    } } }
        }

        /// <summary>
        /// Closes without changing the parent; rows already copied by xpButton2 stay there.
        /// </summary>
        private void xpButton3_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Shows the icon of the chosen point type. The first line of
        /// image/puncte_definite_centrale.txt whose field 0 equals the type text gives, in field 1,
        /// the name of a .gif under image/GIF. Nothing changes if no line matches or the file is
        /// absent.
        /// </summary>
        private void types_SelectedIndexChanged(object sender, EventArgs e) {
            if (types.Text.Length > 0) {
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString()
                                + "image" + Path.DirectorySeparatorChar.ToString() + "puncte_definite_centrale.txt")) {
                    StreamReader thisStream = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString()
                                + "image" + Path.DirectorySeparatorChar.ToString() + "puncte_definite_centrale.txt");
                    string singleLine = null;
                    while ((singleLine = thisStream.ReadLine()) != null) {
                        string[] words = singleLine.Split('\t');
                        if (words[0] == types.Text) {
                            photo.Image = Image.FromFile(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString()
                            + "image" + Path.DirectorySeparatorChar.ToString() + "GIF" + Path.DirectorySeparatorChar.ToString()
                            + words[1] + ".gif");
                            // The picture is stretched into a fixed 40 by 40 box whatever the
                            // GIF's size.
                            photo.Size = new Size(40, 40);
                            photo.SizeMode = PictureBoxSizeMode.StretchImage;
                            break; } }
                    thisStream.Close();
                }
            }
        }

        /// <summary>
        /// Returns true only when the point lies inside the zone's square window and the matching
        /// pixel of the zone's .tif is pure black (R, G and B all 0). Any other colour, or a point
        /// outside the window, gives false.
        /// </summary>
        internal bool p_ingeof(double lati, double longi, string harta, string numegeof) {
            bool retvalue = false;
            Bitmap sursa_gif = null;

            StreamReader thisStream = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString()
                                    + "geofencing_centrale" + Path.DirectorySeparatorChar.ToString()
                                    + harta + Path.DirectorySeparatorChar.ToString()
                                    + numegeof + ".txt");
            string textgeof = thisStream.ReadLine();
            thisStream.Close();
            // Takes the text after the last ';' of the first line (the whole line if there is
            // none) and splits it by commas into x, y and a third value z.
            string[] xy_l = textgeof.Substring(textgeof.LastIndexOf(";") + 1).Split(',');
            double xb, xe, yb, ye;
            // The window is the centre ±300, multiplied by 256 / 2^((z - 100) / 2). For example, z
            // = 116 gives 2^8 = 256 and a factor of 1, so a centre of 1000 gives xb 700 and xe
            // 1300, while z = 118 gives a factor of 0.5.
            xb = (double.Parse(xy_l[0]) - 300) * (256 / Math.Pow(2, (double)(decimal.Parse(xy_l[2]) - 100) / 2));
            xe = (double.Parse(xy_l[0]) + 300) * (256 / Math.Pow(2, (double)(decimal.Parse(xy_l[2]) - 100) / 2));
            yb = (double.Parse(xy_l[1]) - 300) * (256 / Math.Pow(2, (double)(decimal.Parse(xy_l[2]) - 100) / 2));
            ye = (double.Parse(xy_l[1]) + 300) * (256 / Math.Pow(2, (double)(decimal.Parse(xy_l[2]) - 100) / 2));

            // Converts the point into the same x/y system for the given map; index 0 is x and
            // index 1 is y.
            double[] xypoint = parinte.parinte.xy_from_latlon(harta, lati, longi);

            // Half-open bounds keep the pixel index below 1200, and the image is opened only for
            // points inside the window.
            if (xypoint[0] >= xb && xypoint[0] < xe && xypoint[1] >= yb && xypoint[1] < ye) {
                sursa_gif = new Bitmap(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString()
                                    + "geofencing_centrale" + Path.DirectorySeparatorChar.ToString()
                                    + harta + Path.DirectorySeparatorChar.ToString()
                                    + numegeof + ".tif");
                // Maps the window onto pixels 0 to 1199 on each axis. With the factor-1 window
                // above, x 1000 gives (1000 - 700) * 1200 / 600 = pixel 600.
                if (sursa_gif.GetPixel(
                    (int)Math.Floor((xypoint[0] - xb) * 1200 / (xe - xb)),
                    (int)Math.Floor((xypoint[1] - yb) * 1200 / (ye - yb))).R == 0 &&
                    sursa_gif.GetPixel(
                    (int)Math.Floor((xypoint[0] - xb) * 1200 / (xe - xb)),
                    (int)Math.Floor((xypoint[1] - yb) * 1200 / (ye - yb))).G == 0 &&
                    sursa_gif.GetPixel(
                    (int)Math.Floor((xypoint[0] - xb) * 1200 / (xe - xb)),
                    (int)Math.Floor((xypoint[1] - yb) * 1200 / (ye - yb))).B == 0)
                {
                    retvalue = true;
                }
                // Disposing releases the image file before the next record is tested.
                sursa_gif.Dispose();
                sursa_gif = null;
            }

            return retvalue;
        }

        /// <summary>
        /// Runs the search. The result list is cleared first, so a failed check leaves it empty.
        /// Each enabled filter needs a selection; otherwise a message is shown and no file is read.
        /// </summary>
        private void xpButton1_Click(object sender, EventArgs e) {
            listView1.Items.Clear();
            if (zona.Checked && geof.SelectedItems.Count == 0)
                MessageBox.Show("Ati ales filtru dupa zona dar nu ati selectat nicio zona!");
            else if (zona.Checked && geof.SelectedItems.Count == 0)
                MessageBox.Show("Ati ales filtru dupa zona dar nu ati selectat zona!");
            else if (tippunct.Checked && types.SelectedIndex < 0)
                MessageBox.Show("Ati ales filtru dupa tip punct dar nu ati selectat tipul!");
            else if (harta.Checked && maps.SelectedIndex < 0)
                MessageBox.Show("Ati ales filtru dupa harta dar nu ati selectat harta!");
            else {
                // If the file is missing, the user is told and the dialog closes.
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "clienti_centrali.txt")) {
                    StreamReader thisStream = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "clienti_centrali.txt");
                    string singleLine = null;
                    while ((singleLine = thisStream.ReadLine()) != null) {
                        string[] words = singleLine.Split('\t');
                        // Records with fewer than 21 fields are skipped silently, because fields 0
                        // to 20 are copied into the row.
                        if (words.Length > 20) {
                            // The filters stop at the first failure, so the zone test, which opens
                            // files, runs only for records that passed the type and map filters.
                            int check = 1;
                            if (check == 1 && tippunct.Checked && types.Text != words[8]) check = 0;
                            if (check == 1 && harta.Checked && maps.Text != words[1]) check = 0;
                            // Latitude is field 9 and longitude is field 10. double.Parse uses the
                            // current culture, so the file's decimal separator must match it.
                            if (check == 1 && zona.Checked && !p_ingeof(
                                double.Parse(words[9]),
                                double.Parse(words[10]),
                                geof.SelectedItems[0].SubItems[0].Text,
                                geof.SelectedItems[0].SubItems[1].Text)) check = 0;
                            if (check == 1)
                                listView1.Items.Add(new ListViewItem(new string[] { words[0], words[1], words[2], words[3], words[4],
                                            words[5], words[6], words[7], words[8], words[9], words[10], words[11],
                                            words[12], words[13], words[14], words[15],
                                            words[16], words[17], words[18], words[19], words[20] }));
                        }
                    }
                    thisStream.Close();
                } else { MessageBox.Show("The clienti_centrali.txt file was moved, removed or renamed unauthorised!"); Close(); }
            }
        }

        /// <summary>
        /// Copies every result row into parinte.def_points, keeping the first 9 columns (name
        /// through type) and skipping any row whose name and map already appear there. Rows added
        /// earlier in this loop are checked too, so two results with the same name and map add only
        /// one row.
        /// </summary>
        private void xpButton2_Click(object sender, EventArgs e) {
            for (int j = 0; j < listView1.Items.Count; j++) {
                bool check = true;
                for (int i = 0; i < parinte.def_points.Items.Count; i++) {
                    // The comparison is exact text on columns 0 and 1, with a linear scan of
                    // def_points for each result.
                    if (listView1.Items[j].SubItems[0].Text == parinte.def_points.Items[i].SubItems[0].Text &&
                        listView1.Items[j].SubItems[1].Text == parinte.def_points.Items[i].SubItems[1].Text) {
                        check = false; break; }
                }
                if (check)
                    parinte.def_points.Items.Add(new ListViewItem(new string[] { listView1.Items[j].SubItems[0].Text,
                        listView1.Items[j].SubItems[1].Text,
                        listView1.Items[j].SubItems[2].Text,
                        listView1.Items[j].SubItems[3].Text,
                        listView1.Items[j].SubItems[4].Text,
                        listView1.Items[j].SubItems[5].Text,
                        listView1.Items[j].SubItems[6].Text,
                        listView1.Items[j].SubItems[7].Text,
                        listView1.Items[j].SubItems[8].Text}));
            }
        }
    }
}
