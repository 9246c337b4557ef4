/*
 * A small WinForms dialog that edits one number for the row selected in a parent form's senzori
 * list, and relabels its own controls from tab-separated files in a config folder under the
 * working directory. The constructor builds the controls, then calls setlanguage with tip 0. That
 * call reads the Limbaj line of setari_curente.txt, looks the language up in limbaje.txt, and
 * feeds each meniu.txt row to ProcessControls as an old/new text pair. ProcessControls walks the
 * control tree, including menu items and list view column headers, and replaces texts that match
 * exactly. The Save click parses the consum box and writes the value back into the parent's
 * selected row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.IO;
using System.Security.Cryptography;

namespace SELNODEX
{
    /// <summary>
    /// The senzor box is read-only and nothing in this class sets it, so its text is filled through
    /// the internal field. Save writes only to the first selected row of parinte.senzori.
    /// </summary>
    public class detcsenz : System.Windows.Forms.Form
    {
        private Joaqs.UI.XpButton xpButton1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.TextBox senzor;
        internal System.Windows.Forms.TextBox consum;

        /// <summary>
        /// Current language name. It stays "romana" unless setari_curente.txt names another, and
        /// "romana" means no translation is done at startup.
        /// </summary>
        internal string limbaj = "romana";
        /// <summary>
        /// Number of limbaj as listed in limbaje.txt. While it is 0 the designer texts stay
        /// unchanged, because tip 0 translates only when it is above 0.
        /// </summary>
        internal int index_limbaj = 0;
        internal Consum parinte = null;
    
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Language is applied before parinte is assigned, which works because setlanguage never
        /// reads parinte.
        /// </summary>
        public detcsenz(Consum parinte)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            setlanguage(0, "", "");
            this.parinte = parinte;
        }

        /// <summary>
        /// Replaces every text exactly equal to oldt with newt, on ctrl itself and on everything
        /// beneath it. The match is case-sensitive, and a text that only contains oldt is left
        /// alone.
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
                // A control qualifies when its lowercased full type name contains menustrip or
                // listview. The cast that follows then needs it to really be a MenuStrip or
                // ListView.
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
                // Recursing reaches grandchildren. A child's own text is compared here and again
                // at the top of its own call.
                ProcessControls(c, oldt, newt);
            }
        }
        /// <summary>
        /// Only ToolStripMenuItem entries are renamed and descended into; other item kinds such as
        /// separators are skipped. Any exception is shown in a message box rather than thrown to
        /// the caller.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (var item in dropDownItems)
                {
                    var menu = item as ToolStripMenuItem;
                    if (menu != null)
                    {
                        if (menu.Text == oldt)
                        {
                            menu.Text = newt;
                        }
                        if (menu.HasDropDownItems)
                        {
                            SetToolStripItems(menu.DropDownItems, oldt, newt);
                        }
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        /// <summary>
        /// With tip 0 the language comes from the settings files. With any other tip, texts are
        /// switched directly from language oldL to newL, both looked up by name in limbaje.txt.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0)
            {
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "setari_curente.txt"))
                {
                    StreamReader titledin = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "setari_curente.txt");
                    string sLine = null;
                    while ((sLine = titledin.ReadLine()) != null)
                    {
                        // The line must start with "Limbaj:". Tabs and spaces are trimmed from the
                        // rest, so "Limbaj:\tenglish" gives "english".
                        if (sLine.IndexOf("Limbaj:") == 0 && sLine.Length > 8)
                        {
                            limbaj = sLine.Substring(7).Trim().Trim(new[] { '\t' });
                            if (limbaj != "romana")
                            {
                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt"))
                                {
                                    StreamReader titlel = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                                    string sLinel = null;
                                    string[] param = null;
                                    while ((sLinel = titlel.ReadLine()) != null)
                                    {
                                        param = sLinel.Split(new[] { '\t' });
                                        // Column 0 holds the number and column 1 the name, and the
                                        // first matching row wins. Column 0 must parse as an int.
                                        if (param.Length > 1 && param[1] == limbaj)
                                        {
                                            index_limbaj = Int32.Parse(param[0]);
                                            break;
                                        }
                                    }
                                    titlel.Close();
                                }
                                if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt"))
                                {
                                    StreamReader titlel = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                                    string sLinel = null;
                                    string[] param = null;
                                    while ((sLinel = titlel.ReadLine()) != null)
                                    {
                                        param = sLinel.Split(new[] { '\t' });
                                        // Column 3 of meniu.txt holds the base-language text and
                                        // column index_limbaj + 3 its translation, so with index 2
                                        // a row is read as old = param[3], new = param[5]. A row
                                        // with too few tab-separated fields is skipped.
                                        if (param.Length > index_limbaj + 3)
                                            ProcessControls(this, param[3], param[index_limbaj + 3]);
                                    }
                                    titlel.Close();
                                }
                            }
                        }
                    }
                    titledin.Close();
                }
            }
            else
            {
                // Equal names leave the form as it is.
                if (oldL != newL)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt"))
                    {
                        StreamReader titlel = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                        string sLinel = null;
                        string[] param = null;
                        int oldind = -1;
                        int newind = -1;
                        while ((sLinel = titlel.ReadLine()) != null)
                        {
                            param = sLinel.Split(new[] { '\t' });
                            // Because of the else, a row is tested against newL only when it did
                            // not match oldL. The two names differ here, so no row is lost.
                            if (param.Length > 1 && param[1] == oldL)
                            {
                                oldind = Int32.Parse(param[0]);
                            }
                            else if (param.Length > 1 && param[1] == newL)
                            {
                                newind = Int32.Parse(param[0]);
                            }

                        }
                        titlel.Close();
                        // Both languages must be found, otherwise nothing is renamed.
                        if (oldind >= 0 && newind >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt"))
                        {
                            StreamReader titlel2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                            string sLinel2 = null;
                            string[] param2 = null;

                            while ((sLinel2 = titlel2.ReadLine()) != null)
                            {
                                param2 = sLinel2.Split(new[] { '\t' });
                                // Example: with oldind 1 and newind 2, a row needs more than 5
                                // fields, and param2[4] is replaced by param2[5]. Language 0 uses
                                // column 3, the same base column that tip 0 reads.
                                if (param2.Length > Math.Max(oldind, newind) + 3) ProcessControls(this, param2[oldind + 3], param2[newind + 3]);
                            }
                            titlel2.Close();
                        }
                    }
                }
            }
        }

        private void xpButton1_Click(object sender, EventArgs e)
        {
            try
            {
                // Parsing follows the current culture, and surrounding spaces are trimmed first.
                double cons = double.Parse(consum.Text.Trim());
                // Zero is accepted. For example, "2.5" is written back as cons.ToString(), while
                // "-1" shows the first message and keeps the dialog open.
                if (cons >= 0)
                {
                    parinte.senzori.SelectedItems[0].SubItems[1].Text = cons.ToString();
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Consumul trebuie sa fie numar pozitiv!");
                }
            }
            catch
            {
                // Any exception in the try block lands here, including a failed parse or an empty
                // selection in parinte.senzori.
                MessageBox.Show("Consumul trebuie sa fie numar!");
            }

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
        /// The texts "Save", "Senzor" and "Consum orar" set here are what tip 0 compares against
        /// column 3 of meniu.txt. If they are edited, the file's rows must change to match.
        /// </summary>
        private void InitializeComponent()
        {
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.senzor = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.consum = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(129, 77);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(108, 22);
            this.xpButton1.TabIndex = 9;
            this.xpButton1.Text = "Save";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // senzor
            // 
            this.senzor.BackColor = System.Drawing.Color.LightGray;
            this.senzor.ForeColor = System.Drawing.Color.Black;
            this.senzor.Location = new System.Drawing.Point(163, 12);
            this.senzor.Name = "senzor";
            this.senzor.ReadOnly = true;
            this.senzor.Size = new System.Drawing.Size(138, 20);
            this.senzor.TabIndex = 6;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(306, 40);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(57, 18);
            this.label22.TabIndex = 7;
            this.label22.Text = "(l/h)";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(4, 14);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(153, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "Senzor";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 18);
            this.label1.TabIndex = 8;
            this.label1.Text = "Consum orar";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // consum
            // 
            this.consum.BackColor = System.Drawing.Color.PapayaWhip;
            this.consum.ForeColor = System.Drawing.Color.Black;
            this.consum.Location = new System.Drawing.Point(163, 38);
            this.consum.Name = "consum";
            this.consum.Size = new System.Drawing.Size(138, 20);
            this.consum.TabIndex = 6;
            // 
            // detcsenz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 111);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.consum);
            this.Controls.Add(this.senzor);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label5);
            this.Name = "detcsenz";
            this.Text = "detcsenz";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
