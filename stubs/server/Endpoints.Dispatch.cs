// Stand-in pages of the tracking server for the dispatch windows (the Command center and its
// alarms): the dispatchers (data/flota/dispeceri.txt), the cars they watch (monitorizate.txt),
// their supervised points (puncte_dispecer.txt) and mobile trackers (trackere.txt). Alarms,
// commands and the dispatchers' actions are appended to alarme.txt, comenzi.txt and
// actiuni_dispecer.txt; arming and disarming change the point's state in puncte_dispecer.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace StandIn
{
    public partial class Endpoints
    {
        // edisp.php?user=&pass= : the dispatchers of the caller's firm, "name,server,id,flag" joined
        // by ; (server = this server as reached, flag 1 = the caller), NU when the caller is none.
        [Page("server /gps/edisp.php")]
        private string Edisp(Dictionary<string, string> q)
        {
            string[] user = User(Get(q, "user"), Get(q, "pass"));
            if (Dispatcher(user) == null) return Html("NU");
            var firmUsers = Flota("utilizatori").Where(u => u[3] == user[3]).Select(u => u[0]).ToList();
            return Html(string.Join(";", Flota("dispeceri").Where(d => firmUsers.Contains(d[1]))
                .Select(d => d[2] + "," + Authority + "," + d[0] + "," + (d[1] == user[0] ? "1" : "0"))));
        }

        // daserv.php: the dispatch servers joined by ; — this one, as the client reached it.
        [Page("server /gps/daserv.php")]
        private string Daserv(Dictionary<string, string> q) => Html(Authority);

        // damoncar.php?idd= : the cars dispatcher idd watches, "car<>details<br>" each.
        [Page("server /gps/damoncar.php")]
        private string Damoncar(Dictionary<string, string> q)
        {
            return Html(string.Concat(Monitored(Get(q, "idd")).Select(m => m[1] + "<>" + m[2] + "<br>")));
        }

        // dalatecar.php?idd= : the watched cars whose last position is more than an hour old,
        // "car<>seconds since it<br>" each.
        [Page("server /gps/dalatecar.php")]
        private string Dalatecar(Dictionary<string, string> q)
        {
            var late = new List<string>();
            foreach (string[] m in Monitored(Get(q, "idd")))
            {
                var moments = Positions(m[1].Replace("-", "").ToLowerInvariant()).Select(r => DateTime.ParseExact(r[1] + " " + r[2], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).ToList();
                if (moments.Count == 0) continue;
                DateTime last = moments.Max();
                long seconds = (long)(DateTime.Now - last).TotalSeconds;
                if (seconds > 3600) late.Add(m[1] + "<>" + seconds + "<br>");
            }
            return Html(string.Concat(late));
        }

        // dadezarm.php?idd= : the dispatcher's disarmed points, "name<>seconds<br>" each: the time
        // left of today's disarm window that holds now (0 when none does).
        [Page("server /gps/dadezarm.php")]
        private string Dadezarm(Dictionary<string, string> q)
        {
            double now = DateTime.Now.TimeOfDay.TotalSeconds;
            return Html(string.Concat(Flota("puncte_dispecer").Where(p => p[0] == Get(q, "idd") && p[4] == "dezarmat")
                .Select(p => p[1] + "<>" + (long)Windows(p[5]).Where(w => w[0] <= now).Select(w => w[1] - now).DefaultIfEmpty(0).Max(x => Math.Max(x, 0)) + "<br>")));
        }

        // alacar.php?car= : raises the alarm of a watched car; OK, or Eroare when nobody watches it.
        [Page("server /gps/alacar.php")]
        private string Alacar(Dictionary<string, string> q)
        {
            string[] m = Flota("monitorizate").FirstOrDefault(r => r[1] == Get(q, "car"));
            if (m == null) return Html("Eroare: masina " + Get(q, "car") + " nu este supravegheata de dispecerat");
            AppendDated("alarme", m[0], "masina", m[1], Pad(m, 3)[2].Split('~')[0]);
            return Html("OK");
        }

        // actiune_dispecerat.php (POST user, pass, idd, tip, nume or car, cod, motiv, altedetalii):
        // the dispatcher's action, appended to actiuni_dispecer.txt.
        [Page("server /gps/actiune_dispecerat.php")]
        private string ActiuneDispecerat(Dictionary<string, string> q)
        {
            string[] d = Dispatcher(User(Get(q, "user"), Get(q, "pass")));
            if (d == null || d[0] != Get(q, "idd")) return Html("NU");
            AppendDated("actiuni_dispecer", d[0], Get(q, "tip"), Get(q, "nume") + Get(q, "car"), Get(q, "cod"), Get(q, "motiv"), Get(q, "altedetalii"));
            return Html("OK");
        }

        // servpoints.php?user=&pass=&numep=&cod= : DA: and the point's services, each followed by a comma.
        [Page("server /gps/servpoints.php")]
        private string Servpoints(Dictionary<string, string> q)
        {
            string[] p = Point(q);
            return Html(p == null ? "NU" : "DA:" + string.Concat(p[3].Split(',').Select(s => s + ",")));
        }

        // alpoints.php (as servpoints): raises the alarm of a point or tracker of the dispatcher.
        [Page("server /gps/alpoints.php")]
        private string Alpoints(Dictionary<string, string> q)
        {
            string[] d = Dispatcher(User(Get(q, "user"), Get(q, "pass")));
            bool found = d != null && (Point(q) != null || Flota("trackere").Any(t => t[0] == d[0] && t[1] == Get(q, "numep") && t[2] == Get(q, "cod")));
            if (found) AppendDated("alarme", d[0], "punct", Get(q, "numep"), Get(q, "cod"));
            return Html(found ? "DA" : "NU");
        }

        // armpoints.php (as servpoints, and tip): 1 arms the point, 0 disarms it, 2 starts its camera.
        [Page("server /gps/armpoints.php")]
        private string Armpoints(Dictionary<string, string> q)
        {
            string[] p = Point(q);
            string tip = Get(q, "tip");
            if (p == null) return Html("ERROR: punct necunoscut");
            if (tip != "0" && tip != "1" && tip != "2") return Html("ERROR: comanda necunoscuta");
            if (tip == "2") return Html("OK");
            string path = Path.Combine(dataDir, "flota", "puncte_dispecer.txt");
            File.WriteAllLines(path, File.ReadAllLines(path).Select(l => l == string.Join("\t", p) ? string.Join("\t", p.Take(4)) + "\t" + (tip == "1" ? "armat" : "dezarmat") + "\t" + string.Join("\t", p.Skip(5)) : l));
            return Html("OK");
        }

        // armordezarmpoints.php (as servpoints): OK: and the point's state.
        [Page("server /gps/armordezarmpoints.php")]
        private string Armordezarmpoints(Dictionary<string, string> q)
        {
            string[] p = Point(q);
            return Html(p == null ? "ERROR: punct necunoscut" : "OK:" + p[4]);
        }

        // ferestre_dezarmare.php (as servpoints): OK: and the point's disarm windows, "from,to;" each.
        [Page("server /gps/ferestre_dezarmare.php")]
        private string FerestreDezarmare(Dictionary<string, string> q)
        {
            string[] p = Point(q);
            return Html(p == null ? "ERROR: punct necunoscut" : "OK:" + p[5]);
        }

        // camere.php (as servpoints): DA and the point's cameras, "name,address" joined by ~.
        [Page("server /gps/camere.php")]
        private string Camere(Dictionary<string, string> q)
        {
            string[] p = Point(q);
            return Html(p == null ? "NU" : p[6] == "" ? "ERROR: punctul nu are camere" : "DA" + p[6]);
        }

        // gettrackers.php?user=&pass= : the codes of the dispatcher's trackers joined by ~, NU for
        // one who is no dispatcher.
        [Page("server /gps/gettrackers.php")]
        private string Gettrackers(Dictionary<string, string> q)
        {
            string[] d = Dispatcher(User(Get(q, "user"), Get(q, "pass")));
            return Html(d == null ? "NU" : string.Join("~", Trackers(d[0]).Select(t => t[2])));
        }

        // getdettrack.php?idd=&codp= : the tracker's nume, cod, telefon, adresa, harta, tip and
        // mobile details, tab-separated (nothing for an unknown code).
        [Page("server /gps/getdettrack.php")]
        private string Getdettrack(Dictionary<string, string> q)
        {
            if (!Flota("dispeceri").Any(d => d[0] == Get(q, "idd"))) return Html("NU");
            string[] t = Trackers(Get(q, "idd")).FirstOrDefault(r => r[2] == Get(q, "codp"));
            return Html(t == null ? "" : string.Join("\t", new[] { 1, 2, 3, 4, 5, 6, 10 }.Select(i => t[i])));
        }

        // gettrackcrit.php?idd=&crit=<column>&casi=<text> : the trackers whose column holds the text,
        // one line each: nume, cod_punct, adresa, tip_punct, telefon, lat, lon, harta, detalii,
        // detalii_mobil, tab-separated.
        [Page("server /gps/gettrackcrit.php")]
        private string Gettrackcrit(Dictionary<string, string> q)
        {
            if (!Flota("dispeceri").Any(d => d[0] == Get(q, "idd"))) return Html("NU");
            int column = Array.IndexOf(new[] { "", "nume", "cod_punct", "telefon", "adresa", "harta", "tip_punct", "", "", "", "detalii_mobil" }, Get(q, "crit"));
            if (column < 1) return Html("");
            return Html(string.Concat(Trackers(Get(q, "idd")).Where(t => t[column].IndexOf(Get(q, "casi"), StringComparison.OrdinalIgnoreCase) >= 0)
                .Select(t => string.Join("\t", new[] { 1, 2, 4, 6, 3, 7, 8, 5, 9, 10 }.Select(i => t[i])) + "\n")));
        }

        // bipmobil.php?car=&telcom=&semnif=&tip=&ippro=&client=&datella= : a command for a mobile
        // tracker, appended to comenzi.txt.
        [Page("server /gps/bipmobil.php")]
        private string Bipmobil(Dictionary<string, string> q)
        {
            AppendDated("comenzi", new[] { "car", "telcom", "semnif", "tip", "ippro", "client", "datella" }.Select(k => Get(q, k)).ToArray());
            return Html("OK");
        }

        /// <summary>The user's dispatcher row (id, user id, name), or null.</summary>
        private string[] Dispatcher(string[] user)
        {
            return user == null ? null : Flota("dispeceri").FirstOrDefault(d => d[1] == user[0]);
        }

        private IEnumerable<string[]> Monitored(string iddisp)
        {
            return Flota("monitorizate").Where(m => m[0] == iddisp).Select(m => Pad(m, 3));
        }

        /// <summary>The caller's (user, pass) supervised point named numep with code cod, or null.</summary>
        private string[] Point(Dictionary<string, string> q)
        {
            string[] d = Dispatcher(User(Get(q, "user"), Get(q, "pass")));
            return d == null ? null : Flota("puncte_dispecer").Select(p => Pad(p, 7))
                .FirstOrDefault(p => p[0] == d[0] && p[1] == Get(q, "numep") && p[2] == Get(q, "cod"));
        }

        private IEnumerable<string[]> Trackers(string iddisp)
        {
            return Flota("trackere").Where(t => t[0] == iddisp).Select(t => Pad(t, 11));
        }

        /// <summary>The disarm windows "8h 0m 0s,17h 0m 0s;..." as (from, to) seconds of the day,
        /// those that end after they start.</summary>
        private static IEnumerable<double[]> Windows(string windows)
        {
            return windows.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(w => w.Split(','))
                .Where(w => w.Length == 2).Select(w => w.Select(t => Regex.Matches(t, @"(\d+)\s*([dhms])").Cast<Match>()
                    .Sum(m => double.Parse(m.Groups[1].Value) * new[] { 1, 60, 3600, 86400 }["smhd".IndexOf(m.Groups[2].Value)])).ToArray())
                .Where(w => w[0] < w[1]);
        }

        /// <summary>Appends a row, the moment first, to data/flota/<table>.txt.</summary>
        private void AppendDated(string table, params string[] values)
        {
            Write(table, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + string.Join("\t", values));
        }
    }
}
