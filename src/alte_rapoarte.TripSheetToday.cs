/*
 * Builds HTML report pages for this form and opens each one: a trip sheet for the current day of
 * each checked vehicle, a summary of the rows in lista_sinteze, and a table of the values in
 * analoglist, all written under the temp folder of the current directory. The trip sheet downloads
 * each vehicle's row list from the server named by parinte and turns its HTML table into
 * tab-separated lines. It then walks those lines in order, summing movement rows until a stop row
 * closes a trip, and asks deplasare_pastrata whether that trip gets its own row or is merged into
 * the previous kept stop. Kept rows are buffered so each one's stop duration can be filled in once
 * the next kept stop, or the end of the data, is known.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Joaqs.UI;
using CheckBox = System.Windows.Forms.CheckBox;
using DataTable = System.Data.DataTable;
using NumericUpDown = System.Windows.Forms.NumericUpDown;
using RichTextBox = System.Windows.Forms.RichTextBox;

namespace SELNODEX
{
    public partial class alte_rapoarte : Form
    {
        /// <summary>
        /// Whether the trip of num2 metres and num6 seconds that ends at the stop (lat, lon) is kept
        /// after the previous kept stop (latp, lonp), whose address is adrp. Ziua curenta and
        /// Generate apply it.
        /// </summary>
        private bool deplasare_pastrata(double num2, double num6, double lat, double lon, double latp, double lonp, string adrp)
        {
            // Starts as kept. Each test below can only clear the flag and is skipped once it is
            // false, so the address lookup at the end runs only for trips that passed every
            // numeric test.
            bool flag = true;
            string[] array3 = null;
            // Distance test, active only while cb_distp is checked: a trip shorter than
            // dist_parcursa metres is dropped.
            if (this.cb_distp.Checked && num2 < (double)this.dist_parcursa.Value)
            {
                flag = false;
            }
            // cb_depls turns on two tests: this minimum moving time in seconds, and the average
            // speed test below.
            if (flag && this.cb_depls.Checked && num6 < (double)this.timp_depls.Value)
            {
                flag = false;
            }
            // Average speed in km/h is metres per second times 3.6, and the num6 > 0 guard avoids
            // a division by zero. Example: 2000 m in 600 s is about 3.33 m/s, which gives 12 km/h,
            // so the trip is dropped when vit_med is 15.
            if (flag && this.cb_depls.Checked && num6 > 0.0 && num2 / num6 * 3.6 < (double)this.vit_med.Value)
            {
                flag = false;
            }
            // This test has no checkbox. A stop closer to the previous kept stop than dist_ld, as
            // measured by parinte.dis_2p, drops the trip whenever this point is reached.
            if (flag && this.parinte.dis_2p(lat, lon, latp, lonp) < (double)this.dist_ld.Value)
            {
                flag = false;
            }
            if (flag)
            {
                // Index 4 of the lookup result is compared with adrp, and the caller stores that
                // same index for the previous kept stop.
                array3 = this.parinte.getadresa(lat, "N", lon, "E");
                // Applies only when both texts contain " la " after their first character and the
                // parts before the last " la " are exactly equal.
                if (array3[4].IndexOf(" la ") > 0 && adrp.IndexOf(" la ") > 0 && adrp.Substring(0, adrp.LastIndexOf(" la ")) == array3[4].Substring(0, array3[4].LastIndexOf(" la ")))
                {
                    // The text after the last " la " is parsed as a number once every "m" is
                    // removed. If either parse throws, the exception is swallowed and the trip
                    // stays kept.
                    try
                    {
                        // Drops the trip when both numbers are at most dist_adresa. Example: "X la
                        // 40m" and "X la 25m" give 40 and 25, so with dist_adresa at 50 the trip
                        // is dropped and with 30 it is kept.
                        if (decimal.Parse(array3[4].Substring(array3[4].LastIndexOf(" la ") + 4).Replace("m", "")) <= this.dist_adresa.Value && decimal.Parse(adrp.Substring(adrp.LastIndexOf(" la ") + 4).Replace("m", "")) <= this.dist_adresa.Value)
                        {
                            flag = false;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // True makes the caller write a trip row ending at this stop. False makes it extend
            // the previous kept stop instead.
            return flag;
        }

        /// <summary>
        /// Writes one HTML page holding a trip table for each checked vehicle, then opens it with
        /// the shell. Each vehicle's rows are buffered in array because a row's stop duration cell
        /// holds the placeholder SSS until the next kept stop, or the end of the data, supplies the
        /// value.
        /// </summary>
        private void xpButton52_Click(object sender, EventArgs e)
        {
            // At least one checked vehicle is needed. Otherwise only a message is shown, and
            // nothing is downloaded or written.
            if (this.points_car2.CheckedItems.Count < 1)
            {
                MessageBox.Show("Must be at least one car checked!");
                return;
            }
            // Row buffer for one vehicle, filled at index num and recreated for each vehicle.
            string[] array = new string[1000];
            int num = 0;

            // c holds the HTML departure address of the trip being built, or "-" when rows came
            // before any stop. g holds the arrival address of the last written trip.
            string c = "";
            string g = "";
            // text and text2 are the start and end times of the last kept stop. text2 also serves
            // as the departure time of the next trip.
            string text = "";
            string text2 = "";
            // num2 is the distance in metres and num6 the moving time in seconds, both summed
            // since the last kept stop. num3 is the cumulative distance of the rows written for
            // the vehicle.
            double num2 = 0.0;
            double num3 = 0.0;
            string[] array2 = null;
            // num5 and num4 hold the latitude and longitude of the last kept stop. The value
            // -1000000 is a sentinel meaning no stop has been kept yet.
            double num4 = -1000000.0;
            double num5 = -1000000.0;
            double num6 = 0.0;
            // num7 sums the durations of oprire rows. num8 keeps the highest speed among the
            // deplasare rows of the current trip.
            double num7 = 0.0;
            double num8 = 0.0;
            string[] array3 = null;
            // Address parts of the last kept stop. Index 4 is passed to deplasare_pastrata as the
            // previous address.
            string[] array4 = new string[5];
            WebClient webClient = new WebClient();
            // One page holds all vehicles, and the try/finally disposes the writer even if a
            // download or a parse throws partway.
            StreamWriter streamWriter = File.CreateText(string.Concat(new string[]
            {
                Directory.GetCurrentDirectory(),
                Path.DirectorySeparatorChar.ToString(),
                "temp",
                Path.DirectorySeparatorChar.ToString(),
                "fp_ziuacurenta.html"
            }));
            try
            {
                // On a mouse press in a table cell, or in an element inside one, the body handler
                // passes to window.external.PopulateWindow the text PO;, the cell index, and the
                // texts of cells 0, 2, 1 and 3 of that row, all joined by semicolons.
                streamWriter.Write("<html>\r\n<head>\r\n<link rel=\"stylesheet\" href=\"http://www.gpsfleet.example/demo/Scripts/table.css\" type=\"text/css\"/>\r\n<title>" + this.setpagelang("Foaie de parcurs", this.index_limbaj) + "</title>\r\n<meta http-equiv='Content-Type' content='text/html;charset=iso-8859-2'>\r\n\t<script language=\"JavaScript\" id=\"clientEventHandlersJS\">\r\n\t\t<!--\r\n\t\tfunction callHostUI(sectionName)\r\n\t\t{\r\n\t\t\twindow.external.PopulateWindow(sectionName);\r\n\t\t}\r\n\t\t-->\r\n\t</script>\r\n</head>\r\n<body onmousedown=\"event.srcElement.tagName=='TD'?callHostUI('PO;'+event.srcElement.cellIndex+';'+event.srcElement.parentNode.children(0).innerText+';'+event.srcElement.parentNode.children(2).innerText+';'+event.srcElement.parentNode.children(1).innerText+';'+event.srcElement.parentNode.children(3).innerText):event.srcElement.parentNode.tagName=='TD'?callHostUI('PO;'+event.srcElement.cellIndex+';'+event.srcElement.parentNode.parentNode.children(0).innerText+';'+event.srcElement.parentNode.parentNode.children(2).innerText+';'+event.srcElement.parentNode.parentNode.children(1).innerText+';'+event.srcElement.parentNode.parentNode.children(3).innerText):{}\">");
                streamWriter.Flush();
                // Each checked vehicle gets its own heading and table, in the order of
                // CheckedItems.
                for (int i = 0; i < this.points_car2.CheckedItems.Count; i++)
                {
                    // A fresh buffer and count for this vehicle, so no rows from the previous
                    // vehicle are written again.
                    array = new string[1000];
                    num = 0;
                    // The header has eleven columns: departure time and address, distance, moving
                    // time, average speed, maximum speed, estimated consumption, arrival time and
                    // address, stop duration and cumulative distance. Every buffered row follows
                    // this order.
                    streamWriter.Write(string.Concat(new string[]
                    {
                        "<font color='red' size=4><b>",
                        this.points_car2.CheckedItems[i].SubItems[0].Text,
                        "</b></font><br><div class=\"TF1\"><table><tr><td>Moment pornire</td><td>Adresa pornire</td><td>Distanta parcursa</td><td>Durata deplasare</td><td>Viteza medie</td><td>Viteza maxima</td><td>Consum estimat</td><td>Moment sosire</td><td>Adresa sosire</td><td>Durata stationare</td><td>Distanta cumulata</td></tr>"
                    }));
                    streamWriter.Flush();
                    // All per-trip state is reset here. Otherwise values left by the previous
                    // vehicle would flow into this vehicle's first row and the sentinel test would
                    // see an old stop.
                    c = "";
                    g = "";
                    num2 = 0.0;
                    num3 = 0.0;
                    num6 = 0.0;
                    num8 = 0.0;
                    num4 = -1000000.0;
                    num5 = -1000000.0;
                    // Both times start as 00:00:00. A trip that comes before the first kept stop
                    // shows this as its departure time.
                    text = "00:00:00";
                    text2 = "00:00:00";
                    // The vehicle name, without dashes and in lower case, selects the server
                    // table. The current millisecond is sent as rand so repeated requests differ.
                    // The reply is saved to a per-vehicle file under temp.
                    webClient.DownloadFile("http://" + this.parinte.server + "/gps/getfptoday.php?tabel=" + this.points_car2.CheckedItems[i].SubItems[0].Text.Replace("-", "").ToLower() + "&rand=" + DateTime.Now.Millisecond.ToString(), string.Concat(new string[]
                    {
                        Directory.GetCurrentDirectory(),
                        Path.DirectorySeparatorChar.ToString(),
                        "temp",
                        Path.DirectorySeparatorChar.ToString(),
                        "fp_today_",
                        this.points_car2.CheckedItems[i].SubItems[0].Text.Replace("-", "").ToLower(),
                        ".txt"
                    }));
                    this.kmltext.Text = "";
                    // The saved reply is read back through the kmltext RichTextBox as plain text,
                    // so its Text holds the raw reply for the parsing below.
                    this.kmltext.LoadFile(string.Concat(new string[]
                    {
                        Directory.GetCurrentDirectory(),
                        Path.DirectorySeparatorChar.ToString(),
                        "temp",
                        Path.DirectorySeparatorChar.ToString(),
                        "fp_today_",
                        this.points_car2.CheckedItems[i].SubItems[0].Text.Replace("-", "").ToLower(),
                        ".txt"
                    }), RichTextBoxStreamType.PlainText);
                    // Turns the HTML table into lines: row boundaries become newlines and cell
                    // boundaries become tabs, so each line is one row and splitting on tab yields
                    // its cells.
                    string[] array5 = this.kmltext.Text.Replace("</td></tr><tr><td>", "\n").Replace("<tr><td>", "").Replace("</td></tr>", "").Replace("<table>", "").Replace("</table>", "").Replace("</td><td>", "\t").Split(new char[]
                    {
                        '\n'
                    });
                    for (int j = 0; j < array5.Length; j++)
                    {
                        // Cell 0 is the row type. In stop rows, cells 2 and 3 are the start and
                        // end times and cells 4 and 5 the latitude and longitude. In movement
                        // rows, cell 1 is a duration, cell 4 a distance and cell 7 a speed.
                        array2 = array5[j].Split(new char[]
                        {
                            '\t'
                        });
                        // A stop row closes the trip built from the rows read since the last kept
                        // stop.
                        if (array2[0].ToLower() == "stationare")
                        {
                            // No stop has been kept yet for this vehicle.
                            if (num5 == -1000000.0)
                            {
                                // A "-" here means other rows came before this first stop. They
                                // are written as a trip with the unknown departure address "-"
                                // that ends at this stop.
                                if (c == "-")
                                {
                                    // The address text comes from index 4 when that is non-empty.
                                    // Otherwise it joins the non-empty parts 0, 1 and 2, labelled
                                    // Area, POI and Street and separated by <br>. Each part is
                                    // HTML-encoded.
                                    array3 = this.parinte.getadresa(double.Parse(array2[4]), "N", double.Parse(array2[5]), "E");
                                    g = "";
                                    if (array3[4].Length > 0)
                                    {
                                        g = WebUtility.HtmlEncode(array3[4]);
                                    }
                                    else
                                    {
                                        if (array3[0].Length > 0)
                                        {
                                            g = "Area: " + WebUtility.HtmlEncode(array3[0]);
                                        }
                                        if (array3[1].Length > 0)
                                        {
                                            g = g + ((g.Length > 0) ? "<br>" : "") + "POI: " + WebUtility.HtmlEncode(array3[1]);
                                        }
                                        if (array3[2].Length > 0)
                                        {
                                            g = g + ((g.Length > 0) ? "<br>" : "") + "Street: " + WebUtility.HtmlEncode(array3[2]);
                                        }
                                    }
                                    // The trip's distance is added to the cumulative total before
                                    // the row is built, so the last column includes this trip.
                                    num3 += num2;
                                    // Times longer than 10 characters lose their first 11; for a
                                    // yyyy-MM-dd HH:mm:ss value this leaves HH:mm:ss, while
                                    // 00:00:00 stays as it is. The consumption column is always
                                    // "-", and SSS marks a stop duration that is not known yet.
                                    array[num] = string.Concat(new string[]
                                    {
                                        "<tr><td>",
                                        (text2.Length > 10) ? text2.Substring(11) : text2,
                                        "</td><td>",
                                        c,
                                        "</td><td align='right'>",
                                        num2.ToString(),
                                        "</td><td align='right'>",
                                        this.parinte.SecondsToHMS((int)num6),
                                        "</td><td align='right'>",
                                        (num6 > 0.0) ? Math.Round(num2 / num6 * 3.6, 1).ToString() : "0",
                                        "</td><td align='right'>",
                                        num8.ToString(),
                                        "</td><td align='right'>-</td><td>",
                                        array2[2].Substring(11),
                                        "</td><td>",
                                        g,
                                        "</td><td>SSS</td><td align='right'>",
                                        num3.ToString(),
                                        "</td></tr>"
                                    });
                                    if (num > 0)
                                    {
                                        array[num - 1] = array[num - 1].Replace("<td>SSS</td>", "<td align='right'>" + this.parinte.SecondsToHMS((int)this.parinte.StringMySQLToDateTime(text2).Subtract(this.parinte.StringMySQLToDateTime(text)).TotalSeconds) + "</td>");
                                    }
                                    // This stop becomes the last kept stop: its position and times
                                    // are stored, the trip accumulators are cleared, and its
                                    // address becomes the next departure address.
                                    num++;
                                    num5 = double.Parse(array2[4]);
                                    num4 = double.Parse(array2[5]);
                                    text = array2[2];
                                    text2 = array2[3];
                                    num2 = 0.0;
                                    num6 = 0.0;
                                    num7 = 0.0;
                                    num8 = 0.0;
                                    c = g;
                                }
                                else
                                {
                                    // Otherwise this stop is kept as the first stop: its address
                                    // becomes the departure address and its position and times are stored.
                                    array3 = this.parinte.getadresa(double.Parse(array2[4]), "N", double.Parse(array2[5]), "E");
                                    c = "";
                                    if (array3[4].Length > 0)
                                    {
                                        c = WebUtility.HtmlEncode(array3[4]);
                                    }
                                    else
                                    {
                                        if (array3[0].Length > 0)
                                        {
                                            c = "Area: " + WebUtility.HtmlEncode(array3[0]);
                                        }
                                        if (array3[1].Length > 0)
                                        {
                                            c = c + ((c.Length > 0) ? "<br>" : "") + "POI: " + WebUtility.HtmlEncode(array3[1]);
                                        }
                                        if (array3[2].Length > 0)
                                        {
                                            c = c + ((c.Length > 0) ? "<br>" : "") + "Street: " + WebUtility.HtmlEncode(array3[2]);
                                        }
                                    }
                                    num5 = double.Parse(array2[4]);
                                    num4 = double.Parse(array2[5]);
                                    text = array2[2];
                                    text2 = array2[3];
                                }
                                // Keeps the address parts of the first kept stop so that
                                // deplasare_pastrata can compare the next stop with it.
                                array4[0] = array3[0];
                                array4[1] = array3[1];
                                array4[2] = array3[2];
                                array4[3] = array3[3];
                                array4[4] = array3[4];
                            }
                            else
                            {
                                // A later stop: the trip summed since the last kept stop is tested
                                // against the filters, together with the last kept stop's position
                                // and address text.
                                bool flag = deplasare_pastrata(num2, num6, double.Parse(array2[4]), double.Parse(array2[5]), num5, num4, array4[4]);
                                if (flag)
                                {
                                    // The address is looked up again for the row and built the
                                    // same way as for the first stop.
                                    array3 = this.parinte.getadresa(double.Parse(array2[4]), "N", double.Parse(array2[5]), "E");
                                    g = "";
                                    if (array3[4].Length > 0)
                                    {
                                        g = WebUtility.HtmlEncode(array3[4]);
                                    }
                                    else
                                    {
                                        if (array3[0].Length > 0)
                                        {
                                            g = "Area: " + WebUtility.HtmlEncode(array3[0]);
                                        }
                                        if (array3[1].Length > 0)
                                        {
                                            g = g + ((g.Length > 0) ? "<br>" : "") + "POI: " + WebUtility.HtmlEncode(array3[1]);
                                        }
                                        if (array3[2].Length > 0)
                                        {
                                            g = g + ((g.Length > 0) ? "<br>" : "") + "Street: " + WebUtility.HtmlEncode(array3[2]);
                                        }
                                    }
                                    num3 += num2;
                                    array[num] = string.Concat(new string[]
                                    {
                                        "<tr><td>",
                                        (text2.Length > 10) ? text2.Substring(11) : text2,
                                        "</td><td>",
                                        c,
                                        "</td><td align='right'>",
                                        num2.ToString(),
                                        "</td><td align='right'>",
                                        this.parinte.SecondsToHMS((int)num6),
                                        "</td><td align='right'>",
                                        (num6 > 0.0) ? Math.Round(num2 / num6 * 3.6, 1).ToString() : "0",
                                        "</td><td align='right'>",
                                        num8.ToString(),
                                        "</td><td align='right'>-</td><td>",
                                        array2[2].Substring(11),
                                        "</td><td>",
                                        g,
                                        "</td><td>SSS</td><td align='right'>",
                                        num3.ToString(),
                                        "</td></tr>"
                                    });
                                    // With this trip known, the previous row's stop ran from text
                                    // to text2, and dropped trips may have pushed text2 later.
                                    // Example: a start of 10:00:00 and an end of 10:25:00 replace
                                    // SSS with SecondsToHMS of 1500 seconds.
                                    if (num > 0)
                                    {
                                        array[num - 1] = array[num - 1].Replace("<td>SSS</td>", "<td align='right'>" + this.parinte.SecondsToHMS((int)this.parinte.StringMySQLToDateTime(text2).Subtract(this.parinte.StringMySQLToDateTime(text)).TotalSeconds) + "</td>");
                                    }
                                    // The accumulators restart and this stop becomes the last kept
                                    // stop, so the next trip departs from its end time and its
                                    // address.
                                    num++;
                                    num2 = 0.0;
                                    num6 = 0.0;
                                    num7 = 0.0;
                                    num8 = 0.0;
                                    num5 = double.Parse(array2[4]);
                                    num4 = double.Parse(array2[5]);
                                    text = array2[2];
                                    text2 = array2[3];
                                    array4[0] = array3[0];
                                    array4[1] = array3[1];
                                    array4[2] = array3[2];
                                    array4[3] = array3[3];
                                    array4[4] = array3[4];
                                    c = g;
                                }
                                else
                                {
                                    // A dropped trip is merged into the previous kept stop. That
                                    // stop's end moves to this stop's end, and the summed
                                    // distance, time and speed are discarded, so they count toward
                                    // no row and no cumulative total.
                                    text2 = array2[3];
                                    num2 = 0.0;
                                    num6 = 0.0;
                                    num7 = 0.0;
                                    num8 = 0.0;
                                }
                            }
                        }
                        else if (array2[0].ToLower() == "oprire")
                        {
                            // Any non-stop row before the first stop sets c to "-". The first stop
                            // is then written as the end of a trip instead of being taken as the
                            // starting point.
                            if (c == "")
                            {
                                c = "-";
                            }
                            // Durations arrive as time text in cell 1 and are converted to
                            // seconds.
                            num7 += (double)this.parinte.HMSToSeconds(array2[1]);
                        }
                        else if (array2[0].ToLower() == "deplasare")
                        {
                            if (c == "")
                            {
                                c = "-";
                            }
                            // Distance and moving time add up over consecutive movement rows,
                            // while the maximum speed is the highest value of cell 7 among them.
                            num2 += double.Parse(array2[4]);
                            num6 += (double)this.parinte.HMSToSeconds(array2[1]);
                            num8 = Math.Max(num8, double.Parse(array2[7]));
                        }
                        else if (array2[0].ToLower() == "blind zone")
                        {
                            // Rows of this type and of the next carry no values used here; they
                            // only mark that something came before the first stop.
                            if (c == "")
                            {
                                c = "-";
                            }
                        }
                        else if (array2[0].ToLower() == "nu sunt date" && c == "")
                        {
                            c = "-";
                        }
                    }
                    // No stop was kept for the vehicle, and the buffer is empty. A single row is
                    // written straight to the page, with departure 00:00:00, arrival at the
                    // current time, and the whole distance as the cumulative value.
                    if (num5 == -1000000.0)
                    {
                        streamWriter.Write("<tr><td>00:00:00</td><td>-</td><td align='right'>" + num2.ToString() + "</td><td align='right'>" + this.parinte.SecondsToHMS((int)num6) + "</td><td align='right'>" + ((num6 > 0.0) ? Math.Round(num2 / num6 * 3.6, 1).ToString() : "0") + "</td><td align='right'>" + num8.ToString() + "</td><td>-</td><td>" + this.parinte.TimeToStringMySQL(DateTime.Now) + "</td><td>-</td><td>-</td><td align='right'>" + num2.ToString() + "</td></tr>");
                        streamWriter.Flush();
                    }
                    else if (num6 > 0.0)
                    {
                        // Movement after the last kept stop becomes a final row. Its arrival is
                        // the current time, its arrival address and stop duration are "-", and its
                        // departure address is taken from g.
                        num3 += num2;
                        array[num] = string.Concat(new string[]
                        {
                            "<tr><td>",
                            (text2.Length > 10) ? text2.Substring(11) : text2,
                            "</td><td>",
                            g,
                            "</td><td align='right'>",
                            num2.ToString(),
                            "</td><td align='right'>",
                            this.parinte.SecondsToHMS((int)num6),
                            "</td><td align='right'>",
                            (num6 > 0.0) ? Math.Round(num2 / num6 * 3.6, 1).ToString() : "0",
                            "</td><td align='right'>",
                            num8.ToString(),
                            "</td><td align='right'>-</td><td>",
                            this.parinte.TimeToStringMySQL(DateTime.Now),
                            "</td><td>-</td><td>-</td><td align='right'>",
                            num3.ToString(),
                            "</td></tr>"
                        });
                        if (num > 0)
                        {
                            // Fills the stop duration of the previous row before this final row is
                            // added.
                            array[num - 1] = array[num - 1].Replace("<td>SSS</td>", "<td align='right'>" + this.parinte.SecondsToHMS((int)this.parinte.StringMySQLToDateTime(text2).Subtract(this.parinte.StringMySQLToDateTime(text)).TotalSeconds) + "</td>");
                        }
                        num++;
                    }
                    // If the last row still holds SSS, the vehicle is taken to be still at its
                    // last kept stop, and the duration is measured from that stop's start to now.
                    // A row added by the block above has no SSS and is left unchanged.
                    if (num > 0)
                    {
                        array[num - 1] = array[num - 1].Replace("<td>SSS</td>", "<td align='right'>" + this.parinte.SecondsToHMS((int)DateTime.Now.Subtract(this.parinte.StringMySQLToDateTime(text)).TotalSeconds) + "</td>");
                    }
                    // Buffered rows are written only now, after every SSS that can be filled has
                    // been replaced.
                    for (int k = 0; k < num; k++)
                    {
                        streamWriter.Write(array[k]);
                        streamWriter.Flush();
                    }
                    array = null;
                    // Closes this vehicle's table before the next heading.
                    streamWriter.Write("</table></div><br><br>");
                    streamWriter.Flush();
                }
                // Ends the page after the last vehicle.
                streamWriter.Write("</body></html>");
                streamWriter.Flush();
                streamWriter.Close();
            }
            finally
            {
                // On the normal path Close has already run. Dispose here also covers a throw
                // inside the try.
                if (streamWriter != null)
                {
                    streamWriter.Dispose();
                }
            }
            // Opens the page with the shell's default program for .html files.
            Process.Start(string.Concat(new string[]
            {
                Directory.GetCurrentDirectory(),
                Path.DirectorySeparatorChar.ToString(),
                "temp",
                Path.DirectorySeparatorChar.ToString(),
                "fp_ziuacurenta.html"
            }));
        }

        /// <summary>
        /// Shows the nine cells of the first selected summary row in a message: vehicle, day,
        /// moving, stop and unavailable times, distance in metres, average and maximum speed in
        /// km/h, and estimated consumption in litres. Nothing happens when no row is selected.
        /// </summary>
        private void lista_sinteze_DoubleClick(object sender, EventArgs e)
        {
            if (this.lista_sinteze.SelectedIndices.Count > 0)
            {
                string text = "Deplasare totala: " + this.lista_sinteze.SelectedItems[0].SubItems[2].Text + "\r\n";
                text = text + "Stationare totala: " + this.lista_sinteze.SelectedItems[0].SubItems[3].Text + "\r\n";
                text = text + "Indisponibil total: " + this.lista_sinteze.SelectedItems[0].SubItems[4].Text + "\r\n";
                text = text + "Distanta totala parcursa: " + this.lista_sinteze.SelectedItems[0].SubItems[5].Text + " metri\r\n";
                text = text + "Viteza medie: " + this.lista_sinteze.SelectedItems[0].SubItems[6].Text + " Km/h\r\n";
                text = text + "Viteza maxima: " + this.lista_sinteze.SelectedItems[0].SubItems[7].Text + " Km/h\r\n";
                text = text + "Consum estimat: " + this.lista_sinteze.SelectedItems[0].SubItems[8].Text + " litri";
                MessageBox.Show(string.Concat(new string[]
                {
                    "Masina ",
                    this.lista_sinteze.SelectedItems[0].SubItems[0].Text,
                    " in ziua de ",
                    this.lista_sinteze.SelectedItems[0].SubItems[1].Text,
                    ":\r\n\r\n",
                    text
                }));
            }
        }

        /// <summary>
        /// Writes ar_sinteza.html from lista_sinteze in three parts: one small table per row, one
        /// table of all rows, and one row of totals for each vehicle checked in masini_sinteze. The
        /// page is then shown in a Form_ie window.
        /// </summary>
        private void xpButton53_Click(object sender, EventArgs e)
        {
            StreamWriter streamWriter = File.CreateText(string.Concat(new string[]
            {
                Directory.GetCurrentDirectory(),
                Path.DirectorySeparatorChar.ToString(),
                "temp",
                Path.DirectorySeparatorChar.ToString(),
                "ar_sinteza.html"
            }));
            try
            {
                streamWriter.Write("<html>\r\n<head>\r\n<title>" + this.setpagelang("Sinteza", this.index_limbaj) + "</title>\r\n</head>\r\n<body bgcolor='#D9D9D9' text='#656565'>");
                streamWriter.Flush();
                // Each lista_sinteze row gets a heading with its vehicle and day, followed by a
                // table of parameter, value and unit, with cells 2 to 8 copied as text.
                for (int i = 0; i < this.lista_sinteze.Items.Count; i++)
                {
                    streamWriter.Write(string.Concat(new string[]
                    {
                        "<b><font color='red' size='4'>",
                        this.lista_sinteze.Items[i].SubItems[0].Text,
                        "</font>/<font color='blue' size='4'>",
                        this.lista_sinteze.Items[i].SubItems[1].Text,
                        "</font></b><br><table border='1'><th>Parametru</th><th>Valoare</th><th>Unitate de masura</th></tr>"
                    }));
                    streamWriter.Flush();
                    streamWriter.Write("<tr><td>Deplasare totala</td><td align='right'>" + this.lista_sinteze.Items[i].SubItems[2].Text + "</td><td>hms</td><tr>");
                    streamWriter.Flush();
                    streamWriter.Write("<tr><td>Stationare totala</td><td align='right'>" + this.lista_sinteze.Items[i].SubItems[3].Text + "</td><td>hms</td><tr>");
                    streamWriter.Flush();
                    streamWriter.Write("<tr><td>Indisponibil total</td><td align='right'>" + this.lista_sinteze.Items[i].SubItems[4].Text + "</td><td>hms</td><tr>");
                    streamWriter.Flush();
                    streamWriter.Write("<tr><td>Distanta totala parcursa</td><td align='right'>" + this.lista_sinteze.Items[i].SubItems[5].Text + "</td><td>metri</td><tr>");
                    streamWriter.Flush();
                    streamWriter.Write("<tr><td>Viteza medie</td><td align='right'>" + this.lista_sinteze.Items[i].SubItems[6].Text + "</td><td>Km/h</td><tr>");
                    streamWriter.Flush();
                    streamWriter.Write("<tr><td>Viteza maxima</td><td align='right'>" + this.lista_sinteze.Items[i].SubItems[7].Text + "</td><td>Km/h</td><tr>");
                    streamWriter.Flush();
                    streamWriter.Write("<tr><td>Consum estimat</td><td align='right'>" + this.lista_sinteze.Items[i].SubItems[8].Text + "</td><td>litri</td><tr>");
                    streamWriter.Flush();
                    streamWriter.Write("</table><br><br>");
                    streamWriter.Flush();
                }
                // Second part: every row in one table with the same columns, in list order.
                streamWriter.Write("<b><font color='red' size='4'>SINTEZA MASINI/ZILE</font></b><br><table border='1'><th>Masina</th><th>Zi</th><th>Deplasare totala<br>(hms)</th><th>Stationare totala<br>(hms)</th><th>Indisponibil total<br>(hms)</th><th>Distanta totala parcursa<br>(metri)</th><th>Viteza medie<br>(km/h)</th><th>Viteza maxima<br>(km/h)</th><th>Consum estimat<br>(litri)</th></tr>");
                streamWriter.Flush();
                for (int j = 0; j < this.lista_sinteze.Items.Count; j++)
                {
                    streamWriter.Write("<tr>");
                    streamWriter.Flush();
                    streamWriter.Write("<td>" + this.lista_sinteze.Items[j].SubItems[0].Text + "</td>");
                    streamWriter.Flush();
                    streamWriter.Write("<td align='right'>" + this.lista_sinteze.Items[j].SubItems[1].Text + "</td>");
                    streamWriter.Flush();
                    // Cells 2 to 8 are the seven value columns, copied unchanged.
                    for (int k = 2; k < 9; k++)
                    {
                        streamWriter.Write("<td align='right'>" + this.lista_sinteze.Items[j].SubItems[k].Text + "</td>");
                        streamWriter.Flush();
                    }
                    streamWriter.Write("</tr>");
                    streamWriter.Flush();
                }
                streamWriter.Write("</table><br><br>");
                streamWriter.Flush();
                streamWriter.Write("<b><font color='red' size='4'>SINTEZA MASINI</font></b><br><table border='1'><th>Masina</th><th>Deplasare totala<br>(hms)</th><th>Stationare totala<br>(hms)</th><th>Indisponibil total<br>(hms)</th><th>Distanta totala parcursa<br>(metri)</th><th>Viteza medie<br>(km/h)</th><th>Viteza maxima<br>(km/h)</th><th>Consum estimat<br>(litri)</th></tr>");
                streamWriter.Flush();
                // Totals for one vehicle: num, num2 and num3 are moving, stop and unavailable
                // seconds; num4 is the distance in metres; num5 the highest maximum speed; num6
                // the average speed; num7 the consumption.
                double num = 0.0;
                double num2 = 0.0;
                double num3 = 0.0;
                double num4 = 0.0;
                double num5 = 0.0;
                double num6 = 0.0;
                double num7 = 0.0;
                // Rows are matched to a checked vehicle by the exact text of cell 0. Each checked
                // vehicle gets one row, and when no row matches, all its values are 0.
                for (int l = 0; l < this.masini_sinteze.CheckedItems.Count; l++)
                {
                    num = 0.0;
                    num2 = 0.0;
                    num3 = 0.0;
                    num4 = 0.0;
                    num5 = 0.0;
                    num6 = 0.0;
                    num7 = 0.0;
                    for (int m = 0; m < this.lista_sinteze.Items.Count; m++)
                    {
                        // Rows whose moving time is "-" are skipped and add nothing to any total.
                        if (this.masini_sinteze.CheckedItems[l].SubItems[0].Text == this.lista_sinteze.Items[m].SubItems[0].Text && this.lista_sinteze.Items[m].SubItems[2].Text != "-")
                        {
                            // Times are summed as seconds, and distance and consumption are added.
                            // The per-day average speed in cell 6 is not summed; it is recomputed
                            // below.
                            num += (double)this.parinte.HMSToSeconds(this.lista_sinteze.Items[m].SubItems[2].Text);
                            num2 += (double)this.parinte.HMSToSeconds(this.lista_sinteze.Items[m].SubItems[3].Text);
                            num3 += (double)this.parinte.HMSToSeconds(this.lista_sinteze.Items[m].SubItems[4].Text);
                            num4 += double.Parse(this.lista_sinteze.Items[m].SubItems[5].Text);
                            // The maximum speed is the largest per-day value, not a sum.
                            num5 = Math.Max(num5, double.Parse(this.lista_sinteze.Items[m].SubItems[7].Text));
                            num7 += double.Parse(this.lista_sinteze.Items[m].SubItems[8].Text);
                        }
                    }
                    // The average speed is total distance over total moving time in km/h, rounded
                    // to one decimal, and it stays 0 when there is no moving time. Example: 36000
                    // m over 3600 s gives 36000 * 3.6 / 3600 = 36.
                    if (num > 0.0)
                    {
                        num6 = Math.Round(num4 * 3.6 / num, 1);
                    }
                    streamWriter.Write("<tr>");
                    streamWriter.Flush();
                    streamWriter.Write(string.Concat(new string[]
                    {
                        "<td>",
                        this.masini_sinteze.CheckedItems[l].SubItems[0].Text,
                        "</td><td align='right'>",
                        this.parinte.SecondsToHMS((int)num),
                        "</td><td align='right'>",
                        this.parinte.SecondsToHMS((int)num2),
                        "</td><td align='right'>",
                        this.parinte.SecondsToHMS((int)num3),
                        "</td><td align='right'>",
                        num4.ToString(),
                        "</td><td align='right'>",
                        num6.ToString(),
                        "</td><td align='right'>",
                        num5.ToString(),
                        "</td><td align='right'>",
                        num7.ToString(),
                        "</td>"
                    }));
                    streamWriter.Flush();
                    streamWriter.Write("</tr>");
                    streamWriter.Flush();
                }
                streamWriter.Write("</table><br><br>");
                streamWriter.Flush();
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Dispose();
                }
            }
            // The page is loaded into the webView21 control of a Form_ie created with the parent
            // form.
            Form_ie form_ie = new Form_ie(this.parinte);
            form_ie.webView21.Source = new Uri(string.Concat(new string[]
            {
                Directory.GetCurrentDirectory(),
                Path.DirectorySeparatorChar.ToString(),
                "temp",
                Path.DirectorySeparatorChar.ToString(),
                "ar_sinteza.html"
            }));
            // Hides inputTextBox1, inputTextBox2, nms, button1 and xpButton1, so only the page
            // remains in view.
            form_ie.inputTextBox1.Visible = false;
            form_ie.inputTextBox2.Visible = false;
            form_ie.nms.Visible = false;
            form_ie.button1.Visible = false;
            form_ie.xpButton1.Visible = false;
            form_ie.Show();
        }
        
        /// <summary>
        /// Writes the values in analoglist to printan.html and opens it with the shell. Each value
        /// is converted when the vehicle's entry in masini_io.txt says so.
        /// </summary>
        private void xpButton54_Click(object sender, EventArgs e)
        {
            // An empty list only shows a message, and no file is read or written.
            if (this.analoglist.Items.Count == 0)
            {
                MessageBox.Show("Nu aveti nici o valoare de printat");
                return;
            }
            // text receives the column label and array the conversion fields of the matching
            // entry. Both stay unset when nothing matches.
            string text = "";
            string[] array = null;
            double num = 0.0;
            string currentDirectory = Directory.GetCurrentDirectory();
            char directorySeparatorChar = Path.DirectorySeparatorChar;
            // masini_io.txt is read from the current directory, not from temp. Each line is a
            // vehicle name, a tab, and entries separated by '~' whose fields are separated by '#'.
            StreamReader streamReader = File.OpenText(currentDirectory + directorySeparatorChar + "masini_io.txt");
            string text2;
            // The loop ends at the end of the file or once a non-empty label has been found. The
            // label is checked only after the next line has been read.
            while ((text2 = streamReader.ReadLine()) != null && text == "")
            {
                string[] array2 = text2.Split(new char[]
                {
                    '\t'
                });
                // Only lines with exactly two tab-separated parts whose first part equals
                // analogcar.Text are searched.
                if (array2.Length == 2 && array2[0] == this.analogcar.Text)
                {
                    string[] array3 = array2[1].Split(new char[]
                    {
                        '~'
                    });
                    for (int i = 0; i < array3.Length; i++)
                    {
                        string[] array4 = array3[i].Split(new char[]
                        {
                            '#'
                        });
                        // An entry matches when field 0 is A and field 1 equals cell 1 of the
                        // first analoglist row, and that one entry is then used for every row.
                        // Field 2 is the label and field 4 a comma-separated list.
                        if (array4[0] == "A" && array4[1] == this.analoglist.Items[0].SubItems[1].Text)
                        {
                            text = array4[2];
                            array = array4[4].Split(new char[]
                            {
                                ','
                            });
                            // break leaves only the entry loop. The outer loop stops at its next
                            // check if the label it took is not empty.
                            break;
                        }
                    }
                }
            }
            using (StreamWriter streamWriter = File.CreateText(string.Concat(new string[]
            {
                Directory.GetCurrentDirectory(),
                Path.DirectorySeparatorChar.ToString(),
                "temp",
                Path.DirectorySeparatorChar.ToString(),
                "printan.html"
            })))
            {
                // Title and heading show the vehicle and the times of the from and to pickers,
                // formatted by the parent form.
                streamWriter.Write(string.Concat(new string[]
                {
                    "<html>\r\n<head>\r\n<title>",
                    this.setpagelang("Raport analog", this.index_limbaj),
                    " (",
                    this.analogcar.Text,
                    ": ",
                    this.parinte.DateTimeToStringMySQL(this.dela_analogday.Value),
                    " <-> ",
                    this.parinte.DateTimeToStringMySQL(this.panala_analogday.Value),
                    ")</title>"
                }));
                streamWriter.Flush();
                streamWriter.Write("</head>\r\n<body>\r\n");
                streamWriter.Flush();
                // The value column is headed by the label found above, or left empty when nothing
                // matched, followed by a degree Celsius unit.
                streamWriter.Write(string.Concat(new string[]
                {
                    "<center>",
                    this.setpagelang("Raport analog", this.index_limbaj),
                    "<br><b>",
                    this.analogcar.Text,
                    "</b>: ",
                    this.parinte.DateTimeToStringMySQL(this.dela_analogday.Value),
                    " <-> ",
                    this.parinte.DateTimeToStringMySQL(this.panala_analogday.Value),
                    "<br><br><table border=\"1\">\r\n<tr><td align='center'>Moment</td><td align='center'>",
                    text,
                    "<br>(&#176;C)</td></tr>\r\n"
                }));
                streamWriter.Flush();
                for (int j = 0; j < this.analoglist.Items.Count; j++)
                {
                    // Cell 2 holds the raw value. It is printed as parsed when no entry matched or
                    // when field 0 of the list is not L.
                    num = double.Parse(this.analoglist.Items[j].SubItems[2].Text);
                    if (array != null && array[0] == "L")
                    {
                        // With an L list the value becomes (raw - field 1) / field 2, rounded to
                        // one decimal. Example: raw 512 with L,12,10 gives (512 - 12) / 10 = 50.
                        num = Math.Round((double.Parse(this.analoglist.Items[j].SubItems[2].Text) - double.Parse(array[1])) / double.Parse(array[2]), 1);
                    }
                    streamWriter.Write(string.Concat(new string[]
                    {
                        "<tr>\r\n<td>\r\n",
                        this.analoglist.Items[j].SubItems[0].Text,
                        "\r\n</td><td align='right'>\r\n",
                        num.ToString(),
                        "\r\n</td>\r\n</tr>"
                    }));
                    streamWriter.Flush();
                }
                streamWriter.Write("\r\n</table>\r\n</body>\r\n</html>");
                streamWriter.Flush();
                streamWriter.Close();
            }
            // Opens the page with the shell's default program for .html files.
            Process.Start(string.Concat(new string[]
            {
                Directory.GetCurrentDirectory(),
                Path.DirectorySeparatorChar.ToString(),
                "temp",
                Path.DirectorySeparatorChar.ToString(),
                "printan.html"
            }));
        }

        /// <summary>
        /// Language index passed along with each page title to setpagelang.
        /// </summary>
        internal int index_limbaj;

        /// <summary>
        /// Parent form that supplies the helpers used here: the server name, address lookup, point
        /// distance, and time and date conversions.
        /// </summary>
        internal Form1 parinte;
    }
}
