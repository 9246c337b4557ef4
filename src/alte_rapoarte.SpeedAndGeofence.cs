/*
 * Partial form code behind several reports: a per-vehicle speed profile split into stationary time
 * and 10 km/h bands, a geofence in/out report, and viewing of saved dispatch reports, plus
 * select-all checkboxes and an HTTP file upload helper. The multi-day speed report in
 * xpButton15_Click steps DayPicker through the chosen range and calls raport_viteza_zi once per
 * day. That method reads per-vehicle text files under date/, uses regvit as scratch, and leaves
 * its results in dailyResultsListView. The collected values become an HTML page written under
 * temp/ and shown in a help2 window. The geofence button fills geofenceResultListView from
 * parinte's calculations, and double-clicking one of its rows summarizes that row's detail through
 * totaluri_geof. Double-clicking listView5 loads a saved file into listView6, and double-clicking
 * there fills an MR from that row's packed values.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Text;
using System.Data;

namespace SELNODEX
{
    public partial class alte_rapoarte : Form
    {
        /// <summary>
        /// Posts the file at logpath joined with file to url and returns the server's reply decoded
        /// as UTF-8 text. The caller passes the folder and the file name separately, and the
        /// directory separator is added here. Errors from the upload are not caught, so they reach
        /// the caller.
        /// </summary>
        string UploadFilesToRemoteUrl(string url, string file, string logpath)
        {
            using (var wb = new WebClient())
            {
                wb.Headers.Add("Content-Type", "binary/octet-stream");
                byte[] responses = wb.UploadFile(url, "POST", logpath + Path.DirectorySeparatorChar.ToString() + file);
                string i = Encoding.UTF8.GetString(responses, 0, responses.Length);
                return i;
            }
        }
        

        /// <summary>
        /// Mirrors this checkbox onto every item of lista_actiuni: checking it ticks all actions,
        /// and clearing it unticks all of them.
        /// </summary>
        private void checkBox8_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox8.Checked)
            {
                for (int i = 0; i < lista_actiuni.Items.Count; i++)
                {
                    lista_actiuni.Items[i].Checked = true;
                }
            }
            else
            {
                for (int i = 0; i < lista_actiuni.Items.Count; i++)
                {
                    lista_actiuni.Items[i].Checked = false;
                }
            }
        }

        private void listView5_DoubleClick(object sender, EventArgs e)
        {

            // Acts only when exactly one row is selected. Column 0 is both the name shown in
            // label42 and the file name, and only rows whose column 1 reads "OK" are loaded.
            if (listView5.SelectedItems.Count == 1)
            {
                listView6.Items.Clear();
                label42.Text = listView5.SelectedItems[0].SubItems[0].Text;

                if (listView5.SelectedItems[0].SubItems[1].Text == "OK")
                {
                    // The file is disper/rapdisp/<name>.txt under the current directory. listView6
                    // was cleared above, so selecting a row without "OK" leaves it empty.
                    StreamReader cititor = File.OpenText((Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "disper" + Path.DirectorySeparatorChar.ToString() + "rapdisp" + Path.DirectorySeparatorChar.ToString() + listView5.SelectedItems[0].SubItems[0].Text + ".txt"));
                    string linie;

                    while ((linie = cititor.ReadLine()) != null)
                    {
                        string[] linie_split = linie.Split(new char[] { '\t' });
                        // Only lines with exactly four tab fields are used, and only if their
                        // fourth field splits on '&' into exactly eight parameters; any other line
                        // is skipped silently. The row gets field 1, parameter 4 without its
                        // "nume=" prefix, and parameter 5 whole, whose "motiv=" prefix
                        // listView6_DoubleClick strips later.
                        if (linie_split.Length == 4)
                        {
                            string[] url_split=linie_split[3].Split(new char[] {'&'});
                            if (url_split.Length == 8)
                            {
                                listView6.Items.Add(new ListViewItem(new string[] { linie_split[1], url_split[4].Replace("nume=", ""),url_split[5] }));
                            }
                        }
                    }

                    


                }
                
            }
         }

        /// <summary>
        /// Rebuilds a report from listView6's third column, where the values are joined by
        /// "&lt;&gt;". Each value goes into one field of a new MR, in a fixed order by position.
        /// </summary>
        private void listView6_DoubleClick(object sender, EventArgs e)
        {
            if (listView6.SelectedItems.Count == 1)
            {
                // Swapping "<>" for a newline and then splitting also splits at any newline
                // already in the text, which moves every later value to a higher index. Indices 0
                // to 18 are read, so fewer than 19 values throws IndexOutOfRangeException before
                // the dialog opens.
                string[] date = listView6.SelectedItems[0].SubItems[2].Text.Replace("<>", "\n").Split(new char[] { '\n'});
                // Value 0 still carries the "motiv=" prefix of the query parameter it came from.
                date[0] = date[0].Replace("motiv=", "");
                MR alt_raport = new MR(null);
                alt_raport.nr_ev.Text = date[0];
                alt_raport.txt_asset.Text = date[1];
                alt_raport.txt_field.Text = date[2];
                alt_raport.nume.Text = date[3];
                alt_raport.intocmitde_user.Text = date[4];
                alt_raport.intocmitde_operator.Text = date[5];
                // Values 6, 7, 8, 11 and 15 are dates in the text form
                // parinte.StringMySQLToDateTime reads; all the others go in as plain text.
                alt_raport.arrived_date.Value = parinte.StringMySQLToDateTime(date[6]);
                alt_raport.allocate_date.Value = parinte.StringMySQLToDateTime(date[7]);
                alt_raport.visited_date.Value = parinte.StringMySQLToDateTime(date[8]);

                alt_raport.persoane_if.Text = date[9];
                alt_raport.politia_an.Text = date[10];
                alt_raport.politia_cand.Value= parinte.StringMySQLToDateTime(date[11]);
               
                alt_raport.politia_formatiune.Text = date[12];
                alt_raport.politia_lucrator.Text = date[13];
                alt_raport.beneficiar_an.Text = date[14];
                alt_raport.beneficiar_cand.Value = parinte.StringMySQLToDateTime(date[15]);
                
                alt_raport.beneficiar_nume.Text = date[16];
                alt_raport.motiv.Text = date[17];
                alt_raport.detalii_motiv.Text = date[18];
                // Both buttons are hidden before ShowDialog, which blocks until the dialog closes.
                alt_raport.xpButton1.Visible = false;
                alt_raport.xpButton2.Visible = false;
                
                alt_raport.ShowDialog();
            }
    
        }

        private void xpButton14_Click(object sender, EventArgs e)
        {
            // raport_viteza builds the page. A result of 20 characters or fewer is treated as no
            // report, and nothing is written or shown.
            string pagina = raport_viteza();
            if (pagina.Length > 20)
            {
                // The page overwrites temp/vitt.html and is opened through the file's URI. Show
                // does not block, so several such windows can be open at once.
                using (StreamWriter fisier = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "vitt.html"))
                {

                    fisier.Write(pagina);
                    fisier.Flush();
                    fisier.Close();
                }
                help2 hlp = new help2();
                hlp.webView21.Source = new Uri(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "vitt.html");
                hlp.Show();

            }
        }

        /// <summary>
        /// Computes one day's speed profile for each checked vehicle in regim_cars, for the date in
        /// DayPicker. Each vehicle gets one row in dailyResultsListView: column 1 holds its
        /// stationary seconds followed by tab-separated seconds for each 10 km/h band, and column 2
        /// holds how many values that is. regvit holds band number and seconds and is cleared for
        /// each vehicle.
        /// </summary>
        private void raport_viteza_zi()
        {
         double oprire=0;
            string rezultat = "";
            dailyResultsListView.Items.Clear();
            for (int i = 0; i < regim_cars.CheckedItems.Count; i++)
            {
                    // This row is added first, so the writes to the last row at the end land on
                    // this vehicle's row. A vehicle without a data file keeps "-" and "0".
                    dailyResultsListView.Items.Add(new ListViewItem(new string[] { regim_cars.CheckedItems[i].SubItems[0].Text, "-","0","","","","" }));
                    oprire = 0;
                    regvit.Items.Clear();
                        string asset = regim_cars.CheckedItems[i].SubItems[0].Text;
                        string speed1 = "-1";
                        string timp1 = "";
                        bool add = true;
                        TimeSpan timp = new TimeSpan(0, 0, 0, 0, 0);

                        // The path is date/<year>/<month>/<day>/<asset>.txt under the current
                        // directory. The asset name has its dashes removed and is lower-cased, and
                        // the numbers are not zero-padded, so month 3 day 5 gives ".../3/5/".
                        if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "date" + Path.DirectorySeparatorChar.ToString() + DayPicker.Value.Year + Path.DirectorySeparatorChar.ToString() + DayPicker.Value.Month + Path.DirectorySeparatorChar.ToString() + DayPicker.Value.Day + Path.DirectorySeparatorChar.ToString() + asset.Replace("-", "").ToLower() + ".txt"))
                        {
                            StreamReader cititor = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "date" + Path.DirectorySeparatorChar.ToString() + DayPicker.Value.Year + Path.DirectorySeparatorChar.ToString() + DayPicker.Value.Month + Path.DirectorySeparatorChar.ToString() + DayPicker.Value.Day + Path.DirectorySeparatorChar.ToString() + asset.Replace("-", "").ToLower() + ".txt");
                            string linie;

                            // Each line is tab-separated, with the time of day in field 1 and the
                            // speed in field 4. speed1 and timp1 hold the previous valid sample;
                            // speed1 "-1" means there is none, so the next valid sample only
                            // becomes the previous one and adds no time.
                            while ((linie = cititor.ReadLine()) != null)
                            {
                                string[] linie_split = linie.Split(new char[] { '\t' });
                                if (speed1 == "-1")
                                {
                                    try
                                    {
                                        // A negative speed, or a line that fails to parse, leaves
                                        // the state empty; the exception is swallowed here.
                                        if (double.Parse(linie_split[4]) >= 0)
                                        {
                                            speed1 = linie_split[4];
                                            timp1 = parinte.DateToStringMySQL(DayPicker.Value) + " " + linie_split[1];
                                        }
                                    }
                                    catch
                                    {
                                    }

                                }
                                else
                                {
                                    try
                                    {
                                        if(double.Parse(linie_split[4]) >= 0)
                                        {
                                            // timp is the interval from the previous sample to
                                            // this one. Both times are built from DayPicker's date
                                            // plus the line's time of day.
                                            timp = DateTime.Parse(parinte.DateToStringMySQL(DayPicker.Value) + " " + linie_split[1]).Subtract(DateTime.Parse(timp1));
                                            // Intervals of one second or less, negative ones
                                            // included, add nothing; the sample just replaces the
                                            // previous one in the else branch.
                                            if (timp.TotalSeconds > 1)
                                            {
                                                // An interval with zero speed at both ends counts as
                                                // stationary time in oprire; every other interval
                                                // goes to a speed band.
                                                if (double.Parse(linie_split[4]) == 0 && double.Parse(speed1) == 0)
                                                {
                                                    oprire = oprire + timp.TotalSeconds;
                                                }
                                                else
                                                {
                                                    // Treats speeds as metres per second: the mean of
                                                    // the two speeds, times 3.6, divided by 10 and
                                                    // floored, gives the band. For example, 5 and 7 give
                                                    // floor(12 × 3.6 / 20) = floor(2.16) = 2, the 20–30
                                                    // km/h band, since the mean of 6 m/s is 21.6 km/h.
                                                    double viteza = Math.Floor((double.Parse(linie_split[4]) + double.Parse(speed1)) * 3.6 / 20);
                                                    add = true;
                                                    // Linear search by the band's text. The interval's
                                                    // seconds are added to the matching row, or a new
                                                    // row is made if this band has not been seen yet.
                                                    for (int lv = 0; lv < regvit.Items.Count; lv++)
                                                    {
                                                        if (regvit.Items[lv].SubItems[0].Text == viteza.ToString())
                                                        {
                                                            regvit.Items[lv].SubItems[1].Text = (int.Parse(regvit.Items[lv].SubItems[1].Text) + (timp.TotalSeconds)).ToString();
                                                            add = false;
                                                            break;
                                                        }
                                                    }
                                                    if (add)
                                                    {
                                                        regvit.Items.Add(new ListViewItem(new string[] { viteza.ToString(), (timp.TotalSeconds).ToString() }));
                                                    }
                                                }
                                                // The current sample becomes the start of the next
                                                // interval, so each stretch between consecutive
                                                // valid samples is counted once.
                                                speed1 = linie_split[4];
                                                timp1 = parinte.DateToStringMySQL(DayPicker.Value) + " " + linie_split[1];
                                            }
                                            else
                                            {
                                                speed1 = linie_split[4];
                                                timp1 = parinte.DateToStringMySQL(DayPicker.Value) + " " + linie_split[1];
                                            }
                                        }
                                        else
                                        {
                                            // A negative speed, or any exception from parsing or
                                            // from a line with fewer than five fields, drops the
                                            // previous sample. No time is then counted across the
                                            // gap, and counting resumes after the next valid
                                            // sample.
                                            speed1 = "-1";
                                            timp1 = "";
                                        }
                                    }
                                    catch
                                    {
                                        speed1 = "-1";
                                        timp1 = "";
                                    }
                                }
                            }

                            string aux = "";
                            string vt = "";
                            // An exchange sort on the numeric band value, swapping both columns
                            // together, leaves regvit in ascending band order.
                            for (int ii = 0; ii < regvit.Items.Count - 1; ii++)
                            {
                                for (int jj = ii + 1; jj < regvit.Items.Count; jj++)
                                {
                                    if (double.Parse(regvit.Items[ii].SubItems[0].Text) > double.Parse(regvit.Items[jj].SubItems[0].Text))
                                    {
                                        aux = regvit.Items[ii].SubItems[0].Text;
                                        vt = regvit.Items[ii].SubItems[1].Text;
                                        regvit.Items[ii].SubItems[0].Text = regvit.Items[jj].SubItems[0].Text;
                                        regvit.Items[ii].SubItems[1].Text = regvit.Items[jj].SubItems[1].Text;
                                        regvit.Items[jj].SubItems[0].Text = aux;
                                        regvit.Items[jj].SubItems[1].Text = vt;
                                    }
                                }
                            }
                            // Band 0 is always the first band, so column positions match across days.
                            if (regvit.Items.Count > 0 && double.Parse(regvit.Items[0].SubItems[0].Text) > 0)
                            {
                                regvit.Items.Insert(0, new ListViewItem(new string[] { "0", "0" }));
                            }
                            // Fills gaps so the bands run 0, 1, 2, … without holes. Each pass
                            // finds the first pair more than one apart, copies the last row to a
                            // new end row, shifts the rows after the gap down by one, and writes
                            // the missing band with 0 seconds, then starts over. Bands 0 and 3
                            // become 0, 1, 3 and then 0, 1, 2, 3.
                            bool a_inserat = true;
                            while (a_inserat)
                            {
                                a_inserat = false;
                                int u_viteza = regvit.Items.Count - 1;
                                for (int ii = 0; ii < regvit.Items.Count - 1; ii++)
                                {
                                    if ((double.Parse(regvit.Items[ii].SubItems[0].Text) + 1) < (double.Parse(regvit.Items[ii + 1].SubItems[0].Text)))
                                    {
                                        a_inserat = true;
                                        regvit.Items.Add(new ListViewItem(new string[] { regvit.Items[u_viteza].SubItems[0].Text, regvit.Items[u_viteza].SubItems[1].Text }));
                                        for (int jj = u_viteza; jj > ii + 1; jj--)
                                        {
                                            regvit.Items[jj].SubItems[0].Text = regvit.Items[jj - 1].SubItems[0].Text;
                                            regvit.Items[jj].SubItems[1].Text = regvit.Items[jj - 1].SubItems[1].Text;
                                        }
                                        regvit.Items[ii + 1].SubItems[0].Text = (int.Parse(regvit.Items[ii].SubItems[0].Text) + 1).ToString();
                                        regvit.Items[ii + 1].SubItems[1].Text = "0";
                                        break;
                                    }
                                }
                            }
                            // cnt starts at 1 for the stationary value and grows by one per band,
                            // so it equals the number of tab fields in rezultat. A file with no
                            // banded intervals gives just the stationary seconds and a count of 1.
                            int cnt = 1;
                         rezultat = oprire.ToString();
                        for (int lv = 0; lv < regvit.Items.Count; lv++)
                            {
                                string text3 = ((int.Parse(regvit.Items[lv].SubItems[0].Text) * 10)).ToString() + "-" + ((int.Parse(regvit.Items[lv].SubItems[0].Text) * 10) + 10).ToString();
                                rezultat = rezultat + "\t" + regvit.Items[lv].SubItems[1].Text;
                                    cnt++;
                            }
                            // Bands are contiguous from 0, so the value at position z+1 is band z
                            // on every day. xpButton15_Click relies on this when it lines the days
                            // up column by column.
                            dailyResultsListView.Items[dailyResultsListView.Items.Count - 1].SubItems[1].Text = rezultat;
                            dailyResultsListView.Items[dailyResultsListView.Items.Count - 1].SubItems[2].Text = cnt.ToString();
                        }
            }

        }
        /// <summary>
        /// Builds the multi-day speed report. It checks the range, runs raport_viteza_zi once per
        /// day, and collects each vehicle's daily values. It then writes two tables per vehicle to
        /// temp/vitalt.html and opens that file in help2.
        /// </summary>
        private void xpButton15_Click(object sender, EventArgs e)
        {
            // Both ends are rebuilt at the same clock time, so only their dates are compared; a
            // later time on the same day is not rejected.
            if (DateTime.Parse(((DateTime)from_compar.Value).Year + "-" + ((DateTime)from_compar.Value).Month + "-" + ((DateTime)from_compar.Value).Day + " 02:00:00") > DateTime.Parse((to_compar.Value.Year) + "-" + (to_compar.Value.Month) + "-" + ((to_compar.Value.Day)) + " 02:00:00"))
            {
                MessageBox.Show("\"From\" must be before or equal with \"To\"");
                return;
            }
            DateTime de_data = new DateTime();
            de_data = (DateTime)from_compar.Value;
            TimeSpan nr_zile_t = ((DateTime.Parse((to_compar.Value.Year) + "-" + (to_compar.Value.Month) + "-" + ((to_compar.Value.Day)) + " 02:00:00")).Subtract(DateTime.Parse(((DateTime)from_compar.Value).Year + "-" + ((DateTime)from_compar.Value).Month + "-" + ((DateTime)from_compar.Value).Day + " 02:00:00")));
            // Counts days inclusively: from and to on the same date give 1, and dates three days
            // apart give 4.
            int nr_zile = (int)Math.Floor(nr_zile_t.TotalDays) + 1;
            // zile is indexed by checked vehicle and by day. maxc keeps the largest value count
            // each vehicle had on any day, so 0 means it had no data file on any day.
            string[,] zile = new string[regim_cars.CheckedItems.Count, nr_zile];
            int nr_zi = 0;
            int[] maxc = new int[regim_cars.CheckedItems.Count];
            for (int i = 0; i < maxc.Length; i++)
                maxc[i] = 0;
            // Starts at the from date's midnight and continues while that midnight is not after
            // the to value. DayPicker must be set before each call, because raport_viteza_zi takes
            // its date from there. Row i of dailyResultsListView matches checked vehicle i, since
            // that method adds rows in the same order.
            while (DateTime.Parse(parinte.DateToStringMySQL(de_data) + " 00:00:00") <= ((DateTime)to_compar.Value))
            {
                DayPicker.Value = new DateTime(de_data.Year, de_data.Month, de_data.Day, 0, 0, 0);
                raport_viteza_zi();
                for (int i = 0; i < dailyResultsListView.Items.Count; i++)
                {
                    zile[i, nr_zi] = dailyResultsListView.Items[i].SubItems[1].Text;
                    maxc[i] = Math.Max(int.Parse(dailyResultsListView.Items[i].SubItems[2].Text), maxc[i]);
                }
                nr_zi++;
                de_data = de_data.AddDays(1);
            }
            string pagina = "<html><body><center><B>" + setpagelang("Raport viteza pe zile", index_limbaj) + "</B><br>" + parinte.DateToStringMySQL((DateTime)from_compar.Value) + "<-->" + parinte.DateToStringMySQL((DateTime)to_compar.Value) + "</center>";
            for (int i = 0; i < maxc.Length; i++)
            {
                if (maxc[i] == 0)
                {
                    pagina = pagina + "<font size=\"4\" color=\"red\"><B>" + regim_cars.CheckedItems[i].SubItems[0].Text + "</B></font><br>" + setpagelang("Nu are date pe acest interval", index_limbaj) + "<br><br>";
                }
                else
                {
                    // zi is one vehicle's grid of days by values. A "-" day becomes all zeros, and
                    // shorter days are padded on the right with "0" up to maxc; for example,
                    // "120\t30" with maxc 4 becomes 120, 30, 0, 0.
                    string[,] zi = new string[nr_zile, maxc[i]];
                    pagina += "<font size=\"4\" color=\"red\"><B>" + regim_cars.CheckedItems[i].SubItems[0].Text + "</B></font><br>";
                    for (int j = 0; j < nr_zile; j++)
                    {
                        if (zile[i, j] == "-")
                        {
                            for (int z = 0; z < maxc[i]; z++)
                                zi[j, z] = "0";
                        }
                        else
                        {
                            string[] split = zile[i, j].Split(new Char[] { '\t' });
                            for (int z = 0; z < split.Length; z++)
                            {
                                zi[j, z] = split[z];
                            }
                            for (int z = split.Length; z < maxc[i]; z++)
                                zi[j, z] = "0";


                        }
                    }
                    // After the date comes the stationary column and then maxc − 1 band headers,
                    // so column z+1 covers z*10 to (z+1)*10 km/h.
                    pagina += "<table border=\"1\"><tr><th>" + setpagelang("Ziua", index_limbaj) + "</th><th>"+setpagelang("Stationare", index_limbaj)+ "</th>";
                    for (int z = 0; z < maxc[i] - 1; z++)
                        pagina += "<th>" + (z * 10).ToString() + "-" + ((z + 1) * 10).ToString() + "<br>Km/h</th>";
                    pagina += "</tr>";
                    for (int j = 0; j < nr_zile; j++)
                    {
                        pagina += "<tr><td>" + parinte.DateToStringMySQL(((DateTime)from_compar.Value).AddDays(j)) + "</td>";
                        for (int z = 0; z < maxc[i]; z++)
                        {
                            pagina = pagina + "<td>" + zi[j, z] + "</td>";
                        }
                        pagina = pagina + "</tr>";
                    }
                    pagina = pagina + "<tr><td><B>" + setpagelang("Total", index_limbaj) + "</B></td>";
                    // Column totals of raw seconds, summed with int.Parse.
                    for (int z = 0; z < maxc[i]; z++)
                    {
                        int total = 0;
                        for (int j = 0; j < nr_zile; j++)
                        {
                            total += int.Parse(zi[j, z]);
                        }
                        pagina = pagina + "<td><B>" + total.ToString() + "</B></td>";
                    }
                    pagina = pagina + "</tr>";
                    pagina += "</table><br><br>";
                    pagina += "<table border=\"1\"><tr><th>" + setpagelang("Ziua", index_limbaj) + "</th><th>" + setpagelang("Stationare", index_limbaj) + "</th>";
                    for (int z = 0; z < maxc[i] - 1; z++)
                        pagina += "<th>" + (z * 10).ToString() + "-" + ((z + 1) * 10).ToString() + "<br>Km/h</th>";
                    pagina += "</tr>";
                    // The second table repeats the same grid and totals, with each value passed
                    // through parinte.s_to_t.
                    for (int j = 0; j < nr_zile; j++)
                    {
                        pagina += "<tr><td>" + parinte.DateToStringMySQL(((DateTime)from_compar.Value).AddDays(j)) + "</td>";
                        for (int z = 0; z < maxc[i]; z++)
                        {
                            pagina = pagina + "<td>" + parinte.s_to_t(double.Parse( zi[j, z])) + "</td>";
                        }
                        pagina = pagina + "</tr>";
                    }
                    pagina = pagina + "<tr><td><B>" + setpagelang("Total", index_limbaj) + "</B></td>";
                    for (int z = 0; z < maxc[i]; z++)
                    {
                        double total = 0;
                        for (int j = 0; j < nr_zile; j++)
                        {
                            total += double.Parse(zi[j, z]);
                        }
                        pagina = pagina + "<td><B>" + parinte.s_to_t(total) + "</B></td>";
                    }
                    pagina = pagina + "</tr>";
                    pagina += "</table><br><br>";
                }
                }
            pagina = pagina + "</body></html>";
            // The page overwrites temp/vitalt.html, and help2 opens it without blocking, as in
            // xpButton14_Click.
            using (StreamWriter fisier = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "vitalt.html"))
            {

                fisier.Write(pagina);
                fisier.Flush();
                fisier.Close();
            }
            help2 hlp = new help2();
            
            hlp.webView21.Source = new Uri(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "vitalt.html");

            hlp.Show();
        }

        /// <summary>
        /// Fills geofenceResultListView with one row for each pair of checked vehicle and checked
        /// geofence group. Both calls get the vehicle name and the range as MySQL datetime strings.
        /// The first three returned values fill columns 4 to 6, so each call must return at least
        /// three.
        /// </summary>
        private void xpButton16_Click(object sender, EventArgs e)
        {
            string[] paus_det = null;
            geofenceResultListView.Items.Clear();
            for (int i = 0; i < geof_cars.CheckedItems.Count; i++)
            {
                for (int j = 0; j < geofs_group.CheckedItems.Count; j++)
                {
                    // Groups whose column 0 reads "Google" go to parinte.carsvsgeofgoog with
                    // columns 1 and 2. All others go to parinte.carsvsgeof with columns 1 and 0.
                    if (geofs_group.CheckedItems[j].SubItems[0].Text == "Google")
                    {
                        paus_det = parinte.carsvsgeofgoog(geof_cars.CheckedItems[i].SubItems[0].Text, parinte.DateTimeToStringMySQL((DateTime)geof_from.Value), parinte.DateTimeToStringMySQL((DateTime)geof_to.Value), geofs_group.CheckedItems[j].SubItems[1].Text, geofs_group.CheckedItems[j].SubItems[2].Text);
                    }
                    else
                    {
                        paus_det = parinte.carsvsgeof(geof_cars.CheckedItems[i].SubItems[0].Text, parinte.DateTimeToStringMySQL((DateTime)geof_from.Value), parinte.DateTimeToStringMySQL((DateTime)geof_to.Value), geofs_group.CheckedItems[j].SubItems[1].Text, geofs_group.CheckedItems[j].SubItems[0].Text);
                    }
                    // Row layout: vehicle, group column 1, group column 0, "from~to", then the
                    // three returned values. Column 4 is the detail that rezgeo_DoubleClick passes
                    // to totaluri_geof.
                    geofenceResultListView.Items.Add(new ListViewItem(new string[] { geof_cars.CheckedItems[i].SubItems[0].Text, geofs_group.CheckedItems[j].SubItems[1].Text, geofs_group.CheckedItems[j].SubItems[0].Text, parinte.DateTimeToStringMySQL((DateTime)geof_from.Value) + "~" + parinte.DateTimeToStringMySQL((DateTime)geof_to.Value), paus_det[0],paus_det[1],paus_det[2]}));
                }
            }

        }

        /// <summary>
        /// Same select-all behaviour, applied to geof_cars.
        /// </summary>
        private void checkBox9_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox9.Checked)
            {
                for (int i = 0; i < geof_cars.Items.Count; i++)
                {
                    geof_cars.Items[i].Checked = true;
                }
            }
            else
            {
                for (int i = 0; i < geof_cars.Items.Count; i++)
                {
                    geof_cars.Items[i].Checked = false;
                }
            }
        }

        /// <summary>
        /// Same select-all behaviour, applied to geofs_group.
        /// </summary>
        private void checkBox10_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox10.Checked)
            {
                for (int i = 0; i < geofs_group.Items.Count; i++)
                {
                    geofs_group.Items[i].Checked = true;
                }
            }
            else
            {
                for (int i = 0; i < geofs_group.Items.Count; i++)
                {
                    geofs_group.Items[i].Checked = false;
                }
            }
        }

        private void rezgeo_DoubleClick(object sender, EventArgs e)
        {
            // This handler needs a selected row. The replacements relabel the state field as IN or
            // OUT in the detailed list.
            MessageBox.Show(totaluri_geof(geofenceResultListView.SelectedItems[0].SubItems[4].Text) + "\r\nDETALIAT:\r\n"+geofenceResultListView.SelectedItems[0].SubItems[4].Text.Replace("\t1\t", "\tIN\t").Replace("\t0\t","\tOUT\t"));
        }

        /// <summary>
        /// The inside, outside and undecided distance, time and count of a geofence report row's
        /// detail (column 4), one line each.
        /// </summary>
        private string totaluri_geof(string detaliu)
        {
            // Distance, seconds and count for the inside ("1"), outside ("0") and any other state,
            // which counts as undecided.
            double totin1 = 0, totout1 = 0, totind1 = 0;
            double tin3 = 0, tout3 = 0, tind3 = 0;
            int input_c = 0, output_c = 0, indecis_c=0;
            // Column 4 holds paus_det[0]: newline-separated records of start, end, state and
            // distance. Every line needs at least three tab fields, so an empty trailing line
            // throws.
            string[] split01 = detaliu.Split(new char[] { '\n' });
            for (int i = 0; i < split01.Length; i++)
            {
                // Field 0 is the start, field 1 the end, field 2 the state and field 3 the
                // distance. The duration is parinte.unixtimestamp of the end minus that of the
                // start. A line "A\tB\t1\t250", with B 600 seconds after A, adds 250 m, 600 s and
                // one visit to the inside totals.
                string[] split02 = split01[i].Split(new char[] { '\t' });
                if (split02[2] == "0")
                {
                    totout1 = totout1 + double.Parse(split02[3]);
                    tout3 = tout3 + parinte.unixtimestamp(split02[1]) - parinte.unixtimestamp(split02[0]);
                    output_c++;
                }
                else if (split02[2] == "1")
                {
                    totin1 = totin1 + double.Parse(split02[3]);
                    tin3 = tin3 + parinte.unixtimestamp(split02[1]) - parinte.unixtimestamp(split02[0]);
                    input_c++;
                }
                else
                {
                    totind1 = totind1 + double.Parse(split02[3]);
                    tind3 = tind3 + parinte.unixtimestamp(split02[1]) - parinte.unixtimestamp(split02[0]);
                    indecis_c++;
                }
            }
            // Distances are shown in metres.
            return ("Distanta IN=" + totin1.ToString() + "m, Durata IN=" + parinte.s_to_t(tin3) + ", Inauntru de " + input_c.ToString() + " ori\r\nDistanta OUT=" + totout1.ToString() + "m, Durata OUT=" + parinte.s_to_t(tout3) + ", In afara de " + output_c.ToString() + " ori\r\nDistanta IND=" + totind1.ToString() + "m, Durata IND=" + parinte.s_to_t(tind3) + ", Indecis de " + indecis_c.ToString() + " ori");
        }
    }
}
