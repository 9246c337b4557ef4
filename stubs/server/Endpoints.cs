// Stand-in for the tracking server's /gps/*.php pages and the vendor's pages: each answers from
// the fleet kept in data/flota/*.txt (tab-separated rows; lines starting with # are notes), and
// the update pages change those files. The answers have the shapes the program parses.
// A page is a method marked [Page("site /path")]; each area of the program keeps its pages in a
// file of its own (Endpoints.<area>.cs), part of this class.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace StandIn
{
    /// <summary>Marks a method of Endpoints as the page that answers "site /path".</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class PageAttribute : Attribute
    {
        public readonly string Key;
        public PageAttribute(string key) { Key = key; }
    }

    public partial class Endpoints
    {
        private readonly string dataDir;
        private readonly object files = new object();
        private readonly Dictionary<string, Func<Dictionary<string, string>, string>> pages;

        public Endpoints(string dataDir)
        {
            this.dataDir = dataDir;
            pages = new Dictionary<string, Func<Dictionary<string, string>, string>>();
            foreach (var method in GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                foreach (PageAttribute page in method.GetCustomAttributes(typeof(PageAttribute), false))
                    pages.Add(page.Key, (Func<Dictionary<string, string>, string>)Delegate.CreateDelegate(typeof(Func<Dictionary<string, string>, string>), this, method));
        }

        /// <summary>The request being answered (on its own thread): the host:port it was sent to,
        /// as the client wrote it, and its body as it came.</summary>
        [ThreadStatic] public static string Authority;
        [ThreadStatic] public static byte[] Body;

        /// <summary>The site of data/ that answers the host (data/hosts.txt), or null.</summary>
        public string Site(string host)
        {
            string[] row = Rows("hosts.txt").FirstOrDefault(r => r[0] == host);
            return row == null ? null : row[1];
        }

        /// <summary>The page's answer, or null when the site has no such page.</summary>
        public string Call(string site, string path, Dictionary<string, string> query)
        {
            Func<Dictionary<string, string>, string> page;
            if (!pages.TryGetValue(site + " " + path, out page)) return null;
            lock (files) return page(query);
        }

        // logare.php?user=&pass= : DA1 and the user's firms (name;id;fiscal code, joined by ~),
        // NU3 for a wrong user or password, NU4 when one is empty.
        [Page("server /gps/logare.php")]
        private string Logare(Dictionary<string, string> q)
        {
            if (Get(q, "user") == "" || Get(q, "pass") == "") return Html("NU4");
            string[] user = User(Get(q, "user"), Get(q, "pass"));
            if (user == null) return Html("NU3");
            return Html("DA1" + string.Join("~", Flota("firme").Where(f => f[0] == user[3]).Select(f => f[1] + ";" + f[0] + ";" + f[2])));
        }

        // auttrack.php?utilizator=&parola= : the user's id as plain text, empty for a wrong login.
        [Page("server /gps/auttrack.php")]
        private string Auttrack(Dictionary<string, string> q)
        {
            string[] user = User(Get(q, "utilizator"), Get(q, "parola"));
            return user == null ? "" : user[0];
        }

        // cars_g_sg.php?user=&pass= : the firm's cars, groups (id;name;firm), subgroups (id;name: of
        // its groups or added for it), group-subgroup and subgroup-car pairs and the firm (id;name),
        // in sections.
        [Page("server /gps/cars_g_sg.php")]
        private string CarsGSg(Dictionary<string, string> q)
        {
            string[] user = User(Get(q, "user"), Get(q, "pass"));
            if (user == null) return Html("User-password incorrect");
            var cars = Cars(user[3]).Select(c => c[0]).ToList();
            var groups = Flota("grupuri").Where(g => g[2] == user[3]).ToList();
            var groupSubgroups = Flota("grupuri_subgrupuri").Where(p => groups.Any(g => g[0] == p[0])).ToList();
            var subgroups = SubgroupsOf(user[3]).ToList();
            var subgroupCars = Flota("subgrupuri_masini").Where(p => subgroups.Any(s => s[0] == p[0]) && cars.Contains(p[1])).ToList();
            return Html("Masini<br>" + string.Join("<br>", cars)
                + "<br>Grupuri<br>" + string.Join("<br>", groups.Select(g => g[0] + ";" + g[1] + ";" + g[2]))
                + "<br>Subgrupuri<br>" + string.Join("<br>", subgroups.Select(s => s[0] + ";" + s[1]))
                + "<br>Grupuri-Subgrupuri<br>" + string.Join("<br>", groupSubgroups.Select(p => p[0] + ";" + p[1]))
                + "<br>Subgrupuri-Masini<br>" + string.Join("<br>", subgroupCars.Select(p => p[0] + ";" + p[1]))
                + "<br>Firme<br>" + string.Concat(Flota("firme").Where(f => f[0] == user[3]).Select(f => f[0] + ";" + f[1] + "<br>")));
        }

        // cars_io.php and cars_cons.php ?user=&pass= : one "car;value<br>" per car of the firm, the
        // value being its sensors (kind#input#name#state#consumption, joined by ~) or its
        // consumption table (lines joined by ;, empty when the server has none).
        [Page("server /gps/cars_io.php")]
        private string CarsIo(Dictionary<string, string> q) => CarColumn(q, 2);

        [Page("server /gps/cars_cons.php")]
        private string CarsCons(Dictionary<string, string> q) => CarColumn(q, 3);

        private string CarColumn(Dictionary<string, string> q, int column)
        {
            string[] user = User(Get(q, "user"), Get(q, "pass"));
            if (user == null) return Html("User-password incorrect");
            return Html(string.Concat(Cars(user[3]).Select(c => c[0] + ";" + c[column] + "<br>")));
        }

        // update_cons.php?car=&cons= : keeps the car's consumption table (lines joined by ;).
        [Page("server /gps/update_cons.php")]
        private string UpdateCons(Dictionary<string, string> q)
        {
            string car = Get(q, "car");
            string path = Path.Combine(dataDir, "flota", "masini.txt");
            string[] lines = File.ReadAllLines(path);
            bool found = false;
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].StartsWith("#")) continue;
                string[] row = Pad(lines[i].Split('\t'), 4);
                if (row[0] != car) continue;
                row[3] = Get(q, "cons");
                lines[i] = string.Join("\t", row);
                found = true;
            }
            if (!found) return Html("Eroare: masina " + car + " nu exista");
            File.WriteAllLines(path, lines);
            return Html("OK");
        }

        // getdatetoday.php?tabel=<car, lower case, no dashes>[&zi=yyyy-MM-dd] : the car's positions
        // of that day (today by default), one "id<TAB>hh:mm:ss<TAB>lat<TAB>lon<TAB>speed m/s<TAB>state"
        // per line, lat and lon as degrees*10^6 + minutes*10^4.
        [Page("server /gps/getdatetoday.php")]
        private string GetDateToday(Dictionary<string, string> q)
        {
            string table = Get(q, "tabel");
            string day = Get(q, "zi") == "" ? DateTime.Now.ToString("yyyy-MM-dd") : Get(q, "zi");
            return string.Concat(Positions(table).Where(r => r[1] == day)
                .Select(r => r[0] + "\t" + string.Join("\t", r.Skip(2)) + "\r\n"));
        }

        // dacheie.php: the map key, which is not to be had here.
        [Page("vendor /demo/dacheie.php")]
        private string Dacheie(Dictionary<string, string> q) => "Eroare: cheia pentru harta nu se elibereaza";

        private string[] User(string name, string pass)
        {
            return Flota("utilizatori").FirstOrDefault(u => u[1] == name && u[2] == pass);
        }

        private IEnumerable<string[]> Cars(string firm)
        {
            return Flota("masini").Where(c => c[1] == firm).Select(c => Pad(c, 4));
        }

        /// <summary>The positions of data/flota/pozitii/table.txt (id, day, hh:mm:ss, lat, lon,
        /// speed m/s, state); none when table is no plain name or has no file.</summary>
        private IEnumerable<string[]> Positions(string table)
        {
            string file = Path.Combine("flota", "pozitii", table + ".txt");
            if (table == "" || !table.All(char.IsLetterOrDigit) || !File.Exists(Path.Combine(dataDir, file))) return Enumerable.Empty<string[]>();
            return Rows(file);
        }

        /// <summary>Arcseconds of a lat or lon kept as degrees*10^6 + minutes*10^4.</summary>
        private static double Arcsec(string ll)
        {
            double v = double.Parse(ll, CultureInfo.InvariantCulture), deg = Math.Floor(v / 1000000);
            return deg * 3600 + (v - deg * 1000000) / 10000 * 60;
        }

        /// <summary>The folder of the central site where upload.php keeps the files of updir.</summary>
        private string UploadDir(string updir)
        {
            return Path.Combine(dataDir, "central", "gps", "central", "upload", updir);
        }

        private IEnumerable<string[]> Flota(string table)
        {
            return Rows(Path.Combine("flota", table + ".txt"));
        }

        private IEnumerable<string[]> Rows(string file)
        {
            return File.ReadAllLines(Path.Combine(dataDir, file), Encoding.UTF8)
                .Where(l => l.Length > 0 && !l.StartsWith("#")).Select(l => l.Split('\t'));
        }

        private static string[] Pad(string[] row, int count)
        {
            return row.Length >= count ? row : row.Concat(Enumerable.Repeat("", count - row.Length)).ToArray();
        }

        private static string Get(Dictionary<string, string> q, string key)
        {
            string value;
            return q.TryGetValue(key, out value) ? value : "";
        }

        private static string Html(string body)
        {
            return "<html><body>" + body + "</body></html>";
        }
    }
}
