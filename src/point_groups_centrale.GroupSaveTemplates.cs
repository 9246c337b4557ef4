/*
 * Saves and loads groups of points for the central servers. The save handler writes the
 * nine-column rows of def_points to a local tab-separated file named after the group and then
 * pushes that file to up to two servers (pb[1] and server_selnodex), creating the group there
 * first when it has no id yet. The other handlers fill temp_point from allpoints by checkbox.
 * sel_Click works as a SET/ALT toggle that loads a template's rows from a server into temp_point
 * or unlocks the combo box again.
 */
using Joaqs.UI;
using System;
using System.Net;
using System.IO;
using System.Windows.Forms;

namespace SELNODEX
{
    public partial class point_groups_centrale : System.Windows.Forms.Form
    {
        /// <summary>
        /// Saves the group named in def_cbx_points. The combo box must be disabled, meaning a group
        /// name has been locked in, or only a message is shown. The same local file under
        /// points/central_points is the source for every later upload.
        /// </summary>
        private void xpButton41_Click(object sender, EventArgs e)
        {

            if (def_cbx_points.Enabled)
                MessageBox.Show("Nu ati ales nici un sablon");
            else
            {
                // Each row of def_points becomes one line of nine tab-separated cells, in the same
                // column order that sel_Click splits back into temp_point. Each row must have at
                // least nine subitems or indexing throws.
                using (StreamWriter outputFile = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "central_points" + Path.DirectorySeparatorChar.ToString() + def_cbx_points.Text + ".txt"))
                {
                    for (int c = 0; c < def_points.Items.Count; c++)
                    {
                        outputFile.WriteLine(def_points.Items[c].SubItems[0].Text + "\t" + def_points.Items[c].SubItems[1].Text + "\t" + def_points.Items[c].SubItems[2].Text + "\t" + def_points.Items[c].SubItems[3].Text + "\t" + def_points.Items[c].SubItems[4].Text + "\t" + def_points.Items[c].SubItems[5].Text + "\t" + def_points.Items[c].SubItems[6].Text + "\t" + def_points.Items[c].SubItems[7].Text + "\t" + def_points.Items[c].SubItems[8].Text);
                        outputFile.Flush();
                    }
                }
                // The name is added to both def_cbx_points and points_group only when no existing
                // item matches it exactly. Re-saving an existing group therefore only rewrites its
                // file and adds no duplicate entries.
                bool ff = true;
                for (int p = 0; p < def_cbx_points.Items.Count; p++)
                {
                    if (def_cbx_points.Text == def_cbx_points.Items[p].ToString())
                    {
                        ff = false;
                        break;
                    }
                }
                if(ff)
                { def_cbx_points.Items.Add(def_cbx_points.Text); points_group.Items.Add(def_cbx_points.Text); }

                string[] grupid = getidgrup(def_cbx_points.Text);
                string errmsg = "";string errmsg1 = "";
                // getidgrup returns four fields: [0] and [1] are the id and a "1" flag for the
                // server at pb[1], [2] and [3] the same for server_selnodex. Each server is
                // handled on its own, so a group can be updated on one and created on the other.
                if (grupid[1] == "1")
                {
                    // int.Parse throws if the id field is not a number. A negative id matches
                    // neither branch, so nothing is sent to this server.
                    if(int.Parse(grupid[0]) > 0)
                    {
                        // UploadFilesToRemoteUrl takes a file name and a directory, so the group
                        // file is copied to temp under the server's numeric id (for example
                        // temp/42.txt) to make the uploaded name the id. The temp copy is deleted
                        // after the upload.
                        File.Copy(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "central_points" + Path.DirectorySeparatorChar.ToString() + def_cbx_points.Text + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + grupid[0] + ".txt",true);
                        string urlm = pb[1] + "/central/upload.php?updir=grupuri";
                        string urlm1 = grupid[0] + ".txt";
                        errmsg = UploadFilesToRemoteUrl(urlm, urlm1, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp");
                        File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + grupid[0] + ".txt");
                        MessageBox.Show("The group was successfuly updated on your central server");
                    }
                    else if (int.Parse(grupid[0]) == 0)
                    {
                        // upsloggeofpuncte is expected to hold the user and password separated by
                        // a tab. Index [1] throws if there is no tab.
                        string[] splituserloggof = upsloggeofpuncte.Split('\t');

                        // An id of 0 means the group does not exist on this server yet, so it is
                        // created first through addgrup.php with the escaped name, firma and
                        // credentials.
                        errmsg = postPage(pb[1] + "/central/addgrup.php", "nume=" + Uri.EscapeDataString(def_cbx_points.Text) + "&firma=" + Uri.EscapeDataString(firma) + "&user=" + Uri.EscapeDataString(splituserloggof[0]) + "&pass=" + Uri.EscapeDataString(splituserloggof[1]));
                        // The new id is taken as the text between the first "(" and the first ")".
                        // For a reply of "ok(17)", "(" is at 2 and ")" at 5, so Substring(3, 2)
                        // gives "17". A reply containing the transmission-error text, or lacking a
                        // well-ordered pair of parentheses, skips the upload.
                        if (errmsg.IndexOf("Eroare de transmisie") < 0 && errmsg.IndexOf("(") >= 0 && errmsg.IndexOf(")") > errmsg.IndexOf("("))
                        {
                            string ccid = errmsg.Substring(errmsg.IndexOf("(") + 1, errmsg.IndexOf(")") - errmsg.IndexOf("(") - 1);
                            File.Copy(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "central_points" + Path.DirectorySeparatorChar.ToString() + def_cbx_points.Text + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + ccid + ".txt", true);
                            string urlm = pb[1] + "/central/upload.php?updir=grupuri";
                            string urlm1 = ccid + ".txt";
                            errmsg = UploadFilesToRemoteUrl(urlm, urlm1, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp");
                            File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + ccid + ".txt");
                        }
                    }
                }


                // The same update-or-create sequence, against server_selnodex, using fields [2]
                // and [3] and keeping its reply in errmsg1.
                if (grupid[3] == "1")
                {
                    if (int.Parse(grupid[2]) > 0)
                    {
                        File.Copy(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "central_points" + Path.DirectorySeparatorChar.ToString() + def_cbx_points.Text + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + grupid[2] + ".txt", true);
                        string urlm = server_selnodex + "/central/upload.php?updir=grupuri";
                        string urlm1 = grupid[2] + ".txt";
                        errmsg1 = UploadFilesToRemoteUrl(urlm, urlm1, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp");
                        File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + grupid[2] + ".txt");
                        MessageBox.Show("The group was successfuly updated on central server");
                    }
                    else if (int.Parse(grupid[2]) == 0)
                    {
                        string[] splituserloggof = upsloggeofpuncte.Split('\t');
                        errmsg1 = postPage(server_selnodex + "/central/addgrup.php", "nume=" + Uri.EscapeDataString(def_cbx_points.Text) + "&firma=" + Uri.EscapeDataString(firma) + "&user=" + Uri.EscapeDataString(splituserloggof[0]) + "&pass=" + Uri.EscapeDataString(splituserloggof[1]));
                        if (errmsg1.IndexOf("Eroare de transmisie") < 0 && errmsg1.IndexOf("(") >= 0 && errmsg1.IndexOf(")") > errmsg1.IndexOf("("))
                        {
                            string ccid = errmsg1.Substring(errmsg1.IndexOf("(") + 1, errmsg1.IndexOf(")") - errmsg1.IndexOf("(") - 1);
                            File.Copy(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "central_points" + Path.DirectorySeparatorChar.ToString() + def_cbx_points.Text + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + ccid + ".txt", true);
                            string urlm = server_selnodex + "/central/upload.php?updir=grupuri";
                            string urlm1 = ccid + ".txt";
                            errmsg1 = UploadFilesToRemoteUrl(urlm, urlm1, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp");
                            File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + ccid + ".txt");
                        }
                    }
                }
                // This message appears whenever the local file was written, whatever either server
                // replied.
                MessageBox.Show("Grupul a fost salvat");
            }
        }


        /// <summary>
        /// Checks every row of allpoints.
        /// </summary>
        private void xpButton36_Click(object sender, System.EventArgs e)
        {
            for (int c = 0; c < allpoints.Items.Count; c++)
                allpoints.Items[c].Checked = true;
        }

        /// <summary>
        /// Unchecks every row of allpoints.
        /// </summary>
        private void xpButton37_Click(object sender, System.EventArgs e)
        {
            for (int c = 0; c < allpoints.Items.Count; c++)
                allpoints.Items[c].Checked = false;
        }

        /// <summary>
        /// Copies each checked allpoints row into temp_point unless a row with the same first two
        /// columns is already there. The check runs against temp_point as it grows, so two checked
        /// rows that agree in those columns produce only one entry.
        /// </summary>
        private void xpButton28_Click(object sender, System.EventArgs e)
        {
            for (int c = 0; c < allpoints.Items.Count; c++)
            {
                if (allpoints.Items[c].Checked)
                {
                    bool ok = true; 
                    for (int p = 0; p < temp_point.Items.Count; p++)
                        if (allpoints.Items[c].SubItems[0].Text == temp_point.Items[p].SubItems[0].Text && allpoints.Items[c].SubItems[1].Text == temp_point.Items[p].SubItems[1].Text)
                        {
                            ok = false; break;
                        }
                    if (ok)
                        temp_point.Items.Add(new ListViewItem(new string[] { allpoints.Items[c].SubItems[0].Text, allpoints.Items[c].SubItems[1].Text, allpoints.Items[c].SubItems[2].Text, allpoints.Items[c].SubItems[3].Text, allpoints.Items[c].SubItems[4].Text, allpoints.Items[c].SubItems[5].Text, allpoints.Items[c].SubItems[6].Text, allpoints.Items[c].SubItems[7].Text, allpoints.Items[c].SubItems[8].Text }));
                    
                }
            }

        }

        /// <summary>
        /// Removes the checked rows of temp_point. The loop runs from the end so that RemoveAt does
        /// not shift the indices still to be visited.
        /// </summary>
        private void xpButton31_Click(object sender, System.EventArgs e)
        {
            for (int c = temp_point.Items.Count - 1; c >= 0; c--)
                if (temp_point.Items[c].Checked)
                    temp_point.Items.RemoveAt(c);
        }

        /// <summary>
        /// Typing in the combo box returns the button to its SET state, enabled only while there is
        /// text.
        /// </summary>
        private void temp_cbx_point_KeyUp(object sender, KeyEventArgs e)
        {
            sel.Text = "SET";
            sel.Enabled = temp_cbx_point.Text.Length > 0;
        }

        /// <summary>
        /// Same reset as on KeyUp, for a choice made from the list.
        /// </summary>
        private void temp_cbx_point_SelectedIndexChanged(object sender, EventArgs e)
        {
            sel.Text = "SET";
            sel.Enabled = temp_cbx_point.Text.Length > 0;
        }

        /// <summary>
        /// A two-state toggle driven by the button's own text. SET locks the combo box and loads
        /// the named template. ALT unlocks the combo box and clears everything for a new choice.
        /// </summary>
        private void sel_Click(object sender, EventArgs e)
        {
            if (sel.Text == "SET")
            {
                temp_cbx_point.Enabled = false;
                sel.Text = "ALT";
                bool ff = false;
                for (int p = 0; p < temp_cbx_point.Items.Count; p++)
                {
                    if (temp_cbx_point.Text == temp_cbx_point.Items[p].ToString())
                    {
                        ff = true; break;
                    }
                }
                // Only a name that exactly matches an item in the list is fetched from a server. A
                // new name clears temp_point, so the template starts empty.
                if (ff)
                {
                    WebClient webClient = new WebClient();
                    String[] cgrid = getidtgrup(temp_cbx_point.Text);//grupuri temp
                    // pb[1] is tried first; server_selnodex is used only when the first flag is
                    // not "1". The file is downloaded into sabloane/central_points, not the points
                    // folder used by the save handler.
                    if (cgrid[1] == "1")
                    {
                        webClient.DownloadFile(pb[1] + "/central/upload/tgrupuri/" + cgrid[0] + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "sabloane" + Path.DirectorySeparatorChar.ToString() + "central_points" + Path.DirectorySeparatorChar.ToString() + temp_cbx_point.Text + ".txt");
                    }else if (cgrid[3] == "1")
                    {
                        webClient.DownloadFile(server_selnodex + "/central/upload/tgrupuri/" + cgrid[2] + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "sabloane" + Path.DirectorySeparatorChar.ToString() + "central_points" + Path.DirectorySeparatorChar.ToString() + temp_cbx_point.Text + ".txt");
                    }

                    // The Length checks keep int.Parse away from empty id fields. If an id is
                    // positive but neither flag was "1", nothing was downloaded and the file read
                    // is whatever copy already sits at that path.
                    if ((cgrid[0].Length > 0 && int.Parse(cgrid[0]) > 0) || (cgrid[2].Length > 0 && int.Parse(cgrid[2]) > 0))
                    {
                        StreamReader reader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "sabloane" + Path.DirectorySeparatorChar.ToString() + "central_points" + Path.DirectorySeparatorChar.ToString() + temp_cbx_point.Text + ".txt");
                        string st = null;
                        while ((st = reader.ReadLine()) != null)
                        {
                            // Each line needs at least nine tab-separated fields or indexing
                            // throws. The rows are appended to whatever temp_point already holds.
                            string[] delimneny = st.Split('\t');
                                temp_point.Items.Add(new ListViewItem(new string[] { delimneny[0], delimneny[1], delimneny[2], delimneny[3], delimneny[4], delimneny[5], delimneny[6], delimneny[7], delimneny[8] }));
                        }
                        reader.Close();
                    }
                }
                else
                {
                    temp_point.Items.Clear();
                }
            }
            else
            {
                // ALT state: the combo box is unlocked and emptied, and the button stays disabled
                // until new text is entered, through the KeyUp or SelectedIndexChanged handlers.
                temp_cbx_point.Enabled = true;
                temp_cbx_point.Text = "";
                sel.Enabled = false;
                sel.Text = "SET";
                temp_point.Items.Clear();
            }
        }
    }
}
