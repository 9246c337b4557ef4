/*
 * Builds a per-car sensor report as an HTML page, and also provides select-all toggles, help links
 * and a zone-change trace. The report flow has several steps. intervale turns the hour window into
 * daily time ranges. pe_intervale walks the picked dates and the checked weekdays. For each car
 * and range, raport_senzori asks parinte.activitate_senzori for data and stores the rows in
 * listView2_s. It then merges them per car into listView3_s and writes temp\TREI.html. Form_ie
 * shows that page. streetviz reads daily position files and lists entries to and exits from nearby
 * zones. It keeps the loaded zone candidates in zonac and orase_zonac between calls.
 */
using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace SELNODEX
{
    public partial class alte_rapoarte : Form
    {
        /// <summary>
        /// Sets every row of points_car2 to the box's state; unchecking clears all rows, not only
        /// those checked through this box.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox3.Checked == true)
            {
                for (int i = 0; i < points_car2.Items.Count; ++i)
                {
                    points_car2.Items[i].Checked = true;
                }
            }
            else
            {
                for (int i = 0; i < points_car2.Items.Count; ++i)
                {
                    points_car2.Items[i].Checked = false;
                }
            }
        }
        /// <summary>
        /// Opens help\alterap1.html in a help window with its two xpButtons hidden; the path is
        /// built from the current working directory, not the executable's folder.
        /// </summary>
        private void xpButton2_Click(object sender, EventArgs e)
        {
            string url = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "help" + Path.DirectorySeparatorChar.ToString() +"alterap1.html";
            help v = new help(null, null);
            v.webView21.Source = new System.Uri(url);
            v.xpButton1.Visible = false;
            v.xpButton2.Visible = false;
            v.Show();
        }
        /// <summary>
        /// Same as xpButton2_Click, but for alterap3.html.
        /// </summary>
        private void xpButton4_Click(object sender, EventArgs e)
        {
            string url = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "help" + Path.DirectorySeparatorChar.ToString() + "alterap3.html";
            help v = new help(null, null);
            v.webView21.Source = new System.Uri(url);
            v.xpButton1.Visible = false;
            v.xpButton2.Visible = false;
            v.Show();
        }
        /// <summary>
        /// Checks or unchecks every weekday row of zile_s; pe_intervale reads these rows to decide
        /// which days are reported.
        /// </summary>
        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox5.Checked == true)
            {
                for (int i = 0; i < zile_s.Items.Count; ++i)
                {
                    zile_s.Items[i].Checked = true;
                }
            }
            else
            {
                for (int i = 0; i < zile_s.Items.Count; ++i)
                {
                    zile_s.Items[i].Checked = false;
                }
            }
        }
        /// <summary>
        /// Checks or unchecks every car in points_car_s; only checked cars enter the sensors
        /// report.
        /// </summary>
        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox4.Checked == true)
            {
                for (int i = 0; i < points_car_s.Items.Count; ++i)
                {
                    points_car_s.Items[i].Checked = true;
                }
            }
            else
            {
                for (int i = 0; i < points_car_s.Items.Count; ++i)
                {
                    points_car_s.Items[i].Checked = false;
                }
            }
        }

        /// <summary>
        /// Runs the report with nou false, so activitate_senzori gets null instead of the
        /// evenimente_io result.
        /// </summary>
        private void xpButton3_Click(object sender, EventArgs e)
        {
            raport_senzori(false);
        }

        /// <summary>
        /// The sensors report of the checked cars over from_s..to_s in the hours of h1_s..h2_s:
        /// from each day's date\Y\M\D\ev_car.txt, or with nou from the events Generate wrote to
        /// conflicte\zile\Y\M\D\temp\raport_io.txt. The lists are filled and temp\TREI.html shown.
        /// </summary>
        private void raport_senzori(bool nou)
        {
            // Widens the picked dates to whole days and writes them back into the pickers, so the
            // HTML header and pe_intervale use the widened values; pe_intervale starts one hour
            // later, at 01:00:01 on the first day.
            from_s.Value = parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(from_s.Value)+" 00:00:01");
            to_s.Value =   parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(to_s.Value  )+" 23:59:59");
            // All three lists are rebuilt on each run; listView3_s is derived from listView2_s
            // below, so leftover rows would be merged in.
            listView1_s.Items.Clear();
            listView2_s.Items.Clear();
            listView3_s.Items.Clear();
            // The ranges are computed once and the lambda below ignores its weekday argument, so
            // every reported day uses the same hour window.
            string[] ore = intervale(parinte.TimeToStringMySQL(h1_s.Value), parinte.TimeToStringMySQL(h2_s.Value), interval_s.Text);
            for (int k = 0; k < points_car_s.CheckedItems.Count; ++k)
            {
                // Column 0 is what the report shows and groups by; column 1 is what is passed to
                // activitate_senzori and evenimente_io.
                string car = points_car_s.CheckedItems[k].SubItems[0].Text, car1 = points_car_s.CheckedItems[k].SubItems[1].Text;
                pe_intervale(from_s.Value, to_s.Value, zile_s, i => ore, (j, p1, p2) =>
                {
                    // listView1_s only records which day and range were queried; the HTML is built
                    // from listView2_s and listView3_s.
                    listView1_s.Items.Add(new ListViewItem(new string[] { car,parinte.DateToStringMySQL(j),p1,p2}));
                    // o is read at indexes 0 to 2: o[0] becomes the event text, o[1] the
                    // per-sensor summary lines merged below, and o[2] goes to column 4.
                    string[] o = parinte.activitate_senzori(car1,parinte.DateToStringMySQL(j),p1,p2,nou?evenimente_io(car1,j):null);
                    // Column 2 wraps the range's events between two XXXPPP marker lines; the
                    // markers have four tab fields, so the eight-field filter of the HTML events
                    // table leaves them out. The weekday name uses the same Monday-first mapping
                    // as pe_intervale.
                    listView2_s.Items.Add(new ListViewItem(new string[] { car,parinte.DateToStringMySQL(j)+"="+zile_s.Items[(((((int)j.DayOfWeek))) + 6) % 7].SubItems[0].Text+"["+p1+"~"+p2+"]","XXXPPP\tPornit\t"+parinte.DateToStringMySQL(j)+"\t"+p1+"\n"+o[0]+"\nXXXPPP\tOprit\t"+parinte.DateToStringMySQL(j)+"\t"+p2,o[1] ,o[2]}));
                });
            }
            // current starts at ";" so the first row always opens a new group without emitting
            // one; one car's rows are contiguous because listView2_s is filled car by car.
            string current = ";", p_t="",p_n="",p_i="";
            for (int i = 0; i < listView2_s.Items.Count; ++i)
            {
                if (listView2_s.Items[i].SubItems[0].Text != current)
                {
                    // A change of car emits the finished group of the previous car to listView3_s
                    // and starts the new group from this row's columns.
                    if (current!= ";") listView3_s.Items.Add(new ListViewItem(new string[] { current, p_t, p_n,p_i })); 
                    p_t= listView2_s.Items[i].SubItems[2].Text;
                    p_i= listView2_s.Items[i].SubItems[4].Text;
                    p_n= listView2_s.Items[i].SubItems[3].Text;
                    current=listView2_s.Items[i].SubItems[0].Text;
                }
                else
                {
                    // Column 4 is appended only together with non-empty event text; an empty event
                    // text also drops that row's column 4.
                    if (listView2_s.Items[i].SubItems[2].Text.Length > 0)
                    {
                        p_t= p_t+"\n"+listView2_s.Items[i].SubItems[2].Text;
                        p_i= p_i+"\n"+listView2_s.Items[i].SubItems[4].Text;
                    }
                    // Merges this range's summary into p_n by sensor name. Each line is
                    // name;a,b;c,d, and for matching names both pairs are summed: "usa;10,20;1,1"
                    // plus "usa;5,5;0,1" gives "usa;15,25;1,2". A name not yet in p_n is appended
                    // at the end.
                    if (listView2_s.Items[i].SubItems[3].Text.Length > 0)
                    {
                        string[] g=listView2_s.Items[i].SubItems[3].Text.Split('\n');
                        string[] pn=p_n.Split('\n');
                        string h="";
                        for (int j = 0; j < g.Length; ++j)
                        {
                            string[] g1 = g[j].Split(';');
                            // gasit stays true while no existing line has this name; in that case
                            // the new line is appended after all kept ones.
                            bool gasit=true;
                            h="";
                            for (int k = 0; k < pn.Length; ++k)
                            {
                                string[] pn2=pn[k].Split(';');
                                if (g1[0]==pn2[0])
                                {
                                    string[] i1=pn2[1].Split(',');
                                    string[] i2=g1[1].Split(',');
                                    string[] d1=pn2[2].Split(',');
                                    string[] d2=g1[2].Split(',');
                                    double i_o,i_i,d_o,d_i;
                                    i_o=Double.Parse(i1[0])+Double.Parse(i2[0]);
                                    i_i=Double.Parse(i1[1])+Double.Parse(i2[1]);
                                    d_o=Double.Parse(d1[0])+Double.Parse(d2[0]);
                                    d_i=Double.Parse(d1[1])+Double.Parse(d2[1]);
                                    h=h+(h.Length > 0 ? "\n" : "")+pn2[0]+";"+i_o.ToString()+","+i_i.ToString()+";"+d_o.ToString()+","+d_i.ToString(); 
                                    gasit = false;
                                }
                                else
                                {
                                    // Lines with other names are carried over unchanged, but only
                                    // if they have all three fields; other lines are dropped from
                                    // h.
                                    if (pn2.Length == 3)
                                    {
                                        h=h+(h.Length > 0 ? "\n" : "")+pn2[0]+";"+pn2[1]+";"+pn2[2]; 
                                    }
                                }
                            }
                            if (gasit == true)
                            {
                                h=h+(h.Length > 0 ? "\n" : "")+g1[0]+";"+g1[1]+";"+g1[2];
                            }
                            // The next incoming line is merged against the list just rebuilt, so
                            // two lines with the same name within one range are also summed.
                            pn=h.Split('\n');
                        }
                        p_n=h.Trim('\n');
                    }
                }
            }
            // Emits the last car's group, which the loop never emits because that only happens on
            // a change of car; with no rows, current is still ";" and nothing is added.
            if (listView2_s.Items.Count > 0) {
                listView3_s.Items.Add(new ListViewItem(new string[] { current, p_t, p_n,p_i}));
            }
            // The file is replaced on each run; the same path is loaded into Form_ie at the end.
            StreamWriter sw = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+ "TREI.html");
            try
            {
                    sw.Write("<html><head><title>"+setpagelang("Raport senzori",index_limbaj)+"</title><meta http-equiv='Content-Type' content='text/html;charset=iso-8859-2'></head><body bgcolor='#D9D9D9' text='#0D287B'><center><font size='3' face='trebuchet, arial, verdana' color='#757575'><i>"+setpagelang("Raport senzori",index_limbaj)+"</i></font><br><font size='1' face='trebuchet, arial, verdana' color='#003399'>"+parinte.DateToStringMySQL(from_s.Value)+" <--> "+parinte.DateToStringMySQL(to_s.Value)+"<br>"+parinte.TimeToStringMySQL(h1_s.Value)+"<--->"+parinte.TimeToStringMySQL(h2_s.Value)+"</font></center><br><br>");
                    sw.Flush();
                    // areuast collects each sensor name once, wrapped in newlines so
                    // IndexOf("\n"+name+"\n") matches whole names only: "\n" becomes "\nusa\n",
                    // then "\nusa\nmotor\n". Its order sets the column order of the final table.
                    string areuast="\n";
                    for (int k = 0; k < listView3_s.Items.Count; ++k)
                    {
                        // Each car gets a section: a table of its events, then a synthesis table
                        // of its summary lines.
                        sw.Write("<B>"+listView3_s.Items[k].SubItems[0].Text+"</B><br><table border='1' cellspacing='1' cellpadding='0'><tr><th>"+setpagelang("Data",index_limbaj)+"</th><th>"+setpagelang("Senzor",index_limbaj)+"</th><th>"+setpagelang("Eveniment",index_limbaj)+"</th><th>"+setpagelang("Pozitie",index_limbaj)+"</th></tr>");
                        sw.Flush();
                        if (listView3_s.Items[k].SubItems[1].Text.Length > 0) {
                            string[] pt=listView3_s.Items[k].SubItems[1].Text.Split('\n');
                            for (int i = 0; i<pt.Length; ++i)
                            {
                                string[] p=pt[i].Split('\t');
                                // Only eight-field event lines are printed: p[7] and p[1] joined
                                // form the Data cell, and p[3] to p[6] are stacked in the position
                                // cell.
                                if (p.Length == 8)
                                {
                                    sw.Write("<tr><td>"+p[7] +" "+ p[1]+"</td><td>"+p[0]+"</td><td>"+p[2]+"</td><td>"+p[3]+"<br>"+p[4]+"<br>"+p[5]+"<br>"+p[6]+"</td></tr>");
                                    sw.Flush();
                                }
                            }
                        }
                        sw.Write("</table><br><br>");
                        sw.Flush();
                        sw.Write("<B>//"+setpagelang("Sinteza",index_limbaj)+"</B><br><table border='1' cellspacing='1' cellpadding='0'><tr><th>"+setpagelang("Senzor",index_limbaj)+"</th><th>"+setpagelang("Pornit",index_limbaj)+"</th><th>"+setpagelang("Oprit",index_limbaj)+"</th><th>"+setpagelang("Deschideri",index_limbaj)+"</th><th>"+setpagelang("Inchideri",index_limbaj)+"</th></tr>");
                        sw.Flush();
                        if (listView3_s.Items[k].SubItems[2].Text.Length > 0) {
                            string[] pt=listView3_s.Items[k].SubItems[2].Text.Split('\n');
                            for (int i = 0; i<pt.Length; ++i)
                            {
                                // Summary lines are name;first,second;third,fourth. The first pair
                                // goes through s_to_t for the Pornit and Oprit cells; the second
                                // pair is printed as is for Deschideri and Inchideri.
                                string[] p=pt[i].Split(';');
                                if (p.Length == 3)
                                {
                                    string[] v=p[1].Split(',');
                                    string[] v1=p[2].Split(',');
                                    sw.Write("<tr><td>"+p[0] +"</td><td>"+parinte.s_to_t(Double.Parse(v[0]))+"</td><td>"+parinte.s_to_t(Double.Parse(v[1]))+"</td><td>"+v1[0]+"</td><td>"+v1[1]+"</td></tr>");
                                    sw.Flush();
                                    // The first time a sensor appears in any car's summary, it
                                    // becomes a column group of the final table.
                                    if (areuast.IndexOf("\n"+p[0]+"\n")<0) areuast=areuast+p[0]+"\n";
                                }
                            }
                        }
                        sw.Write("</table><br><br>");
                        sw.Flush();
                    }
                    // The final table is written only when at least one car had a three-field
                    // summary line.
                    if (areuast.Trim('\n').Length>0)
                    {
                        // The header has three rows: sensor names spanning four columns each, then
                        // Durata and Numar spanning two each, then the four cell labels. The first
                        // cell spans all three rows so the car names below line up under it.
                        sw.Write("<B>"+setpagelang("Sinteza finala",index_limbaj)+"</B><br><table border='1' cellspacing='1' cellpadding='0'><tr><th rowspan=3 BGCOLOR='#99CCFF'>"+setpagelang("Sinteza",index_limbaj)+"</th>");
                        sw.Flush();
                        string[] ar=areuast.Trim('\n').Split('\n');
                        for (int ko = 0; ko < ar.Length; ++ko)
                        {
                            sw.Write("<th colspan=4  BGCOLOR='#99CCFF'>"+ar[ko]+"</th>");
                            sw.Flush();
                        }
                        sw.Write("</tr><tr>");
                        sw.Flush();
                        for (int ko = 0; ko < ar.Length; ++ko)
                        {
                            sw.Write("<th colspan=2 BGCOLOR='#99CCFF'>"+setpagelang("Durata",index_limbaj)+"</th><th colspan=2 BGCOLOR='#99CCFF'>"+setpagelang("Numar",index_limbaj)+"</th>");
                            sw.Flush();
                        }
                        sw.Write("</tr><tr>");
                        sw.Flush();
                        for (int ko = 0; ko < ar.Length; ++ko)
                        {
                            sw.Write("<th BGCOLOR='#99CCFF'>"+setpagelang("Pornit",index_limbaj)+"</th><th BGCOLOR='#99CCFF'>"+setpagelang("Oprit",index_limbaj)+"</th><th BGCOLOR='#99CCFF'>"+setpagelang("Deschideri",index_limbaj)+"</th><th BGCOLOR='#99CCFF'>"+setpagelang("Inchideri",index_limbaj)+"</th>");
                            sw.Flush();
                        }
                        sw.Write("</tr>");
                        sw.Flush();
                        // ss holds one four-cell block per sensor, in areuast order; it is cleared
                        // for each car, so a sensor the car lacks prints dashes instead of the
                        // previous car's values.
                        string[] ss = new string[ar.Length];
                        for (int k = 0; k < listView3_s.Items.Count; ++k)
                        {
                            if (listView3_s.Items[k].SubItems[2].Text.Length > 0)
                            {
                                for (int str = 0; str < ar.Length; ++str) {
                                    ss[str]="";
                                }
                                string[] pt=listView3_s.Items[k].SubItems[2].Text.Split('\n');
                                for (int i = 0; i<pt.Length; ++i)
                                {
                                    string[] p=pt[i].Split(';');
                                    if (p.Length == 3)
                                    {
                                        string[] v=p[1].Split(',');
                                        string[] v1=p[2].Split(',');
                                        for (int str = 0; str < ar.Length; ++str) {
                                            // ar holds distinct names, so at most one slot matches
                                            // and the break only ends the search early.
                                            if (ar[str] == p[0]) 
                                            {
                                                ss[str]="<td>"+parinte.s_to_t(Double.Parse(v[0]))+"</td><td>"+parinte.s_to_t(Double.Parse(v[1]))+"</td><td>"+v1[0]+"</td><td>"+v1[1]+"</td>";
                                                break;
                                            }
                                        }
                                    }
                                }
                                sw.Write("<tr><td BGCOLOR='#99FF66'><B>"+listView3_s.Items[k].SubItems[0].Text+"</B></td>");
                                sw.Flush();
                                for (int str = 0; str < ar.Length; ++str) {
                                    if (ss[str].Length > 0) {
                                       sw.Write(ss[str]);
                                       sw.Flush();
                                    }
                                    else
                                    {
                                        sw.Write("<td>-</td><td>-</td><td>-</td><td>-</td>");
                                        sw.Flush();
                                    }
                                 }
                                sw.Write("</tr>");
                                sw.Flush();
                            }
                            else
                            {
                                // A car with no summary lines still gets a row of dashes, so every
                                // car in listView3_s appears in the final table.
                                sw.Write("<tr><td BGCOLOR='#99FF66'><B>"+listView3_s.Items[k].SubItems[0].Text+"</B></td>");
                                sw.Flush();
                                for (int str = 0; str < ar.Length; ++str) {
                                    sw.Write("<td>-</td><td>-</td><td>-</td><td>-</td>");
                                    sw.Flush();
                                 }
                                sw.Write("</tr>");
                                sw.Flush();
                            }
                        } 
                        sw.Write("</table>");
                        sw.Flush();
                    }
            }
            finally
            {
                // Disposing closes the file before Form_ie loads it below.
                if (sw != null) sw.Dispose();
            }
            // Shows the written page in a Form_ie with its buttons and input controls hidden, so
            // it serves only as a viewer.
            Form_ie p_ie = new Form_ie(parinte);
            p_ie.webView21.Source = new System.Uri(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+ "TREI.html");
            p_ie.button1.Visible = false;
            p_ie.xpButton1.Visible = false;
            p_ie.inputTextBox1.Visible = false;
            p_ie.inputTextBox2.Visible = false;
            p_ie.nms.Visible = false;
            p_ie.Show();
        }

        /// <summary>
        /// The time ranges of one day for the hours h1..h2 (hh:mm:ss), "IN" inside them or else
        /// outside: {p1, p2, p3, p4, split}. p3..p4 is a second range, empty when there is none;
        /// split is "1" when the window crosses midnight (h1 later than h2), and then the second
        /// range of "IN" falls on the next day.
        /// </summary>
        internal string[] intervale(string h1, string h2, string inout)
        {
            // Comparing seconds decides the split; equal hours count as not split, so "IN" then
            // gives the single range h1..h1.
            bool h_split = parinte.TimeToSeconds(h1) > parinte.TimeToSeconds(h2);
            // Any inout other than exactly "IN" is treated as outside.
            if (inout == "IN")
                // In the split case the first range runs from h1 to the end of the day and the
                // second from midnight to h2.
                return h_split ? new string[] { h1, "23:59:59", "00:00:00", h2, "1" } : new string[] { h1, h2, "", "", "0" };
            // Outside a plain window means two ranges on the same day: 00:00:00..h1 and
            // h2..23:59:59. With a split window the outside part fits in one range, h2..h1.
            return h_split ? new string[] { h2, h1, "", "", "1" } : new string[] { "00:00:00", h1, h2, "23:59:59", "0" };
        }

        /// <summary>
        /// Calls fa(day, from, to) for each range of each day of dela..panala whose weekday row of
        /// zile_l is checked; ore(weekday row) gives the day's ranges as intervale does.
        /// </summary>
        private void pe_intervale(DateTime dela, DateTime panala, ListView zile_l, Func<int, string[]> ore, Action<DateTime, string, string> fa)
        {
            // Starts one hour after dela, at 01:00:01 on the first day when dela is 00:00:01, and
            // runs while j is not past panala. j is advanced inside the body, not in the for
            // header.
            for (DateTime j = dela.AddHours(1); j <= panala; )
            {
                // Maps DayOfWeek onto the weekday list, which starts with Monday: Sunday (0)
                // gives (0+6)%7 = 6, Monday (1) gives 0 and Saturday (6) gives 5. Reordering
                // the list breaks this mapping.
                int zi = (((int)j.DayOfWeek) + 6) % 7;
                // The ranges are fetched by weekday row, though raport_senzori passes a function
                // that returns the same array for every day.
                string[] p = ore(zi);
                // Only the weekday the range starts on is checked; for a split window, the
                // after-midnight part follows its starting day's checkbox, not its own.
                if (zile_l.Items[zi].Checked == true)
                {
                    // For a split "IN" window of 22:00..06:00 over days D1..D2: j=D1 reports D1
                    // 22:00..23:59:59, then j moves to D2 and D2 00:00:00..06:00 follows. The next
                    // pass starts again from D2, so the last pass also reports the early hours of
                    // the day after panala.
                    fa(j, p[0], p[1]);
                    // A second range exists when p[2] holds a time such as "00:00:00"; intervale
                    // leaves it empty otherwise.
                    if (p[2].Length > 6)
                    {
                        if (p[4] == "1") j = j.AddDays(1);
                        fa(j, p[2], p[3]);
                    }
                }
                else if (p[4] == "1") j = j.AddDays(1);
                // Non-split days advance here by one day, and so does a split window with a single
                // range (the outside case); a split "IN" window was already moved above.
                if (p[4] == "0" || (p[4] == "1" && p[2].Length < 6)) j = j.AddDays(1);
            }
        }

        /// <summary>
        /// Checks or unchecks every row of loco_cars to match checkBox6.
        /// </summary>
        private void checkBox6_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox6.Checked == true)
            {
                for (int i = 0; i < loco_cars.Items.Count; ++i)
                {
                    loco_cars.Items[i].Checked = true;
                }
            }
            else
            {
                for (int i = 0; i < loco_cars.Items.Count; ++i)
                {
                    loco_cars.Items[i].Checked = false;
                }
            }
        }
        /// <summary>
        /// Builds time-stamped "A iesit de pe" and "A intrat pe" lines for car between from and to,
        /// one for each change of the nearest zone entry within 50 of its positions. The current
        /// zone lives in locals, so each call starts outside any zone. The result is newline-joined
        /// and empty when nothing changes.
        /// </summary>
        internal string streetviz(string car,DateTime from, DateTime to)
        {
            string p = ""; 
            DateTime ds;
            ds = new DateTime();
            string zona = "";
            string zonastatie = "";
            string ziagc = "";
            // Walks calendar days from the day of from while that day's midnight is not after to,
            // so the day of to is included; only the date part of ds is used.
            for (ds = from;DateTime.Parse(parinte.DateToStringMySQL(ds) + " 00:00:00") <= to ; ds = ds.AddDays(1))
            {
                // The per-day file is named after car with dashes removed and lowercased, e.g.
                // "AB-12-CDE" reads ab12cde.txt; days without a file are skipped.
                if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"date"+Path.DirectorySeparatorChar.ToString()+ds.Year+Path.DirectorySeparatorChar.ToString()+ds.Month+Path.DirectorySeparatorChar.ToString()+ds.Day+Path.DirectorySeparatorChar.ToString()+car.Replace("-","").ToLower()+".txt")==true)
                {
                    StreamReader f=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"date"+Path.DirectorySeparatorChar.ToString()+ds.Year+Path.DirectorySeparatorChar.ToString()+ds.Month+Path.DirectorySeparatorChar.ToString()+ds.Day+Path.DirectorySeparatorChar.ToString()+car.Replace("-","").ToLower()+".txt");
                    string t=null;
                    while ((t=f.ReadLine())!=null )
                    {
                        string[] strStr=t.Split('\t');
                        // Field 1 is the time of day; joined to ds's date, it must fall within
                        // from..to, which trims the first and last day.
                        if (DateTime.Parse(parinte.DateToStringMySQL(ds) + " "+strStr[1]) >= from && DateTime.Parse(parinte.DateToStringMySQL(ds)+" "+strStr[1]) <=to)
                        {
                            double s1=parinte.ll_s(strStr[2]);
                            double n1=parinte.ll_s(strStr[3]);

                            // zonac.Text is the key of the candidate list loaded into orase_zonac;
                            // the file is read again only when zonag2's key changes, and both
                            // controls keep their contents between calls.
                            string[] z=parinte.zonag2(s1, "N", n1, "E", 3);
                            if (z[1]!=zonac.Text)
                            {
                                orase_zonac.Items.Clear();
                                zonac.Text=z[1];
                                // The key must split into at least five dash-separated parts; the
                                // first three form one folder name and the next two are nested
                                // folders.
                                string[] zone = z[1].Split('-');
                                if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"structura"+Path.DirectorySeparatorChar.ToString()+"zone"+Path.DirectorySeparatorChar.ToString()+"N"+Path.DirectorySeparatorChar.ToString()+zone[0]+"-"+zone[1]+"-"+zone[2]+Path.DirectorySeparatorChar.ToString()+zone[3]+Path.DirectorySeparatorChar.ToString()+zone[4]+Path.DirectorySeparatorChar.ToString()+"S.txt")==true)
                                {
                                    StreamReader fz=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"structura"+Path.DirectorySeparatorChar.ToString()+"zone"+Path.DirectorySeparatorChar.ToString()+"N"+Path.DirectorySeparatorChar.ToString()+zone[0]+"-"+zone[1]+"-"+zone[2]+Path.DirectorySeparatorChar.ToString()+zone[3]+Path.DirectorySeparatorChar.ToString()+zone[4]+Path.DirectorySeparatorChar.ToString()+"S.txt");
                                    string tz=null;
                                    while ((tz=fz.ReadLine())!=null )
                                    {
                                        string[] strStrz=tz.Split('\t');
                                        // Only five-field lines become candidates, keeping field 2
                                        // as the name and field 4 as the value passed to
                                        // distanta_punct_liniefranta.
                                        if (strStrz.Length == 5) {
                                           orase_zonac.Items.Add(new ListViewItem(new string[] {strStrz[2],strStrz[4]}));
                                        }
                                    }
                                    fz.Close();
                                }
                            }
                            // psz stays true when no zone is within reach; ss is the reach, 50 in
                            // distanta_punct_liniefranta's units, and it shrinks to the nearest
                            // match found.
                            bool psz=true;
                            double ss=50;
                            double d=0;
                            string oras="";
                            bool iesit_din_statie=true;
                            // verific sa nu fie statie mai aproape
                            if (zonastatie.Length > 0)
                            {
                                // While the car is still within 50 of the current zone, it stays
                                // there even if another candidate is nearer, and the search below
                                // is skipped.
                                d=parinte.distanta_punct_liniefranta(s1.ToString()+","+n1.ToString(),zonastatie);
                                if (d < ss)
                                {
                                    iesit_din_statie=false;
                                    oras=zona;
                                    psz=false;
                                }
                            }
                            if (iesit_din_statie == true)
                            {
                                // Keeps the nearest candidate: with distances 40 and then 30, the
                                // 30 one wins, since ss drops to 40 after the first; negative
                                // distances are ignored.
                                for (int v = 0; v < orase_zonac.Items.Count; ++v)
                                {
                                    d=parinte.distanta_punct_liniefranta(s1.ToString()+","+n1.ToString(), orase_zonac.Items[v].SubItems[1].Text);
                                    if (d >=0 && d < ss)
                                    {
                                        psz=false;
                                        ss=d;
                                        oras=orase_zonac.Items[v].SubItems[0].Text;
                                        ziagc=orase_zonac.Items[v].SubItems[1].Text;
                                    }
                                }
                            }
                            // Moving into a different zone emits an exit from the old one, if any,
                            // and an entry to the new one at this position's time. The new zone's
                            // value becomes the one checked first for the next position.
                            if (!psz && oras!=zona)
                            {
                                if (zona.Length>0)
                                {
                                        p=p+"\n"+parinte.DateToStringMySQL(ds)+" "+strStr[1]+"\tA iesit de pe "+zona;
                                }
                                if (oras.Length>0)
                                {
                                        p=p+"\n"+parinte.DateToStringMySQL(ds)+" "+strStr[1]+"\tA intrat pe "+oras;
                                }
                                zona=oras;
                                zonastatie=ziagc;
                            }
                            // With no zone in reach while inside one, only the exit is emitted and
                            // the state is cleared, so a later entry is reported afresh.
                            if (psz && zona.Length>0)
                            {
                                p=p+"\n"+parinte.DateToStringMySQL(ds)+" "+strStr[1]+"\tA iesit de pe "+zona;
                                zona="";
                                zonastatie="";
                            }
                        }
                    }
                    f.Close();
                }
            }
            // Every line is prefixed with "\n", so trimming removes the leading one.
            return p.Trim('\n');
        }       
    }
}
