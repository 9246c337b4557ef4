/*
 * Helpers for the main form cover several jobs. They translate the interface from tab-separated
 * files under config, turn a page phrase into a chosen language, and send HTTP requests that
 * return either the response text or a small HTML error page. They also append to log files, solve
 * linear programs with a two-phase revised simplex, and do small date sums. Translation works
 * through setlanguage: it reads the language list and text table, then calls ProcessControls and
 * SetToolStripItems for each row. setlanguage sets index_limbaj, which getPage later passes to
 * setpagelang to choose the language of its error text. Every file path is built from the current
 * working directory, so changing that directory changes which config, temp and log files are used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Drawing.Printing;
using AxShockwaveFlashObjects;
using Joaqs.UI;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace SELNODEX
{
    public partial class Form1 : Form
    {
        #region QuabeRo

        /// <summary>
        /// Replaces oldt with newt in the text of ctrl, of every child control at any depth, of the
        /// items of any MenuStrip found, and of ListView column headers. Each child is checked
        /// twice: once in the loop below and once as the root of its own recursive call. Only the
        /// check in the loop records a control whose text no longer fits.
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            // The root is compared here as well as its children, so the call made on the form
            // itself also renames the form's caption.
            if (ctrl.Text == oldt)
            {
                ctrl.Text = newt;

            }

            // Texts are matched exactly, including case and spaces; any difference leaves a
            // control unchanged.
            foreach (Control c in ctrl.Controls)
            {
                if (c.Text == oldt)
                {
                    c.Text = newt;
                    // The needed width is the rendered width of the new text plus 2 pixels. For
                    // example, a 60-pixel-wide button whose new text measures 70 needs 72, so it
                    // fails the test and a row "name, type, text, 60, 72" (tab-separated) is added
                    // to afis.
                    if (c.Width < TextRenderer.MeasureText(c.Text, c.Font).Width + 2)
                        afis += "\r\n" + c.Name + "\t" + c.GetType().ToString() + "\t" + c.Text + "\t" + c.Width.ToString() + "\t" + (TextRenderer.MeasureText(c.Text, c.Font).Width + 2).ToString();

                }


                // The test matches any type whose full name contains "menustrip" in any case, and
                // then casts the control to MenuStrip.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                    SetToolStripItems(((MenuStrip)c).Items, oldt, newt);

                // Column headers are not in the Controls collection, so they are changed here.
                // Matching is by the same full-type-name test used for menus.
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader ch in ((ListView)c).Columns)
                        if (ch.Text == oldt)
                            ch.Text = newt;

                }



                // Recursion reaches nested containers such as panels and tab pages.
                ProcessControls(c, oldt, newt);

            }

        }

        /// <summary>
        /// Walks a menu item collection and everything below it, replacing oldt with newt. Items
        /// that are not ToolStripMenuItem, such as separators, are skipped along with any items
        /// beneath them.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            // Each level of recursion has its own try. An exception stops only the collection
            // where it happened; the caller's loop carries on with its next item.
            try
            {
                foreach (var item in dropDownItems)
                {
                    // as gives null for non-menu items instead of throwing.
                    ToolStripMenuItem asMenuitemsub = item as ToolStripMenuItem;
                    if (asMenuitemsub != null)
                    {
                        if (asMenuitemsub.Text == oldt)
                        {
                            asMenuitemsub.Text = newt;
                        }


                        // Check if sub-item has drop down items.
                        if (asMenuitemsub.HasDropDownItems)
                        {
                            SetToolStripItems(asMenuitemsub.DropDownItems, oldt, newt);
                        }
                    }

                }
            }
            catch(Exception bad)
            {
                // The error is shown to the user and not rethrown, so translation goes on with the
                // other menus.
                MessageBox.Show(bad.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// With tip 0, the current language is read from settings and the interface is translated
        /// from the Romanian base texts. With any other tip, the interface is translated straight
        /// from oldL to newL, and nothing happens when they are equal. afis is cleared first, so
        /// afterwards it lists only the controls that overflowed during this call.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            //0 -> strarare aplicatie
            //1 -> selectie limba

            this.afis = "";
            if (tip == 0)
            {
                // A missing settings file leaves the interface and index_limbaj untouched.
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "setari_curente.txt"))
                {
                    StreamReader streamReader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "setari_curente.txt");
                    string text;
                    while ((text = streamReader.ReadLine()) != null) //setari
                    {
                        // The line must start with "Limbaj:" and hold at least two more
                        // characters, so "Limbaj:" followed by a single character is ignored.
                        if (text.IndexOf("Limbaj:") == 0 && text.Length > 8)
                        {
                            // The value is taken from offset 7, just after the colon, with spaces
                            // and tabs trimmed from both ends.
                            this.limbaj = text.Substring(7).Trim().Trim(new char[]
                            {
                            '\t'
                            });
                            // Romanian is the base language of the texts, so no replacement is
                            // needed for it.
                            if (this.limbaj != "romana")
                            {
                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt"))
                                {
                                    StreamReader streamReader2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                                    string text2;
                                    while ((text2 = streamReader2.ReadLine()) != null) //limbaje
                                    {
                                        string[] array = text2.Split(new char[]
                                        {
                                            '\t'
                                        });
                                        // Each language row holds a numeric index in column 0 and
                                        // a name in column 1. int.Parse throws on an index that is
                                        // not a number. If no name matches, index_limbaj keeps
                                        // whatever value it had before.
                                        if (array.Length > 1 && array[1] == this.limbaj)
                                        {
                                            // The first matching row wins.
                                            this.index_limbaj = int.Parse(array[0]);
                                            break;
                                        }
                                    }
                                    streamReader2.Close();
                                }
                                // An index of 0 or below skips translation.
                                if (this.index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt"))
                                {
                                    StreamReader streamReader3 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                                    string text3;
                                    while ((text3 = streamReader3.ReadLine()) != null) //meniu
                                    {
                                        string[] array2 = text3.Split(new char[]
                                        {
                                            '\t'
                                        });
                                        // Column 3 of each text row holds the base text, and
                                        // column index+3 holds the translation. For example, with
                                        // index_limbaj 2 a row needs at least 6 columns, and
                                        // column 3 is replaced by column 5. Rows are applied in
                                        // file order, so a translated text equal to the source of
                                        // a later row is replaced again.
                                        if (array2.Length > this.index_limbaj + 3) this.ProcessControls(this, array2[3], array2[this.index_limbaj + 3]);
                                    }
                                    streamReader3.Close();
                                }
                            }
                        }
                    }
                    streamReader.Close();
                }
            }
            else if (oldL != newL)
            {
                // Without the language list nothing changes, and index_limbaj stays as it was.
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt"))
                {
                    StreamReader streamReader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                    string text;
                    int num = -1;
                    int num2 = -1;
                    // The whole list is read so that both indices can be found in one pass. For a
                    // duplicated name, the last matching row wins.
                    while ((text = streamReader.ReadLine()) != null)
                    {
                        string[] array3 = text.Split(new char[]
                        {
                                '\t'
                        });
                        if (array3.Length > 1 && array3[1] == oldL)
                        {
                            num = int.Parse(array3[0]);
                        }
                        else
                        {
                            // index_limbaj is set as soon as newL is found, even when oldL is
                            // missing and no text gets replaced.
                            if (array3.Length > 1 && array3[1] == newL)
                            {
                                num2 = int.Parse(array3[0]);
                                this.index_limbaj = num2;
                            }
                        }
                    }
                    streamReader.Close();
                    // An index of 0 counts as valid here, unlike the startup path, so column 3
                    // itself can act as the old or new language.
                    if (num >= 0 && num2 >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt"))
                    {
                        StreamReader streamReader2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                        string text2;
                        while ((text2 = streamReader2.ReadLine()) != null)
                        {
                            string[] array4 = text2.Split(new char[]
                            {
                                '\t'
                            });
                            // The row must reach the larger of the two columns. For example, old
                            // index 1 and new index 2 need more than 5 columns, and column 4 is
                            // replaced by column 5.
                            if (array4.Length > Math.Max(num, num2) + 3) this.ProcessControls(this, array4[num + 3], array4[num2 + 3]);
                        }
                        streamReader2.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Looks up textul case-insensitively in column 0 of config/webmen.txt and returns column
        /// indlim of the first matching row. indlim 0 or a missing file returns textul unchanged.
        /// A matched row with no column indlim also returns textul unchanged.
        /// </summary>
        internal string setpagelang(string textul, int indlim)
        {
            string result = textul;
            if (indlim > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "webmen.txt"))
            {
                StreamReader streamReader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "webmen.txt");
                string text;
                while ((text = streamReader.ReadLine()) != null)
                {
                    // Split always yields at least one element, so array[0] exists even on an
                    // empty line, whose key is then empty.
                    string[] array = text.Split(new char[]
                    {
                        '\t'
                    });
                    if (textul.ToLower() == array[0].ToLower())
                    {
                        // With indlim 2, a row "key, A, B" returns B. A row with only two columns
                        // matches but leaves textul unchanged, and the search still stops there.
                        if (array.Length > indlim) result = array[indlim];
                        break;
                    }
                }
                streamReader.Close();
            }
            return result;
        }

        /// <summary>
        /// POSTs the file at logpath/file to url and returns the server's reply decoded as UTF-8.
        /// Network and file errors are not caught here and reach the caller.
        /// </summary>
        private string UploadFilesToRemoteUrl(string url, string file, string logpath)
        {
            WebClient webClient = new WebClient();
            webClient.Headers.Add("Content-Type", "binary/octet-stream");
            // The path is built by joining logpath and file with the platform separator, so
            // logpath should not end with one.
            byte[] array = webClient.UploadFile(url, "POST", logpath + Path.DirectorySeparatorChar.ToString() + file);
            return Encoding.UTF8.GetString(array, 0, array.Length);
        }

        /// <summary>
        /// Builds an empty ListView with nrcoloane blank column headers. 0 gives no columns, and a
        /// negative count throws OverflowException when the array is created.
        /// </summary>
        public ListView genereazalista(int nrcoloane)
        {
            ListView listView = new ListView();
            ColumnHeader[] array = new ColumnHeader[nrcoloane];
            for (int i = 0; i < nrcoloane; i++)
                array[i] = new ColumnHeader();

            listView.Columns.AddRange(array);
            return listView;
        }

        //temporar
        public System.DateTime FromUniversalTime(DateTime UTCtime)
        {
            // ToUniversalTime on a value whose Kind is Utc returns it unchanged, so such input
            // never matches and always gets 3 hours added. For Local or Unspecified input, the
            // machine's offset decides. Under offset +2, 10:00 becomes 12:00, converts back to
            // 10:00, matches, and 12:00 is returned. Under any other offset the result is input
            // plus 3 hours.
            if ((UTCtime.AddHours(2).ToUniversalTime()) == UTCtime)
            {
                return UTCtime.AddHours(2);
            }
            else
            {
                return UTCtime.AddHours(3);
            }
        }

        /// <summary>
        /// Adds mesaj as one line to temp/logdisp.txt, creating the file if it does not exist. The
        /// temp directory must already exist, or the writer throws DirectoryNotFoundException.
        /// </summary>
        internal void puneinlogdispecer(string mesaj)
        {
            if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "logdisp.txt"))
            {
                using (StreamWriter streamWriter = File.AppendText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "logdisp.txt"))
                {
                    streamWriter.WriteLine(mesaj);
                    streamWriter.Flush();
                    streamWriter.Close();
                    return;
                }
            }
            // Reached only when the file is missing, because the append branch returns.
            using (StreamWriter streamWriter2 = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "logdisp.txt"))
            {
                streamWriter2.WriteLine(mesaj);
                streamWriter2.Flush();
                streamWriter2.Close();
            }
        }


        /// <summary>
        /// Same as puneinlogdispecer but writes to temp/log.txt.
        /// </summary>
        internal void puneinlog(string mesaj)
        {
            if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "log.txt"))
            {
                using (StreamWriter streamWriter = File.AppendText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "log.txt"))
                {
                    streamWriter.WriteLine(mesaj);
                    streamWriter.Flush();
                    streamWriter.Close();
                    return;
                }
            }
            using (StreamWriter streamWriter2 = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "log.txt"))
            {
                streamWriter2.WriteLine(mesaj);
                streamWriter2.Flush();
                streamWriter2.Close();
            }
        }

        /// <summary>
        /// Runs revisedSimplex on a fixed production problem and shows the result in message boxes.
        /// Row 0 holds the profits 0.42 and 0.35 of two products. Rows 1 to 3 hold a resource limit
        /// in column 0, the usage of each product, and a unit slack column.
        /// </summary>
        public void test()
        {
            int m = 5;
            int n = 3;
            double epsilon =1E-05;
            int[] array = new int[n + 3];
            double[,] ta = new double[,]
            {
                {
                    0.0,
                    0.42,
                    0.35,
                    0.0,
                    0.0,
                    0.0
                },
                {
                    100.0,
                    6.0,
                    0.0,
                    1.0,
                    0.0,
                    0.0
                },
                {
                    60.0,
                    2.0,
                    7.0,
                    0.0,
                    1.0,
                    0.0
                },
                {
                    90.0,
                    2.0,
                    3.0,
                    0.0,
                    0.0,
                    1.0
                }
            };
            // The arguments are passed as (m, n), which fill the solver's (n, m) parameters: 5
            // variables and 3 constraints. array must have n+3 = 6 slots, because the solver
            // writes the basis in slots 1 to 3 and its two flags in slots 4 and 5.
            double[,] array2 = this.revisedSimplex(true, m, n, ta, epsilon, array);
            MessageBox.Show("Problema de productie(profit maxim).");
            // Row n+1 carries the infeasibility flag and row n+2 the unboundedness flag, each in
            // column 1.
            if (array2[n + 1, 1] > 0.0)
            {
                MessageBox.Show("Fara solutii admisibile.");
                return;
            }
            if (array2[n + 2, 1] > 0.0)
            {
                MessageBox.Show("Optim infinit.");
                return;
            }
            MessageBox.Show("Solutie optima finita.");
            // Each constraint row i reports the index of its basic variable in column 1 and that
            // variable's value in column 0.
            for (int i = 1; i <= n; i++)
            {
                MessageBox.Show("x" + array2[i, 1] + "=" + array2[i, 0]);
            }
            // Row 0, column 0 holds the optimal objective, with its sign restored by the solver
            // for maximisation.
            MessageBox.Show("Valoarea solutiei optime: " + array2[0,0].ToString());
        }

        /// <summary>
        /// Two-phase revised simplex over a, laid out as (m+1) by (n+1): row 0 holds the costs,
        /// column 0 the right-hand sides, and rows 1 to m the constraint coefficients of variables
        /// 1 to n. The starting basis is artificial variables n+1 to n+m. basicvar needs at least
        /// m+3 slots. a is changed in place: the right-hand sides become the final basic values,
        /// and a[0,0] becomes the objective once an optimum is reached. The cost row is negated and
        /// then restored.
        /// </summary>
        public double[,] revisedSimplex(bool maximize, int n, int m, double[,] a, double epsilon, int[] basicvar)
        {
            int num3;
            int num7;
            int num11 = 0;
            // array holds the cost row and array2 the phase-1 row. array3 holds the basic values,
            // with the objective in slot m+1 and the phase-1 objective in slot m+2. array4 is the
            // entering column. array5 is the basis inverse extended by the two objective rows.
            double[] array = new double[n + 1];
            double[] array2 = new double[n + 1];
            double[] array3 = new double[m + 3];
            double[] array4 = new double[m + 3];
            double[,] array5 = new double[m + 3, m + 3];
            double[,] array6 = new double[m + 3, 2];
            // Maximisation is solved as minimisation of the negated costs.
            if (maximize)
            {
                for (num7 = 1; num7 <= n; num7++)
                {
                    a[0, num7] = -a[0, num7];
                }
            }
            double num9;
            double num12;
            bool flag = false;
            bool flag2 = false;
            // num5 is the last active row: m+2 during phase 1 and m+1 in phase 2. num4 first
            // indexes the objective slot and later holds the entering column. flag3 is true while
            // phase 1 is running.
            int num8 = m + 2;
            int num5 = m + 2;
            bool flag3 = true;
            int num4 = m + 1;
            // Each phase-1 cost is minus the column's sum over the constraint rows. For example,
            // the column (6, 2, 2) in the demo gets -10.
            for (num7 = 1; num7 <= n; num7++)
            {
                array[num7] = a[0, num7];
                num9 = 0.0;
                for (num3 = 1; num3 <= m; num3++)
                {
                    num9 -= a[num3, num7];
                }
                array2[num7] = num9;
            }
            num9 = 0.0;
            for (num3 = 1; num3 <= m; num3++)
            {
                basicvar[num3] = n + num3;
                array3[num3] = a[num3, 0];
                num9 -= a[num3, 0];
            }
            array3[num4] = 0.0;
            array3[num8] = num9;
            // The inverse starts as the identity for the artificial basis plus the two objective
            // rows.
            for (num3 = 1; num3 <= num8; num3++)
            {
                for (num7 = 1; num7 <= num8; num7++)
                {
                    array5[num3, num7] = 0.0;
                }
                array5[num3, num3] = 1.0;
            }
            bool flag5 = true;
            do
            {
                // Once the phase-1 objective reaches zero within epsilon, the artificials are out
                // and pricing switches to the real cost row, for good.
                if (array3[num8] >= -epsilon & flag3)
                {
                    flag3 = false;
                    num5 = m + 1;
                }
                num12 = 0.0;
                // The reduced cost of column j is row num5 of the inverse times the column
                // extended by its cost and phase-1 entries. num12 starts at 0, so only a strictly
                // negative value can choose an entering column, and ties keep the lowest j.
                for (num7 = 1; num7 <= n; num7++)
                {
                    num9 = array5[num5, m + 1] * array[num7] + array5[num5, m + 2] * array2[num7];
                    for (num3 = 1; num3 <= m; num3++)
                    {
                        num9 += array5[num5, num3] * a[num3, num7];
                    }
                    if (num12 > num9)
                    {
                        num12 = num9;
                        num4 = num7;
                    }
                }
                // No column improves the objective by more than epsilon. In phase 1 that leaves a
                // positive artificial sum, which means no feasible solution; in phase 2 it means
                // an optimum.
                if (num12 > -epsilon)
                {
                    flag5 = false;
                    if (flag3)
                    {
                        flag = true;
                    }
                    else
                    {
                        a[0, 0] = -array3[num5];
                    }
                }
                else
                {
                    // The entering column is computed for the objective rows as well, so their
                    // values are updated by the same pivot.
                    for (num3 = 1; num3 <= num5; num3++)
                    {
                        num9 = array5[num3, m + 1] * array[num4] + array5[num3, m + 2] * array2[num4];
                        for (num7 = 1; num7 <= m; num7++)
                        {
                            num9 += array5[num3, num7] * a[num7, num4];
                        }
                        array4[num3] = num9;
                    }
                    bool flag4 = true;
                    // Ratio test: only entries of at least epsilon count, and strict < keeps the
                    // first row among ties. For example, values 100, 60, 90 over entries 6, 2, 2
                    // give ratios 16.7, 30 and 45, so row 1 leaves.
                    for (num3 = 1; num3 <= m; num3++)
                    {
                        if (array4[num3] >= epsilon)
                        {
                            num9 = array3[num3] / array4[num3];
                            if (flag4 || num9 < num12)
                            {
                                num12 = num9;
                                num11 = num3;
                            }
                            flag4 = false;
                        }
                    }
                    // No positive entry means the entering variable can grow without limit, so the
                    // objective is unbounded.
                    if (flag4)
                    {
                        flag2 = true;
                        flag5 = false;
                    }
                    else
                    {
                        // Only columns 1 to m of the inverse are updated. Its columns for the two
                        // objective rows stay unit vectors, because those rows never leave the
                        // basis.
                        basicvar[num11] = num4;
                        num9 = 1.0 / array4[num11];
                        for (num7 = 1; num7 <= m; num7++)
                        {
                            array5[num11, num7] = array5[num11, num7] * num9;
                        }
                        // The loop visits every active row except the pivot row. For example, with
                        // pivot row 3 and num5 4, num3 runs 1, 2, then jumps by 2 to 4.
                        num3 = ((num11 != 1) ? 1 : 2);
                        do
                        {
                            num9 = array4[num3];
                            // Each basic value drops by the step length times its entry in the
                            // entering column, which is standard pivot elimination.
                            array3[num3] -= num12 * num9;
                            for (num7 = 1; num7 <= m; num7++)
                            {
                                array5[num3, num7] -= array5[num11, num7] * num9;
                            }
                            num3 += ((num3 != num11 - 1) ? 1 : 2);
                        }
                        while (num3 <= num5);
                        // The entering variable takes the step length as its value.
                        array3[num11] = num12;
                    }
                }
            }
            while (flag5);
            // The flags go after the basis slots so the caller can read them from the result.
            basicvar[m + 1] = (flag ? 1 : 0);
            basicvar[m + 2] = (flag2 ? 1 : 0);
            for (num3 = 1; num3 <= m; num3++)
            {
                a[num3, 0] = array3[num3];
            }
            // The costs are restored, and the objective's sign is flipped back whether or not an
            // optimum was found.
            if (maximize)
            {
                for (int num16 = 1; num16 <= n; num16++)
                {
                    a[0, num16] = -a[0, num16];
                }
                a[0, 0] = -a[0, 0];
            }
            // The result is an (m+3) by 2 table. Rows 0 to m hold a value and a basicvar entry,
            // with row 0 taking basicvar[0] from the caller. Rows m+1 and m+2 hold the infeasible
            // and unbounded flags in column 1.
            array6[m + 1, 0] = 0.0;
            array6[m + 1, 1] = (double)basicvar[m + 1];
            array6[m + 2, 0] = 0.0;
            array6[m + 2, 1] = (double)basicvar[m + 2];
            for (int num17 = 0; num17 <= m; num17++)
            {
                array6[num17, 0] = a[num17, 0];
                array6[num17, 1] = (double)basicvar[num17];
            }
            return array6;
        }

        /// <summary>
        /// DateTime comparison uses ticks only and ignores Kind. On equal values date1 is returned.
        /// </summary>
        public DateTime mintime(DateTime date1, DateTime date2)
        {
            if (date1 <= date2)
                return date1;
            else
                return date2;
        }

        /// <summary>
        /// On equal values date2 is returned.
        /// </summary>
        public DateTime maxtime(DateTime date1, DateTime date2)
        {
            if (date1 <= date2)
                return date2;
            else
                return date1;
        }

        /// <summary>
        /// Sends payload to url as a form-encoded POST over TLS 1.2 and returns the body decoded as
        /// UTF-8. A null payload sends an empty body with the default method. Any exception is
        /// returned as a small HTML page holding the exception text, not thrown.
        /// </summary>
        public string postPageSecure(string url, string payload)
        {
            WebResponse webResponse = null;
            string text = "";
            string result;
            try
            {
                // These ServicePointManager settings are process-wide and stay in force for every
                // later request, including those from getPage.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                WebRequest webRequest = WebRequest.Create(url);
                webRequest.ContentType = "application/x-www-form-urlencoded";
                StringBuilder stringBuilder = new StringBuilder();
                char[] array = new char[]
                {
                    '?',
                    '=',
                    '&'
                };
                // An empty, non-null payload still switches the method to POST, but the loop below
                // writes no bytes.
                if (payload != null)
                {
                    webRequest.Method = "POST";
                    int num = 0;
                    // Each run of text between ?, = and & is URL-encoded, and the delimiters are
                    // kept as they are. For example, "a=b c&d=e" becomes "a=b+c&d=e".
                    while (num < payload.Length)
                    {
                        int num2 = payload.IndexOfAny(array, num);
                        if (num2 == -1)
                        {
                            stringBuilder.Append(HttpUtility.UrlEncode(payload.Substring(num, payload.Length - num)));
                            break;
                        }
                        stringBuilder.Append(HttpUtility.UrlEncode(payload.Substring(num, num2 - num)));
                        stringBuilder.Append(payload.Substring(num2, 1));
                        num = num2 + 1;
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(stringBuilder.ToString());
                    webRequest.ContentLength = (long)bytes.Length;
                    Stream requestStream = webRequest.GetRequestStream();
                    requestStream.Write(bytes, 0, bytes.Length);
                    requestStream.Close();
                }
                else
                {
                    webRequest.ContentLength = 0L;
                }
                // HTTP error statuses throw here and end up in the catch.
                webResponse = webRequest.GetResponse();
                Stream responseStream = webResponse.GetResponseStream();
                Encoding encoding = Encoding.GetEncoding("UTF-8");
                StreamReader streamReader = new StreamReader(responseStream, encoding);
                // The response is read in 256-character chunks until Read returns 0.
                char[] value = new char[256];
                int num3 = streamReader.Read(value, 0, 256);
                while (num3 > 0)
                {
                    string str = new string(value, 0, num3);
                    text += str;
                    num3 = streamReader.Read(value, 0, 256);
                }
            }
            catch (Exception ex)
            {
                // This message is always the fixed Romanian text, unlike the translated one in
                // getPage.
                text = "<html><body>\r\n" + ex.ToString() + "\r\n" + "Eroare de transmisie" + "</body></html>";
            }
            finally
            {
                // The response is closed on both success and failure.
                if (webResponse != null)
                {
                    webResponse.Close();
                }
            }
            result = text;
            return result;
        }

        /// <summary>
        /// Sends payload as a form-encoded POST, or a request with an empty body when payload is
        /// null or empty. It uses the proxy and credentials held in the form's fields and returns
        /// the response text. Errors come back as an HTML page with a shortened exception text and
        /// a message translated through index_limbaj.
        /// </summary>
        public string getPage(string url, string payload)
        {
            WebResponse webResponse = null;
            string text = "";
            try
            {
                // This process-wide setting stays in force for later requests.
                ServicePointManager.Expect100Continue = false;
                WebRequest webRequest = WebRequest.Create(url);

                // Both host and port must be set, and a port that is not a number makes int.Parse
                // throw into the catch.
                if (this.sproxy.Length > 0 && this.sport.Length > 0)
                {
                    WebProxy proxy = new WebProxy(this.sproxy, int.Parse(this.sport));
                    webRequest.Proxy = proxy;
                }

                // Default Windows credentials go to whichever proxy is in use, and are replaced
                // below when a user and password are both set.
                webRequest.Proxy.Credentials = CredentialCache.DefaultCredentials;

                if (this.suser.Length > 0 && this.spass.Length > 0)
                {
                    ICredentials credentials = new NetworkCredential(this.suser, this.spass);
                    webRequest.Proxy.Credentials = credentials;
                }

                webRequest.ContentType = "application/x-www-form-urlencoded";
                StringBuilder stringBuilder = new StringBuilder();
                char[] array = new char[]
                {
                    '?',
                    '=',
                    '&'
                };
                // Unlike postPageSecure, an empty string is treated like null.
                if (payload != null && payload != "")
                {
                    webRequest.Method = "POST";
                    int num = 0;
                    while (num < payload.Length)
                    {
                        int num2 = payload.IndexOfAny(array, num);
                        if (num2 == -1)
                        {
                            stringBuilder.Append(HttpUtility.UrlEncode(payload.Substring(num, payload.Length - num)));
                            break;
                        }
                        stringBuilder.Append(HttpUtility.UrlEncode(payload.Substring(num, num2 - num)));
                        stringBuilder.Append(payload.Substring(num2, 1));
                        num = num2 + 1;
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(stringBuilder.ToString());
                    webRequest.ContentLength = (long)bytes.Length;
                    Stream requestStream = webRequest.GetRequestStream();
                    requestStream.Write(bytes, 0, bytes.Length);
                    requestStream.Close();
                }
                else
                {
                    webRequest.ContentLength = 0L;
                }
                webResponse = webRequest.GetResponse();
                Stream responseStream = webResponse.GetResponseStream();
                Encoding encoding = Encoding.GetEncoding("UTF-8");
                StreamReader streamReader = new StreamReader(responseStream, encoding);
                char[] value = new char[256];
                int num3 = streamReader.Read(value, 0, 256);
                while (num3 > 0)
                {
                    string str = new string(value, 0, num3);
                    text += str;
                    num3 = streamReader.Read(value, 0, 256);
                }


            }
            catch (Exception ex)
            {
                // Everything after the last " in " up to and including the last backslash is
                // removed, so "at X in C:\a\b.cs" becomes "at X in b.cs". Nothing is removed when
                // either marker is missing or the backslash comes first.
                string errwin = ex.ToString();
                int inIndex = errwin.LastIndexOf(" in ");
                int slashIndex = errwin.LastIndexOf("\\");
                if (inIndex >= 0 && slashIndex - inIndex - 3 > 0)
                    errwin = errwin.Remove(inIndex + 4, slashIndex - inIndex - 3);
                // The message is looked up in config/webmen.txt for the current language, falling
                // back to the Romanian text.
                text = "<html><body>\r\n" + errwin + "\r\n" + this.setpagelang("Eroare de transmisie", this.index_limbaj) + "</body></html>";
            }
            finally
            {
                if (webResponse != null)
                {
                    webResponse.Close();
                }
            }


            return text;
        }

        /// <summary>
        /// Returns the seconds, including any fraction, from 1970-01-01 to the parsed date.
        /// </summary>
        internal double unixtimestamp(string datamysql)
        {
             System.DateTime dataout = StringMySQLToDateTime(datamysql);

            // Subtraction ignores Kind, so the count is measured in whatever time zone the parsed
            // value expresses.
            return (dataout - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        #endregion

    }
}
