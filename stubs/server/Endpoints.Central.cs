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
            string dir = Path.Combine(dataDir, "central", "gps", "central", "upload", folder);
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, name), bytes.GetBytes(body.Substring(head + 4, (end < 0 ? body.Length : end) - head - 4)));
            return Html("OK");
        }
    }
}
