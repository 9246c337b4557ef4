/*
 * Relabels this form by swapping exact control, menu item and list-view column texts, with old/new
 * pairs read from tab-separated files in the config folder under the current directory; it also
 * translates single strings from another such file. setlanguage picks two columns of meniu.txt and
 * passes each line's pair to ProcessControls, which walks the control tree and hands menus to
 * SetToolStripItems. ProcessDirectory walks a folder tree and appends semicolon-joined results to
 * the shared georeze and georezeh fields. postPage sends a form-encoded request and returns the
 * reply or an HTML error text, which getidgrup and getidtgrup parse for the text inside
 * parentheses.
 */
#nullable enable

using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;

namespace SELNODEX
{
    public partial class point_groups_centrale : Form
    {
        /// <summary>
        /// Depth-first, replaces any text exactly equal to oldt (case-sensitive) with newt on ctrl,
        /// its descendants, MenuStrip items and ListView column headers. Menu items and column
        /// headers are not in Controls, so they need the separate branches below.
        /// </summary>
        public void ProcessControls(System.Windows.Forms.Control ctrl, string oldt, string newt)
        {
            if (ctrl.Text == oldt) { ctrl.Text = newt; }
            foreach (System.Windows.Forms.Control t in ctrl.Controls)
            {
                if (t.Text == oldt) { t.Text = newt; }
                // The check uses the lowercased full type name, so a derived class is handled only
                // if its own type name contains the word.
                if (t.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    SetToolStripItems(((MenuStrip)t).Items, oldt, newt);
                }
                if (t.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader clh in ((ListView)t).Columns)
                    {
                        if (clh.Text == oldt)
                        {
                            clh.Text = newt;
                        }
                    }
                }

                // Recursing into every child reaches controls nested in panels, group boxes and
                // tab pages. A child's text is tested again at the top of that call, which finds
                // nothing once it has been replaced, unless newt equals oldt.
                ProcessControls(t, oldt, newt);
            }
        }

        /// <summary>
        /// Walks menu items depth-first. Entries that are not ToolStripMenuItem, such as
        /// separators, are skipped along with any items below them. An exception stops only this
        /// collection's loop and is shown in a message box; the caller's walk continues.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {

            try
            {
                foreach (object b in dropDownItems)
                {
                    ToolStripMenuItem i_dropDownItem = b as ToolStripMenuItem;
                    if (i_dropDownItem != null)
                    {
                        if (i_dropDownItem.Text == oldt) { i_dropDownItem.Text = newt; }
                        if (i_dropDownItem.HasDropDownItems) SetToolStripItems(i_dropDownItem.DropDownItems, oldt, newt);
                    }
                }
            }
            catch (Exception ep)
            {
                MessageBox.Show(ep.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Looks up textul in config/webmen.txt. Column 0 of each tab-separated line is the key,
        /// compared without case, and column indlim holds the translation. With indlim 0 or below,
        /// a missing file, a matching line with fewer than indlim+1 columns, or no matching line,
        /// the input is returned unchanged.
        /// </summary>
        internal string setpagelang(string textul, int indlim)
        {
            string textul_tradus = textul;
            if (indlim > 0)
            {
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "webmen.txt"))
                {
                    StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "webmen.txt");
                    string? s = null;
                    string[] ps = null;
                    while ((s = sr.ReadLine()) != null)
                    {
                        ps = s.Split('\t');
                        // Split always returns at least one element, so ps[0] exists even for an
                        // empty line.
                        if (textul.ToLower() == ps[0].ToLower())
                        {
                            if (ps.Length > indlim) textul_tradus = ps[indlim];
                            // The first matching line ends the search even when it lacks column
                            // indlim. For "key\tA\tB", indlim 2 gives "B", while indlim 3 leaves
                            // textul unchanged.
                            break;
                        }
                    }
                    sr.Close();
                }
            }
            return textul_tradus;
        }
        /// <summary>
        /// With tip 0, the language is read from the "Limbaj:" line of setari_curente.txt and the
        /// form is translated from the Romanian labels. With any other tip, the form is relabelled
        /// directly from the oldL column to the newL column. In both cases a meniu.txt line with
        /// fewer than index+4 tab-separated columns is skipped.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0)
            {
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
                    string? s = null;

                    while ((s = sr.ReadLine()) != null)
                    {
                        // Length above 8 needs at least two characters after "Limbaj:". "Limbaj:
                        // xy" passes and yields "xy"; "Limbaj:x" is ignored. The loop keeps
                        // reading, so a later Limbaj: line sets limbaj again and reruns the
                        // translation.
                        if (s.IndexOf("Limbaj:") == 0 && s.Length > 8)
                        {
                            // limbaj is a field, so the chosen name stays available to the rest of
                            // the form after this call.
                            limbaj = s.Substring(7).Trim().Trim('\t');
                            // For "romana" nothing is relabelled and index_limbaj is not looked
                            // up.
                            if (limbaj != "romana")
                            {
                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                                {
                                    StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                                    string? s1 = null;
                                    string[] ps = null;
                                    while ((s1 = sr1.ReadLine()) != null)
                                    {
                                        ps = s1.Split('\t');
                                        // limbaje.txt rows hold a number in column 0 and a
                                        // language name in column 1. A non-numeric number makes
                                        // int.Parse throw, which this method does not catch.
                                        if (ps.Length > 1 && ps[1] == limbaj)
                                        {
                                            // If no row matches, index_limbaj keeps whatever value
                                            // it had before, because it is not reset here.
                                            index_limbaj = int.Parse(ps[0]);
                                            break;
                                        }
                                    }
                                    sr1.Close();
                                }

                                if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                                {
                                    StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                                    string? s1 = null;
                                    string[] ps = null;
                                    while ((s1 = sr1.ReadLine()) != null)
                                    {
                                        ps = s1.Split('\t');
                                        // Column 3 holds the text to find and column
                                        // index_limbaj+3 the replacement. With index_limbaj 2, a
                                        // line needs at least 6 columns and swaps ps[3] for ps[5].
                                        // Each line triggers a full pass over the form, in file
                                        // order.
                                        if (ps.Length > index_limbaj + 3) ProcessControls(this, ps[3], ps[index_limbaj + 3]);
                                    }
                                    sr1.Close();
                                }
                            }

                        }

                    }
                    sr.Close();
                }

            }
            else
            {
                // Equal names leave the form unchanged and skip all file reads.
                if (oldL != newL && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                {
                    StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                    string? s1 = null;
                    string[] ps = null;
                    int indl = -1, indn = -1;
                    while ((s1 = sr1.ReadLine()) != null)
                    {
                        ps = s1.Split('\t');
                        // Because of the else, a row naming oldL never sets indn. Without a break,
                        // the last matching row wins for each name.
                        if (ps.Length > 1 && ps[1] == oldL)
                        {
                            indl = int.Parse(ps[0]);
                        }
                        else
                        {
                            if (ps.Length > 1 && ps[1] == newL)
                            {

                                indn = int.Parse(ps[0]);
                            }
                        }
                    }
                    sr1.Close();

                    // Both indexes start at -1, so an unknown name skips meniu.txt. Index 0 is
                    // accepted here and maps to column 3, unlike the tip 0 path, which needs a
                    // positive index.
                    if (indl >= 0 && indn >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                    {
                        StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                        string? s = null;
                        string[] ps1 = null;

                        while ((s = sr.ReadLine()) != null)
                        {

                            ps1 = s.Split('\t');

                            // With indl 0 and indn 2, a line needs more than 5 columns and swaps
                            // ps1[3] for ps1[5]. Lines run in order, so a replacement made by one
                            // line can be matched as oldt by a later line.
                            if (ps1.Length > Math.Max(indl, indn) + 3) ProcessControls(this, ps1[indl + 3], ps1[indn + 3]);


                        }
                        sr.Close();

                    }
                }
            }
        }

        /// <summary>
        /// Scans targetDirectory and then each subdirectory, depth-first. For tip "FP" it reads
        /// *.mas files and keeps those with a line whose second tab column is "FP". This
        /// directory's results are appended to georeze and georezeh before recursing, so parent
        /// entries come first. An unrecognised tip enumerates files but adds nothing.
        /// </summary>
        public void ProcessDirectory(string targetDirectory, string tip, string masina)
        {
            string fp = "", punctef = "";
            // Process the list of files found in the directory.
            DirectoryInfo topDir = new DirectoryInfo(targetDirectory);
            foreach (FileInfo f in topDir.GetFiles("*." + (tip == "FP" ? "mas" : tip)))
            {
                switch (tip)
                {
                    case "mas":

                        bool find = false;
                        StreamReader sr = File.OpenText(Convert.ToString(f.Directory) + Path.DirectorySeparatorChar + f.Name);
                        string? s = null;

                        while ((s = sr.ReadLine()) != null)
                        {
                            // Compares the first tab column with masina, ignoring case and
                            // hyphens, so "AB-12" matches "ab12".
                            if (s.Split('\t')[0].Replace("-", "").ToLower() == masina.Replace("-", "").ToLower())
                            {
                                // Records the .tif path with the same base name. The .tif file's
                                // existence is not checked.
                                fp = fp + (fp.Length > 0 ? ";" : "") + Convert.ToString(f.Directory) + Path.DirectorySeparatorChar + f.Name.Replace(".mas", ".tif");
                                find = true;
                                break;

                            }

                        }
                        sr.Close();

                        if (find)
                        {
                            // Reads the first line of the companion .txt file and keeps the text
                            // after its last ';', or the whole line if it has none. A missing or
                            // empty .txt file throws, which ends the whole walk.
                            sr = File.OpenText(Convert.ToString(f.Directory) + Path.DirectorySeparatorChar + f.Name.Replace(".mas", ".txt"));
                            s = sr.ReadLine();
                            s = s.Substring(s.LastIndexOf(";") + 1);
                            // fp and punctef both grow only when find is true, so their entries
                            // stay paired file by file.
                            punctef = punctef + (punctef.Length > 0 ? ";" : "") + s;
                            sr.Close();

                        }
                        break;
                    case "FP":
                        StreamReader sr1 = File.OpenText(Convert.ToString(f.Directory) + Path.DirectorySeparatorChar + f.Name);
                        string? s1 = null;
                        find = false;
                        while ((s1 = sr1.ReadLine()) != null)
                        {

                            if (s1.Split('\t').Length > 1 && s1.Split('\t')[1] == "FP")
                            {
                                fp = fp + (fp.Length > 0 ? ";" : "") + Convert.ToString(f.Directory) + Path.DirectorySeparatorChar + f.Name;
                                find = true;
                                break;
                            }
                        }
                        sr1.Close();
                        if (find)
                        {
                            string punctegps = "";
                            // sr and s are the variables declared in the "mas" section, which
                            // share the switch block's scope. The same file is reread to collect
                            // every line that has no tab.
                            sr = File.OpenText(Convert.ToString(f.Directory) + Path.DirectorySeparatorChar + f.Name);
                            while ((s = sr.ReadLine()) != null)
                                if (s.Split('\t').Length == 1)
                                {
                                    // An empty line also counts as a one-column line, so "p1", "",
                                    // "p2" become "p1,,p2".
                                    punctegps = punctegps + (punctegps.Length > 0 ? "," : "") + s.Split('\t')[0];
                                }
                            sr.Close();
                            // "~" keeps a placeholder entry when no such line exists, so punctef
                            // still lines up with fp.
                            punctef = punctef + (punctef.Length > 0 ? ";" : "") + (punctegps.Length > 0 ? punctegps : "~");
                        }


                        break;
                    case "tif":
                        // Stores the last folder name, a tab, and the file name without ".tif". A
                        // folder ending in "a" holding "b.tif" gives "a\tb". No punctef entry is
                        // added for tif.
                        fp = fp + (fp.Length > 0 ? ";" : "") + Convert.ToString(f.Directory).Substring(Convert.ToString(f.Directory).LastIndexOf(Path.DirectorySeparatorChar) + 1) + "\t" + f.Name.Replace(".tif", "");
                        break;
                }

            }
            // Each directory adds at most one semicolon-joined group to each field, and only when
            // it found something.
            if (fp.Length > 0) georeze = georeze + (georeze.Length > 0 ? ";" : "") + fp;
            if (punctef.Length > 0) georezeh = georezeh + (georezeh.Length > 0 ? ";" : "") + punctef;

            string[] subdirectoryEntries = Directory.GetDirectories(targetDirectory);
            // Recurse into subdirectories of this directory.
            foreach (string subdirectory in subdirectoryEntries) ProcessDirectory(subdirectory, tip, masina);
        }


        /// <summary>
        /// Posts the file at logpath/file to url with the given content-type header and returns the
        /// reply bytes decoded as UTF-8. Exceptions are not caught here and reach the caller.
        /// </summary>
        private string UploadFilesToRemoteUrl(string url, string file, string logpath)
        {

            using (WebClient webClient = new WebClient())
            {
                webClient.Headers.Add("Content-Type", "binary/octet-stream");
                var result = webClient.UploadFile(url, "POST", logpath + Path.DirectorySeparatorChar + file);
                var response = System.Text.Encoding.UTF8.GetString(result, 0, result.Length);

                webClient.Dispose();
                return response;
            }


        }

        /// <summary>
        /// With a null payload the request uses its default method and no body. Any exception,
        /// including an HTTP error status raised by GetResponse, becomes an HTML string whose fixed
        /// ending getidgrup and getidtgrup test for.
        /// </summary>
        public string postPage(string url, string payload)
        {
            System.Net.WebResponse? webResponse = null;
            string value = "";
            try
            {
                System.Net.WebRequest webRequest = System.Net.WebRequest.Create(url);
                webRequest.ContentType =
                  "application/x-www-form-urlencoded";

                StringBuilder output = new StringBuilder();

                char[] delimiterChars = { '?', '=', '&' };

                byte[] arrSend = null;
                if (payload != null)
                {
                    webRequest.Method = "POST";

                    // Each piece between '?', '=' and '&' is URL-encoded, and the delimiters
                    // themselves are kept raw. For example, "nume=a b&firma=x" is sent as
                    // "nume=a+b&firma=x". A piece is unescaped first, so a value escaped by its
                    // caller (Uri.EscapeDataString) may hold '&' and '=' and is sent once-encoded.
                    for (int i = 0; i < payload.Length; )
                    {
                        int j = payload.IndexOfAny(delimiterChars, i);
                        if (j == -1)
                        {
                            output.Append(System.Web.HttpUtility.UrlEncode(
                              Uri.UnescapeDataString(payload.Substring(i, payload.Length - i))));
                            break;
                        }
                        else
                        {
                            output.Append(System.Web.HttpUtility.UrlEncode(
                              Uri.UnescapeDataString(payload.Substring(i, j - i))));
                            output.Append(payload.Substring(j, 1));
                        }
                        i = j + 1;
                    }

                    arrSend = Encoding.UTF8.GetBytes(
                      output.ToString());
                    // UrlEncode output is ASCII, so the byte count equals the encoded character
                    // count.
                    webRequest.ContentLength = arrSend.Length;

                    System.IO.Stream sendStream =
                      webRequest.GetRequestStream();
                    sendStream.Write(arrSend, 0, arrSend.Length);
                    sendStream.Close();

                }
                else
                {
                    webRequest.ContentLength = 0;
                }

                webResponse = webRequest.GetResponse();
                System.IO.Stream resultStream =
              webResponse.GetResponseStream();
                // The reply is decoded as ASCII, so any byte above 127 comes out as '?'.
                System.Text.Encoding enc =
                  System.Text.Encoding.GetEncoding("ascii");

                System.IO.StreamReader
                  streamStreader = new System.IO.StreamReader(
                     resultStream, enc);

                char[] cbuffer = new char[256];
                // Reads in 256-character chunks until Read returns 0 at the end of the stream.
                int bytesRead = streamStreader.Read(
                  cbuffer, 0, 256);
                while (bytesRead > 0)
                {
                    string outputData = new string(cbuffer,
                      0, bytesRead);
                    value = value + outputData;
                    bytesRead = streamStreader.Read(
                      cbuffer, 0, 256);
                }
            }
            catch (System.Exception e)
            {
                // e.ToString() includes the exception type and stack trace ahead of the fixed
                // ending.
                value = "<html><body>\r\n" + e.ToString() +
                    "\r\nEroare de transmisie</body></html>";
            }
            finally
            {
                if (webResponse != null)
                {
                    webResponse.Close();
                }
            }
            // NUL characters are stripped from both ends of the reply.
            return value.Trim('\0');
        }


        /// <summary>
        /// Returns four entries: the id from the optional server pb[1] and its status, then the id
        /// from server_selnodex and its status. Status "1" means text was found between the first
        /// '(' and the first ')' after it. Status "0" means no such pair or an exception. Status
        /// "-1" means pb[1] is empty. An exception in either request resets all four entries to
        /// failure.
        /// </summary>
        internal string[] getidgrup(string dengrup)
        {
            string[] okhis = new string[4];
            try
            {

                // If pb[1] is null or pb has fewer than two entries, the catch marks all four
                // entries as failed.
                if (pb[1].Length > 0)
                {
                    // Escaping here lets a group name containing '&' or '=' survive postPage's
                    // splitting, where it is unescaped and sent once-encoded.
                    string reqhis = postPage(pb[1] + "/central/getidgrup.php", "nume=" + Uri.EscapeDataString(dengrup) + "&firma=" + Uri.EscapeDataString(firma));

                    // A reply "ok(42)" yields "42". IndexOf(")") finds the first ')' anywhere, so
                    // "x)(5)" fails even though a later pair exists.
                    if (!reqhis.EndsWith("\r\nEroare de transmisie</body></html>", StringComparison.Ordinal) && reqhis.IndexOf("(") >= 0 && reqhis.IndexOf(")") > reqhis.IndexOf("("))
                    {
                        okhis[0] = reqhis.Substring(reqhis.IndexOf("(") + 1, (reqhis.IndexOf(")") - reqhis.IndexOf("(") - 1));
                        okhis[1] = "1";
                    }
                    else
                    {
                        okhis[0] = "";
                        okhis[1] = "0";
                    }
                }
                else
                {
                    okhis[0] = "";
                    okhis[1] = "-1";
                }

                // The second server is queried whatever the first outcome was.
                string req = postPage(server_selnodex + "/central/getidgrup.php", "nume=" + Uri.EscapeDataString(dengrup) + "&firma=" + Uri.EscapeDataString(firma));

                if (!req.EndsWith("\r\nEroare de transmisie</body></html>", StringComparison.Ordinal) && req.IndexOf("(") >= 0 && req.IndexOf(")") > req.IndexOf("("))
                {
                     okhis[2] = req.Substring(req.IndexOf("(") + 1, (req.IndexOf(")") - req.IndexOf("(") - 1));
                     okhis[3] = "1";
                }
                else
                {
                    okhis[2] = "";
                    okhis[3] = "0";
                }


            }
            catch
            {
                okhis[0] = "";
                okhis[1] = "0";
                okhis[2] = "";
                okhis[3] = "0";
            }
            return okhis;
        }

        /// <summary>
        /// Follows the same steps as getidgrup but posts to getidtgrup.php, and returns the same
        /// four-entry layout and status codes: "1" found, "0" not found or exception, "-1" when
        /// pb[1] is empty.
        /// </summary>
        internal string[] getidtgrup(string dengrup)
        {
            string[] okhis = new string[4];
            try
            {

                if (pb[1].Length > 0)
                {
                    string reqhis = postPage(pb[1] + "/central/getidtgrup.php", "nume=" + Uri.EscapeDataString(dengrup) + "&firma=" + Uri.EscapeDataString(firma));

                    if (!reqhis.EndsWith("\r\nEroare de transmisie</body></html>", StringComparison.Ordinal) && reqhis.IndexOf("(") >= 0 && reqhis.IndexOf(")") > reqhis.IndexOf("("))
                    {
                        okhis[0] = reqhis.Substring(reqhis.IndexOf("(") + 1, (reqhis.IndexOf(")") - reqhis.IndexOf("(") - 1));
                        okhis[1] = "1";
                    }
                    else
                    {
                        okhis[0] = "";
                        okhis[1] = "0";
                    }
                }
                else
                {
                    okhis[0] = "";
                    okhis[1] = "-1";
                }

                string req = postPage(server_selnodex + "/central/getidtgrup.php", "nume=" + Uri.EscapeDataString(dengrup) + "&firma=" + Uri.EscapeDataString(firma));

                // For the server_selnodex reply, "ok(7)" gives entry 2 "7" and entry 3 "1", while
                // a reply without a '(' … ')' pair gives "" and "0".
                if (!req.EndsWith("\r\nEroare de transmisie</body></html>", StringComparison.Ordinal) && req.IndexOf("(") >= 0 && req.IndexOf(")") > req.IndexOf("("))
                {
                     okhis[2] = req.Substring(req.IndexOf("(") + 1, (req.IndexOf(")") - req.IndexOf("(") - 1));
                     okhis[3] = "1";
                }
                else
                {
                    okhis[2] = "";
                    okhis[3] = "0";
                }


            }
            catch
            {
                // Any exception, including one from the second request, overwrites an earlier
                // success on pb[1].
                okhis[0] = "";
                okhis[1] = "0";
                okhis[2] = "";
                okhis[3] = "0";
            }
            return okhis;
        }
    }
}
