/*
 * Builds a report of vehicle stops matched against a chosen group of central points over a date
 * range, then an HTML itinerary of the distances driven between those stops. The click handler
 * walks each day in the range and reads that day's stop file. For every stop of a checked car, it
 * compares the stop's position with each point in the group's file and adds a list row for each
 * point that accepts the stop, or one row naming the nearest point. A second stage re-reads those
 * list rows per car and sums movement distances from each day's travel file between consecutive
 * matched stops. The HTML is written to a temp file and opened in a help2 window, which also
 * receives this form's list and car controls.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SELNODEX
{
    public partial class point_groups_centrale : Form
    {
        /// <summary>
        /// Checks run in order (group chosen, at least one car checked, From not after To), and
        /// only the first failure is reported; nothing is cleared or built until all three pass.
        /// </summary>
        private void xpButton44_Click(object sender, EventArgs e)
        {
            if (points_group.Text.Length < 1)
            {
                MessageBox.Show("There is no group of points selected!");
            }
            else if (points_car.CheckedItems.Count < 1)
            {
                MessageBox.Show("There is no car checked!");
            }
            else if (points_from.Value > points_to.Value)
            {
                MessageBox.Show("\"From\" must be before \"To\"");
            }
            else
            {
                points_list.Items.Clear();
                // One text sorter per list column, six in all, starting unsorted; the manager is
                // recreated on every run.
                rap_sortMgr1 = new ListViewSortManager(points_list, new Type[] {  typeof(ListViewTextSort),  typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort)
    }, 0, SortOrder.None);
                DateTime runningdate = new DateTime();
                runningdate = points_from.Value;
                string notfoundres = "\n";
                // The condition compares each day's midnight with To, so the last day is visited
                // whenever To falls on or after its midnight; for example, From 3 May 14:00 and To
                // 5 May 09:00 visit days 3, 4 and 5.
                for (; DateTime.Parse(parinte.DateToStringMySQL(runningdate) + " 00:00:00") <= points_to.Value; runningdate = runningdate.AddDays(1))
                {
                    // Month and day come from int.ToString, so folder names have no leading zeros.
                    string[] add = new string[] { Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "conflicte" + Path.DirectorySeparatorChar.ToString() + "zile" + Path.DirectorySeparatorChar.ToString() + runningdate.Year.ToString() + Path.DirectorySeparatorChar.ToString() + runningdate.Month.ToString() + Path.DirectorySeparatorChar.ToString() + runningdate.Day.ToString() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "raport_stationari.txt" };
                    if (File.Exists(string.Concat(add)))
                    {
                        string[] add2 = new string[] { Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "conflicte" + Path.DirectorySeparatorChar.ToString() + "zile" + Path.DirectorySeparatorChar.ToString() + runningdate.Year.ToString() + Path.DirectorySeparatorChar.ToString() + runningdate.Month.ToString() + Path.DirectorySeparatorChar.ToString() + runningdate.Day.ToString() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "raport_stationari.txt" };
                        StreamReader tr = File.OpenText(string.Concat(add2));
                        string items2 = null;
                        while ((items2 = tr.ReadLine()) != null)
                        {
                            // Fields used: 0 label, 1 car id, 2 the value later shown under the
                            // stop-duration heading, 3 and 4 start and end times of day, 5 and 6
                            // coordinates, 7 a number compared with each point's threshold.
                            string[] spl = items2.Split('\t');

                            // A stop is kept only if both its start and its end on this day lie
                            // within From..To; a stop straddling either bound is dropped.
                            if (DateTime.Parse(parinte.DateToStringMySQL(runningdate) + " " + spl[3]) >= points_from.Value && DateTime.Parse(parinte.DateToStringMySQL(runningdate) + " " + spl[4]) <= points_to.Value)
                            {
                                bool cautare = true;
                                // Car ids are compared without dashes and case-insensitively, so
                                // "AB-12-CDE" matches "ab12cde"; cautare ends the search at the
                                // first matching car.
                                for (int ip = 0; ip < points_car.CheckedItems.Count && cautare; ip++)
                                {
                                    if (spl[1].Replace("-", "").ToLower() == points_car.Items[points_car.CheckedIndices[ip]].SubItems[0].Text.Replace("-", "").ToLower())
                                    {
                                        // The large starting value ensures that the first point
                                        // read becomes the nearest one.
                                        double min_dis = 10000000;
                                        string nume_stationare = "";
                                        cautare = false;
                                        bool npasa = true;
                                        // The group's point file is reopened and fully scanned for
                                        // every matching stop.
                                        StreamReader ip0 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "central_points" + Path.DirectorySeparatorChar.ToString() + points_group.Text + ".txt");
                                        string ip1 = null;
                                        while ((ip1 = ip0.ReadLine()) != null)
                                        {
                                            string[] ipp = ip1.Split('\t');
                                            // Point fields: 0 name, 1 passed to latlon_from_xy and
                                            // shown in the second column, 2 shown in the third
                                            // column, 3 and 4 the x and y values, 5 a distance
                                            // limit, 6 a threshold checked against stop field 7.
                                            double[] latlng = parinte.latlon_from_xy(double.Parse(ipp[3]), double.Parse(ipp[4]), ipp[1]);
                                            double dis_curr = parinte.dis_2p(latlng[0], latlng[1], double.Parse(spl[5]), double.Parse(spl[6]));
                                            if (dis_curr < min_dis)
                                            {
                                                min_dis = dis_curr;
                                                nume_stationare = ipp[0];
                                            }
                                            // A stop inside the limits of several points adds one
                                            // row per point; the fourth column is then "1".
                                            if (dis_curr <= int.Parse(ipp[5]) && int.Parse(ipp[6]) <= int.Parse(spl[7]))
                                            {
                                                npasa = false;
                                                // The last column has the form "car: label([date
                                                // start...date end]=value{lat,lng})"; the report
                                                // stage parses it back through ":", "[" and "=", so
                                                // its layout must stay in step with that parsing.
                                                points_list.Items.Add(new ListViewItem(new string[] { ipp[0], ipp[1], ipp[2], "1", points_car.Items[points_car.CheckedIndices[ip]].SubItems[0].Text + ": " + spl[0] + "([" + parinte.DateToStringMySQL(runningdate) + " " + spl[3] + "..." + parinte.DateToStringMySQL(runningdate) + " " + spl[4] + "]=" + spl[2] + "{" + spl[5] + "," + spl[6] + "})" }));
                                            }
                                        }
                                        ip0.Close();
                                        // When no point accepted the stop, the first column holds
                                        // the nearest distance rounded to a whole number with the
                                        // point name in parentheses, and columns two to four are
                                        // "-"; the report stage skips such rows.
                                        if (npasa)
                                            points_list.Items.Add(new ListViewItem(new string[] { Math.Round((decimal)min_dis, 0).ToString()+"(" + nume_stationare + ")", "-", "-", "-", points_car.Items[points_car.CheckedIndices[ip]].SubItems[0].Text + ": " + spl[0] + "([" + parinte.DateToStringMySQL(runningdate) + " " + spl[3] + "..." + parinte.DateToStringMySQL(runningdate) + " " + spl[4] + "]=" + spl[2] + "{" + spl[5] + "," + spl[6] + "})" }));
                                    }
                                }
                            }
                        }
                        tr.Close();
                    }
                    else
                    {
                        // Days without a stop file are collected for one warning instead of one
                        // message per day.
                        notfoundres += parinte.DateToString(runningdate) + "\n";
                    }
                }
                // The warning appears only when the collected text, with newlines trimmed, is
                // longer than six characters.
                if (notfoundres.Trim(new char[] { '\n' }).Length > 6) MessageBox.Show("Nu aveti back-up-ul facut sau nu aveti generate conflictele pentru zilele:\n" + notfoundres);
                
                #region RAPORTARE
                {
                    string coords = "";
                    double tot_dist = 0;
                    string html = "<html><body>";
                    DateTime last_move_time = new DateTime(), stime = new DateTime();
                    // Each checked car gets its own table; the per-car totals and flag are reset
                    // here.
                    for (int istat = 0; istat < points_car.CheckedItems.Count; istat++)
                    {
                        coords = "";
                        tot_dist = 0;
                        for (int ii = 0; ii < points_list.Items.Count; ii++)
                        {

                            // A row is used only when its description prefix before ":" matches
                            // this car (dashes and case ignored) and it is a point-match row, so
                            // nearest-point rows are excluded.
                            if (points_list.Items[ii].SubItems[4].Text.Substring(0, points_list.Items[ii].SubItems[4].Text.IndexOf(":")).Replace("-", "").ToLower() == points_car.Items[points_car.CheckedIndices[istat]].SubItems[0].Text.Replace("-", "").ToLower() && (points_list.Items[ii].SubItems[1].Text != "-" || points_list.Items[ii].SubItems[2].Text != "-" || points_list.Items[ii].SubItems[3].Text != "-"))
                            {
                                // An empty coords marks the first matched stop for this car;
                                // coords is used only as that flag and to decide later whether a
                                // table was opened.
                                if (coords == "")
                                {
                                    coords = points_list.Items[ii].SubItems[0].Text + "\t" + "0" + "\n";
                                    // The duration cell is the description text after "=" with ")"
                                    // removed, so it also carries the coordinates in braces.
                                    html += "<b><font color='ff0000'>" + points_car.Items[points_car.CheckedIndices[istat]].SubItems[0].Text + "</font></b><br><table border='1'><tr><th>" + setpagelang("Punct", index_limbaj) + "</th><th>" + setpagelang("Durata stationare", index_limbaj) + "</th><th>" + setpagelang("Distanta fata de punctul anterior", index_limbaj) + "</th><th>" + setpagelang("Distanta cumulata", index_limbaj) + "</th><th>" + setpagelang("Observatii", index_limbaj) + "</th></tr><tr><td>" + points_list.Items[ii].SubItems[0].Text + "</td><td>" + points_list.Items[ii].SubItems[4].Text.Substring(points_list.Items[ii].SubItems[4].Text.IndexOf("=") + 1).Replace(")", "") + "</td><td>" + "0" + "</td><td>0</td><td>-</td></tr>";
                                    // After "[", 41 characters are taken and "..." is replaced by
                                    // a tab; the second part is the stop's end time, which starts
                                    // the first travel gap.
                                    last_move_time = DateTime.Parse(points_list.Items[ii].SubItems[4].Text.Substring(points_list.Items[ii].SubItems[4].Text.IndexOf("[") + 1).Substring(0, 41).Replace("...", "\t").Split('\t')[1]);
                                }
                                else
                                {
                                    // The current stop's start time closes the gap opened by the
                                    // previous stop's end.
                                    stime = DateTime.Parse(points_list.Items[ii].SubItems[4].Text.Substring(points_list.Items[ii].SubItems[4].Text.IndexOf("[") + 1).Substring(0, 41).Replace("...", "\t").Split('\t')[0]);
                                    // runningdate and notfoundres are reused here for the gap
                                    // scan; the first stage no longer needs them.
                                    runningdate = last_move_time;
                                    notfoundres = "\n";
                                    double dis_curr = 0;
                                    // Every day from the previous stop's end through the current
                                    // stop's start is scanned, so gaps spanning midnight include
                                    // each day's file.
                                    for (; DateTime.Parse(parinte.DateToStringMySQL(runningdate) + " 00:00:00") <= stime; runningdate = runningdate.AddDays(1))
                                    {
                                        string[] add3 = new string[] { Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "conflicte" + Path.DirectorySeparatorChar.ToString() + "zile" + Path.DirectorySeparatorChar.ToString() + runningdate.Year.ToString() + Path.DirectorySeparatorChar.ToString() + runningdate.Month.ToString() + Path.DirectorySeparatorChar.ToString() + runningdate.Day.ToString() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "raport_deplasare.txt" };
                                        if (File.Exists(string.Concat(add3)))
                                        {
                                            string[] add4 = new string[] { Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "conflicte" + Path.DirectorySeparatorChar.ToString() + "zile" + Path.DirectorySeparatorChar.ToString() + runningdate.Year.ToString() + Path.DirectorySeparatorChar.ToString() + runningdate.Month.ToString() + Path.DirectorySeparatorChar.ToString() + runningdate.Day.ToString() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "raport_deplasare.txt" };
                                            StreamReader tr3 = File.OpenText(string.Concat(add4));
                                            string items3 = null;
                                            while ((items3 = tr3.ReadLine()) != null)
                                            {
                                                string[] spl = items3.Split('\t');
                                                // Only "deplasare" rows for this car whose start and
                                                // end both fall inside the gap are summed; a
                                                // movement row that overlaps either boundary is not
                                                // counted.
                                                if (spl[2].ToLower() == "deplasare" && spl[1].Replace("-", "").ToLower() == points_car.Items[points_car.CheckedIndices[istat]].SubItems[0].Text.Replace("-", "").ToLower() && DateTime.Parse(parinte.DateToStringMySQL(runningdate) + " " + spl[4]) >= last_move_time && DateTime.Parse(parinte.DateToStringMySQL(runningdate) + " " + spl[5]) <= stime)
                                                {
                                                    dis_curr += double.Parse(spl[6]);
                                                }
                                            }
                                            tr3.Close();
                                        }
                                        else
                                        {
                                            notfoundres += parinte.DateToString(runningdate) + "\n";
                                        }
                                    }
                                    // This stop's end becomes the start of the next gap, and it is
                                    // set only after the current gap has been summed.
                                    last_move_time = DateTime.Parse(points_list.Items[ii].SubItems[4].Text.Substring(points_list.Items[ii].SubItems[4].Text.IndexOf("[") + 1).Substring(0, 41).Replace("...", "\t").Split('\t')[1]);
                                    // The summed value is divided by 1000 and labelled Km; for
                                    // example, rows of 12500 and 3000 give 15.5, shown as "15,5
                                    // Km", with the cumulative column adding that to earlier legs.
                                    dis_curr = dis_curr / 1000;
                                    tot_dist += dis_curr;
                                    // Decimal points are replaced with commas. The remarks column
                                    // lists days missing travel files, joined with ":", or "-"
                                    // when there are none.
                                    html += "<tr><td>" + points_list.Items[ii].SubItems[0].Text + "</td><td>" + points_list.Items[ii].SubItems[4].Text.Substring(points_list.Items[ii].SubItems[4].Text.IndexOf("=") + 1).Replace(")", "") + "</td><td>" + dis_curr.ToString().Replace(".", ",") + " Km</td><td>" + tot_dist.ToString().Replace(".", ",") + " Km</td><td>" + (notfoundres.Trim(new char[] { '\n' }).Length > 6 ? ("Zile lipsa:" + notfoundres.Replace("\n", ":")) : "-") + "</td></tr>";

                                }
                            }
                        }
                        // A table is closed only if one was opened, which means only if this car
                        // had at least one matched stop.
                        if (coords.Length > 2)
                            html += "</table><br><br>";
                    }
                    html += "</body></html>";
                    // The same temp/raportare.html is overwritten on every run; the using block
                    // closes the file before the viewer loads it.
                    using (StreamWriter outputFile = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "raportare.html"))
                    {
                        outputFile.Write(html);
                        outputFile.Flush();
                    }
                    string filer = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "raportare.html";
                    // The viewer window gets references to this form's list and car controls, not
                    // copies, and its extra button is made visible.
                    help2 cr = new help2();
                    cr.webView21.Source = new Uri(filer);
                    cr.points_list = this.points_list;
                    cr.points_car = this.points_car;
                    cr.xpButton45.Visible = true;
                    cr.Show();
                }
                #endregion
            }
        }
    }
}
