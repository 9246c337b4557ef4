/*
 * Provides an edit form for one reporting zone: its name, details, a list of coordinate pairs, the
 * triggering event, the action and an address. The constructor builds the controls and then calls
 * setlanguage(0, ...), which reads config/setari_curente.txt and, for a language other than
 * "romana", swaps control texts using config/limbaje.txt and config/meniu.txt through
 * ProcessControls. Each button writes its outcome ("save", "close" or "delete") into the parent
 * EditGroup's actiunezona before closing. Save also validates the coordinates, closes the polygon
 * and packs every field into parinte.zonaveche as one "<br>"-separated string.
 */
namespace SELNODEX
{
    using Joaqs.UI;
    using System;
    using System.IO;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Collections.Generic;

    public class zonadef : Form
    {
        private InputTextBox inputTextBox1;
        internal InputTextBox car;
        internal InputTextBox zona;
        private InputTextBox inputTextBox4;
        private InputTextBox inputTextBox5;
        private InputTextBox inputTextBox8;
        internal RichTextBox detalii;
        internal RichTextBox coordonate;
        private InputTextBox inputTextBox9;
        private InputTextBox inputTextBox10;
        internal XpComboBox eveniment;
        internal XpComboBox actiune;
        private XpButton xpButton1;
        private XpButton xpButton2;
        private InputTextBox lbl_adresa;
        internal InputTextBox adresa;
        private EditGroup parinte;
        private XpButton xpButton3;
        internal NumericUpDown viteza;
        private XpTextBox tipviteza;

        /// <summary>
        /// Holds the language name read from settings. index_limbaj stays 0 for the base language,
        /// and setlanguage only translates when it is above 0.
        /// </summary>
        internal string limbaj = "romana";
        internal int index_limbaj = 0;
        private System.ComponentModel.Container components = null;

        public zonadef(EditGroup parinte)
        {
            InitializeComponent();
            // Must run after InitializeComponent, because translation walks the controls that
            // method creates. It does not use parinte, so assigning parinte afterwards is fine.
            setlanguage(0, "", "");
            this.parinte = parinte;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            inputTextBox1 = new InputTextBox();
            car = new InputTextBox();
            zona = new InputTextBox();
            inputTextBox4 = new InputTextBox();
            inputTextBox5 = new InputTextBox();
            inputTextBox8 = new InputTextBox();
            detalii = new RichTextBox();
            coordonate = new RichTextBox();
            lbl_adresa = new InputTextBox();
            adresa = new InputTextBox();
            inputTextBox9 = new InputTextBox();
            inputTextBox10 = new InputTextBox();
            eveniment = new XpComboBox();
            actiune = new XpComboBox();
            xpButton1 = new XpButton();
            xpButton2 = new XpButton();
            xpButton3 = new XpButton();
            viteza = new NumericUpDown();
            tipviteza = new XpTextBox();
            ((ISupportInitialize)viteza).BeginInit();
            SuspendLayout();
            // 
            // inputTextBox1
            // 
            inputTextBox1.Location = new Point(0, 2);
            inputTextBox1.Name = "inputTextBox1";
            inputTextBox1.ReadOnly = true;
            inputTextBox1.Size = new Size(162, 20);
            inputTextBox1.TabIndex = 0;
            inputTextBox1.Text = "Car";
            // 
            // car
            // 
            car.Location = new Point(164, 2);
            car.Name = "car";
            car.ReadOnly = true;
            car.Size = new Size(295, 20);
            car.TabIndex = 0;
            // 
            // zona
            // 
            zona.Location = new Point(164, 24);
            zona.Name = "zona";
            zona.Size = new Size(295, 20);
            zona.TabIndex = 0;
            // 
            // inputTextBox4
            // 
            inputTextBox4.Location = new Point(0, 24);
            inputTextBox4.Name = "inputTextBox4";
            inputTextBox4.ReadOnly = true;
            inputTextBox4.Size = new Size(162, 20);
            inputTextBox4.TabIndex = 0;
            inputTextBox4.Text = "Nume";
            // 
            // inputTextBox5
            // 
            inputTextBox5.Location = new Point(0, 46);
            inputTextBox5.Name = "inputTextBox5";
            inputTextBox5.ReadOnly = true;
            inputTextBox5.Size = new Size(162, 20);
            inputTextBox5.TabIndex = 0;
            inputTextBox5.Text = "Detalii";
            // 
            // inputTextBox8
            // 
            inputTextBox8.Location = new Point(0, 112);
            inputTextBox8.Name = "inputTextBox8";
            inputTextBox8.ReadOnly = true;
            inputTextBox8.Size = new Size(162, 20);
            inputTextBox8.TabIndex = 0;
            inputTextBox8.Text = "Coordonate";
            // 
            // detalii
            // 
            detalii.Location = new Point(164, 46);
            detalii.Name = "detalii";
            detalii.Size = new Size(295, 64);
            detalii.TabIndex = 1;
            detalii.Text = "";
            // 
            // coordonate
            // 
            coordonate.Location = new Point(164, 112);
            coordonate.Name = "coordonate";
            coordonate.ReadOnly = true;
            coordonate.Size = new Size(295, 211);
            coordonate.TabIndex = 1;
            coordonate.Text = "";
            // 
            // lbl_adresa
            // 
            lbl_adresa.Location = new Point(0, 371);
            lbl_adresa.Name = "lbl_adresa";
            lbl_adresa.ReadOnly = true;
            lbl_adresa.Size = new Size(162, 20);
            lbl_adresa.TabIndex = 0;
            lbl_adresa.Text = "Adresa actiune";
            // 
            // adresa
            // 
            adresa.Location = new Point(164, 371);
            adresa.Name = "adresa";
            adresa.Size = new Size(295, 20);
            adresa.TabIndex = 0;
            // 
            // inputTextBox9
            // 
            inputTextBox9.Location = new Point(0, 349);
            inputTextBox9.Name = "inputTextBox9";
            inputTextBox9.ReadOnly = true;
            inputTextBox9.Size = new Size(162, 20);
            inputTextBox9.TabIndex = 0;
            inputTextBox9.Text = "Tip actiune";
            // 
            // inputTextBox10
            // 
            inputTextBox10.Location = new Point(0, 327);
            inputTextBox10.Name = "inputTextBox10";
            inputTextBox10.ReadOnly = true;
            inputTextBox10.Size = new Size(162, 20);
            inputTextBox10.TabIndex = 0;
            inputTextBox10.Text = "Eveniment";
            // 
            // eveniment
            // 
            eveniment.DropDownStyle = ComboBoxStyle.DropDownList;
            eveniment.Items.AddRange(new object[] { "Intrare", "Iesire", "Ambele", "DepasireViteza" });
            eveniment.Location = new Point(164, 327);
            eveniment.Name = "eveniment";
            eveniment.Size = new Size(295, 21);
            eveniment.TabIndex = 2;
            eveniment.SelectedIndexChanged += eveniment_SelectedIndexChanged;
            // 
            // actiune
            // 
            actiune.DropDownStyle = ComboBoxStyle.DropDownList;
            actiune.Items.AddRange(new object[] { "Email", "Beep", "SMS" });
            actiune.Location = new Point(164, 349);
            actiune.Name = "actiune";
            actiune.Size = new Size(295, 21);
            actiune.TabIndex = 2;
            // 
            // xpButton1
            // 
            xpButton1.Location = new Point(122, 403);
            xpButton1.Name = "xpButton1";
            xpButton1.Size = new Size(72, 24);
            xpButton1.TabIndex = 3;
            xpButton1.Text = "SAVE";
            xpButton1.Click += xpButton1_Click;
            // 
            // xpButton2
            // 
            xpButton2.Location = new Point(266, 403);
            xpButton2.Name = "xpButton2";
            xpButton2.Size = new Size(72, 24);
            xpButton2.TabIndex = 3;
            xpButton2.Text = "CANCEL";
            xpButton2.Click += xpButton2_Click;
            // 
            // xpButton3
            // 
            xpButton3.Location = new Point(194, 403);
            xpButton3.Name = "xpButton3";
            xpButton3.Size = new Size(72, 24);
            xpButton3.TabIndex = 3;
            xpButton3.Text = "DELETE";
            xpButton3.Click += xpButton3_Click;
            // 
            // viteza
            // 
            viteza.Location = new Point(368, 328);
            viteza.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            viteza.Name = "viteza";
            viteza.Size = new Size(54, 20);
            viteza.TabIndex = 4;
            viteza.TextAlign = HorizontalAlignment.Right;
            viteza.Value = new decimal(new int[] { 50, 0, 0, 0 });
            viteza.Visible = false;
            // 
            // tipviteza
            // 
            tipviteza.Location = new Point(422, 328);
            tipviteza.Name = "tipviteza";
            tipviteza.ReadOnly = true;
            tipviteza.Size = new Size(37, 20);
            tipviteza.TabIndex = 5;
            tipviteza.Text = "Km/h";
            tipviteza.Visible = false;
            // 
            // zonadef
            // 
            AutoScaleBaseSize = new Size(5, 13);
            BackColor = Color.Gainsboro;
            ClientSize = new Size(461, 434);
            Controls.Add(tipviteza);
            Controls.Add(viteza);
            Controls.Add(xpButton1);
            Controls.Add(eveniment);
            Controls.Add(detalii);
            Controls.Add(inputTextBox1);
            Controls.Add(car);
            Controls.Add(zona);
            Controls.Add(inputTextBox4);
            Controls.Add(inputTextBox5);
            Controls.Add(inputTextBox8);
            Controls.Add(coordonate);
            Controls.Add(lbl_adresa);
            Controls.Add(adresa);
            Controls.Add(inputTextBox9);
            Controls.Add(inputTextBox10);
            Controls.Add(actiune);
            Controls.Add(xpButton2);
            Controls.Add(xpButton3);
            Name = "zonadef";
            Text = "Definire zona raportare";
            ((ISupportInitialize)viteza).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion

        /// <summary>
        /// Replaces every Text that exactly equals oldt with newt, depth first, on ctrl and all its
        /// descendants. It also covers menu strip items, including nested drop-downs, and list view
        /// column headers, which are not in Controls.
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            if (ctrl.Text == oldt) ctrl.Text = newt;

            foreach (Control c in ctrl.Controls)
            {
                if (c.Text == oldt) c.Text = newt;

                // Matches on the lowercased full type name, for example
                // "system.windows.forms.menustrip". Any type whose name contains the substring
                // takes this branch and is cast to MenuStrip.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                }

                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader ch in ((ListView)c).Columns)
                    {
                        if (ch.Text == oldt) ch.Text = newt;
                    }
                }

                ProcessControls(c, oldt, newt);
            }
        }

        /// <summary>
        /// Only ToolStripMenuItem entries are checked and recursed into; separators and other item
        /// types are skipped. An exception shows a message box and ends the walk of this
        /// collection, leaving any remaining items unchanged.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (object item in dropDownItems)
                {
                    ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                    if (menuItem != null)
                    {
                        if (menuItem.Text == oldt) menuItem.Text = newt;

                        if (menuItem.HasDropDownItems)
                        {
                            // Recursive call for nested dropdown items
                            SetToolStripItems(menuItem.DropDownItems, oldt, newt);
                        }
                    }
                }
            }
            catch (Exception n)
            {
                MessageBox.Show(n.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        internal void setlanguage(int tip, string oldL, string newL)
        {
            //tip=0 set langage from settings (start program)
            if (tip == 0)
            {
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    using (StreamReader reader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // The line must start with "Limbaj:" and hold at least two characters
                            // after the colon. For example, "Limbaj:\tengleza" gives limbaj =
                            // "engleza".
                            if (line.IndexOf("Limbaj:") == 0 && line.Length > 8)
                            {
                                limbaj = line.Substring(7).Trim().Trim('\t');

                                if (limbaj != "romana")
                                {
                                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                                    {
                                        using (StreamReader reader2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                                        {
                                            string line2 = null;
                                            string[] s = null;

                                            while ((line2 = reader2.ReadLine()) != null)
                                            {
                                                s = line2.Split('\t');
                                                // Each limbaje.txt line is "index<TAB>name", and the
                                                // first line whose name matches wins. A non-numeric
                                                // index makes int.Parse throw out of setlanguage and
                                                // therefore out of the constructor.
                                                if (s.Length > 1 && s[1] == limbaj)
                                                {
                                                    index_limbaj = int.Parse(s[0]);
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    // Index 0 is the language whose text sits in column 3, so
                                    // there is nothing to replace for it.
                                    if (index_limbaj > 0
                                    && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                                    {
                                        using (StreamReader reader2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                                        {
                                            string line2 = null;
                                            string[] s = null;

                                            while ((line2 = reader2.ReadLine()) != null)
                                            {
                                                s = line2.Split('\t');
                                                // meniu.txt columns from 3 onward hold one text per
                                                // language index. For example, index 2 maps column 3
                                                // to column 5. A line with fewer columns is skipped.
                                                if (s.Length > index_limbaj + 3) ProcessControls(this, s[3], s[index_limbaj + 3]);
                                            }
                                        }
                                    }
                                }//!romana

                            }//Limbaj
                        }
                    }
                }//config exists
            }
            else
            {
                // Runtime switch from oldL to newL. Both indices come from limbaje.txt; without a
                // break, a later duplicate name overrides an earlier one.
                if (oldL != newL)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                    {
                        int oldi = -1, newi = -1;
                        using (StreamReader reader2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                        {
                            string line2 = null;
                            string[] s = null;
                            while ((line2 = reader2.ReadLine()) != null)
                            {
                                s = line2.Split('\t');
                                if (s.Length > 1 && s[1] == oldL)
                                {
                                    oldi = int.Parse(s[0]);
                                }
                                else if (s.Length > 1 && s[1] == newL)
                                {
                                    newi = int.Parse(s[0]);
                                }
                            }
                        }

                        // Index 0 is accepted here, so switching back to the base language works.
                        // For example, oldi = 2 and newi = 0 replace column 5 texts with column 3
                        // texts.
                        if (oldi >= 0 && newi >= 0
                        && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                        {
                            using (StreamReader reader2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                            {
                                string line2 = null;
                                string[] s = null;

                                while ((line2 = reader2.ReadLine()) != null)
                                {
                                    s = line2.Split('\t');
                                    // Both columns must exist. For oldi = 1 and newi = 2, a line
                                    // needs at least 6 tab-separated fields.
                                    if (s.Length > Math.Max(oldi, newi) + 3) ProcessControls(this, s[oldi + 3], s[newi + 3]);
                                }
                            }
                        }
                    }
                }
            }
        }//setlangauge

        /// <summary>
        /// Cancel reports "close" to the parent and leaves zonaveche untouched.
        /// </summary>
        private void xpButton2_Click(object sender, System.EventArgs e)
        {
            parinte.actiunezona = "close";
            Close();
        }

        private void xpButton1_Click(object sender, System.EventArgs e)
        {
            // This is set before validation, so when validation fails and returns, actiunezona is
            // already "save" while the form stays open.
            parinte.actiunezona = "save";
            try
            {
                // Every line must be exactly "x,y", and both parts must parse as double under the
                // current culture. A trailing newline yields an empty last line, which fails the
                // two-part check.
                string[] ccoord = coordonate.Text.Split('\n');
                for (int i = 0; i < ccoord.Length; i++)
                {
                    string[] cccoord = ccoord[i].Split(',');
                    if (cccoord.Length != 2)
                    {
                        MessageBox.Show("Lista de coordonate ale zonei definite nu este corect formatata!\r\nLinia " + (i + 1).ToString() + " are " + cccoord.Length.ToString() + " coordonae in loc de 2!");
                        return;
                    }
                    try
                    {
                        double tst = double.Parse(cccoord[0]);
                    }
                    catch
                    {
                        MessageBox.Show("Lista de coordonate ale zonei definite nu este corect formatata!\r\nLa linia " + (i + 1).ToString() + " prima coordonata nu este numar!");
                        return;
                    }
                    try
                    {
                        double tst2 = double.Parse(cccoord[1]);
                    }
                    catch
                    {
                        MessageBox.Show("Lista de coordonate ale zonei definite nu este corect formatata!\r\nLa linia " + (i + 1).ToString() + " a doua coordonata nu este numar!");
                        return;
                    }
                }

                // Closes the polygon when the first and last lines differ. For example,
                // "1,2\n3,4\n5,6" becomes "1,2\n3,4\n5,6\n1,2".
                if (ccoord[0] != ccoord[ccoord.Length - 1])
                {
                    coordonate.Text += "\n" + ccoord[0];
                }
            }
            catch (Exception ex)
            {
                // Catches anything the per-line checks did not, such as an unexpected exception,
                // and shows the full exception text.
                MessageBox.Show("Lista de coordonate ale zonei definite nu este corect formatata!\r\nEroare:\r\n" + ex.ToString());
                return;
            }

            // The result has six "<br>"-separated fields: name, details, coordinates with newlines
            // turned into ';', event, action and address. Details keep their own newlines. With
            // DepasireViteza selected and viteza at 50, the event field reads
            // "DepasireViteza(50)".
            parinte.zonaveche = zona.Text + "<br>"
            + detalii.Text + "<br>"
            + coordonate.Text.Replace("\n", ";") + "<br>"
            + eveniment.Text + (eveniment.Text == "DepasireViteza" ? "(" + viteza.Value.ToString() + ")" : "") + "<br>"
            + actiune.Text + "<br>"
            + adresa.Text;
            Close();
        }

        /// <summary>
        /// Delete only reports "delete" and closes; it does not validate the fields or write
        /// zonaveche.
        /// </summary>
        private void xpButton3_Click(object sender, System.EventArgs e)
        {
            parinte.actiunezona = "delete";
            Close();
        }

        /// <summary>
        /// Shows the speed input only for the speed event and narrows the combo box to fit it. 164
        /// + 204 = 368 is where viteza starts, and viteza plus tipviteza then fill up to the
        /// original right edge at 459.
        /// </summary>
        private void eveniment_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (eveniment.Text == "DepasireViteza")
            {
                eveniment.Width = 204;
                viteza.Visible = true;
                tipviteza.Visible = true;
            }
            else
            {
                eveniment.Width = 295;
                viteza.Visible = false;
                tipviteza.Visible = false;
            }
        }
    }
}
