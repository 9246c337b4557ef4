// Stand-in for the central store's pages (/gps/central/ on 203.0.113.10 and 203.0.113.14, site
// central): they read and change the same MariaDB database that the _centrale windows use
// (stubs/central/schema.sql, its socket named by SELNODEX_DB), so a change made through a page
// shows in the windows' lists. The program writes a row itself and then posts the same change:
// the pages take the repeat without a second row. Uploaded files are kept under
// data/central/gps/central/upload/<updir>/ and served back from there as they stand.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace StandIn
{
    public partial class Endpoints
    {
        /// <summary>An open connection to the central store, at the socket SELNODEX_DB names.</summary>
        private static MySqlConnection Central()
        {
            var connection = new MySqlConnection("Server=" + Environment.GetEnvironmentVariable("SELNODEX_DB")
                + ";Database=selnodex;User ID=selnodex;Password=selnodex");
            connection.Open();
            return connection;
        }

        /// <summary>Runs a statement whose values are @p0, @p1, ...; the rows it changed.</summary>
        public static int Execute(string sql, params object[] values)
        {
            using (MySqlConnection connection = Central())
            using (MySqlCommand command = Command(connection, sql, values))
                return command.ExecuteNonQuery();
        }

        /// <summary>The rows a query (values @p0, @p1, ...) answers, each column as text.</summary>
        public static List<string[]> Query(string sql, params object[] values)
        {
            var rows = new List<string[]>();
            using (MySqlConnection connection = Central())
            using (MySqlCommand command = Command(connection, sql, values))
            using (MySqlDataReader reader = command.ExecuteReader())
                while (reader.Read())
                    rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => reader.IsDBNull(i) ? "" : Convert.ToString(reader.GetValue(i))).ToArray());
            return rows;
        }

        private static MySqlCommand Command(MySqlConnection connection, string sql, object[] values)
        {
            var command = new MySqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
            return command;
        }

        // upload.php?updir= : the file of a multipart body (part name="file"; filename="<name>"),
        // kept as upload/<updir>/<name> beside this page.
        [Page("central /gps/central/upload.php")]
        private string Upload(Dictionary<string, string> q)
        {
            Encoding bytes = Encoding.GetEncoding("ISO-8859-1");
            string body = bytes.GetString(Body);
            int line = body.IndexOf("\r\n");
            int head = line < 0 ? -1 : body.IndexOf("\r\n\r\n", line);
            if (head < 0) return Html("Eroare: nu s-a trimis nici un fisier");
            string name = Path.GetFileName(Regex.Match(body.Substring(line, head - line), "filename=\"([^\"]*)\"").Groups[1].Value.Replace('\\', '/'));
            string folder = Path.GetFileName(Get(q, "updir"));
            if (name == "" || folder == "") return Html("Eroare: lipseste numele fisierului sau directorul");
            int end = body.IndexOf("\r\n" + body.Substring(0, line), head + 4);
            string dir = UploadDir(folder);
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, name), bytes.GetBytes(body.Substring(head + 4, (end < 0 ? body.Length : end) - head - 4)));
            return Html("OK");
        }

        // The columns of a point, in the order of addclient's and editclient's datele.
        private static readonly string[] PointColumns = "denumire,harta,adresa,x,y,d,t,detalii,tip,lat,lon,P1,P2,P3,P4,P5,P6,P7,P8,P9,P10".Split(',');

        /// <summary>The 21 values of datele (joined by ~,~, spaces sent as __), or null.</summary>
        private static object[] Datele(Dictionary<string, string> q)
        {
            string[] values = Get(q, "datele").Split(new[] { "~,~" }, StringSplitOptions.None);
            return values.Length == PointColumns.Length ? values.Select(v => (object)v.Replace("__", " ")).ToArray() : null;
        }

        // addclient.php (user, pass, firma, datele): the firm's point, made by that user, unless
        // the firm has a point of that name already.
        [Page("central /gps/central/addclient.php")]
        private string AddClient(Dictionary<string, string> q)
        {
            object[] point = Datele(q);
            if (point == null) return "Eroare: datele nu au " + PointColumns.Length + " valori";
            string up = Get(q, "user") + "," + Get(q, "pass");
            Execute("insert ignore into clienti (" + string.Join(",", PointColumns) + ",up,firma,lastmod,drepturi,programe,REZ1,REZ2,REZ3,REZ4,REZ5) values ("
                + string.Join(",", PointColumns.Select((c, i) => "@p" + i)) + ",@p21,@p22,now(),@p23,'','','','','','')",
                point.Concat(new object[] { up, Get(q, "firma"), "~" + up + "~" }).ToArray());
            return "OK";
        }

        // editclient.php (user, pass, firma, oldname, datele): the point named oldname takes the
        // values of datele.
        [Page("central /gps/central/editclient.php")]
        private string EditClient(Dictionary<string, string> q)
        {
            object[] point = Datele(q);
            if (point == null) return "Eroare: datele nu au " + PointColumns.Length + " valori";
            Execute("update clienti set " + string.Join(",", PointColumns.Select((c, i) => c + "=@p" + i)) + ",up=@p21,lastmod=now() where firma=@p22 and denumire=@p23",
                point.Concat(new object[] { Get(q, "user") + "," + Get(q, "pass"), Get(q, "firma"), Get(q, "oldname") }).ToArray());
            return Query("select 1 from clienti where firma=@p0 and denumire=@p1", Get(q, "firma"), point[0]).Count > 0 ? "OK" : "Eroare: punctul " + Get(q, "oldname") + " nu exista";
        }

        // delclient.php (client, firma)
        [Page("central /gps/central/delclient.php")]
        private string DelClient(Dictionary<string, string> q)
        {
            Execute("delete from clienti where firma=@p0 and denumire=@p1", Get(q, "firma"), Get(q, "client"));
            return "OK";
        }

        // addtip.php, deltip.php (name, cod, firma); edittip.php (+ oldname, oldcod) renames the
        // type of the firm's points too.
        [Page("central /gps/central/addtip.php")]
        private string AddTip(Dictionary<string, string> q)
        {
            Execute("insert ignore into puncte_definite (firma,denumire,cod_imagine) values (@p0,@p1,@p2)", Get(q, "firma"), Get(q, "name"), Get(q, "cod"));
            return "OK";
        }

        [Page("central /gps/central/deltip.php")]
        private string DelTip(Dictionary<string, string> q)
        {
            Execute("delete from puncte_definite where firma=@p0 and denumire=@p1 and cod_imagine=@p2", Get(q, "firma"), Get(q, "name"), Get(q, "cod"));
            return "OK";
        }

        [Page("central /gps/central/edittip.php")]
        private string EditTip(Dictionary<string, string> q)
        {
            Execute("update puncte_definite set denumire=@p1,cod_imagine=@p2 where firma=@p0 and denumire=@p3 and cod_imagine=@p4",
                Get(q, "firma"), Get(q, "name"), Get(q, "cod"), Get(q, "oldname"), Get(q, "oldcod"));
            Execute("update clienti set tip=@p1 where firma=@p0 and tip=@p2", Get(q, "firma"), Get(q, "name"), Get(q, "oldname"));
            return "OK";
        }

        // addprop.php, editprop.php (numar P1..P10, denumire, tip, firma); delprop.php (numar, firma)
        [Page("central /gps/central/addprop.php")]
        private string AddProp(Dictionary<string, string> q)
        {
            Execute("insert ignore into proprietati (firma,numar,denumire,tip) values (@p0,@p1,@p2,@p3)", Get(q, "firma"), Get(q, "numar"), Get(q, "denumire"), Get(q, "tip"));
            return "OK";
        }

        [Page("central /gps/central/editprop.php")]
        private string EditProp(Dictionary<string, string> q)
        {
            Execute("update proprietati set denumire=@p2,tip=@p3 where firma=@p0 and numar=@p1", Get(q, "firma"), Get(q, "numar"), Get(q, "denumire"), Get(q, "tip"));
            return "OK";
        }

        [Page("central /gps/central/delprop.php")]
        private string DelProp(Dictionary<string, string> q)
        {
            Execute("delete from proprietati where firma=@p0 and numar=@p1", Get(q, "firma"), Get(q, "numar"));
            return "OK";
        }

        // getidzona.php (nume, harta, firma): (id,tip) of the firm's geofence on that map, (0,0)
        // when it has none.
        [Page("central /gps/central/getidzona.php")]
        private string GetIdZona(Dictionary<string, string> q)
        {
            string[] zone = Query("select id,tip from geozone where firma=@p0 and denumire=@p1 and harta=@p2", Get(q, "firma"), Get(q, "nume"), Get(q, "harta")).FirstOrDefault();
            return zone == null ? "(0,0)" : "(" + zone[0] + "," + zone[1] + ")";
        }

        // addgeof.php (nume, harta, firma, user, pass, tip 0 area, 1 line): (id) of the new
        // geofence, whose files then come through upload.php?updir=geozone as <id>.<ext>.
        [Page("central /gps/central/addgeof.php")]
        private string AddGeof(Dictionary<string, string> q)
        {
            Execute("insert ignore into geozone (firma,denumire,harta,tip) values (@p0,@p1,@p2,@p3)", Get(q, "firma"), Get(q, "nume"), Get(q, "harta"), Get(q, "tip") == "1" ? 1 : 0);
            string answer = GetIdZona(q);
            return answer == "(0,0)" ? "Eroare: firma are deja geofence-ul " + Get(q, "nume") + " pe alta harta" : answer.Split(',')[0] + ")";
        }

        // updgeof.php (idz, oldtip, newtip): an area becomes a line or the other way round.
        [Page("central /gps/central/updgeof.php")]
        private string UpdGeof(Dictionary<string, string> q)
        {
            Execute("update geozone set tip=@p2 where id=@p0 and tip=@p1", Get(q, "idz"), Get(q, "oldtip"), Get(q, "newtip"));
            return "OK";
        }

        // delgeozona.php (idz): R:DA when the geofence and its uploaded files are gone, R:NU when
        // there was none.
        [Page("central /gps/central/delgeozona.php")]
        private string DelGeozona(Dictionary<string, string> q)
        {
            if (Execute("delete from geozone where id=@p0", Get(q, "idz")) == 0) return "R:NU";
            string dir = UploadDir("geozone");
            if (Directory.Exists(dir))
                foreach (string file in Directory.GetFiles(dir, Path.GetFileName(Get(q, "idz")) + ".*")) File.Delete(file);
            return "R:DA";
        }

        // vergeof.php (firma, geof): R:DA when the firm has a geofence of that name, else R:NU.
        [Page("central /gps/central/vergeof.php")]
        private string VerGeof(Dictionary<string, string> q)
        {
            return Query("select 1 from geozone where firma=@p0 and denumire=@p1", Get(q, "firma"), Get(q, "geof")).Count > 0 ? "R:DA" : "R:NU";
        }

        // rengeof.php (firma, oldgeof, newgeof): R:DA once renamed, R:NU when there is no such
        // geofence or the new name is taken.
        [Page("central /gps/central/rengeof.php")]
        private string RenGeof(Dictionary<string, string> q)
        {
            return Execute("update ignore geozone set denumire=@p2 where firma=@p0 and denumire=@p1", Get(q, "firma"), Get(q, "oldgeof"), Get(q, "newgeof")) > 0 ? "R:DA" : "R:NU";
        }
    }
}
