/*
 * Builds route-and-sensor reports for a group of points from per-day text files under the current
 * directory, and fills the shared points_list view that the save handler exports. xpButton46_Click
 * matches each checked car's stop records from raport_stationari.txt to group points. It then
 * attaches events from raport_io.txt for the checked sensors to the matching stop rows and writes
 * one HTML table per car, which it opens in a help window. points_print_Click instead walks each
 * car's daily position files to find the time spans spent within each point's radius, and adds a
 * "NEVIZITAT" row for every point left without a row. Both report handlers clear points_list and
 * recreate rap_sortMgr1 with SortOrder.None before filling the list, then again with
 * SortOrder.Ascending afterwards, so a save should follow one of them.
 */
using System;
using System.IO;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.Resources;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.IO.Ports;
using System.Net.NetworkInformation;
using Joaqs.UI;
using SELNODEX;

namespace SELNODEX
{ 
    ///----------------------------------- MODUL PUNCTE -> RAPORTARE -> CONFLICTE -----------------------------------///
	public partial class point_groups_centrale : Form
	{
        #region Previzualizare - Print
        // Tabelul cu punctele la care mergeau masinile + senzorii
        private void xpButton46_Click(object sender, EventArgs e)
		{
            // The checks run in the order group, car, sensors, date range, and only the first
            // failing one is reported. Nothing is cleared or read until all of them pass.
            if (points_group.Text.Length < 1)
                MessageBox.Show("There is no group of points selected!");
            else if (points_car.CheckedItems.Count < 1)
                MessageBox.Show("There is no car checked!");
            else if (senzori.CheckedItems.Count < 1)
                MessageBox.Show("There is no sensors checked!");
            else if (points_from.Value > points_to.Value)
                MessageBox.Show("\"From\" must be before \"To\"");
            else
            {
                // Old rows must go because the I/O pass below searches every row in the list, and
                // the HTML pass writes rows from the whole list.
                points_list.Items.Clear();
                rap_sortMgr1 = new ListViewSortManager(points_list, new Type[]{ typeof(ListViewTextSort),typeof(ListViewTextSort),typeof(ListViewTextSort),typeof(ListViewTextSort),typeof(ListViewTextSort),typeof(ListViewTextSort)}, 0, SortOrder.None);

                // senzori_vezi collects the second-column text of each checked sensor, each name
                // wrapped in tabs, for example "\tA\tB\t". A lookup for "\t" + type + "\t" then
                // matches whole names only, so "A" cannot match "AB".
                string senzori_vezi = "\t";
                for (int i = 0; i < senzori.Items.Count; i++)
                {
                    if (senzori.Items[i].Checked)
                        senzori_vezi = senzori_vezi + senzori.Items[i].SubItems[1].Text + "\t";
                }

                // The day cursor starts at points_from with its time of day. The loop, however,
                // tests midnight of each day, so the last day read is the one whose midnight is
                // not after points_to.
                DateTime zi = new DateTime();
                zi = points_from.Value;
                // Example: from 10 Mar 14:00 to 11 Mar 09:00 reads 10 and 11 Mar, because 11 Mar
                // 00:00 is not after 09:00. From 10 Mar 14:00 to 10 Mar 23:00 reads only 10 Mar. A
                // day without a file is skipped without notice.
                while (DateTime.Parse(parinte.DateToStringMySQL(zi) + " 00:00:00") <= points_to.Value)
                {
                    //----------------------------------------------------------------------------------------
                    // Din sensori luam intrarile in zona unor puncte
                    if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+ "conflicte"+ Path.DirectorySeparatorChar 
                                                                                              + "zile" + Path.DirectorySeparatorChar
                                                                                              + zi.Year.ToString() + Path.DirectorySeparatorChar
                                                                                              + zi.Month.ToString() + Path.DirectorySeparatorChar
                                                                                              + zi.Day.ToString() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "raport_stationari.txt"))
                    {
                        // Fields used from each tab-separated stop line: [0] is stored with the
                        // row and later matched against I/O field [0]; [1] is the car; [2] is
                        // printed under the interval in the HTML; [3] and [4] are the start and
                        // end times of day; [5] and [6] are coordinates; [7] is compared with
                        // point field [6].
                        StreamReader steam = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "conflicte" + Path.DirectorySeparatorChar
                                                                                              + "zile" + Path.DirectorySeparatorChar
                                                                                              + zi.Year.ToString() + Path.DirectorySeparatorChar
                                                                                              + zi.Month.ToString() + Path.DirectorySeparatorChar
                                                                                              + zi.Day.ToString() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "raport_stationari.txt");
                        string linie = null;
                        while ((linie = steam.ReadLine()) != null)
                        {
                            // A stop is kept only if both its start and its end, placed on the
                            // current day, lie inside points_from..points_to. A stop that crosses
                            // either bound is dropped.
                            string[] punct = linie.Split('\t');
                            // Din liniile care sunt in timpul analizat
                            if (DateTime.Parse(parinte.DateToStringMySQL(zi) + " " + punct[3]) >= points_from.Value
                                && DateTime.Parse(parinte.DateToStringMySQL(zi) + " " + punct[4]) <= points_to.Value)
                            {
                                // Verificam daca e masina cautata
                                int i = 0;
                                // MA_TRATEAZA ends the car scan at the first checked car whose
                                // name matches. A stop is therefore analysed once, even if more
                                // than one checked entry would match it.
                                bool MA_TRATEAZA = true;
                                while (i < points_car.CheckedItems.Count && MA_TRATEAZA)
                                {
                                    // Names are compared with dashes removed and in lower case, so
                                    // "AB-12-XYZ" matches "ab12xyz". CheckedIndices[i] maps the
                                    // i-th checked entry back to its position in Items.
                                    if (punct[1].Replace("-", "").ToLower() == points_car.Items[points_car.CheckedIndices[i]].SubItems[0].Text.Replace("-", "").ToLower())
                                    {
                                        // min_dist and point follow the nearest group point to
                                        // this stop. They are used only when no point accepts the
                                        // stop.
                                        double min_dist = 10000000; // un numar foarte mare
                                        string point = "";
                                        // E masina cautata deci continuam analiza
                                        MA_TRATEAZA = false;
                                        // NOT_FIND stays true until some point accepts the stop.
                                        // The group file is reread from the start for every stop
                                        // that matches a car.
                                        bool NOT_FIND = true;
                                        // Incarcam toate punctele din centrala
                                        StreamReader steam_puncte = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"points"+ Path.DirectorySeparatorChar+"central_points"+ Path.DirectorySeparatorChar + points_group.Text + ".txt");
                                        string linie_puncte = null;
                                        // Point line fields used: [0] is the identifier; [1] is
                                        // passed with x [3] and y [4] to latlon_from_xy and is
                                        // also shown as the first address line; [2] is the second
                                        // address line; [5] is the radius; [6] is the threshold
                                        // compared with stop field [7].
                                        while ((linie_puncte = steam_puncte.ReadLine()) != null)
                                        {
                                            // Separam toate campurile pentru fiecare punct
                                            string[] point_toline = linie_puncte.Split('\t');
                                            // Calculam coordonatele geogtrafice pentru punctul x,y
                                            double[] lat_lon_punct = parinte.latlon_from_xy(double.Parse(point_toline[3]), double.Parse(point_toline[4]), point_toline[1]);

                                            // Vedem daca distanta dintre punct si intrarea in senzor este mai mica decat ce trebuia sa fie pentru receptie
                                            double distanta = parinte.dis_2p(lat_lon_punct[0], lat_lon_punct[1], double.Parse(punct[5]), double.Parse(punct[6]));
                                            // Nearest-point tracking runs for every point,
                                            // including points that also accept the stop.
                                            if (distanta < min_dist)
                                            {
                                                min_dist = distanta;
                                                point = point_toline[0];
                                            }
                                            // A point accepts the stop when the distance is within
                                            // its radius [5] and its field [6] is not above stop
                                            // field [7], both parsed as integers. Every accepting
                                            // point gets its own row, so one stop can produce
                                            // several rows.
                                            if (distanta <= Int32.Parse(point_toline[5]) && Int32.Parse(point_toline[6]) <= Int32.Parse(punct[7]))
                                            {
                                                NOT_FIND = false;
                                                // Column 3 starts as the placeholder "1" until
                                                // sensor events arrive. Column 4 joins the car name
                                                // and stop fields [0], [2], [3], [4], [7] with ';',
                                                // and the I/O and HTML passes split it back by
                                                // position.
                                                points_list.Items.Add(new ListViewItem(new string[] { point_toline[0], point_toline[1], point_toline[2], "1", points_car.Items[points_car.CheckedIndices[i]].SubItems[0].Text
                                                    + ";" + punct[0] + ";" + punct[2] + ";" + punct[3] + ";" + punct[4]  + ";" + punct[7]}));
                                            }
                                        }
                                        steam_puncte.Close();
                                        // When no point accepts the stop, column 0 holds the
                                        // rounded nearest distance followed by that point's id in
                                        // brackets, and columns 1–3 hold "-". The HTML pass leaves
                                        // out rows whose column 1 is "-".
                                        if (NOT_FIND)
                                            points_list.Items.Add(new ListViewItem(new string[] { Math.Round((decimal)min_dist, 0).ToString() + "(" + point + ")", "-", "-", "-", points_car.Items[points_car.CheckedIndices[i]].SubItems[0].Text
                                                    + ";" + punct[0] + ";" + punct[2] + ";" + punct[3] + ";" + punct[4]  + ";" + punct[7]}));
                                    }
                                    // i still advances after a match, but MA_TRATEAZA is already
                                    // false, so the loop ends.
                                    ++i;
                                }
                            }
                        }
                        steam.Close();
                    }
                    //----------------------------------------------------------------------------------------
                    // Acum ne ocupam cu luarea numai am sartitilor pentru senzori
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "conflicte" + Path.DirectorySeparatorChar
                                                                                              + "zile" + Path.DirectorySeparatorChar
                                                                                              + zi.Year.ToString() + Path.DirectorySeparatorChar
                                                                                              + zi.Month.ToString() + Path.DirectorySeparatorChar
                                                                                              + zi.Day.ToString() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "raport_io.txt"))
                    {
                        // The I/O file is read after the stop file of the same day. The rows it
                        // can update are therefore those added from this day and from earlier
                        // days.
                        StreamReader steam = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "conflicte" + Path.DirectorySeparatorChar
                                                                                              + "zile" + Path.DirectorySeparatorChar
                                                                                              + zi.Year.ToString() + Path.DirectorySeparatorChar
                                                                                              + zi.Month.ToString() + Path.DirectorySeparatorChar
                                                                                              + zi.Day.ToString() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "raport_io.txt");
                        string linie = null;
                        while ((linie = steam.ReadLine()) != null)
                        {
                            // Fields used from each I/O line: [0] is matched against stop field
                            // [0], [1] is the car, [2] is the time of day of the event, [3] is the
                            // sensor type and [4] is the event state.
                            string[] line = linie.Split('\t');
                            int i = 0;
                            // GASIT ends the search at the first matching row. An event therefore
                            // attaches only to the earliest-added row of a stop, even when that
                            // stop produced several point rows.
                            bool GASIT = true;
                            while (i < points_list.Items.Count && GASIT)
                            {
                                string[] param_point = points_list.Items[i].SubItems[4].Text.Split(';');
                                // A match needs the same [0] key, the same car after removing
                                // dashes and lowering case, an event time between the stop start
                                // and end inclusive (compared in seconds through TimeToSeconds),
                                // and a sensor type among the checked ones. Nearest-point fallback
                                // rows can match as well.
                                if (line[0] == param_point[1] && line[1].Replace("-", "").ToLower() == param_point[0].Replace("-", "").ToLower()
                                    && parinte.TimeToSeconds(line[2]) >= parinte.TimeToSeconds(param_point[3])
                                    && parinte.TimeToSeconds(line[2]) <= parinte.TimeToSeconds(param_point[4])
                                    && senzori_vezi.IndexOf("\t" + line[3] + "\t")>=0)
                                {
                                    GASIT = false;
                                    // A column 3 shorter than 3 characters still holds the
                                    // placeholder "1" and is replaced by the first event. Example:
                                    // "1" becomes "08:10:00,T,S1", and a later event makes it
                                    // "08:10:00,T,S1;08:15:00,T,S2".
                                    if (points_list.Items[i].SubItems[3].Text.Length < 3)
                                    {
                                        points_list.Items[i].SubItems[3].Text = line[2] + "," + line[3] + "," + line[4];
                                    }
                                    else
                                    {
                                        points_list.Items[i].SubItems[3].Text = points_list.Items[i].SubItems[3].Text + ";" + line[2] + "," + line[3] + "," + line[4];
                                    }
                                }
                                ++i;
                            }
                        }
                        steam.Close();
                    }
                    // AddDays keeps the time of day. Only the date part feeds the file paths and
                    // the loop test.
                    zi = zi.AddDays(1);
                }
                //Generam decodarea in functie de fiecare punct
                using (StreamWriter outputFile = File.CreateText(Directory.GetCurrentDirectory()+ Path.DirectorySeparatorChar + "temp"+ Path.DirectorySeparatorChar + "raportare.html"))
                {
                    // The report goes to temp/raportare.html under the current directory and
                    // replaces any earlier report. File.CreateText throws if the temp folder is
                    // absent.
                    outputFile.Write("<html><head><title>" + setpagelang("Raport senzori", index_limbaj) + "</title></head><body>");
                    outputFile.Flush();
                    // Parcurgem pe rand automobilele
                    int masini = 0;
                    // Trimming the outer tabs before splitting avoids empty names at either end.
                    // The order of senzori_vezi_tip fixes both the header cells and each row's
                    // cells, so they stay aligned.
                    string[] senzori_vezi_tip = senzori_vezi.Trim('\t').Split('\t');
                    while (masini < points_car.CheckedItems.Count)
                    {
                        // Each checked car gets one table, in CheckedItems order, titled with the
                        // car and the from–to range.
                        outputFile.Write("<br><br><center>"
                        + points_car.CheckedItems[masini].SubItems[0].Text + "<br>"
                        + points_from.Value.ToShortDateString() + " " + points_from.Value.ToShortTimeString() + "<->"
                        + points_to.Value.ToShortDateString() + " " + points_to.Value.ToShortTimeString()
                        + "</center><br><br><table alingn='center' border='1'><tr><td>" + setpagelang("Obiectiv", index_limbaj) + "</td><td>" + setpagelang("Adresa", index_limbaj) + "</td><td>" + setpagelang("Interval vizita", index_limbaj) + "<br>" + setpagelang("Durata", index_limbaj) + "</td>");
                        outputFile.Flush();

                        // One header cell is written per checked sensor type, after the fixed
                        // objective, address and interval columns.
                        for (int j = 0; j < senzori_vezi_tip.Length; j++)
                        {
                            outputFile.Write("<td>" + senzori_vezi_tip[j] + "</td>");
                            outputFile.Flush();
                        }
                        outputFile.Write("</tr>");
                        outputFile.Flush();
                        // Cautam punctele 
                        for (int i = 0; i < points_list.Items.Count; i++)
                        {
                            string[] point_data_car = points_list.Items[i].SubItems[4].Text.Split(';');
                            // A row belongs to this car by a dash-free, lower-case comparison with
                            // column 4 field [0]. Fallback rows, whose column 1 is "-", are
                            // excluded.
                            if (point_data_car[0].Replace("-", "").ToLower() == points_car.CheckedItems[masini].SubItems[0].Text.Replace("-", "").ToLower()
                                && points_list.Items[i].SubItems[1].Text != "-")
                            {
                                // The interval cell shows stop start <-> end and, on the next
                                // line, stop field [2].
                                outputFile.Write("<tr><td>" + points_list.Items[i].SubItems[0].Text + "</td><td>" + points_list.Items[i].SubItems[1].Text + "<br>" + points_list.Items[i].SubItems[2].Text + "</td><td>" + point_data_car[3] + "<->" + point_data_car[4] + "<br>" + point_data_car[2] + "</td>");
                                outputFile.Flush();
                                // A length above 2 means column 3 holds at least one attached
                                // event rather than the "1" placeholder.
                                if (points_list.Items[i].SubItems[3].Text.Length > 2)
                                {
                                    // Aici se calculeaza pe tip cu cate secunde a fost si la ce ora deschis si inchis ment
                                    string[] senzori_cu_deschis = points_list.Items[i].SubItems[3].Text.Split(';');
                                    for (int j = 0; j < senzori_vezi_tip.Length; j++)
                                    {
                                        string cu_sa_deschis = "";
                                        // For this sensor type, events are gathered in the order
                                        // they were attached, as "time,state" entries ending in a
                                        // tab. That is file order, so the span arithmetic below
                                        // assumes time order.
                                        for (int k = 0; k < senzori_cu_deschis.Length; k++)
                                        {
                                            string[] id_tip = senzori_cu_deschis[k].Split(',');
                                            if (id_tip[1] == senzori_vezi_tip[j])
                                            {
                                                cu_sa_deschis = cu_sa_deschis + id_tip[0] + "," + id_tip[2] + "\t";
                                            }
                                        }
                                        if (cu_sa_deschis.Length > 0)
                                        {
                                            string[] deschis = cu_sa_deschis.Trim('\t').Split('\t');
                                            int inchis = 0;
                                            int deschis_sec = 0;
                                            
                                            // The first event sets the starting point: checker_t
                                            // is its time in seconds and check_cu_sa_e is its
                                            // state.
                                            string[] colect = deschis[0].Split(',');
                                            int checker_t = parinte.TimeToSeconds(colect[0]);
                                            string check_cu_sa_e = colect[1];
                                            // The span from the stop start to the first event is
                                            // credited to the opposite of that event's state.
                                            // Example: stop starts 08:00:00 and the first event is
                                            // "deschis" at 08:10:00, so inchis = 600.
                                            if (check_cu_sa_e.ToLower() == "deschis")
                                            {
                                                inchis = checker_t - parinte.TimeToSeconds(point_data_car[3]);
                                            }
                                            else
                                            {
                                                deschis_sec = checker_t - parinte.TimeToSeconds(point_data_car[3]);
                                            }
                                            // Parcurgem coomanda si evenimentele
                                            for (int k = 1; k < deschis.Length; k++)
                                            {
                                                colect = deschis[k].Split(',');
                                                if (check_cu_sa_e.ToLower() == "deschis")
                                                {
                                                    // Each later event closes the span begun by the
                                                    // previous event, and its state decides whether that
                                                    // span was open or closed. Each span is added to
                                                    // the total of its state.
                                                    deschis_sec += parinte.TimeToSeconds(colect[0]) - checker_t;
                                                }
                                                else
                                                {
                                                    inchis += parinte.TimeToSeconds(colect[0]) - checker_t;
                                                }
                                                // The current event becomes the start of the next
                                                // span. Continuing the example, an "inchis" event at
                                                // 08:15:00 adds 300 to deschis_sec.
                                                checker_t = parinte.TimeToSeconds(colect[0]);
                                                check_cu_sa_e = colect[1];
                                            }
                                            // Calculam ultima parte
                                            if (check_cu_sa_e.ToLower() == "deschis")
                                            {
                                                // The last span runs from the last event to the stop
                                                // end and goes to the last event's state. Example:
                                                // stop ends 08:30:00 after the 08:15:00 "inchis"
                                                // event, so inchis += 900, giving inchis 1500 s and
                                                // deschis_sec 300 s.
                                                deschis_sec += parinte.TimeToSeconds(point_data_car[4]) - checker_t;
                                            }
                                            else
                                            {
                                                inchis += parinte.TimeToSeconds(point_data_car[4]) - checker_t;
                                            }


                                            // The cell lists each event as "time - state" on its
                                            // own line, then the two totals formatted by
                                            // SecondsToTime.
                                            outputFile.Write("<td>" + cu_sa_deschis.Replace("\t", "<br>").Replace(",", " - ") 
                                                + setpagelang("Inchis", index_limbaj) + ": " + parinte.SecondsToTime(inchis) + "<br>" + setpagelang("Deschis", index_limbaj) + ": " + parinte.SecondsToTime(deschis_sec) + "</td>");
                                            outputFile.Flush();


                                        }
                                        else
                                        {
                                            // A checked sensor type with no events during this
                                            // stop gets a single "-" cell.
                                            outputFile.Write("<td>-</td>");
                                            outputFile.Flush();
                                        }

                                    }
                                }
                                else
                                {
                                    // A row without events gets one "-" per sensor type, so its
                                    // cell count still matches the header.
                                    for (int j = 0; j < senzori_vezi_tip.Length; j++)
                                    {
                                        outputFile.Write("<td>-</td>");
                                        outputFile.Flush();
                                    }
                                }
                                outputFile.Write("</tr>");
                                outputFile.Flush();
                            }
                        }

                        outputFile.Write("</table>");
                        outputFile.Flush();
                        ++masini;
                    }
                    outputFile.Write("</body></html>");
                    outputFile.Flush();
                }
                // The ascending sort is applied only after the HTML was written, so the report
                // keeps the unsorted row order.
                rap_sortMgr1 = new ListViewSortManager(points_list, new Type[] { typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort) }, 0, SortOrder.Ascending);

                // The report is shown by setting the help form's webView21 source to the file path
                // as a Uri, with both of that form's buttons hidden.
                string source = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "raportare.html";
                help proprietar = new help(null, null);
                proprietar.webView21.Source = new Uri(source);
                proprietar.xpButton1.Visible = false;
                proprietar.xpButton2.Visible = false;
                proprietar.Show();
            }
        }   // Previzualizarea duratei de stationare - Print
        /// <summary>
        /// For each checked car and each group point, this handler scans the car's daily position
        /// files and records the time spans the car stayed within the point's radius, using no
        /// sensor data. It then lists every point that ended with no row as "NEVIZITAT".
        /// </summary>
        private void points_print_Click(object sender, EventArgs e)
        {
            // Unlike the sensor report, no sensor needs to be checked here.
            if (points_group.Text.Length < 1)
                MessageBox.Show("There is no group of points selected!");
            else if (points_car.CheckedItems.Count < 1)
                MessageBox.Show("There is no car checked!");
            else if (points_from.Value > points_to.Value)
                MessageBox.Show("\"From\" must be before \"To\"");
            else
            {
                points_list.Items.Clear();
                rap_sortMgr1 = new ListViewSortManager(points_list, new Type[] { typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort) }, 0, SortOrder.None);
                //-----------
                // 1. Punem in flux general toate punctele
                    int masini = 0;
                    double m_dist = 1000000; // distanta maxima de la senzor
                    bool first_m_dist = true; // daca e primul masuratoarea pentru un punct
                    string first_data = ""; // data primei masuratori
                    string min_masuratore = ""; // data primei masuratori
                    bool first_part = true; // a fost prima bucata sau s-a intrerupt
                    string history_part = ""; // istoricul
                    // no_data_for begins with a newline; each car/day pair without a position file
                    // is added as a line of car label, tab and day.
                    string no_data_for = "\n"; // daca nu exista back-up pentru o masina, ii punem segmentul asta
                    DateTime zi = new DateTime();
                    zi = points_from.Value;
                    // Parcurgem pe rand automobilele
                    while (masini < points_car.CheckedItems.Count)
                    {
                        // Incarcam toate punctele din centrala
                        StreamReader steam_puncte = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "points" + 
                                                                        Path.DirectorySeparatorChar + "central_points" + 
                                                                        Path.DirectorySeparatorChar + points_group.Text + ".txt");
                        string linie_puncte = null;
                        // The points file is reopened for each checked car, so every point is
                        // evaluated once per car.
                        while ((linie_puncte = steam_puncte.ReadLine()) != null)
                        {
                            m_dist = 1000000;
                            first_m_dist = true;
                            min_masuratore = "";
                            first_part = true;
                            string full_part = "";
                            zi = points_from.Value;

                            // Separam toate campurile pentru fiecare punct
                            string[] point_toline = linie_puncte.Split('\t');
                            // The radius comes from point field [5] and is compared with dis_2p
                            // distances. Int32.Parse throws if the field is not an integer.
                            int senzor = Int32.Parse(point_toline[5]);

                            // Calculam coordonatele geogtrafice pentru punctul x,y
                            double[] lat_lon_punct = parinte.latlon_from_xy(double.Parse(point_toline[3]), double.Parse(point_toline[4]), point_toline[1]);

                            full_part = "";
                            // O luam in flux pe fiecare zi ca sa luam continutul
                            while (DateTime.Parse(parinte.DateToStringMySQL(zi) + " 00:00:00") <= points_to.Value)
                            {
                                // Numele initial al fisierului in care sunt datele unei inregistrari
                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar 
                                                                                + "date" + Path.DirectorySeparatorChar 
                                                                                + zi.Year.ToString() + Path.DirectorySeparatorChar 
                                                                                + zi.Month.ToString() + Path.DirectorySeparatorChar 
                                                                                + zi.Day.ToString() + Path.DirectorySeparatorChar 
                                                                                + points_car.Items[points_car.CheckedIndices[masini]].SubItems[0].Text.Replace("-", "").ToLower() + ".txt"))
                                {
                                    // Urcam in flux sa ii scapi de moartea memorii
                                    StreamReader steam_body = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar
                                                                                        + "date" + Path.DirectorySeparatorChar 
                                                                                        + zi.Year.ToString() + Path.DirectorySeparatorChar 
                                                                                        + zi.Month.ToString() + Path.DirectorySeparatorChar 
                                                                                        + zi.Day.ToString() + Path.DirectorySeparatorChar + points_car.Items[points_car.CheckedIndices[masini]].SubItems[0].Text.Replace("-", "").ToLower() + ".txt");
                                    string linie_body = null;
                                    while ((linie_body = steam_body.ReadLine()) != null)
                                    {
                                        // Position line fields used: [1] is the time of day, and
                                        // [2] and [3] are coordinates converted by ll_s. Readings
                                        // outside points_from..points_to are ignored.
                                        string[] param_point = linie_body.Split('\t');
                                        if (DateTime.Parse(parinte.DateToStringMySQL(zi) + " " + param_point[1]) >= points_from.Value && DateTime.Parse(parinte.DateToStringMySQL(zi) + " " + param_point[1]) <= points_to.Value)
                                        {
                                            // Calculam distanter dintre cele 2 puncte
                                            double distanta = parinte.dis_2p(lat_lon_punct[0], lat_lon_punct[1], parinte.ll_s(param_point[2]), parinte.ll_s(param_point[3]));
                                            // Verificam daca are nevoie de luat date, verificam pentru 2x senzor ca sa colectam si ce se apropie de el
                                            if (distanta <= senzor)
                                            {
                                                // Only the first inside reading of a new span stores
                                                // its timestamp; later inside readings leave it
                                                // unchanged. first_m_dist stays false from then on,
                                                // which stops near-miss tracking for this point.
                                                if (first_part)
                                                {
                                                    min_masuratore = parinte.DateToStringMySQL(zi) + " " + param_point[1];
                                                    first_m_dist = false;
                                                    first_part = false;
                                                }
                                            }
                                            else
                                            {
                                                // Before the car has ever been inside, readings
                                                // closer than twice the radius lower m_dist and
                                                // store their time in first_data. Example: with a
                                                // radius of 50, a reading at 80 is tracked and one
                                                // at 120 is not.
                                                if (first_m_dist && distanta < 2 * senzor)
                                                {
                                                   m_dist = Math.Min(m_dist, distanta);
                                                   first_data = parinte.DateToStringMySQL(zi) + " " + param_point[1];
                                                }
                                                // Daca nu mai avem masuratori, salvam segmentul
                                                if (!first_part)
                                                {
                                                    // The first outside reading after inside readings
                                                    // closes the span at that reading's timestamp. Spans
                                                    // are joined with '~', for example
                                                    // "start1<->end1~start2<->end2".
                                                    full_part = full_part + (full_part.Length>0?"~":"") + min_masuratore + "<->" + parinte.DateToStringMySQL(zi) + " " + param_point[1];
                                                    first_part = true;
                                                }
                                            }
                                        }

                                    }
                                    steam_body.Close();
                                }
                                else
                                {
                                    // The car label keeps its dashes here, and the same car/day
                                    // pair is added again for every point evaluated.
                                    no_data_for = no_data_for + points_car.Items[points_car.CheckedIndices[masini]].SubItems[0].Text + "\t" + parinte.DateToString(zi) + "\n";
                                }
                                // The cursor keeps its time of day; only the date is used in the
                                // path and the loop test.
                                zi = zi.AddDays(1);
                            }

                            // Verificam daca nu a gasit nici o masuratore
                            if (first_m_dist)
                            {
                                // Verificam daca distanta minima este in fereastra senzorului
                                if (m_dist < 1000000)
                                {
                                    points_list.Items.Add(new ListViewItem(new string[] { point_toline[0], point_toline[1], point_toline[2],points_car.Items[points_car.CheckedIndices[masini]].SubItems[0].Text,
                                                Math.Round((Decimal)m_dist)+"m("+senzor+")/"+first_data}));
                                }
                            }
                            else
                            {
                                // A span still open when the data ends is closed with the date
                                // string from points_to.Value.
                                if(!first_part)
                                    full_part = full_part + (full_part.Length > 0 ? "~" : "") + min_masuratore + "<->" + parinte.DateToStringMySQL(points_to.Value);

                                // A point the car entered gets a row with the car name in column 3
                                // and the '~'-joined spans in column 4.
                                points_list.Items.Add(new ListViewItem(new string[] { point_toline[0], point_toline[1], point_toline[2], points_car.Items[points_car.CheckedIndices[masini]].SubItems[0].Text,
                                                    full_part }));
                            }
                        }
                        steam_puncte.Close();
                        ++masini;
                    }

                // Luam punctele care nu sunt vizitate
                StreamReader steam_points_notreached = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "points" +
                                                                Path.DirectorySeparatorChar + "central_points" +
                                                                Path.DirectorySeparatorChar + points_group.Text + ".txt");
                string linie_notreached = null;
                // Each point id that appears in no row's column 0 gets a "NEVIZITAT" row.
                // Near-miss rows count as present, so such points are not listed here.
                while ((linie_notreached = steam_points_notreached.ReadLine()) != null)
                {
                    string[] mp = linie_notreached.Split('\t');
                    bool acest_punct = true;
                    // The search is linear over all rows for each point and stops at the first
                    // match.
                    for (int i = 0; i < points_list.Items.Count; i++)
                    {
                        if (points_list.Items[i].SubItems[0].Text == mp[0])
                        {
                            acest_punct = false;
                            break;
                        }
                    }
                    if(acest_punct)
                    {
                        points_list.Items.Add(new ListViewItem(new string[] { mp[0], mp[1], mp[2],"NEVIZITAT", "-" }));
                    }
                }
                steam_points_notreached.Close();

                // The ascending sort is applied only once all rows, including the NEVIZITAT ones,
                // are in place.
                rap_sortMgr1 = new ListViewSortManager(points_list, new Type[] { typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort) }, 0, SortOrder.Ascending);
                // The warning appears only when more than six characters remain after trimming
                // newlines from no_data_for. It lists every recorded car/day line.
                if (no_data_for.Trim('\n').Length>6)
                    MessageBox.Show("Nu aveti back-up-ul facut pentru:\n" + no_data_for);
            }
        }   // Previzualizarea datelor necesare pentru tabel - Print
        #endregion Previzualizare - Print

        #region Save
        // Salvarea datelor necesare pentru tabel - Save
        private void points_save_Click(object sender, EventArgs e)
        {
            // Exports whatever points_list holds as a five-column HTML table, whichever report
            // filled it. This handler does not recompute anything.
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Filter = "html files (*.html)|*.html|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 2 preselects the "All files" entry.
            dlg.FilterIndex = 2;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // An empty name gets its own message, and no file is created.
                if (dlg.FileName.Length > 0)
                {
                    // File.CreateText overwrites an existing file of that name.
                    using (StreamWriter outputFile = File.CreateText(dlg.FileName))
                    {
                        outputFile.Write("<html><body><table border='1'><tr><th>" + setpagelang("Punct", index_limbaj) + "</th><th>" + setpagelang("Harta", index_limbaj) + "</th><th>" + setpagelang("Adresa", index_limbaj) + "</th><th>" + setpagelang("Vizite", index_limbaj) + "</th><th>" + setpagelang("Stationare", index_limbaj) + "</th></tr>");
                        outputFile.Flush();
                        for (int i = 0; i < points_list.Items.Count; i++)
                        {
                            // '~' in column 4 becomes <br>, so each span from points_print_Click
                            // appears on its own line. The ';' fields of sensor-report rows are
                            // written unchanged.
                            outputFile.Write("<tr><td>" + points_list.Items[i].SubItems[0].Text + "</td><td>" + points_list.Items[i].SubItems[1].Text + "</td><td>" + points_list.Items[i].SubItems[2].Text + "</td><td>" + points_list.Items[i].SubItems[3].Text + "</td><td>" + points_list.Items[i].SubItems[4].Text.Replace("~", "<br>") + "</td></tr>");
                            outputFile.Flush();
                        }
                        outputFile.Write("</table></body></html>");
                        outputFile.Flush();
                        outputFile.Close();
                    }
                    // The confirmation is shown only after the writer has been disposed.
                    MessageBox.Show("Datele au fost salvate");
                }
                else
                {
                    MessageBox.Show("Nu ati ales nici un nume pentru fisierul in care vor fi salvate datele");
                }
            }
        }   

        #endregion Save

        /// <summary>
        /// Shows a fixed help message and touches no data.
        /// </summary>
        private void xpButton45_Click(object sender, System.EventArgs e)
		{
            MessageBox.Show("\tAcest modul functioneaza doar pentru zilele pentru care au fost incarcate local datele de pe server si au fost generate conflictele\r\n\tPentru a vedea ce face fiecare buton dati click dreapta pe acesta.");
        }
    }


}
