// Stand-in pages of the tracking server for the dispatch windows (the Command center and its
// alarms): the dispatchers (data/flota/dispeceri.txt), the cars they watch (monitorizate.txt).
using System.Collections.Generic;
using System.Linq;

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

        /// <summary>The user's dispatcher row (id, user id, name), or null.</summary>
        private string[] Dispatcher(string[] user)
        {
            return user == null ? null : Flota("dispeceri").FirstOrDefault(d => d[1] == user[0]);
        }

        private IEnumerable<string[]> Monitored(string iddisp)
        {
            return Flota("monitorizate").Where(m => m[0] == iddisp).Select(m => Pad(m, 3));
        }
    }
}
