/*
 * An About window showing a stretched image with a version label, whose visible text can be
 * translated using tab-separated files under config in the current working directory. setlanguage
 * decides which text to replace and with what, and passes each pair to ProcessControls.
 * ProcessControls walks the whole control tree. Along the way it hands menu strips to
 * SetToolStripItems and rewrites list view column headers. Mode 0, used by the constructor,
 * translates from column 3 of meniu.txt into the configured language; mode 1 translates from one
 * named language's column to another's.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace SELNODEX
{
    public class Despre : System.Windows.Forms.Form
    {
        /// <summary>
        /// Default language name; setlanguage overwrites it from setari_curente.txt, and while it
        /// equals "romana" no translation is applied.
        /// </summary>
        internal string limbaj = "romana";
        /// <summary>
        /// Column number read from limbaje.txt; it stays 0 when no row matches, and 0 makes mode 0
        /// skip meniu.txt entirely.
        /// </summary>
        internal int index_limbaj = 0;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.ComponentModel.Container components = null;
        private Label label1;

        public Despre()
        {

            // Controls must exist before setlanguage runs, because ProcessControls walks
            // this.Controls; in mode 0 the two string arguments are ignored.
            InitializeComponent();
            setlanguage(0, "", "");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Despre));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(184, 141);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point(120, 124);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "v5.1.7.2014";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Despre
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(184, 141);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Name = "Despre";
            this.Opacity = 0.8D;
            this.Text = "About";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Replaces the text of ctrl and every descendant whose Text exactly equals oldt, using a
        /// case-sensitive comparison.
        /// </summary>
        public void ProcessControls(Control ctrl,string oldt,string newt)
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
                // Menu strips and list views are detected by a substring of the lower-cased full
                // type name, so "System.Windows.Forms.MenuStrip" matches "menustrip".
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                }
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    // Column headers are not child controls, so the recursive walk below would
                    // never reach them; they are handled here.
                    foreach (ColumnHeader h in ((ListView)c).Columns)
                    {
                        if (h.Text == oldt)
                        {
                            h.Text = newt;
                        }
                    }
                }
                // Recursing into each child covers nested containers at any depth.
                ProcessControls(c, oldt, newt);
            }
        }
        /// <summary>
        /// Renames matching ToolStripMenuItem entries, recursing into their drop-down items; any
        /// other kind of item is skipped. Exceptions are shown in a message box instead of being
        /// passed to the caller.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt,string newt)
        {
            try
            {
                foreach (object item in dropDownItems)
                {
                    ToolStripMenuItem tsmiMenuItem = item as ToolStripMenuItem;
                    if (tsmiMenuItem != null)
                    {
                        if (tsmiMenuItem.Text == oldt)
                        {
                            tsmiMenuItem.Text = newt;
                        }
                        if (tsmiMenuItem.HasDropDownItems)
                        {
                            // Recursive call
                            SetToolStripItems(tsmiMenuItem.DropDownItems,oldt,newt);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Mode 0 reads the saved language and translates from the base column; any other tip value
        /// runs the translation from oldL's column to newL's column.
        /// </summary>
        internal void setlanguage(int tip,string oldL,string newL)
        {
            //tip 0=setlanguage
            //tip 1=changelanguage
            if (tip == 0)
            {
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt") == true)
                {
                    StreamReader objReader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
                    string sLine;
                    while ((sLine = objReader.ReadLine()) != null)
                    {
                        // Only a line that begins with "Limbaj:" at position 0 is used; if several
                        // such lines exist, each is processed in turn.
                        if (sLine.IndexOf("Limbaj:") == 0)
                        {
                            // "Limbaj:" is 7 characters, so at least two characters must follow
                            // it. For example, "Limbaj: en" becomes "en" after Substring(7) and
                            // trimming, while an 8-character line is ignored.
                            if (sLine.Length > 8)
                            {
                                limbaj = sLine.Substring(7).Trim().Trim(new Char[] { '\t' });
                                if (limbaj != "romana")
                                {
                                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt") == true)
                                    {
                                        StreamReader objReader2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                                        string sLine2;
                                        string[] s;
                                        while ((sLine2 = objReader2.ReadLine()) != null)
                                        {
                                            // Each limbaje.txt row is expected to be an index, a
                                            // tab, then a language name; int.Parse throws if a
                                            // matching row's first field is not numeric.
                                            s = sLine2.Split(new Char[] { '\t' });
                                            if (s.Length > 1 && s[1] == limbaj)
                                            {
                                                index_limbaj = int.Parse(s[0]);
                                                // The first matching row wins in this mode.
                                                break;
                                            }
                                        }
                                        objReader2.Close();
                                    }
                                    if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt") == true)
                                    {
                                        StreamReader objReader2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                                        string sLine2;
                                        string[] s;
                                        while ((sLine2 = objReader2.ReadLine()) != null)
                                        {
                                            s = sLine2.Split(new Char[] { '\t' });
                                            // A meniu.txt row must reach the chosen column. With
                                            // index_limbaj 2, it needs at least 6 fields, and s[3]
                                            // is replaced by s[5].
                                            if (s.Length > index_limbaj + 3)
                                            {
                                                if (s.Length > index_limbaj + 3) ProcessControls(this, s[3], s[index_limbaj + 3]);
                                            }
                                        }
                                        objReader2.Close();
                                    }
                                }

                            }
                        }
                    }
                    objReader.Close();
                }
            }
            else
            {
                
                // Nothing is done when both names are equal.
                if (oldL != newL)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt") == true)
                    {
                        StreamReader objReader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                        string sLine;
                        string[] s;
                        // -1 means the language was not found; translation then happens only when
                        // both names were found.
                        int old_index_limbaj = -1;
                        int new_index_limbaj = -1;
                        while ((sLine = objReader.ReadLine()) != null)
                        {
                            s = sLine.Split(new Char[] { '\t' });
                            // No break here, so if a name appears on several rows, the last one
                            // wins.
                            if (s.Length > 1 && s[1] == oldL)
                            {
                                old_index_limbaj = int.Parse(s[0]);
                            }
                            else if (s.Length > 1 && s[1] == newL)
                            {
                                new_index_limbaj = int.Parse(s[0]);
                            }
                        }
                        objReader.Close();
                        if (old_index_limbaj >= 0 && new_index_limbaj >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt") == true)
                        {
                            StreamReader objReader2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                            string sLine2;
                            while ((sLine2 = objReader2.ReadLine()) != null)
                            {
                                s = sLine2.Split(new Char[] { '\t' });
                                // Both columns must exist in the row. For example, with old index
                                // 1 and new index 2, the row needs more than 5 fields, and s[4] is
                                // replaced by s[5].
                                if (s.Length > Math.Max(old_index_limbaj, new_index_limbaj) + 3)
                                {
                                    if (s.Length > Math.Max(old_index_limbaj, new_index_limbaj) + 3) ProcessControls(this, s[old_index_limbaj + 3], s[new_index_limbaj + 3]);
                                }
                            }
                            objReader2.Close();
                        }
                    }
                }
            }
        }
    }
}
