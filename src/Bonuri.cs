/*
 * Keeps a table of fuel receipts per car and lets the user add, edit and delete them through the
 * detalii_bon dialog, import them from tab-separated station reports, and check consumption
 * between receipts. The constructor translates visible texts using tab-separated files in the
 * config folder, walking every control through ProcessControls. Import first fills the hidden
 * listView2 with car/id pairs parsed from the text getPage returns for the owner's car list. It
 * then maps each report line to a car through that table and skips rows whose date and car already
 * appear in listView1. listView1 is the only store during the session: closing the form rewrites
 * bonuri.txt from it, and the check button builds an HTML report from it and opens it in help2.
 */
#region

using System;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.IO;
using Joaqs.UI;

using Microsoft.Win32;

#endregion

namespace SELNODEX
{
    /// <summary>
    ///     Forma pentru registru consumuri
    /// </summary>
    public class Bonuri : Form
    {
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private XpButton xpButton1;
        private XpButton xpButton2;
        private XpButton xpButton3;
        /// <summary>
        /// Main table, read by SubItems index: 0 is the date text (import writes it as
        /// year-month-day hour:minute:second), 1 the car name, 2 the quantity, 3 the sum, 4 the
        /// odometer, 5 the full-tank flag "1" or "0", and 6 free text. A "-" marks an absent value
        /// in columns 2 to 4. Edit, import, save and the report all rely on these indexes, so
        /// reordering columns affects every one of them.
        /// </summary>
        internal ListView listView1;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private XpButton xpButton4;
        private XpButton xpButton5;
        /// <summary>
        /// Hidden lookup filled on import: column 0 is a car name and column 1 one id string
        /// reported for it, so a car with several ids gets one row per id.
        /// </summary>
        internal ListView listView2;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private XpButton xpButton6;
        /// <summary>
        /// Language name read from setari_curente.txt; the value "romana" leaves all texts as
        /// designed.
        /// </summary>
        internal string limbaj = "romana";
        /// <summary>
        /// Index of the language in limbaje.txt; 0 means no translation, otherwise it selects
        /// column index_limbaj in webmen.txt and column index_limbaj + 3 in meniu.txt.
        /// </summary>
        internal int index_limbaj = 0;
        /// <summary>
        /// Owning Consum form: its masina combo supplies the car names, and its own parinte
        /// supplies getPage, StringMySQLToDateTime and supra_consum, all used below.
        /// </summary>
        internal Consum parinte = null;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitializeComponent must run first because setlanguage walks the controls it creates;
        /// setlanguage never touches parinte, so assigning it afterwards is enough for the event
        /// handlers.
        /// </summary>
        public Bonuri(Consum parinte)
        {
            InitializeComponent();
            // Type 0 takes the startup path, which reads the saved language itself, so the two
            // names are not used.
            setlanguage(0, "", "");
            this.parinte = parinte;

        }
        #region schimb limba
        /// <summary>
        /// Recursively replaces any text exactly equal to oldt (case-sensitive) with newt on ctrl
        /// and all its descendants, including menu items and list view column headers, which are
        /// not in Controls. Each child is compared once in this loop and again at the top of its
        /// own recursive call; the second test finds newt already in place and changes nothing.
        /// </summary>
        public void ProcessControls(System.Windows.Forms.Control ctrl, string oldt, string newt)
        {
            if (ctrl.Text == oldt)
            {
                ctrl.Text = newt;
            }
            foreach (System.Windows.Forms.Control c in ctrl.Controls)
            {
                if (c.Text == oldt)
                {
                    c.Text = newt;
                }
                // The type is recognised by its full type name containing the word, so a class
                // derived from a menu strip whose name keeps the word also matches.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                }
                // Column headers are components, not controls, so they are reached only through
                // Columns.
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (System.Windows.Forms.ColumnHeader n in ((System.Windows.Forms.ListView)c).Columns)
                    {
                        if (n.Text == oldt)
                        {
                            n.Text = newt;
                        }
                    }
                }
                ProcessControls(c, oldt, newt);
            }
        }
        /// <summary>
        /// Walks a tool strip collection depth-first, renaming ToolStripMenuItem entries whose text
        /// equals oldt; separators and other item types fail the as-cast and are skipped. Any
        /// exception is shown in a message box and ends the walk, so later items keep their old
        /// text.
        /// </summary>
        private void SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (object o in dropDownItems)
                {
                    System.Windows.Forms.ToolStripMenuItem i = o as System.Windows.Forms.ToolStripMenuItem;
                    if (i != null)
                    {
                        if (i.Text == oldt)
                        {
                            i.Text = newt;
                        }
                        if (i.HasDropDownItems)
                        {
                            SetToolStripItems(i.DropDownItems, oldt, newt);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "SetToolStripItems", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// setpagelang:
        ///setteaza limba pentru textul primit
        ///
        /// </summary>
        /// <param name="textul">text-ul bazei de date</param>
        /// <param name="indlim">index-ul limbii</param>
        internal string setpagelang(string textul, int indlim)
        {
            // Looks up textul case-insensitively in column 0 of config/webmen.txt and returns
            // column indlim of the first matching line; for a line "Interval\tA\tB" and indlim 2
            // the result is "B". If the file, the key or that column is missing, the input comes
            // back unchanged.
            string t = textul;
            // Index 0 is the base language, so the file is not opened at all.
            if (indlim > 0)
            {
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "webmen.txt"))
                {
                    StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" +
                        Path.DirectorySeparatorChar + "webmen.txt");

                    string line = null;
                    string[] elems = null;
                    while ((line = sr1.ReadLine()) != null)
                    {
                        elems = line.Split(new[] { '\t' });
                        if (textul.ToLower() == elems[0].ToLower())
                        {
                            if (elems.Length > indlim) t = elems[indlim];
                            // The loop stops at the first key match even when that line is too
                            // short, so a later line with the same key is never used.
                            break;
                        }
                    }
                    sr1.Close();
                }
            }
            return t;
        }
        /// <summary>
        /// setlanguage:
        ///schimba limba la toate ferestrele
        /// tip=0
        /// citeste setarile curente si apeleaza procesarea controalelor pentru schimbarea limbii
        /// in rest
        /// foloseste fisierul cu definirile limbilor, apeleaza procesarea controalelor pentru schimbarea limbii
        /// </summary>
        /// <param name="tip">optiunile: from file, actual, lang1, lang2</param>
        /// <param name="oldL">paramentru pentru tipul lang1 si lang2 -din ce la ce limba se schimba</param>
        /// <param name="newL">paramentru pentru tipul lang1 si lang2 -din ce la ce limba se schimba</param>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            // Type 0 applies the saved language once at startup; any other type switches from the
            // language named oldL to the one named newL.
            if (tip == 0)
            {
                if (System.IO.File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    System.IO.StreamReader sr1 = System.IO.File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
                    string line = null;
                    while ((line = sr1.ReadLine()) != null)
                    {
                        // The line must start with "Limbaj:" and carry more than one character
                        // after it; "Limbaj:\tenglish" gives limbaj "english" once spaces and tabs
                        // are trimmed.
                        if (line.IndexOf("Limbaj:") == 0 && line.Length > 8)
                        {
                            limbaj = line.Substring(7).Trim().Trim(new[] { '\t' });
                            if (limbaj != "romana")
                            {
                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                                {
                                    System.IO.StreamReader sr2 = System.IO.File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" +
                                     Path.DirectorySeparatorChar + "limbaje.txt");
                                    string line2 = null;
                                    string[] linie2 = null;
                                    // Lines of limbaje.txt are "index\tname"; the first line whose
                                    // name equals limbaj exactly sets index_limbaj, parsing column
                                    // 0 with int.Parse.
                                    while ((line2 = sr2.ReadLine()) != null)
                                    {
                                        linie2 = line2.Split(new[] { '\t' });
                                        if (linie2.Length > 1 && linie2[1] == limbaj)
                                        {
                                            index_limbaj = int.Parse(linie2[0]);
                                            break;
                                        }
                                    }
                                    sr2.Close();

                                }
                                // Without a positive index, meniu.txt is not read and all texts
                                // keep their designed values.
                                if (index_limbaj > 0 &&
                                    System.IO.File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                                {
                                    System.IO.StreamReader sr = System.IO.File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" +
                                        Path.DirectorySeparatorChar + "meniu.txt");
                                    string line3 = null;
                                    string[] linie1;

                                    while ((line3 = sr.ReadLine()) != null)
                                    {

                                        linie1 = line3.Split(new[] { '\t' });
                                        // In meniu.txt column 3 holds the designed text and column
                                        // index + 3 its translation; with index 2 a line needs at
                                        // least 6 columns, and linie1[3] is replaced by linie1[5].
                                        // Shorter lines are skipped.
                                        if (linie1.Length > index_limbaj + 3) ProcessControls(this, linie1[3], linie1[index_limbaj + 3]);

                                    }
                                    sr.Close();
                                }
                            }
                        }
                    }
                    sr1.Close();
                }
            }
            else
            {
                // Switching to the same language does nothing.
                if (oldL != newL)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                    {
                        System.IO.StreamReader vin = System.IO.File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" +
                              Path.DirectorySeparatorChar + "limbaje.txt");
                        string linie;
                        string[] linie1;
                        // -1 marks a language not found; 0 is a valid result here and selects
                        // column 3 itself.
                        int oldI = -1, newI = -1;
                        while ((linie = vin.ReadLine()) != null)
                        {
                            linie1 = linie.Split(new[] { '\t' });
                            // Because of the else-if, one line can set only one of the two
                            // indexes; with no break, the last matching line for each name wins.
                            if (linie1.Length > 1 && linie1[1] == oldL)
                            {
                                oldI = int.Parse(linie1[0]);
                            }
                            else if (linie1.Length > 1 && linie1[1] == newL)
                            {
                                newI = int.Parse(linie1[0]);
                            }
                        }
                        vin.Close();
                        if (oldI >= 0 && newI >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                        {
                            System.IO.StreamReader sr = System.IO.File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" +
                                Path.DirectorySeparatorChar + "meniu.txt");
                            string line2 = null;
                            string[] linie2;

                            while ((line2 = sr.ReadLine()) != null)
                            {
                                linie2 = line2.Split(new[] { '\t' });
                                // Both columns must exist on the line; for oldI 0 and newI 2 the
                                // line needs 6 columns, and the column 3 text is replaced by the
                                // column 5 text. This path leaves index_limbaj unchanged.
                                if (linie2.Length > Math.Max(oldI, newI) + 3) ProcessControls(this, linie2[oldI + 3], linie2[newI + 3]);
                            }
                            sr.Close();
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Opens the receipt dialog in add mode with the owner's car list, the first car selected
        /// and every optional value unticked.
        /// </summary>
        private void xpButton1_Click(object sender, EventArgs e)
        {
            detalii_bon db = new detalii_bon(this);
            for (int i = 0; i < parinte.masina.Items.Count; i++)
            {
                db.masina.Items.Add(parinte.masina.Items[i].ToString());
            }
            db.masina.SelectedIndex = 0;
            db.alimentare.Checked = false;
            db.valoarebon.Checked = false;
            db.kilometraj.Checked = false;
            db.plin.Checked = false;
            // tipforma marks the dialog as opened for adding; both edit paths set "edit" instead.
            db.tipforma = "add";
            db.ShowDialog();
        }

        /// <summary>
        /// Loads the selected row into the dialog in edit mode; MultiSelect is off, so
        /// SelectedItems[0] is the only selected row.
        /// </summary>
        private void xpButton2_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count < 1)
            {
                MessageBox.Show("Nu ati selectat nici o intrare pentru a fi editata");
            }
            else
            {
                detalii_bon db = new detalii_bon(this);
                for (int i = 0; i < parinte.masina.Items.Count; i++)
                {
                    db.masina.Items.Add(parinte.masina.Items[i].ToString());
                }
                db.masina.Text = this.listView1.SelectedItems[0].SubItems[1].Text;
                // A "-" in a value column means absent: the matching checkbox is cleared and the
                // numeric control is left unset. Otherwise the text is parsed with the current
                // culture's decimal rules.
                if (this.listView1.SelectedItems[0].SubItems[2].Text != "-")
                {
                    db.alimentare.Checked = true;
                    db.cantitate.Value = decimal.Parse(this.listView1.SelectedItems[0].SubItems[2].Text);
                }
                else
                {
                    db.alimentare.Checked = false;
                }
                // Column 0 holds the stored date text and is converted back to a DateTime through
                // the owner's helper.
                db.datainreg.Value = parinte.parinte.StringMySQLToDateTime(this.listView1.SelectedItems[0].SubItems[0].Text);
                if (this.listView1.SelectedItems[0].SubItems[3].Text != "-")
                {
                    db.valoarebon.Checked = true;
                    db.sumabon.Value = decimal.Parse(this.listView1.SelectedItems[0].SubItems[3].Text);
                }
                else
                {
                    db.valoarebon.Checked = false;
                }
                if (this.listView1.SelectedItems[0].SubItems[4].Text != "-")
                {
                    db.kilometraj.Checked = true;
                    db.valoare.Value = decimal.Parse(this.listView1.SelectedItems[0].SubItems[4].Text);
                }
                else
                {
                    db.kilometraj.Checked = false;
                }
                // Only the exact text "1" ticks the full-tank box; "0" or anything else clears it.
                if (this.listView1.SelectedItems[0].SubItems[5].Text == "1")
                {
                    db.plin.Checked = true;
                }
                else
                {
                    db.plin.Checked = false;
                }
                db.detalii.Text = this.listView1.SelectedItems[0].SubItems[6].Text;
                db.tipforma = "edit";
                db.ShowDialog();
            }
        }
        /// <summary>
        /// Double-click repeats the Edit button's mapping line for line, so any change to the
        /// column layout must be made in both handlers.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count < 1)
            {
                MessageBox.Show("Nu ati selectat nici o intrare pentru a fi editata");
            }
            else
            {
                detalii_bon db = new detalii_bon(this);
                for (int i = 0; i < parinte.masina.Items.Count; i++)
                {
                    db.masina.Items.Add(parinte.masina.Items[i].ToString());
                }
                db.masina.Text = this.listView1.SelectedItems[0].SubItems[1].Text;
                if (this.listView1.SelectedItems[0].SubItems[2].Text != "-")
                {
                    db.alimentare.Checked = true;
                    db.cantitate.Value = decimal.Parse(this.listView1.SelectedItems[0].SubItems[2].Text);
                }
                else
                {
                    db.alimentare.Checked = false;
                }
                db.datainreg.Value = parinte.parinte.StringMySQLToDateTime(this.listView1.SelectedItems[0].SubItems[0].Text);
                if (this.listView1.SelectedItems[0].SubItems[3].Text != "-")
                {
                    db.valoarebon.Checked = true;
                    db.sumabon.Value = decimal.Parse(this.listView1.SelectedItems[0].SubItems[3].Text);
                }
                else
                {
                    db.valoarebon.Checked = false;
                }
                if (this.listView1.SelectedItems[0].SubItems[4].Text != "-")
                {
                    db.kilometraj.Checked = true;
                    db.valoare.Value = decimal.Parse(this.listView1.SelectedItems[0].SubItems[4].Text);
                }
                else
                {
                    db.kilometraj.Checked = false;
                }
                if (this.listView1.SelectedItems[0].SubItems[5].Text == "1")
                {
                    db.plin.Checked = true;
                }
                else
                {
                    db.plin.Checked = false;
                }
                db.detalii.Text = this.listView1.SelectedItems[0].SubItems[6].Text;
                db.tipforma = "edit";
                db.ShowDialog();
            }
        }
        /// <summary>
        /// Removes the row from the list only; the file changes when the form closes, because
        /// closing rewrites it from the list.
        /// </summary>
        private void xpButton3_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count < 1)
            {
                MessageBox.Show("Nu ati selectat nici o intrare pentru a fi stearsa");
            }
            else
                this.listView1.Items.RemoveAt(this.listView1.SelectedIndices[0]);

        }
        /// <summary>
        /// Rewrites bonuri.txt in the current directory with one line per row, the seven columns
        /// joined by tabs in list order. An empty list leaves an empty file, and rows deleted
        /// during the session are gone from it.
        /// </summary>
        private void Bonuri_FormClosing(object sender, FormClosingEventArgs e)
        {
            StreamWriter vout = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar+"bonuri.txt");
            try
            {
                for (int i = 0; i < listView1.Items.Count; i++)
                {
                    vout.WriteLine(listView1.Items[i].SubItems[0].Text + "\t"
                        + listView1.Items[i].SubItems[1].Text + "\t"
                        + listView1.Items[i].SubItems[2].Text + "\t"
                        + listView1.Items[i].SubItems[3].Text + "\t"
                        + listView1.Items[i].SubItems[4].Text + "\t"
                        + listView1.Items[i].SubItems[5].Text + "\t"
                        + listView1.Items[i].SubItems[6].Text);
                    // Flushing after each row keeps the lines already written on disk even if a
                    // later row throws.
                    vout.Flush();
                }
                vout.Close();
            }
            finally
            {
                // The finally block disposes the writer even when a write throws; after a normal
                // Close, Dispose has nothing left to release.
                if (vout != null) ((IDisposable)vout).Dispose();
            }
        }

        #region functii date
        /// <summary>
        /// Converts "day/month/year hour:minute" to "year-month-day hour:minute:00", padding a
        /// single-digit day, month or hour with a leading zero, so day 5, month 3 and hour 7 become
        /// 05, 03 and 07. Minutes are copied as given, and any other shape returns "".
        /// </summary>
        public string lukoilDatetoMysql(string dd)
        {
            // Splitting on a single space means a doubled space yields an empty part, so the count
            // test fails and "" is returned.
            string[] dfc = dd.Trim().Split(new[] { ' ' });
            if (dfc.Length == 2)
            {
                string[] data = dfc[0].Split(new[] { '/' });
                string[] ora = dfc[1].Split(new[] { ':' });
                if (data.Length == 3)
                {
                    if (ora.Length == 2)
                    {
                        return data[2] + "-" + (data[1].Length == 1 ? "0" : "") + data[1] + "-" + (data[0].Length == 1 ? "0" : "") + data[0] +
                            " " + (ora[0].Length == 1 ? "0" : "") + ora[0] + ":" + ora[1] + ":00";
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Converts an eight-digit compact date and a three- or four-digit time to "year-month-day
        /// hour:minute:00", so a time of 745 becomes 07:45 and 1530 becomes 15:30. Any other length
        /// returns "".
        /// </summary>
        public string molDatetoMysql(string dd)
        {
            string[] dfc = dd.Trim().Split(new[] { ' ' });
            if (dfc.Length == 2)
            {
                if (dfc[0].Length == 8)
                {
                    if (dfc[1].Length == 3)
                    {
                        // A three-digit time has a one-digit hour, so a literal "0" is written
                        // before it.
                        return dfc[0].Substring(0, 4) + "-" + dfc[0].Substring(4, 2) + "-" + dfc[0].Substring(6) + " 0" + dfc[1].Substring(0, 1) + ":" + dfc[1].Substring(1) + ":00";
                    }
                    else if (dfc[1].Length == 4)
                    {
                        return dfc[0].Substring(0, 4) + "-" + dfc[0].Substring(4, 2) + "-" + dfc[0].Substring(6) + " " + dfc[1].Substring(0, 2) + ":" + dfc[1].Substring(2) + ":00";
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Converts "month/day/year" plus a time to "year-month-day ..."; the first slash part is
        /// the month, unlike the day-first helper above, so month 3 and day 5 become -03-05.
        /// </summary>
        public string patipanDatetoMysql(string dd)
        {
            string[] dfc = dd.Trim().Split(new[] { ' ' });
            if (dfc.Length == 2)
            {
                string[] data = dfc[0].Split(new[] { '/' });
                string[] ora = dfc[1].Split(new[] { ':' });
                if (data.Length == 3)
                {
                    if (ora.Length == 2)
                    {
                        // With two time parts the hour is copied unpadded and the seconds are set
                        // to 00.
                        return data[2] + "-" + (data[0].Length == 1 ? "0" : "") + data[0] + "-" + (data[1].Length == 1 ? "0" : "") + data[1] +
                            " " + ora[0] + ":" + ora[1] + ":00";
                    }
                    else if (ora.Length == 3)
                    {
                        // With three time parts the hour is padded and the given seconds are kept.
                        return data[2] + "-" + (data[0].Length == 1 ? "0" : "") + data[0] + "-" + (data[1].Length == 1 ? "0" : "") + data[1] +
                            " " + (ora[0].Length == 1 ? "0" : "") + ora[0] + ":" + ora[1] + ":" + ora[2];
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }
        #endregion

        /// <summary>
        /// Imports receipts from a tab-separated report chosen by the user. format_ver is set from
        /// the first wide enough line that matches a known header or row shape, and from then on it
        /// steers every line to one parsing branch. Each branch finds the car through listView2,
        /// skips the row if listView1 already has the same date text and car, and otherwise appends
        /// a row in the seven-column layout.
        /// </summary>
        private void xpButton4_Click(object sender, EventArgs e)
        {
            // The file dialog starts in the import folder, so the folder is created if absent.
            if (!System.IO.Directory.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "import"))
            {
                System.IO.Directory.CreateDirectory(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "import");
            }
            OpenFileDialog openFileDialog1 = new OpenFileDialog
            {
                InitialDirectory = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "import",
                Filter = "txt files (*.txt*)|*.txt*"
            };
            // format_ver stays "" until detection succeeds; ok records whether the current row is
            // new.
            string line, format_ver = "";
            bool ok = true;
            string[] data = null;
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string masinile = "";
                listView2.Items.Clear();
                for (int i = 0; i < parinte.masina.Items.Count; i++)
                {
                    // Car names are joined with "~", so for cars A and B the request body is
                    // "cars=A~B".
                    masinile = masinile + (masinile.Length > 0 ? "~" : "") + parinte.masina.Items[i].ToString();
                }
                if (masinile.Length > 0)
                {
                    // The returned text is trimmed of outer ';' and split on ';' into entries of
                    // the form "car,id~id~...", so "A,11~12;B,13" yields rows (A,11), (A,12) and
                    // (B,13). Entries without exactly one comma are skipped, and so are empty ids.
                    string oillist = parinte.parinte.getPage("http://www.fleetvendor.example/demo/get_oil.php", "cars=" + masinile).Trim(new char[] {';'});
                    if (oillist.Length > 0)
                    {
                        string[] elem1 = oillist.Split(new[] { ';'}),
                            elem2;
                        for (int k = 0; k < elem1.Length; k++)
                        {
                            elem2 = elem1[k].Split(new [] { ','});
                            if (elem2.Length == 2)
                            {
                                string[] elem3 = elem2[1].Split(new[] { '~' });
                                for (int m = 0; m < elem3.Length; m++)
                                {
                                    if (elem3[m].Length > 0)
                                    {
                                        listView2.Items.Add(new System.Windows.Forms.ListViewItem(new[]
                                                {elem2[0], elem3[m]}));
                                    }
                                }
                            }
                        }
                    }
                }
                // nrmasina holds the vehicle id for formats that give it on a separate line or
                // carry it over from an earlier row; carat receives the car name matched for the
                // current row.
                string nrmasina = "", carat = "";
                // File.OpenText reads the report as UTF-8.
                StreamReader vin = File.OpenText(openFileDialog1.FileName);
                
                while ((line = vin.ReadLine()) != null)
                {
                    // Each pair of adjacent tabs is merged once, so one empty cell disappears but
                    // three tabs still leave an empty column. The column indexes in the branches
                    // below count cells after this merge.
                    string[] dfc = line.Replace("\t\t", "\t").Split(new[] { '\t' });
                    // Lines with five or fewer cells are used only for detection and vehicle
                    // labels, in the else part at the end.
                    if (dfc.Length > 5)
                    {
                        //tratare fisiere ver carte
                        if (format_ver == "")
                        {
                            // The detection tests run in this order, and the first one that fits
                            // wins: a row with a slash date, a colon time and a fixed marker word
                            // in column 2; a row whose column 4 holds "date time" with the slash
                            // before the space and the space before the colon; a marker word
                            // anywhere after the line's first character; a header with card, data
                            // and ora headings; and two header layouts recognised by words in
                            // columns 0 and 1.
                            if(dfc.Length>10 && dfc[0].IndexOf("/") > 0 && dfc[1].IndexOf(":") > 0 && dfc[2].ToLower().IndexOf("rompetrol") >= 0)
                            {
                                format_ver = "rompetrol";
                            }
                            else if(dfc.Length > 8 && dfc[4].IndexOf("/") > 0 && dfc[4].IndexOf(" ") > 0 && dfc[4].IndexOf(":") > 0 && dfc[4].IndexOf(":") > dfc[4].IndexOf(" ") && dfc[4].IndexOf(" ") > dfc[4].IndexOf("/"))
                            {
                                format_ver = "lukoil";
                            }
                            else if(line.ToLower().IndexOf("petromcard") > 0)
                            {
                                format_ver = "petrom";
                            }
                            else if (dfc.Length > 8 && dfc[0].IndexOf("card") >= 0 && dfc[2].IndexOf("data") >= 0 && dfc[3].ToLower().IndexOf("ora") >= 0)
                            {
                                format_ver = "mol";
                            }
                            else if (dfc.Length > 0 && dfc[0].ToLower().IndexOf("selfservice") >= 0)
                            {
                                format_ver = "patipan_motorina";
                            }
                            else if (dfc.Length > 0 && dfc[0].ToLower().IndexOf("nr_factura") >= 0 && dfc[1].ToLower().IndexOf("data_tranz") >= 0)
                            {
                                format_ver = "patipan_benzina";
                            }
                            // The message is shown even when nothing matched; format_ver then
                            // stays "", and detection runs again, with another message, on the
                            // next wide line.
                            MessageBox.Show("Format fisier bonuri: " + format_ver);
                        }
                        else if (format_ver == "petrom" && line.ToLower().IndexOf("nr auto: ") >= 0)
                        {
                            // A label line containing "nr auto: " sets the current vehicle id to
                            // the text after the first ": ", with spaces and tabs trimmed.
                            nrmasina = line.Trim().Trim(new[] { '\t' }).Substring(line.Trim().Trim(new[] { '\t' }).IndexOf(": ") + 2);
                        }
                        //citesc randurile de reupere semnificative
                        if (format_ver == "rompetrol" && dfc.Length > 10 && dfc[0].IndexOf("/") > 0 && dfc[1].IndexOf(":") > 0 && dfc[2].ToLower().IndexOf("rompetrol") >= 0)
                        {
                            // This test is not chained to the detection above, so a line that both
                            // triggers detection and has the row shape is imported as well. Here
                            // column 0 is month/day/year, column 1 the time, and column 3 the id
                            // looked up in listView2.
                            ok = true;
                            data = dfc[0].Replace(" ", "").Split(new[] { '/' });
                            carat = "";
                            for (int i = 0; i < listView2.Items.Count; i++)
                            {
                                if (dfc[3] == listView2.Items[i].SubItems[1].Text)
                                {
                                    carat = listView2.Items[i].SubItems[0].Text;
                                    break;
                                }
                            }
                            if (carat.Length > 0)
                            {
                                //vad daca alimentarea exista in baza deja
                                for (int i = 0; i < listView1.Items.Count; i++)
                                {
                                    // The stored date is built as a padded year-month-day plus
                                    // column 1 and ":00", so column 1 must read "HH:MM" for
                                    // duplicates to match existing rows.
                                    if (data.Length == 3 && data[2] + "-" + (data[0].Length == 1 ? "0" : "") + data[0] + "-" +
                                        (data[1].Length == 1 ? "0" : "") + data[1] + " " + dfc[1] + ":00" == listView1.Items[i].SubItems[0].Text && carat == listView1.Items[i].SubItems[1].Text)
                                    {
                                        ok = false;
                                        break;
                                    }
                                }

                                //trecserea in baze daca nu exista alimentarea
                                if (ok)
                                {
                                    // The quantity comes from column 5, the sum from column 7 and
                                    // the odometer from column 10; the full flag is always "0",
                                    // and columns 4, 8 and 9 go into the free text.
                                    this.listView1.Items.Add(new ListViewItem(new[]
                                    {
                                        data[2] + "-" + (data[0].Length == 1 ? "0" : "") + data[0] + "-" + (data[1].Length == 1 ? "0" : "") + data[1] + " " + dfc[1] + ":00", 
                                        carat, dfc[5],
                                        dfc[7], dfc[10], "0",
                                        "Rompetrol["+dfc[4]+" ~ "+dfc[8]+"~"+dfc[9]+"]"
                                    }));
                                   
                                }
                            }
                            else
                            {
                                // The message names the unmatched id; the line is skipped and the
                                // import continues.
                                MessageBox.Show("Masina `" + dfc[3] + "` din raportul de alimentari nu are corespondent in baza!");
                            }
                        }
                        else if (format_ver == "petrom" && nrmasina.Length > 0 && dfc.Length > 10 && dfc[0].IndexOf("-") > 0 && dfc[0].IndexOf(" ") > 0)
                        {
                            // Rows count only after a label line has set nrmasina. Column 0 holds
                            // "date time" with dashes in the time, so a time of 07-45-00 is stored
                            // as 07:45:00.
                            ok = true;
                            carat = "";
                            for (int i = 0; i < listView2.Items.Count; i++)
                            {
                                if (nrmasina == listView2.Items[i].SubItems[1].Text)
                                {
                                    carat = listView2.Items[i].SubItems[0].Text;
                                    break;
                                }
                            }
                            if (carat.Length > 0)
                            {
                                //vad daca alimentarea exista in baza deja
                                for (int i = 0; i < listView1.Items.Count; i++)
                                {
                                    if (dfc[0].Substring(0,10) + " " + dfc[0].Substring(11).Replace("-", ":") == listView1.Items[i].SubItems[0].Text && carat == listView1.Items[i].SubItems[1].Text)
                                    {
                                        ok = false;
                                        break;
                                    }
                                }

                                //trecserea in baze daca nu exista alimentarea
                                if (ok)
                                {
                                    // The quantity is column 3 and the sum column 5; the odometer
                                    // in column 10 loses quotes and commas, so a quoted 12,345
                                    // becomes 12345.
                                    this.listView1.Items.Add(new ListViewItem(new[]
                                    {
                                        dfc[0].Substring(0,10) + " " + dfc[0].Substring(11).Replace("-", ":"), carat, dfc[3],
                                        dfc[5], dfc[10].Replace("\"", "").Replace(",", ""), "0",
                                        "Petrom["+dfc[2]+" ~ "+dfc[9].Replace("\"", "")+"~"+dfc[1]+"]"
                                    }));
                                }
                            }
                            else
                            {
                                MessageBox.Show("Masina `" + nrmasina + "` din raportul de alimentari nu are corespondent in baza!");
                            }
                        }
                        else if (format_ver == "petrom" && line.IndexOf("\t\tTotal ") == 0)
                        {
                            // A raw line starting with two tabs and "Total " ends the current
                            // vehicle block; clearing nrmasina makes the rows that follow be
                            // ignored until the next label line.
                            nrmasina = "";
                        }
                        else if (format_ver == "lukoil" && dfc.Length > 8 && dfc[4].IndexOf("/") > 0 && dfc[4].IndexOf(" ") > 0 && dfc[4].IndexOf(":") > 0 && dfc[4].IndexOf(":") > dfc[4].IndexOf(" ") && dfc[4].IndexOf(" ") > dfc[4].IndexOf("/"))
                        {
                            // Column 2 is the id and column 4 the day-first date and time;
                            // duplicates are compared on the converted date, which is "" when
                            // column 4 does not parse.
                            ok = true;
                            carat = "";
                            for (int i = 0; i < listView2.Items.Count; i++)
                            {
                                if (dfc[2] == listView2.Items[i].SubItems[1].Text)
                                {
                                    carat = listView2.Items[i].SubItems[0].Text;
                                    break;
                                }
                            }
                            if (carat.Length > 0)
                            {
                                //vad daca alimentarea exista in baza deja
                                for (int i = 0; i < listView1.Items.Count; i++)
                                {
                                    if (lukoilDatetoMysql(dfc[4]) == listView1.Items[i].SubItems[0].Text && carat == listView1.Items[i].SubItems[1].Text)
                                    {
                                        ok = false;
                                        break;
                                    }
                                }

                                //trecserea in baze daca nu exista alimentarea
                                if (ok)
                                {
                                    // The quantity is column 8, the sum column 7 and the odometer
                                    // column 3; the full flag is "0".
                                    this.listView1.Items.Add(new ListViewItem(new[]
                                    {
                                        lukoilDatetoMysql(dfc[4]), carat, dfc[8],
                                        dfc[7], dfc[3], "0",
                                        "Lukoil["+dfc[6]+" ~ "+dfc[5]+"~"+dfc[0]+"]"
                                    }));
                                }
                            }
                            else
                            {
                                MessageBox.Show("Masina `" + dfc[2] + "` din raportul de alimentari nu are corespondent in baza!");
                            }

                        }
                        else if (format_ver == "mol" && dfc[1].ToLower().IndexOf("card") < 0)
                        {
                            // Header rows are excluded by the "card" test. A column 1 value longer
                            // than three characters becomes the new vehicle id, while a shorter
                            // one keeps the id from the previous row, so follow-on rows are booked
                            // to the same car.
                            if (dfc[1].Length > 3) nrmasina = dfc[1];
                            ok = true;
                            carat = "";
                            for (int i = 0; i < listView2.Items.Count; i++)
                            {
                                if (nrmasina == listView2.Items[i].SubItems[1].Text)
                                {
                                    carat = listView2.Items[i].SubItems[0].Text;
                                    break;
                                }
                            }
                            if (carat.Length > 0)
                            {
                                //vad daca alimentarea exista in baza deja
                                for (int i = 0; i < listView1.Items.Count; i++)
                                {
                                    if (molDatetoMysql(dfc[2] + " " + dfc[3]) == listView1.Items[i].SubItems[0].Text && carat == listView1.Items[i].SubItems[1].Text)
                                    {
                                        ok = false;
                                        break;
                                    }
                                }

                                //trecserea in baze daca nu exista alimentarea
                                if (ok)
                                {
                                    // The date and time come from columns 2 and 3 through the
                                    // compact helper. The report carries no odometer, so "-" is
                                    // stored, and these rows give no per-100 figure in the check
                                    // report.
                                    this.listView1.Items.Add(new ListViewItem(new[]
                                    {
                                        molDatetoMysql(dfc[2] + " " + dfc[3]), carat, dfc[5],
                                        dfc[7], "-", "0",
                                        "MOL["+dfc[0]+" ~ "+dfc[4]+"~"+dfc[6]+"~"+dfc[8]+"]"
                                    }));
                                }
                            }
                            else
                            {
                                MessageBox.Show("Masina `" + nrmasina + "` din raportul de alimentari nu are corespondent in baza!");
                            }

                        }
                        //format patipan motorina
                        else if (format_ver == "patipan_motorina" && dfc.Length >7 && dfc[0].IndexOf("/") > 0)
                        {
                            // The row needs more than seven cells and a slash in column 0; column
                            // 5 is the id and column 7 the quantity.
                            ok = true;
                            carat = "";
                            for (int i = 0; i < listView2.Items.Count; i++)
                            {
                                if (dfc[5] == listView2.Items[i].SubItems[1].Text)
                                {
                                    carat = listView2.Items[i].SubItems[0].Text;
                                    break;
                                }
                            }
                            if (carat.Length > 0)
                            {
                                //vad daca alimentarea exista in baza deja
                                for (int i = 0; i < listView1.Items.Count; i++)
                                {
                                    if (patipanDatetoMysql(dfc[0] + " " + dfc[1]) == listView1.Items[i].SubItems[0].Text && carat == listView1.Items[i].SubItems[1].Text)
                                    {
                                        ok = false;
                                        break;
                                    }
                                }

                                //trecserea in baze daca nu exista alimentarea
                                if (ok)
                                {
                                    // No sum is given, and the odometer in column 4 is cleaned of
                                    // quotes and commas. The full flag is "1", so these rows take
                                    // part in the last column of the check report.
                                    this.listView1.Items.Add(new ListViewItem(new[]
                                    {
                                        patipanDatetoMysql(dfc[0] + " " + dfc[1]), carat, dfc[7],
                                        "-", dfc[4].Replace("\"", "").Replace(",", ""), "1",
                                        "Patipan["+dfc[2]+" ~ "+dfc[3]+"~"+dfc[6]+"]"
                                    }));
                                }
                            }
                            else
                            {
                                MessageBox.Show("Masina `" + dfc[5] + "` din raportul de alimentari nu are corespondent in baza!");
                            }

                        }
                        //patipan benzina
                        else if (format_ver == "patipan_benzina" && dfc.Length > 12 && dfc[1].IndexOf("/") > 0)
                        {
                            // Column 6 is trimmed in place before the lookup so padding does not
                            // block the match; the date and time come from columns 1 and 3.
                            ok = true;
                            carat = "";
                            dfc[6] = dfc[6].Trim();
                            for (int i = 0; i < listView2.Items.Count; i++)
                            {
                                if (dfc[6] == listView2.Items[i].SubItems[1].Text)
                                {
                                    carat = listView2.Items[i].SubItems[0].Text;
                                    break;
                                }
                            }
                            if (carat.Length > 0)
                            {
                                //vad daca alimentarea exista in baza deja
                                for (int i = 0; i < listView1.Items.Count; i++)
                                {
                                    if (patipanDatetoMysql(dfc[1].Trim() + " " + dfc[3].Trim()) == listView1.Items[i].SubItems[0].Text && carat == listView1.Items[i].SubItems[1].Text)
                                    {
                                        ok = false;
                                        break;
                                    }
                                }

                                //trecserea in baze daca nu exista alimentarea
                                if (ok)
                                {
                                    // The quantity is column 13, the sum column 15 and the
                                    // odometer column 7, with the full flag set to "1"; column 11
                                    // is added to the free text inside the Carburant label.
                                    this.listView1.Items.Add(new ListViewItem(new[]
                                    {
                                        patipanDatetoMysql(dfc[1].Trim() + " " + dfc[3].Trim()), carat, dfc[13].Trim(),
                                        dfc[15].Trim(), dfc[7].Trim(), "1",
                                        "Patipan["+dfc[0]+" ~ "+dfc[2]+" ~ "+dfc[4]+"~"+dfc[5].Replace("'", "").Replace(" ", "")+
                                        " ~ "+dfc[9]+ " ~ [Carburant(" + dfc[11].Trim() + ")]]"
                                    }));
                                }
                            }
                            else
                            {
                                MessageBox.Show("Masina `" + dfc[6] + "` din raportul de alimentari nu are corespondent in baza!");
                            }

                        }
                    }
                    else
                    {
                        // Short lines can also carry the marker word or a "nr auto: " label, so
                        // both are checked here too.
                        if (format_ver == "" && line.ToLower().IndexOf("petromcard") > 0)
                        {
                            format_ver = "petrom";
                        }
                        else if (format_ver == "petrom" && line.ToLower().IndexOf("nr auto: ") >= 0)
                        {
                            nrmasina = line.Trim().Trim(new[] { '\t' }).Substring(line.Trim().Trim(new[] { '\t' }).IndexOf(": ") + 2);
                        }
                    }
                }
                // Rows added above live only in the list until the form closes and rewrites
                // bonuri.txt.
                vin.Close();
            }
        }

        /// <summary>
        /// Opens the caroil dialog with the owner's car names in its masina combo and, in its
        /// listView1, the same remote car/id pairs used by the import. A failure while fetching or
        /// parsing is shown as a message, and the dialog still opens with whatever rows were
        /// already added.
        /// </summary>
        private void xpButton5_Click(object sender, EventArgs e)
        {
            string masinile = "";
            caroil co = new caroil(this);

            for (int i = 0; i < parinte.masina.Items.Count; i++)
            {
                masinile = masinile + (masinile.Length > 0 ? "~" : "") + parinte.masina.Items[i].ToString();
                co.masina.Items.Add(parinte.masina.Items[i].ToString());
            }
            try
            {
                if (masinile.Length > 0)
                {
                    // Same response format as in the import: ';' separates entries, ',' separates
                    // the car from its ids, and '~' separates the ids.
                    string oillist = parinte.parinte.getPage("http://www.fleetvendor.example/demo/get_oil.php", "cars=" + masinile).Trim(new char[] {';'});
                    if (oillist.Length > 0)
                    {
                        string[] elem1 = oillist.Split(new[] { ';' }),
                            elem2;

                        for (int k = 0; k < elem1.Length; k++)
                        {
                            elem2 = elem1[k].Split(new[] { ',' });
                            if (elem2.Length == 2)
                            {
                                string[] elem3 = elem2[1].Split(new[] { '~' });
                                for (int m = 0; m < elem3.Length; m++)
                                {
                                    if (elem3[m].Length > 0)
                                    {
                                        co.listView1.Items.Add(new System.Windows.Forms.ListViewItem(new[]
                                                {elem2[0], elem3[m]}));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.ToString());
            } 
             
            co.ShowDialog();
        }

        /// <summary>
        /// Builds a per-car HTML report in temp/verbon.html and opens it in help2. For each car the
        /// rows are sorted by date, and each consecutive pair gives one table row with two
        /// consumption figures. The temp folder is not created here and must already exist.
        /// </summary>
        private void xpButton6_Click(object sender, EventArgs e)
        {
            // masini is a newline-framed list of distinct car names. Searching for "\n" + name +
            // "\n" matches whole names only, so with "\nAB\n" the name B is still added, giving
            // "\nAB\nB\n".
            string masini = "\n";
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                if (masini.IndexOf("\n" + listView1.Items[i].SubItems[1].Text + "\n") < 0)
                {
                    masini = masini + listView1.Items[i].SubItems[1].Text + "\n";
                }
            }
            // With no rows this yields a single empty name, so the report shows one heading and an
            // empty table.
            string[] masina = masini.Trim(new[] { '\n' }).Split(new[] { '\n' });

            string data = "\n";
            string[] dte = null;
            string vdata = "";
            string[] vdta = null, dta = null;
            string ora = "-", kilometraj = "-";

            using (StreamWriter vout = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "verbon.html"))
            {
                vout.WriteLine("<html><body>");
                vout.Flush();
                for (int i = 0; i < masina.Length; i++)
                {
                    // The headings go through setpagelang with index_limbaj, and the car name is
                    // HTML-encoded.
                    vout.WriteLine("<font size='5' color='red'><b>"+System.Net.WebUtility.HtmlEncode(masina[i])+"</b></font><br><table border='1'><tr><th>"+setpagelang("Interval", index_limbaj)+"</th><th>"+setpagelang("Consum conform bon", index_limbaj)+"</th>"+
                        "<th>"+setpagelang("Consum conform gps", index_limbaj)+"</th></tr>");
                    vout.Flush();
                    data = "\n";
                    for (int j = 0; j < listView1.Items.Count; j++)
                    {
                        if (masina[i] == listView1.Items[j].SubItems[1].Text)
                        {
                            data = data + listView1.Items[j].SubItems[0].Text + "\t" +
                            listView1.Items[j].SubItems[2].Text + "\t" + listView1.Items[j].SubItems[5].Text + "\t" +
                            listView1.Items[j].SubItems[4].Text + "\n";
                        }
                    }
                    dte = data.Trim(new[] { '\n' }).Split(new[] { '\n' });
                    // Exchange sort on the whole record string; because each record starts with a
                    // zero-padded year-month-day time, string order is time order.
                    for (int d = 0; d < dte.Length - 1; d++)
                    {
                        for (int f = d+1; f < dte.Length ; f++)
                        {
                            if (dte[d].CompareTo(dte[f])>0)
                            {
                                vdata = dte[d];
                                dte[d] = dte[f];
                                dte[f] = vdata;
                            }
                        }
                    }
                    // n records give n - 1 table rows, each pairing a receipt with the next one.
                    for (int j = 0; j < dte.Length - 1; j++)
                    {
                        dta = dte[j].Split(new[] { '\t' });
                        vdta = dte[j + 1].Split(new[] { '\t' });
                        kilometraj = "-"; ora = "-";
                        // Quantity of the later receipt per 100 units of odometer distance: 40
                        // with odometers 1000 and 1500 gives 40 * 100 / 500 = 8. A "-" or
                        // unparsable value throws and leaves "-"; equal odometers divide a double
                        // by zero, which gives infinity rather than an exception.
                        try { kilometraj = ((double.Parse(vdta[1]) * 100d) / (double.Parse(vdta[3]) - double.Parse(dta[3]))).ToString(); }
                        catch { }
                        try 
                        {
                            // Computed only when both receipts are marked full: the later quantity
                            // times 100000, divided by element 3 of what supra_consum returns for
                            // this car between the two dates, so 40 over 400000 gives 10. Any
                            // exception leaves "-".
                            if (dta[2] == "1" && vdta[2] == "1") 
                            { 
                                ora = ((double.Parse(vdta[1]) * 100000d) / parinte.parinte.supra_consum(masina[i], dta[0], vdta[0])[3]).ToString(); 
                            } 
                        }
                        catch { }
                        // Dates and figures are HTML-encoded, and the arrow between the two dates
                        // is written as entities.
                        vout.WriteLine("<tr><td>" + System.Net.WebUtility.HtmlEncode(dta[0]) + " &lt;-&gt; " + System.Net.WebUtility.HtmlEncode(vdta[0]) + "</td><td>" + System.Net.WebUtility.HtmlEncode(kilometraj) + "</td><td>" + System.Net.WebUtility.HtmlEncode(ora) + "</td></tr>");
                        vout.Flush();
                    }
                    vout.WriteLine("</table><br><br>");
                    vout.Flush();
                }
                vout.WriteLine("</body></html>"); vout.Flush();
                vout.Close();
            }
            help2 h2 = new help2();
            // The absolute local path is turned into a file URI by Uri and passed to the web view
            // as its source.
            h2.webView21.Source = new System.Uri(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "verbon.html");
            h2.Show(); 
        }
        #region Windows Form Designer generated code
        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Container components are released only when disposing is true, before the base form
            // disposes itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.xpButton3 = new Joaqs.UI.XpButton();
            this.xpButton4 = new Joaqs.UI.XpButton();
            this.xpButton5 = new Joaqs.UI.XpButton();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.xpButton6 = new Joaqs.UI.XpButton();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader7,
            this.columnHeader4,
            this.columnHeader6,
            this.columnHeader5});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 27);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(738, 238);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Data";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Masina";
            this.columnHeader2.Width = 120;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Alimentare";
            this.columnHeader3.Width = 120;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Suma";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Kilometraj";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Plin";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Alte informatii";
            this.columnHeader5.Width = 200;
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(0, 2);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(77, 22);
            this.xpButton1.TabIndex = 1;
            this.xpButton1.Text = "Add";
            this.xpButton1.UseVisualStyleBackColor = true;
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(80, 2);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(77, 22);
            this.xpButton2.TabIndex = 1;
            this.xpButton2.Text = "Edit";
            this.xpButton2.UseVisualStyleBackColor = true;
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // xpButton3
            // 
            this.xpButton3.Location = new System.Drawing.Point(160, 2);
            this.xpButton3.Name = "xpButton3";
            this.xpButton3.Size = new System.Drawing.Size(77, 22);
            this.xpButton3.TabIndex = 1;
            this.xpButton3.Text = "Del";
            this.xpButton3.UseVisualStyleBackColor = true;
            this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
            // 
            // xpButton4
            // 
            this.xpButton4.Location = new System.Drawing.Point(643, 2);
            this.xpButton4.Name = "xpButton4";
            this.xpButton4.Size = new System.Drawing.Size(94, 22);
            this.xpButton4.TabIndex = 2;
            this.xpButton4.Text = "Import";
            this.xpButton4.UseVisualStyleBackColor = true;
            this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
            // 
            // xpButton5
            // 
            this.xpButton5.Location = new System.Drawing.Point(549, 2);
            this.xpButton5.Name = "xpButton5";
            this.xpButton5.Size = new System.Drawing.Size(94, 22);
            this.xpButton5.TabIndex = 3;
            this.xpButton5.Text = "Car-Oil";
            this.xpButton5.UseVisualStyleBackColor = true;
            this.xpButton5.Click += new System.EventHandler(this.xpButton5_Click);
            // 
            // listView2
            // 
            this.listView2.BackColor = System.Drawing.Color.PapayaWhip;
            this.listView2.CheckBoxes = true;
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader9});
            this.listView2.FullRowSelect = true;
            this.listView2.GridLines = true;
            this.listView2.Location = new System.Drawing.Point(451, 2);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(91, 22);
            this.listView2.TabIndex = 26;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.Visible = false;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Car";
            this.columnHeader8.Width = 150;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Oil-car";
            this.columnHeader9.Width = 150;
            // 
            // xpButton6
            // 
            this.xpButton6.Location = new System.Drawing.Point(243, 2);
            this.xpButton6.Name = "xpButton6";
            this.xpButton6.Size = new System.Drawing.Size(168, 22);
            this.xpButton6.TabIndex = 27;
            this.xpButton6.Text = "Verificare bonuri";
            this.xpButton6.UseVisualStyleBackColor = true;
            this.xpButton6.Click += new System.EventHandler(this.xpButton6_Click);
            // 
            // Bonuri
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(738, 265);
            this.Controls.Add(this.xpButton6);
            this.Controls.Add(this.listView2);
            this.Controls.Add(this.xpButton5);
            this.Controls.Add(this.xpButton4);
            this.Controls.Add(this.xpButton3);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.listView1);
            this.Name = "Bonuri";
            this.Text = "Bonuri";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Bonuri_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
