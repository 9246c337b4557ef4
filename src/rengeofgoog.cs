/*
 * A small dialog renames a geofence: it shows the old name read-only, takes a new one, and on Save
 * checks it against the parent form's geofence list and against characters not allowed in file
 * names. If the name passes, the list entry at the selected index is replaced and the geofence's
 * .txt, .mas and .lnl files under goog/geof are moved to the new base name. At construction the
 * dialog translates its own captions by walking its control tree. The word pairs come from
 * tab-separated files in the config folder, and the language is chosen from the current settings
 * file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using Joaqs.UI;

namespace SELNODEX
{
    /// <summary>
    /// Needs a parent googlezone, whose cbx_geof combo box is read and rebuilt on Save.
    /// </summary>
    public class rengeofgoog : System.Windows.Forms.Form
    {
        private Joaqs.UI.InputTextBox inputTextBox2;
        /// <summary>
        /// Read-only; its text is the base name of the geofence files moved on Save.
        /// </summary>
        internal Joaqs.UI.InputTextBox oldnume;
        private Joaqs.UI.XpButton xpButton1;
        private Joaqs.UI.XpButton xpButton2;
        private Joaqs.UI.InputTextBox inputTextBox1;
        internal Joaqs.UI.InputTextBox newnume;
        /// <summary>
        /// Starts as "romana", the base language whose text needs no translation, and is replaced
        /// by the value read from setari_curente.txt.
        /// </summary>
        internal string limbaj = "romana";
        /// <summary>
        /// Column offset of the chosen language in meniu.txt; it stays 0 when no translation
        /// applies.
        /// </summary>
        internal int index_limbaj = 0;
        internal googlezone parinte = null;
        private System.ComponentModel.Container components = null;

        public rengeofgoog(googlezone parinte)
        {
            // Must run before setlanguage, because translation replaces the Text of the controls
            // created here.
            InitializeComponent();

            // Mode 0 reads the language from the settings file, so the old and new language
            // arguments are not used.
            this.setlanguage(0, "", "");
            this.parinte = parinte;
            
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.oldnume = new Joaqs.UI.InputTextBox();
            this.inputTextBox2 = new Joaqs.UI.InputTextBox();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.inputTextBox1 = new Joaqs.UI.InputTextBox();
            this.newnume = new Joaqs.UI.InputTextBox();
            this.SuspendLayout();
            // 
            // oldnume
            // 
            this.oldnume.BackColor = System.Drawing.Color.PapayaWhip;
            this.oldnume.Location = new System.Drawing.Point(130, 4);
            this.oldnume.Name = "oldnume";
            this.oldnume.ReadOnly = true;
            this.oldnume.Size = new System.Drawing.Size(226, 20);
            this.oldnume.TabIndex = 0;
            // 
            // inputTextBox2
            // 
            this.inputTextBox2.Location = new System.Drawing.Point(2, 4);
            this.inputTextBox2.Name = "inputTextBox2";
            this.inputTextBox2.ReadOnly = true;
            this.inputTextBox2.Size = new System.Drawing.Size(125, 20);
            this.inputTextBox2.TabIndex = 1;
            this.inputTextBox2.Text = "Old name";
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(180, 52);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(80, 24);
            this.xpButton1.TabIndex = 2;
            this.xpButton1.Text = "Cancel";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(98, 52);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(80, 24);
            this.xpButton2.TabIndex = 2;
            this.xpButton2.Text = "Save";
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // inputTextBox1
            // 
            this.inputTextBox1.Location = new System.Drawing.Point(2, 28);
            this.inputTextBox1.Name = "inputTextBox1";
            this.inputTextBox1.ReadOnly = true;
            this.inputTextBox1.Size = new System.Drawing.Size(125, 20);
            this.inputTextBox1.TabIndex = 1;
            this.inputTextBox1.Text = "New name";
            // 
            // newnume
            // 
            this.newnume.BackColor = System.Drawing.Color.PapayaWhip;
            this.newnume.Location = new System.Drawing.Point(130, 28);
            this.newnume.Name = "newnume";
            this.newnume.Size = new System.Drawing.Size(226, 20);
            this.newnume.TabIndex = 0;
            // 
            // rengeofgoog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(358, 79);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.inputTextBox2);
            this.Controls.Add(this.oldnume);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.inputTextBox1);
            this.Controls.Add(this.newnume);
            this.Name = "rengeofgoog";
            this.Text = "Rename a geofence";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Recursively sets to newt the text of this control and of every descendant, menu item and
        /// ListView column header whose text exactly equals oldt. Both setlanguage modes call it
        /// once per meniu.txt line.
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            if (ctrl.Text == oldt) 
                ctrl.Text = newt;

            foreach (Control c in ctrl.Controls)
            {
                if (c.Text == oldt) 
                    c.Text = newt;

                // The test is on the lowercased full type name, so any control type whose name
                // contains "menustrip" is cast to MenuStrip.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                    this.SetToolStripItems(((MenuStrip)c).Items, oldt, newt);

                // Column headers are not in Controls, so ListView columns are matched separately.
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                    foreach (ColumnHeader cl in ((ListView)c).Columns)
                        if (cl.Text == oldt) 
                            cl.Text = newt;

                // Recursion reaches nested containers; a child's own text is checked again there,
                // which changes nothing once it is already newt.
                this.ProcessControls(c, oldt, newt);
            }


        }


        /// <summary>
        /// Walks menu items depth-first through their drop-downs, replacing exact matches of oldt.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (object obj in dropDownItems)
                {
                    // Items that are not ToolStripMenuItem, such as separators, are skipped along
                    // with anything under them.
                    ToolStripMenuItem tsi = obj as ToolStripMenuItem;
                    if (tsi != null)
                    {
                        if (tsi.Text == oldt) tsi.Text = newt;
                        if (tsi.HasDropDownItems)
                            this.SetToolStripItems(tsi.DropDownItems, oldt, newt);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box rather than rethrown, so the caller keeps
                // going.
                MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        

        /// <summary>
        /// When tip is 0, it translates from the base language to the language in the settings
        /// file. For any other tip, it translates from oldL to newL using their indexes from
        /// limbaje.txt.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            /*tip=0 => fara restart*/
            if (tip == 0)
            {
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
                    string s = null;
                    while ((s = sr.ReadLine()) != null)
                    {
                        // The line must start with "Limbaj:" and be longer than 8 characters.
                        // Substring(7) takes the text after the colon; for example,
                        // "Limbaj:\tenglish" gives "english" after spaces and tabs are trimmed.
                        if (s.IndexOf("Limbaj:") == 0 && s.Length > 8)
                        {
                            limbaj = s.Substring(7).Trim().Trim(new char[] { '\t' });
                            if (limbaj != "romana")
                            {

                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                                {
                                    StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                                    string s1 = null;
                                    string[] onoi = null;
                                    while ((s1 = sr1.ReadLine()) != null)
                                    {
                                        onoi = s1.Split(new char[] { '\t' });
                                        // limbaje.txt lines are index, tab, name; the first line
                                        // whose name matches wins. Int32.Parse throws if that
                                        // index is not numeric.
                                        if (onoi.Length > 1 && onoi[1] == limbaj)
                                        {
                                            index_limbaj = Int32.Parse(onoi[0]);
                                            break;
                                        }
                                    }
                                    sr1.Close();
                                }

                                // An index of 0, either not found or the base column itself, skips
                                // translation.
                                if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                                {
                                    StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                                    string s1 = null;
                                    string[] onoi = null;
                                    while ((s1 = sr1.ReadLine()) != null)
                                    {
                                        onoi = s1.Split(new char[] { '\t' });
                                        // Each meniu.txt line is split on tabs; column 3 holds the
                                        // base-language text and column index_limbaj+3 holds the
                                        // translation. A line with fewer columns is skipped.
                                        // Example: with index_limbaj 2, column 3 is replaced by
                                        // column 5.
                                        if (onoi.Length > index_limbaj + 3) this.ProcessControls(this, onoi[3], onoi[index_limbaj + 3]);
                                    }
                                    sr1.Close();

                                }

                            }

                        }

                    }
                    // Every "Limbaj:" line in the file is processed before the reader closes.
                    sr.Close();

                }

            }
            else
            {
                // Equal languages need no work.
                if (oldL != newL)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                    {
                        StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                        string s1 = null;
                        string[] onoi = null;
                        int index_oldL = -1;
                        int index_newL = -1;
                        while ((s1 = sr1.ReadLine()) != null)
                        {
                            onoi = s1.Split(new char[] { '\t' });
                            // Because this is else-if, one line sets at most one index, and later
                            // matches overwrite earlier ones. For example, "0\tromana" and
                            // "2\tenglish" give indexes 0 and 2, so column 3 is replaced by column
                            // 5.
                            if (onoi.Length > 1 && onoi[1] == oldL)
                            {
                                index_oldL = Int32.Parse(onoi[0]);
                            }
                            else
                                if (onoi.Length > 1 && onoi[1] == newL)
                                {
                                    index_newL = Int32.Parse(onoi[0]);
                                }
                        }
                        sr1.Close();

                        // Both languages must have been found, since -1 marks a missing one.
                        if (index_oldL >= 0 && index_newL >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                        {
                            StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                            string s = null;
                            string[] onoi1 = null;
                            while ((s = sr.ReadLine()) != null)
                            {
                                onoi1 = s.Split(new char[] { '\t' });
                                // The line must have columns for both languages; shorter lines are
                                // skipped.
                                if (onoi1.Length > Math.Max(index_oldL, index_newL) + 3) this.ProcessControls(this, onoi1[index_oldL+3], onoi1[index_newL+3]);
                            }
                            sr.Close();
                        }
                    }

                }

            }
        }

        /// <summary>
        /// Cancel closes without touching the list or any files.
        /// </summary>
        private void xpButton1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

         /// <summary>
         /// The name is trimmed, then checked for emptiness, duplicates and file-name characters
         /// before anything changes.
         /// </summary>
         private void xpButton2_Click(object sender, System.EventArgs e)
        {
            newnume.Text = newnume.Text.Trim();
            // On empty input a message is shown and the dialog stays open.
            if (newnume.Text.Length < 1)
            {
                MessageBox.Show("Nu ati introdus nimic la noul nume noului geofence");
            }
            else
            {
                string[] latlontime;
                /* se verifica sa nu exista un nou geofenceu cu acest nume */
                for (int i = 0; i < this.parinte.cbx_geof.Items.Count; i++)
                {
                    if (this.parinte.cbx_geof.Items[i].ToString() == newnume.Text)
                    {
                        MessageBox.Show("Exista deja un geofence cu acest nume");
                        return;
                    }
                }
                

                // The new name becomes part of a file path, so characters invalid in file names
                // stop the rename before any change.
                if (newnume.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    MessageBox.Show("Noul nume contine caractere nepermise");
                    return;
                }

                // The combo is hidden while its items are cleared and re-added from the copied
                // array.
                this.parinte.cbx_geof.Visible = false;
                latlontime = new string[this.parinte.cbx_geof.Items.Count];
                for (int i = 0; i < latlontime.Length; i++) latlontime[i] = this.parinte.cbx_geof.Items[i].ToString();

                // Requires a valid SelectedIndex on the parent combo; only that entry changes, so
                // the order of the list is kept.
                latlontime[parinte.cbx_geof.SelectedIndex] = newnume.Text;
                this.parinte.cbx_geof.Items.Clear();
                for (int i = 0; i < latlontime.Length; i++) this.parinte.cbx_geof.Items.Add(latlontime[i]);

                this.parinte.cbx_geof.Text = newnume.Text;
                this.parinte.cbx_geof.Visible = true;

                /* se redenumeste fisierul pe care se afla retinut geofenceul */
                if (File.Exists(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "goog" + Path.DirectorySeparatorChar + "geof" + Path.DirectorySeparatorChar + oldnume.Text + ".txt") == true)
                {
                    string oldp, newp;
                    oldp = System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "goog" + Path.DirectorySeparatorChar + "geof" + Path.DirectorySeparatorChar + oldnume.Text + ".txt";
                    newp = System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "goog" + Path.DirectorySeparatorChar + "geof" + Path.DirectorySeparatorChar + newnume.Text + ".txt";
                    File.Move(oldp, newp);
                }

                if (File.Exists(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "goog" + Path.DirectorySeparatorChar + "geof" + Path.DirectorySeparatorChar + oldnume.Text + ".mas") == true)
                {
                    string oldp, newp;
                    oldp = System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "goog" + Path.DirectorySeparatorChar + "geof" + Path.DirectorySeparatorChar + oldnume.Text + ".mas";
                    newp = System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "goog" + Path.DirectorySeparatorChar + "geof" + Path.DirectorySeparatorChar + newnume.Text + ".mas";
                    File.Move(oldp, newp);
                }

                if (File.Exists(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "goog" + Path.DirectorySeparatorChar + "geof" + Path.DirectorySeparatorChar + oldnume.Text + ".lnl") == true)
                {
                    string oldp, newp;
                    oldp = System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "goog" + Path.DirectorySeparatorChar + "geof" + Path.DirectorySeparatorChar + oldnume.Text + ".lnl";
                    newp = System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "goog" + Path.DirectorySeparatorChar + "geof" + Path.DirectorySeparatorChar + newnume.Text + ".lnl";
                    File.Move(oldp, newp);
                }

                // The dialog closes only after a successful rename; the earlier checks return and
                // leave it open.
                this.Close();
            }


        }
    }
}
