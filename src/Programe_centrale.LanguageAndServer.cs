/*
 * The form translates its own visible text and exchanges data with two central servers. At
 * startup, setlanguage reads the saved language from config/setari_curente.txt and maps its name
 * to a column index through limbaje.txt. It then passes every meniu.txt row to ProcessControls,
 * which walks the control tree, menu items and list view column headers. ProcessDirectory
 * recursively scans a folder tree and appends semicolon-joined results to the shared fields
 * georeze and georezeh, so callers must reset those fields first. postPage performs form-encoded
 * HTTP requests; the getid methods use it against pb[1] and server_selnodex and take the id from a
 * parenthesised reply, which selp_Click uses to download a template into temp_point_p.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Internet;
using System.Drawing.Drawing2D;
using System.Diagnostics;

namespace SELNODEX
{
    public partial class Programe_centrale : Form
    {
        /// <summary>
        /// Replaces the text of every control in the tree under ctrl whose text equals oldt
        /// exactly, with a case-sensitive comparison. Menu items and list view column headers are
        /// not part of Controls, so they are visited through their own collections.
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            // The root is checked here because the loop below only checks children; the recursive
            // call at the end checks each child again as a root, which changes nothing after the
            // first replacement.
            if (ctrl.Text == oldt) ctrl.Text = newt;
            foreach (Control c in ctrl.Controls)
            {
                if (c.Text == oldt) c.Text = newt;
                // The type is matched on its lowercased full type name, so only controls whose
                // class name contains the text are treated as menu strips.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                    SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    // Column headers are not child controls, so a ListView's headers would never
                    // be reached by the recursion alone.
                    foreach (ColumnHeader ch in ((ListView)c).Columns)
                    {
                        if (ch.Text == oldt) ch.Text = newt;
                    }
                }
                // Depth-first recursion, so the stack depth equals the nesting depth of the form's
                // containers.
                this.ProcessControls(c, oldt, newt);
            }
        }
        /// <summary>
        /// Renames matching ToolStripMenuItem entries and descends into their drop-downs;
        /// separators, text boxes and other non-menu-item entries are skipped by the 'as' cast. An
        /// exception is shown in a message box instead of being propagated, and the rest of that
        /// collection is then left unprocessed.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (var item in dropDownItems)
                {
                    ToolStripMenuItem ToolStripDropDownItem = item as ToolStripMenuItem;
                    if (ToolStripDropDownItem != null)
                    {
                        if (ToolStripDropDownItem.Text == oldt) ToolStripDropDownItem.Text = newt;
                        if (ToolStripDropDownItem.HasDropDownItems)
                        {
                            SetToolStripItems(ToolStripDropDownItem.DropDownItems, oldt, newt);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Looks up textul, ignoring case, in the first column of config/webmen.txt and returns
        /// column indlim. When indlim is 0 or less, the file is missing or no row matches, textul
        /// is returned unchanged, as it is when the matching row has fewer than indlim+1 columns.
        /// </summary>
        internal string setpagelang(string textul, int indlim)
        {
            string rez = textul;
            if (indlim > 0)
            {
                // The path is built from the current working directory, not from the executable's
                // folder, so it depends on where the process was started.
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "webmen.txt"))
                {
                    System.IO.StreamReader fisier = System.IO.File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "webmen.txt");
                    string line = null;
                    string[] strained = null;

                    while ((line = fisier.ReadLine()) != null)
                    {
                        strained = line.Split('\t');
                        // Both sides are lowercased, and the first matching row ends the scan, so
                        // later duplicate keys are never used.
                        if (textul.ToLower() == strained[0].ToLower())
                        {
                            // Example: the row "Home\tAcasa" with indlim 1 gives "Acasa"; with
                            // indlim 2 that row has only two columns and textul is kept.
                            if (strained.Length > indlim) rez = strained[indlim];
                            break;
                        }
                    }
                    fisier.Close();
                }
            }
            return (rez);
        }
        /// <summary>
        /// With tip 0, the language stored in the settings file is applied to the base texts. Any
        /// other tip switches the form from language oldL to newL by replacing each oldL text with
        /// its newL counterpart.
        /// </summary>
        internal void setlanguage(int tip, String oldL, string newL)
        {
            if (tip == 0)
            {
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    System.IO.StreamReader fisier = System.IO.File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
                    string line = null;
                    while ((line = fisier.ReadLine()) != null)
                    {
                        // The line must start with "Limbaj:" and be at least 9 characters long, so
                        // at least two characters must follow the 7-character prefix.
                        if (line.IndexOf("Limbaj:") == 0 && line.Length > 8)
                        {
                            // Example: "Limbaj:\tenglish" gives "english" after trimming. The
                            // shared field limbaj keeps this value for the rest of the form.
                            limbaj = line.Substring(7).Trim().Trim('\t');
                            // When the name is "romana", no file is read and the texts stay as
                            // they are.
                            if (limbaj != "romana")
                            {
                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                                {
                                    System.IO.StreamReader fisier1 = System.IO.File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                                    string line1 = null;
                                    string[] strained = null;
                                    while ((line1 = fisier1.ReadLine()) != null)
                                    {
                                        strained = line1.Split('\t');
                                        // limbaje.txt rows hold the numeric index in column 0 and
                                        // the language name in column 1. The comparison is exact
                                        // and case-sensitive, and the first match wins.
                                        // Int32.Parse throws on a non-numeric index.
                                        if (strained.Length > 1 && strained[1] == limbaj)
                                        {
                                            // If no row matches, index_limbaj keeps whatever value
                                            // it held before this call.
                                            index_limbaj = Int32.Parse(strained[0]);
                                            break;
                                        }

                                    }

                                    fisier1.Close();
                                }
                                // An index of 0 is skipped because column 3 would then be replaced
                                // by itself. Example: index_limbaj 2 reads column 5, so a row
                                // needs at least 6 columns.
                                if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                                {
                                    System.IO.StreamReader fisier1 = System.IO.File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                                    string line1 = null;
                                    string[] strained = null;
                                    // Rows are applied in file order. A later row whose base text
                                    // equals a translation already applied by an earlier row will
                                    // translate that control again.
                                    while ((line1 = fisier1.ReadLine()) != null)
                                    {
                                        strained = line1.Split('\t');
                                        // meniu.txt columns: translations start at column 3,
                                        // language index n lives in column n+3, and column 3 is the
                                        // base text. Rows with too few columns are skipped.
                                        if (strained.Length > index_limbaj + 3) this.ProcessControls(this, strained[3], strained[index_limbaj + 3]);
                                    }
                                    fisier1.Close();
                                }

                            }
                        }
                    }
                    // The scan does not stop at the first "Limbaj:" line, so each further matching
                    // line triggers another full translation pass.
                    fisier.Close();


                }

            }
            else
            {
                // Unlike the tip 0 branch, this one neither reads the settings file nor updates
                // limbaj or index_limbaj.
                if (oldL != newL)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                    {
                        System.IO.StreamReader fisier1 = System.IO.File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                        string line1 = null;
                        string[] strained = null;
                        // -1 marks an unknown language. Index 0 is accepted here, so switching
                        // back to the base text in column 3 works.
                        int oldind = -1, newind = -1;
                        while ((line1 = fisier1.ReadLine()) != null)
                        {
                            strained = line1.Split('\t');
                            // There is no break, so the last row naming each language wins. The
                            // else-if is safe because oldL and newL are already known to differ.
                            if (strained.Length > 1 && strained[1] == oldL)
                            {
                                oldind = Int32.Parse(strained[0]);
                            }
                            else if (strained.Length > 1 && strained[1] == newL)
                            {
                                newind = Int32.Parse(strained[0]);
                            }
                        }
                        fisier1.Close();
                        if (oldind >= 0 && newind >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                        {
                            System.IO.StreamReader fisier = System.IO.File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                            string line = null;
                            strained = null;

                            while ((line = fisier.ReadLine()) != null)
                            {
                                strained = line.Split('\t');
                                // Max guarantees that both columns exist. Example: oldind 0 and
                                // newind 2 replace column 3 text with column 5 text, and rows with
                                // fewer than 6 columns are skipped.
                                if (strained.Length > Math.Max(oldind, newind) + 3) this.ProcessControls(this, strained[oldind + 3], strained[newind + 3]);
                            }
                            fisier.Close();

                        }
                    }

                }
            }
        }
        /// <summary>
        /// tip "mas" and tip "FP" both scan *.mas files, and tip "tif" scans *.tif files. Results
        /// are appended, never reset, to georeze and georezeh, so repeated calls accumulate
        /// entries.
        /// </summary>
        public void ProcessDirectory(string targetDirectory, string tip, string masina)
        {
            string georeze1 = "", georezeh1 = "";
            // Process the list of files found in the directory.
            DirectoryInfo di = new DirectoryInfo(targetDirectory);

            //get all the files of a specific Windows directory
            foreach (FileInfo fileName in di.GetFiles("*." + (tip == "FP" ? "mas" : tip)))
            {
                bool ok;
                if (tip == "mas")
                {
                    //citire .mas pentru coordinatele masinii
                    ok = false;
                    System.IO.StreamReader fisier = System.IO.File.OpenText(Convert.ToString(fileName.Directory) + Path.DirectorySeparatorChar + fileName.Name);
                    string line = null;
                    while ((line = fisier.ReadLine()) != null)
                    {
                        // Only the first tab-separated column is compared, ignoring hyphens and
                        // case. Example: a line starting "AB-12\t" matches masina "ab12".
                        if (line.Split('\t')[0].Replace("-", "").ToLower() == masina.Replace("-", "").ToLower())
                        {
                            //georeferit
                            georeze1 = georeze1 + (georeze1.Length > 0 ? ";" : "") + Convert.ToString(fileName.Directory) + Path.DirectorySeparatorChar + fileName.Name.Replace(".mas", ".tif"); ok = true;
                            break;
                        }
                    }
                    fisier.Close();
                    if (ok)
                    {
                        // The sibling .txt file must exist, or File.OpenText throws and the
                        // exception reaches the caller. Only its first line is used.
                        fisier = System.IO.File.OpenText(Convert.ToString(fileName.Directory) + Path.DirectorySeparatorChar + fileName.Name.Replace(".mas", ".txt"));
                        line = fisier.ReadLine();
                        // The text after the last ';' is kept. With no ';', LastIndexOf returns
                        // -1, so the whole line is taken.
                        georezeh1 = georezeh1 + (georezeh1.Length > 0 ? ";" : "") + line.Substring(line.LastIndexOf(";") + 1);
                        fisier.Close();
                    }
                }
                else if (tip == "FP")
                {
                    //citire .mas pentru coordinatele masinii
                    ok = false;
                    System.IO.StreamReader fisier = System.IO.File.OpenText(Convert.ToString(fileName.Directory) + Path.DirectorySeparatorChar + fileName.Name);
                    string line = null;
                    while ((line = fisier.ReadLine()) != null)
                    {
                        // A file qualifies when any line has exactly "FP" in its second tab
                        // column; the .mas file path itself is recorded.
                        if (line.Split('\t').Length > 1 && line.Split('\t')[1] == "FP")
                        {
                            //georeferit
                            georeze1 = georeze1 + (georeze1.Length > 0 ? ";" : "") + Convert.ToString(fileName.Directory) + Path.DirectorySeparatorChar + fileName.Name; ok = true;
                            break;
                        }
                    }
                    fisier.Close();
                    if (ok)
                    {
                        string cont = "";
                        fisier = System.IO.File.OpenText(Convert.ToString(fileName.Directory) + Path.DirectorySeparatorChar + fileName.Name);
                        // Lines without a tab are joined with commas. Example: lines "A1",
                        // "B2\tFP", "C3" give "A1,C3".
                        while ((line = fisier.ReadLine()) != null)
                            if (line.Split('\t').Length == 1)
                                cont = cont + (cont.Length > 0 ? "," : "") + line.Split('\t')[0];
                        fisier.Close();
                        // "~" keeps one georezeh entry per qualifying file even when no
                        // single-column line exists, so the two lists stay aligned.
                        georezeh1 = georezeh1 + (georezeh1.Length > 0 ? ";" : "") + (cont.Length > 0 ? cont : "~");
                    }
                }
                else if (tip == "tif")
                {
                    //date imagine
                    georeze1 = georeze1 + (georeze1.Length > 0 ? ";" : "") + Convert.ToString(fileName.Directory).Substring(Convert.ToString(fileName.Directory).LastIndexOf(Path.DirectorySeparatorChar) + 1) + "\t" + fileName.Name.Replace(".tif", "");
                }
            }
            // The entries of one directory are appended as a group before its subdirectories are
            // visited, giving depth-first, parent-first order.
            if (georeze1.Length > 0)
                georeze = georeze + (georeze.Length > 0 ? ";" : "") + georeze1;
            if (georezeh1.Length > 0)
                georezeh = georezeh + (georezeh.Length > 0 ? ";" : "") + georezeh1;
            // Recurse into subdirectories of this directory.
            string[] subdirectoryEntries = Directory.GetDirectories(targetDirectory);
            foreach (string subdirectory in subdirectoryEntries)
                ProcessDirectory(subdirectory, tip, masina);

        }
        /// <summary>
        /// Posts the file at logpath/file to url and returns the server's response decoded as
        /// UTF-8. Network and file errors are not caught here.
        /// </summary>
        private string UploadFilesToRemoteUrl(string url, string file, string logpath)
        {
            System.Net.WebClient _WebClient = new System.Net.WebClient();
            _WebClient.Headers.Add("Content-Type", "binary/octet-stream");
            byte[] responseArray = _WebClient.UploadFile(url, "POST",
            logpath + Path.DirectorySeparatorChar + file);

            string slist = System.Text.Encoding.UTF8.GetString(responseArray, 0, responseArray.Length);
            return slist;
        }

        /// <summary>
        /// Sends payload to url as a form-encoded POST, or as a GET when payload is null, and
        /// returns the response body. On any failure it returns an HTML error text instead of
        /// throwing.
        /// </summary>
        public string postPage(string url, string payload)
        {
            System.Net.WebResponse webres = null;
            string rez = "";
            try
            {
                System.Net.WebRequest req = System.Net.WebRequest.Create(url);

                req.ContentType = "application/x-www-form-urlencoded";

                System.Text.StringBuilder encodedPayload = new System.Text.StringBuilder();

                // The payload is split at these delimiters. Each piece between them is
                // URL-encoded, and the delimiters are copied unchanged. Example: "nume=a
                // b&firma=x" becomes "nume=a+b&firma=x". An '=' or '&' inside a value is therefore
                // treated as a delimiter.
                char[] splitter = { '?', '=', '&' };

                byte[] arr = null;
                System.IO.Stream requestStream = null;
                System.Text.Encoding encoding = null;
                System.IO.StreamReader readStream = null;
                char[] cbuffer = null;
                int bytesRead;
                // An empty but non-null payload still produces a POST with a zero-length body.
                if (payload != null)
                {
                    req.Method = "POST";

                    int subStart = 0, subEnd;
                    while (subStart < payload.Length)
                    {
                        subEnd = payload.IndexOfAny(splitter, subStart);
                        if (subEnd == -1)
                        {
                            // No more characters to encode.
                            encodedPayload.Append(System.Web.HttpUtility.UrlEncode(payload.Substring(subStart, payload.Length - subStart)));
                            break;
                        }

                        // Encode one part of the payload and write out the char
                        // it stopped on.
                        encodedPayload.Append(System.Web.HttpUtility.UrlEncode(
                           payload.Substring(subStart, subEnd - subStart)));
                        encodedPayload.Append(payload.Substring(subEnd, 1));

                        // Start again after the stop char.
                        subStart = subEnd + 1;
                    }

                    arr = System.Text.Encoding.UTF8.GetBytes(encodedPayload.ToString());
                    // ContentLength is the byte count after UTF-8 encoding and must be set before
                    // the request stream is opened.
                    req.ContentLength = arr.Length;
                    requestStream = req.GetRequestStream();
                    requestStream.Write(arr, 0, arr.Length);
                    requestStream.Close();
                }
                else
                {
                    // Not a POST (probably a GET).
                    req.ContentLength = 0;
                }
                webres = req.GetResponse();
                requestStream = webres.GetResponseStream();
                // The reply is decoded as ASCII, so non-ASCII bytes come back as '?' characters.
                encoding = System.Text.Encoding.GetEncoding("ascii");
                readStream = new System.IO.StreamReader(requestStream, encoding);
                cbuffer = new char[256];
                // The reply is read in 256-character chunks until Read returns 0.
                bytesRead = readStream.Read(cbuffer, 0, 256);
                while (bytesRead > 0)
                {
                    string temp;
                    temp = new string(cbuffer, 0, bytesRead);
                    rez += temp;
                    bytesRead = readStream.Read(cbuffer, 0, 256);
                }
            }
            catch (Exception ex)
            {
                // Errors are not rethrown; the caller receives text containing the exception. The getid
                // methods map a reply ending in "Eroare de transmisie" to status "0", since the exception
                // text can hold a "(...)" pair.
                rez = "<html><body>\r\n" + ex.ToString() + "\r\nEroare de transmisie</body></html>";
            }
            finally
            {
                // Close pending connections.
                if (webres != null)
                {
                    webres.Close();
                }
            }
            // NUL characters at either end of the reply are removed.
            return rez.Trim(new char[] { (char)0 });
        }
        internal string[] getidprog(string denprog)
        {
            // Result layout: [0] is the id from pb[1] and [1] its status ("1" found, "0" not found
            // or error, "-1" no server configured); [2] and [3] hold the same for server_selnodex.
            // The second server is always queried, even when the first one found the id.
            string[] idprog = new string[4];
            try
            {
                string rezultat;
                if (pb[1].Length > 0)
                {
                    // denprog and firma are inserted raw; postPage applies the encoding.
                    rezultat = postPage(pb[1] + "/central/getidprog.php", "nume=" + denprog + "&firma=" + firma);
                    // The id is the text between the first '(' and the first ')'. Example:
                    // "ok(42)" gives "42". A reply whose first ')' comes before its first '('
                    // counts as not found.
                    if (rezultat.IndexOf("Eroare de transmisie") < 0 && rezultat.IndexOf("(") >= 0 && rezultat.IndexOf(")") > rezultat.IndexOf("("))
                    {
                        idprog[0] = rezultat.Substring(rezultat.IndexOf("(") + 1, rezultat.IndexOf(")") - rezultat.IndexOf("(") - 1);
                        idprog[1] = "1";
                    }
                    else
                    {
                        idprog[0] = "";
                        idprog[1] = "0";
                    }
                }
                else
                {
                    idprog[0] = "";
                    idprog[1] = "-1";
                }
                rezultat = postPage(server_selnodex + "/central/getidprog.php", "nume=" + denprog + "&firma=" + firma);
                if (rezultat.IndexOf("Eroare de transmisie") < 0 && rezultat.IndexOf("(") >= 0 && rezultat.IndexOf(")") > rezultat.IndexOf("("))
                {
                    idprog[2] = rezultat.Substring(rezultat.IndexOf("(") + 1, rezultat.IndexOf(")") - rezultat.IndexOf("(") - 1);
                    idprog[3] = "1";
                }
                else
                {
                    idprog[2] = "";
                    idprog[3] = "0";
                }

            }
            catch
            {
                idprog[0] = "";
                idprog[1] = "0";
                idprog[2] = "";
                idprog[3] = "0";
            }
            return (idprog);
        }
        /// <summary>
        /// Uses the same four-entry result layout and two-server sequence as getidprog, but queries
        /// getidtprog.php.
        /// </summary>
        internal string[] getidtprog(string denprog)
        {
            string[] idprog = new string[4];
            try
            {
                string rezultat;
                if (pb[1].Length > 0)
                {
                    rezultat = postPage(pb[1] + "/central/getidtprog.php", "nume=" + denprog + "&firma=" + firma);
                    if (rezultat.IndexOf("Eroare de transmisie") < 0 && rezultat.IndexOf("(") >= 0 && rezultat.IndexOf(")") > rezultat.IndexOf("("))
                    {
                        idprog[0] = rezultat.Substring(rezultat.IndexOf("(") + 1, rezultat.IndexOf(")") - rezultat.IndexOf("(") - 1);
                        idprog[1] = "1";
                    }
                    else
                    {
                        idprog[0] = "";
                        idprog[1] = "0";
                    }
                }
                else
                {
                    idprog[0] = "";
                    idprog[1] = "-1";
                }
                rezultat = postPage(server_selnodex + "/central/getidtprog.php", "nume=" + denprog + "&firma=" + firma);
                if (rezultat.IndexOf("Eroare de transmisie") < 0 && rezultat.IndexOf("(") >= 0 && rezultat.IndexOf(")") > rezultat.IndexOf("("))
                {
                    idprog[2] = rezultat.Substring(rezultat.IndexOf("(") + 1, rezultat.IndexOf(")") - rezultat.IndexOf("(") - 1);
                    idprog[3] = "1";
                }
                else
                {
                    idprog[2] = "";
                    idprog[3] = "0";
                }

            }
            catch
            {
                idprog[0] = "";
                idprog[1] = "0";
                idprog[2] = "";
                idprog[3] = "0";
            }
            return (idprog);
        }
        /// <summary>
        /// Uses the same four-entry result layout and two-server sequence as getidprog, but queries
        /// getidtfp.php with dentfp.
        /// </summary>
        internal string[] getidtfp(string dentfp)
        {
            string[] idprog = new string[4];
            try
            {
                string rezultat;
                if (pb[1].Length > 0)
                {
                    rezultat = postPage(pb[1] + "/central/getidtfp.php", "nume=" + dentfp + "&firma=" + firma);
                    if (rezultat.IndexOf("Eroare de transmisie") < 0 && rezultat.IndexOf("(") >= 0 && rezultat.IndexOf(")") > rezultat.IndexOf("("))
                    {
                        idprog[0] = rezultat.Substring(rezultat.IndexOf("(") + 1, rezultat.IndexOf(")") - rezultat.IndexOf("(") - 1);
                        idprog[1] = "1";
                    }
                    else
                    {
                        idprog[0] = "";
                        idprog[1] = "0";
                    }
                }
                else
                {
                    idprog[0] = "";
                    idprog[1] = "-1";
                }
                rezultat = postPage(server_selnodex + "/central/getidtfp.php", "nume=" + dentfp + "&firma=" + firma);
                if (rezultat.IndexOf("Eroare de transmisie") < 0 && rezultat.IndexOf("(") >= 0 && rezultat.IndexOf(")") > rezultat.IndexOf("("))
                {
                    idprog[2] = rezultat.Substring(rezultat.IndexOf("(") + 1, rezultat.IndexOf(")") - rezultat.IndexOf("(") - 1);
                    idprog[3] = "1";
                }
                else
                {
                    idprog[2] = "";
                    idprog[3] = "0";
                }

            }
            catch
            {
                idprog[0] = "";
                idprog[1] = "0";
                idprog[2] = "";
                idprog[3] = "0";
            }
            return (idprog);
        }
        /// <summary>
        /// Checks every row of allpoints_p.
        /// </summary>
        private void xpButton26_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < allpoints_p.Items.Count; i++)
                allpoints_p.Items[i].Checked = true;
        }
        /// <summary>
        /// Unchecks every row of allpoints_p.
        /// </summary>
        private void xpButton51_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < allpoints_p.Items.Count; i++)
                allpoints_p.Items[i].Checked = false;
        }
        /// <summary>
        /// Copies checked rows of allpoints_p into temp_point_p, skipping rows whose first two
        /// columns already appear there. A source row with fewer than nine subitems throws.
        /// </summary>
        private void xpButton27_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < allpoints_p.Items.Count; i++)
                if (allpoints_p.Items[i].Checked)
                {
                    bool ok = true;
                    // Rows added in earlier passes of the outer loop are included in this check,
                    // so two checked source rows with the same first two columns produce only one
                    // copy.
                    for (int j = 0; j < temp_point_p.Items.Count; j++)
                    {
                        if (allpoints_p.Items[i].SubItems[0].Text == temp_point_p.Items[j].SubItems[0].Text && allpoints_p.Items[i].SubItems[1].Text == temp_point_p.Items[j].SubItems[1].Text)
                        {
                            ok = false;
                            break;
                        }
                    }
                    if (ok)
                        temp_point_p.Items.Add(new ListViewItem(new String[] { allpoints_p.Items[i].SubItems[0].Text, allpoints_p.Items[i].SubItems[1].Text, allpoints_p.Items[i].SubItems[2].Text, allpoints_p.Items[i].SubItems[3].Text, allpoints_p.Items[i].SubItems[4].Text, allpoints_p.Items[i].SubItems[5].Text, allpoints_p.Items[i].SubItems[6].Text, allpoints_p.Items[i].SubItems[7].Text, allpoints_p.Items[i].SubItems[8].Text }));
                }
        }
        private void xpButton47_Click(object sender, EventArgs e)
        {
            // Iterating from the end keeps RemoveAt from shifting rows not yet visited. Example:
            // removing index 3 leaves indexes 0 to 2 unchanged.
            for (int i = temp_point_p.Items.Count - 1; i >= 0; i--)
                if (temp_point_p.Items[i].Checked)
                    temp_point_p.Items.RemoveAt(i);
        }
        /// <summary>
        /// Toggles between "Sel" mode, which locks the combo box and loads the chosen template, and
        /// "Alt" mode, which unlocks the combo box for a new choice. temp_point_p is cleared in
        /// both modes.
        /// </summary>
        private void selp_Click(object sender, EventArgs e)
        {

            temp_point_p.Items.Clear();
            if (selp.Text == "Sel")
            {
                temp_cbx_prog.Enabled = false;
                selp.Text = "Alt";
                bool ok = false;
                // The typed text must exactly match one of the list entries. Free text skips
                // loading, but the button still switches to "Alt" and the combo box stays
                // disabled.
                for (int i = 0; i < temp_cbx_prog.Items.Count; i++)
                {
                    if (temp_cbx_prog.Text == temp_cbx_prog.Items[i].ToString())
                    { ok = true; break; }
                }
                if (ok)
                {
                    System.Net.WebClient Client = new System.Net.WebClient();
                    // getidtprog always contacts both servers before any download starts.
                    string[] idtprog = getidtprog(temp_cbx_prog.Text);

                    try
                    {
                    // Prefers pb[1]. server_selnodex is used only when pb[1] did not return an id.
                    if (idtprog[1] == "1")
                    {
                        Client.DownloadFile(pb[1] + "/central/upload/tprograme/" + idtprog[0] + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "sabloane" + Path.DirectorySeparatorChar + "central_programs" + Path.DirectorySeparatorChar + temp_cbx_prog.Text + ".txt");
                    }
                    else if (idtprog[3] == "1")
                    {
                        Client.DownloadFile(server_selnodex + "/central/upload/tprograme/" + idtprog[2] + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "sabloane" + Path.DirectorySeparatorChar + "central_programs" + Path.DirectorySeparatorChar + temp_cbx_prog.Text + ".txt");
                    }
                    // int.Parse throws on a non-numeric id; the catch below reports it in a
                    // message box. The file read here is the one written above, or one left from
                    // an earlier download.
                    if ((idtprog[0].Length > 0 && int.Parse(idtprog[0]) > 0) || (idtprog[2].Length > 0 && int.Parse(idtprog[2]) > 0))
                    {
                        System.IO.StreamReader fisier = System.IO.File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "sabloane" + Path.DirectorySeparatorChar + "central_programs" + Path.DirectorySeparatorChar + temp_cbx_prog.Text + ".txt");
                        string line;
                        while ((line = fisier.ReadLine()) != null)
                        {
                            var pieces = line.Split('\t');
                            // Each line must have at least nine tab-separated columns, or the
                            // indexing throws and loading stops at that line.
                            temp_point_p.Items.Add(new ListViewItem(new string[] { pieces[0], pieces[1], pieces[2], pieces[3], pieces[4], pieces[5], pieces[6], pieces[7], pieces[8] }));
                        }

                        fisier.Close();
                    }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "selp_Click", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                // selp is disabled here, so this handler cannot run again until selp is enabled
                // once more.
                temp_cbx_prog.Enabled = true;
                temp_cbx_prog.Text = "";
                selp.Enabled = false;
                selp.Text = "Sel";
            }
        }
    }
}
