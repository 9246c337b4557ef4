/*
 * Translates the form's visible texts by swapping exact string matches across controls, menu items
 * and list view column headers, using tab-separated tables in the config folder of the current
 * directory. setlanguage picks the source and target columns, either from the saved language
 * setting or from two language names passed in. It then feeds each table row to ProcessControls,
 * which walks the whole control tree. setlanguage clears afis first, and ProcessControls appends
 * to afis a report of controls whose new text no longer fits. The file also looks up single web
 * texts, gathers .tif names from a directory tree into georeze, and drives two check-all boxes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SELNODEX
{

    public partial class alte_rapoarte : System.Windows.Forms.Form
    {
        /// <summary>
        /// Walks ctrl depth first and replaces any Text equal to oldt; the match is exact and
        /// case-sensitive, so one call changes every control that carries the same text. Recursion
        /// runs on every child, including children whose own text matched.
        /// </summary>
        public void ProcessControls(System.Windows.Forms.Control ctrl, string oldt, string newt)
        {
            foreach (System.Windows.Forms.Control Control in ctrl.Controls)
            {
                if (Control.Text == oldt)
                {
                    Control.Text = newt;
                    // A control is logged when its width is less than the measured text width plus
                    // 2 pixels; each logged row holds name, type, text, current width and needed
                    // width, separated by tabs.
                    if (Control.Width < System.Windows.Forms.TextRenderer.MeasureText(Control.Text, Control.Font).Width + 2)
                    {
                        afis = afis + "\r\n" + Control.Name + "\t" + Control.GetType().ToString() + "\t" + Control.Text + "\t" + Control.Width.ToString() + "\t" + (System.Windows.Forms.TextRenderer.MeasureText(Control.Text, Control.Font).Width + 2).ToString();
                    }
                }
                // Menu items and column headers are not in Controls, so a type name check here and
                // below reaches them.
                if(Control.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    SetToolStripItems(((System.Windows.Forms.MenuStrip)Control).Items, oldt, newt);
                }
                if (Control.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (System.Windows.Forms.ColumnHeader ch in ((System.Windows.Forms.ListView)Control).Columns)
                    {
                        if (ch.Text == oldt)
                        {
                            ch.Text = newt;
                        }
                    }
                }
                ProcessControls(Control,oldt,newt);
                        }
                        }
        /// <summary>
        /// Recurses through the menu tree and examines only ToolStripMenuItem entries, so other
        /// item types and anything beneath them are passed over.
        /// </summary>
        void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (var item in dropDownItems)
                {
                    var ddi = item as ToolStripMenuItem;
                    if (ddi != null)
                    {

                        if (ddi.Text == oldt)
                        {
                            ddi.Text = newt;
                        }

                        if (ddi.HasDropDownItems)
                            SetToolStripItems(ddi.DropDownItems, oldt, newt);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop at this level and shows a message box; the calling
                // level goes on with its remaining items.
                MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With tip 0, oldL and newL are ignored and the target language comes from the settings
        /// file; any other tip translates from oldL to newL and does nothing when the two are
        /// equal.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            afis = "";
            if (tip == 0)
            {
                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + "\\" + "config" + "\\" + "setari_curente.txt"))
                {
                    System.IO.StreamReader file = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + "\\" + "config" + "\\" + "setari_curente.txt");
                    string ll = null;
                    while ((ll = file.ReadLine()) != null)
                    {
                        // The line must be longer than 8 characters, so "Limbaj:" followed by only
                        // one character is skipped; the value is whatever follows the first 7
                        // characters, trimmed of spaces and tabs.
                        if (ll.IndexOf("Limbaj:") == 0 && ll.Length > 8)
                        {
                            limbaj = ll.Substring(7).Trim().Trim('\t');
                            // Romanian is the text already on the form, so no table lookup is done
                            // for it.
                            if (limbaj != "romana")
                            {
                                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + "\\" + "config" + "\\" + "limbaje.txt"))
                                {
                                    System.IO.StreamReader file2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + "\\" + "config" + "\\" + "limbaje.txt");
                                    string ll2 = null;

                                    string[] a2 = null;
                                    while ((ll2 = file2.ReadLine()) != null)
                                    {
                                        // limbaje.txt rows are a number, a tab and a language
                                        // name; for the row "2\tenglish" with limbaj "english",
                                        // the index becomes 2. int.Parse throws if the first
                                        // column is not a number.
                                        a2 = ll2.Split('\t');
                                        if (a2.Length > 1 && a2[1] == limbaj)
                                        {
                                            index_limbaj = int.Parse(a2[0]);
                                            break;
                                        }
                                    }
                                    file2.Close();
                                }
                                // The index must be above zero, because index zero would map the
                                // source column onto itself.
                                if (index_limbaj > 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + "\\" + "config" + "\\" + "meniu.txt"))
                                {
                                    System.IO.StreamReader file3 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + "\\" + "config" + "\\" + "meniu.txt");
                                    string ll3 = null;
                                    string[] a3 = null;
                                    while ((ll3 = file3.ReadLine()) != null)
                                    {
                                        a3 = ll3.Split('\t');
                                        // Column 3 of a meniu.txt row holds the Romanian text and
                                        // column index + 3 holds the translation, so index 2 reads
                                        // column 5. Rows with fewer than index + 4 columns are skipped.
                                        if (a3.Length > index_limbaj + 3)
                                            ProcessControls(this, a3[3], a3[index_limbaj + 3]);
                                    }
                                    file3.Close();
                                }
                            }
                        }
                    }
                    file.Close();
                }

            }
            else
            {
                if (oldL != newL)
                {
                    if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + "\\" + "config" + "\\" + "limbaje.txt"))
                    {
                        System.IO.StreamReader file2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + "\\" + "config" + "\\" + "limbaje.txt");
                        string ll2 = null;

                        string[] a2 = null;
                        // -1 marks a language that was not found; unlike the tip 0 branch, index 0
                        // is accepted here and selects column 3.
                        int index_old_L = -1;
                        int index_new_L = -1;
                        while ((ll2 = file2.ReadLine()) != null)
                        {
                            a2 = ll2.Split('\t');
                            // Because of the else, a row that matches oldL is not tested against
                            // newL; since oldL differs from newL, no match is lost. If a name
                            // repeats, the last row wins.
                            if (a2.Length > 1 && a2[1] == oldL)
                            {
                                index_old_L = int.Parse(a2[0]);
                            }
                            else
                                if (a2.Length > 1 && a2[1] == newL)
                            {
                                index_new_L = int.Parse(a2[0]);
                            }
                        }
                        file2.Close();
                        // Both languages must be found, otherwise nothing on the form is changed.
                        if (index_old_L >= 0 && index_new_L >= 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + "\\" + "config" + "\\" + "meniu.txt"))
                        {
                            System.IO.StreamReader file3 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + "\\" + "config" + "\\" + "meniu.txt");
                            string ll3 = null;
                            string[] a3 = null;
                            while ((ll3 = file3.ReadLine()) != null)
                            {
                                a3 = ll3.Split('\t');
                                // The row must reach the higher of the two columns; with old index
                                // 1 and new index 2, column 4 text is replaced by column 5 text,
                                // and rows with fewer than 6 columns are skipped.
                                if (a3.Length > Math.Max(index_old_L, index_new_L) + 3)
                                    ProcessControls(this, a3[index_old_L + 3], a3[index_new_L + 3]);
                            }
                            file3.Close();
                        }
                    }
                    
                }
            }
        }
        /// <summary>
        /// Returns textul translated through webmen.txt, or textul unchanged when indlim is zero or
        /// less, the file is missing, or no row matches.
        /// </summary>
        internal string setpagelang(string textul, int indlim)
        {
            string r = textul;
                if (indlim > 0)
                {
                    if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + "\\" + "config" + "\\" + "webmen.txt"))
                    {
                        System.IO.StreamReader file = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + "\\" + "config" + "\\" + "webmen.txt");
                        string ll = null;
                        string[] valori;
                        while ((ll = file.ReadLine()) != null)
                        {
                            valori = ll.Split('\t');
                            // The first column is compared case-insensitively, and the first
                            // matching row ends the search even when it lacks column indlim.
                            if (textul.ToLower() == valori[0].ToLower())
                            {
                                if (valori.Length > indlim)
                                    r = valori[indlim];
                                break;
                            }
                        }
                        file.Close();
                    }
                }
            return r;

        }
        /// <summary>
        /// Recurses through targetDirectory and every subdirectory, listing files by extension tip,
        /// with "FP" mapped to the mas extension; only tif files add entries.
        /// </summary>
        public void ProcessDirectory(string targetDirectory, string tip, string masina)
        {
            string list_fis = "", list_fish = "";

            DirectoryInfo d = new DirectoryInfo(targetDirectory);
            foreach (var file in d.GetFiles("*." + (tip == "FP" ? "mas" : $"{tip}")))
            {
                switch (tip)
                {
                    case "tif":
                        // Each entry is the parent folder name, a tab and the file name without
                        // ".tif", and entries are joined by semicolons; a file zoneA\map1.tif
                        // gives "zoneA\tmap1".
                        list_fis = $"{list_fis}{(list_fis.Length > 0 ? ";" : "")}{System.Convert.ToString(file.Directory).Substring(System.Convert.ToString(file.Directory).LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1)}\t{file.Name.Replace(".tif", "")}";
                        break;
                }
            }
            // Each directory's entries are appended to georeze with a semicolon separator, so
            // results build up across calls; this method never clears georeze.
            if (list_fis.Length > 0) georeze += georeze.Length > 0 ? $";{list_fis}" : $"{list_fis}";
            if (list_fish.Length > 0) georezeh += georezeh.Length > 0 ? $";{list_fish}" : $"{list_fish}";

            foreach (string directory in Directory.GetDirectories(targetDirectory))
                    ProcessDirectory(directory, tip, masina);
        }

        /// <summary>
        /// Checks or unchecks every item in points_car to match checkBox1.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                for (int i = 0; i < points_car.Items.Count; i++)
                    points_car.Items[i].Checked = true;
            }
            else
            {
                for (int i = 0; i < points_car.Items.Count; i++)
                    points_car.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// Checks or unchecks every item in zile to match checkBox2.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox2.Checked)
            {
                for (int i = 0; i < zile.Items.Count; i++)
                    zile.Items[i].Checked = true;
            }
            else
            {
                for (int i = 0; i < zile.Items.Count; i++)
                    zile.Items[i].Checked = false;
            }
        }

    }


}
