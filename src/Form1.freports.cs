/*
 * Splits one vehicle's GPS track over a time range into alternating inside and outside segments
 * for a stored geofence, and totals the vehicle's stationary values inside and outside it. The
 * geofence is read once; the day loop then opens each day's track file and that day's stationary
 * report. A small state machine turns inside/outside changes into tab-separated lines of start,
 * end, flag and distance. The flag is 1 for inside, 0 for outside, and -1 for a span with more
 * than 300 seconds between fixes. Every helper used, such as unixtimestamp, dis_2p, ll_s and
 * s_to_t, is shared with the rest of the partial Form1 class.
 */
using System;
using System.Windows.Forms;
using System.IO;
using GlacialComponents.Controls;
namespace SELNODEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns three strings: the newline-joined segment lines, then minst and maxst passed
        /// through s_to_t. A tip of "Area" selects the polygon test and a .txt geofence; any other
        /// value selects the line test and a .lnl file. If the geofence file is missing, the result
        /// is an empty string plus s_to_t(0) twice.
        /// </summary>
        internal string[] carsvsgeofgoog(string car, string dela, string panala, string numegeof, string tip)
        {
            string ret1 = "";
            // minst and maxst sum field 7 of the stationary-report rows that fall inside and
            // outside the geofence.
            double minst = 0;
            double maxst = 0;
            DateTime d = new DateTime();
            d = StringMySQLToDateTime(dela);
            // Only the first line of the geofence file is read; any further lines are ignored.
            if (System.IO.File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "goog" + System.IO.Path.DirectorySeparatorChar + "geof" + System.IO.Path.DirectorySeparatorChar + numegeof + "." + ((tip == "Area") ? "txt" : "lnl")))
            {
                StreamReader file20 = System.IO.File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "goog" + System.IO.Path.DirectorySeparatorChar + "geof" + System.IO.Path.DirectorySeparatorChar + numegeof + "." + ((tip == "Area") ? "txt" : "lnl"));
                string line20 = file20.ReadLine();
                file20.Close();

                // Vertices are separated by '#' and each vertex is "x~y". Both coordinates are
                // multiplied by 3600 before the point tests use them.
                string[] lnl = line20.Split('#');
                // The arrays get one extra slot, which receives a copy of the first vertex. This
                // closes the ring: three vertices A, B, C are stored as A, B, C, A.
                double[] LNLx = new double[lnl.Length + 1];
                double[] LNLy = new double[lnl.Length + 1];
                for (int i = 0; i < lnl.Length; i++)
                {
                    string[] parts = lnl[i].Split('~');
                    LNLx[i] = double.Parse(parts[0]) * 3600;
                    LNLy[i] = double.Parse(parts[1]) * 3600;
                    if (i == 0)
                    {
                        LNLx[lnl.Length] = double.Parse(parts[0]) * 3600;
                        LNLy[lnl.Length] = double.Parse(parts[1]) * 3600;
                    }
                }
                //calculate static
                int satInZona = -1;//0-iesire
                // satInZona is -1 before the first fix in range, 1 while inside and 0 while
                // outside. inceputIn and inceputOut hold the start time of the current inside or
                // outside segment. timpIn and timpOut add up the dis_2p distance travelled in that
                // segment.
                string inceputIn = "";
                string inceputOut = "";
                double timpIn = 0;
                double timpOut = 0;
                string statiLat = "";
                string statiLong = "";
                // lastTime begins at the range start, so the first segment or gap is anchored at
                // dela rather than at the first fix.
                string lastTime = dela;
                //Parcurg zilele
                for (; StringMySQLToDateTime(DateToStringMySQL(d) + " 00:00:00") <= StringMySQLToDateTime(panala); d = d.AddDays(1))
                {
                    // Days are compared at midnight, so every calendar day from dela's date to
                    // panala's date is visited. The car id loses its dashes and is lowercased to
                    // build the per-day file name.
                    if (System.IO.File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + d.Year + System.IO.Path.DirectorySeparatorChar + d.Month + System.IO.Path.DirectorySeparatorChar + d.Day + System.IO.Path.DirectorySeparatorChar + car.Replace("-", "").ToLower() + ".txt"))//daca exista date pt acea zi si acel mac
                    {
                        StreamReader file2 = System.IO.File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + d.Year + System.IO.Path.DirectorySeparatorChar + d.Month + System.IO.Path.DirectorySeparatorChar + d.Day + System.IO.Path.DirectorySeparatorChar + car.Replace("-", "").ToLower() + ".txt");
                        string line2 = null;
                        while ((line2 = file2.ReadLine()) != null)
                        {
                            string[] parts = line2.Split('\t');
                            // Track rows carry the time in field 1 and coordinates in fields 2 and
                            // 3. Only rows whose full date-time lies within [dela, panala] change
                            // the state.
                            if (unixtimestamp(dela) <= unixtimestamp(DateToStringMySQL(d) + " " + parts[1]) && unixtimestamp(DateToStringMySQL(d) + " " + parts[1]) <= unixtimestamp(panala))//in interval
                            {
                                int ples = 2;
                                if (tip == "Area")
                                {
                                    ples = pvspoligon_simplificat(new double[] { ll_s(parts[2]), ll_s(parts[3]) }, LNLx, LNLy);
                                }
                                else
                                {
                                    ples = pvsliniefranta(new double[] { ll_s(parts[2]), ll_s(parts[3]) }, LNLx, LNLy, 50);
                                }
                                // A result of 0 or 1 from either point test is treated as inside;
                                // any other value is treated as outside.
                                if (ples == 0 || ples == 1)//in interior
                                {
                                    //static
                                    if (satInZona != 1)
                                    {
                                        // If more than 300 seconds passed since the previous fix,
                                        // the open outside segment ends at lastTime. A -1 gap line
                                        // from lastTime to now follows, carrying the straight
                                        // distance between the two fixes, or 0 when there was no
                                        // previous fix. The new inside segment then starts at this
                                        // fix with zero distance.
                                        if (unixtimestamp(DateToStringMySQL(d) + " " + parts[1]) - unixtimestamp(lastTime) > 300)
                                        {
                                            if (inceputOut != "")
                                                ret1 += "\n" + inceputOut + "\t" + lastTime + "\t0\t" + Math.Round(timpOut);
                                            ret1 += "\n" + lastTime + "\t" + DateToStringMySQL(d) + " " + parts[1] + "\t-1\t" + ((statiLat != "") ? Math.Round(dis_2p(ll_s(parts[2]), ll_s(parts[3]), ll_s(statiLat), ll_s(statiLong))).ToString() : "0");
                                            inceputIn = DateToStringMySQL(d) + " " + parts[1];
                                            timpIn = 0;
                                        }
                                        else
                                        {
                                            if (inceputOut != "")
                                            {
                                                // On a short change from outside to inside, the
                                                // boundary is put halfway in time and each side gets
                                                // half the step distance. Example: fixes at 10:00:00
                                                // and 10:02:00, 400 apart. The outside segment ends
                                                // at 10:01:00 with 200 added, and the inside segment
                                                // starts there with 200.
                                                inceputIn = DateTimeToStringMySQL(StringMySQLToDateTime(lastTime).AddSeconds((unixtimestamp(DateToStringMySQL(d) + " " + parts[1]) - unixtimestamp(lastTime)) / 2));
                                                timpIn = 0.5 * dis_2p(ll_s(parts[2]), ll_s(parts[3]), ll_s(statiLat), ll_s(statiLong));
                                                ret1 += "\n" + inceputOut + "\t" + inceputIn + "\t0\t" + Math.Round(timpOut + 0.5 * dis_2p(ll_s(parts[2]), ll_s(parts[3]), ll_s(statiLat), ll_s(statiLong)));
                                            }
                                            else
                                            {
                                                timpIn = 0;
                                                // With no earlier outside segment, as on the first
                                                // fix in range, the inside segment starts at
                                                // lastTime, which may still be dela.
                                                inceputIn = lastTime;
                                            }
                                        }
                                        satInZona = 1;
                                    }
                                    else
                                    {
                                        // While the state stays inside, each step's distance from
                                        // the previous fix is added. No gap check is made here, so
                                        // a long pause inside does not split the segment.
                                        timpIn += dis_2p(ll_s(parts[2]), ll_s(parts[3]), ll_s(statiLat), ll_s(statiLong));
                                    }
                                }
                                else//in exterior
                                {
                                    //static
                                    if (satInZona != 0)
                                    {
                                        // This mirrors the inside branch: a gap over 300 seconds
                                        // ends the inside segment, writes a -1 line and starts the
                                        // outside segment at this fix.
                                        if (unixtimestamp(DateToStringMySQL(d) + " " + parts[1]) - unixtimestamp(lastTime) > 300)
                                        {
                                            if (inceputIn != "")
                                                ret1 += "\n" + inceputIn + "\t" + lastTime + "\t1\t" + Math.Round(timpIn);
                                            ret1 += "\n" + lastTime + "\t" + DateToStringMySQL(d) + " " + parts[1] + "\t-1\t" + ((statiLat != "") ? Math.Round(dis_2p(ll_s(parts[2]), ll_s(parts[3]), ll_s(statiLat), ll_s(statiLong))).ToString() : "0");
                                            inceputOut = DateToStringMySQL(d) + " " + parts[1];
                                            timpOut = 0;
                                        }
                                        else
                                        {
                                            if (inceputIn != "")
                                            {
                                                // The same midpoint split applies when leaving: half
                                                // the step distance goes to the closing inside
                                                // segment and half opens the outside one.
                                                inceputOut = DateTimeToStringMySQL(StringMySQLToDateTime(lastTime).AddSeconds((unixtimestamp(DateToStringMySQL(d) + " " + parts[1]) - unixtimestamp(lastTime)) / 2));
                                                timpOut = 0.5 * dis_2p(ll_s(parts[2]), ll_s(parts[3]), ll_s(statiLat), ll_s(statiLong));
                                                ret1 += "\n" + inceputIn + "\t" + inceputOut + "\t1\t" + Math.Round(timpIn + 0.5 * dis_2p(ll_s(parts[2]), ll_s(parts[3]), ll_s(statiLat), ll_s(statiLong)));
                                            }
                                            else
                                            {
                                                timpOut = 0;
                                                inceputOut = lastTime;
                                            }
                                        }
                                        satInZona = 0;
                                    }
                                    else
                                    {
                                        timpOut += dis_2p(ll_s(parts[2]), ll_s(parts[3]), ll_s(statiLat), ll_s(statiLong));
                                    }
                                }
                                // lastTime and the previous coordinates are updated only for rows
                                // within the interval, so rows outside the range never affect gaps
                                // or distances.
                                lastTime = DateToStringMySQL(d) + " " + parts[1];
                                statiLat = parts[2];
                                statiLong = parts[3];
                            }
                        }
                        file2.Close();
                    }

                    //Calculez ce e cu stationarile din ziua respectiva
                    if (System.IO.File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "conflicte" + System.IO.Path.DirectorySeparatorChar + "zile" + System.IO.Path.DirectorySeparatorChar + d.Year + System.IO.Path.DirectorySeparatorChar + d.Month + System.IO.Path.DirectorySeparatorChar + d.Day + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "raport_stationari.txt"))//daca exista raportul de stationari pt ziua aia
                    {
                        StreamReader file2 = System.IO.File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "conflicte" + System.IO.Path.DirectorySeparatorChar + "zile" + System.IO.Path.DirectorySeparatorChar + d.Year + System.IO.Path.DirectorySeparatorChar + d.Month + System.IO.Path.DirectorySeparatorChar + d.Day + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "raport_stationari.txt");
                        string line2 = null;
                        while ((line2 = file2.ReadLine()) != null)
                        {
                            string[] parts = line2.Split('\t');
                            // A stationary row counts when field 1 matches the normalised car id
                            // and its span, from field 3 to field 4, overlaps [dela, panala]. A
                            // partly overlapping stop still adds its full field 7 value.
                            if (car.Replace("-", "").ToLower() == parts[1] && unixtimestamp(dela) <= unixtimestamp(DateToStringMySQL(d) + " " + parts[4]) && unixtimestamp(DateToStringMySQL(d) + " " + parts[3]) <= unixtimestamp(panala))//in interval
                            {
                                int ples = 2;
                                if (tip == "Area")
                                {
                                    // These coordinates are parsed directly with double.Parse
                                    // instead of going through ll_s like the track coordinates.
                                    ples = pvspoligon_simplificat(new double[] { double.Parse(parts[5]), double.Parse(parts[6]) }, LNLx, LNLy);
                                }
                                else
                                {
                                    ples = pvsliniefranta(new double[] { double.Parse(parts[5]), double.Parse(parts[6]) }, LNLx, LNLy, 50);
                                }
                                if (ples == 1 || ples == 0)//in interior
                                    minst += double.Parse(parts[7]);
                                else
                                    maxst += double.Parse(parts[7]);
                            }
                        }
                        file2.Close();
                    }
                }
                // After the last day, a final silence longer than 300 seconds closes the open
                // segment at the last fix and adds a -1 line up to panala. If no fix fell in the
                // range, the whole interval is a single -1 line.
                if (unixtimestamp(panala) - unixtimestamp(lastTime) > 300)
                {
                    if (satInZona == 1)
                        ret1 += "\n" + inceputIn + "\t" + lastTime + "\t1\t" + Math.Round(timpIn) + "\n" + lastTime + "\t" + panala + "\t-1\t0";
                    else if (satInZona == 0)
                        ret1 += "\n" + inceputOut + "\t" + lastTime + "\t0\t" + Math.Round(timpOut) + "\n" + lastTime + "\t" + panala + "\t-1\t0";
                    else
                        ret1 += "\n" + dela + "\t" + panala + "\t-1\t0";
                }
                else
                {
                    // Otherwise the open segment is stretched to panala without adding any
                    // distance.
                    if (satInZona == 1)
                        ret1 += "\n" + inceputIn + "\t" + panala + "\t1\t" + Math.Round(timpIn);
                    else if (satInZona == 0)
                        ret1 += "\n" + inceputOut + "\t" + panala + "\t0\t" + Math.Round(timpOut);
                    else
                        ret1 += "\n" + dela + "\t" + panala + "\t-1\t0";
                }
            }
            // Each line was prefixed with "\n", so trimming removes the leading newline of the
            // first line.
            return new string[] { ret1.Trim('\n'), s_to_t(minst), s_to_t(maxst) };
        }
    }
}
