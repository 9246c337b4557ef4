/*
 * Converts between latitude/longitude and per-map plane coordinates, formats and parses dates,
 * times and durations, translates day names, and looks up a locality or street address for a
 * point. Named maps get fixed parameter lists passed to rototrans and inv_rototrans, and names
 * whose second character is '-' are handled with centru_zona and a fixed linear scale. The date
 * and time formatters write fixed-width strings that the fixed-position parsers below read back.
 * getoras reads polygon files from a folder tree under the working directory, and the two address
 * methods query public web services and clean the reply with replshtz. The luna and cheie fields
 * are shared state read here but set elsewhere.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Text;
using System.IO;
using System.Linq;

namespace SELNODEX
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns a two-element array computed from the point for the map named by localitate.
        /// Each named map gets the same ten values as its entry in latlon_from_xy, so an edit to
        /// one table belongs in both. Note that rototrans receives longitude before latitude.
        /// Matching is exact and case-sensitive, so any spelling not listed falls to the default
        /// branch.
        /// </summary>
        internal double[] xy_from_latlon(string localitate, double latitudine, double longitudine)
        {
            switch (localitate)
            {
                case "Romania":
                    return rototrans(longitudine,latitudine,90200.06, 165414.52, 4.466, 6.42, 0, 0, 0, "S");
                case "Moldova":
                    return rototrans(longitudine, latitudine, 102600, 169200, 8.5333333, 12.8, 0, 0, 0, "S");
                case "Austria":
                    return rototrans(longitudine, latitudine, 48600, 170400, 5.333333333,8 , 0, 0, 0, "S");
                // "Europa" has no case in latlon_from_xy, so the reverse call goes to that
                // method's default branch. There "Europa".Substring(1,1) is "u", not "-", so it
                // returns {0,0}.
                case "Europa":
                    double b = 0.030626154;
                    // dis_2p is called with the point and three fixed coordinate pairs. The three
                    // results c, d and e are the only inputs combined below.
                    double c = dis_2p(latitudine,longitudine, 129652.85, -20180.76);
                    double d = dis_2p(latitudine, longitudine, 221413.17, 85580.1);
                    double e = dis_2p(latitudine, longitudine, 174326.96, 54412.52);
                    // g and h take the difference of squared results relative to c, scale it by b
                    // squared, add a fixed constant and halve the sum. The return line then
                    // applies a fixed 2x2 linear combination of g and h to give the first and
                    // second output values.
                    double g = ((d * d - c * c) * b * b + 2369160662.55109) / 2;
                    double h = ((e * e - c * c) * b * b + 4668675400.02546) / 2;
                    return new double[] { g * 1.8162985e-05 - h * 4.1385113e-05, g * 3.19625063e-05 - h * 4.32052854e-05 };
                case "AlbaIulia":
                    return rototrans(longitudine,latitudine,84877,165885.5,538,777,64, 39, 60, "D");
                case "Arad":
                    return rototrans(longitudine, latitudine, 76743.70957, 166235.6887, 307.0527077, 439.6496919, 0, 0, 0, "S");
                case "Bacau":
                    return rototrans(longitudine,latitudine,96871,167632.4,519,755,31, 0, 0, "D");
                case "BaiaMare":
                    return rototrans(longitudine, latitudine, 84871, 171563.5, 472, 700, 0, 0, 0, "S");
                case "Botosani":
                    return rototrans(longitudine,latitudine,95970,171902.4,569,847,8, 0, 0, "D");
                case "Braila":
                    return rototrans(longitudine,latitudine,100651,162989,376,535,90,22, 0, "D");
                case "Brasov":
                    return rototrans(longitudine, latitudine, 92194.26, 164303.62, 430, 608, 0, 30, 0, "S");
                case "Bucharest":
                    return rototrans(longitudine, latitudine, 93975.2, 159980.48, 141.3, 196, 0, 0, 0, "S");
                case "Buzau":
                    return rototrans(longitudine,latitudine,96520,162538,473,670,17, 0, 0, "S");
                case "Calarasi":
                    return rototrans(longitudine, latitudine, 98391.23, 159120.9, 489.15, 489.15, 0, 0, 0, "S");
                case "Cluj":
                    return rototrans(longitudine,latitudine,85013,168348,238,348,2, 0, 0, "S");
                case "Constanta":
                    return rototrans(longitudine,latitudine, 103056.76, 159003.3592, 336.1167252, 336.097092, 0, 0, 0, "S");
                case "Craiova":
                    return rototrans(longitudine,latitudine,85672.5,159550.2,493,620,3, 0, 0, "D");
                case "Deva":
                    return rototrans(longitudine,latitudine,82467.4, 165160.021, 559.02, 557.1, 0, 0, 0, "S");
                case "DrobetaTurnuSeverin":
                    return rototrans(longitudine,latitudine,81575.3,160669.5,880,1190,0,30, 0, "D");
                case "Focsani":
                    return rototrans(longitudine,latitudine,97860.5,164509.5,710,1017,0, 0, 0, "S");
                case "Galati":
                    return rototrans(longitudine,latitudine,100968.34, 163572.65, 216.754, 310.894, 0,30, 0, "S");
                case "Iasi":
                    return rototrans(longitudine, latitudine, 99320, 169776, 352, 520, 1, 0, 0, "S");
                case "Medgidia":
                    return rototrans(longitudine,latitudine,101812.3,159288.8,665,928,1,50, 0, "S");
                case "MiercureaCiuc":
                    return rototrans(longitudine,latitudine,92901.6,166882.8,469,680,0,40, 0, "S");
                case "Oradea":
                    return rototrans(longitudine,latitudine,78980,169438,330,485,1, 0, 0, "S");
                case "PiatraNeamt":
                    return rototrans(longitudine,latitudine,94958,168947,536,785,1,25, 0, "S");
                case "Pitesti":
                    return rototrans(longitudine,latitudine,89591.8,161424.6,269,379,0, 0, 0, "S");
                case "Ploiesti":
                    return rototrans(longitudine,latitudine,93680.2,161775,478,675,1, 0, 0, "S");
                case "Resita":
                    return rototrans(longitudine,latitudine,78868.5,163110.89,376,535,1,50, 0, "D");
                case "SatuMare":
                    return rototrans(longitudine,latitudine,82361,172021,527,785,1, 0, 0, "D");
                case "SfantuGheorghe":
                    return rototrans(longitudine,latitudine,92834.5,165118.5,623,895,0,25, 0, "S");
                case "Sibiu":
                    return rototrans(longitudine,latitudine,86930.6,164845.2,516,740,0, 0, 0, "S");
                case "Suceava":
                    return rototrans(longitudine,latitudine,94560.9,171601,393,584,2, 0, 0, "S");
                case "Targoviste":
                    return rototrans(longitudine,latitudine,91672,161737,616,870,0, 0, 0, "S");
                case "TarguJiu":
                    return rototrans(longitudine, latitudine, 83782.06, 162144.6, 448.04, 448, 0, 0, 0, "S");
                case "TarguMures":
                    return rototrans(longitudine,latitudine,88403,167559,413,600,1,45, 0, "D");
                case "Timisoara":
                    return rototrans(longitudine, latitudine, 76402.20605, 164694.6711, 302.9206741, 436.7967853, 0, 0, 0, "S");
                case "Tulcea":
                    return rototrans(longitudine, latitudine, 103678.83, 162640.92, 670.459928, 1300.863419, 2, 0, 0, "D");
                case "Vaslui":
                    return rototrans(longitudine,latitudine,99817,167894,1202,1750,5, 0, 0, "D");
                case "Zalau":
                    return rototrans(longitudine,latitudine,83018,169870,676,995,2, 0, 0, "S");
                case "Giurgiu":
                    return rototrans(longitudine, latitudine, 93460.88398, 158052.5464, 557.812, 557.5, 0, 0, 0, "S");
                case "Campina":
                    return rototrans(longitudine, latitudine, 92622.39377, 162466.231, 672.2834375, 671.641791, 0, 0, 0, "S");
                case "Mangalia":
                    return rototrans(longitudine, latitudine, 102874.0674, 157745.8802, 675.884682, 671.3985279, 0, 0, 0, "S");
                case "RamnicuValcea":
                    return rototrans(longitudine, latitudine, 87787.4214, 162340.6751, 448.1321839, 447.8096021, 0, 0, 0, "S");
                case "Alexandria":
                    return rototrans(longitudine, latitudine, 91183.14, 158310.54, 767.71, 768.16, 0, 0, 0, "S");
                case "Cernavoda":
                    return rototrans(longitudine, latitudine, 100896.83, 159620.39, 669.49, 672.38, 0, 0, 0, "S");
                case "EforieNord":
                    return rototrans(longitudine, latitudine, 103091.17, 158603.33, 1119.88, 1119.18, 0, 0, 0, "S");
                case "EforieSud":
                    return rototrans(longitudine, latitudine, 103125.68, 158500.43, 1138.07, 1122.11, 0, 0, 0, "S");
                case "Navodari":
                    return rototrans(longitudine, latitudine, 102976.86, 159562.71, 661.05, 672.68, 0, 0, 0, "S");
                case "Bistrita":
                    return rototrans(longitudine, latitudine, 88186.21, 169692.49, 447.87, 447.86, 0, 0, 0, "S");
                case "Babadag":
                    return rototrans(longitudine, latitudine, 103388.28, 161632.08, 672.05, 671.84, 0, 0, 0, "S");
                default:
                    // Any other name is accepted only if its second character is '-'. A name
                    // shorter than two characters makes Substring throw
                    // ArgumentOutOfRangeException, and a null name reaches this line and throws
                    // NullReferenceException.
                    if (localitate.Substring(1, 1) == "-")
                    {
                        // Only the two entries of centru_zona's result are used. zona[0] is
                        // compared with latitude and zona[1] with longitude.
                        double[] zona = centru_zona(localitate,1);
                        // The x value is the longitude offset times 256/3, and y is the latitude
                        // offset times 128, with y growing southward. Example: a point 0.03 east
                        // and 0.01 south of the zone's reference gives x = 0.03*256/3 = 2.56 and y
                        // = 0.01*128 = 1.28.
                        return new double[] { (longitudine-zona[1])*256.0/3, (zona[0]-latitudine)*128.0 };
                    }
                    // Unknown names that are not zone names yield {0,0} rather than an error.
                    // Callers cannot tell this apart from a real origin point.
                    return new double[] { 0, 0 };
            }
        }

        /// <summary>
        /// Reverse of xy_from_latlon for the same map names, except "Europa", which lands in
        /// default and returns {0,0}. Each case repeats the parameter list of the forward table
        /// exactly.
        /// </summary>
        internal double[] latlon_from_xy(double xx, double yy, string harta)
        {
            switch (harta)
            {
                case "Romania":
                    return inv_rototrans(xx, yy, 90200.06, 165414.52, 4.466, 6.42, 0, 0, 0, "S");
                case "Moldova":
                    return inv_rototrans(xx, yy, 102600, 169200, 8.5333333, 12.8, 0, 0, 0, "S");
                case "Austria":
                    return inv_rototrans(xx, yy, 48600, 170400, 5.333333333, 8, 0, 0, 0, "S");
                case "AlbaIulia":
                    return inv_rototrans(xx, yy, 84877, 165885.5, 538, 777, 64, 39, 60, "D");
                case "Arad":
                    return inv_rototrans(xx, yy, 76743.70957, 166235.6887, 307.0527077, 439.6496919, 0, 0, 0, "S");
                case "Bacau":
                    return inv_rototrans(xx, yy, 96871, 167632.4, 519, 755, 31, 0, 0, "D");
                case "BaiaMare":
                    return inv_rototrans(xx, yy, 84871, 171563.5, 472, 700, 0, 0, 0, "S");
                case "Botosani":
                    return inv_rototrans(xx, yy, 95970, 171902.4, 569, 847, 8, 0, 0, "D");
                case "Braila":
                    return inv_rototrans(xx, yy, 100651, 162989, 376, 535, 90, 22, 0, "D");
                case "Brasov":
                    return inv_rototrans(xx, yy, 92194.26, 164303.62, 430, 608, 0, 30, 0, "S");
                case "Bucharest":
                    return inv_rototrans(xx, yy, 93975.2, 159980.48, 141.3, 196, 0, 0, 0, "S");
                case "Buzau":
                    return inv_rototrans(xx, yy, 96520, 162538, 473, 670, 17, 0, 0, "S");
                case "Calarasi":                                            
                    return inv_rototrans(xx, yy, 98391.23, 159120.9, 489.15, 489.15, 0, 0, 0, "S");
                case "Cluj":
                    return inv_rototrans(xx, yy, 85013, 168348, 238, 348, 2, 0, 0, "S");
                case "Constanta":
                    return inv_rototrans(xx, yy, 103056.76, 159003.3592, 336.1167252, 336.097092, 0, 0, 0, "S");
                case "Craiova":
                    return inv_rototrans(xx, yy, 85672.5, 159550.2, 493, 620, 3, 0, 0, "D");
                case "Deva":
                    return inv_rototrans(xx, yy, 82467.4, 165160.021, 559.02, 557.1, 0, 0, 0, "S");
                case "DrobetaTurnuSeverin":
                    return inv_rototrans(xx, yy, 81575.3, 160669.5, 880, 1190, 0, 30, 0, "D");
                case "Focsani":
                    return inv_rototrans(xx, yy, 97860.5, 164509.5, 710, 1017, 0, 0, 0, "S");
                case "Galati":
                    return inv_rototrans(xx, yy, 100968.34, 163572.65, 216.754, 310.894, 0, 30, 0, "S");
                case "Iasi":
                    return inv_rototrans(xx, yy, 99320, 169776, 352, 520, 1, 0, 0, "S");
                case "Medgidia":
                    return inv_rototrans(xx, yy, 101812.3, 159288.8, 665, 928, 1, 50, 0, "S");
                case "MiercureaCiuc":
                    return inv_rototrans(xx, yy, 92901.6, 166882.8, 469, 680, 0, 40, 0, "S");
                case "Oradea":
                    return inv_rototrans(xx, yy, 78980, 169438, 330, 485, 1, 0, 0, "S");
                case "PiatraNeamt":
                    return inv_rototrans(xx, yy, 94958, 168947, 536, 785, 1, 25, 0, "S");
                case "Pitesti":
                    return inv_rototrans(xx, yy, 89591.8, 161424.6, 269, 379, 0, 0, 0, "S");
                case "Ploiesti":
                    return inv_rototrans(xx, yy, 93680.2, 161775, 478, 675, 1, 0, 0, "S");
                case "Resita":
                    return inv_rototrans(xx, yy, 78868.5, 163110.89, 376, 535, 1, 50, 0, "D"); 
                case "SatuMare":
                    return inv_rototrans(xx, yy, 82361, 172021, 527, 785, 1, 0, 0, "D");
                case "SfantuGheorghe":
                    return inv_rototrans(xx, yy, 92834.5, 165118.5, 623, 895, 0, 25, 0, "S");
                case "Sibiu":
                    return inv_rototrans(xx, yy, 86930.6, 164845.2, 516, 740, 0, 0, 0, "S");
                case "Suceava":
                    return inv_rototrans(xx, yy, 94560.9, 171601, 393, 584, 2, 0, 0, "S");
                case "Targoviste":
                    return inv_rototrans(xx, yy, 91672, 161737, 616, 870, 0, 0, 0, "S");
                case "TarguJiu":
                    return inv_rototrans(xx, yy, 83782.06, 162144.6, 448.04, 448, 0, 0, 0, "S");
                case "TarguMures":
                    return inv_rototrans(xx, yy, 88403, 167559, 413, 600, 1, 45, 0, "D");
                case "Timisoara":
                    return inv_rototrans(xx, yy, 76402.20605, 164694.6711, 302.9206741, 436.7967853, 0, 0, 0, "S");
                case "Tulcea":
                    return inv_rototrans(xx, yy, 103678.83, 162640.92, 670.459928, 1300.863419, 2, 0, 0, "D");
                case "Vaslui":
                    return inv_rototrans(xx, yy, 99817, 167894, 1202, 1750, 5, 0, 0, "D");
                case "Zalau":
                    return inv_rototrans(xx, yy, 83018, 169870, 676, 995, 2, 0, 0, "S");
                case "Giurgiu":
                    return inv_rototrans(xx, yy, 93460.88398, 158052.5464, 557.812, 557.5, 0, 0, 0, "S");
                case "Campina":
                    return inv_rototrans(xx, yy, 92622.39377, 162466.231, 672.2834375, 671.641791, 0, 0, 0, "S");
                case "Mangalia":
                    return inv_rototrans(xx, yy, 102874.0674, 157745.8802, 675.884682, 671.3985279, 0, 0, 0, "S");
                case "RamnicuValcea":
                    return inv_rototrans(xx, yy, 87787.4214, 162340.6751, 448.1321839, 447.8096021, 0, 0, 0, "S");
                case "Alexandria":
                    return inv_rototrans(xx, yy, 91183.14, 158310.54, 767.71, 768.16, 0, 0, 0, "S");
                case "Cernavoda":
                    return inv_rototrans(xx, yy, 100896.83, 159620.39, 669.49, 672.38, 0, 0, 0, "S");
                case "EforieNord":
                    return inv_rototrans(xx, yy, 103091.17, 158603.33, 1119.88, 1119.18, 0, 0, 0, "S");
                case "EforieSud":
                    return inv_rototrans(xx, yy, 103125.68, 158500.43, 1138.07, 1122.11, 0, 0, 0, "S");
                case "Navodari":
                    return inv_rototrans(xx, yy, 102976.86, 159562.71, 661.05, 672.68, 0, 0, 0, "S");
                case "Bistrita":
                    return inv_rototrans(xx, yy, 88186.21, 169692.49, 447.87, 447.86, 0, 0, 0, "S");
                case "Babadag":
                    return inv_rototrans(xx, yy, 103388.28, 161632.08, 672.05, 671.84, 0, 0, 0, "S");
                default:
                    // The same second-character test as the forward method applies here, with the
                    // same exceptions for null or one-character names.
                    if (harta.Substring(1, 1) == "-")
                    {
                        double[] zona = centru_zona(harta, 1);
                        // This undoes the forward zone formula, and the result is ordered latitude
                        // then longitude. Example: xx = 2.56 and yy = 1.28 give zona[0] - 0.01 and
                        // zona[1] + 0.03, the point from the forward example.
                        return new double[] { zona[0] - yy / 128, xx * 3 / 256 + zona[1] };
                    }
                    return new double[] { 0, 0 };
            }
        }

        /// <summary>
        /// Returns the length of the overlap between the ranges a1..b1 and a2..b2, or 0 when they
        /// only touch or are apart. Example: 1..5 and 3..8 give min(5,8) - max(1,3) = 2, while 1..3
        /// and 3..5 give 0.
        /// </summary>
        internal double intersect(double a1, double b1, double a2, double b2)
        {
            // The comparison and subtraction run in decimal. A NaN or a value beyond decimal range
            // makes the cast throw OverflowException.
            if (Math.Min((decimal)b1, (decimal)b2) > Math.Max((decimal)a1, (decimal)a2))
            {
                // Because the double-to-decimal cast keeps about 15 significant digits, 0.3 - 0.1
                // comes out as exactly 0.2 here instead of the double result 0.19999999999999998.
                return (double)(Math.Min((decimal)b1, (decimal)b2) - Math.Max((decimal)a1, (decimal)a2));
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Builds day/month/year with the day unpadded and the month taken from luna. luna is
        /// indexed by Month - 1, so it needs at least twelve entries, with January at index 0.
        /// </summary>
        internal string DateToString(DateTime date)
        {
            return date.Day + "/" + luna[date.Month - 1] + "/" + date.Year;
        }

        internal string DateToStringMySQL(DateTime date)
        {
            // Produces year-MM-dd with month and day padded to two digits. Example: day 7 of month
            // 3 gives "-03-07" after the year. The year is not padded, so StringMySQLToDate only
            // reads this back for four-digit years.
            return date.Year + "-" + (date.Month < 10 ? "0" : "") + date.Month + "-" + (date.Day < 10 ? "0" : "") + date.Day;
        }

        /// <summary>
        /// The date part matches DateToStringMySQL, followed by a space and HH:mm:ss in 24-hour
        /// form. Milliseconds are dropped, and the fixed positions match what StringMySQLToDateTime
        /// reads.
        /// </summary>
        internal string DateTimeToStringMySQL(DateTime date)
        {
            return date.Year + "-" + (date.Month < 10 ? "0" : "") + date.Month + "-" + (date.Day < 10 ? "0" : "") + date.Day + " " + (date.Hour < 10 ? "0" : "") + date.Hour + ":" + (date.Minute < 10 ? "0" : "") + date.Minute + ":" + (date.Second < 10 ? "0" : "") + date.Second;
        }

        /// <summary>
        /// Same as DateToString with a zero-padded 24-hour time appended. Milliseconds are not
        /// shown.
        /// </summary>
        internal string DateTimeToString(DateTime date)
        {
            return date.Day + "/" + luna[date.Month - 1] + "/" + date.Year + " " + (date.Hour < 10 ? "0" : "") + date.Hour + ":" + (date.Minute < 10 ? "0" : "") + date.Minute + ":" + (date.Second < 10 ? "0" : "") + date.Second;
        }

        internal string TimeToStringMySQL(DateTime date)
        {
            // Each field is padded to two digits by prefixing "0" when below 10. Example: 9:05:00
            // becomes "09:05:00".
            return (date.Hour < 10 ? "0" : "") + date.Hour + ":" + (date.Minute < 10 ? "0" : "") + date.Minute + ":" + (date.Second < 10 ? "0" : "") + date.Second;
        }

        /// <summary>
        /// Parses "H:M:S" into total seconds, and hours may exceed 23. Example: "01:02:03.5" is cut
        /// to "01:02:03", giving 1*3600 + 2*60 + 3 = 3723.
        /// </summary>
        internal int TimeToSeconds(string time)
        {
            // Drops any fractional part after the first dot. A dot at index 0 is not cut, because
            // the test needs an index greater than zero.
            if (time.IndexOf(".") > 0) time = time.Substring(0, time.IndexOf("."));
            string[] time_tokens = time.Split(new char[] { ':' });
            // Fewer than three colon-separated parts throws IndexOutOfRangeException, and
            // non-numeric parts throw FormatException from int.Parse. Tokens after the third are
            // ignored.
            return int.Parse(time_tokens[0]) * 3600 + int.Parse(time_tokens[1]) * 60 + int.Parse(time_tokens[2]);
        }

        /// <summary>
        /// Inverse of TimeToSeconds for non-negative input. Example: 3723 gives 1 hour, 2 minutes
        /// and 3 seconds, written as "01:02:03". Hours of 100 or more are printed with all their
        /// digits.
        /// </summary>
        internal string SecondsToTime(int seconds)
        {
            int ore = seconds / 3600;
            int minute = (seconds - ore * 3600) / 60;
            int secunde = seconds - ore * 3600 - minute * 60;
            return (ore < 10 ? "0" + ore : ore.ToString()) + ":" + (minute < 10 ? "0" + minute : minute.ToString()) + ":" + (secunde < 10 ? "0" + secunde : secunde.ToString());
        }

        /// <summary>
        /// Same split into hours, minutes and seconds as SecondsToTime, but unpadded, so 3723
        /// becomes "1h 2m 3s". HMSToSeconds accepts this form back.
        /// </summary>
        internal string SecondsToHMS(int seconds)
        {
            int ore = seconds / 3600;
            int minute = (seconds - ore * 3600) / 60;
            int secunde = seconds - ore * 3600 - minute * 60;
            return ore + "h " + minute + "m " + secunde + "s";
        }

        /// <summary>
        /// Accepts three forms after removing spaces: "XhYmZs", "YmZs" and "Zs", where 's' must be
        /// the last character. Any other shape, such as "2m" or "1h", returns 0, and so does any
        /// number that double.Parse rejects.
        /// </summary>
        internal double HMSToSeconds (string hms)
        {
            hms = hms.Replace(" ", "");
            // IndexOf finds the first occurrence of each letter. The +1 checks require at least
            // one character between the letters, and 'h' may not be first. Example: "1h 2m 3.5s"
            // becomes "1h2m3.5s" with h at index 1, m at 3 and s at 6, giving 3600 + 120 + 3.5 =
            // 3723.5 when the current culture uses '.' as the decimal separator.
            if (hms.IndexOf("h")>0 && hms.IndexOf("m")> hms.IndexOf("h")+1 && hms.IndexOf("s") > hms.IndexOf("m") + 1 && hms.Length == hms.IndexOf("s") + 1)
            {
                try
                {
                    return double.Parse(hms.Substring(0, hms.IndexOf("h"))) * 3600 + double.Parse(hms.Substring(hms.IndexOf("h") + 1, hms.IndexOf("m") - hms.IndexOf("h") - 1)) * 60 + double.Parse(hms.Substring(hms.IndexOf("m") + 1).Replace("s", ""));
                }
                catch
                {
                    return 0;
                }
            }
            else if (hms.IndexOf("m")>0 && hms.IndexOf("s") > hms.IndexOf("m") + 1 && hms.Length == hms.IndexOf("s") + 1)
            {
                // Minutes and seconds form, for example "2m3s" = 123. A string such as "1h3s"
                // fails the first test because it has no 'm', and fails here too, because 'm' is
                // not found.
                try
                {
                    return double.Parse(hms.Substring(0, hms.IndexOf("m"))) * 60 + double.Parse(hms.Substring(hms.IndexOf("m") + 1).Replace("s", ""));
                }
                catch
                {
                    return 0;

                }
            }
            else if (hms.IndexOf("s") > 0 && hms.Length == hms.IndexOf("s") + 1)
            {
                // Seconds-only form, for example "45s" = 45. "1h3s" also reaches this branch,
                // where double.Parse("1h3") throws and the catch returns 0.
                try
                {
                    return double.Parse(hms.Replace("s", ""));
                }
                catch
                {
                    return 0;

                }
            }
            return 0;
        }
        internal DateTime StringMySQLToDate(string text)
        {
            // Reads fixed positions yyyy-MM-dd, so the input needs a four-digit year and two-digit
            // month and day. Anything after position 10 is ignored, and a shorter string throws
            // ArgumentOutOfRangeException.
            return new DateTime(int.Parse(text.Substring(0, 4)), int.Parse(text.Substring(5, 2)), int.Parse(text.Substring(8, 2)));
        }

        internal DateTime StringMySQLToDateTime(string text)
        {
            // Reads positions 11, 14 and 17 for hour, minute and second, which matches the output
            // of DateTimeToStringMySQL. Fractional seconds after position 19 are ignored.
            return new DateTime(int.Parse(text.Substring(0, 4)), int.Parse(text.Substring(5, 2)), int.Parse(text.Substring(8, 2)), int.Parse(text.Substring(11, 2)), int.Parse(text.Substring(14, 2)), int.Parse(text.Substring(17, 2)));
        }

        /// <summary>
        /// Counts calendar days between two dates after dropping the time of day, so the result can
        /// be negative. Example: 23:59 on one day to 00:01 on the next gives 1, although only two
        /// minutes pass.
        /// </summary>
        internal int day_interval(DateTime from, DateTime to)
        {
            // The rebuilt DateTime values have Unspecified kind, so no time-zone conversion
            // happens. The difference comes only from the stored fields.
            TimeSpan dif = new DateTime(to.Year, to.Month, to.Day,0,0,0).Subtract(new DateTime(from.Year, from.Month, from.Day,0,0,0));
            return (int)Math.Floor(dif.TotalDays);

        }

        /// <summary>
        /// Difference in whole seconds after dropping milliseconds from both ends. Negative when to
        /// is earlier than from.
        /// </summary>
        internal int seconds_interval(DateTime from, DateTime to)
        {
            TimeSpan dif = new DateTime(to.Year, to.Month, to.Day, to.Hour, to.Minute, to.Second).Subtract(new DateTime(from.Year, from.Month, from.Day, from.Hour, from.Minute, from.Second));
            // TotalSeconds fits an int only for spans shorter than about 68 years, which is
            // int.MaxValue seconds.
            return (int)Math.Floor(dif.TotalSeconds);

        }
        /// <summary>
        /// Parses "XgYmZs" into X*3600 + Y*60 + Z. Example: "45g30m15s" gives 162000 + 1800 + 15 =
        /// 163815. Unlike HMSToSeconds, spaces are not removed first, and it has no shorter forms.
        /// </summary>
        internal double gmstoseconds(string gms)
        {
            // 'm' may follow 'g' directly here. In that case the minutes substring is empty,
            // double.Parse throws, and the catch returns 0.
            if (gms.IndexOf("g") > 0 && gms.IndexOf("m") > gms.IndexOf("g") && gms.IndexOf("s") > gms.IndexOf("m") + 1 && gms.Length == gms.IndexOf("s") + 1)
            {
                try
                {
                    // double.Parse allows leading and trailing white space, so "1g 2m 3s" still
                    // parses. Trailing space after the 's' fails the length test instead.
                    return double.Parse(gms.Substring(0, gms.IndexOf("g"))) * 3600 + double.Parse(gms.Substring(gms.IndexOf("g") + 1, gms.IndexOf("m") - gms.IndexOf("g") - 1)) * 60 + double.Parse(gms.Substring(gms.IndexOf("m") + 1).Replace("s", ""));
                }
                catch
                {
                    return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Exact, case-sensitive match of the seven listed names. Any other input, including null,
        /// returns an empty string.
        /// </summary>
        internal string zi_engleza(string zi)
        {
            switch (zi)
            {
                case "Luni":
                    return "Monday";
                case "Marti":
                    return "Tuesday";
                case "Miercuri":
                    return "Wednesday";
                case "Joi":
                    return "Thursday";
                case "Vineri":
                    return "Friday";
                case "Sambata":
                    return "Saturday";
                case "Duminica":
                    return "Sunday";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Numbers the days 1 for "Luni" through 7 for "Duminica", returned as strings. Unknown
        /// names give "".
        /// </summary>
        internal string zi_int(string zi)
        {
            switch (zi)
            {
                case "Luni":
                    return ("1");
                case "Marti":
                    return "2";
                case "Miercuri":
                    return "3";
                case "Joi":
                    return "4";
                case "Vineri":
                    return "5";
                case "Sambata":
                    return "6";
                case "Duminica":
                    return "7";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Reverse of zi_engleza. The English names match the output of DayOfWeek.ToString(), which
        /// makes it usable on DateTime.DayOfWeek values.
        /// </summary>
        internal string zi_romana(string zi)
        {
            switch (zi)
            {
                case "Monday":
                    return "Luni";
                case "Tuesday":
                    return "Marti";
                case "Wednesday":
                    return "Miercuri";
                case "Thursday":
                    return "Joi";
                case "Friday":
                    return "Vineri";
                case "Saturday":
                    return "Sambata";
                case "Sunday":
                    return "Duminica";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Returns a fixed number per map name. "Bucuresti" and "Bucharest" share 5, and the three
        /// country-level maps share 0.22.
        /// </summary>
        internal double factor(string harta)
        {
            switch (harta)
            {
                case "Romania":
                    return 0.22;
                case "Moldova":
                    return 0.22;
                case "Austria":
                    return 0.22;
                case "Bucuresti":
                    return 5;
                case "Bucharest":
                    return 5;
                case "Constanta":
                    return 16;
                case "Brasov":
                    return 21;
                case "Suceava":
                    return 19;
                case "Cluj":
                    return 11;
                case "Craiova":
                    return 23;
                case "Deva":
                    return 23;
                case "Galati":
                    return 23;
                case "Iasi":
                    return 18;
                case "Mangalia":
                    return 28;
                case "Oradea":
                    return 16;
                case "Ploiesti":
                    return 23;
                case "RamnicuValcea":
                    return 22;
                case "Botosani":
                    return 28;
                case "Buzau":
                    return 23;
                case "AlbaIulia":
                    return 26;
                case "Bacau":
                    return 25.5;
                case "BaiaMare":
                    return 23.5;
                case "Calarasi":
                    return 67;
                case "MiercureaCiuc":
                    return 23;
                case "Pitesti":
                    return 13;
                // Every other name gets 1, including "Europa", zone names, and named maps with no
                // case here, such as "Sibiu" or "Arad".
                default: return 1;
            }
        }

        /// <summary>
        /// Returns two fields from the first matching polygon line in a zone file, or two empty
        /// strings when the file is missing or no line matches.
        /// </summary>
        internal string[] getoras(double lat, string NS, double lon, string EW)
        {
            string[] returns = new string[2] {"",""};
            // zonag2 is called at level 3. Only its second entry is used, and it must split on '-'
            // into at least five parts for r[0] to r[4] below.
            string[] zona = zonag2(lat, NS, lon, EW, 3);
            string[] r = zona[1].Split(new char[] { '-' });
            // The path is built relative to Directory.GetCurrentDirectory(), so a change of
            // working directory changes which file is read. The first three parts are rejoined
            // with '-' into one folder name, and the last two become subfolders.
            if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "structura" + Path.DirectorySeparatorChar + "zone" + Path.DirectorySeparatorChar + NS + Path.DirectorySeparatorChar + r[0]+"-"+r[1]+"-"+r[2] + Path.DirectorySeparatorChar + r[3] + Path.DirectorySeparatorChar + r[4] + Path.DirectorySeparatorChar + "O.txt"))
            {
                StreamReader tr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "structura" + Path.DirectorySeparatorChar + "zone" + Path.DirectorySeparatorChar + NS + Path.DirectorySeparatorChar + r[0] + "-" + r[1] + "-" + r[2] + Path.DirectorySeparatorChar + r[3] + Path.DirectorySeparatorChar + r[4] + Path.DirectorySeparatorChar + "O.txt");
                String input;
                // Lines are read in file order, so when polygons overlap, the earlier line wins.
                while ((input = tr.ReadLine()) != null)
                {
                    String[] line = input.Split(new char[] { '\t' });
                    // Only lines with exactly five tab-separated fields are tested, and any other
                    // line is skipped silently.
                    if (line.Length == 5)
                    {
                        // pvspoligon receives the point as "lat,lon" text and the fifth field. A
                        // result of 0 or 1 counts as a match, and any other value moves on to the
                        // next line.
                        int t = pvspoligon((lat.ToString() + "," + lon.ToString()), line[4]);
                        if (t == 0 || t == 1)
                        {
                            // The first and third fields of the matching line are returned, and
                            // reading stops at this line.
                            returns[0] = line[0];
                            returns[1] = line[2];
                            break;
                        }
                    }
                }
                tr.Close();
            }
            return returns;
        }

        /// <summary>
        /// Maps the listed accented and special characters to ASCII and drops the left-to-right
        /// mark U+200E. Typographic quotes become a backtick, en dash becomes '-', and a no-break
        /// space becomes a plain space. Characters not listed, such as 'é', pass through unchanged.
        /// Every target is ASCII, so the order of the chained calls does not change the result.
        /// </summary>
        internal string replshtz(string original)
        {
            return original.Replace('\u200E'.ToString(), "").Replace('å', 'A').Replace('Ă', 'A').Replace('Â', 'A').Replace('Á', 'A').Replace('Ã', 'A').Replace('á', 'a').Replace('â', 'a').Replace('ă', 'a').
                Replace('ª', 'S').Replace('Ş', 'S').Replace('ş', 's').Replace('Ș', 'S').Replace('ș', 's').Replace('ß', 's').
                Replace('Ț', 'T').Replace('Ţ', 'T').Replace('ţ', 't').Replace('ț', 't').
                Replace('�', 'I').Replace('Î', 'I').Replace('î', 'i').
                Replace('Ő', 'O').Replace('Ó', 'O').Replace('Ö', 'O').Replace('ó', 'o').Replace('ö', 'o').
                Replace('Ü', 'U').Replace('ü', 'u').Replace('É', 'E').Replace('è', 'e').Replace('–', '-').
                Replace('’', '`').Replace('‚', '`').Replace('“', '`').Replace('”', '`').Replace('„', '`').
                Replace("\u00A0", " ").Replace("\\u021b", "t").Replace("\\u0103", "a").Replace("\\u0219", "s");
        }

        /// <summary>
        /// Asks the geocoding web service for the address at lat,lon using the key held in cheie.
        /// It returns the first formatted_address value found in the reply, or "" when none is
        /// found.
        /// </summary>
        internal string getadresa_google(string lat, string lon)
        {
            string output = replshtz(getPage("https://maps.googleapis.com/maps/api/geocode/json?latlng=" + lat + "," + lon + "&key=" + cheie, ""));
            // The search text expects a space on each side of the colon, so the field is only
            // found when the reply is formatted with that spacing.
            if (output.IndexOf("\"formatted_address\" : \"") > 0)
            {
                output = output.Substring(output.IndexOf("\"formatted_address\" : \"") + "\"formatted_address\" : \"".Length);
                // The value ends at the first quote followed by a comma. If no such terminator
                // follows, the result is "".
                if (output.IndexOf("\",") > 0)
                {
                    output = output.Substring(0, output.IndexOf("\","));
                }
                else
                {
                    output = "";
                }
            }
            else
            {
                output = "";
            }
            return output;
        }

        /// <summary>
        /// Reverse lookup through the OpenStreetMap Nominatim service, returning the display_name
        /// text or "". Network or HTTP failures from DownloadString propagate to the caller as
        /// exceptions.
        /// </summary>
        internal string getadresa_openstreet_nominatim(string lat, string lon)
        {
            WebClient wc = new System.Net.WebClient();
            // With addressdetails=0, the reply omits the broken-down address parts, and only
            // display_name is read below.
            Uri url = new Uri("https://nominatim.openstreetmap.org/reverse?format=json&lat=" + lat + "&lon=" + lon + "&addressdetails=0");
            string useragent = "User-Agent: Mozilla/5.0 (Windows NT 6.1; WOW64; rv:8.0) Gecko/20100101 Firefox/8.0";
            wc.Headers.Add(System.Net.HttpRequestHeader.UserAgent, useragent);
            // The reply is decoded as UTF-8 before replshtz runs, so accented letters arrive as
            // real characters that the replacement table can match.
            wc.Encoding = System.Text.Encoding.UTF8;
            string output = replshtz(wc.DownloadString(url));
            // Unlike the other address lookup, this search text has no spaces around the colon.
            // The value is again cut at the first quote followed by a comma.
            if (output.IndexOf("\"display_name\":\"") > 0)
            {
                output = output.Substring(output.IndexOf("\"display_name\":\"") + "\"display_name\":\"".Length);
                if (output.IndexOf("\",") > 0)
                {
                    output = output.Substring(0, output.IndexOf("\","));
                }
                else
                {
                    output = "";
                }
            }
            else
            {
                output = "";
            }
            wc.Dispose();
            return output;
        }
        
    }
}
