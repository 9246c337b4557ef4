// Stand-in pages of the cars, groups and geofences windows (EditGroup and its dialogs): the
// groups and subgroups of the user's firm, the cars' description and details, a car's reporting
// zone, and the vendor's odometer readings. They change the fleet files of data/flota/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace StandIn
{
    public partial class Endpoints
    {
        // update_g_sg.php?usss=<user>&tip= : adg (grup, idf) and adsg (subgrup, descriere) add a
        // group or subgroup of the user's firm and answer OK<new id>; upg (id_grup, grup, idf) and
        // upsg (id_subgrup, subgrup, descriere) rename one and answer OK.
        [Page("server /gps/update_g_sg.php")]
        private string UpdateGSg(Dictionary<string, string> q)
        {
            string[] user = Flota("utilizatori").FirstOrDefault(u => u[1] == Get(q, "usss"));
            if (user == null) return Html("Eroare: utilizatorul " + Get(q, "usss") + " nu exista");
            string firm = user[3];
            switch (Get(q, "tip"))
            {
                case "adg":
                    if (Get(q, "idf") != firm) return Html("Eroare: firma " + Get(q, "idf") + " nu este a utilizatorului");
                    if (Get(q, "grup") == "") return Html("Eroare: grupul nu are nume");
                    return Html("OK" + Append("grupuri", Get(q, "grup"), firm));
                case "adsg":
                    if (Get(q, "subgrup") == "") return Html("Eroare: subgrupul nu are nume");
                    return Html("OK" + Append("subgrupuri", Get(q, "subgrup"), Get(q, "descriere"), firm));
                case "upg":
                    if (Get(q, "idf") != firm) return Html("Eroare: firma " + Get(q, "idf") + " nu este a utilizatorului");
                    return Change("grupuri", 3, g => g[0] == Get(q, "id_grup") && g[2] == firm, g => g[1] = Get(q, "grup"))
                        ? Html("OK") : Html("Eroare: grupul " + Get(q, "id_grup") + " nu exista la firma");
                case "upsg":
                    var ids = SubgroupsOf(firm).Select(s => s[0]).ToList();
                    return Change("subgrupuri", 4, s => s[0] == Get(q, "id_subgrup") && ids.Contains(s[0]), s => { s[1] = Get(q, "subgrup"); s[2] = Get(q, "descriere"); })
                        ? Html("OK") : Html("Eroare: subgrupul " + Get(q, "id_subgrup") + " nu exista la firma");
            }
            return Html("Eroare: operatia " + Get(q, "tip") + " nu exista");
        }

        // update_detcar.php?car=&descriere= : keeps the car's description.
        [Page("server /gps/update_detcar.php")]
        private string UpdateDetcar(Dictionary<string, string> q)
        {
            return Change("masini", 5, c => c[0] == Get(q, "car"), c => c[4] = Get(q, "descriere"))
                ? Html("OK") : Html("Eroare: masina " + Get(q, "car") + " nu exista");
        }

        // updetcar.php?car=&detls= : the details (cod~adresa~contact~parola~tip~telefon~alarma~
        // echipaj) of a car the dispatchers watch, as damoncar.php lists them.
        [Page("server /gps/updetcar.php")]
        private string Updetcar(Dictionary<string, string> q)
        {
            return Change("monitorizate", 3, m => m[1] == Get(q, "car"), m => m[2] = Get(q, "detls"))
                ? Html("OK") : Html("Eroare: masina " + Get(q, "car") + " nu este urmarita de dispecerat");
        }

        // zonadef.php?usss=&car= : the car's reporting zone (zone<br>details<br>coordinates<br>
        // event<br>action<br>address, empty when it has none); &tip=save&zona= keeps it, &tip=del
        // drops it. One zone per car of the user's firm (zone_raport.txt, escaped as in an address:
        // its details may hold line ends).
        [Page("server /gps/zonadef.php")]
        private string Zonadef(Dictionary<string, string> q)
        {
            string[] user = Flota("utilizatori").FirstOrDefault(u => u[1] == Get(q, "usss"));
            if (user == null) return Html("Eroare: utilizatorul " + Get(q, "usss") + " nu exista");
            string car = Get(q, "car");
            if (!Cars(user[3]).Any(c => c[0] == car)) return Html("Eroare: masina " + car + " nu este a firmei");
            if (Get(q, "tip") == "")
                return Html(Flota("zone_raport").Where(z => z[0] == car).Select(z => Uri.UnescapeDataString(z[1])).FirstOrDefault() ?? "");
            Remove("zone_raport", z => z[0] == car);
            if (Get(q, "tip") == "save") Write("zone_raport", car + "\t" + Uri.EscapeDataString(Get(q, "zona")));
            return Html("OK");
        }

        // kilometraj.php?car=&moment=yyyyMMddHHmmss&km= : keeps an odometer reading (the same car
        // and moment replace the old one); kilometraj.php?car= : the car's last reading as
        // "yyyy-MM-dd HH:mm:ss;km", "-;-" when it has none.
        [Page("vendor /demo/kilometraj.php")]
        [Page("central /demo/kilometraj.php")]
        private string Kilometraj(Dictionary<string, string> q)
        {
            string car = Get(q, "car");
            if (!q.ContainsKey("moment"))
            {
                string[] last = Flota("kilometraj").Where(k => k[0] == car).OrderBy(k => k[1]).LastOrDefault();
                return last == null ? "-;-" : DateTime.ParseExact(last[1], "yyyyMMddHHmmss", null).ToString("yyyy-MM-dd HH:mm:ss") + ";" + last[2];
            }
            DateTime moment;
            decimal km;
            if (!Flota("masini").Any(c => c[0] == car)) return Html("Eroare: masina " + car + " nu exista");
            if (!DateTime.TryParseExact(Get(q, "moment"), "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out moment)
                || !decimal.TryParse(Get(q, "km"), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out km))
                return Html("Eroare: momentul sau kilometrajul nu sunt corecte");
            Remove("kilometraj", k => k[0] == car && k[1] == Get(q, "moment"));
            Write("kilometraj", car + "\t" + Get(q, "moment") + "\t" + Get(q, "km"));
            return Html("OK");
        }

        /// <summary>The subgroups of a firm: those in its groups and those added for it.</summary>
        private IEnumerable<string[]> SubgroupsOf(string firm)
        {
            var groups = Flota("grupuri").Where(g => g[2] == firm).Select(g => g[0]).ToList();
            var inGroups = Flota("grupuri_subgrupuri").Where(p => groups.Contains(p[0])).Select(p => p[1]).ToList();
            return Flota("subgrupuri").Select(s => Pad(s, 4)).Where(s => inGroups.Contains(s[0]) || s[3] == firm);
        }

        /// <summary>Adds a row to flota/table.txt under the next id; returns that id.</summary>
        private string Append(string table, params string[] values)
        {
            string id = (Flota(table).Select(r => int.Parse(r[0])).DefaultIfEmpty(0).Max() + 1).ToString();
            Write(table, id + "\t" + string.Join("\t", values));
            return id;
        }

        private void Write(string table, string row)
        {
            File.AppendAllText(Path.Combine(dataDir, "flota", table + ".txt"), row + "\n", new UTF8Encoding(false));
        }

        /// <summary>Changes the rows of flota/table.txt that match (padded to count columns);
        /// false when none does.</summary>
        private bool Change(string table, int count, Func<string[], bool> match, Action<string[]> change)
        {
            bool found = false;
            Rewrite(table, row =>
            {
                if (!match(row)) return row;
                found = true;
                row = Pad(row, count);
                change(row);
                return row;
            });
            return found;
        }

        private void Remove(string table, Func<string[], bool> match)
        {
            Rewrite(table, row => match(row) ? null : row);
        }

        private void Rewrite(string table, Func<string[], string[]> change)
        {
            string path = Path.Combine(dataDir, "flota", table + ".txt");
            var lines = new List<string>();
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string[] row = line.Length == 0 || line.StartsWith("#") ? null : change(line.Split('\t'));
                if (row != null || line.StartsWith("#")) lines.Add(row == null ? line : string.Join("\t", row));
            }
            File.WriteAllLines(path, lines, new UTF8Encoding(false));
        }
    }
}
