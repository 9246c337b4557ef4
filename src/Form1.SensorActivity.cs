using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SELNODEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Walks targetDirectory and its subfolders. For tip "orase" every folder holding a Z.txt
        /// gets an O.txt with the Z.txt rows of category catCities, the file getoras reads. O.txt
        /// is written again only when it is missing or older than Z.txt.
        /// </summary>
        internal void GenerateFiles(string targetDirectory, string tip)
        {
            if (!Directory.Exists(targetDirectory)) return;
            switch (tip)
            {
                case "orase":
                    string z = targetDirectory + Path.DirectorySeparatorChar + "Z.txt";
                    string o = targetDirectory + Path.DirectorySeparatorChar + "O.txt";
                    if (File.Exists(z) && (!File.Exists(o) || File.GetLastWriteTime(o) < File.GetLastWriteTime(z)))
                    {
                        StreamReader sr = File.OpenText(z);
                        using (StreamWriter sw = File.CreateText(o))
                        {
                            string line;
                            while ((line = sr.ReadLine()) != null)
                            {
                                string[] da = line.Split('\t');
                                if (da.Length == 5 && da[1] == "catCities") sw.WriteLine(line);
                            }
                            sw.Close();
                        }
                        sr.Close();
                    }
                    break;
            }
            foreach (string subdir in Directory.GetDirectories(targetDirectory))
                GenerateFiles(subdir, tip);
        }

        /// <summary>
        /// Walks targetDirectory depth-first, as Form_swf.ProcessDirectory does, and appends to
        /// georeze (';'), georezehlin and georezehdet ('~'): tip "mas" takes the zones whose .mas
        /// file lists masina, tip "txt" takes every zone. georezehlin gets the part after the last
        /// ';' of the zone's first .txt line and georezehdet the whole line.
        /// </summary>
        public void ProcessDirectory(string targetDirectory, string tip, string masina)
        {
            string str1 = "", str2 = "", str3 = "";
            DirectoryInfo dirInfo = new DirectoryInfo(targetDirectory);
            foreach (FileInfo fileInfo in dirInfo.GetFiles("*." + tip))
            {
                bool trecut = tip == "txt";
                if (tip == "mas")
                {
                    StreamReader sr = File.OpenText(fileInfo.FullName);
                    string sline;
                    while ((sline = sr.ReadLine()) != null)
                        if (sline.Split('\t')[0] == masina) trecut = true;
                    sr.Close();
                }
                if (trecut)
                {
                    str1 += ";" + fileInfo.FullName.Substring(0, fileInfo.FullName.Length - tip.Length) + "tif";
                    StreamReader sr2 = File.OpenText(fileInfo.FullName.Substring(0, fileInfo.FullName.Length - tip.Length) + "txt");
                    string sline2 = sr2.ReadLine();
                    sr2.Close();
                    str2 += "~" + sline2.Substring(sline2.LastIndexOf(";") + 1);
                    str3 += "~" + sline2;
                }
            }
            georeze += str1;
            georezehlin += str2;
            georezehdet += str3;
            foreach (string subdir in Directory.GetDirectories(targetDirectory))
                ProcessDirectory(subdir, tip, masina);
        }

        /// <summary>
        /// Distance from (x,y) to the segment (x1,y1)-(x2,y2). Index 0 is the projection's place
        /// on the segment's line (0 at the first end, 1 at the second, -1 for a zero-length
        /// segment) and index 1 the distance, from dist_p_segment.
        /// </summary>
        public double[] dist_P2PP(double x, double y, double x1, double y1, double x2, double y2)
        {
            double len_sq = (x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1);
            return new double[] { len_sq != 0 ? ((x - x1) * (x2 - x1) + (y - y1) * (y2 - y1)) / len_sq : -1, dist_p_segment(x, y, x1, y1, x2, y2) };
        }

        // The map zone of a point, as geofpuncte computes it.
        internal string[] zonag2(double lat, string NS, double lon, string EW, int detaliu)
        {
            return geofpuncte.zonag2(lat, NS, lon, EW, detaliu);
        }

        /// <summary>
        /// Activity over a date-time range that may span several days: activitate for each day of
        /// the range, summed. The seven values are those of activitate.
        /// </summary>
        internal double[] supra_activitate(string car, string hdela, string hpanala)
        {
            DateTime d_hdel = StringMySQLToDateTime(hdela);
            DateTime d_hpan = StringMySQLToDateTime(hpanala);
            double[] rez = new double[7];
            for (DateTime zi = d_hdel.Date; zi <= d_hpan.Date; zi = zi.AddDays(1))
            {
                double[] a = activitate(car.Replace("-", "").ToLower(), DateToStringMySQL(zi), zi == d_hdel.Date ? TimeToStringMySQL(d_hdel) : "00:00:00", zi == d_hpan.Date ? TimeToStringMySQL(d_hpan) : "24:00:00");
                rez[0] += a[0]; rez[1] += a[1]; rez[2] += a[2]; rez[3] += a[3]; rez[6] += a[6];
                if (rez[5] < a[5]) rez[5] = a[5];
            }
            rez[4] = rez[0] != 0 ? Math.Round(rez[3] * 3.6 / rez[0], 1) : 0;
            rez[6] = Math.Round(rez[6], 2);
            return rez;
        }

        /// <summary>
        /// The inputs of car on day zi between hdela and hpanala, read from date\Y\M\D\ev_car.txt
        /// (time, input, state 0 deschis / 1 inchis). [0]: one line per input change, tab
        /// separated: input, time, state, latitude, longitude, place, speed (Km/h), day. [1]: one
        /// line per input, "name;seconds pornit (1),seconds oprit (0);deschideri,inchideri". [2]:
        /// the number of changes. evenimente, when given, are the day's events in the lines of that
        /// file instead of it.
        /// </summary>
        internal string[] activitate_senzori(string car, string zi, string hdela, string hpanala, string[] evenimente = null)
        {
            DateTime d_zi = StringMySQLToDate(zi);
            string cale = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "date" + Path.DirectorySeparatorChar + d_zi.Year.ToString() + Path.DirectorySeparatorChar + d_zi.Month.ToString() + Path.DirectorySeparatorChar + d_zi.Day.ToString() + Path.DirectorySeparatorChar;
            string[] pozitii = File.Exists(cale + car + ".txt") ? File.ReadAllLines(cale + car + ".txt") : new string[0];
            double t0 = TimeToSeconds(hdela), t1 = TimeToSeconds(hpanala);
            // per input: state (-1 unknown), since, seconds in 1, seconds in 0, changes to 0, changes to 1
            SortedDictionary<int, double[]> senz = new SortedDictionary<int, double[]>();
            string det = "";
            int nr = 0;
            if (evenimente == null && File.Exists(cale + "ev_" + car + ".txt"))
                evenimente = File.ReadAllLines(cale + "ev_" + car + ".txt");
            if (evenimente != null)
            {
                foreach (string line in evenimente)
                {
                    string[] ev = line.Split('\t');
                    int io;
                    if (ev.Length < 3 || !int.TryParse(ev[1], out io) || io < 1 || io > 16) continue;
                    double ts = TimeToSeconds(ev[0]);
                    if (ts > t1) continue;
                    if (!senz.ContainsKey(io)) senz[io] = new double[] { -1, t0, 0, 0, 0, 0 };
                    double[] s = senz[io];
                    double stare = ev[2] == "1" ? 1 : 0;
                    if (ts >= t0 && s[0] != stare)
                    {
                        if (s[0] == 1) s[2] += ts - s[1];
                        if (s[0] == 0) s[3] += ts - s[1];
                        s[stare == 1 ? 5 : 4]++;
                        string[] p = null;
                        foreach (string poz in pozitii)
                        {
                            string[] x = poz.Split('\t');
                            if (x.Length > 4 && (p == null || TimeToSeconds(x[1]) <= ts)) p = x;
                        }
                        string[] oras = p != null ? getoras(ll_s(p[2]), "N", ll_s(p[3]), "E") : new string[] { "", "" };
                        det += (det.Length > 0 ? "\n" : "") + numesenzor(io) + "\t" + ev[0] + "\t" + (stare == 1 ? "inchis" : "deschis") + "\t" + (p != null ? s_geo(ll_s(p[2])) + "\t" + s_geo(ll_s(p[3])) + "\t" + oras[1] + "\t" + Math.Round(double.Parse(p[4]) * 3.6).ToString() : "-\t-\t-\t-") + "\t" + zi;
                        nr++;
                    }
                    s[0] = stare;
                    s[1] = Math.Max(ts, t0);
                }
            }
            string sum = "";
            foreach (KeyValuePair<int, double[]> s in senz)
            {
                if (s.Value[0] == 1) s.Value[2] += t1 - s.Value[1];
                if (s.Value[0] == 0) s.Value[3] += t1 - s.Value[1];
                sum += (sum.Length > 0 ? "\n" : "") + numesenzor(s.Key) + ";" + s.Value[2].ToString() + "," + s.Value[3].ToString() + ";" + s.Value[4].ToString() + "," + s.Value[5].ToString();
            }
            return new string[] { det, sum, nr.ToString() };
        }

        /// <summary>
        /// The name lst_ev (inputuri.txt) gives input io, or "I" + io.
        /// </summary>
        private string numesenzor(int io)
        {
            for (int i = 0; i < lst_ev.Items.Count; i++)
                if (lst_ev.Items[i].SubItems[0].Text == "I" + io.ToString()) return lst_ev.Items[i].SubItems[1].Text;
            return "I" + io.ToString();
        }

        /// <summary>
        /// Activity of car between hdela and hpanala split by the state of each of its 16 inputs
        /// (date\Y\M\D\ev_car.txt). Row 0 holds the input names I1..I16; row 1, for each input,
        /// "CM,DM,TM,NM;CFM,DFM,TFM,NFM;CMN,DMN,TMN,NMN": fuel (L), distance (m), seconds and
        /// number of stretches with the input at 0, at 1 and before its state is known, each
        /// stretch measured with activitate.
        /// </summary>
        internal string[,] act_senz_txt(string car, string hdela, string hpanala)
        {
            string carf = car.Replace("-", "").ToLower();
            DateTime d_hdel = StringMySQLToDateTime(hdela);
            DateTime d_hpan = StringMySQLToDateTime(hpanala);
            string[,] rez = new string[2, 16];
            // the same stretch is asked for by every input that has no change in it
            Dictionary<string, double[]> calculat = new Dictionary<string, double[]>();
            Dictionary<DateTime, string[]> ev_zile = new Dictionary<DateTime, string[]>();
            for (DateTime zi = d_hdel.Date; zi <= d_hpan.Date; zi = zi.AddDays(1))
            {
                string ev_file = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "date" + Path.DirectorySeparatorChar + zi.Year.ToString() + Path.DirectorySeparatorChar + zi.Month.ToString() + Path.DirectorySeparatorChar + zi.Day.ToString() + Path.DirectorySeparatorChar + "ev_" + carf + ".txt";
                ev_zile[zi] = File.Exists(ev_file) ? File.ReadAllLines(ev_file) : new string[0];
            }
            for (int io = 1; io <= 16; io++)
            {
                // [state 0, 1, unknown][fuel, distance, seconds, count]
                double[,] g = new double[3, 4];
                int stare = 2;
                for (DateTime zi = d_hdel.Date; zi <= d_hpan.Date; zi = zi.AddDays(1))
                {
                    double t = zi == d_hdel.Date ? TimeToSeconds(TimeToStringMySQL(d_hdel)) : 0;
                    double sf = zi == d_hpan.Date ? TimeToSeconds(TimeToStringMySQL(d_hpan)) : 86400;
                    List<double[]> schimbari = new List<double[]>();
                    foreach (string line in ev_zile[zi])
                    {
                        string[] ev = line.Split('\t');
                        if (ev.Length > 2 && ev[1] == io.ToString()) schimbari.Add(new double[] { TimeToSeconds(ev[0]), ev[2] == "1" ? 1 : 0 });
                    }
                    schimbari.Add(new double[] { sf, -1 });
                    foreach (double[] sch in schimbari)
                    {
                        if (sch[0] < t)
                        {
                            // a change before the range only sets the state the range starts in
                            if (sch[1] >= 0) stare = (int)sch[1];
                            continue;
                        }
                        if (sch[0] > sf) continue;
                        if (sch[1] == stare) continue;
                        if (sch[0] > t)
                        {
                            string cheie = DateToStringMySQL(zi) + " " + SecondsToTime((int)t) + " " + SecondsToTime((int)sch[0]);
                            if (!calculat.ContainsKey(cheie)) calculat[cheie] = activitate(carf, DateToStringMySQL(zi), SecondsToTime((int)t), SecondsToTime((int)sch[0]));
                            g[stare, 0] += calculat[cheie][6];
                            g[stare, 1] += calculat[cheie][3];
                            g[stare, 2] += sch[0] - t;
                        }
                        if (sch[1] < 0) break;
                        stare = (int)sch[1];
                        g[stare, 3]++;
                        t = sch[0];
                    }
                }
                if (g[2, 2] > 0) g[2, 3] = 1;
                rez[0, io - 1] = "I" + io.ToString();
                rez[1, io - 1] = "";
                for (int k = 0; k < 3; k++)
                    rez[1, io - 1] += (k > 0 ? ";" : "") + Math.Round(g[k, 0], 2).ToString() + "," + Math.Round(g[k, 1]).ToString() + "," + g[k, 2].ToString() + "," + g[k, 3].ToString();
            }
            return rez;
        }

        private void button6_Click(object sender, System.EventArgs e)
        {
            EditGroup f = new EditGroup(); f.Show();
        }

        private void geofencing_Click(object sender, System.EventArgs e)
        {
            geof f = new geof();
            try
            {
                f.server = server;
                f.user = user;
                f.pass = pass;
                f.Show();
            }
            catch{}
        }
    }
}
