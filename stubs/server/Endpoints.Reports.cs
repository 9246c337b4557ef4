// Stand-in pages of the other reports window (alte_rapoarte): the trip records of today's
// positions (Ziua curenta), and the CRM the Sinteze tab exports kilometres and fuel to: each car's
// CRM host and id (data/flota/crm.txt) and that host's m2mkm.php, which keeps what it receives
// in data/flota/m2mkm.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace StandIn
{
    public partial class Endpoints
    {
        // getfptoday.php?tabel=<car, lower case, no dashes>: today's positions of the car as trip
        // records, one table row each: "stationare" (a zero-speed run of 120 s or more: duration,
        // start, end, lat, lon in arcseconds), "oprire" (a shorter one: duration), "deplasare"
        // (the moving between: duration, start, end, metres, lat, lon of its end, top Km/h),
        // "blind zone" (positions without a GPS fix) and "nu sunt date" (a gap over 1200 s, from
        // midnight on).
        // Durations as "1h 2m 3s".
        [Page("server /gps/getfptoday.php")]
        private string GetFpToday(Dictionary<string, string> q)
        {
            string table = Get(q, "tabel"), day = DateTime.Now.ToString("yyyy-MM-dd");
            // time (s), lat, lon (arcseconds), speed (m/s), fix
            var p = Positions(table).Where(r => r[1] == day)
                .Select(r => new double[] { TimeSpan.Parse(r[2]).TotalSeconds, Arcsec(r[3]), Arcsec(r[4]), double.Parse(r[5]), double.Parse(r[6].Split('~')[0]) >= 3 ? 1 : 0 }).ToList();
            var records = new List<string>();
            int i = 0;
            while (i < p.Count)
            {
                // The day starts at midnight: a first position later than 1200 s has a gap before it.
                if ((i > 0 ? p[i][0] - p[i - 1][0] : p[i][0]) > 1200) records.Add("nu sunt date");
                int j = i;
                if (p[i][4] == 0)
                {
                    while (j + 1 < p.Count && p[j + 1][4] == 0 && p[j + 1][0] - p[j][0] <= 1200) j++;
                    records.Add("blind zone");
                }
                else if (p[i][3] == 0)
                {
                    while (j + 1 < p.Count && p[j + 1][4] == 1 && p[j + 1][3] == 0 && p[j + 1][0] - p[j][0] <= 1200) j++;
                    double length = p[j][0] - p[i][0];
                    records.Add(length >= 120 ? "stationare\t" + Hms(length) + "\t" + day + " " + Time(p[i][0]) + "\t" + day + " " + Time(p[j][0]) + "\t" + p[i][1] + "\t" + p[i][2] : "oprire\t" + Hms(length));
                }
                else
                {
                    // From the position before the run to the one after it, when they are close.
                    int a = i > 0 && p[i - 1][4] == 1 && p[i][0] - p[i - 1][0] <= 1200 ? i - 1 : i;
                    while (j + 1 < p.Count && p[j + 1][4] == 1 && p[j + 1][3] > 0 && p[j + 1][0] - p[j][0] <= 1200) j++;
                    int b = j + 1 < p.Count && p[j + 1][4] == 1 && p[j + 1][0] - p[j][0] <= 1200 ? j + 1 : j;
                    double metres = 0, top = 0;
                    for (int k = a + 1; k <= b; k++) metres += Distance(p[k - 1][1], p[k - 1][2], p[k][1], p[k][2]);
                    for (int k = i; k <= j; k++) top = Math.Max(top, p[k][3] * 3.6);
                    records.Add("deplasare\t" + Hms(p[b][0] - p[a][0]) + "\t" + day + " " + Time(p[a][0]) + "\t" + day + " " + Time(p[b][0]) + "\t" + Math.Round(metres) + "\t" + p[b][1] + "\t" + p[b][2] + "\t" + Math.Round(top, 1));
                }
                i = j + 1;
            }
            return "<table>" + string.Concat(records.Select(r => "<tr><td>" + r.Replace("\t", "</td><td>") + "</td></tr>")) + "</table>";
        }

        // da_crm.php, POST car= : "(host~id)", the car's CRM host and its id there (crm.txt).
        [Page("server /gps/da_crm.php")]
        private string DaCrm(Dictionary<string, string> q)
        {
            string[] row = Flota("crm").FirstOrDefault(r => r[0] == Get(q, "car"));
            return row == null ? "Eroare: masina " + Get(q, "car") + " nu are CRM" : "(" + row[1] + "~" + row[2] + ")";
        }

        // m2mkm.php on a CRM host, POST id, zi, km, consum: keeps the line and answers "~#"; an id
        // that host does not hold gets an error text.
        [Page("vendor /m2mkm.php")]
        private string M2mKm(Dictionary<string, string> q)
        {
            string host = Authority.Split(':')[0].ToLowerInvariant();
            if (!Flota("crm").Any(r => r[1] == host && r[2] == Get(q, "id"))) return "Eroare: id " + Get(q, "id") + " necunoscut";
            File.AppendAllText(Path.Combine(dataDir, "flota", "m2mkm.txt"), Get(q, "id") + "\t" + Get(q, "zi") + "\t" + Get(q, "km") + "\t" + Get(q, "consum") + "\n");
            return "~#";
        }

        private static double Distance(double lat1, double lon1, double lat2, double lon2)
        {
            Func<double, double> rad = s => s / 3600 * Math.PI / 180;
            return lat1 == lat2 && lon1 == lon2 ? 0 : 6366000 * Math.Acos(Math.Min(1, Math.Cos(rad(lat1)) * Math.Cos(rad(lat2)) * Math.Cos(rad(lon2) - rad(lon1)) + Math.Sin(rad(lat1)) * Math.Sin(rad(lat2))));
        }

        private static string Hms(double s) => (int)s / 3600 + "h " + (int)s % 3600 / 60 + "m " + (int)s % 60 + "s";

        private static string Time(double s) => TimeSpan.FromSeconds(s).ToString(@"hh\:mm\:ss");
    }
}
