// Stand-in for the central store's pages of point groups, programs, their templates and the
// route-sheet templates (TFP) and day route sheets (FP), which point_groups_centrale and
// Programe_centrale call on 203.0.113.10 (site central). The names and ids are rows of the
// central MariaDB database (tables grupuri, tgrupuri, programe, tprograme, tfp of
// stubs/central/schema.sql); the files come through upload.php as upload/<table>/<id>.txt (a day
// route sheet as upload/fp/<yyyy-MM-dd>.txt) and are served back from there.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace StandIn
{
    public partial class Endpoints
    {
        // getid<kind>.php (nume, firma): (id) of the firm's row of that name, (0) when it has none.
        private string IdOf(string table, Dictionary<string, string> q)
        {
            List<string[]> rows = Query("select id from " + table + " where firma=@p0 and denumire=@p1", Get(q, "firma"), Get(q, "nume"));
            return "(" + (rows.Count > 0 ? rows[0][0] : "0") + ")";
        }

        // add<kind>.php (nume, firma, user, pass): (id) of the new row once the user is one of
        // the firm's; a name the firm has already keeps its row.
        private string Add(string table, Dictionary<string, string> q)
        {
            string[] user = User(Get(q, "user"), Get(q, "pass"));
            if (user == null || !Flota("firme").Any(f => f[0] == user[3] && f[1] == Get(q, "firma"))) return "Eroare: utilizatorul nu este al firmei";
            if (Get(q, "nume") == "") return "Eroare: lipseste numele";
            Execute("insert ignore into " + table + " (firma,denumire) values (@p0,@p1)", Get(q, "firma"), Get(q, "nume"));
            return IdOf(table, q);
        }

        // del<kind>.php (the id): R:DA once the row and its file are gone, R:NU when there was none.
        private string Delete(string table, string id)
        {
            if (Execute("delete from " + table + " where id=@p0", id) == 0) return "R:NU";
            string file = Path.Combine(UploadDir(table), Path.GetFileName(id) + ".txt");
            if (File.Exists(file)) File.Delete(file);
            return "R:DA";
        }

        [Page("central /gps/central/getidgrup.php")]
        private string GetIdGrup(Dictionary<string, string> q) => IdOf("grupuri", q);
        [Page("central /gps/central/getidtgrup.php")]
        private string GetIdTgrup(Dictionary<string, string> q) => IdOf("tgrupuri", q);
        [Page("central /gps/central/getidprog.php")]
        private string GetIdProg(Dictionary<string, string> q) => IdOf("programe", q);
        [Page("central /gps/central/getidtprog.php")]
        private string GetIdTprog(Dictionary<string, string> q) => IdOf("tprograme", q);
        [Page("central /gps/central/getidtfp.php")]
        private string GetIdTfp(Dictionary<string, string> q) => IdOf("tfp", q);

        [Page("central /gps/central/addgrup.php")]
        private string AddGrup(Dictionary<string, string> q) => Add("grupuri", q);
        [Page("central /gps/central/addtgrup.php")]
        private string AddTgrup(Dictionary<string, string> q) => Add("tgrupuri", q);
        [Page("central /gps/central/addprog.php")]
        private string AddProg(Dictionary<string, string> q) => Add("programe", q);
        [Page("central /gps/central/addtprog.php")]
        private string AddTprog(Dictionary<string, string> q) => Add("tprograme", q);
        [Page("central /gps/central/addtfp.php")]
        private string AddTfp(Dictionary<string, string> q) => Add("tfp", q);

        [Page("central /gps/central/delgrup.php")]
        private string DelGrup(Dictionary<string, string> q) => Delete("grupuri", Get(q, "idg"));
        [Page("central /gps/central/deltgrup.php")]
        private string DelTgrup(Dictionary<string, string> q) => Delete("tgrupuri", Get(q, "idg"));
        [Page("central /gps/central/delprog.php")]
        private string DelProg(Dictionary<string, string> q) => Delete("programe", Get(q, "idp"));
        [Page("central /gps/central/deltprog.php")]
        private string DelTprog(Dictionary<string, string> q) => Delete("tprograme", Get(q, "idp"));
        [Page("central /gps/central/deltfp.php")]
        private string DelTfp(Dictionary<string, string> q) => Delete("tfp", Get(q, "idfp"));

        // delfp.php (fp = yyyy-MM-dd): R:DA once the day's route sheet is gone, R:NU when there was none.
        [Page("central /gps/central/delfp.php")]
        private string DelFp(Dictionary<string, string> q)
        {
            string file = Path.Combine(UploadDir("fp"), Path.GetFileName(Get(q, "fp")) + ".txt");
            if (!File.Exists(file)) return "R:NU";
            File.Delete(file);
            return "R:DA";
        }
    }
}
