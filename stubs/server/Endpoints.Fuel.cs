// Stand-in pages of the fuel area (Consum, Bonuri, caroil, Foi fiscale, alimentari): the tracking
// server's sensor consumption, daily distance, odometer and refuel pages, answered from
// data/flota (masini.txt, pozitii/, kilometraj.txt, alimentari.txt), and the vendor's car
// details, catalogue, tank and fuel-card name pages, answered from data/flota/masini_detalii.txt
// and modele.txt. The update pages change those files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace StandIn
{
    public partial class Endpoints
    {
        // update_conscar.php?car=&senzor=<input>&tip=<kind>&consum= : sets the consumption (field
        // 5) of the car's sensor kind#input#... in masini.txt.
        [Page("server /gps/update_conscar.php")]
        private string UpdateConscar(Dictionary<string, string> q)
        {
            bool found = Change("masini", 3, r => r[0] == Get(q, "car"), r =>
                r[2] = string.Join("~", r[2].Split('~').Select(s =>
                {
                    string[] senzor = s.Split('#');
                    if (senzor.Length < 2 || senzor[0] != Get(q, "tip") || senzor[1] != Get(q, "senzor")) return s;
                    senzor = Pad(senzor, 5);
                    senzor[4] = Get(q, "consum");
                    return string.Join("#", senzor);
                })));
            return Html(found ? "OK" : "Eroare: masina " + Get(q, "car") + " nu exista");
        }

        // firme/dakmzi.php?car=&zi=yyyyMMdd : D[metres driven that day]T[seconds moving], from the
        // car's positions.
        [Page("server /gps/firme/dakmzi.php")]
        private string Dakmzi(Dictionary<string, string> q)
        {
            double moving;
            long metres = Metres(Get(q, "car"), Get(q, "zi") + "000000", Get(q, "zi") + "240000", out moving);
            return "D[" + metres + "]T[" + moving + "]";
        }

        // firme/kilometraj.php?car=&la=yyyyMMddHHmmss : the odometer at that moment, the last
        // reading of kilometraj.txt up to it (0 at the first position when there is none) plus the
        // km the positions show since.
        [Page("server /gps/firme/kilometraj.php")]
        private string KilometrajFirma(Dictionary<string, string> q)
        {
            string car = Get(q, "car"), la = Get(q, "la");
            string[] citire = Flota("kilometraj").Where(r => r.Length > 2 && r[0] == car && string.CompareOrdinal(r[1], la) <= 0)
                .OrderBy(r => r[1], StringComparer.Ordinal).LastOrDefault() ?? new[] { car, "", "0" };
            double moving;
            return (double.Parse(citire[2], CultureInfo.InvariantCulture) + Metres(car, citire[1], la, out moving) / 1000.0).ToString(CultureInfo.InvariantCulture);
        }

        // rutare/dakml.php?car=&dela=&panala= (yyyyMMddHHmmss) : the car's refuels from dela up to
        // panala, one "moment<TAB>km<TAB>litres" per line.
        [Page("server /gps/rutare/dakml.php")]
        private string Dakml(Dictionary<string, string> q)
        {
            return string.Concat(Flota("alimentari").Where(r => r[1] == Get(q, "car") && Between(r[2], q))
                .Select(r => r[2] + "\t" + r[3] + "\t" + r[4] + "\n"));
        }

        // rutare/daalimentari.php?idu=&dela=&panala= : the refuels of the cars of the user's firm
        // in the period, the nine fields of alimentari.txt per line.
        [Page("server /gps/rutare/daalimentari.php")]
        private string Daalimentari(Dictionary<string, string> q)
        {
            string[] user = Flota("utilizatori").FirstOrDefault(u => u[0] == Get(q, "idu"));
            if (user == null) return "";
            var cars = Cars(user[3]).Select(c => c[0]).ToList();
            return string.Concat(Flota("alimentari").Where(r => cars.Contains(r[1]) && Between(r[2], q))
                .Select(r => string.Join("\t", Pad(r, 9)) + "\n"));
        }

        // POST rutare/adedkml.php car, moment, kilometraj, alimentare, combustibil, pret, pozitie,
        // detalii[, id] : adds a refuel, or replaces refuel id; one line for the user.
        [Page("server /gps/rutare/adedkml.php")]
        private string Adedkml(Dictionary<string, string> q)
        {
            if (!Flota("masini").Any(c => c[0] == Get(q, "car"))) return "Eroare: masina " + Get(q, "car") + " nu exista";
            string id = Get(q, "id");
            Func<string[], string[]> fill = r => new[] { r[0], Get(q, "car"), Get(q, "moment"), Get(q, "kilometraj"), Get(q, "alimentare"),
                Get(q, "combustibil"), Get(q, "pret"), Get(q, "pozitie"), Get(q, "detalii").Replace("\t", " ").Replace("\r", " ").Replace("\n", " ") };
            if (id == "")
            {
                id = (Flota("alimentari").Select(r => int.Parse(r[0])).DefaultIfEmpty(0).Max() + 1).ToString();
                File.AppendAllText(Path.Combine(dataDir, "flota", "alimentari.txt"), string.Join("\t", fill(new[] { id })) + "\n");
                return "Alimentarea " + id + " a fost adaugata";
            }
            return Change("alimentari", 9, r => r[0] == id, r => fill(r).CopyTo(r, 0))
                ? "Alimentarea " + id + " a fost modificata" : "Eroare: alimentarea " + id + " nu exista";
        }

        // POST rutare/delkml.php id : deletes the refuel; one line for the user.
        [Page("server /gps/rutare/delkml.php")]
        private string Delkml(Dictionary<string, string> q)
        {
            string path = Path.Combine(dataDir, "flota", "alimentari.txt");
            string[] lines = File.ReadAllLines(path);
            string[] rest = lines.Where(l => l.StartsWith("#") || l.Split('\t')[0] != Get(q, "id")).ToArray();
            if (rest.Length == lines.Length) return "Eroare: alimentarea " + Get(q, "id") + " nu exista";
            File.WriteAllLines(path, rest);
            return "Alimentarea " + Get(q, "id") + " a fost stearsa";
        }

        // damarci.php : the makes of the catalogue (modele.txt); ?marca= that make's models;
        // &model= that model's types; joined by <br>.
        [Page("vendor /demo/damarci.php")]
        private string Damarci(Dictionary<string, string> q)
        {
            var rows = Flota("modele");
            if (Get(q, "marca") == "") return Html(string.Join("<br>", rows.Select(r => r[0]).Distinct()));
            rows = rows.Where(r => r[0] == Get(q, "marca"));
            if (Get(q, "model") == "") return Html(string.Join("<br>", rows.Select(r => r[1]).Distinct()));
            return Html(string.Join("<br>", rows.Where(r => r[1] == Get(q, "model")).Select(r => r[2])));
        }

        // marca_masina.php?car= : make<>model<>type of the car, or - when none is set.
        [Page("vendor /demo/marca_masina.php")]
        private string MarcaMasina(Dictionary<string, string> q)
        {
            string[] d = Detalii(Get(q, "car"));
            return Html(d[1] == "" ? "-" : d[1] + "<>" + d[2] + "<>" + d[3]);
        }

        // cv_masina.php?car= : cc<>gears<>cc_cat<>gears_cat<>detcons<>detcons_cat, the _cat fields
        // from the car's type in the catalogue; ~ for what is not set, - for an unknown car.
        // detcons is ralant_cfroti_cfaer_sporstart_masa_capcal_randament.
        [Page("vendor /demo/cv_masina.php")]
        private string CvMasina(Dictionary<string, string> q)
        {
            if (!Flota("masini").Any(c => c[0] == Get(q, "car"))) return Html("-");
            string[] d = Detalii(Get(q, "car")), cat = Catalog(d);
            return Html(string.Join("<>", new[] { d[4], d[5], cat[3], cat[4], d[6], cat[5] }.Select(v => v == "" ? "~" : v)));
        }

        // rezervor_masina.php?car= : (tank~catalogue tank), each empty when not set.
        [Page("vendor /demo/rezervor_masina.php")]
        private string RezervorMasina(Dictionary<string, string> q)
        {
            string[] d = Detalii(Get(q, "car"));
            return "(" + d[7] + "~" + Catalog(d)[6] + ")";
        }

        // update_marca.php?car=&marca=&model=&tip=, update_cv.php?car=&capacitate=&viteze=&detcons=
        // and update_rezervor.php?car=&caprez= : store the car's values in masini_detalii.txt.
        [Page("vendor /demo/update_marca.php")]
        private string UpdateMarca(Dictionary<string, string> q) => SetDetalii(q, 1, "marca", "model", "tip");

        [Page("vendor /demo/update_cv.php")]
        private string UpdateCv(Dictionary<string, string> q) => SetDetalii(q, 4, "capacitate", "viteze", "detcons");

        [Page("vendor /demo/update_rezervor.php")]
        private string UpdateRezervor(Dictionary<string, string> q) => SetDetalii(q, 7, "caprez");

        // POST get_oil.php cars=c1~c2 : each car's fuel-card names, "c1,n1~n2;c2,;".
        [Page("vendor /demo/get_oil.php")]
        private string GetOil(Dictionary<string, string> q)
        {
            return string.Concat(Get(q, "cars").Split('~').Where(c => c.Length > 0).Select(c => c + "," + Detalii(c)[8] + ";"));
        }

        // POST set_oil.php pars=c1,n1~n2;c2, : replaces the fuel-card names of each listed car.
        [Page("vendor /demo/set_oil.php")]
        private string SetOil(Dictionary<string, string> q)
        {
            foreach (string pair in Get(q, "pars").Split(';').Where(p => p.IndexOf(',') > 0))
            {
                var one = new Dictionary<string, string> { { "car", pair.Substring(0, pair.IndexOf(',')) }, { "nume", pair.Substring(pair.IndexOf(',') + 1) } };
                if (!Flota("masini").Any(c => c[0] == one["car"])) return "Eroare: masina " + one["car"] + " nu exista";
                SetDetalii(one, 8, "nume");
            }
            return "[OK]";
        }

        /// <summary>The car's row of masini_detalii.txt (car, make, model, type, cc, gears,
        /// detcons, tank, card names), empty fields when it has none.</summary>
        private string[] Detalii(string car)
        {
            return Pad(Flota("masini_detalii").FirstOrDefault(r => r[0] == car) ?? new[] { car }, 9);
        }

        /// <summary>The catalogue row (make, model, type, cc, gears, detcons, tank) of the car's
        /// type, empty fields when the type is not in it.</summary>
        private string[] Catalog(string[] detalii)
        {
            return Pad(Flota("modele").FirstOrDefault(r => r[0] == detalii[1] && r[1] == detalii[2] && r[2] == detalii[3]) ?? new string[0], 7);
        }

        /// <summary>Sets the fields from column first on of the car's masini_detalii.txt row (added
        /// when missing) to the named values.</summary>
        private string SetDetalii(Dictionary<string, string> q, int first, params string[] keys)
        {
            string car = Get(q, "car");
            if (!Flota("masini").Any(c => c[0] == car)) return Html("Eroare: masina " + car + " nu exista");
            if (!Flota("masini_detalii").Any(r => r[0] == car))
                File.AppendAllText(Path.Combine(dataDir, "flota", "masini_detalii.txt"), car + "\n");
            Change("masini_detalii", 9, r => r[0] == car, r => { for (int i = 0; i < keys.Length; i++) r[first + i] = Get(q, keys[i]); });
            return Html("OK");
        }

        /// <summary>Whether a moment (yyyy-MM-dd HH:mm:ss) is in [dela, panala) of the query,
        /// both given as yyyyMMddHHmmss.</summary>
        private static bool Between(string moment, Dictionary<string, string> q)
        {
            string m = moment.Replace("-", "").Replace(":", "").Replace(" ", "");
            return string.CompareOrdinal(m, Get(q, "dela")) >= 0 && string.CompareOrdinal(m, Get(q, "panala")) < 0;
        }

        /// <summary>
        /// The whole metres the car drove from one moment up to another (yyyyMMddHHmmss): the
        /// distances between consecutive positions of the same day, each rounded, for the pairs
        /// whose first position is in [from, to); so a period's metres are the sum of its parts'.
        /// moving gets the seconds of those pairs in which the car moved.
        /// </summary>
        private long Metres(string car, string from, string to, out double moving)
        {
            moving = 0;
            var points = Positions(car.Replace("-", "").ToLowerInvariant()).Select(r => new { zi = r[1], moment = r[1].Replace("-", "") + r[2].Replace(":", ""), lat = Arcsec(r[3]) / 3600, lon = Arcsec(r[4]) / 3600, speed = double.Parse(r[5], CultureInfo.InvariantCulture) })
                .OrderBy(p => p.moment, StringComparer.Ordinal).ToList();
            long metres = 0;
            for (int i = 0; i + 1 < points.Count; i++)
            {
                var a = points[i];
                var b = points[i + 1];
                if (a.zi != b.zi || string.CompareOrdinal(a.moment, from) < 0 || string.CompareOrdinal(a.moment, to) >= 0) continue;
                double dlat = (b.lat - a.lat) * Math.PI / 180, dlon = (b.lon - a.lon) * Math.PI / 180;
                double h = Math.Pow(Math.Sin(dlat / 2), 2) + Math.Cos(a.lat * Math.PI / 180) * Math.Cos(b.lat * Math.PI / 180) * Math.Pow(Math.Sin(dlon / 2), 2);
                metres += (long)Math.Round(2 * 6371000 * Math.Asin(Math.Sqrt(h)));
                if (a.speed > 0 || b.speed > 0)
                    moving += DateTime.ParseExact(b.moment, "yyyyMMddHHmmss", CultureInfo.InvariantCulture).Subtract(DateTime.ParseExact(a.moment, "yyyyMMddHHmmss", CultureInfo.InvariantCulture)).TotalSeconds;
            }
            return metres;
        }
    }
}
