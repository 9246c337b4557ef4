/*
 * Button handlers on the central form that prepare an advanced group dialog, load, save and delete
 * point programs, and build program/car/geofence/time combinations. A program lives locally as a
 * tab-separated text file under points/programe_centrale named after the program, with nine fields
 * per line. It may also be mirrored on two servers, pb[1] and server_selnodex, under a numeric id
 * that getidprog returns per server. Select (xpButton57) must run before Save (xpButton55),
 * because Save refuses to run while def_cbx_progs is still enabled. Delete removes the server
 * copies first and the local file only after a positive reply.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Media;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using Joaqs.UI;

namespace SELNODEX
{
	public partial class Programe_centrale : System.Windows.Forms.Form
	{

    /// <summary>
    /// Fills the three lists of a new advanced_progsgroup_centrale dialog from local files, then
    /// shows it modally.
    /// </summary>
    private void xpButton1_Click(object sender, EventArgs e)
    {
        advanced_progsgroup_centrale advzonagrup = new advanced_progsgroup_centrale(this);
        advzonagrup.geof.Items.Clear();
        // georeze and georezeh are cleared so that only what ProcessDirectory adds during this
        // call is split below.
        georeze = "";
        georezeh = "";
        ProcessDirectory(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "geofencing_centrale", "tif", "");
        // georeze is treated as ';'-separated entries, each a tab-separated pair of folder and
        // name; fragments with fewer than two fields, such as an empty trailing piece, are
        // skipped.
        string[] astea = georeze.Split(';');
        for (int nr1 = 0; nr1 < astea.Length; nr1++)
        {
            string[] astea2 = astea[nr1].Split('\t');
            if (astea2.Length > 1)
            {
                string mods = "Area";
                // An entry counts as a Line when a .lnl file with its name exists in its folder,
                // otherwise as an Area; for "zoneA\tgate" it checks
                // geofencing_centrale/zoneA/gate.lnl.
                if (System.IO.File.Exists(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + astea2[0] + Path.DirectorySeparatorChar + astea2[1] + ".lnl")) mods = "Line";
                advzonagrup.geof.Items.Add(new ListViewItem(new string[] { astea2[0], astea2[1], mods, "" }));
            }
        }
        advzonagrup.types.Items.Clear();
        if (System.IO.File.Exists(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "puncte_definite_centrale.txt"))
        {
            System.IO.StreamReader sw = System.IO.File.OpenText(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "puncte_definite_centrale.txt");
            string linie2;
            while ((linie2 = sw.ReadLine()) != null)
            {
                string[] gv = linie2.Split('\t');

                // Only the first tab-separated field of each line becomes a type name; a line
                // without a tab is added whole.
                advzonagrup.types.Items.Add(gv[0]);
            }
            sw.Close();
        }
        else
        {
            MessageBox.Show("The puncte_definite.txt file was moved, removed or renamed unauthorised!");
            Close();
        }
        // harti.txt and zone.txt both feed the maps list, one item per line, harti.txt lines
        // first.
        advzonagrup.maps.Items.Clear();
        if (System.IO.File.Exists(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "harti.txt"))
        {
            System.IO.StreamReader sw = System.IO.File.OpenText(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "harti.txt");
            string linie2;
            while ((linie2 = sw.ReadLine()) != null)
                advzonagrup.maps.Items.Add(linie2);
            sw.Close();
        }
        else
        {
            MessageBox.Show("The harti.txt file was moved, removed or renamed unauthorised!");
            Close();
        }
        if (System.IO.File.Exists(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "zone.txt"))
        {
            System.IO.StreamReader sw = System.IO.File.OpenText(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "zone.txt");
            string linie2;
            while ((linie2 = sw.ReadLine()) != null)
                advzonagrup.maps.Items.Add(linie2);
            sw.Close();
        }
        else
        {
            MessageBox.Show("The zone.txt file was moved, removed or renamed unauthorised!");
            Close();
        }
        advzonagrup.ShowDialog();
    }

    /// <summary>
    /// Toggles between two states: with the text "Select" it locks the combo and loads the chosen
    /// program, otherwise it unlocks the combo and clears it for another choice.
    /// </summary>
    private void xpButton57_Click(object sender, EventArgs e)
    {
        // The grid is emptied in both states, so leaving Select mode also discards the rows shown.
        def_progs.Items.Clear();
        if (xpButton57.Text == "Select")
        {
            def_cbx_progs.Enabled = false;
            xpButton57.Text = "Another";
            bool cauta1 = false;
            // Only a name already in the combo's list is loaded; typed text that matches no item
            // leaves the grid empty while the combo stays locked.
            for (int nr1 = 0; nr1 < def_cbx_progs.Items.Count; nr1++)
                if (def_cbx_progs.Text == def_cbx_progs.Items[nr1].ToString())
                {
                    cauta1 = true;
                    break;
                }
            if (cauta1)
            {
                WebClient myWebClient = new WebClient();
                // upl[0]/upl[1] describe the pb[1] server and upl[2]/upl[3] the server_selnodex
                // server, as in the save handler. The pb[1] copy is preferred, and server_selnodex
                // is used only when pb[1] is not flagged.
                string[] upl = getidprog(def_cbx_progs.Text);
                if (upl[1] == "1")
                    myWebClient.DownloadFile(pb[1] + "/central/upload/programe/" + upl[0] + ".txt", Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "points" + Path.DirectorySeparatorChar + "programe_centrale" + Path.DirectorySeparatorChar + def_cbx_progs.Text + ".txt");
                else
                if (upl[3] == "1")
                    myWebClient.DownloadFile(server_selnodex + "/central/upload/programe/" + upl[2] + ".txt", Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "points" + Path.DirectorySeparatorChar + "programe_centrale" + Path.DirectorySeparatorChar + def_cbx_progs.Text + ".txt");
                // The local file is read only if at least one server id is positive; an empty id
                // string is skipped before int.Parse, so it counts as no id.
                if ((upl[0].Length > 0 && int.Parse(upl[0]) > 0) || (upl[2].Length > 0 && int.Parse(upl[2]) > 0))
                {
                    System.IO.StreamReader sw = System.IO.File.OpenText(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "points" + Path.DirectorySeparatorChar + "programe_centrale" + Path.DirectorySeparatorChar + def_cbx_progs.Text + ".txt");
                    string linie2;
                    while ((linie2 = sw.ReadLine()) != null)
                    {
                        string[] c1 = linie2.Split('\t');
                        // Each line must hold at least nine tab-separated fields, the same layout
                        // the save handler writes.
                        def_progs.Items.Add(new ListViewItem(new string[] { c1[0], c1[1], c1[2], c1[3], c1[4], c1[5], c1[6], c1[7], c1[8] }));
                    }
                    sw.Close();
                }
            }
        }
        else
        {
            def_cbx_progs.Enabled = true;
            def_cbx_progs.Text = "";
            xpButton57.Enabled = false;
            xpButton57.Text = "Select";
        }
    }

    /// <summary>
    /// Writes the grid to the local program file, registers the name in both combos if it is new,
    /// then pushes the file to each flagged server.
    /// </summary>
    private void xpButton55_Click(object sender, EventArgs e)
    {
        // An enabled combo means Select has not been pressed, so there is no program to save.
        if (def_cbx_progs.Enabled)
        {
            MessageBox.Show("Nu ati ales nici un program pentru a fi salvat (cu butonul Select)");
            return;
        }

        // CreateText overwrites an existing file, so the file ends up holding exactly the grid
        // rows.
        System.IO.StreamWriter sw = System.IO.File.CreateText(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "points" + Path.DirectorySeparatorChar + "programe_centrale" + Path.DirectorySeparatorChar + def_cbx_progs.Text + ".txt");
        try
        {
            for (int nr1 = 0; nr1 < def_progs.Items.Count; nr1++)
            {
                sw.WriteLine(def_progs.Items[nr1].SubItems[0].Text + "\t" + def_progs.Items[nr1].SubItems[1].Text + "\t" + def_progs.Items[nr1].SubItems[2].Text + "\t" + def_progs.Items[nr1].SubItems[3].Text + "\t" + def_progs.Items[nr1].SubItems[4].Text + "\t" + def_progs.Items[nr1].SubItems[5].Text + "\t" + def_progs.Items[nr1].SubItems[6].Text + "\t" + def_progs.Items[nr1].SubItems[7].Text + "\t" + def_progs.Items[nr1].SubItems[8].Text);
                sw.Flush();
            }
        }
        finally { if (sw != null) ((IDisposable)sw).Dispose(); }
        // cauta stays true only when the name is not yet in def_cbx_progs; it is then added to
        // def_cbx_progs and to progs_group.
        bool cauta = true;
        for (int nr1 = 0; nr1 < def_cbx_progs.Items.Count; nr1++)
            if (def_cbx_progs.Text == def_cbx_progs.Items[nr1].ToString())
            {
                cauta = false;
                break;
            }
        if (cauta)
        {
            def_cbx_progs.Items.Add(def_cbx_progs.Text);
            progs_group.Items.Add(def_cbx_progs.Text);
        }

        // Judging by the indexing, index 0 holds the id on the server at pb[1] and index 1 is "1"
        // when that server is used. Index 2 and index 3 hold the same for server_selnodex. Both
        // servers are updated independently.
        string[] upl = getidprog(def_cbx_progs.Text);
        string rspc = "";
        string rssp = "";
        // A positive id means the program already exists on that server, so only its file is
        // uploaded. An id of 0 means it must first be registered through addprog.php.
        if (upl[1] == "1")
        {
            if (int.Parse(upl[0]) > 0)
            {
                // The upload is staged as temp/<id>.txt because the server stores programs by id,
                // which matches the path the Select handler downloads from.
                File.Copy(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "points" + Path.DirectorySeparatorChar + "programe_centrale" + Path.DirectorySeparatorChar + def_cbx_progs.Text + ".txt", Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + upl[0] + ".txt", true);
                rspc = UploadFilesToRemoteUrl(pb[1] + "/central/upload.php?updir=programe", upl[0] + ".txt", Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "temp");
                File.Delete(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + upl[0] + ".txt");
                MessageBox.Show("The group was successfuly updated on your central server");
            }
            else
            if (int.Parse(upl[0]) == 0)
            {
                // upsloggeofpuncte is split on tab into the user in field 0 and the password in
                // field 1.
                string[] upls = upsloggeofpuncte.Split('\t');
                rspc = postPage(pb[1] + "/central/addprog.php", "nume=" + def_cbx_progs.Text + "&firma=" + firma + "&user=" + upls[0] + "&pass=" + upls[1]);
                // Registration succeeds when the reply has no transmission-error text and a pair
                // of parentheses in order.
                if (rspc.IndexOf("Eroare de transmisie") < 0 && rspc.IndexOf("(") >= 0 && rspc.IndexOf(")") > rspc.IndexOf("("))
                {
                    // The new id is the text between the first '(' and the first ')'. For a reply
                    // "OK (42)", '(' is at 3 and ')' at 6, so Substring(4, 2) gives "42".
                    string gn1 = rspc.Substring(rspc.IndexOf("(")+1, rspc.IndexOf(")")-rspc.IndexOf("(")-1);
                    File.Copy(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "points" + Path.DirectorySeparatorChar + "programe_centrale" + Path.DirectorySeparatorChar + def_cbx_progs.Text + ".txt", Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + gn1 + ".txt", true);
                    rspc = UploadFilesToRemoteUrl(pb[1] + "/central/upload.php?updir=programe", gn1 + ".txt", Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "temp");
                    File.Delete(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + gn1 + ".txt");
                }
            }
        }
        // The second server is handled the same way and independently, so one program can be
        // updated on one server and created on the other in a single save.
        if (upl[3] == "1")
        {
            if (int.Parse(upl[2]) > 0)
            {
                File.Copy(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "points" + Path.DirectorySeparatorChar + "programe_centrale" + Path.DirectorySeparatorChar + def_cbx_progs.Text + ".txt", Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + upl[2] + ".txt", true);
                rssp = UploadFilesToRemoteUrl(server_selnodex + "/central/upload.php?updir=programe", upl[2] + ".txt", Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "temp");
                File.Delete(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + upl[2] + ".txt");
                MessageBox.Show("The group was successfuly updated on central server");
            }
            else
            if (int.Parse(upl[2]) == 0)
            {
                string[] upls = upsloggeofpuncte.Split('\t');
                rssp = postPage(server_selnodex + "/central/addprog.php", "nume=" + def_cbx_progs.Text + "&firma=" + firma + "&user=" + upls[0] + "&pass=" + upls[1]);
                if (rssp.IndexOf("Eroare de transmisie") < 0 && rssp.IndexOf("(") >= 0 && rssp.IndexOf(")") > rssp.IndexOf("("))
                {
                    string gn1 = rssp.Substring(rssp.IndexOf("(")+1, rssp.IndexOf(")")-rssp.IndexOf("(")-1);
                    File.Copy(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "points" + Path.DirectorySeparatorChar + "programe_centrale" + Path.DirectorySeparatorChar + def_cbx_progs.Text + ".txt", Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + gn1 + ".txt", true);
                    rssp = UploadFilesToRemoteUrl(server_selnodex + "/central/upload.php?updir=programe", gn1 + ".txt", Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "temp");
                    File.Delete(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + gn1 + ".txt");
                }
            }
        }
        // This final message appears whatever the server replies were, including when no server is
        // flagged.
        MessageBox.Show("Programul a fost salvat");
    }

    /// <summary>
    /// After confirmation, deletes the program named in def_cbx_progs from both servers and from
    /// disk, then removes it from both combos and resets the Select state.
    /// </summary>
    private void xpButton54_Click(object sender, EventArgs e)
    {
        if (MessageBox.Show("Vreti intr-adevar sa stergeti acest grup de puncte?", "My Application", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            // Only a name in the combo's list is processed; a name that is not listed skips server
            // and file deletion but still resets the form below.
            for (int nr1 = 0; nr1 < def_cbx_progs.Items.Count; nr1++)
                if (def_cbx_progs.Items[nr1].ToString() == def_cbx_progs.Text)
                {
                    if (System.IO.File.Exists(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "points" + Path.DirectorySeparatorChar + "programe_centrale" + Path.DirectorySeparatorChar + def_cbx_progs.Text + ".txt"))
                    {
                        string[] upl = getidprog(def_cbx_progs.Text);
                        string rspz = "";
                        // A server is asked to delete only when it is flagged and holds a positive
                        // id.
                        if (upl[1] == "1" && int.Parse(upl[0]) > 0)
                        {
                            rspz = "SC:" + postPage(pb[1] + "/central/delprog.php", "idp=" + upl[0]);
                        }
                        if (upl[3] == "1" && int.Parse(upl[2]) > 0)
                        {
                            rspz += ",SP:" + postPage(server_selnodex + "/central/delprog.php", "idp=" + upl[2]);
                        }
                        // The local file is deleted when either reply contains "R:DA". If neither
                        // server was asked, rspz stays empty and the handler stops with an error,
                        // leaving the file, the combo items and the form state as they were.
                        if (rspz.IndexOf("R:DA") >= 0)
                        {
                            File.Delete(Directory.GetCurrentDirectory() + "" + Path.DirectorySeparatorChar + "points" + Path.DirectorySeparatorChar + "programe_centrale" + Path.DirectorySeparatorChar + def_cbx_progs.Text + ".txt");
                        }
                        else
                        {
                            MessageBox.Show("Eroare de comunicare cu serverele centrale!");
                            return;
                        }
                    }
                    // Mono empties the box when its chosen item is removed; the name is read again below.
                    string nume_ales = def_cbx_progs.Text;
                    def_cbx_progs.Items.RemoveAt(nr1);
                    def_cbx_progs.Text = nume_ales;
                    def_progs.Items.Clear();
                }
            // progs_group is matched against the name restored after the combo item was removed.
            for (int nr1 = 0; nr1 < progs_group.Items.Count; nr1++)
                if (progs_group.Items[nr1].ToString() == def_cbx_progs.Text)
                    progs_group.Items.RemoveAt(nr1);
            def_cbx_progs.Text = "";
            xpButton57.Text = "Select";
            xpButton57.Enabled = true;
            def_cbx_progs.Enabled = true;
            MessageBox.Show("Programul a fost sters");
        }
    }

    /// <summary>
    /// Opens the rapfp_centrale dialog for the day chosen in day1, seeded with one row built from
    /// the current program, car, geofence and time interval.
    /// </summary>
    private void xpButton70_Click(object sender, EventArgs e)
    {
        // Times are compared as seconds since midnight; 08:30:15 becomes 8*3600+30*60+15 = 30615.
        // Equal start and end times pass here, unlike in the add handler.
        if(h_from1.Value.Hour * 3600 + h_from1.Value.Minute * 60 + h_from1.Value.Second > h_to1.Value.Hour * 3600 + h_to1.Value.Minute * 60 + h_to1.Value.Second)
        {
            MessageBox.Show("Ora de pornire este mai mare decat ora de sosire!");
            return;
        }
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
        rapfp_centrale raportfp = new rapfp_centrale(this);
        raportfp.def_fp.Items.Clear();
        raportfp.def_stat.Items.Clear();
        raportfp.def_progs.Items.Clear();
        // day and the row's times are text produced by parinte's MySQL formatting helpers.
        raportfp.day.Text = parinte.DateToStringMySQL(day1.Value);
        raportfp.def_fp.Items.Add(new ListViewItem(new string[] { progs_group.Text, cars_group.Text, geofs_group.Text, parinte.TimeToStringMySQL(h_from1.Value), parinte.TimeToStringMySQL(h_to1.Value) }));
        raportfp.ShowDialog();
    }

    /// <summary>
    /// Adds the current program, car, geofence and time interval as a row of temp_fp after
    /// validating the selections.
    /// </summary>
    private void xpButton58_Click(object sender, EventArgs e)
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
        // The start must be strictly before the end; equal times are rejected.
        if (parinte.TimeToSeconds(parinte.TimeToStringMySQL(h_from1.Value)) >= parinte.TimeToSeconds(parinte.TimeToStringMySQL(h_to1.Value)))
        {
            MessageBox.Show("Ora de incepere nu poate fi mai mare decat ora de terminare.");
            return;
        }

        // Columns of temp_fp are program, car, geofence, start and end. A new row is refused when
        // a row for the same car has an interval that parinte.intersect reports as overlapping,
        // meaning a result above zero.
        bool cauta = true;
        for (int nr = 0; nr < temp_fp.Items.Count; nr++)
        {
            // Rows for other cars never block the new row, so different cars may share any time
            // range.
            if (cars_group.Text == (temp_fp.Items[nr].SubItems[1]).Text && parinte.intersect(parinte.TimeToSeconds(parinte.TimeToStringMySQL(h_from1.Value)), parinte.TimeToSeconds(parinte.TimeToStringMySQL(h_to1.Value)), parinte.TimeToSeconds((temp_fp.Items[nr].SubItems[3]).Text), parinte.TimeToSeconds((temp_fp.Items[nr].SubItems[4]).Text)) > 0)
            {
                MessageBox.Show("Exista deja o combinatie cu aceeasi masina pe un interval de timp care se suprapune peste cel ales");
                cauta = false;
                break;
            }
        }
        if (cauta)
            temp_fp.Items.Add(new ListViewItem(new string[] { progs_group.Text, cars_group.Text, geofs_group.Text, parinte.TimeToStringMySQL(h_from1.Value), parinte.TimeToStringMySQL(h_to1.Value) }));
    }

    /// <summary>
    /// Removes every checked row of temp_fp.
    /// </summary>
    private void xpButton59_Click(object sender, EventArgs e)
    {
        // Walking from the last index down keeps the indices not yet visited valid after each
        // RemoveAt.
        for (int nr = temp_fp.Items.Count - 1; nr >= 0; nr--)
            if (temp_fp.Items[nr].Checked)
                temp_fp.Items.RemoveAt(nr);
    }
}
}
