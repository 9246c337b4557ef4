/*
 * Lets the user pick a map from the maps list, re-expresses one calling form's x/y in that map's
 * coordinates, and then closes. The caller must set cineeparinte, fill maps and, for parinte1, may
 * set lat and lon before Set is pressed. Conversion runs latlon_from_xy on the old map named in
 * the caller's label9, then xy_from_latlon on the new map. At construction, setlanguage translates
 * captions from tab-separated tables under config. It passes each old/new caption pair to
 * ProcessControls, which walks the control tree.
 */
using Joaqs.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SELNODEX
{
    public class setmap : Form
    {
        private XpButton xpButton1;
        private XpButton xpButton2;
        private InputTextBox inputTextBox1;
        internal XpComboBox maps;
        /// <summary>
        /// Both are decimal strings parsed with the current culture. Only the parinte1 branch of
        /// Set reads them, and when both are non-empty they take priority over converting the
        /// caller's x/y.
        /// </summary>
        internal string lat = "";
        internal string lon = "";
        /// <summary>
        /// Holds the language name read from setari_curente.txt; "romana" leaves the designed
        /// captions as they are. index_limbaj stays 0 unless a row in limbaje.txt names that
        /// language, and 0 disables translation at construction.
        /// </summary>
        internal string limbaj = "romana";
        internal int index_limbaj = 0;
        internal Edit_puncte parinte1 = null;
        internal newpoint parinte2 = null;
        /// <summary>
        /// Selects which caller Set updates: "1" for parinte1 and "2" for parinte2. Any other value
        /// makes Set just close.
        /// </summary>
        internal string cineeparinte = "";
        private Container components = null;

        public setmap(Edit_puncte parinte1, newpoint parinte2)
        {
            InitializeComponent();
            this.setlanguage(0, "", "");
            this.parinte1 = parinte1;
            this.parinte2 = parinte2;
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




        private void InitializeComponent()
        {
            this.maps = new Joaqs.UI.XpComboBox();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.inputTextBox1 = new InputTextBox();
            this.SuspendLayout();
            // 
            // maps
            // 
            this.maps.BackColor = System.Drawing.Color.PapayaWhip;
            this.maps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maps.Location = new System.Drawing.Point(131, 8);
            this.maps.Name = "maps";
            this.maps.Size = new System.Drawing.Size(222, 21);
            this.maps.TabIndex = 0;
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(178, 38);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(89, 22);
            this.xpButton1.TabIndex = 1;
            this.xpButton1.Text = "Cancel";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(88, 38);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(89, 22);
            this.xpButton2.TabIndex = 1;
            this.xpButton2.Text = "Set";
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // inputTextBox1
            // 
            this.inputTextBox1.Location = new System.Drawing.Point(5, 8);
            this.inputTextBox1.Name = "inputTextBox1";
            this.inputTextBox1.ReadOnly = true;
            this.inputTextBox1.Size = new System.Drawing.Size(123, 20);
            this.inputTextBox1.TabIndex = 2;
            this.inputTextBox1.Text = "Map";
            // 
            // setmap
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(355, 61);
            this.Controls.Add(this.inputTextBox1);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.maps);
            this.Controls.Add(this.xpButton2);
            this.Name = "setmap";
            this.Text = "setmap";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Replaces caption oldt with newt on ctrl and on every descendant, depth first, by exact
        /// case-sensitive match. Menu items and list view column headers are not child controls, so
        /// they get separate passes. Each child is checked again at the top of its own recursive
        /// call, which finds nothing to change once its text is newt.
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            if (ctrl.Text == oldt)
            {
                ctrl.Text = newt;
            }
            foreach (Control ctr in ctrl.Controls)
            {
                if (ctr.Text == oldt)
                {
                    ctr.Text = newt;
                }
                // A menu strip is recognised by its lowercased type name containing "menustrip".
                if (ctr.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    this.SetToolStripItems(((MenuStrip)ctr).Items, oldt, newt);
                }

                if (ctr.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader cl in ((ListView)ctr).Columns)
                    {
                        if (cl.Text == oldt)
                        {
                            cl.Text = newt;
                        }
                    }
                }
                ProcessControls(ctr, oldt, newt);

            }
        }
        /// <summary>
        /// Renames matching ToolStripMenuItem entries and recurses into their drop-down items;
        /// other item kinds are skipped. An exception is shown in a message box and ends the walk
        /// over this collection only, so the calling traversal carries on.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {

            try
            {
                foreach (var item in dropDownItems)
                {
                    ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                    if (menuItem != null)
                    {
                        if (menuItem.Text == oldt)
                        {
                            menuItem.Text = newt;
                        }
                        if (menuItem.HasDropDownItems)
                        {
                            this.SetToolStripItems(menuItem.DropDownItems, oldt, newt);
                        }
                    }
                }
            }
            catch (Exception em)
            {
                MessageBox.Show(em.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        /// <summary>
        /// With tip 0, applies the saved language at start-up, translating from the designed
        /// captions in column 3 of meniu.txt. Any other tip switches directly from language oldL to
        /// newL. A missing file makes its step do nothing.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0)
            {
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "setari_curente.txt"))
                {
                    StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "setari_curente.txt");
                    string s = null;

                    while ((s = sr.ReadLine()) != null)
                    {
                        // For example, the line "Limbaj:\tenglish" gives Substring(7) "\tenglish",
                        // which is trimmed to "english". The length test requires at least two
                        // characters after the colon.
                        if (s.IndexOf("Limbaj:") == 0 && s.Length > 8)
                        {
                            this.limbaj = s.Substring(7).Trim().Trim(new char[] { '\t' });
                            if (this.limbaj != "romana")
                            {
                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt"))
                                {
                                    StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                                    string s1 = null;
                                    string[] sir1 = null;
                                    while ((s1 = sr1.ReadLine()) != null)
                                    {
                                        sir1 = s1.Split(new char[] { '\t' });
                                        // limbaje.txt rows hold an index, a tab and a language
                                        // name. The first row whose name matches sets
                                        // index_limbaj, and a non-numeric index makes int.Parse
                                        // throw.
                                        if (sir1.Length > 1 && sir1[1] == this.limbaj)
                                        {
                                            this.index_limbaj = int.Parse(sir1[0]);
                                            break;
                                        }
                                    }
                                    sr1.Close();
                                }
                                // Start-up translation needs an index above 0, so a language
                                // listed with index 0 keeps the designed captions.
                                if (this.index_limbaj > 0)
                                {
                                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt"))
                                    {
                                        StreamReader sr2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                                        string s2 = null;
                                        string[] sir2 = null;

                                        while ((s2 = sr2.ReadLine()) != null)
                                        {
                                            sir2 = s2.Split(new char[] { '\t' });
                                            // meniu.txt holds the designed caption in column 3 and
                                            // language n in column n+3. For example, index 2 reads
                                            // column 5. A line with too few columns is skipped.
                                            if (sir2.Length > this.index_limbaj + 3)
                                            {
                                                if (sir2.Length > this.index_limbaj + 3) this.ProcessControls(this, sir2[3], sir2[this.index_limbaj + 3]);
                                            }

                                        }

                                        sr2.Close();
                                    }
                                }
                            }
                        }
                    }
                    sr.Close();

                }
            }
            else
            {
                if (oldL != newL)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt"))
                    {
                        StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                        string s1 = null;
                        string[] sir1 = null;
                        int old = -1;
                        int neww = -1;

                        // The loop does not stop at a match, so later rows override earlier ones.
                        // Both indices must be found, 0 included, before meniu.txt is read.
                        while ((s1 = sr1.ReadLine()) != null)
                        {
                            sir1 = s1.Split(new char[] { '\t' });
                            if (sir1.Length > 1 && sir1[1] == oldL)
                            {
                                old = int.Parse(sir1[0]);
                            }
                            else if (sir1.Length > 1 && sir1[1] == newL)
                            {
                                neww = int.Parse(sir1[0]);
                            }
                        }
                        sr1.Close();
                        if (old >= 0 && neww >= 0)
                        {
                            if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt"))
                            {
                                StreamReader sr2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                                string s2 = null;
                                string[] sir2 = null;

                                while ((s2 = sr2.ReadLine()) != null)
                                {
                                    sir2 = s2.Split(new char[] { '\t' });

                                    // Column old+3 is replaced by column neww+3. For example, old
                                    // 1 and neww 2 need at least 6 columns and swap the text of
                                    // column 4 for that of column 5. This branch leaves limbaj and
                                    // index_limbaj unchanged.
                                    if (sir2.Length > Math.Max(old, neww) + 3) this.ProcessControls(this, sir2[old + 3], sir2[neww + 3]);

                                }

                                sr2.Close();
                            }
                        }
                    }
                }
            }
        }

        private void xpButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// When the chosen map already equals the caller's label9, nothing is converted, but the
        /// form still closes.
        /// </summary>
        private void xpButton2_Click(object sender, EventArgs e)
        {
            if (this.cineeparinte == "1")
            {
                if (this.parinte1.label9.Text != this.maps.Text)
                {
                    // Coordinates start as two zeros. They are replaced by lat/lon when both are
                    // set, or else by converting the current x/y from the map in label9; that
                    // conversion is skipped when label9 is "europa" in any letter case.
                    double[] coord = new double[2];
                    if (this.lat.Length > 0 && this.lon.Length > 0)
                    {
                        coord = new double[] { double.Parse(this.lat), double.Parse(this.lon) };
                    }
                    else if (this.parinte1.x.Text.Length > 0 && this.parinte1.y.Text.Length > 0 && this.parinte1.label9.Text.ToLower() != "europa")
                    {
                        coord = this.parinte1.parinte.latlon_from_xy(double.Parse(this.parinte1.x.Text), double.Parse(this.parinte1.y.Text), this.parinte1.label9.Text);
                    }
                    double[] coord1 = this.parinte1.parinte.xy_from_latlon(this.maps.Text, coord[0], coord[1]);
                    // Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4. label9
                    // is set last, after both x and y are written.
                    this.parinte1.x.Text = Math.Round(coord1[0]).ToString();
                    this.parinte1.y.Text = Math.Round(coord1[1]).ToString();
                    this.parinte1.label9.Text = this.maps.Text;
                }
            }
            else if (this.cineeparinte == "2")
            {
                if (this.parinte2.label9.Text != this.maps.Text)
                {
                    // parinte2 supplies its own lat and lon strings, which are parsed first and
                    // must be valid even when the x/y conversion below replaces them. This branch
                    // does not use this form's lat and lon fields.
                    double[] coord = new double[] { double.Parse(this.parinte2.lat), double.Parse(this.parinte2.lon) };
                    if (this.parinte2.x.Text.Length > 0 && this.parinte2.y.Text.Length > 0 && this.parinte2.label9.Text.ToLower() != "europa")
                    {
                        coord = this.parinte2.parinte.latlon_from_xy(double.Parse(this.parinte2.x.Text), double.Parse(this.parinte2.y.Text), this.parinte2.label9.Text);
                    }
                    double[] coord1 = this.parinte2.parinte.xy_from_latlon(this.maps.Text, coord[0], coord[1]);
                    this.parinte2.x.Text = Math.Round(coord1[0]).ToString();
                    this.parinte2.y.Text = Math.Round(coord1[1]).ToString();
                    this.parinte2.label9.Text = this.maps.Text;
                }
            }
            this.Close();
        }




    }
}
