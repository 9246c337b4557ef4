/*
 * Splits a vehicle's GPS track over a time window into consecutive segments: time spent on black
 * pixels of a zone mask (code 1), time elsewhere (code 0), and gaps where fixes are more than 300
 * seconds apart (code -1). Each segment carries the distance summed with dis_2p. Both methods read
 * the zone's square box from the first line of a geofencing text file, project each fix with
 * xy_from_latlon, and test the matching pixel of a .tif mask that is loaded only when a fix first
 * falls inside the box. A small state machine, driven by i and the previous fix, decides when a
 * segment closes. carsvsgeof walks day files across a date-time range and also totals stationary
 * durations as on-mask or off-mask; carsvsgeofozi does the segmenting for one day using
 * time-of-day bounds.
 */
using System;
using System.IO;
using System.Drawing;

namespace SELNODEX
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region functii

        //functii din program

        internal string[] carsvsgeof(string car, string dela, string panala, string numegeof, string harta)
        {
            // Builds newline-separated result lines "start\tend\tcode\tdistance" across every day
            // from dela's date to panala's date, and returns them together with the two stationary
            // totals formatted by s_to_t. State is kept across midnight, so a segment can span
            // several day files. If the zone text file is absent, the result is an empty string
            // and two zero totals.
            string rez = "";
            // Running sums of column 7 from the stationary report, split by whether the stop's
            // position lies on a black mask pixel (în) or anywhere else (afară).
            double în = 0, afară = 0;
            DateTime zi;
            // zi keeps dela's time of day; the loop condition below normalises it to midnight
            // before comparing.
            zi = StringMySQLToDateTime(dela);
            if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + harta + Path.DirectorySeparatorChar + numegeof + ".txt"))
            {
                StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + harta + Path.DirectorySeparatorChar + numegeof + ".txt");
                // Only the first line of the zone file is used; everything after its last ';' must
                // be three comma-separated numbers: centre x, centre y and a third value that sets
                // the scale.
                string s = sr.ReadLine();
                sr.Close();
                string[] geo = s.Substring(s.LastIndexOf(";") + 1).Split(',');
                // The box spans 300 units either side of the centre, multiplied by 256 /
                // 2^((geo[2] - 100) / 2); e.g. geo[2] = 102 gives 256 / 2 = 128, so a centre x of
                // 1000 yields gxlt = 700 * 128 = 89600 and gxrb = 1300 * 128 = 166400.
                double gxlt = (Double.Parse(geo[0]) - 300) * (256 / Math.Pow(2, (Double)(decimal.Parse(geo[2]) - 100) / 2));
                double gxrb = (Double.Parse(geo[0]) + 300) * (256 / Math.Pow(2, (Double)(decimal.Parse(geo[2]) - 100) / 2));
                double gylt = (Double.Parse(geo[1]) - 300) * (256 / Math.Pow(2, (Double)(decimal.Parse(geo[2]) - 100) / 2));
                double gyrb = (Double.Parse(geo[1]) + 300) * (256 / Math.Pow(2, (Double)(decimal.Parse(geo[2]) - 100) / 2));
                // i is -1 before any accepted fix, 1 while on black pixels and 0 otherwise;
                // xout/xoutt hold the start time and distance of the open code-1 segment, xin/xint
                // those of the open code-0 segment; datai, latin and latout describe the previous
                // accepted fix, and datai starts at dela so the first fix is measured from the
                // window start.
                int i = -1; string xin = "", xout = ""; double xint = 0, xoutt = 0; string latin = "", latout = ""; string datai = dela; Bitmap tifimg = null;
                // Comparing zi's midnight with panala makes the final calendar day count even when
                // panala's time of day is earlier than dela's; e.g. dela at 10:00 on day D and
                // panala at 08:00 on day D+1 still processes D+1, because its midnight precedes
                // 08:00.
                while (StringMySQLToDateTime(DateToStringMySQL(zi) + " 00:00:00") <= StringMySQLToDateTime(panala)) //da cate o zi sa vada
                {
                    // The per-day track file name is the car identifier with every '-' removed and
                    // lowercased, under date/year/month/day with unpadded numbers.
                    var sxfwltlo = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "date" + Path.DirectorySeparatorChar + zi.Year.ToString() + Path.DirectorySeparatorChar + zi.Month.ToString() + Path.DirectorySeparatorChar + zi.Day.ToString() + Path.DirectorySeparatorChar + car.Replace("-", "").ToLower() + ".txt";
                    // A missing day file is skipped without touching the state, so the next fix
                    // found is compared against the last fix of an earlier day.
                    if (File.Exists(sxfwltlo)) //verifica ca exista ziua degejt
                    {
                        StreamReader read = File.OpenText(sxfwltlo);
                        string s1 = "";
                        while ((s1 = read.ReadLine()) != null) //ajunge la o linie
                        {
                            // Track line fields used: [1] time of day, [2] and [3] latitude and
                            // longitude in the text form ll_s converts.
                            string[] GetDataFromString = s1.Split('\t');
                            // Both window ends are inclusive; fixes outside the window are ignored
                            // entirely and do not update the previous fix.
                            if (unixtimestamp(dela) <= unixtimestamp(DateToStringMySQL(zi) + " " + GetDataFromString[1]) && unixtimestamp(DateToStringMySQL(zi) + " " + GetDataFromString[1]) <= unixtimestamp(panala))
                            {
                                double[] pp = xy_from_latlon(harta, ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]));
                                // The box is half-open on the right and bottom so the pixel index
                                // below stays in 0..1199.
                                if (pp[0] >= gxlt && pp[0] < gxrb && pp[1] >= gylt && pp[1] < gyrb)
                                {
                                    // The mask is loaded once, on the first fix inside the box,
                                    // and reused for the rest of the call, including the
                                    // stationary pass.
                                    if (tifimg == null)
                                    {
                                        tifimg = new Bitmap(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + harta + Path.DirectorySeparatorChar + numegeof + ".tif");
                                    }
                                    // Box coordinates are scaled onto a 1200-pixel grid; e.g. a
                                    // point halfway across the box gives index floor(0.5 * 1200) =
                                    // 600. Only a pure black pixel (R, G and B all 0) counts as on
                                    // the mask.
                                    if (tifimg.GetPixel((int)Math.Floor((pp[0] - gxlt) * 1200 / (gxrb - gxlt)), (int)Math.Floor((pp[1] - gylt) * 1200 / (gyrb - gylt))).R == 0 &&
                                        tifimg.GetPixel((int)Math.Floor((pp[0] - gxlt) * 1200 / (gxrb - gxlt)), (int)Math.Floor((pp[1] - gylt) * 1200 / (gyrb - gylt))).G == 0 &&
                                        tifimg.GetPixel((int)Math.Floor((pp[0] - gxlt) * 1200 / (gxrb - gxlt)), (int)Math.Floor((pp[1] - gylt) * 1200 / (gyrb - gylt))).B == 0)
                                    {
                                        // A fix on the mask only changes the output when the
                                        // previous state was not 1; consecutive on-mask fixes just
                                        // add distance.
                                        if (i != 1)
                                        {
                                            // More than 300 seconds since the previous fix means
                                            // the state switch is not interpolated: a code -1 gap
                                            // line is written instead.
                                            if (unixtimestamp(DateToStringMySQL(zi) + " " + GetDataFromString[1]) - unixtimestamp(datai) > 300)
                                            {
                                                // Closes the open code-0 segment at the previous
                                                // fix's time, with its accumulated distance.
                                                if (xin != "") rez += "\n" + xin + "\t" + datai + "\t0\t" + Math.Round(xint);
                                                // The gap line spans from the previous fix to this
                                                // one and carries the straight distance between
                                                // them, or 0 when there was no previous fix (the gap
                                                // then starts at dela).
                                                rez += "\n" + datai + "\t" + DateToStringMySQL(zi) + " " + GetDataFromString[1] + "\t-1\t" + (latin != "" ? Math.Round(dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout))).ToString() : "0");
                                                // The new code-1 segment starts exactly at this fix
                                                // with zero distance.
                                                xout = DateToStringMySQL(zi) + " " + GetDataFromString[1];
                                                xoutt = 0;
                                            }
                                            else
                                            {
                                                // For a short step, the switch is placed halfway in
                                                // time and the step's distance is split in half;
                                                // e.g. previous fix 10:00:00 off-mask, this fix
                                                // 10:02:00 on-mask, 400 apart: the code-0 segment
                                                // ends at 10:01:00 with xint + 200, and the code-1
                                                // segment starts at 10:01:00 with 200.
                                                if (xin != "")
                                                {
                                                    xout = DateTimeToStringMySQL(StringMySQLToDateTime(datai).AddSeconds((unixtimestamp(DateToStringMySQL(zi) + " " + GetDataFromString[1]) - unixtimestamp(datai)) / 2.0));
                                                    xoutt = (0.5 * dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout)));
                                                    rez += "\n" + xin + "\t" + xout + "\t0\t" + Math.Round(xint + 0.5 * dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout)));
                                                }
                                                else
                                                {
                                                    // First accepted fix within 300 seconds of dela: the
                                                    // code-1 segment is taken to start at dela itself.
                                                    xoutt = 0;
                                                    xout = datai;
                                                }
                                            }
                                            i = 1;
                                        }
                                        else
                                        {
                                            // Staying on the mask only accumulates distance, even
                                            // when the time since the previous fix exceeds 300
                                            // seconds; the gap check runs only on a state change.
                                            xoutt += dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout));
                                        }
                                    }
                                    else
                                    {
                                        // Mirror of the on-mask branch: switching into state 0
                                        // closes any open code-1 segment and opens a code-0 one
                                        // using the same gap and midpoint rules.
                                        if (i != 0)
                                        {
                                            if (unixtimestamp(DateToStringMySQL(zi) + " " + GetDataFromString[1]) - unixtimestamp(datai) > 300)
                                            {
                                                if (xout != "") rez += "\n" + xout + "\t" + datai + "\t1\t" + Math.Round(xoutt);
                                                rez += "\n" + datai + "\t" + DateToStringMySQL(zi) + " " + GetDataFromString[1] + "\t-1\t" + (latin != "" ? Math.Round(dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout))).ToString() : "0");
                                                xin = DateToStringMySQL(zi) + " " + GetDataFromString[1];
                                                xint = 0;
                                            }
                                            else
                                            {
                                                if (xout != "")
                                                {
                                                    xin = DateTimeToStringMySQL(StringMySQLToDateTime(datai).AddSeconds((unixtimestamp(DateToStringMySQL(zi) + " " + GetDataFromString[1]) - unixtimestamp(datai)) / 2.0));
                                                    xint = (0.5 * dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout)));
                                                    rez += "\n" + xout + "\t" + xin + "\t1\t" + Math.Round(xoutt + 0.5 * dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout)));
                                                }
                                                else
                                                {
                                                    xint = 0;
                                                    xin = datai;
                                                }
                                            }
                                            i = 0;
                                        }
                                        else
                                        {
                                            // Staying off the mask only adds the step distance to
                                            // the open code-0 segment.
                                            xint += dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout));
                                        }
                                    }
                                }
                                else
                                {
                                    // A fix outside the box is handled exactly like an off-mask
                                    // pixel inside the box, so code 0 covers both.
                                    if (i != 0)
                                    {
                                        if (unixtimestamp(DateToStringMySQL(zi) + " " + GetDataFromString[1]) - unixtimestamp(datai) > 300)
                                        {
                                            if (xout != "") rez += "\n" + xout + "\t" + datai + "\t1\t" + Math.Round(xoutt);
                                            rez += "\n" + datai + "\t" + DateToStringMySQL(zi) + " " + GetDataFromString[1] + "\t-1\t" + (latin != "" ? Math.Round(dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout))).ToString() : "0");
                                            xin = DateToStringMySQL(zi) + " " + GetDataFromString[1];
                                            xint = 0;
                                        }
                                        else
                                        {
                                            if (xout != "")
                                            {
                                                xin = DateTimeToStringMySQL(StringMySQLToDateTime(datai).AddSeconds((unixtimestamp(DateToStringMySQL(zi) + " " + GetDataFromString[1]) - unixtimestamp(datai)) / 2.0));
                                                xint = (0.5 * dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout)));
                                                rez += "\n" + xout + "\t" + xin + "\t1\t" + Math.Round(xoutt + 0.5 * dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout)));
                                            }
                                            else
                                            {
                                                xint = 0;
                                                xin = datai;
                                            }
                                        }
                                        i = 0;
                                    }
                                    else
                                    {
                                        xint += dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout));
                                    }
                                }
                                // The previous-fix fields are updated only for accepted fixes,
                                // after the branches above have used the old values for gaps and
                                // distances.
                                datai = DateToStringMySQL(zi) + " " + GetDataFromString[1]; latin = GetDataFromString[2]; latout = GetDataFromString[3];
                            }
                        } //e intors de la o linie
                        read.Close();
                    }
                    // After the day's track, the same day's stationary report (if present) is
                    // scanned to add stop durations to the on-mask and off-mask totals; it does
                    // not affect the segment state.
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "conflicte" + Path.DirectorySeparatorChar + "zile" + Path.DirectorySeparatorChar + zi.Year.ToString() + Path.DirectorySeparatorChar + zi.Month.ToString() + Path.DirectorySeparatorChar + zi.Day.ToString() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "raport_stationari.txt"))
                    {
                        StreamReader read = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "conflicte" + Path.DirectorySeparatorChar + "zile" + Path.DirectorySeparatorChar + zi.Year.ToString() + Path.DirectorySeparatorChar + zi.Month.ToString() + Path.DirectorySeparatorChar + zi.Day.ToString() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "raport_stationari.txt");
                        string s1 = "";
                        while ((s1 = read.ReadLine()) != null) //ajunge la o linie
                        {
                            string[] GetDataFromString = s1.Split('\t');
                            // Report fields used: [1] normalised car identifier, [3] start and [4]
                            // end time of day. A stop is kept when its interval overlaps the
                            // window; e.g. a stop from 09:50 to 10:10 is counted for a window
                            // starting at 10:00 because its end is after dela.
                            if (car.Replace("-", "").ToLower() == GetDataFromString[1] && unixtimestamp(dela) <= unixtimestamp(DateToStringMySQL(zi) + " " + GetDataFromString[4]) && unixtimestamp(DateToStringMySQL(zi) + " " + GetDataFromString[3]) <= unixtimestamp(panala))
                            {
                                // Report coordinates are parsed directly as numbers with
                                // Double.Parse, not through ll_s as track coordinates are.
                                double[] pp = xy_from_latlon(harta, Double.Parse(GetDataFromString[5]), Double.Parse(GetDataFromString[6]));
                                if (pp[0] >= gxlt && pp[0] < gxrb && pp[1] >= gylt && pp[1] < gyrb)
                                {
                                    if (tifimg == null)
                                    {
                                        tifimg = new Bitmap(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + harta + Path.DirectorySeparatorChar + numegeof + ".tif");
                                    }
                                    if (tifimg.GetPixel((int)Math.Floor((pp[0] - gxlt) * 1200 / (gxrb - gxlt)), (int)Math.Floor((pp[1] - gylt) * 1200 / (gyrb - gylt))).R == 0 &&
                                        tifimg.GetPixel((int)Math.Floor((pp[0] - gxlt) * 1200 / (gxrb - gxlt)), (int)Math.Floor((pp[1] - gylt) * 1200 / (gyrb - gylt))).G == 0 &&
                                        tifimg.GetPixel((int)Math.Floor((pp[0] - gxlt) * 1200 / (gxrb - gxlt)), (int)Math.Floor((pp[1] - gylt) * 1200 / (gyrb - gylt))).B == 0)
                                    {
                                        // Field 7 is added whole, even when the stop only partly
                                        // overlaps the window.
                                        în += Double.Parse(GetDataFromString[7]);
                                    }
                                    else
                                    {
                                        afară += Double.Parse(GetDataFromString[7]);
                                    }
                                }
                                else
                                {
                                    // Stops projected outside the box count as off-mask.
                                    afară += Double.Parse(GetDataFromString[7]);
                                }
                            }
                        } //e intors de la o linie
                        read.Close();
                    }
                    // Advances one calendar day; the loop condition compares at midnight, so the
                    // time of day carried in zi does not matter.
                    zi = zi.AddDays(1);
                }

                // Closing step: if the last accepted fix is more than 300 seconds before panala,
                // the open segment ends at that fix and a code -1 gap with distance 0 fills the
                // rest of the window.
                if (unixtimestamp(panala) - unixtimestamp(datai) > 300)
                {
                    if (i == 1)
                    {
                        rez += "\n" + xout + "\t" + datai + "\t1\t" + Math.Round(xoutt) + "\n" + datai + "\t" + panala + "\t-1\t0";
                    }
                    else if (i == 0)
                    {
                        rez += "\n" + xin + "\t" + datai + "\t0\t" + Math.Round(xint) + "\n" + datai + "\t" + panala + "\t-1\t0";
                    }
                    else
                    {
                        // No accepted fix in the whole window: the result is a single gap line
                        // covering dela to panala.
                        rez += "\n" + dela + "\t" + panala + "\t-1\t0";
                    }
                }
                else
                {
                    // Otherwise the open segment is stretched to panala without adding distance.
                    if (i == 1)
                    {
                        rez += "\n" + xout + "\t" + panala + "\t1\t" + Math.Round(xoutt);
                    }
                    else if (i == 0)
                    {
                        rez += "\n" + xin + "\t" + panala + "\t0\t" + Math.Round(xint);
                    }
                    else
                    {
                        rez += "\n" + dela + "\t" + panala + "\t-1\t0";
                    }
                }
                tifimg = null;
            }
            // Leading and trailing newlines are trimmed, because every line is appended with a
            // leading "\n".
            return new string[3] { rez.Trim('\n'), s_to_t(în), s_to_t(afară) };
        }

        /// <summary>
        /// Single-day variant: zi is the date and dela/panala are times of day on it. It applies
        /// the same box, mask, gap and midpoint rules as carsvsgeof but skips the stationary report
        /// and returns only the segment lines. It returns an empty string unless both the day's
        /// track file and the zone text file exist.
        /// </summary>
        internal string carsvsgeofozi(string car, string zi, string dela, string panala, string numegeof, string harta)
        {
            string rez = "";
            DateTime data = StringMySQLToDate(zi);
            if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "date" + Path.DirectorySeparatorChar + data.Year.ToString() + Path.DirectorySeparatorChar + data.Month.ToString() + Path.DirectorySeparatorChar + data.Day.ToString() + Path.DirectorySeparatorChar + car.Replace("-", "").ToLower() + ".txt") && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + harta + Path.DirectorySeparatorChar + numegeof + ".txt")) //verifica ca exista
            {
                StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + harta + Path.DirectorySeparatorChar + numegeof + ".txt");
                string s = sr.ReadLine();
                sr.Close();
                // Same zone-line format and box size as in carsvsgeof.
                string[] geo = s.Substring(s.LastIndexOf(";") + 1).Split(',');
                double gxlt = (Double.Parse(geo[0]) - 300) * (256 / Math.Pow(2, (Double)(decimal.Parse(geo[2]) - 100) / 2));
                double gxrb = (Double.Parse(geo[0]) + 300) * (256 / Math.Pow(2, (Double)(decimal.Parse(geo[2]) - 100) / 2));
                double gylt = (Double.Parse(geo[1]) - 300) * (256 / Math.Pow(2, (Double)(decimal.Parse(geo[2]) - 100) / 2));
                double gyrb = (Double.Parse(geo[1]) + 300) * (256 / Math.Pow(2, (Double)(decimal.Parse(geo[2]) - 100) / 2));
                // Same state as carsvsgeof, but datai, xin and xout hold bare times of day, so the
                // result lines contain times only.
                int i = -1; string xin = "", xout = ""; double xint = 0, xoutt = 0; string latin = "", latout = ""; string datai = dela; Bitmap tifimg = null;
                StreamReader read = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "date" + Path.DirectorySeparatorChar + data.Year.ToString() + Path.DirectorySeparatorChar + data.Month.ToString() + Path.DirectorySeparatorChar + data.Day.ToString() + Path.DirectorySeparatorChar + car.Replace("-", "").ToLower() + ".txt");
                string s1 = "";
                while ((s1 = read.ReadLine()) != null) //ajunge la o linie
                {
                    string[] GetDataFromString = s1.Split('\t');
                    // Window filtering compares seconds within the day, so both bounds are
                    // inclusive and must fall on the same day as the track file.
                    if (TimeToSeconds(dela) <= TimeToSeconds(GetDataFromString[1]) && TimeToSeconds(GetDataFromString[1]) <= TimeToSeconds(panala))
                    {
                        double[] pp = xy_from_latlon(harta, ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]));
                        if (pp[0] >= gxlt && pp[0] < gxrb && pp[1] >= gylt && pp[1] < gyrb)
                        {
                            if (tifimg == null)
                            {
                                tifimg = new Bitmap(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + harta + Path.DirectorySeparatorChar + numegeof + ".tif");
                            }
                            if (tifimg.GetPixel((int)Math.Floor((pp[0] - gxlt) * 1200 / (gxrb - gxlt)), (int)Math.Floor((pp[1] - gylt) * 1200 / (gyrb - gylt))).R == 0 &&
                                tifimg.GetPixel((int)Math.Floor((pp[0] - gxlt) * 1200 / (gxrb - gxlt)), (int)Math.Floor((pp[1] - gylt) * 1200 / (gyrb - gylt))).G == 0 &&
                                tifimg.GetPixel((int)Math.Floor((pp[0] - gxlt) * 1200 / (gxrb - gxlt)), (int)Math.Floor((pp[1] - gylt) * 1200 / (gyrb - gylt))).B == 0)
                            {
                                if (i != 1)
                                {
                                    // Same 300-second rule, measured in seconds within the day
                                    // rather than as unix timestamps.
                                    if (TimeToSeconds(GetDataFromString[1]) - TimeToSeconds(datai) > 300)
                                    {
                                        if (xin != "") rez += "\n" + xin + "\t" + datai + "\t0\t" + Math.Round(xint);
                                        rez += "\n" + datai + "\t" + GetDataFromString[1] + "\t-1\t" + (latin != "" ? Math.Round(dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout))).ToString() : "0");
                                        xout = GetDataFromString[1];
                                        xoutt = 0;
                                    }
                                    else
                                    {
                                        if (xin != "")
                                        {
                                            // The switch time is the mean of the two times in
                                            // seconds; e.g. 10:00:00 and 10:02:00 give 10:01:00.
                                            xout = SecondsToTime((TimeToSeconds(GetDataFromString[1]) + TimeToSeconds(datai)) / 2);
                                            xoutt = (0.5 * dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout)));
                                            rez += "\n" + xin + "\t" + xout + "\t0\t" + Math.Round(xint + 0.5 * dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout)));
                                        }
                                        else
                                        {
                                            xoutt = 0;
                                            xout = datai;
                                        }
                                    }
                                    i = 1;
                                }
                                else
                                {
                                    xoutt += dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout));
                                }
                            }
                            else
                            {
                                // Switching into state 0 from the mask, with the same gap and
                                // midpoint rules as the on-mask branch.
                                if (i != 0)
                                {
                                    if (TimeToSeconds(GetDataFromString[1]) - TimeToSeconds(datai) > 300)
                                    {
                                        if (xout != "") rez += "\n" + xout + "\t" + datai + "\t1\t" + Math.Round(xoutt);
                                        rez += "\n" + datai + "\t" + GetDataFromString[1] + "\t-1\t" + (latin != "" ? Math.Round(dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout))).ToString() : "0");
                                        xin = GetDataFromString[1];
                                        xint = 0;
                                    }
                                    else
                                    {
                                        if (xout != "")
                                        {
                                            xin = SecondsToTime((TimeToSeconds(GetDataFromString[1]) + TimeToSeconds(datai)) / 2);
                                            xint = (0.5 * dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout)));
                                            rez += "\n" + xout + "\t" + xin + "\t1\t" + Math.Round(xoutt + 0.5 * dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout)));
                                        }
                                        else
                                        {
                                            xint = 0;
                                            xin = datai;
                                        }
                                    }
                                    i = 0;
                                }
                                else
                                {
                                    xint += dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout));
                                }
                            }
                        }
                        else
                        {
                            // Outside the box is treated exactly like an off-mask pixel.
                            if (i != 0)
                            {
                                if (TimeToSeconds(GetDataFromString[1]) - TimeToSeconds(datai) > 300)
                                {
                                    if (xout != "") rez += "\n" + xout + "\t" + datai + "\t1\t" + Math.Round(xoutt);
                                    rez += "\n" + datai + "\t" + GetDataFromString[1] + "\t-1\t" + (latin != "" ? Math.Round(dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout))).ToString() : "0");
                                    xin = GetDataFromString[1];
                                    xint = 0;
                                }
                                else
                                {
                                    if (xout != "")
                                    {
                                        xin = SecondsToTime((TimeToSeconds(GetDataFromString[1]) + TimeToSeconds(datai)) / 2);
                                        xint = (0.5 * dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout)));
                                        rez += "\n" + xout + "\t" + xin + "\t1\t" + Math.Round(xoutt + 0.5 * dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout)));
                                    }
                                    else
                                    {
                                        xint = 0;
                                        xin = datai;
                                    }
                                }
                                i = 0;
                            }
                            else
                            {
                                xint += dis_2p(ll_s(GetDataFromString[2]), ll_s(GetDataFromString[3]), ll_s(latin), ll_s(latout));
                            }
                        }
                        // Updated only for accepted fixes, after the branches have used the
                        // previous values.
                        datai = GetDataFromString[1]; latin = GetDataFromString[2]; latout = GetDataFromString[3];
                    }
                } //e intors de la o linie
                read.Close();

                // Closes the open segment at the last fix and adds a trailing gap if more than 300
                // seconds remain before panala; otherwise it extends the segment to panala.
                if (TimeToSeconds(panala) - TimeToSeconds(datai) > 300)
                {
                    if (i == 1)
                    {
                        rez += "\n" + xout + "\t" + datai + "\t1\t" + Math.Round(xoutt) + "\n" + datai + "\t" + panala + "\t-1\t0";
                    }
                    else if (i == 0)
                    {
                        rez += "\n" + xin + "\t" + datai + "\t0\t" + Math.Round(xint) + "\n" + datai + "\t" + panala + "\t-1\t0";
                    }
                    else
                    {
                        // No accepted fix: a single gap line from dela to panala.
                        rez += "\n" + dela + "\t" + panala + "\t-1\t0";
                    }
                }
                else
                {
                    if (i == 1)
                    {
                        rez += "\n" + xout + "\t" + panala + "\t1\t" + Math.Round(xoutt);
                    }
                    else if (i == 0)
                    {
                        rez += "\n" + xin + "\t" + panala + "\t0\t" + Math.Round(xint);
                    }
                    else
                    {
                        rez += "\n" + dela + "\t" + panala + "\t-1\t0";
                    }
                }
                tifimg = null;
            }
            // Strips the leading newline left by the first appended line.
            return rez.Trim('\n');
        }
        #endregion
    }
}
