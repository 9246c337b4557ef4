/*
 * Handles the form's tool buttons. One exports the rows of listView1, grouped by the types in
 * PointTypeList, as a KML document built in the gtext rich text box. It saves that document to
 * goog/puncte.kml under the working directory and starts an external viewer on it. Others open the
 * Import, verpuncte and geofpunctecentrale forms; the last of these first reads firma from
 * firma.txt, and the export also uses firma to name its top folder. The last handler downloads two
 * locality lists for the chosen county and passes them to the adresa dialog, using gtext as a
 * scratch buffer.
 */
namespace SELNODEX
{
    public partial class geofpuncte : System.Windows.Forms.Form
    {
        /// <summary>
        /// Works in two passes: it first flattens the list rows into one tab-separated line per
        /// point type, then splits those lines again and writes one KML folder per type.
        /// </summary>
        private void xpButton3_Click(object sender, System.EventArgs e)
        {
            string at = "";
            string[] rj;
            System.Diagnostics.Process p;
            int i = 0;
            string rjr;
            int p3, j;

            for (; i < this.PointTypeList.Items.Count; i++)
            {
                at += (at.Length > 0 ? "\n" : "") + "Tip " + this.PointTypeList.Items[i].SubItems[0].Text;
                rjr = "";
                p3 = 0;
                for (j = 0; j < this.listView1.Items.Count; j++)
                {
                    // Column 8 of a row holds its type name, and only rows whose type appears in
                    // PointTypeList are exported.
                    if (this.listView1.Items[j].SubItems[8].Text == this.PointTypeList.Items[i].SubItems[0].Text)
                    {
                        rjr += "\t" +
                               this.listView1.Items[j].SubItems[0].Text + "\t" +
                               this.listView1.Items[j].SubItems[2].Text + "\t" +
                               this.listView1.Items[j].SubItems[5].Text + "\t" +
                               this.listView1.Items[j].SubItems[6].Text + "\t" +
                               this.listView1.Items[j].SubItems[9].Text + "\t" +
                               this.listView1.Items[j].SubItems[10].Text;
                        p3++;
                    }
                }
                // Suppose type A has icon text "pin" in column 1 and two matching rows. The line
                // becomes "Tip A(2)pin" followed by two groups of six tab-prefixed fields, taken
                // from row columns 0, 2, 5, 6, 9 and 10.
                at += "(" + p3.ToString() + ")" + this.PointTypeList.Items[i].SubItems[1].Text + rjr;
            }
            // Overwrites whatever gtext held and opens the outer folder named after firma.
            this.gtext.Text = "<Folder><name>Points " + firma + "</name><open>1</open>";
            rj = at.Split('\n');

            int k = 0;
            string[] tm;
            string uks;
            int l;
            string np, kf;
            for (; k < rj.Length; k++)
            {
                tm = rj[k].Split('\t');
                // The icon name is the text after the last ")", and tm[0] is cut back to "Tip
                // A(2)". This relies on the icon text containing no ")".
                uks = tm[0].Substring(tm[0].LastIndexOf(")") + 1);
                tm[0] = tm[0].Substring(0, tm[0].LastIndexOf(")") + 1);
                this.gtext.AppendText("<Folder>\n<name>" + tm[0] + "</name>\n<open>1</open>\n");
                l = 0;
                // Each point uses six fields after tm[0], which gives (tm.Length - 1) / 6 points.
                // A type with no rows gives tm.Length 1 and an empty folder.
                while (l < (tm.Length - 1) / 6)
                {
                    try
                    {
                        // Columns 9 and 10 are divided by 3600 as arc-seconds, so 162000 becomes
                        // 45. Column 9 becomes the latitude (np) and column 10 the longitude (kf).
                        // They are parsed with the current culture but written invariant, so the
                        // decimal separator is always a dot.
                        np = System.Math.Round(double.Parse(tm[1 + 6 * l + 4]) / 3600, 12).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        kf = System.Math.Round(double.Parse(tm[1 + 6 * l + 5]) / 3600, 12).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        // Placemark names restart at P1 in each type folder. The description shows
                        // columns 0 and 2, then d= column 5 and t= column 6. KML coordinates put
                        // longitude first, then latitude, then altitude 0, and the icon comes from
                        // image/GIF/<icon>.gif under the working directory with forward slashes.
                        this.gtext.AppendText
                            ("<Placemark>\n" +
                             "<name>P" + (l + 1).ToString() + "</name>\n" +
                             "<description><![CDATA[" +
                             tm[1 + 6 * l] + "<br>" +
                             tm[1 + 6 * l + 1] + "<br>d=" +
                             tm[1 + 6 * l + 2] + ";t=" +
                             tm[1 + 6 * l + 3] + "]]></description>" +
                             "\n<LookAt>" +
                             "\n<longitude>" + kf + "</longitude>" +
                             "\n<latitude>" + np + "</latitude>\n" +
                             "<range>1000</range>\n" +
                             "<tilt>12.99787999810844</tilt>\n" +
                             "<heading>0</heading>\n" +
                             "</LookAt>" +
                             "\n<Style><IconStyle><Icon>" +
                             "<href>" + System.IO.Directory.GetCurrentDirectory().Replace("\\", "/") + "/image/GIF/" + uks + ".gif" + "</href>" +
                             "</Icon></IconStyle></Style>" +
                             "<Point><coordinates>" + kf + "," + np + ",0</coordinates>\n</Point>\n</Placemark>\n");
                    }
                    catch
                    {
                        // A value that fails to parse shows the point's name and its two raw
                        // coordinate fields. The whole export then stops before any file is saved
                        // or viewer started.
                        System.Windows.Forms.MessageBox.Show(tm[1 + 6 * l] + ";" + tm[1 + 6 * l + 4] + ";" + tm[1 + 6 * l + 5]);
                        return;
                    }
                    l++;
                }
                this.gtext.AppendText("</Folder>\n");


            }
            this.gtext.AppendText("</Folder>");
            // The previous puncte.kml is deleted before the new one is saved.
            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "goog" + System.IO.Path.DirectorySeparatorChar + "puncte.kml"))
                System.IO.File.Delete(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "goog" + System.IO.Path.DirectorySeparatorChar + "puncte.kml");
            // PlainText writes the markup as-is rather than as RTF.
            this.gtext.SaveFile(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "goog" + System.IO.Path.DirectorySeparatorChar + "puncte.kml", System.Windows.Forms.RichTextBoxStreamType.PlainText);
            p = new System.Diagnostics.Process();
            // Tries three fixed install paths in turn. When Process.Start throws for a missing
            // executable, control falls to the next path, and the message is shown only after the
            // third fails. The same Process object is reused with its file name replaced.
            try
            {
                p.StartInfo.FileName = @"C:\Program Files\Google\Google Earth\client\googleearth.exe";
                p.StartInfo.Arguments = "\"" + System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "goog" + System.IO.Path.DirectorySeparatorChar + "puncte.kml" + "\"";
                p.Start();
            }
            catch
            {
                try
                {
                    p.StartInfo.FileName = @"C:\Program Files\Google\Google Earth\GoogleEarth.exe";
                    p.StartInfo.Arguments = "\"" + System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "goog" + System.IO.Path.DirectorySeparatorChar + "puncte.kml" + "\"";
                    p.Start();
                }
                catch
                {
                    try
                    {
                        p.StartInfo.FileName = @"C:\Program Files (x86)\Google\Google Earth\client\googleearth.exe";
                        p.StartInfo.Arguments = "\"" + System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "goog" + System.IO.Path.DirectorySeparatorChar + "puncte.kml" + "\"";
                        p.Start();
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("Nu aveti instalat programul GoogleEarth sau nu ati facut instalarea standard a acestuia");
                    }
                }
            }
        }

        private void xpButton4_Click(object sender, System.EventArgs e)
        {
            Import im = new Import(this);
            // Any exception while filling or showing the Import dialog ends the handler without a
            // message.
            try
            {
                string line;
                // Each line of masini.txt becomes one entry in im.masina. If the file is missing,
                // a message is shown but the dialog still opens without these entries.
                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "masini.txt"))
                {
                    System.IO.StreamReader sr1 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "masini.txt");
                    while ((line = sr1.ReadLine()) != null) im.masina.Items.Add(line);
                    sr1.Close();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("The masini.txt file was unauthorised moved, removed or renamed!");
                }
                for (int j = 0; j < this.tippunct.Items.Count; j++)
                {
                    im.tip_punct.Items.Add(this.tippunct.Items[j].ToString());
                }
                if (System.IO.Directory.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "import"))
                {
                    System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "import");
                    foreach (System.IO.FileInfo fi in info.GetFiles("*.txt"))
                    {
                        // A file is listed only if its name, with the four-character ".txt"
                        // removed, splits into exactly three parts on '~'. For example,
                        // "a~b~c.txt" is listed as "a~b~c", while "a~b.txt" is skipped.
                        if (fi.Name.Substring(0, fi.Name.Length - 4).Split('~').Length == 3)
                        {
                            im.fise.Items.Add(fi.Name.Substring(0, fi.Name.Length - 4));
                        }
                    }
                }
                else
                {
                    // A missing import folder is created, and the list stays empty.
                    System.IO.Directory.CreateDirectory(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "import");
                }
                im.tip_strada.Text = "Str.";
                im.ShowDialog();
            }
            catch
            {
            }
        }

        private void xpButton5_Click(object sender, System.EventArgs e)
        {
            verpuncte vp = new verpuncte(this);
            vp.ShowDialog();
        }

        private void xpButton6_Click(object sender, System.EventArgs e)
        {
            string line;
            try
            {
                geofpunctecentrale geof;
                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "firma.txt"))
                {
                    System.IO.StreamReader sr1 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "firma.txt");
                    // Only the first line of firma.txt is used. A missing or empty file leaves
                    // firma unchanged, and the export's folder name uses firma too.
                    if ((line = sr1.ReadLine()) != null) firma = line;
                    sr1.Close();
                }
                geof = new geofpunctecentrale(upsloggeofpuncte, firma, this);
                // The form is shown modelessly, and only if it was not already disposed during
                // construction.
                if (!geof.IsDisposed) geof.Show();
            }
            catch (System.Exception x)
            {
                System.Windows.Forms.MessageBox.Show(x.ToString());
            }
        }

        // The exception text with the source path cut out between the last " in " and the last
        // backslash, so only the file name and line remain: "in C:\src\a.cs:line 5" becomes
        // "in a.cs:line 5". A trace without a backslash (Mono's) is kept whole.
        private static string FaraCale(System.Exception ex)
        {
            string str = ex.ToString();
            int inIndex = str.LastIndexOf(" in ");
            int slashIndex = str.LastIndexOf(@"\");
            // Both searches take the last occurrence, so only the final frame's path is shortened.
            // If the last backslash comes before the last " in ", the difference is not positive
            // and nothing is removed.
            if ((inIndex >= 0) && ((slashIndex - inIndex - 3) > 0))
            {
                str = str.Remove(inIndex + 4, (slashIndex - inIndex) - 3);
            }
            return str;
        }

        private void xpButton7_Click(object sender, System.EventArgs e)
        {
            // The county text is the query parameter for both downloads, so a selection is
            // required.
            if (judet.SelectedIndex < 0)
            {
                System.Windows.Forms.MessageBox.Show("Alegeti mai intai judetul!");
                return;
            }
            // upsloggeofpuncte is tab-separated. Its third field is the host for the first request
            // and is later given to the dialog as server.
            string[] iy = this.upsloggeofpuncte.Split('\t');
            System.Net.WebClient x_client;
            try
            {
                x_client = new System.Net.WebClient();
                x_client.DownloadFile("http://" + iy[2] + "/gps/codloco.php?judet=" + judet.Text, System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "codloco.txt");
                x_client.Dispose();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Server sau pagina indisponibila\n  Eroare:" + "\r\n\r\n" + FaraCale(ex));
                return;
            }
            // The download is read back through gtext. Any "Errors" in it counts as a server-side
            // failure and is shown with "Errors:" removed.
            this.gtext.LoadFile(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "codloco.txt", System.Windows.Forms.RichTextBoxStreamType.PlainText);
            if (this.gtext.Text.IndexOf("Errors") >= 0)
            {
                System.Windows.Forms.MessageBox.Show("Eroare de comunicare cu baza de date" + "\r\n\tEroare:" + "\r\n\r\n" + this.gtext.Text.Replace("Errors:", ""));
                return;
            }
            // Records are separated by "<>". For example, "a<>b<>" becomes "a\nb\n", is trimmed to
            // "a\nb" and splits into ["a","b"]. Line breaks already in the response split records
            // here as well.
            string[] str1s = this.gtext.Text.Replace("<>", "\n").Trim('\n').Split('\n');
            this.gtext.Text = "";
            try
            {
                x_client = new System.Net.WebClient();
                // The second list comes from a fixed host rather than iy[2].
                x_client.DownloadFile("http://maps.example/demo/coordloco.php?judet=" + judet.Text, System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "coordloco.txt");
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Server sau pagina indisponibila\n  Eroare:" + "\r\n\r\n" + FaraCale(ex));
                return;
            }
            this.gtext.LoadFile(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "coordloco.txt", System.Windows.Forms.RichTextBoxStreamType.PlainText);
            if (this.gtext.Text.IndexOf("Errors") >= 0)
            {
                System.Windows.Forms.MessageBox.Show("Eroare de comunicare cu baza de date" + "\r\n\tEroare:" + "\r\n\r\n" + this.gtext.Text.Replace("Errors:", ""));
                return;
            }
            // Line breaks are removed before "<>" becomes the separator, so in this list only "<>"
            // divides records.
            string[] str2 = this.gtext.Text.Replace("\n", "").Replace("<>", "\n").Trim('\n').Split('\n');

            // The dialog receives the county in both judet fields, the host as server and this
            // form's adresa text as its caption. Its two locality lists are cleared and filled
            // with trimmed entries before it is shown modally.
            adresa ad = new adresa(this, null, null);
            ad.judet.Text = judet.Text;
            ad.server = iy[2];
            ad.Text = this.adresa.Text;
            ad.judet2.Text = judet.Text;
            ad.cineeparinte = "1";
            ad.localitati.Items.Clear();
            for (int i = 0; i < str1s.Length; i++)
            {
                ad.localitati.Items.Add(str1s[i].Trim());
            }
            ad.localitati2.Items.Clear();
            for (int i = 0; i < str2.Length; i++)
            {
                ad.localitati2.Items.Add(str2[i].Trim());
            }
            ad.ShowDialog();
        }
    }
}
