/*
 * Builds a readable location description for a position from per-zone text files, and polls
 * servers on a timer for late cars and disarm data. getadresa gets a zone folder from zonag2 and
 * reads its Z, P, S and A files in turn, each filling one slot of a five-string result. When no
 * stored address lies within 300 m, it asks web geocoders instead, parsed by the display_name
 * helpers. DisplayTimeEvent drives getlatecar and getdezarm, sharing the contoar_timer counter and
 * the latecar_activ flag. Both pollers write into the temp folder, and getlatecar parses through
 * the container text box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Timers;
using System.Net;
using System.IO;
using Microsoft.Web.WebView2.WinForms;
using Joaqs.UI;
using System.Web.Script.Serialization;
using Microsoft.Web.WebView2.Core;
using System.Security.Cryptography;
using System.Net.Http;

namespace SELNODEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reverse-geocodes decimal-degree strings by pulling the display_name value out of the
        /// JSON reply with plain string search rather than a parser, returning "" when the key is
        /// absent.
        /// </summary>
        internal string getadresa_openstreet(string lat, string lon)
        {
            string val = replshtz(getPage("https://us1.locationiq.com/v1/reverse.php?key=YOUR_LOCATIONIQ_KEY&lat=" + lat + "&lon=" + lon + "&format=json", ""));
            // The test is > 0, not >= 0; a JSON reply starts with a brace or bracket, so the key
            // is never at index 0.
            if (val.IndexOf("\"display_name\":\"") > 0)
            {
                val = val.Substring(val.IndexOf("\"display_name\":\"") + "\"display_name\":\"".Length);
                // The value ends at the first quote-comma, so "display_name":"Str X,
                // Oras","address" gives Str X, Oras; if display_name is the last field, closed by
                // a quote-brace, the result is "".
                if (val.IndexOf("\",") > 0) { val = val.Substring(0, val.IndexOf("\",")); }
                else { val = ""; }
            } else { val = ""; }
            return val;
        }

        /// <summary>
        /// Same display_name extraction as getadresa_openstreet, against a different endpoint that
        /// takes the position as one lat,lon parameter; getadresa uses it as its third fallback.
        /// </summary>
        internal string getadresa_openstreet_selnodex(string lat, string lon)
        {
            string val = replshtz(getPage("http://203.0.113.10/demo/incos.php?ll=" + lat + "," + lon, ""));
            if (val.IndexOf("\"display_name\":\"") > 0)
            {
                val = val.Substring(val.IndexOf("\"display_name\":\"") + "\"display_name\":\"".Length);
                if (val.IndexOf("\",") > 0) { val = val.Substring(0, val.IndexOf("\",")); }
                else { val = ""; }
            }
            else { val = ""; }
            return val;
        }

        /// <summary>
        /// Takes lat and lon in arc-seconds: they are divided by 3600 before every web lookup, and
        /// A.txt degrees are multiplied by 3600 to match. Result slots: [0] matching zone names
        /// joined by ';', [1] nearest place with distance, [2] nearest street or two streets, [3]
        /// "1" when inside a catCities zone, else "0", [4] nearest address.
        /// </summary>
        internal string[] getadresa(double lat, string NS, double lon, string EW)
        {
            string[] vector = { "", "", "", "0", "" };

            // Fields 0 to 4 of zc[1], split on '-', form the folder path
            // structura/zone/NS/a-b-c/d/e; any file missing there simply leaves its slot at the
            // default.
            string[] zc = zonag2(lat, NS, lon, EW, 3);
            string[] vzc = zc[1].Split('-');

            string v_1 = "";

            if (File.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+ "structura" + Path.DirectorySeparatorChar + "zone" + Path.DirectorySeparatorChar + NS + Path.DirectorySeparatorChar + vzc[0] + "-" + vzc[1] + "-" + vzc[2] + Path.DirectorySeparatorChar + vzc[3] + Path.DirectorySeparatorChar + vzc[4] + Path.DirectorySeparatorChar+ "Z.txt"))
            {
                StreamReader lst1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "structura" + Path.DirectorySeparatorChar + "zone" + Path.DirectorySeparatorChar + NS + Path.DirectorySeparatorChar + vzc[0] + "-" + vzc[1] + "-" + vzc[2] + Path.DirectorySeparatorChar + vzc[3] + Path.DirectorySeparatorChar + vzc[4] + Path.DirectorySeparatorChar + "Z.txt");
                string l_1 = null;
                while ((l_1 = lst1.ReadLine()) != null)
                {
                    // Z.txt lines are tab-separated with five fields: field 1 is the category,
                    // field 2 the name and field 4 the polygon passed to pvspoligon; lines with
                    // any other field count are skipped.
                    string[] da = l_1.Split('\t');
                    if (da.Length == 5)
                    {
                        int va = pvspoligon(lat.ToString() + "," + lon.ToString(), da[4]);
                        // Results 0 and 1 count as a match; any other value from pvspoligon leaves
                        // the zone out.
                        if ((va == 0) || (va == 1))
                        {
                            v_1 = v_1 + da[2] + ";";
                            if (da[1] == "catCities") vector[3] = "1";
                        }
                    }
                }
                lst1.Close();
            }
            // Trim drops the separator left after the last name, so "Z1;Z2;" becomes "Z1;Z2".
            vector[0] = v_1.Trim(';');
            string nume_localitate = "";
            double dist = 1000000;

            if (File.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+ "structura" + Path.DirectorySeparatorChar + "zone" + Path.DirectorySeparatorChar + NS + Path.DirectorySeparatorChar + vzc[0] + "-" + vzc[1] + "-" + vzc[2] + Path.DirectorySeparatorChar + vzc[3] + Path.DirectorySeparatorChar + vzc[4] + Path.DirectorySeparatorChar+ "P.txt"))
            {
                StreamReader lst2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "structura" + Path.DirectorySeparatorChar + "zone" + Path.DirectorySeparatorChar + NS + Path.DirectorySeparatorChar + vzc[0] + "-" + vzc[1] + "-" + vzc[2] + Path.DirectorySeparatorChar + vzc[3] + Path.DirectorySeparatorChar + vzc[4] + Path.DirectorySeparatorChar+ "P.txt");
                string l_2 = null;
                while ((l_2 = lst2.ReadLine()) != null)
                {
                    string[] da = l_2.Split('\t');
                    if (da.Length == 5)
                    {
                        // P.txt field 4 holds one point as x,y, and the nearest point wins.
                        string[] vs = da[4].Split(',');
                        double dist2 = dis_2p(lat, lon, Double.Parse(vs[0]), Double.Parse(vs[1]));
                        // The stored best is rounded, so later points are compared against the
                        // rounded value; a first point at 120.4 stores 120, and a later one at
                        // 120.2 does not replace it.
                        if (dist2 < dist) { dist = Math.Round(dist2, 0); nume_localitate = da[2]; }

                    }
                }
                lst2.Close();
            }
            if (nume_localitate.Length > 0)
            {
                vector[1] = nume_localitate + " la " + dist.ToString()+"m";
            }
            string[] vn_str_loc = { "", "" };
            double[] vn_dist_loc = { 1000000, 1000000 };

            if (File.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+ "structura" + Path.DirectorySeparatorChar + "zone" + Path.DirectorySeparatorChar + NS + Path.DirectorySeparatorChar + vzc[0] + "-" + vzc[1] + "-" + vzc[2] + Path.DirectorySeparatorChar + vzc[3] + Path.DirectorySeparatorChar + vzc[4] + Path.DirectorySeparatorChar+ "S.txt"))
            {
                StreamReader lst3 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "structura" + Path.DirectorySeparatorChar + "zone" + Path.DirectorySeparatorChar + NS + Path.DirectorySeparatorChar + vzc[0] + "-" + vzc[1] + "-" + vzc[2] + Path.DirectorySeparatorChar + vzc[3] + Path.DirectorySeparatorChar + vzc[4] + Path.DirectorySeparatorChar+ "S.txt");
                string l_3 = null;
                while ((l_3 = lst3.ReadLine()) != null)
                {
                    string[] da = l_3.Split('\t');
                    if (da.Length == 5)
                    {
                        // S.txt field 4 is a polyline of x,y vertices separated by ';'; the loop
                        // measures every pair of consecutive vertices as one segment, so a
                        // one-vertex line adds nothing.
                        string[] v_d_str = da[4].Split(';');
                        for (int i1 = 1; i1 < v_d_str.Length; i1++)
                        {
                            string[] vs = v_d_str[i1 - 1].Split(',');
                            string[] vs2 = v_d_str[i1].Split(',');
                            double[] vn_drum = dist_P2PP(lat, lon, Double.Parse(vs[0]), Double.Parse(vs[1]), Double.Parse(vs2[0]), Double.Parse(vs2[1]));
                            // Slots 0 and 1 keep the two smallest segment distances seen; a new
                            // best pushes the old best into slot 1. Both slots can hold the same
                            // street when two of its segments are nearest.
                            if (vn_drum[1] < vn_dist_loc[0])
                            {
                                vn_dist_loc[1] = vn_dist_loc[0];
                                vn_str_loc[1] = vn_str_loc[0];
                                vn_dist_loc[0] = Math.Round(vn_drum[1], 0);
                                vn_str_loc[0] = da[2];
                                continue;
                            }
                            else if (vn_drum[1] < vn_dist_loc[1])
                            {
                                vn_dist_loc[1] = Math.Round(vn_drum[1]); vn_str_loc[1] = da[2];
                            }
                        }
                    }
                }
                lst3.Close();
            }
            // Example: street X at 12 m and street Y at 40 m give "X(12m) colt cu Y(40m)". When
            // slot 1 repeats slot 0's street, only "X(12m)" is shown, and Y is not reached if X's
            // second segment was closer than 40 m.
            vector[2] = (vn_str_loc[0].Length > 0 ? (vn_str_loc[0] + "(" + vn_dist_loc[0].ToString() + "m)") : "") + ((vn_str_loc[1].Length > 0 && vn_str_loc[1] != vn_str_loc[0]) ? ((vn_str_loc[0].Length > 0 ? " colt cu " : "") + vn_str_loc[1] + "(" + vn_dist_loc[1].ToString() + "m)") : "");
            string nume_localitate_str = "";
            double dist_str = 1000000;

            if (File.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+ "structura" + Path.DirectorySeparatorChar + "zone" + Path.DirectorySeparatorChar + NS + Path.DirectorySeparatorChar + vzc[0] + "-" + vzc[1] + "-" + vzc[2] + Path.DirectorySeparatorChar + vzc[3] + Path.DirectorySeparatorChar + vzc[4] + Path.DirectorySeparatorChar+ "A.txt"))
            {
                StreamReader lst4 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "structura" + Path.DirectorySeparatorChar + "zone" + Path.DirectorySeparatorChar + NS + Path.DirectorySeparatorChar + vzc[0] + "-" + vzc[1] + "-" + vzc[2] + Path.DirectorySeparatorChar + vzc[3] + Path.DirectorySeparatorChar + vzc[4] + Path.DirectorySeparatorChar+ "A.txt");
                string l_4 = null;
                while ((l_4 = lst4.ReadLine()) != null)
                {
                    // A.txt lines use '#' with six fields: street, number, county, locality, then
                    // two coordinates in degrees.
                    string[] da = l_4.Split('#');
                    if (da.Length == 6)
                    {
                        double dist2 = dis_2p(lat, lon, 3600 * Double.Parse(da[4]), 3600 * Double.Parse(da[5]));
                        if (dist2 < dist_str) { dist_str = Math.Round(dist2, 0); nume_localitate_str = da[0] + " nr. " + da[1] + ", jud. " + da[2] + ", loc. " + da[3]; }

                    }
                }
                lst4.Close();
            }
            vector[4] = (nume_localitate_str.Length > 0 ? nume_localitate_str + " la " + dist_str.ToString() + "m" : "");
            // Also true when no A.txt exists, since dist_str keeps its 1000000 start value; the
            // local result stays in vector[4] unless an online lookup replaces it.
            if (dist_str > 300)
            {
                string nume_localitate_str_go = "";
                string nume_localitate_str_os = "";
                // Each next service is tried only when the previous one throws; a lookup that
                // returns "" without an exception ends the chain and leads to the Google call
                // below.
                try
                {
                    nume_localitate_str_go = getadresa_openstreet_nominatim((lat / 3600).ToString(), (lon / 3600).ToString());
                    nume_localitate_str_os = "OSN";
                }
                catch (Exception )
                {
                    try
                    {
                        nume_localitate_str_go = getadresa_openstreet((lat / 3600).ToString(), (lon / 3600).ToString());
                        nume_localitate_str_os = "OS";
                    }
                    catch (Exception)
                    {
                        try
                        {
                            nume_localitate_str_go = getadresa_openstreet_selnodex((lat / 3600).ToString(), (lon / 3600).ToString());
                            nume_localitate_str_os = "OSB";
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                if (nume_localitate_str_go == "")
                {
                    try
                    {
                        // On an exception here, vector[4] keeps the local A.txt text or "".
                        vector[4] = getadresa_google((lat / 3600).ToString(), (lon / 3600).ToString()) + "(GO)";
                    }
                    catch (Exception) { }
                }
                else
                {
                    // The suffix in brackets marks which service answered: OSN, OS or OSB.
                    vector[4] = nume_localitate_str_go + "(" + nume_localitate_str_os + ")";
                }
            }
            return vector;
        }

        /// <summary>
        /// Set and cleared only in DisplayTimeEvent around its getlatecar call.
        /// </summary>
        private bool latecar_activ = false;

        public void getlatecar()
        {
            // The server list in serv.txt is downloaded once and then reused from temp on later
            // calls; delete the file to refresh it.
            if (!File.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+ "temp" + Path.DirectorySeparatorChar + "serv.txt"))
            {
                try
                {
                    WebClient w = new WebClient();
                    w.DownloadFile("http://" + this.server + "/gps/daserv.php", Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+ "temp" + Path.DirectorySeparatorChar + "serv.txt");
                }
                catch (Exception e1)
                {
                    string mesaj_eroare = e1.ToString();
                    // Trims the exception text between the last " in " and the last backslash so
                    // the path is shortened in the message; nothing is cut when either is missing.
                    int inIndex = mesaj_eroare.LastIndexOf(" in ");
                    int slashIndex = mesaj_eroare.LastIndexOf("\\");
                    if (inIndex >= 0 && slashIndex - inIndex - 3 > 0)
                        mesaj_eroare = mesaj_eroare.Remove(inIndex + 4, slashIndex - inIndex - 3);
                    MessageBox.Show("Server sau pagina indisponibila\n  Eroare:\r\n\r\n" + mesaj_eroare);
                    return;
                }
            }

            // The container text box serves as the parser: the page is loaded as plain text and
            // only what follows body is kept.
            this.container.LoadFile(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+ "temp" + Path.DirectorySeparatorChar + "serv.txt", RichTextBoxStreamType.PlainText);
            string txt = container.Text.Substring(container.Text.IndexOf("<body>") + 6).Replace("</body></html>", "");


            // A page containing "Eroare" is treated as an error reply, and no servers are queried.
            if (txt.IndexOf("Eroare") < 0)
            {
                latecars latecars1 = new latecars();
                // The list is ';'-separated server hosts; each one is asked for the late cars of
                // dispatcher iddisp.
                string[] ip_server = txt.Split(';');
                WebClient w2 = new WebClient();

                int i = 0;
                while (i < ip_server.Length)
                {
                    try
                    {
                        string dir_temp = Path.GetFullPath(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp") + Path.DirectorySeparatorChar;
                        string fisier_l = Path.GetFullPath(dir_temp + ip_server[i] + "_l.txt");
                        // A host entry that would resolve the file path outside the temp folder is
                        // skipped, so downloads stay inside temp.
                        if (!fisier_l.StartsWith(dir_temp, StringComparison.OrdinalIgnoreCase))
                        {
                            i++;
                            continue;
                        }
                        w2.DownloadFile("http://" + ip_server[i] + "/gps/dalatecar.php?idd=" + iddisp, fisier_l);
                        this.container.LoadFile(fisier_l, RichTextBoxStreamType.PlainText);
                        // Rows are separated by br tags and fields by the empty tag, turning the
                        // page into tab-separated lines.
                        string txt2 = container.Text.Substring(container.Text.IndexOf("<body>") + 6).Replace("</body></html>", "").Replace("<br>", "\n").Replace("<>", "\t");
                        string[] linii = txt2.Split('\n');
                        for (int i2 = 0; i2 < linii.Length; i2++)
                        {
                            string[] campuri = linii[i2].Split('\t');
                            // Only rows with exactly two fields become list items; other lines,
                            // including empty ones, are dropped.
                            if (campuri.Length == 2)
                            {
                                latecars1.listView1.Items.Add(new ListViewItem(new string[] { campuri[0], campuri[1] }));
                            }
                        }
                        


                    }
                    catch { }
                    i++;
                }
                // The dialog opens only when at least one late car was found and blocks this tick
                // until closed.
                if (latecars1.listView1.Items.Count > 0)
                {
                    latecars1.ShowDialog();
                }
                w2.Dispose();


            }
        }

        /// <summary>
        /// Downloads the disarm page for this dispatcher into temp/dezarm.txt on every call; the
        /// calling code never parses it here, only signals UpdateUI afterwards.
        /// </summary>
        public void getdezarm()
        {

            WebClient w = new WebClient();
            w.DownloadFile("http://" + this.server + "/gps/dadezarm.php?idd=" + iddisp, Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+ "temp" + Path.DirectorySeparatorChar + "dezarm.txt");
            // UI updates go through controlInvoker, which runs them on the form thread (where the
            // timer raises Elapsed, RefreshTimerD.SynchronizingObject).
            controlInvoker.Invoke(new MethodCallInvoker(UpdateUI), new object[] { "1", "" });
            w.Dispose();
        }
        public void DisplayTimeEvent(Object source, ElapsedEventArgs e)
        {
            // The counter runs once per timer tick, so getlatecar runs every 60th tick, about once
            // a minute for a one-second interval; getdezarm runs on every tick after it.
            // latecar_activ keeps a second late-cars box from opening over one still shown.
            contoar_timer++;
            // Resetting the counter before the call starts the next 60-tick count now, and finally
            // clears the flag even if getlatecar throws, so later ticks can run it again.
            if (contoar_timer > 59 && !latecar_activ) { contoar_timer = 0; latecar_activ = true; try { getlatecar(); } finally { latecar_activ = false; } }
            // Runs on every tick, including ticks raised while the late-cars dialog is open.
            getdezarm();
        }
    }
}
