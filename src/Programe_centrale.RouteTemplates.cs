/*
 * Lets the user load, edit, save and delete route templates, kept as tab-separated text files
 * under sabloane/central_fp in the working directory and mirrored on up to two central servers,
 * and merge template rows into the def_fp list. selfp_Click toggles between locking a template
 * name, which downloads the template and fills temp_fp, and releasing it. The save handler refuses
 * to run until selfp has locked the name in temp_cbx_tfp. getidtfp supplies, for each server, an
 * id and a flag that decide which servers are contacted. Rows in temp_fp and def_fp share one
 * five-column layout (program, car, geofence, start time, end time), and adding rows rejects any
 * that overlap an existing row for the same car.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Joaqs.UI;

namespace SELNODEX
{
    public partial class Programe_centrale : Form
    {
        /// <summary>
        /// Acts as a toggle keyed on the button text: "Sel" locks the combo and loads the named
        /// template, while any other text unlocks the combo and disables this button until the
        /// combo handlers enable it again on new input.
        /// </summary>
        private void selfp_Click(object sender, EventArgs e)
        {
            // The list is cleared on both paths, so an unlocked or unknown template always shows
            // no rows.
            temp_fp.Items.Clear();
            if (selfp.Text == "Sel")
            {
                temp_cbx_tfp.Enabled = false;
                selfp.Text = "Alt";
                // Only a name already in the combo is downloaded; a newly typed name leaves
                // temp_fp empty so a fresh template can be built and then saved.
                bool gasit = false;
                for (int i = 0; i < temp_cbx_tfp.Items.Count; i++)
                    if (temp_cbx_tfp.Text == temp_cbx_tfp.Items[i].ToString())
                    {
                        gasit = true;
                        break;
                    }
                if (gasit)
                {
                    System.Net.WebClient Client = new System.Net.WebClient();
                    // Elements 1 and 3 are read as "1"/other flags choosing the pb[1] base or
                    // server_selnodex, and elements 0 and 2 as the template's id on each; when
                    // both flags are set, the pb[1] copy is the one downloaded.
                    string[] idtfp = getidtfp(temp_cbx_tfp.Text);
                    // The remote file is named by id but stored locally under the template name,
                    // replacing any earlier local copy.
                    if (idtfp[1] == "1")
                        Client.DownloadFile(pb[1] + "/central/upload/tfp/" + idtfp[0] + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "sabloane" + Path.DirectorySeparatorChar.ToString() + "central_fp" + Path.DirectorySeparatorChar.ToString() + temp_cbx_tfp.Text + ".txt");
                    else if (idtfp[3] == "1")
                        Client.DownloadFile(server_selnodex + "/central/upload/tfp/" + idtfp[2] + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "sabloane" + Path.DirectorySeparatorChar.ToString() + "central_fp" + Path.DirectorySeparatorChar.ToString() + temp_cbx_tfp.Text + ".txt");
                    // The local file is read only when at least one server id is positive; the
                    // length checks keep int.Parse from being called on an empty id.
                    if ((idtfp[0].Length > 0 && int.Parse(idtfp[0]) > 0) || (idtfp[2].Length > 0 && int.Parse(idtfp[2]) > 0))
                    {
                        StreamReader streamReader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "sabloane" + Path.DirectorySeparatorChar.ToString() + "central_fp" + Path.DirectorySeparatorChar.ToString() + temp_cbx_tfp.Text + ".txt");
                        string s;
                        while ((s = streamReader.ReadLine()) != null)
                        {
                            // Each line is expected to hold at least five tab-separated fields,
                            // and any extra fields are ignored.
                            string[] q = s.Split('\t');
                            temp_fp.Items.Add(new ListViewItem(new string[] { q[0], q[1], q[2], q[3], q[4] }));
                        }
                        streamReader.Close();
                    }
                }
            }
            else
            {
                temp_cbx_tfp.Enabled = true;
                temp_cbx_tfp.Text = "";
                // Disabling the button forces a name to be typed or chosen again; the combo's
                // KeyUp and SelectedIndexChanged handlers enable it when the text is non-empty.
                selfp.Enabled = false;
                selfp.Text = "Sel";
            }
        }

        /// <summary>
        /// Saves the current temp_fp rows, first locally and then to each server whose flag is set,
        /// creating the server record first when its id is 0.
        /// </summary>
        private void xpButton60_Click(object sender, EventArgs e)
        {
            // An enabled combo means selfp has not locked a template name, so there is no name to
            // save under.
            if (temp_cbx_tfp.Enabled) MessageBox.Show("Nu ati ales nici un sablon");
            else
            {
                // CreateText replaces the whole local file, so rows removed from the list are gone
                // from disk too; each row becomes five tab-separated fields, the format
                // selfp_Click reads back.
                using (StreamWriter w = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "sabloane" + Path.DirectorySeparatorChar.ToString() + "central_fp" + Path.DirectorySeparatorChar.ToString() + temp_cbx_tfp.Text + ".txt"))
                {
                    for (int i = 0; i < temp_fp.Items.Count; i++)
                    {
                        w.WriteLine(temp_fp.Items[i].SubItems[0].Text + "\t" + temp_fp.Items[i].SubItems[1].Text + "\t" + temp_fp.Items[i].SubItems[2].Text + "\t" + temp_fp.Items[i].SubItems[3].Text + "\t" + temp_fp.Items[i].SubItems[4].Text);
                        w.Flush();
                    }
                }
                // existatemplate ends true only when no combo item matches, which is the case
                // where the name is added to the combo.
                bool existatemplate = true;
                for (int i = 0; i < temp_cbx_tfp.Items.Count; i++)
                {
                    if (temp_cbx_tfp.Text == temp_cbx_tfp.Items[i].ToString()) { existatemplate = false; break; }
                }
                if (existatemplate)
                {
                    temp_cbx_tfp.Items.Add(temp_cbx_tfp.Text);
                }
                // Ids are fetched after the local save, so each upload sends the file just
                // written.
                string[] id = getidtfp(temp_cbx_tfp.Text);
                string s1 = "";
                string s2 = "";
                if (id[1] == "1")
                {
                    if (int.Parse(id[0]) > 0)
                    {
                        // The template is copied to temp under its server id so it can be uploaded
                        // from that folder as <id>.txt; the copy is deleted afterwards.
                        File.Copy(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "sabloane" + Path.DirectorySeparatorChar.ToString() + "central_fp" + Path.DirectorySeparatorChar.ToString() + temp_cbx_tfp.Text + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() +id[0] + ".txt", true);
                        string url = pb[1] + "/central/upload.php?updir=tfp";
                        string name = id[0] + ".txt";
                        s1 = UploadFilesToRemoteUrl(url, name, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp");
                        File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + id[0] + ".txt");
                        MessageBox.Show("The template was successfuly updated on your central server");
                    }
                    else if (int.Parse(id[0]) == 0)
                    {
                        // upsloggeofpuncte holds a user and a password separated by a tab, which
                        // are sent with the template name and firma to create the server record.
                        string[] up = upsloggeofpuncte.Split('\t');
                        string idforTFP = postPage(pb[1] + "/central/addtfp.php", "nume=" + temp_cbx_tfp.Text + "&firma=" + firma + "&user=" + up[0] + "&pass=" + up[1]);
                        // The reply is accepted only if it lacks the transmission-error text and
                        // has a ")" after the first "(". For example, the reply "added (17)"
                        // yields idstrung "17" and an upload named 17.txt. Otherwise nothing is
                        // uploaded to this server and no message is shown.
                        if (idforTFP.IndexOf("Eroare de transmisie") < 0 && idforTFP.IndexOf("(") >= 0 && idforTFP.IndexOf(")") > idforTFP.IndexOf("("))
                        {
                            string idstrung = idforTFP.Substring(idforTFP.IndexOf("(") + 1, idforTFP.IndexOf(")") - idforTFP.IndexOf("(") - 1);
                            File.Copy(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "sabloane" + Path.DirectorySeparatorChar.ToString() + "central_fp" + Path.DirectorySeparatorChar.ToString() + temp_cbx_tfp.Text + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + idstrung + ".txt", true);
                            string url = pb[1] + "/central/upload.php?updir=tfp";
                            string name = idstrung + ".txt";
                            s1 = UploadFilesToRemoteUrl(url, name, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp");
                            File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + idstrung + ".txt");
                        }
                    }
                }
                // The second server is handled independently of the first, so one save can push
                // the template to both.
                if (id[3] == "1")
                {
                    if (int.Parse(id[2]) > 0)
                    {
                        File.Copy(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "sabloane" + Path.DirectorySeparatorChar.ToString() + "central_fp" + Path.DirectorySeparatorChar.ToString() + temp_cbx_tfp.Text + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + id[2] + ".txt", true);
                        string url = server_selnodex + "/central/upload.php?updir=tfp";
                        string name = id[2] + ".txt";
                        s2 = UploadFilesToRemoteUrl(url, name, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp");
                        File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + id[2] + ".txt");
                        MessageBox.Show("The template was successfuly updated on central server");
                    }
                    else if (int.Parse(id[2]) == 0)
                    {
                        string[] up = upsloggeofpuncte.Split('\t');
                        string idforTFP = postPage(server_selnodex + "/central/addtfp.php", "nume=" + temp_cbx_tfp.Text + "&firma=" + firma + "&user=" + up[0] + "&pass=" + up[1]);
                        if (idforTFP.IndexOf("Eroare de transmisie") < 0 && idforTFP.IndexOf("(") >= 0 && idforTFP.IndexOf(")") > idforTFP.IndexOf("("))
                        {
                            string idstrung = idforTFP.Substring(idforTFP.IndexOf("(") + 1, idforTFP.IndexOf(")") - idforTFP.IndexOf("(") - 1);
                            File.Copy(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "sabloane" + Path.DirectorySeparatorChar.ToString() + "central_fp" + Path.DirectorySeparatorChar.ToString() + temp_cbx_tfp.Text + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + idstrung + ".txt", true);
                            string url = server_selnodex + "/central/upload.php?updir=tfp";
                            string name = idstrung + ".txt";
                            s2 = UploadFilesToRemoteUrl(url, name, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp");
                            File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + idstrung + ".txt");
                        }
                    }
                }
                // This message appears whether or not any upload was attempted or succeeded.
                MessageBox.Show("Sablonul a fost salvat");
            }
        }

        /// <summary>
        /// Removes the named template from the combo and, when a local file exists, asks the
        /// servers to delete it before deleting the local file.
        /// </summary>
        private void xpButton61_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Vreti intr-adevar sa stergeti acest sablon?", "My Application", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                for (int i = 0; i < temp_cbx_tfp.Items.Count; i++)
                    if (temp_cbx_tfp.Items[i].ToString() == temp_cbx_tfp.Text)
                    {
                        if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "sabloane" + Path.DirectorySeparatorChar.ToString() + "central_fp" + Path.DirectorySeparatorChar.ToString() + temp_cbx_tfp.Text + ".txt"))
                        {
                            string[] id = getidtfp(temp_cbx_tfp.Text);
                            string res = "";
                            // Each server whose flag is set and whose id is positive gets a
                            // deltfp.php request; the replies are gathered in res as "SC:..." and
                            // ",SP:...".
                            if ((id[1] == "1") && (int.Parse(id[0]) > 0))
                            {
                                res = "SC:" + postPage(pb[1] + "/central/deltfp.php", "idfp=" + id[0]);
                            }
                            if ((id[3] == "1") && (int.Parse(id[2]) > 0))
                            {
                                res = res + ",SP:" + postPage(server_selnodex + "/central/deltfp.php", "idfp=" + id[2]);
                            }
                            // The local file is deleted if any reply contains R:DA, so success on
                            // one server is enough. If no server was asked, res stays empty and
                            // the method returns without removing anything.
                            if (res.IndexOf("R:DA") >= 0) 
                            {
                                File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "sabloane" + Path.DirectorySeparatorChar.ToString() + "central_fp" + Path.DirectorySeparatorChar.ToString() + temp_cbx_tfp.Text + ".txt");
                            }
                            else
                            {
                                MessageBox.Show("Eroare de comunicare cu serverele centrale!");
                                return;
                            }
                        }
                        // Removal and the UI reset also happen when no local file exists, and in
                        // that case no server is contacted. Because the text is cleared here,
                        // later non-empty items no longer match during the rest of the loop.
                        temp_cbx_tfp.Items.RemoveAt(i);
                        temp_fp.Items.Clear();
                        temp_cbx_tfp.Text = "";
                        selfp.Text = "Sel";
                        selfp.Enabled = true;
                        temp_cbx_tfp.Enabled = true;
                    }
                // Shown after any confirmed run that did not return early, even when no item
                // matched.
                MessageBox.Show("Sablonul a fost sters");
            }
        }

        /// <summary>
        /// Any edit to the program name resets selp to "Sel" and enables it only for non-empty
        /// text; each handler pair below applies the same rule to its own combo and button.
        /// </summary>
        private void temp_cbx_prog_KeyUp(object sender, KeyEventArgs e)
        {
            selp.Text = "Sel";
            selp.Enabled = temp_cbx_prog.Text.Length > 0;
        }

        private void temp_cbx_prog_SelectedIndexChanged(object sender, EventArgs e)
        {
            selp.Text = "Sel";
            selp.Enabled = temp_cbx_prog.Text.Length > 0;
        }

        private void def_cbx_progs_KeyUp(object sender, KeyEventArgs e)
        {
            xpButton57.Text = "Select";
            xpButton57.Enabled = def_cbx_progs.Text.Length > 0;
        }

        private void def_cbx_progs_SelectedIndexChanged(object sender, EventArgs e)
        {
            xpButton57.Text = "Select";
            xpButton57.Enabled = def_cbx_progs.Text.Length > 0;
        }

        /// <summary>
        /// These two handlers are what enable selfp again after the release path of selfp_Click has
        /// disabled it.
        /// </summary>
        private void temp_cbx_tfp_KeyUp(object sender, KeyEventArgs e)
        {
            selfp.Text = "Sel";
            selfp.Enabled = temp_cbx_tfp.Text.Length > 0;
        }

        private void temp_cbx_tfp_SelectedIndexChanged(object sender, EventArgs e)
        {
            selfp.Text = "Sel";
            selfp.Enabled = temp_cbx_tfp.Text.Length > 0;
        }

        /// <summary>
        /// Adds one row to def_fp from the three group combos and the two time pickers, after
        /// checking the selections and the times.
        /// </summary>
        private void xpButton66_Click(object sender, EventArgs e)
        {
            if (progs_group.SelectedIndex < 0)
            {
                MessageBox.Show("Nu ati ales nici un program.");
                return;
            }
            if (cars_group.SelectedIndex < 0)
            {
                MessageBox.Show("Nu ati ales nici o masina.");
                return;
            }
            if (geofs_group.SelectedIndex < 0)
            {
                MessageBox.Show("Nu ati ales nici un geofencing.");
                return;
            }
            // Both times go through TimeToStringMySQL and then TimeToSeconds, so they compare in
            // the same units as the stored rows; an equal start and end is also rejected.
            if (parinte.TimeToSeconds(parinte.TimeToStringMySQL((h_from2.Value))) >= parinte.TimeToSeconds(parinte.TimeToStringMySQL(h_to2.Value)))
            {
                MessageBox.Show("Ora de incepere nu poate fi mai mare decat ora de terminare.");
                return;
            }
            bool ok = true;
            for (int i = 0; i < def_fp.Items.Count; i++)
            {
                // Only rows for the same car (column 1) are compared. Columns 3 and 4 hold the
                // stored start and end, and a positive intersect result counts as an overlap.
                if (cars_group.Text == def_fp.Items[i].SubItems[1].Text)
                    if (parinte.intersect(parinte.TimeToSeconds(parinte.TimeToStringMySQL(h_from2.Value)), parinte.TimeToSeconds(parinte.TimeToStringMySQL(h_to2.Value)), parinte.TimeToSeconds(def_fp.Items[i].SubItems[3].Text), parinte.TimeToSeconds(def_fp.Items[i].SubItems[4].Text)) > 0)
                    {
                        MessageBox.Show("Exista deja o combinatie cu aceeasi masina pe un interval de timp care se suprapune peste cel ales");
                        ok = false;
                        break;
                    }
            }
            // The times are stored as TimeToStringMySQL text, the form that later overlap checks
            // parse with TimeToSeconds.
            if (ok) def_fp.Items.Add(new ListViewItem(new string[] { progs_group.Text, cars_group.Text, geofs_group.Text, parinte.TimeToStringMySQL(h_from2.Value), parinte.TimeToStringMySQL(h_to2.Value) }));
        }

        private void xpButton67_Click(object sender, EventArgs e)
        {
            // Iterating from the end keeps the indices of rows not yet visited valid as checked
            // rows are removed.
            for (int i = def_fp.Items.Count - 1; i >= 0; i--) if (def_fp.Items[i].Checked) def_fp.Items.RemoveAt(i);
        }

        /// <summary>
        /// Appends each template row to def_fp unless it overlaps a def_fp row for the same car.
        /// </summary>
        private void xpButton68_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < temp_fp.Items.Count; i++)
            {
                bool ok = true;
                // Rows appended earlier in this loop are already in def_fp, so template rows are
                // also checked against one another.
                for (int c = 0; c < def_fp.Items.Count; c++)
                {
                    if (temp_fp.Items[i].SubItems[1].Text == def_fp.Items[c].SubItems[1].Text)
                        if (parinte.intersect(parinte.TimeToSeconds(temp_fp.Items[i].SubItems[3].Text), parinte.TimeToSeconds(temp_fp.Items[i].SubItems[4].Text), parinte.TimeToSeconds(def_fp.Items[c].SubItems[3].Text), parinte.TimeToSeconds(def_fp.Items[c].SubItems[4].Text)) > 0)
                        {
                            // The numbers shown are 1-based: i counts template rows and c counts
                            // rows of def_fp.
                            MessageBox.Show("Linia " + (i + 1).ToString() + " din template este in contradictie cu linia " + (c + 1).ToString() + " din foaia de parcurs!\r\nLinia " + (i + 1).ToString() + " nu va fi adaugata.");
                            ok = false;
                            break;
                        }
                }
                if (ok) def_fp.Items.Add(new ListViewItem(new string[] { temp_fp.Items[i].SubItems[0].Text, temp_fp.Items[i].SubItems[1].Text, temp_fp.Items[i].SubItems[2].Text, temp_fp.Items[i].SubItems[3].Text, temp_fp.Items[i].SubItems[4].Text }));
            }
        }
    }
}
