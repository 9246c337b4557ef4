/*
 * Tests geographic points against raster geofence masks and converts between coordinate, angle and
 * time formats. Positions are held as arc-seconds of latitude and longitude. A geofence check
 * reads the first line of a .txt file under geofencing/<map>/ to build a square box, maps the
 * point with xy_from_latlon, and reads one pixel of the matching 1200 by 1200 .tif mask, where
 * pure black means inside. The three list-driven checks first read an index file, geocar.txt or
 * geodisp.txt, and create it empty if it is missing. The remaining helpers handle packed
 * degree-minute values, duration strings, spherical distance, rotation plus translation, and
 * map-sheet zone names.
 */
#pragma warning disable CS1573, CA1416, CS8618, CA1305, CS0108, CS8625, CA2211, CS8632, CS8600, CS8629, CS0067, CS8602, CS1530

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using File = System.IO.File;
using Path = System.IO.Path;

namespace SELNODEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Hands eight numeric strings, in order, to isintersect1 and returns its five-element
        /// result. Parsing uses the current culture, so decimal separators must match it.
        /// </summary>
        public string[] isintersect2(string[] puncte)
        {
            // Element 0 also carries a status code. It is "11" when the input does not hold
            // exactly eight items and "10" when any parse or the isintersect1 call throws; in both
            // cases the other four elements stay "0".
            string[] strArray = new string[5] { "0", "0", "0", "0", "0" };
            if (puncte.Length == 8)
            {
                try
                {
                    strArray = this.isintersect1(double.Parse(puncte[0]), double.Parse(puncte[1]), double.Parse(puncte[2]), double.Parse(puncte[3]), double.Parse(puncte[4]), double.Parse(puncte[5]), double.Parse(puncte[6]), double.Parse(puncte[7]));
                }
                catch
                {
                    strArray[0] = "10";
                }
            }
            else
                strArray[0] = "11";
            return strArray;
        }

        /// <summary>
        /// Returns true when the point falls on a black pixel of the mask numegeof in map folder
        /// harta. It returns false when the point is outside the mask's box, and throws if the .txt
        /// or .tif file is missing.
        /// </summary>
        internal bool p_ingeof(double lati, double longi, string harta, string numegeof)
        {
            bool flag = false;
            Bitmap bitmap = (Bitmap)null;
            // The path is relative to the current working directory, not the executable's folder.
            string str1 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + harta + Path.DirectorySeparatorChar.ToString() + numegeof + ".txt";
            StreamReader streamReader = File.OpenText(str1);
            string str2 = streamReader.ReadLine();
            streamReader.Close();
            // Only the text after the last ';' of the header line is used. It must hold at least
            // three comma-separated numbers: x centre, y centre and a level value z.
            string[] strArray = str2.Substring(str2.LastIndexOf(";") + 1).Split(',');
            // The box is 600 units wide before scaling, and the scale is 256 / 2^((z-100)/2). For
            // example, z=100 gives 256 and z=102 gives 128, so centre x=1000 at z=100 yields
            // num1=179200 and num2=332800.
            double num1 = (double.Parse(strArray[0]) - 300.0) * (256.0 / Math.Pow(2.0, (double)(decimal.Parse(strArray[2]) - 100M) / 2.0));
            double num2 = (double.Parse(strArray[0]) + 300.0) * (256.0 / Math.Pow(2.0, (double)(decimal.Parse(strArray[2]) - 100M) / 2.0));
            double num3 = (double.Parse(strArray[1]) - 300.0) * (256.0 / Math.Pow(2.0, (double)(decimal.Parse(strArray[2]) - 100M) / 2.0));
            double num4 = (double.Parse(strArray[1]) + 300.0) * (256.0 / Math.Pow(2.0, (double)(decimal.Parse(strArray[2]) - 100M) / 2.0));
            double[] numArray = this.xy_from_latlon(harta, lati, longi);
            // The test is half-open, so a point on the max edge counts as outside. This keeps the
            // pixel index computed below at 1199 or less.
            if (numArray[0] >= num1 && numArray[0] < num2 && numArray[1] >= num3 && numArray[1] < num4)
            {
                string str3 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + harta + Path.DirectorySeparatorChar.ToString() + numegeof + ".tif";
                bitmap = new Bitmap(str3);
                // Subtracting num1 and multiplying by 1200/(num2-num1) rescales the box to pixel
                // 0..1199, so a point at the box centre reads pixel (600, 600). Rows grow with y
                // without flipping. Alpha is ignored, and only R=G=B=0 counts as inside.
                if (bitmap.GetPixel((int)Math.Floor((numArray[0] - num1) * 1200.0 / (num2 - num1)), (int)Math.Floor((numArray[1] - num3) * 1200.0 / (num4 - num3))).R == (byte)0 && bitmap.GetPixel((int)Math.Floor((numArray[0] - num1) * 1200.0 / (num2 - num1)), (int)Math.Floor((numArray[1] - num3) * 1200.0 / (num4 - num3))).G == (byte)0 && bitmap.GetPixel((int)Math.Floor((numArray[0] - num1) * 1200.0 / (num2 - num1)), (int)Math.Floor((numArray[1] - num3) * 1200.0 / (num4 - num3))).B == (byte)0)
                    flag = true;
                // Disposing right after the sample releases the .tif file, which GDI+ keeps locked
                // while a Bitmap loaded from it is alive.
                bitmap.Dispose();
                bitmap = (Bitmap)null;
            }
            return flag;
        }

        /// <summary>
        /// Tests the point against every geofence named anywhere in geocar.txt. It returns the
        /// matching entries joined by tabs, or "" when none match or the index is missing or empty.
        /// </summary>
        internal string ingeof(double lati, double longi)
        {
            string str1 = "";
            string str2 = "";
            string str3 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + "geocar.txt";
            if (File.Exists(str3))
            {
                string str4 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + "geocar.txt";
                StreamReader streamReader = File.OpenText(str4);
                string str5;
                while ((str5 = streamReader.ReadLine()) != null)
                {
                    // Each index line needs a tab: field 1 holds ';'-separated geofence entries.
                    // Empty pieces between semicolons are dropped.
                    string[] strArray = str5.Split('\t');
                    string[] separator = new string[1] { ";" };
                    foreach (string str6 in strArray[1].Split(separator, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // Wrapping both sides in tabs makes the duplicate check match whole
                        // entries only, so "a/m" is not treated as present just because "aa/m" is.
                        if (("\t" + str1 + "\t").IndexOf("\t" + str6 + "\t") < 0)
                            str1 = str1 + (str1.Length > 0 ? "\t" : "") + str6;
                    }
                }
                streamReader.Close();
            }
            else
            {
                // A missing index is created empty, so str1 stays "" and the method returns ""
                // without touching any mask.
                File.Create(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + "geocar.txt").Close();
            }
            if (str1.Length > 0)
            {
                string[] separator1 = new string[1] { "\t" };
                string[] strArray = str1.Split(separator1, StringSplitOptions.RemoveEmptyEntries);
                Bitmap bitmap = (Bitmap)null;
                for (int index = 0; index < strArray.Length; ++index)
                {
                    string[] separator2 = new string[1] { "/" };
                    // Entries have the form "name/map". Part 0 is the file base name and part 1 is
                    // the folder under geofencing, which is also passed to xy_from_latlon. An
                    // entry with no '/' throws here.
                    string[] strArray1 = strArray[index].Split(separator2, StringSplitOptions.None);
                    string str7 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + strArray1[1] + Path.DirectorySeparatorChar.ToString() + strArray1[0] + ".txt";
                    StreamReader streamReader = File.OpenText(str7);
                    string str8 = streamReader.ReadLine();
                    streamReader.Close();
                    string[] strArray2 = str8.Substring(str8.LastIndexOf(";") + 1).Split(',');
                    // These are the same box bounds as in p_ingeof, but each entry may carry its
                    // own centre and level.
                    double num1 = (double.Parse(strArray2[0]) - 300.0) * (256.0 / Math.Pow(2.0, (double)(decimal.Parse(strArray2[2]) - 100M) / 2.0));
                    double num2 = (double.Parse(strArray2[0]) + 300.0) * (256.0 / Math.Pow(2.0, (double)(decimal.Parse(strArray2[2]) - 100M) / 2.0));
                    double num3 = (double.Parse(strArray2[1]) - 300.0) * (256.0 / Math.Pow(2.0, (double)(decimal.Parse(strArray2[2]) - 100M) / 2.0));
                    double num4 = (double.Parse(strArray2[1]) + 300.0) * (256.0 / Math.Pow(2.0, (double)(decimal.Parse(strArray2[2]) - 100M) / 2.0));
                    double[] numArray = this.xy_from_latlon(strArray1[1], lati, longi);
                    if (numArray[0] >= num1 && numArray[0] < num2 && numArray[1] >= num3 && numArray[1] < num4)
                    {
                        string str9 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + strArray1[1] + Path.DirectorySeparatorChar.ToString() + strArray1[0] + ".tif";
                        bitmap = new Bitmap(str9);
                        // Matching entries are appended in index-file order, each one once,
                        // because of the deduplication above.
                        if (bitmap.GetPixel((int)Math.Floor((numArray[0] - num1) * 1200.0 / (num2 - num1)), (int)Math.Floor((numArray[1] - num3) * 1200.0 / (num4 - num3))).R == (byte)0 && bitmap.GetPixel((int)Math.Floor((numArray[0] - num1) * 1200.0 / (num2 - num1)), (int)Math.Floor((numArray[1] - num3) * 1200.0 / (num4 - num3))).G == (byte)0 && bitmap.GetPixel((int)Math.Floor((numArray[0] - num1) * 1200.0 / (num2 - num1)), (int)Math.Floor((numArray[1] - num3) * 1200.0 / (num4 - num3))).B == (byte)0)
                            str2 = str2 + (str2.Length > 0 ? "\t" : "") + strArray[index];
                        bitmap.Dispose();
                        bitmap = (Bitmap)null;
                    }
                }
            }
            return str2;
        }

        /// <summary>
        /// Works like ingeof, but the geofence list comes from geodisp.txt, which is likewise
        /// created empty when absent.
        /// </summary>
        internal string ingeofd(double lati, double longi)
        {
            string str1 = "";
            string str2 = "";
            string str3 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + "geodisp.txt";
            if (File.Exists(str3))
            {
                string str4 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + "geodisp.txt";
                StreamReader streamReader = File.OpenText(str4);
                string str5;
                while ((str5 = streamReader.ReadLine()) != null)
                {
                    string[] strArray = str5.Split('\t');
                    string[] separator = new string[1] { ";" };
                    // Entries from all lines are merged into one deduplicated list before any mask
                    // is read, so a geofence shared by several lines is tested once.
                    foreach (string str6 in strArray[1].Split(separator, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (("\t" + str1 + "\t").IndexOf("\t" + str6 + "\t") < 0)
                            str1 = str1 + (str1.Length > 0 ? "\t" : "") + str6;
                    }
                }
                streamReader.Close();
            }
            else
            {
                File.Create(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + "geodisp.txt").Close();
            }
            if (str1.Length > 0)
            {
                string[] separator1 = new string[1] { "\t" };
                string[] strArray = str1.Split(separator1, StringSplitOptions.RemoveEmptyEntries);
                Bitmap bitmap = (Bitmap)null;
                for (int index = 0; index < strArray.Length; ++index)
                {
                    string[] separator2 = new string[1] { "/" };
                    string[] strArray1 = strArray[index].Split(separator2, StringSplitOptions.None);
                    string str7 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + strArray1[1] + Path.DirectorySeparatorChar.ToString() + strArray1[0] + ".txt";
                    StreamReader streamReader = File.OpenText(str7);
                    string str8 = streamReader.ReadLine();
                    streamReader.Close();
                    string[] strArray2 = str8.Substring(str8.LastIndexOf(";") + 1).Split(',');
                    double num1 = (double.Parse(strArray2[0]) - 300.0) * (256.0 / Math.Pow(2.0, (double)(decimal.Parse(strArray2[2]) - 100M) / 2.0));
                    double num2 = (double.Parse(strArray2[0]) + 300.0) * (256.0 / Math.Pow(2.0, (double)(decimal.Parse(strArray2[2]) - 100M) / 2.0));
                    double num3 = (double.Parse(strArray2[1]) - 300.0) * (256.0 / Math.Pow(2.0, (double)(decimal.Parse(strArray2[2]) - 100M) / 2.0));
                    double num4 = (double.Parse(strArray2[1]) + 300.0) * (256.0 / Math.Pow(2.0, (double)(decimal.Parse(strArray2[2]) - 100M) / 2.0));
                    double[] numArray = this.xy_from_latlon(strArray1[1], lati, longi);
                    // A point outside an entry's box skips that entry without opening its .tif.
                    if (numArray[0] >= num1 && numArray[0] < num2 && numArray[1] >= num3 && numArray[1] < num4)
                    {
                        string str9 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + strArray1[1] + Path.DirectorySeparatorChar.ToString() + strArray1[0] + ".tif";
                        bitmap = new Bitmap(str9);
                        if (bitmap.GetPixel((int)Math.Floor((numArray[0] - num1) * 1200.0 / (num2 - num1)), (int)Math.Floor((numArray[1] - num3) * 1200.0 / (num4 - num3))).R == (byte)0 && bitmap.GetPixel((int)Math.Floor((numArray[0] - num1) * 1200.0 / (num2 - num1)), (int)Math.Floor((numArray[1] - num3) * 1200.0 / (num4 - num3))).G == (byte)0 && bitmap.GetPixel((int)Math.Floor((numArray[0] - num1) * 1200.0 / (num2 - num1)), (int)Math.Floor((numArray[1] - num3) * 1200.0 / (num4 - num3))).B == (byte)0)
                            str2 = str2 + (str2.Length > 0 ? "\t" : "") + strArray[index];
                        bitmap.Dispose();
                        bitmap = (Bitmap)null;
                    }
                }
            }
            return str2;
        }

        /// <summary>
        /// Works like ingeof, but only index lines whose first field equals car are used. The
        /// comparison lowercases both sides with the current culture, so "CAR1" and "car1" match.
        /// </summary>
        internal string ingeofcar(double lati, double longi, string car)
        {
            string str1 = "";
            string str2 = "";
            string str3 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + "geocar.txt";
            if (File.Exists(str3))
            {
                string str4 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + "geocar.txt";
                StreamReader streamReader = File.OpenText(str4);
                string str5;
                while ((str5 = streamReader.ReadLine()) != null)
                {
                    string[] strArray = str5.Split('\t');
                    // Several lines may name the same car; their entries are merged and
                    // deduplicated.
                    if (strArray[0].ToLower() == car.ToLower())
                    {
                        string[] separator = new string[1] { ";" };
                        foreach (string str6 in strArray[1].Split(separator, StringSplitOptions.RemoveEmptyEntries))
                        {
                            if (("\t" + str1 + "\t").IndexOf("\t" + str6 + "\t") < 0)
                                str1 = str1 + (str1.Length > 0 ? "\t" : "") + str6;
                        }
                    }
                }
                streamReader.Close();
            }
            else
            {
                File.Create(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + "geocar.txt").Close();
            }
            if (str1.Length > 0)
            {
                string[] separator1 = new string[1] { "\t" };
                string[] strArray = str1.Split(separator1, StringSplitOptions.RemoveEmptyEntries);
                Bitmap bitmap = (Bitmap)null;
                for (int index = 0; index < strArray.Length; ++index)
                {
                    string[] separator2 = new string[1] { "/" };
                    string[] strArray1 = strArray[index].Split(separator2, StringSplitOptions.None);
                    string str7 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + strArray1[1] + Path.DirectorySeparatorChar.ToString() + strArray1[0] + ".txt";
                    StreamReader streamReader = File.OpenText(str7);
                    string str8 = streamReader.ReadLine();
                    streamReader.Close();
                    string[] strArray2 = str8.Substring(str8.LastIndexOf(";") + 1).Split(',');
                    double num1 = (double.Parse(strArray2[0]) - 300.0) * (256.0 / Math.Pow(2.0, (double)(decimal.Parse(strArray2[2]) - 100M) / 2.0));
                    double num2 = (double.Parse(strArray2[0]) + 300.0) * (256.0 / Math.Pow(2.0, (double)(decimal.Parse(strArray2[2]) - 100M) / 2.0));
                    double num3 = (double.Parse(strArray2[1]) - 300.0) * (256.0 / Math.Pow(2.0, (double)(decimal.Parse(strArray2[2]) - 100M) / 2.0));
                    double num4 = (double.Parse(strArray2[1]) + 300.0) * (256.0 / Math.Pow(2.0, (double)(decimal.Parse(strArray2[2]) - 100M) / 2.0));
                    double[] numArray = this.xy_from_latlon(strArray1[1], lati, longi);
                    if (numArray[0] >= num1 && numArray[0] < num2 && numArray[1] >= num3 && numArray[1] < num4)
                    {
                        string str9 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "geofencing" + Path.DirectorySeparatorChar.ToString() + strArray1[1] + Path.DirectorySeparatorChar.ToString() + strArray1[0] + ".tif";
                        bitmap = new Bitmap(str9);
                        if (bitmap.GetPixel((int)Math.Floor((numArray[0] - num1) * 1200.0 / (num2 - num1)), (int)Math.Floor((numArray[1] - num3) * 1200.0 / (num4 - num3))).R == (byte)0 && bitmap.GetPixel((int)Math.Floor((numArray[0] - num1) * 1200.0 / (num2 - num1)), (int)Math.Floor((numArray[1] - num3) * 1200.0 / (num4 - num3))).G == (byte)0 && bitmap.GetPixel((int)Math.Floor((numArray[0] - num1) * 1200.0 / (num2 - num1)), (int)Math.Floor((numArray[1] - num3) * 1200.0 / (num4 - num3))).B == (byte)0)
                            str2 = str2 + (str2.Length > 0 ? "\n" : "") + index.ToString() + "\t" + strArray[index];
                        bitmap.Dispose();
                        bitmap = (Bitmap)null;
                    }
                }
            }
            return str2;
        }

        /// <summary>
        /// Converts a packed value DDDMMmmmm (degrees, then minutes scaled by 10000) to signed
        /// arc-seconds. For example, "45301234" gives 45 degrees and 30.1234 minutes, which is
        /// 162000 + 1807.404 = 163807.404.
        /// </summary>
        internal double ll_s(string ll)
        {
            try
            {
                double d1 = double.Parse(ll);
                // The sign is taken off first and reapplied at the end, so the degree and minute
                // split works on the magnitude.
                double num1 = d1 >= 0.0 ? 1.0 : -1.0;
                double d2 = Math.Abs(d1);
                double num2 = Math.Floor(d2 / 1000000.0);
                double num3 = (d2 - num2 * 1000000.0) / 10000.0;
                return num1 * (num2 * 3600.0 + num3 * 60.0);
            }
            catch (Exception ex)
            {
                // On any parse failure the raw text and exception are shown in a message box, and
                // 0 is returned.
                MessageBox.Show("Eroare " + ex.ToString() + "\r\nLa valoarea " + ll);
                return 0.0;
            }
        }

        /// <summary>
        /// Formats a count of seconds as "Xd Yh Zm Ws". Leading zero units are dropped but inner
        /// ones are kept, so 90061 gives "1d 1h 1m 1s" and 3600 gives "1h 0m 0s".
        /// </summary>
        internal string s_to_t(double s)
        {
            int num1 = (int)Math.Floor(s / 86400.0);
            int num2 = (int)Math.Floor((s - (double)(num1 * 86400)) / 3600.0);
            int num3 = (int)Math.Floor((s - (double)(num1 * 86400) - (double)(num2 * 3600)) / 60.0);
            // The cast to int drops any fractional seconds, so 59.9 shows as "59s".
            int num4 = (int)s - num1 * 86400 - num2 * 3600 - num3 * 60;
            string str;
            if (num1 > 0)
                str = num1.ToString() + "d " + num2.ToString() + "h " + num3.ToString() + "m " + num4.ToString() + "s";
            else if (num2 > 0)
                str = num2.ToString() + "h " + num3.ToString() + "m " + num4.ToString() + "s";
            else
                str = num3 <= 0 ? num4.ToString() + "s" : num3.ToString() + "m " + num4.ToString() + "s";
            return str;
        }

        /// <summary>
        /// Parses the strings s_to_t produces back into seconds, so "1d 1h 1m 1s" gives 90061. Each
        /// unit is optional, but their order must be d, h, m, s.
        /// </summary>
        internal double t_to_s(string ts)
        {
            ts = ts.Replace(" ", "");
            double num = 0.0;
            try
            {
                // The check "> 0" needs at least one character before the unit letter, so a bare
                // letter is ignored. Each matched part is then cut off so later letters are
                // searched only in the rest.
                if (ts.IndexOf("d") > 0)
                {
                    num += 86400.0 * double.Parse(ts.Substring(0, ts.IndexOf("d")));
                    ts = ts.Substring(ts.IndexOf("d") + 1);
                }
                if (ts.IndexOf("h") > 0)
                {
                    num += 3600.0 * double.Parse(ts.Substring(0, ts.IndexOf("h")));
                    ts = ts.Substring(ts.IndexOf("h") + 1);
                }
                if (ts.IndexOf("m") > 0)
                {
                    num += 60.0 * double.Parse(ts.Substring(0, ts.IndexOf("m")));
                    ts = ts.Substring(ts.IndexOf("m") + 1);
                }
                if (ts.IndexOf("s") > 0)
                    num += double.Parse(ts.Substring(0, ts.IndexOf("s")));
            }
            catch
            {
                // Any parse failure yields 0 rather than a partial sum.
                return 0.0;
            }
            return num;
        }

        /// <summary>
        /// 648000 is the number of arc-seconds in π radians (180 × 3600). rad_sec below is the
        /// exact inverse.
        /// </summary>
        internal double sec_rad(double unghi) => unghi * Math.PI / 648000.0;

        /// <summary>
        /// Formats arc-seconds as degrees 'g', minutes 'm' and seconds 's', with seconds rounded to
        /// two decimals. For example, 163807.404 gives "45g30m7.4s".
        /// </summary>
        internal string s_geo(double unghi)
        {
            double num1 = Math.Floor(unghi / 3600.0);
            double num2 = Math.Floor((unghi - num1 * 3600.0) / 60.0);
            double num3 = Math.Round(unghi - num1 * 3600.0 - num2 * 60.0, 2);
            return num1.ToString() + "g" + num2.ToString() + "m" + num3.ToString() + "s";
        }

        /// <summary>
        /// Returns the great-circle distance between two arc-second positions by the spherical law
        /// of cosines on a sphere of radius 6366000. One degree along a meridian comes to about
        /// 111107.
        /// </summary>
        internal double dis_2p(double latitudine1, double longitudine1, double latitudine2, double longitudine2)
        {
            // Identical points short-circuit to 0 because rounding can push the Acos argument
            // slightly above 1, which would give NaN.
            return latitudine1 == latitudine2 && longitudine1 == longitudine2 ? 0.0 : 6366000.0 * Math.Acos(Math.Cos(this.sec_rad(latitudine1)) * Math.Cos(this.sec_rad(latitudine2)) * Math.Cos(this.sec_rad(longitudine2) - this.sec_rad(longitudine1)) + Math.Sin(this.sec_rad(latitudine1)) * Math.Sin(this.sec_rad(latitudine2)));
        }

        /// <summary>
        /// Maps a point (xx, yy) to rotated ground coordinates. It translates by the centre (CX,
        /// CY), scales by px and py, then rotates by the angle given in degrees, minutes and
        /// seconds.
        /// </summary>
        internal double[] rototrans(
          double xx,
          double yy,
          double CX,
          double CY,
          double px,
          double py,
          double grade,
          double minute,
          double secunde,
          string sens)
        {
            double num1 = (3600.0 * grade + 60.0 * minute + secunde) * Math.PI / 648000.0;
            // Any sens other than "S" turns the angle into 2π minus the angle, which rotates the
            // opposite way.
            double num2 = sens == "S" ? num1 : 2.0 * Math.PI - num1;
            double num3 = (xx - CX) * px;
            // The y difference is taken as CY - yy, flipping an axis that grows downward into one
            // that grows upward.
            double num4 = (CY - yy) * py;
            return new double[2]
            {
        num3 * Math.Cos(num2) + num4 * Math.Sin(num2),
        num4 * Math.Cos(num2) - num3 * Math.Sin(num2)
            };
        }

        /// <summary>
        /// Undoes rototrans with the same centre, scales, angle and sens. Note that the result
        /// comes back as [yy, xx], the reverse of rototrans's input order.
        /// </summary>
        internal double[] inv_rototrans(
          double A,
          double B,
          double CX,
          double CY,
          double px,
          double py,
          double grade,
          double minute,
          double secunde,
          string sens)
        {
            double num1 = (3600.0 * grade + 60.0 * minute + secunde) * Math.PI / 648000.0;
            double num2 = sens == "S" ? num1 : 2.0 * Math.PI - num1;
            // Rotating by the negative angle restores the scaled offsets: with u=(xx-CX)*px, num3
            // equals u and num4 equals (CY-yy)*py. px and py must be non-zero.
            double num3 = A * Math.Cos(num2) - B * Math.Sin(num2);
            double num4 = B * Math.Cos(num2) + A * Math.Sin(num2);
            return new double[2]
            {
         CY - num4 / py,
         CX + num3 / px
            };
        }

        /// <summary>
        /// Truncates toward zero, so -2.5 gives -2 where Math.Floor would give -3.
        /// </summary>
        internal double TRUN(double x)
        {
            double num;
            if (x >= 0.0)
                num = Math.Floor(x);
            else
                num = -1.0 * Math.Floor(-1.0 * x);
            return num;
        }

        internal double rad_sec(double unghi) => unghi * 648000.0 / Math.PI;

        /// <summary>
        /// Builds a map-sheet name from arc-second coordinates as letter-number-cell. The cell
        /// numbers a 12 by 12 grid of 20-minute by 30-minute cells, counted from the north-west.
        /// For example, 45.5°N 26.1°E gives "L-35-89".
        /// </summary>
        internal string zona_gauss(double lat, double lon)
        {
            double num1 = lat / 3600.0;
            double num2 = lon / 3600.0;
            // Letter = 'A' + trunc(lat/4), number = 31 + trunc(lon/6), cell = 12*(11 - trunc((lat
            // mod 4)*3)) + trunc((lon mod 6)*2) + 1. For the example above, that is 'L', 35 and
            // 84+4+1 = 89.
            return ((char)(ushort)(this.TRUN(num1 / 4.0) + 65.0)).ToString() + "-" + Math.Round(31.0 + this.TRUN(num2 / 6.0), 0).ToString() + "-" + Math.Round((12.0 * (11.0 - this.TRUN(num1 % 4.0 * 3.0)) + this.TRUN(num2 % 6.0 * 2.0) + 1.0), 0).ToString();
        }

        /// <summary>
        /// Surrounding the zone with ';' on both sides keeps a search for "L-35-8" from matching
        /// inside "L-35-89". A negative result means the zone is not listed.
        /// </summary>
        internal int exista_zona(string zona) => this.zonele_desenate.IndexOf(";" + zona + ";");

        /// <summary>
        /// Pads the number's text with zeros up to cate characters: on the left when unde is 0,
        /// otherwise on the right. adzero(1234, 6, 0) gives "001234", and longer text is returned
        /// unchanged.
        /// </summary>
        internal string adzero(double cui, int cate, int unde)
        {
            string str;
            for (str = cui.ToString(); str.Length < cate; str = unde != 0 ? str + "0" : "0" + str)
            {
            }
            return str;
        }

        /// <summary>
        /// Packs arc-seconds back into the DDDMMmmmm form read by ll_s. 163807.404 gives "45" +
        /// "301234" = "45301234", and the minutes are padded so they always take six digits.
        /// </summary>
        internal string s_ll(double ss)
        {
            double num1 = Math.Floor(ss / 3600.0);
            double num2 = Math.Round((ss - num1 * 3600.0) / 60.0 * 10000.0);
            return num1.ToString() + this.adzero(num2, 6, 0);
        }

        /// <summary>
        /// Returns the centre of a zone_gauss sheet cell as [lat, lon] in arc-seconds. For
        /// "L-35-89" that is 172800 - 8*1200 + 600 = 163800 (45.5°) and 734400 - 648000 + 4*1800 +
        /// 900 = 94500 (26.25°). The letter is read as its character code minus 'A'.
        /// </summary>
        internal double[] centru_zona(string zona, int det)
        {
            string[] strArray = zona.Split('-');
            return new double[2]
            {
         14400 * ((byte)strArray[0].ToCharArray()[0] - 65 + 1) - Math.Ceiling(double.Parse(strArray[2]) / 12.0) * 1200.0 + 600.0,
         21600.0 * (double.Parse(strArray[1]) - 1.0) - 648000.0 + (int.Parse(strArray[2]) - 1) % 12 * 1800 + 900.0
            };
        }

        /// <summary>
        /// Returns [zone, x, y], where x and y come from xy_from_latlon using the zone string as
        /// its first argument. Both are rounded with Math.Round's default to-even rule and
        /// formatted in the current culture.
        /// </summary>
        internal string[] zonaxy_from_latlon(double latitudine, double longitudine)
        {
            string str = this.zona_gauss(latitudine, longitudine);
            double[] numArray = this.xy_from_latlon(str, latitudine, longitudine);
            return new string[3] { str, Math.Round(numArray[0]).ToString(), Math.Round(numArray[1]).ToString() };
        }
    }
}
