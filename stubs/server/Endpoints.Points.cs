// Stand-in for the address lookups of the points windows (adresa and its callers): the tracking
// server's localities and streets of a county, and the vendor's locality coordinates, answered
// from data/adrese/localitati.txt and strazi.txt as plain text. An unknown county or locality
// answers "Errors: ...", as the callers expect a failed lookup to.
using System.Collections.Generic;
using System.Linq;

namespace StandIn
{
    public partial class Endpoints
    {
        // codloco.php?judet= : the county's localities joined by <>.
        [Page("server /gps/codloco.php")]
        private string Codloco(Dictionary<string, string> q)
        {
            var places = Localities(Get(q, "judet"));
            return places.Count == 0 ? "Errors: judetul " + Get(q, "judet") + " nu exista" : string.Join("<>", places.Select(p => p[1]));
        }

        // coordloco.php?judet= : locality~lat~lon for each locality of the county, joined by <>.
        [Page("vendor /demo/coordloco.php")]
        private string Coordloco(Dictionary<string, string> q)
        {
            var places = Localities(Get(q, "judet"));
            return places.Count == 0 ? "Errors: judetul " + Get(q, "judet") + " nu exista" : string.Join("<>", places.Select(p => p[1] + "~" + p[2] + "~" + p[3]));
        }

        // codstreet.php?judet=&localitate= : street text~postal code for each street record of the
        // locality, joined by <>, the records of one street (its text cut before nr. or bl.) together.
        [Page("server /gps/codstreet.php")]
        private string Codstreet(Dictionary<string, string> q)
        {
            var streets = Rows("adrese/strazi.txt").Where(r => r[0] == Get(q, "judet") && r[1] == Get(q, "localitate")).ToList();
            if (streets.Count == 0) return "Errors: localitatea " + Get(q, "localitate") + " din judetul " + Get(q, "judet") + " nu exista";
            return string.Join("<>", streets.GroupBy(r => StreetName(r[2])).SelectMany(g => g).Select(r => r[2] + "~" + r[3]));
        }

        private List<string[]> Localities(string county)
        {
            return Rows("adrese/localitati.txt").Where(r => r[0] == county).ToList();
        }

        private static string StreetName(string text)
        {
            int cut = text.ToLower().IndexOf("nr.");
            if (cut < 0) cut = text.ToLower().IndexOf("bl.");
            return (cut < 0 ? text : text.Substring(0, cut)).Trim();
        }
    }
}
