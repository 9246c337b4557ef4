/*
 * Builds an HTML report that checks, for each program row in def_fp, how one car's day matched
 * that program's points and geofence, then shows the report in a help window. The GO handler loads
 * the program's points into def_progs and the car's stops into def_stat. It pairs every stop with
 * every point by distance and minimum duration, writing the results back into hidden columns of
 * both lists. carsvsgeofozi walks the car's GPS track through a geofence image whose pure black
 * pixels count as inside, and returns in, out and gap segments as tab-separated lines. At
 * construction setlanguage rewrites control, column and menu texts from config files, and
 * setpagelang later translates report labels with the index it stored; day and the def_fp rows
 * must be filled before GO is pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Drawing.Drawing2D;

namespace SELNODEX
{
    /// <summary>
    /// The three list views double as working tables for the report, and parinte gives access,
    /// through its own parinte, to the date, time, coordinate and distance helpers that every
    /// computation here uses.
    /// </summary>
    public class rapfp_centrale : System.Windows.Forms.Form
    {
        #region Componente
        /// <summary>
        /// When checked, each program's section also gets the three detail tables; the summary
        /// tables are written either way.
        /// </summary>
        private Joaqs.UI.XpCheckBox detaliate;
        private Joaqs.UI.XpButton xpButton1;
        /// <summary>
        /// Holds one program's points while a report is built: columns 0 to 8 come from the points
        /// file (3 and 4 the coordinates, 5 the match radius, 6 the minimum stop length in seconds,
        /// 8 the type), 9 and 10 the match count and matched stops, 11 and 12 the nearest stop and
        /// its distance.
        /// </summary>
        internal System.Windows.Forms.ListView def_progs;
        private System.Windows.Forms.ColumnHeader columnHeader465;
        private System.Windows.Forms.ColumnHeader columnHeader466;
        private System.Windows.Forms.ColumnHeader columnHeader467;
        private System.Windows.Forms.ColumnHeader columnHeader468;
        private System.Windows.Forms.ColumnHeader columnHeader469;
        private System.Windows.Forms.ColumnHeader columnHeader470;
        private System.Windows.Forms.ColumnHeader columnHeader471;
        private System.Windows.Forms.ColumnHeader columnHeader472;
        private System.Windows.Forms.ColumnHeader columnHeader473;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private Joaqs.UI.InputTextBox inputTextBox1;
        /// <summary>
        /// One row per program to report: column 0 the program name, which is also its points file
        /// name, 1 the car, 2 the geofence as map and name joined by '~', 3 and 4 the start and end
        /// times of the window.
        /// </summary>
        internal System.Windows.Forms.ListView def_fp;
        private System.Windows.Forms.ColumnHeader columnHeader477;
        private System.Windows.Forms.ColumnHeader columnHeader478;
        private System.Windows.Forms.ColumnHeader columnHeader479;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        /// <summary>
        /// Date of the report in the form StringMySQLToDate accepts; it selects the day folders for
        /// both the stops file and the track file.
        /// </summary>
        internal Joaqs.UI.InputTextBox day;
        /// <summary>
        /// Holds the car's stops for one program: columns 0 to 5 are type, length in seconds,
        /// start, end, latitude and longitude; 6 and 7 the number of matched points and their
        /// details; 8 and 9 the nearest point and its distance.
        /// </summary>
        internal System.Windows.Forms.ListView def_stat;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private Joaqs.UI.InputTextBox inputTextBox3;
        private Joaqs.UI.InputTextBox inputTextBox4;
        internal Joaqs.UI.InputTextBox car;
        internal Joaqs.UI.InputTextBox program;
        /// <summary>
        /// Language name read from setari_curente.txt; it keeps this value when the settings file
        /// lacks a usable Limbaj line.
        /// </summary>
        internal string limbaj = "romana";
        /// <summary>
        /// Column offset of the active language; 0 makes setpagelang return its input unchanged and
        /// stops setlanguage from rewriting texts. It stays 0 when limbaj is not listed in
        /// limbaje.txt.
        /// </summary>
        internal int index_limbaj = 0;
        /// <summary>
        /// Owner form; every helper used by carsvsgeofozi and the GO handler is reached as
        /// parinte.parinte, so this must be set before either runs.
        /// </summary>
        internal Programe_centrale parinte = null;
        private System.ComponentModel.Container components = null;
        #endregion
        /// <summary>
        /// The language is applied right after InitializeComponent because ProcessControls can only
        /// rewrite texts of controls that already exist. setlanguage does not use parinte, so
        /// storing it afterwards does not matter.
        /// </summary>
        public rapfp_centrale(Programe_centrale parinte)
        {
            InitializeComponent();
            setlanguage(0, "", "");
            this.parinte = parinte;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Columns with width 0 stay hidden but carry the data and the results of the matching;
        /// their header texts, like the visible ones, can still be replaced by setlanguage.
        /// </summary>
        private void InitializeComponent()
        {
            this.detaliate = new Joaqs.UI.XpCheckBox();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.def_progs = new System.Windows.Forms.ListView();
            this.columnHeader465 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader466 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader467 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader468 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader469 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader470 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader471 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader472 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader473 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.inputTextBox1 = new Joaqs.UI.InputTextBox();
            this.def_fp = new System.Windows.Forms.ListView();
            this.columnHeader477 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader478 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader479 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.day = new Joaqs.UI.InputTextBox();
            this.def_stat = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.inputTextBox3 = new Joaqs.UI.InputTextBox();
            this.inputTextBox4 = new Joaqs.UI.InputTextBox();
            this.car = new Joaqs.UI.InputTextBox();
            this.program = new Joaqs.UI.InputTextBox();
            this.SuspendLayout();
            // 
            // detaliate
            // 
            this.detaliate.Location = new System.Drawing.Point(868, 13);
            this.detaliate.Name = "detaliate";
            this.detaliate.Size = new System.Drawing.Size(112, 18);
            this.detaliate.TabIndex = 31;
            this.detaliate.Text = "detaliate";
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(761, 11);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(99, 22);
            this.xpButton1.TabIndex = 30;
            this.xpButton1.Text = "GO";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // def_progs
            // 
            this.def_progs.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
            this.def_progs.CheckBoxes = true;
            this.def_progs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader465,
            this.columnHeader466,
            this.columnHeader467,
            this.columnHeader468,
            this.columnHeader469,
            this.columnHeader470,
            this.columnHeader471,
            this.columnHeader472,
            this.columnHeader473,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader15,
            this.columnHeader16});
            this.def_progs.FullRowSelect = true;
            this.def_progs.GridLines = true;
            this.def_progs.Location = new System.Drawing.Point(2, 389);
            this.def_progs.MultiSelect = false;
            this.def_progs.Name = "def_progs";
            this.def_progs.Size = new System.Drawing.Size(418, 270);
            this.def_progs.TabIndex = 29;
            this.def_progs.UseCompatibleStateImageBehavior = false;
            this.def_progs.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader465
            // 
            this.columnHeader465.Text = "Name";
            // 
            // columnHeader466
            // 
            this.columnHeader466.Text = "Map";
            // 
            // columnHeader467
            // 
            this.columnHeader467.Text = "Address";
            this.columnHeader467.Width = 150;
            // 
            // columnHeader468
            // 
            this.columnHeader468.Text = "lat";
            this.columnHeader468.Width = 0;
            // 
            // columnHeader469
            // 
            this.columnHeader469.Text = "lon";
            this.columnHeader469.Width = 0;
            // 
            // columnHeader470
            // 
            this.columnHeader470.Text = "d";
            this.columnHeader470.Width = 0;
            // 
            // columnHeader471
            // 
            this.columnHeader471.Text = "t";
            this.columnHeader471.Width = 0;
            // 
            // columnHeader472
            // 
            this.columnHeader472.Text = "Details";
            // 
            // columnHeader473
            // 
            this.columnHeader473.Text = "Type";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Nr. vis";
            this.columnHeader9.Width = 0;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Detalii";
            this.columnHeader10.Width = 0;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "ceamaiapstat";
            this.columnHeader15.Width = 0;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "dceamapstat";
            this.columnHeader16.Width = 0;
            // 
            // inputTextBox1
            // 
            this.inputTextBox1.Location = new System.Drawing.Point(2, 1);
            this.inputTextBox1.Name = "inputTextBox1";
            this.inputTextBox1.ReadOnly = true;
            this.inputTextBox1.Size = new System.Drawing.Size(140, 20);
            this.inputTextBox1.TabIndex = 27;
            this.inputTextBox1.Text = "Day";
            // 
            // def_fp
            // 
            this.def_fp.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
            this.def_fp.CheckBoxes = true;
            this.def_fp.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader477,
            this.columnHeader478,
            this.columnHeader479,
            this.columnHeader1,
            this.columnHeader2});
            this.def_fp.FullRowSelect = true;
            this.def_fp.GridLines = true;
            this.def_fp.Location = new System.Drawing.Point(2, 23);
            this.def_fp.Name = "def_fp";
            this.def_fp.Size = new System.Drawing.Size(418, 126);
            this.def_fp.TabIndex = 21;
            this.def_fp.UseCompatibleStateImageBehavior = false;
            this.def_fp.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader477
            // 
            this.columnHeader477.Text = "Program";
            this.columnHeader477.Width = 78;
            // 
            // columnHeader478
            // 
            this.columnHeader478.Text = "Car";
            this.columnHeader478.Width = 78;
            // 
            // columnHeader479
            // 
            this.columnHeader479.Text = "Geofencing";
            this.columnHeader479.Width = 78;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "From";
            this.columnHeader1.Width = 78;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "To";
            this.columnHeader2.Width = 78;
            // 
            // day
            // 
            this.day.Location = new System.Drawing.Point(146, 1);
            this.day.Name = "day";
            this.day.ReadOnly = true;
            this.day.Size = new System.Drawing.Size(108, 20);
            this.day.TabIndex = 28;
            // 
            // def_stat
            // 
            this.def_stat.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
            this.def_stat.CheckBoxes = true;
            this.def_stat.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader14});
            this.def_stat.FullRowSelect = true;
            this.def_stat.GridLines = true;
            this.def_stat.Location = new System.Drawing.Point(2, 173);
            this.def_stat.Name = "def_stat";
            this.def_stat.Size = new System.Drawing.Size(418, 194);
            this.def_stat.TabIndex = 22;
            this.def_stat.UseCompatibleStateImageBehavior = false;
            this.def_stat.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Tip";
            this.columnHeader3.Width = 65;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Durata(s)";
            this.columnHeader4.Width = 65;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "From";
            this.columnHeader5.Width = 65;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "To";
            this.columnHeader6.Width = 65;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Lat";
            this.columnHeader7.Width = 65;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Lon";
            this.columnHeader8.Width = 65;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "nrpvizitate";
            this.columnHeader11.Width = 0;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "punctevizitate";
            this.columnHeader12.Width = 0;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "cmapp";
            this.columnHeader13.Width = 0;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "dcmapp";
            this.columnHeader14.Width = 0;
            // 
            // inputTextBox3
            // 
            this.inputTextBox3.Location = new System.Drawing.Point(2, 151);
            this.inputTextBox3.Name = "inputTextBox3";
            this.inputTextBox3.ReadOnly = true;
            this.inputTextBox3.Size = new System.Drawing.Size(140, 20);
            this.inputTextBox3.TabIndex = 23;
            this.inputTextBox3.Text = "Opriri/stationari";
            // 
            // inputTextBox4
            // 
            this.inputTextBox4.Location = new System.Drawing.Point(2, 367);
            this.inputTextBox4.Name = "inputTextBox4";
            this.inputTextBox4.ReadOnly = true;
            this.inputTextBox4.Size = new System.Drawing.Size(140, 20);
            this.inputTextBox4.TabIndex = 26;
            this.inputTextBox4.Text = "Program";
            // 
            // car
            // 
            this.car.Location = new System.Drawing.Point(146, 151);
            this.car.Name = "car";
            this.car.ReadOnly = true;
            this.car.Size = new System.Drawing.Size(108, 20);
            this.car.TabIndex = 25;
            // 
            // program
            // 
            this.program.Location = new System.Drawing.Point(146, 367);
            this.program.Name = "program";
            this.program.ReadOnly = true;
            this.program.Size = new System.Drawing.Size(108, 20);
            this.program.TabIndex = 24;
            // 
            // rapfp_centrale
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(992, 661);
            this.Controls.Add(this.detaliate);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.def_progs);
            this.Controls.Add(this.inputTextBox1);
            this.Controls.Add(this.def_fp);
            this.Controls.Add(this.day);
            this.Controls.Add(this.def_stat);
            this.Controls.Add(this.inputTextBox3);
            this.Controls.Add(this.inputTextBox4);
            this.Controls.Add(this.car);
            this.Controls.Add(this.program);
            this.Name = "rapfp_centrale";
            this.Text = "rapfp_centrale";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #region Functie ProcessControls
        /// <summary>
        /// Functia aceasta -> proces toate controalele -  primeste 2 parametri: oldt - text vechi REPLACE newt - text nou
        /// </summary>
        public void ProcessControls(System.Windows.Forms.Control ctrl, string oldt, string newt)
        {
            // Each child is compared twice, once in the loop below and again as the root of the
            // recursive call; after the first replacement its text no longer equals oldt, so it is
            // not changed twice.
            if (ctrl.Text == oldt) ctrl.Text = newt;
            foreach (System.Windows.Forms.Control c in ctrl.Controls)
            {
                if (c.Text == oldt) c.Text = newt;
                // Menu items and list view column headers are not child controls, so they are
                // reached separately. The type is matched by its lowercased full name, so only
                // types whose name contains menustrip or listview get this treatment.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    SetToolStripItems(((System.Windows.Forms.MenuStrip)c).Items, oldt, newt);
                }
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader h in ((System.Windows.Forms.ListView)c).Columns)
                    {
                        if (h.Text == oldt) h.Text = newt;
                    }
                }
                // The recursion reaches controls nested in panels or other containers at any
                // depth.
                ProcessControls(c, oldt, newt);
            }
        }
        private void SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {

                // Only ToolStripMenuItem entries are compared; separators and other item kinds are
                // skipped, and submenus are walked recursively.
                foreach (object item in dropDownItems)
                {
                    System.Windows.Forms.ToolStripMenuItem subMenu = item as System.Windows.Forms.ToolStripMenuItem;
                    if (subMenu != null)
                    {
                        if (subMenu.Text == oldt) subMenu.Text = newt;
                        if (subMenu.HasDropDownItems)
                        {
                            SetToolStripItems(subMenu.DropDownItems, oldt, newt);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception ends the walk of this collection and is shown in a message box
                // instead of reaching the caller.
                MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region Functie setpagelang
        /// <summary>
        /// Functia intoarce textul tradus in limba deja selectata
        /// </summary>
        internal string setpagelang(string textul, int indlim)
        {
            // An index of 0 or less returns the text unchanged without opening webmen.txt.
            string inret = textul;
            if (indlim > 0)
            {
                // Each call reopens config/webmen.txt, a tab-separated file with the source text
                // in column 0 and translations in later columns, so every translated label costs
                // one file scan.
                if (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "webmen.txt"))
                {
                    StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "webmen.txt");
                    string s = null;
                    string[] bud = null;
                    while ((s = sr.ReadLine()) != null)
                    {
                        bud = s.Split('\t');
                        // Matching ignores case and stops at the first matching line; if that line
                        // has no column indlim, the original text is kept. For example, a line
                        // "Tip\tA\tB" with indlim 2 turns "tip" into "B".
                        if (textul.ToLower() == bud[0].ToLower())
                        {
                            if (bud.Length > indlim) inret = bud[indlim];
                            break;
                        }
                    }
                    sr.Close();
                }
            }
            return inret;
        }
        #endregion
        #region Setez limba formularului current
        internal void setlanguage(int tip, string oldL, string newL)
        {
            // tip 0 applies the saved language to a freshly built form; any other tip converts the
            // current texts from oldL to newL.
            if (tip == 0)
            {
                //de fiecare data cand se deschide
                if (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt");
                    string s = null;
                    while ((s = sr.ReadLine()) != null)
                    {
                        // "Limbaj:" is seven characters, so Substring(7) takes what follows it,
                        // and the Length > 8 test requires at least two characters after the
                        // colon. Each matching line is processed in turn.
                        if ((s.IndexOf("Limbaj:") == 0) && (s.Length > 8))
                        {
                            limbaj = s.Substring(7).Trim().Trim('\t');
                            // romana needs no rewriting and leaves index_limbaj at 0.
                            if (limbaj != "romana")
                            {
                                //verific daca e in fisier si pot face procesarea controalelor altfel folosesc default
                                if (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt"))
                                {
                                    //caut indexul limbajului
                                    StreamReader sr_ = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
                                    string s_ = null;
                                    string[] bud = null;
                                    while ((s_ = sr_.ReadLine()) != null)
                                    {
                                        bud = s_.Split('\t');
                                        // limbaje.txt maps a numeric index in column 0 to a
                                        // language name in column 1; int.Parse throws if the
                                        // matched line's first column is not a number.
                                        if ((bud.Length > 1) && (bud[1] == limbaj))
                                        {
                                            index_limbaj = int.Parse(bud[0]);
                                            break;
                                        }
                                    }
                                    sr_.Close();
                                }
                                //verific daca exista meniul altfel va folosi default
                                if ((index_limbaj > 0) && (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt")))
                                {
                                    StreamReader sr_ = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
                                    string s_ = null;
                                    string[] bud_ = null;
                                    while ((s_ = sr_.ReadLine()) != null)
                                    {
                                        bud_ = s_.Split('\t');
                                        // meniu.txt keeps the source text in column 3 and each
                                        // language at column index + 3, so index_limbaj 2 replaces
                                        // column 3 texts with column 5 texts; lines too short for
                                        // that column are skipped. Lines apply in file order, so a
                                        // text changed by one line can be changed again by a later
                                        // line whose source matches the new text.
                                        if (bud_.Length > index_limbaj + 3) ProcessControls(this, bud_[3], bud_[index_limbaj + 3]);
                                    }
                                    sr_.Close();
                                }
                            }
                        }
                    }
                    sr.Close();
                }
            }
            else
            {
                //in cazul in care scimb limba pe parcurs doar formularul curent
                if (oldL != newL)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt"))
                    {
                        //caut indexul limbajului
                        StreamReader sr_ = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
                        string s_ = null;
                        string[] bud = null;
                        // -1 marks a language not found; both must be found for any text to
                        // change.
                        int ind1 = -1, ind2 = -1;
                        while ((s_ = sr_.ReadLine()) != null)
                        {
                            bud = s_.Split('\t');
                            // Because of the else, a line whose name equals oldL is never also
                            // tested against newL; with oldL different from newL nothing is
                            // missed. A later line with the same name overwrites the earlier
                            // index.
                            if ((bud.Length > 1) && (bud[1] == oldL)) ind1 = int.Parse(bud[0]);
                            else if ((bud.Length > 1) && (bud[1] == newL)) ind2 = int.Parse(bud[0]);
                        }
                        sr_.Close();
                        // An index of 0 maps to column 3, the same column the tip 0 path uses as
                        // its source text.
                        if ((ind1 >= 0) && (ind2 >= 0) && (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt")))
                        {
                            sr_ = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
                            s_ = null;
                            string[] bud_ = null;
                            while ((s_ = sr_.ReadLine()) != null)
                            {
                                bud_ = s_.Split('\t');
                                // A line is used only when it has both columns; for example ind1 1
                                // and ind2 2 replace column 4 texts with column 5 texts. This path
                                // leaves limbaj and index_limbaj unchanged, so setpagelang keeps
                                // the index set at construction.
                                if (bud_.Length > Math.Max(ind1, ind2) + 3) ProcessControls(this, bud_[ind1 + 3], bud_[ind2 + 3]);
                            }
                            sr_.Close();

                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Returns the car's movement in the window dela to panala against a geofence as
        /// newline-separated records "start\tend\tcode\tdistance", with code 1 for inside, 0 for
        /// outside and -1 for a gap in the track, or an empty string when the track file or the
        /// geofence file is missing. zi is a date string, harta the map folder and numegeof the
        /// geofence name.
        /// </summary>
        internal string carsvsgeofozi(string car, string zi, string dela, string panala, string numegeof, string harta)
        {
            string inret = "";
            DateTime dta;
            // The date selects the date/year/month/day folder, and the car name is lowercased and
            // stripped of hyphens to form the track file name; for example car "B-12-XYZ" reads
            // b12xyz.txt.
            dta = parinte.parinte.StringMySQLToDate(zi);
            if (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + dta.Year.ToString() + System.IO.Path.DirectorySeparatorChar + dta.Month.ToString() + System.IO.Path.DirectorySeparatorChar + dta.Day.ToString() + System.IO.Path.DirectorySeparatorChar + car.Replace("-", "").ToLower() + ".txt")
                && File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "geofencing_centrale" + System.IO.Path.DirectorySeparatorChar + harta + System.IO.Path.DirectorySeparatorChar + numegeof + ".txt"))
            {
                System.Drawing.Bitmap imgg = null;
                StreamReader sr2 = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "geofencing_centrale" + System.IO.Path.DirectorySeparatorChar + harta + System.IO.Path.DirectorySeparatorChar + numegeof + ".txt");
                // Only the first line of the geofence file is used; the part after its last ';'
                // must hold at least three comma-separated numbers, the box centre x and y first.
                string lin = sr2.ReadLine();
                sr2.Close();
                string[] centru = lin.Substring(lin.LastIndexOf(";") + 1).Split(',');
                // The box spans 300 units on either side of the centre, scaled by 256 / 2^((c -
                // 100) / 2), where c is the third number. With c = 100 the factor is 256, so a
                // centre x of 1000 gives min_x 179200 and max_x 332800; c = 102 halves the factor
                // to 128.
                double min_x = (double.Parse(centru[0]) - 300) * (256 / Math.Pow(2, ((double)(decimal.Parse(centru[2]) - 100)) / 2));
                double max_x = (double.Parse(centru[0]) + 300) * (256 / Math.Pow(2, ((double)(decimal.Parse(centru[2]) - 100)) / 2));
                double min_y = (double.Parse(centru[1]) - 300) * (256 / Math.Pow(2, ((double)(decimal.Parse(centru[2]) - 100)) / 2));
                double max_y = (double.Parse(centru[1]) + 300) * (256 / Math.Pow(2, ((double)(decimal.Parse(centru[2]) - 100)) / 2));
                // in_che is -1 before the first track point in the window, 1 while inside and 0
                // while outside. dela_che and dist_der_che hold the start and running distance of
                // the open inside segment; dupala_che and dis_izo_che hold those of the open
                // outside segment.
                int in_che = -1;
                string dela_che = "";
                string dupala_che = "";
                double dist_der_che = 0;
                double dis_izo_che = 0;
                string lat_pre = "";
                string lon_pre = "";
                // pre_t starts at the window start, so the first point is measured against dela:
                // within 300 s the first segment starts at dela, otherwise a gap segment from dela
                // to the first point's time comes first.
                string pre_t = dela;
                StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + dta.Year.ToString() + System.IO.Path.DirectorySeparatorChar + dta.Month.ToString() + System.IO.Path.DirectorySeparatorChar + dta.Day.ToString() + System.IO.Path.DirectorySeparatorChar + car.Replace("-", "").ToLower() + ".txt");
                string s = null;
                // Track lines are tab-separated, with the time in column 1 and latitude and
                // longitude in columns 2 and 3. Lines outside dela to panala, both ends included,
                // leave the state and the previous point untouched.
                while ((s = sr.ReadLine()) != null)
                {
                    string[] bud = s.Split('\t');
                    if ((parinte.parinte.TimeToSeconds(dela) <= parinte.parinte.TimeToSeconds(bud[1])) && (parinte.parinte.TimeToSeconds(bud[1]) <= parinte.parinte.TimeToSeconds(panala)))
                    {
                        double[] xy_ = parinte.parinte.xy_from_latlon(harta, parinte.parinte.ll_s(bud[2]), parinte.parinte.ll_s(bud[3]));
                        // Points outside the box are treated as outside without reading the image;
                        // the upper bounds are exclusive, so the pixel indexes stay below 1200.
                        if ((xy_[0] >= min_x) && (xy_[0] < max_x) && (xy_[1] >= min_y) && (xy_[1] < max_y))
                        {
                            // The .tif is loaded only once a point falls inside the box, and is
                            // then reused for the rest of the track.
                            if (imgg == null)
                            {
                                imgg = new System.Drawing.Bitmap(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "geofencing_centrale" + System.IO.Path.DirectorySeparatorChar + harta + System.IO.Path.DirectorySeparatorChar + numegeof + ".tif");
                            }
                            // Each point maps onto a 1200 by 1200 pixel grid over the box, so a
                            // point halfway across lands in column 600. Only a pure black pixel
                            // (R, G and B all 0) counts as inside, so the image must be at least
                            // 1200 pixels on each side.
                            if ((imgg.GetPixel((int)(Math.Floor((xy_[0] - min_x) * 1200 / (max_x - min_x))), (int)(Math.Floor((xy_[1] - min_y) * 1200 / (max_y - min_y)))).R == 0) && (imgg.GetPixel((int)(Math.Floor((xy_[0] - min_x) * 1200 / (max_x - min_x))), (int)(Math.Floor((xy_[1] - min_y) * 1200 / (max_y - min_y)))).G == 0) && (imgg.GetPixel((int)(Math.Floor((xy_[0] - min_x) * 1200 / (max_x - min_x))), (int)(Math.Floor((xy_[1] - min_y) * 1200 / (max_y - min_y)))).B == 0))
                            {
                                // This branch handles entry from outside or from the start; a step
                                // that stays inside only adds its distance further down.
                                if (in_che != 1)
                                {
                                    // A step longer than 300 s closes any open outside segment at
                                    // the previous time and records the step itself as a gap, with
                                    // the straight distance between the two points, or 0 when
                                    // there is no previous point. The inside segment then starts
                                    // at the current time with no distance.
                                    if ((parinte.parinte.TimeToSeconds(bud[1]) - parinte.parinte.TimeToSeconds(pre_t)) > 300)
                                    {
                                        if (dupala_che != "") inret += "\n" + dupala_che + "\t" + pre_t + "\t0\t" + Math.Round(dis_izo_che).ToString();
                                        inret += "\n" + pre_t + "\t" + bud[1] + "\t-1\t" + (lat_pre != "" ? Math.Round(parinte.parinte.dis_2p(parinte.parinte.ll_s(bud[2]), parinte.parinte.ll_s(bud[3]), parinte.parinte.ll_s(lat_pre), parinte.parinte.ll_s(lon_pre))).ToString() : "0");
                                        dela_che = bud[1];
                                        dist_der_che = 0;
                                    }
                                    else
                                    {
                                        // After a short step the change is placed at the midpoint:
                                        // the outside segment ends at the middle time with half
                                        // the step distance added, and the inside one starts there
                                        // with the other half. For example, times of 36000 s and
                                        // 36040 s with a 60 m step put the boundary at 36020 s,
                                        // with 30 m on each side.
                                        if (dupala_che != "")
                                        {
                                            dela_che = parinte.parinte.SecondsToTime((parinte.parinte.TimeToSeconds(bud[1]) + parinte.parinte.TimeToSeconds(pre_t)) / 2);
                                            dist_der_che = 0.5 * parinte.parinte.dis_2p(parinte.parinte.ll_s(bud[2]), parinte.parinte.ll_s(bud[3]), parinte.parinte.ll_s(lat_pre), parinte.parinte.ll_s(lon_pre));
                                            inret += "\n" + dupala_che + "\t" + dela_che + "\t0\t" + Math.Round(dis_izo_che + (0.5 * parinte.parinte.dis_2p(parinte.parinte.ll_s(bud[2]), parinte.parinte.ll_s(bud[3]), parinte.parinte.ll_s(lat_pre), parinte.parinte.ll_s(lon_pre)))).ToString();
                                        }
                                        else
                                        {
                                            // No outside segment was open, so this is the first
                                            // point, and the inside segment starts at pre_t, which
                                            // still equals dela.
                                            dist_der_che = 0;
                                            dela_che = pre_t;
                                        }
                                    }
                                    in_che = 1;
                                }
                                else
                                {
                                    // A step that stays inside only adds its length, whatever its
                                    // duration; the 300 s test applies only where the state
                                    // changes.
                                    dist_der_che += parinte.parinte.dis_2p(parinte.parinte.ll_s(bud[2]), parinte.parinte.ll_s(bud[3]), parinte.parinte.ll_s(lat_pre), parinte.parinte.ll_s(lon_pre));
                                }
                            }
                            else
                            {
                                // This mirrors the entry branch for a failed black-pixel test:
                                // leaving inside, or starting outside, closes any open inside
                                // segment and opens an outside one under the same 300 s and
                                // midpoint rules.
                                if (in_che != 0)
                                {
                                    if ((parinte.parinte.TimeToSeconds(bud[1]) - parinte.parinte.TimeToSeconds(pre_t)) > 300)
                                    {
                                        if (dela_che != "") inret += "\n" + dela_che + "\t" + pre_t + "\t1\t" + Math.Round(dist_der_che).ToString();
                                        inret += "\n" + pre_t + "\t" + bud[1] + "\t-1\t" + (lat_pre != "" ? Math.Round(parinte.parinte.dis_2p(parinte.parinte.ll_s(bud[2]), parinte.parinte.ll_s(bud[3]), parinte.parinte.ll_s(lat_pre), parinte.parinte.ll_s(lon_pre))).ToString() : "0");
                                        dupala_che = bud[1];
                                        dis_izo_che = 0;
                                    }
                                    else
                                    {
                                        if (dela_che != "")
                                        {
                                            dupala_che = parinte.parinte.SecondsToTime((parinte.parinte.TimeToSeconds(bud[1]) + parinte.parinte.TimeToSeconds(pre_t)) / 2);
                                            dis_izo_che = 0.5 * parinte.parinte.dis_2p(parinte.parinte.ll_s(bud[2]), parinte.parinte.ll_s(bud[3]), parinte.parinte.ll_s(lat_pre), parinte.parinte.ll_s(lon_pre));
                                            inret += "\n" + dela_che + "\t" + dupala_che + "\t1\t" + Math.Round(dist_der_che + (0.5 * parinte.parinte.dis_2p(parinte.parinte.ll_s(bud[2]), parinte.parinte.ll_s(bud[3]), parinte.parinte.ll_s(lat_pre), parinte.parinte.ll_s(lon_pre)))).ToString();
                                        }
                                        else
                                        {
                                            dis_izo_che = 0;
                                            dupala_che = pre_t;
                                        }
                                    }
                                    in_che = 0;
                                }
                                else
                                {
                                    dis_izo_che += parinte.parinte.dis_2p(parinte.parinte.ll_s(bud[2]), parinte.parinte.ll_s(bud[3]), parinte.parinte.ll_s(lat_pre), parinte.parinte.ll_s(lon_pre));
                                }
                            }
                        }
                        else
                        {
                            // A point outside the box is handled exactly like a non-black pixel
                            // inside it.
                            if (in_che != 0)
                            {
                                if ((parinte.parinte.TimeToSeconds(bud[1]) - parinte.parinte.TimeToSeconds(pre_t)) > 300)
                                {
                                    if (dela_che != "") inret += "\n" + dela_che + "\t" + pre_t + "\t1\t" + Math.Round(dist_der_che).ToString();
                                    inret += "\n" + pre_t + "\t" + bud[1] + "\t-1\t" + (lat_pre != "" ? Math.Round(parinte.parinte.dis_2p(parinte.parinte.ll_s(bud[2]), parinte.parinte.ll_s(bud[3]), parinte.parinte.ll_s(lat_pre), parinte.parinte.ll_s(lon_pre))).ToString() : "0");
                                    dupala_che = bud[1];
                                    dis_izo_che = 0;
                                }
                                else
                                {
                                    if (dela_che != "")
                                    {
                                        dupala_che = parinte.parinte.SecondsToTime((parinte.parinte.TimeToSeconds(bud[1]) + parinte.parinte.TimeToSeconds(pre_t)) / 2);
                                        dis_izo_che = 0.5 * parinte.parinte.dis_2p(parinte.parinte.ll_s(bud[2]), parinte.parinte.ll_s(bud[3]), parinte.parinte.ll_s(lat_pre), parinte.parinte.ll_s(lon_pre));
                                        inret += "\n" + dela_che + "\t" + dupala_che + "\t1\t" + Math.Round(dist_der_che + (0.5 * parinte.parinte.dis_2p(parinte.parinte.ll_s(bud[2]), parinte.parinte.ll_s(bud[3]), parinte.parinte.ll_s(lat_pre), parinte.parinte.ll_s(lon_pre)))).ToString();
                                    }
                                    else
                                    {
                                        dis_izo_che = 0;
                                        dupala_che = pre_t;
                                    }
                                }
                                in_che = 0;
                            }
                            else
                            {
                                dis_izo_che += parinte.parinte.dis_2p(parinte.parinte.ll_s(bud[2]), parinte.parinte.ll_s(bud[3]), parinte.parinte.ll_s(lat_pre), parinte.parinte.ll_s(lon_pre));
                            }
                        }
                        // Only points within the window become the previous point for the next
                        // step's time and distance.
                        pre_t = bud[1];
                        lat_pre = bud[2];
                        lon_pre = bud[3];
                    }
                }
                sr.Close();
                // After the last point the open segment is closed. If more than 300 s remain
                // before panala, it ends at the last point's time and a gap with distance 0 fills
                // the rest; otherwise it is stretched to panala. With no point in the window
                // in_che is still -1, and the result is a single gap from dela to panala.
                if ((parinte.parinte.TimeToSeconds(panala) - parinte.parinte.TimeToSeconds(pre_t)) > 300)
                {
                    if (in_che == 1) inret += "\n" + dela_che + "\t" + pre_t + "\t1\t" + Math.Round(dist_der_che).ToString() + "\n" + pre_t + "\t" + panala + "\t-1\t" + 0;
                    else if (in_che == 0) inret += "\n" + dupala_che + "\t" + pre_t + "\t0\t" + Math.Round(dis_izo_che).ToString() + "\n" + pre_t + "\t" + panala + "\t-1\t" + 0;
                    else
                    {
                        inret += "\n" + dela + "\t" + panala + "\t-1\t" + 0;
                    }
                }
                else
                {
                    if (in_che == 1) inret += "\n" + dela_che + "\t" + panala + "\t1\t" + Math.Round(dist_der_che).ToString();
                    else if (in_che == 0) inret += "\n" + dupala_che + "\t" + panala + "\t0\t" + Math.Round(dis_izo_che).ToString();
                    else inret += "\n" + dela + "\t" + panala + "\t-1\t" + 0;
                }
                imgg = null;
            }
            // Every record was prefixed with a newline, so trimming removes the leading one.
            return inret.Trim('\n');
        }
        /// <summary>
        /// For each def_fp row, matches the car's stops against the program points, measures the
        /// geofence segments, and writes one section of summary and optional detail tables to
        /// temp/raport_programe.html, which is then shown in a help window.
        /// </summary>
        private void xpButton1_Click(object sender, EventArgs e)
        {
            string fp = Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "raport_programe.html";
            // File.CreateText overwrites any earlier report; the temp folder must exist or this
            // throws.
            using (StreamWriter sw = File.CreateText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "raport_programe.html"))
            {
                // Every label goes through setpagelang with the index chosen at construction, so
                // each one rereads webmen.txt while a translation is active.
                sw.Write("<html><head><title>" + setpagelang("Raport programe", index_limbaj) + "</title></head><body><br><br><br><center>" + setpagelang("Raportare", index_limbaj) + "<br>" + parinte.parinte.DateToString(parinte.parinte.StringMySQLToDate(day.Text)) + "</center>");
                sw.Flush();
                // def_fp is only read here, so its row order is the order of the sections in the
                // report.
                for (int cont = 0; cont < def_fp.Items.Count; cont++)
                {
                    // Both lists act as working tables for the matching and are emptied before
                    // each program.
                    def_stat.Items.Clear();
                    def_progs.Items.Clear();
                    // Each program section opens with a paragraph styled page-break-before, so a
                    // printout starts it on a new page; its header repeats the car, geofence and
                    // time window from def_fp.
                    sw.Write("<p style=\"text-align: 'center'; font: '16pt'; courier; color: 'blue';page-break-before: always\">" + setpagelang("Program", index_limbaj) + ":" + def_fp.Items[cont].SubItems[0].Text + " " + setpagelang("din", index_limbaj) + " " + parinte.parinte.DateToString(parinte.parinte.StringMySQLToDate(day.Text)) + "</p>" + setpagelang("Masina", index_limbaj) + ": " + def_fp.Items[cont].SubItems[1].Text + "<br>" + setpagelang("Geofencing", index_limbaj) + ": " + def_fp.Items[cont].SubItems[2].Text + "<br>" + setpagelang("Interval orar", index_limbaj) + ": " + def_fp.Items[cont].SubItems[3].Text + " <-> " + def_fp.Items[cont].SubItems[4].Text + "<br>");
                    sw.Flush();
                    // The program name in column 0 is also the file name under
                    // points/programe_centrale, and a missing file throws and stops the report.
                    // Each line needs at least nine tab-separated fields; the four trailing empty
                    // cells receive the match results.
                    StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "points" + System.IO.Path.DirectorySeparatorChar + "programe_centrale" + System.IO.Path.DirectorySeparatorChar + def_fp.Items[cont].SubItems[0].Text + ".txt");
                    string s = null;
                    while ((s = sr.ReadLine()) != null)
                    {
                        string[] p = s.Split('\t');
                        def_progs.Items.Add(new ListViewItem(new string[] { p[0], p[1], p[2], p[3], p[4], p[5], p[6], p[7], p[8], "", "", "", "" }));
                    }
                    sr.Close();
                    DateTime dta;
                    dta = parinte.parinte.StringMySQLToDate(day.Text);
                    // Stops come from the day's raport_deplasare.txt; without that file def_stat
                    // stays empty and every point is reported as unvisited.
                    if (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "conflicte" + System.IO.Path.DirectorySeparatorChar + "zile" + System.IO.Path.DirectorySeparatorChar + dta.Year.ToString() + System.IO.Path.DirectorySeparatorChar + dta.Month.ToString() + System.IO.Path.DirectorySeparatorChar + dta.Day.ToString() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "raport_deplasare.txt"))
                    {
                        sr = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "conflicte" + System.IO.Path.DirectorySeparatorChar + "zile" + System.IO.Path.DirectorySeparatorChar + dta.Year.ToString() + System.IO.Path.DirectorySeparatorChar + dta.Month.ToString() + System.IO.Path.DirectorySeparatorChar + dta.Day.ToString() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "raport_deplasare.txt");
                        s = null;
                        while ((s = sr.ReadLine()) != null)
                        {
                            string[] p = s.Split('\t');
                            // A stop is kept when its car matches ignoring hyphens and case, its
                            // type in column 2 is oprire or stationare, and it overlaps the
                            // window: it ends at or after the start and starts at or before the
                            // end. So a stop from 08:50 to 09:10 counts for a window starting at
                            // 09:00.
                            if (p[1].Replace("-", "").ToLower() == def_fp.Items[cont].SubItems[1].Text.Replace("-", "").ToLower() && (p[2].ToLower() == "oprire" || p[2].ToLower() == "stationare") && parinte.parinte.TimeToSeconds(p[5]) >= parinte.parinte.TimeToSeconds(def_fp.Items[cont].SubItems[3].Text) && parinte.parinte.TimeToSeconds(p[4]) <= parinte.parinte.TimeToSeconds(def_fp.Items[cont].SubItems[4].Text))
                                def_stat.Items.Add(new ListViewItem(new string[] { p[2], p[8], p[4], p[5], p[6], p[7], "", "", "", "" }));
                        }
                        sr.Close();
                    }
                    // Every stop is paired with every point, so the work grows with the number of
                    // stops times the number of points.
                    for (int cont_stat = 0; cont_stat < def_stat.Items.Count; cont_stat++)
                    {
                        for (int cont_prog = 0; cont_prog < def_progs.Items.Count; cont_prog++)
                        {
                            // The distance is rounded to a whole number before the radius test and
                            // is stored as text in both lists.
                            double dinne = Math.Round(parinte.parinte.dis_2p(double.Parse(def_stat.Items[cont_stat].SubItems[4].Text), double.Parse(def_stat.Items[cont_stat].SubItems[5].Text), double.Parse(def_progs.Items[cont_prog].SubItems[3].Text), double.Parse(def_progs.Items[cont_prog].SubItems[4].Text)));
                            // A visit needs the stop to lie within the point's radius (column 5)
                            // and to last at least the point's minimum (column 6). A 300 s stop 40
                            // m from a point with radius 50 and minimum 120 is a visit; a 90 s
                            // stop at the same place is not, but it can still be the nearest.
                            if (dinne <= double.Parse(def_progs.Items[cont_prog].SubItems[5].Text))
                            {
                                if (double.Parse(def_stat.Items[cont_stat].SubItems[1].Text) >= double.Parse(def_progs.Items[cont_prog].SubItems[6].Text))
                                {
                                    // An empty counter means no match yet; later matches increment
                                    // it and append to the details, with '[]' between matches and
                                    // '<>' between fields.
                                    if (def_stat.Items[cont_stat].SubItems[6].Text == "")
                                    {
                                        def_stat.Items[cont_stat].SubItems[6].Text = "1";
                                        def_stat.Items[cont_stat].SubItems[7].Text = def_progs.Items[cont_prog].SubItems[0].Text + "<>" + def_progs.Items[cont_prog].SubItems[2].Text + "<>" + def_progs.Items[cont_prog].SubItems[3].Text + "<>" + def_progs.Items[cont_prog].SubItems[4].Text + "<>" + dinne.ToString();
                                    }
                                    else
                                    {
                                        def_stat.Items[cont_stat].SubItems[6].Text = (int.Parse(def_stat.Items[cont_stat].SubItems[6].Text) + 1).ToString();
                                        def_stat.Items[cont_stat].SubItems[7].Text = def_stat.Items[cont_stat].SubItems[7].Text + "[]" + def_progs.Items[cont_prog].SubItems[0].Text + "<>" + def_progs.Items[cont_prog].SubItems[2].Text + "<>" + def_progs.Items[cont_prog].SubItems[3].Text + "<>" + def_progs.Items[cont_prog].SubItems[4].Text + "<>" + dinne.ToString();
                                    }
                                    // The same match is recorded on the point, with the stop's six
                                    // fields followed by the distance.
                                    if (def_progs.Items[cont_prog].SubItems[9].Text == "")
                                    {
                                        def_progs.Items[cont_prog].SubItems[9].Text = "1";
                                        def_progs.Items[cont_prog].SubItems[10].Text = def_stat.Items[cont_stat].SubItems[0].Text + "<>" + def_stat.Items[cont_stat].SubItems[1].Text + "<>" + def_stat.Items[cont_stat].SubItems[2].Text + "<>" + def_stat.Items[cont_stat].SubItems[3].Text + "<>" + def_stat.Items[cont_stat].SubItems[4].Text + "<>" + def_stat.Items[cont_stat].SubItems[5].Text + "<>" + dinne.ToString();
                                    }
                                    else
                                    {
                                        def_progs.Items[cont_prog].SubItems[9].Text = (int.Parse(def_progs.Items[cont_prog].SubItems[9].Text) + 1).ToString();
                                        def_progs.Items[cont_prog].SubItems[10].Text = def_progs.Items[cont_prog].SubItems[10].Text + "[]" + def_stat.Items[cont_stat].SubItems[0].Text + "<>" + def_stat.Items[cont_stat].SubItems[1].Text + "<>" + def_stat.Items[cont_stat].SubItems[2].Text + "<>" + def_stat.Items[cont_stat].SubItems[3].Text + "<>" + def_stat.Items[cont_stat].SubItems[4].Text + "<>" + def_stat.Items[cont_stat].SubItems[5].Text + "<>" + dinne.ToString();
                                    }
                                }
                            }
                            // Nearest tracking runs for every pair, matched or not; because the
                            // test is <=, a tie keeps the later item.
                            if (def_stat.Items[cont_stat].SubItems[9].Text == "" || dinne <= double.Parse(def_stat.Items[cont_stat].SubItems[9].Text))
                            {
                                def_stat.Items[cont_stat].SubItems[8].Text = def_progs.Items[cont_prog].SubItems[0].Text + "<>" + def_progs.Items[cont_prog].SubItems[2].Text + "<>" + def_progs.Items[cont_prog].SubItems[3].Text + "<>" + def_progs.Items[cont_prog].SubItems[4].Text;
                                def_stat.Items[cont_stat].SubItems[9].Text = dinne.ToString();
                            }
                            // Columns 11 and 12 track the closest stop for the point in the same
                            // way; an unvisited point shows them in the report.
                            if (def_progs.Items[cont_prog].SubItems[12].Text == "" || dinne <= double.Parse(def_progs.Items[cont_prog].SubItems[12].Text))
                            {
                                def_progs.Items[cont_prog].SubItems[11].Text = def_stat.Items[cont_stat].SubItems[0].Text + "<>" + def_stat.Items[cont_stat].SubItems[1].Text + "<>" + def_stat.Items[cont_stat].SubItems[2].Text + "<>" + def_stat.Items[cont_stat].SubItems[3].Text + "<>" + def_stat.Items[cont_stat].SubItems[4].Text + "<>" + def_stat.Items[cont_stat].SubItems[5].Text;
                                def_progs.Items[cont_prog].SubItems[12].Text = dinne.ToString();
                            }
                        }
                    }
                    // Counters and HTML fragments are reset for each program; iesp, iespsi and
                    // iespge collect the rows of the three detail tables.
                    int vizitate = 0;
                    int nevizitate = 0;
                    int opriri_ok = 0;
                    int opriri_nok = 0;
                    int stationari_ok = 0;
                    int stationari_nok = 0;
                    double timp_inauntru = 0;
                    double timp_in_afara = 0;
                    double timp_bz = 0;
                    double distanta_inauntru = 0;
                    double distanta_in_afara = 0;
                    double distanta_bz = 0;
                    string iesp = "";
                    string iespsi = "";
                    string iespge = "";
                    // The geofence cell must contain '~', with the map before it and the geofence
                    // name after it; carsvsgeofozi takes them as harta and numegeof.
                    string[] bh = def_fp.Items[cont].SubItems[2].Text.Split('~');
                    string gefe = carsvsgeofozi(def_fp.Items[cont].SubItems[1].Text, day.Text, def_fp.Items[cont].SubItems[3].Text, def_fp.Items[cont].SubItems[4].Text, bh[1], bh[0]);
                    for (int cont2 = 0; cont2 < def_progs.Items.Count; cont2++)
                    {
                        // The counter is either empty or a positive count here, so empty means no
                        // stop passed both tests for this point.
                        if (def_progs.Items[cont2].SubItems[9].Text == "" || def_progs.Items[cont2].SubItems[9].Text == "0")
                        {
                            // An unvisited point shows its nearest stop from column 11. Index 1 is
                            // the duration, and indexes 2 and 3 are the start and end times; with
                            // no stop that day the cell stays empty.
                            string[] neviz = def_progs.Items[cont2].SubItems[11].Text.Replace("<>", "\t").Split('\t');
                            iesp += "<tr><td>" + def_progs.Items[cont2].SubItems[0].Text + "</td><td>" + def_progs.Items[cont2].SubItems[2].Text + "</td><td>" + def_progs.Items[cont2].SubItems[8].Text + "</td><td>NEVIZITAT</td><td>" + (neviz.Length < 4 ? "" : "Cea mai apropiata:<br>" + neviz[0] + ": " + neviz[1] + "sec(" + neviz[2] + " <-> " + neviz[3] + ") la " + def_progs.Items[cont2].SubItems[12].Text + " metri de punct") + "</td></th>";
                            nevizitate++;
                        }
                        else
                        {
                            string inf = "";
                            // Each match stored in column 10 splits into seven fields; index 6 is
                            // the distance to the point.
                            string[] neviz = def_progs.Items[cont2].SubItems[10].Text.Replace("[]", "\n").Split('\n');
                            for (int mister = 0; mister < neviz.Length; mister++)
                            {
                                string[] neviz2 = neviz[mister].Replace("<>", "\t").Split('\t');
                                inf += (inf.Length > 0 ? "<br>" : "") + neviz2[0] + ": " + neviz2[1] + "sec(" + neviz2[2] + " <-> " + neviz2[3] + ") la " + neviz2[6] + " metri de punct";
                            }
                            iesp += "<tr><td>" + def_progs.Items[cont2].SubItems[0].Text + "</td><td>" + def_progs.Items[cont2].SubItems[2].Text + "</td><td>" + def_progs.Items[cont2].SubItems[8].Text + "</td><td>" + def_progs.Items[cont2].SubItems[9].Text + "</td><td>" + inf + "</td></th>";
                            vizitate++;
                        }
                    }
                    for (int cont2 = 0; cont2 < def_stat.Items.Count; cont2++)
                    {
                        // A stop with no matched point shows the nearest point's name and address
                        // from column 8 and the distance from column 9; its type decides whether
                        // it counts as another stop or another stationary period.
                        if (def_stat.Items[cont2].SubItems[6].Text == "" || def_stat.Items[cont2].SubItems[6].Text == "0")
                        {
                            string[] visuri = def_stat.Items[cont2].SubItems[8].Text.Replace("<>", "\t").Split('\t');
                            iespsi += "<tr><td>" + def_stat.Items[cont2].SubItems[0].Text + "</td><td>" + def_stat.Items[cont2].SubItems[1].Text + "(s)</td><td>" + def_stat.Items[cont2].SubItems[2].Text + "<->" + def_stat.Items[cont2].SubItems[3].Text + "</td><td>ZERO</td><td>Cel mai apropiat:<br>" + visuri[0] + "(" + visuri[1] + ") la " + def_stat.Items[cont2].SubItems[9].Text + "(m)</td></th>";
                            if (def_stat.Items[cont2].SubItems[0].Text.ToLower() == "oprire") opriri_nok++;
                            if (def_stat.Items[cont2].SubItems[0].Text.ToLower() == "stationare") stationari_nok++;
                        }
                        else
                        {
                            string inf = "";
                            // Matched points from column 7 each have five fields; index 4 is the
                            // distance.
                            string[] visuri = def_stat.Items[cont2].SubItems[7].Text.Replace("[]", "\n").Split('\n');
                            for (int mister = 0; mister < visuri.Length; mister++)
                            {
                                string[] visuri2 = visuri[mister].Replace("<>", "\t").Split('\t');
                                inf += (inf.Length > 0 ? "<br>" : "") + visuri2[0] + "(" + visuri2[1] + ") la " + visuri2[4] + "(m)";
                            }
                            iespsi += "<tr><td>" + def_stat.Items[cont2].SubItems[0].Text + "</td><td>" + def_stat.Items[cont2].SubItems[1].Text + "sec</td><td>" + def_stat.Items[cont2].SubItems[2].Text + "<->" + def_stat.Items[cont2].SubItems[3].Text + "</td><td>" + def_stat.Items[cont2].SubItems[6].Text + "</td><td>" + inf + "</td></th>";
                            // The type is compared ignoring case, and the filter above admits only
                            // oprire and stationare, so every stop lands in one of the four
                            // counters.
                            if (def_stat.Items[cont2].SubItems[0].Text.ToLower() == "oprire") opriri_ok++;
                            if (def_stat.Items[cont2].SubItems[0].Text.ToLower() == "stationare") stationari_ok++;
                        }
                    }
                    // An empty result splits into one empty string, whose single field fails the
                    // four-field test, so the geofence table stays empty and its totals stay 0.
                    string[] gefe2 = gefe.Split('\n');
                    for (int cont2 = 0; cont2 < gefe2.Length; cont2++)
                    {
                        string[] asc = gefe2[cont2].Split('\t');
                        if (asc.Length == 4)
                        {
                            string tipul = "";
                            // Code 0 counts as outside, 1 as inside, and anything else (the -1
                            // gaps) as blind zone. Time is end minus start in seconds, and the
                            // distance is the rounded value from carsvsgeofozi; a record spanning
                            // 600 s with code 1 and distance 420 adds 600 to timp_inauntru and 420
                            // to distanta_inauntru.
                            if (asc[2] == "0")
                            {
                                tipul = "OUT";
                                distanta_in_afara += double.Parse(asc[3]);
                                timp_in_afara += parinte.parinte.TimeToSeconds(asc[1]) - parinte.parinte.TimeToSeconds(asc[0]);
                            }
                            else if (asc[2] == "1")
                            {
                                tipul = "IN";
                                distanta_inauntru += double.Parse(asc[3]);
                                timp_inauntru += parinte.parinte.TimeToSeconds(asc[1]) - parinte.parinte.TimeToSeconds(asc[0]);
                            }
                            else
                            {
                                tipul = "BLIND ZONE";
                                distanta_bz += double.Parse(asc[3]);
                                timp_bz += parinte.parinte.TimeToSeconds(asc[1]) - parinte.parinte.TimeToSeconds(asc[0]);
                            }
                            iespge += "<tr><td>" + tipul + "</td><td>" + (parinte.parinte.TimeToSeconds(asc[1]) - parinte.parinte.TimeToSeconds(asc[0])).ToString() + "sec</td><td>" + asc[0] + "<->" + asc[1] + "</td><td>" + asc[3] + " metri</td></tr>";
                        }

                    }
                    // The summary tables are written for every program; only the detail tables
                    // depend on detaliate.
                    sw.Write("<br>Raport cumulat<br><table border='1'><tr><td rowspan='2'>" + setpagelang("Program", index_limbaj) + "</td><td>" + setpagelang("Vizitate", index_limbaj) + "</td><td>" + setpagelang("Nevizitate", index_limbaj) + "</td><td>" + setpagelang("TOTAL", index_limbaj) + "</td></tr><tr><td>" + vizitate.ToString() + "</td><td>" + nevizitate.ToString() + "</td><td>" + (vizitate + nevizitate).ToString() + "</td></tr>");
                    sw.Flush();
                    sw.Write("<tr><td rowspan='4'>" + setpagelang("Deplasare", index_limbaj) + "</td><td>" + setpagelang("Opriri utile", index_limbaj) + "</td><td>" + setpagelang("Alte opriri", index_limbaj) + "</td><td>" + setpagelang("Total opriri", index_limbaj) + "</td></tr><tr><td>" + opriri_ok.ToString() + "</td><td>" + opriri_nok.ToString() + "</td><td>" + (opriri_ok + opriri_nok).ToString() + "</td></tr><tr><td>Stationari utile</td><td>Alte stationari</td><td>Total stationari</td></tr><tr><td>" + stationari_ok.ToString() + "</td><td>" + stationari_nok.ToString() + "</td><td>" + (stationari_ok + stationari_nok).ToString() + "</td></tr>");
                    sw.Flush();
                    sw.Write("<tr><td rowspan='4'>" + setpagelang("Geofencing", index_limbaj) + "</td><td>" + setpagelang("Timp inauntru", index_limbaj) + "</td><td>" + setpagelang("Timp in afara", index_limbaj) + "</td><td>" + setpagelang("Timp blind zone", index_limbaj) + "</td></tr><tr><td>" + timp_inauntru.ToString() + "sec</td><td>" + timp_in_afara.ToString() + "sec</td><td>" + timp_bz.ToString() + "sec</td></tr><tr><td>Distanta inauntru</td><td>Distanta inafara</td><td>Distanta blind zone</td></tr><tr><td>" + distanta_inauntru.ToString() + " metri</td><td>" + distanta_in_afara.ToString() + " metri</td><td>" + distanta_bz.ToString() + " metri</td></tr></table><br>");
                    sw.Flush();
                    if (detaliate.Checked)
                    {
                        sw.Write("<br>" + setpagelang("Raport detaliat vizitare puncte program", index_limbaj) + "<br><table border='1'><tr><th>" + setpagelang("Denumire", index_limbaj) + "</th><th>" + setpagelang("Adresa", index_limbaj) + "</th><th>" + setpagelang("Tip", index_limbaj) + "</th><th>" + setpagelang("Numar vizite", index_limbaj) + "</th><th>" + setpagelang("Detalii vizite", index_limbaj) + "</th></tr>" + iesp + "</table><br>");
                        sw.Flush();
                        sw.Write("<br>" + setpagelang("Raport detaliat opriri/stationari masina versus puncte program", index_limbaj) + "<br><table border='1'><tr><th>" + setpagelang("Tip", index_limbaj) + "</th><th>" + setpagelang("Durata", index_limbaj) + "</th><th>" + setpagelang("Interval", index_limbaj) + "</th><th>" + setpagelang("Puncte in zona", index_limbaj) + "</th><th>" + setpagelang("Detalii puncte", index_limbaj) + "</th></tr>" + iespsi + "</table><br>");
                        sw.Flush();
                        sw.Write("<br>" + setpagelang("Raport detaliat deplasare masina versus geofencing", index_limbaj) + "<br><table border='1'><tr><th>" + setpagelang("Tip", index_limbaj) + "</th><th>" + setpagelang("Durata", index_limbaj) + "</th><th>" + setpagelang("Interval", index_limbaj) + "</th><th>" + setpagelang("Distanta parcursa", index_limbaj) + "</th></tr>" + iespge + "</table><br>");
                        sw.Flush();
                    }
                }
                // The closing tags are written once, after all program sections.
                sw.Write("</body></html>");
                sw.Flush();
                sw.Close();
            }
            // The report is opened in a help form's webView21 through a file URI built from the
            // absolute path, with the form's two buttons hidden.
            help h = new help(null, null);
            h.webView21.Source = new Uri(fp);
            h.xpButton1.Visible = false;
            h.xpButton2.Visible = false;
            h.Show();
        }
    }
}
