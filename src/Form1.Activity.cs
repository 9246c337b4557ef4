/*
 * Summarises one vehicle's activity from daily logs of timed position, speed and state rows, and
 * estimates fuel use. Both methods read the rows in order and keep the previous point. Each
 * interval to the next row is classed as a stop, movement or a data gap, and its duration,
 * distance and fuel are added to running totals. activitate covers one day between two clock times
 * and takes its fuel coefficients from a local consumuri file. supra_consum covers date-time
 * windows that may span several days, first tries to replace its built-in coefficients with
 * downloaded ones, and returns a wider breakdown. Both call the form helpers TimeToSeconds,
 * StringMySQLToDate(Time), DateToStringMySQL, ll_s and dis_2p, and scale distances by
 * factor_distanta.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Security;


namespace SELNODEX
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Covers day zi between clock times hdela and hpanala, both ends inclusive, and returns
        /// seven values: moving seconds, stopped seconds, seconds without usable data, filtered
        /// distance, mean moving speed, top speed times 3.6 and fuel rounded to two decimals.
        /// Moving time is not summed directly; it is whatever remains of the window after stopped
        /// and gap time.
        /// </summary>
        internal double[] activitate(string car, string zi, string hdela, string hpanala)
        {
            // sp and sa gather the speed thresholds and matching rates of a piecewise fuel table
            // as comma-separated text, split into litri and ticke further down.
            string sp = "", sa = "";
            // CV holds the coefficients read from the Ralanti, Referinta, Demaraj and Spor lines.
            // CVR is false when the file is missing, and then every fuel branch is skipped, so the
            // fuel result stays 0.
            double[] CV = new double[4];
            bool CVR = true;

            // The coefficient file name is the car id with dashes removed and lowercased, in the
            // consumuri folder under the working directory.
            if (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "consumuri" + System.IO.Path.DirectorySeparatorChar + car.Replace("-", "").ToLower() + ".txt"))
            {
                StreamReader t = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "consumuri" + System.IO.Path.DirectorySeparatorChar + car.Replace("-", "").ToLower() + ".txt");
                string n = null;
                while ((n = t.ReadLine()) != null)
                {
                    // Table rows look like marker~threshold~rate. IndexOf > 0 means a line that
                    // starts with "~" is not taken as a row.
                    if (n.IndexOf("~") > 0)
                    {
                        string[] x = n.Split('~');
                        // A row with marker "0" seeds sp with an extra leading "0" threshold, so
                        // litri has one more entry than ticke. Example: rows 0~10~a and 1~20~b
                        // give sp "0,10,20" and sa "a,b".
                        if (x[0] == "0") { sp += "0," + x[1]; sa += x[2]; }
                        else { sp+=","+x[1]; sa+=","+x[2]; }
                    }
                    else if (n.IndexOf("=") > 0)
                    {
                        // Each key=value line sets one coefficient. Unknown keys are ignored, and
                        // a value that double.Parse rejects throws out of the method.
                        switch (n.Substring(0, n.IndexOf("=")))
                        {
                            case "Ralanti":
                                CV[0] = double.Parse(n.Substring(n.IndexOf("=") + 1));
                                break;
                            case "Referinta":
                                CV[1] = double.Parse(n.Substring(n.IndexOf("=") + 1));
                                break;
                            case "Demaraj":
                                CV[2] = double.Parse(n.Substring(n.IndexOf("=") + 1));
                                break;
                            case "Spor":
                                CV[3] = double.Parse(n.Substring(n.IndexOf("=") + 1));
                                break;
                        }
                    }
                }
                t.Close();
            }
            else
            {
                // Without the file, sp and sa stay empty and each splits into one empty entry. CVR
                // false keeps litri and ticke from being read.
                CVR = false;
            }
            string[] litri = sp.Split(',');
            string[] ticke = sa.Split(',');

            // d is filtered GPS distance, v is stopped seconds, az is fuel, dmax is distance from
            // integrated speed, and vmax is top speed. t_dif is the window length in seconds; for
            // example, 08:00:00 to 09:30:00 gives 5400.
            double d = 0, v = 0, az = 0, dmax = 0, vmax = 0, t_dif = TimeToSeconds(hpanala) - TimeToSeconds(hdela);
            // The day selects the log date/<year>/<month>/<day>/<car>.txt. Here the car id is used
            // as given, without removing dashes or lowercasing.
            DateTime d_zi = StringMySQLToDate(zi);
            // w stays 0 until the first row inside the window is taken as the starting point, and
            // is 1 after that.
            int w = 0;
            // The previous point is held in dism1s/dist1s (position), dism (seconds), dfarurn
            // (speed) and dist (state). tdis and tdist time the current stop and moving stretch.
            // dist_opr and tdist_opr hold the stretch's GPS and speed-integrated distance, and
            // vmaxn holds its top speed.
            double dism1s = -1, dist1s = -1, dist_opr = 0, dism = 0, dist = 0, tdist = 0, tdis = 0, tdist_opr = 0, dfarurn = 0, vmaxn = 0;
            string ttdist = "", ttdis = "", ttmers = "";
            // vinc collects time without usable data: the lead-in before the first row, long gaps,
            // and the tail after the last row.
            double vinc = 0;
            if (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + d_zi.Year.ToString() + System.IO.Path.DirectorySeparatorChar + d_zi.Month.ToString() + System.IO.Path.DirectorySeparatorChar + d_zi.Day.ToString() + System.IO.Path.DirectorySeparatorChar + car + ".txt"))
            {
                StreamReader file = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + d_zi.Year.ToString() + System.IO.Path.DirectorySeparatorChar + d_zi.Month.ToString() + System.IO.Path.DirectorySeparatorChar + d_zi.Day.ToString() + System.IO.Path.DirectorySeparatorChar + car + ".txt");
                string line = null;
                while ((line = file.ReadLine()) != null)
                {
                    // Columns used: 1 is the time of day, 2 and 3 are the position read through
                    // ll_s, 4 is the speed, and 5 is the state, which may have a "~" suffix that
                    // is dropped before parsing.
                    string[] x = line.Split('\t');
                    
                    // Every row is read, and those outside the window are skipped. dt is taken
                    // from the previous kept row, so the rows are expected in time order.
                    if (TimeToSeconds(x[1]) >= TimeToSeconds(hdela) && TimeToSeconds(x[1]) <= TimeToSeconds(hpanala))
                    {
                        switch (w)
                        {
                            case 0:
                                dism1s = ll_s(x[2]); dist1s = ll_s(x[3]);
                                // The first row in the window becomes the previous point. The time
                                // from the window start to this row first goes to the stop or the
                                // moving stretch, depending on the row's speed.
                                ttdis = x[1]; dism = TimeToSeconds(x[1]); dfarurn = double.Parse(x[4]);
                                dist = x[5].IndexOf("~") > 0 ? double.Parse(x[5].Substring(0, x[5].IndexOf("~"))) : double.Parse(x[5]);
                                tdis = 0; dist_opr = 0; tdist_opr = 0; tdist = 0; vmaxn = dfarurn;
                                if (dfarurn == 0)
                                {
                                    ttdist = x[1];
                                    tdis = dism - TimeToSeconds(hdela);
                                }
                                else
                                {
                                    ttmers = x[1];
                                    tdist = dism - TimeToSeconds(hdela);
                                }
                                // If the first row comes after the window start and its state is 0
                                // or 1, that lead-in is moved to vinc instead and the stretch
                                // timer is cleared. For example, a first row at 08:05:00 in a
                                // window from 08:00:00 gives vinc 300.
                                if (dism > TimeToSeconds(hdela))
                                {
                                    if (dist == 0 || dist == 1)
                                    {
                                        vinc = dism - TimeToSeconds(hdela);
                                        if (dfarurn == 0)
                                        {
                                            ttdist = ttdis; tdis = 0;
                                        }
                                        else
                                        {
                                            ttmers = ttdis; tdist = 0;
                                        }
                                    }
                                }
                                w = 1;
                                break;
                            case 1:
                                double lat2 = ll_s(x[2]); double lon2 = ll_s(x[3]);
                                string ora2 = x[1]; double sec2 = TimeToSeconds(x[1]); double viteza2 = double.Parse(x[4]);
                                double stare2 = x[5].IndexOf("~") > 0 ? double.Parse(x[5].Substring(0, x[5].IndexOf("~"))) : double.Parse(x[5]);
                                // dt is the number of seconds between the previous kept row and
                                // this one.
                                double dt = sec2 - dism;
                                // A data gap is a row with state 0, more than 1200 s after the
                                // previous row, whose rounded latitude or longitude differs from
                                // the previous one. Open stretches are closed, dt goes to vinc,
                                // and the row restarts tracking the way the first row does.
                                if (stare2 == 0 && dt > 1200 && (Math.Round(lat2) != Math.Round(dism1s) || Math.Round(lon2) != Math.Round(dist1s)))
                                {
                                    if (tdis > 0)
                                    {
                                        // Stop time is always added to v, and the stop's fuel
                                        // depends on its length. Over 120 s it gets only the fixed
                                        // term CV[1]*CV[2]*CV[3]/100000. Otherwise it also gets
                                        // idle fuel at CV[0] per hour; for example, CV[0] 1.2 and
                                        // a 60 s stop add 0.02 on top.
                                        v += tdis;
                                        if (tdis > 120)
                                        {
                                            if (CVR) { az += CV[1] * CV[2] * CV[3] / 100000; }
                                        }
                                        else
                                        {
                                            if (CVR) { az = az + CV[0] * tdis / 3600 + CV[1] * CV[2] * CV[3] / 100000; }
                                        }
                                    }
                                    // A moving stretch still open has its distances and top speed
                                    // committed before tracking restarts.
                                    if (tdist > 0) { d += dist_opr; dmax += tdist_opr; if (vmax < vmaxn) { vmax = vmaxn; } }
                                    vinc += dt;
                                    dism1s = ll_s(x[2]); dist1s = ll_s(x[3]);
                                    // After a data gap, the new point is parsed the same way as
                                    // the first point of the period.
                                    ttdis = x[1]; dism = TimeToSeconds(x[1]); dfarurn = double.Parse(x[4]);
                                    dist = x[5].IndexOf("~") > 0 ? double.Parse(x[5].Substring(0, x[5].IndexOf("~"))) : double.Parse(x[5]);
                                    tdis = 0; tdist = 0; dist_opr = 0; tdist_opr = 0; vmaxn = dfarurn;
                                    // No lead-in is assigned here, because the gap itself has
                                    // already gone to vinc.
                                    if (dfarurn == 0)
                                    {
                                        ttdist = ttdis;
                                    }
                                    else
                                    {
                                        ttmers = ttdis;
                                    }
                                    w = 1;
                                }
                                else
                                {
                                    // For a normal interval, the class depends on the speeds at
                                    // both ends: previous speed dfarurn and current speed viteza2.
                                    if (viteza2 == 0)
                                    {
                                        if (dfarurn == 0)
                                        {
                                            // Stopped at both ends, so the stop keeps growing. It
                                            // is charged when movement resumes; if the window ends
                                            // first, it is only added to v, with no fuel.
                                            tdis += dt;
                                        }
                                        else
                                        {
                                            // Moving then stopped: the interval still counts as
                                            // movement, the stretch is committed to d, dmax and
                                            // vmax, and tdist is cleared. dist_opr and tdist_opr
                                            // keep their values until the next start resets them.
                                            tdis = 0; ttdist = ora2; tdist += dt;
                                            // GPS distance is added only when it implies less than
                                            // 65 units per second. The trapezoid distance from
                                            // speed is added only for intervals under 240 s with
                                            // both speeds under 65.
                                            if (dt > 0 && dis_2p(dism1s, dist1s, lat2, lon2) / dt < 65) { dist_opr += dis_2p(dism1s, dist1s, lat2, lon2); }
                                            if (dt < 240 && viteza2 < 65 && dfarurn < 65) { tdist_opr += (viteza2 + dfarurn) * dt / 2; }
                                            if (CVR)
                                            {
                                                int k = 0;
                                                while (k < ticke.Length && (viteza2 + dfarurn) / 2 > double.Parse(litri[k])) k++;
                                                if (dt < 240 && viteza2 < 65 && dfarurn < 65 && dt > 0)
                                                {
                                                    // Interval fuel is mean speed × dt × rate / 100000
                                                    // plus (e^(Δv/dt) − 1) × 0.0002, and the second term
                                                    // is negative when slowing. For example, mean 10, dt
                                                    // 5 and rate 8 give 0.004 before the speed-change
                                                    // term.
                                                    az = az + (viteza2 + dfarurn) / 2 * dt * double.Parse(ticke[k - 1]) / 100000 + (Math.Exp((viteza2 - dfarurn) / dt) - 1) * 0.0002;
                                                }
                                            }
                                            d += dist_opr;
                                            dmax += tdist_opr;
                                            if (vmax < vmaxn) vmax = vmaxn;
                                            tdist = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (dfarurn == 0)
                                        {
                                            // Stopped then moving: the finished stop goes to v and
                                            // is charged under the same 120 s rule as a stop
                                            // closed by a gap.
                                            tdis += dt;
                                            v += tdis;
                                            if (tdis >= 120)
                                            {
                                                if (CVR) { az += CV[1] * CV[2] * CV[3] / 100000; }
                                            }
                                            else
                                            {
                                                if (CVR) { az = az + CV[0] * tdis / 3600 + CV[1] * CV[2] * CV[3] / 100000; }
                                            }
                                            tdis = 0;
                                            ttmers = ora2;
                                            // A new moving stretch starts at this row, with empty
                                            // distance counters and its top speed set to the
                                            // current speed.
                                            tdist = 0; dist_opr = 0; tdist_opr = 0; vmaxn = viteza2;
                                        }
                                        else
                                        {
                                            // Moving at both ends: the stretch grows under the
                                            // same distance filters and fuel formula, and its top
                                            // speed is updated.
                                            tdist += dt;
                                            if (dt > 0 && dis_2p(dism1s, dist1s, lat2, lon2) / dt < 65) { dist_opr += dis_2p(dism1s, dist1s, lat2, lon2); }
                                            if (dt < 240 && viteza2 < 65 && dfarurn < 65) { tdist_opr += (viteza2 + dfarurn) * dt / 2; }
                                            if (CVR)
                                            {
                                                int k = 0;
                                                while (k < ticke.Length && (viteza2 + dfarurn) / 2 > double.Parse(litri[k])) k++;
                                                if (dt < 240 && viteza2 < 65 && dfarurn < 65 && dt > 0)
                                                {
                                                    az = az + (viteza2 + dfarurn) / 2 * dt * double.Parse(ticke[k - 1]) / 100000 + (Math.Exp((viteza2 - dfarurn) / dt) - 1) * 0.0002;
                                                }
                                            }
                                            if (vmaxn < viteza2) vmaxn = viteza2;
                                        }
                                    }
                                    // The current row becomes the previous point for the next
                                    // interval.
                                    dism1s = lat2; dist1s = lon2;
                                    ttdis = ora2; dism = sec2; dfarurn = viteza2;
                                    dist = stare2;
                                }
                                break;

                        }

                    }
                }
                file.Close();
                // w is still 0 when no row fell inside the window.
                if (w == 1)
                {
                    // Open stretches are closed: a last stop goes to v with no fuel charge, and a
                    // moving stretch is committed.
                    if (tdis > 0)
                    {
                        v += tdis;
                    }
                    if (tdist > 0)
                    {
                        d += dist_opr;
                        dmax += tdist_opr;
                        if (vmax < vmaxn) { vmax = vmaxn; }
                    }
                    // Time from the last row to the window end counts as time without data.
                    if (dism < TimeToSeconds(hpanala))
                    { vinc += TimeToSeconds(hpanala) - dism; }

                    // factor_distanta scales both distance totals after all intervals have been
                    // added.
                    dmax *= factor_distanta;
                    d *= factor_distanta;
                    // q is d × 3.6 divided by moving seconds, rounded to one decimal, and 0 when
                    // there is no moving time. For example, d 10000 over 1800 s gives 20.0.
                    double q = (t_dif - v - vinc) != 0 ? Math.Round((d * 3.6 / (t_dif - v - vinc)), 1) : 0;

                    return new double[] { t_dif - v - vinc, v, vinc, d, q, vmax * 3.6, Math.Round(az, 2)};
                }
                else
                {
                    // No row inside the window, so the whole window is reported as time without
                    // data.
                    return new double[] { 0, 0, t_dif, 0, 0, 0, 0 };
                }
            }
            else
            {
                // The day's log is missing, so the whole window is again reported as time without
                // data.
                return new double[] { 0, 0, t_dif, 0, 0, 0, 0 };
            }
        }
        /// <summary>
        /// Works like activitate, but hdela and hpanala are full date-times, days are read one
        /// after another, and the result has sixteen values that split fuel into its parts and add
        /// counters.
        /// </summary>
        internal double[] supra_consum(string car, string hdela, string hpanala)
        {
            // Default coefficients: CV[0] is the idle rate per hour, CV[1] the per-second rolling
            // term, CV[2] the squared-speed term, CV[3] the per-stop charge, and CV[4] to CV[6]
            // form the acceleration term CV[4]·Δ(v²)/(2·CV[5]·CV[6]). ivst counts charged stops,
            // idle hours, rolling seconds, the squared-speed integral and summed half
            // squared-speed increases.
            double[] CV = new double[7] { 3, 0.00015, 0.000002600, 0.0036, 1000, 32000000, 0.24 };
            double[] ivst = new double[5];

            try
            {
                // The per-car reply is saved to temp/cv_masina.txt and read back through the gtext
                // RichTextBox. Any failure shows a message box, and the calculation continues with
                // whatever CV holds at that point.
                WebClient webClient = new WebClient();
                webClient.DownloadFile("http://www.fleetdata.example/demo/cv_masina.php?car=" + car, Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "cv_masina.txt");
                gtext.LoadFile(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "cv_masina.txt", RichTextBoxStreamType.PlainText);
                // The text after "<body>" is kept, the closing "</body></html>" is removed, and
                // each "<>" becomes a newline so the fields split on '\n'.
                string y = gtext.Text.Substring(gtext.Text.IndexOf("<body>") + 6).Replace("</body></html>", "").Replace("<>", "\n");
                string[] sirr = y.Split('\n');
                // The reply must have exactly six fields, and a first field of "-" means nothing
                // is used. Field 4 is preferred, and field 5 is used when field 4 is "~". The
                // chosen field needs seven '_'-separated numbers; otherwise the defaults stay.
                if (sirr.Length == 6)
                {
                    if (sirr[0] != "-")
                    {
                        if (sirr[4] != "~")
                        {
                            string[] f = sirr[4].Split('_');
                            if (f.Length == 7)
                            {
                                // Values are assigned in order, so a parse error partway through
                                // leaves the earlier coefficients replaced and the later ones at
                                // their defaults.
                                CV[0] = double.Parse(f[0]);
                                CV[1] = double.Parse(f[1]);
                                CV[2] = double.Parse(f[2]);
                                CV[3] = double.Parse(f[3]);
                                CV[4] = double.Parse(f[4]);
                                CV[5] = double.Parse(f[5]);
                                CV[6] = double.Parse(f[6]);
                            }

                        }
                        else
                        {
                            if (sirr[5] != "~")
                            {
                                string[] f = sirr[5].Split('_');
                                if (f.Length == 7)
                                {
                                    CV[0] = double.Parse(f[0]);
                                    CV[1] = double.Parse(f[1]);
                                    CV[2] = double.Parse(f[2]);
                                    CV[3] = double.Parse(f[3]);
                                    CV[4] = double.Parse(f[4]);
                                    CV[5] = double.Parse(f[5]);
                                    CV[6] = double.Parse(f[6]);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("ERRECT:\r\n" + exp.ToString());
            }

            // borta is stopped seconds and tborta is seconds without data. consum is total fuel,
            // split into cralanti (idle), cdemaraj (acceleration), cpornire (per-stop) and crulare
            // (rolling). tact sums short stop seconds.
            double d = 0, dmax = 0, borta = 0, tact = 0, vmax = 0, consum = 0, cralanti = 0, cdemaraj = 0, cpornire = 0, crulare = 0;

            DateTime d_hdel = StringMySQLToDateTime(hdela);
            DateTime d_hpan = StringMySQLToDateTime(hpanala);
            // pts steps one day at a time from the start. AddDays keeps the time of day, but the
            // loop test uses only the date, so each calendar day the window touches is read once.
            // For example, 22:00 to 01:00 the next day reads two logs.
            DateTime pts = StringMySQLToDateTime(hdela);
            TimeSpan sct = d_hpan.Subtract(d_hdel);
            double sc = sct.TotalSeconds;

            // dates collects ";"-prefixed dates whose log is missing, and dates_nr counts them;
            // the list ends up in tempdates[0].
            string dates = "\n";
            double dates_nr = 0;
            // Tracking state is not reset between days, so an interval can run from the last row
            // of one log to the first row of the next.
            int w = 0;
            double dism1s = -1, dist1s = -1, dism = 0, dfarurn = 0, dist = 0, tdis = 0, dist_opr = 0, tdist_opr = 0, tdist = 0, vmaxn = 0;
            string ttdist = "", ttdis = "", ttmers = "";

            double tborta = 0;
            while (DateTime.Parse(DateToStringMySQL(pts) + " 00:00:00") <= d_hpan)
            {
                // Here the log file name uses the car id with dashes removed and lowercased.
                if (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + pts.Year.ToString() + System.IO.Path.DirectorySeparatorChar + pts.Month.ToString() + System.IO.Path.DirectorySeparatorChar + pts.Day.ToString() + System.IO.Path.DirectorySeparatorChar + car.Replace("-", "").ToLower() + ".txt"))
                {
                    StreamReader file = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + pts.Year.ToString() + System.IO.Path.DirectorySeparatorChar + pts.Month.ToString() + System.IO.Path.DirectorySeparatorChar + pts.Day.ToString() + System.IO.Path.DirectorySeparatorChar + car.Replace("-", "").ToLower() + ".txt");
                    string line = null;
                    while ((line = file.ReadLine()) != null)
                    {
                        string[] x = line.Split('\t');

                        // Each row's timestamp joins the date being read with the time column, and
                        // is compared with the full date-time window.
                        if (StringMySQLToDateTime(DateToStringMySQL(pts) + " " + x[1]) >= d_hdel && StringMySQLToDateTime(DateToStringMySQL(pts) + " " + x[1]) <= d_hpan)
                        {
                            switch (w)
                            {
                                case 0:
                                    dism1s = ll_s(x[2]); dist1s = ll_s(x[3]);
                                    // dism is seconds from the window start, not the time of day,
                                    // so it keeps growing across midnight and dt stays positive
                                    // between days.
                                    ttdis = x[1]; dism = StringMySQLToDateTime(DateToStringMySQL(pts) + " " + x[1]).Subtract(d_hdel).TotalSeconds; dfarurn = double.Parse(x[4]);
                                    dist = x[5].IndexOf("~") > 0 ? double.Parse(x[5].Substring(0, x[5].IndexOf("~"))) : double.Parse(x[5]);
                                    tdis = 0; dist_opr = 0; tdist_opr = 0; tdist = 0; vmaxn = dfarurn;
                                    if (dfarurn == 0)
                                    {
                                        ttdist = x[1];
                                        tdis = dism;
                                    }
                                    else
                                    {
                                        ttmers = x[1];
                                        tdist = dism;
                                    }
                                    if (dism > 0)
                                    {
                                        if (dist == 0 || dist == 1)
                                        {
                                            // A lead-in with state 0 or 1 goes to tborta instead
                                            // of the stretch timer.
                                            tborta = dism;
                                            if (dfarurn == 0)
                                            {
                                                ttdist = ttdis; tdis = 0;
                                            }
                                            else
                                            {
                                                ttmers = ttdis; tdist = 0;
                                            }
                                        }
                                    }
                                    w = 1;
                                    break;
                                case 1:
                                    double lat2 = ll_s(x[2]); double lon2 = ll_s(x[3]);
                                    string ora2 = x[1];
                                    double sec2 = StringMySQLToDateTime(DateToStringMySQL(pts) + " " + x[1]).Subtract(d_hdel).TotalSeconds;
                                    double viteza2 = double.Parse(x[4]);
                                    double stare2 = x[5].IndexOf("~") > 0 ? double.Parse(x[5].Substring(0, x[5].IndexOf("~"))) : double.Parse(x[5]);
                                    double dt = sec2 - dism;

                                    // The same gap rule as in activitate: state 0, more than 1200
                                    // s, and a changed rounded position.
                                    if (stare2 == 0 && dt > 1200 && (Math.Round(lat2) != Math.Round(dism1s) || Math.Round(lon2) != Math.Round(dist1s)))
                                    {
                                        if (tdis > 0)
                                        {
                                            // Each closed stop adds CV[3] and one count in
                                            // ivst[0]. A stop of at most 120 s also adds idle
                                            // fuel, tact seconds and idle hours in ivst[1].
                                            borta += tdis;
                                            if (tdis > 120)
                                            {
                                                consum += CV[3];
                                                cpornire += CV[3];
                                                ivst[0] = ivst[0] + 1; //nr de activari
                                            }
                                            else
                                            {
                                                tact += tdis;
                                                cralanti += CV[0] * tdis / 3600;
                                                cpornire += CV[3];
                                                consum = consum + CV[0] * tdis / 3600 + CV[3];
                                                ivst[0] = ivst[0] + 1;
                                                ivst[1] = ivst[1] + tdis / 3600;
                                            }
                                        }
                                        if (tdist > 0)
                                        {
                                            d += dist_opr;
                                            dmax += tdist_opr;
                                            if (vmax < vmaxn) { vmax = vmaxn; }
                                        }
                                        // The gap duration goes to tborta, the time without data.
                                        tborta += dt;

                                        dism1s = ll_s(x[2]); dist1s = ll_s(x[3]);
                                        ttdis = x[1]; dism = StringMySQLToDateTime(DateToStringMySQL(pts) + " " + x[1]).Subtract(d_hdel).TotalSeconds; dfarurn = double.Parse(x[4]);
                                        dist = x[5].IndexOf("~") > 0 ? double.Parse(x[5].Substring(0, x[5].IndexOf("~"))) : double.Parse(x[5]);
                                        tdis = 0; tdist = 0; dist_opr = 0; tdist_opr = 0; vmaxn = dfarurn;
                                        if (dfarurn == 0)
                                        {
                                            ttdist = ttdis;
                                        }
                                        else
                                        {
                                            ttmers = ttdis;
                                        }
                                        w = 1;
                                    }
                                    else
                                    {
                                        // v2 is v² + vu + u², so dt·v2/3 is the integral of
                                        // squared speed when speed changes linearly from u to v.
                                        // For example, u 10, v 20 and dt 4 give 4·700/3 ≈ 933.3.
                                        double v2 = viteza2 * viteza2 + viteza2 * dfarurn + dfarurn * dfarurn;
                                        if (viteza2 == 0)
                                        {
                                            if (dfarurn == 0)
                                            {
                                                tdis += dt;
                                            }
                                            else
                                            {
                                                tdis = 0; ttdist = ora2; tdist += dt;
                                                // Unlike activitate, distances are also filtered by
                                                // a speed change of less than 10 per second in
                                                // magnitude.
                                                if (dt > 0 && dis_2p(dism1s, dist1s, lat2, lon2) / dt < 65 && Math.Abs((viteza2 - dfarurn) / dt) < 10) { dist_opr += dis_2p(dism1s, dist1s, lat2, lon2); }
                                                if (dt < 240 && viteza2 < 65 && dfarurn < 65 && Math.Abs((viteza2 - dfarurn) / dt) < 10) { tdist_opr += (viteza2 + dfarurn) * dt / 2; }
                                                if (dt < 240 && viteza2 < 65 && dfarurn < 65 && dt > 0 && Math.Abs((viteza2 - dfarurn) / dt) < 10)
                                                {
                                                    // Rolling fuel is CV[2] × the squared-speed integral
                                                    // + CV[1] × dt. When stopping, it is added only if
                                                    // the interval passes the short-interval and speed
                                                    // filters.
                                                    crulare = crulare + CV[2] * dt * v2 / 3 + CV[1] * dt;
                                                    consum = consum + CV[2] * dt * v2 / 3 + CV[1] * dt;
                                                    ivst[2] = ivst[2] + dt;
                                                    ivst[3] = ivst[3] + dt * v2 / 3;
                                                }
                                                d += dist_opr;
                                                dmax += tdist_opr;
                                                if (vmax < vmaxn) vmax = vmaxn;
                                                tdist = 0;
                                            }
                                        }
                                        else
                                        {
                                            if (dfarurn == 0)
                                            {
                                                tdis += dt;
                                                borta += tdis;
                                                if (tdis >= 120)
                                                {
                                                    cpornire += CV[3];
                                                    consum += CV[3];
                                                    ivst[0] = ivst[0] + 1; //nr de activari
                                                }
                                                else
                                                {
                                                    tact += tdis;
                                                    cralanti += CV[0] * tdis / 3600;
                                                    cpornire += CV[3];
                                                    consum = consum + CV[0] * tdis / 3600 + CV[3];
                                                    ivst[0] = ivst[0] + 1;
                                                    ivst[1] = ivst[1] + tdis / 3600;
                                                }
                                                // Starting from standstill always adds the
                                                // acceleration term. With a previous speed of 0 it
                                                // is CV[4]·v²/(2·CV[5]·CV[6]).
                                                cdemaraj += CV[4] * (viteza2 * viteza2 - dfarurn * dfarurn) / (2 * CV[5] * CV[6]);
                                                consum += CV[4] * (viteza2 * viteza2 - dfarurn * dfarurn) / (2 * CV[5] * CV[6]);
                                                ivst[4] = ivst[4] + (viteza2 * viteza2 - dfarurn * dfarurn) / 2;
                                                tdis = 0;
                                                ttmers = ora2;
                                                tdist = 0; dist_opr = 0; tdist_opr = 0; vmaxn = viteza2;
                                            }
                                            else
                                            {
                                                tdist += dt;
                                                if (dt > 0 && dis_2p(dism1s, dist1s, lat2, lon2) / dt < 65 && Math.Abs((viteza2 - dfarurn) / dt) < 10) { dist_opr += dis_2p(dism1s, dist1s, lat2, lon2); }
                                                if (dt < 240 && viteza2 < 65 && dfarurn < 65 && Math.Abs((viteza2 - dfarurn) / dt) < 10) { tdist_opr += (viteza2 + dfarurn) * dt / 2; }
                                                // Between two moving rows, only speed increases are
                                                // charged for acceleration, while rolling fuel is
                                                // added for every such interval without the interval
                                                // filters.
                                                if (viteza2 > dfarurn)
                                                {
                                                    cdemaraj += CV[4] * (viteza2 * viteza2 - dfarurn * dfarurn) / (2 * CV[5] * CV[6]);
                                                    consum += CV[4] * (viteza2 * viteza2 - dfarurn * dfarurn) / (2 * CV[5] * CV[6]);
                                                    ivst[4] = ivst[4] + (viteza2 * viteza2 - dfarurn * dfarurn) / 2;
                                                }
                                                crulare = crulare + CV[2] * dt * v2 / 3 + CV[1] * dt;
                                                consum = consum + CV[2] * dt * v2 / 3 + CV[1] * dt;
                                                ivst[2] = ivst[2] + dt;
                                                ivst[3] = ivst[3] + dt * v2 / 3;
                                                if (vmaxn < viteza2) { vmaxn = viteza2; }
                                            }
                                        }
                                        // The current row becomes the previous point, and it may
                                        // carry over into the next day's log.
                                        dism1s = lat2; dist1s = lon2;
                                        ttdis = ora2; dism = sec2; dfarurn = viteza2;
                                        dist = stare2;
                                    }
                                    break;
                            }
                        }
                    }
                    file.Close();
                }
                else
                {
                    // The missing day is recorded, and reading moves on to the next day.
                    dates += ";" + DateToStringMySQL(pts);
                    dates_nr++;

                }


                pts = pts.AddDays(1);
            }
            // Open stretches are closed as in activitate, and the time from the last row to the
            // window end is added to tborta.
            if (w == 1)
            {
                if (tdis > 0)
                {
                    borta += tdis;
                }
                if (tdist > 0)
                {
                    d += dist_opr;
                    dmax += tdist_opr;
                    if (vmax < vmaxn) { vmax = vmaxn; }
                }
                if (dism < sc)
                {
                    tborta += sc - dism;
                }

                dmax *= factor_distanta;
                d *= factor_distanta;
            }
            else
            {
                // No row fell inside the window, so the whole window counts as time without data.
                tborta = sc;
            }

            tempdates[0] = dates;

            // q is the mean moving speed: d × 3.6 over moving seconds, and 0 when there is no
            // moving time.
            double q = (sc - borta - tborta) != 0 ? Math.Round(d * 3.6 / (sc - borta - tborta), 1) : 0;
            // Order: moving, stopped and no-data seconds, distance, mean speed, top speed × 3.6,
            // total fuel, missing-day count, then acceleration, per-stop and idle fuel, followed
            // by the five ivst counters.
            return new double[] { sc - borta - tborta, borta, tborta, d, q, vmax * 3.6, Math.Round(consum, 2), dates_nr, Math.Round(cdemaraj, 2), Math.Round(cpornire, 2), Math.Round(cralanti, 2), ivst[0], Math.Round(ivst[1], 4), ivst[2], Math.Round(ivst[3], 4), Math.Round(ivst[4], 4)};
        }
    }
}
