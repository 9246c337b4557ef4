// Stand-in pages of the main window (part of Endpoints): the tracking colours of the cars, kept
// in the colours column of data/flota/masini.txt, and the car list that the map page's route and
// report messages ask for (voiture.php).
using System.Collections.Generic;
using System.Linq;

namespace StandIn
{
    public partial class Endpoints
    {
        // trcarcol.php (POST user, pass): "car,colours;" per car of the user's firm, the colours as
        // culoare(#text~#back~#list) or empty; nothing for a wrong login.
        [Page("server /gps/trcarcol.php")]
        private string TrCarCol(Dictionary<string, string> q)
        {
            string[] user = User(Get(q, "user"), Get(q, "pass"));
            if (user == null) return "";
            return string.Concat(Flota("masini").Where(c => c[1] == user[3]).Select(c => c[0] + "," + Pad(c, 6)[5] + ";"));
        }

        // setcarcol.php (POST car, cul): keeps the car's colours; "OK", or "Eroare: ..." for an
        // unknown car.
        [Page("server /gps/setcarcol.php")]
        private string SetCarCol(Dictionary<string, string> q)
        {
            string car = Get(q, "car");
            return Change("masini", 6, c => c[0] == car, c => c[5] = Get(q, "cul")) ? "OK" : "Eroare: masina " + car + " nu exista";
        }

        // voiture.php?Id_user=&Id_grup=&Id_subgrup=&nr_masina= : the cars of the user's firm, only
        // the named car when nr_masina is given, else only those of the subgroup, else of the group
        // (0 or empty means not given); one "car<>table<br>" each, the table being the car's name
        // in lower case without dashes.
        [Page("server /gps/voiture.php")]
        private string Voiture(Dictionary<string, string> q)
        {
            string[] user = Flota("utilizatori").FirstOrDefault(u => u[0] == Get(q, "Id_user"));
            if (user == null) return Html("");
            IEnumerable<string> cars = Cars(user[3]).Select(c => c[0]);
            string car = Get(q, "nr_masina"), subgroup = Get(q, "Id_subgrup"), group = Get(q, "Id_grup");
            if (car != "" && car != "0")
                cars = cars.Where(c => c == car);
            else if (subgroup != "" && subgroup != "0")
                cars = cars.Where(c => Flota("subgrupuri_masini").Any(p => p[0] == subgroup && p[1] == c));
            else if (group != "" && group != "0")
                cars = cars.Where(c => Flota("subgrupuri_masini").Any(p => p[1] == c
                    && Flota("grupuri_subgrupuri").Any(g => g[0] == group && g[1] == p[0])));
            return Html(string.Concat(cars.Select(c => c + "<>" + c.Replace("-", "").ToLower() + "<br>")));
        }
    }
}
