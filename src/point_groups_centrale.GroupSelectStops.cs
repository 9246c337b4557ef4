/*
 * Event handlers for a form that manages point groups and matches vehicle stops against them.
 * Choosing a group downloads its tab-separated file from one of two servers into
 * points\central_points under the current directory and lists its rows. Deleting a group asks the
 * servers to drop it before removing the local file and the combo entries. The report handler
 * walks each day in the chosen range, reads that day's stationary report and checks every stop of
 * a checked car against each point of the group file. The xpButton43 caption acts as shared state,
 * switching the handlers between "SELECT" and "ANOTHER" modes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Joaqs.UI;
using System.Net;

namespace SELNODEX
{
	public partial class point_groups_centrale : Form
	{
        /// <summary>
        /// Two-state toggle keyed on the button caption. In "SELECT" mode it locks the combo and
        /// loads the chosen group. In the other mode it unlocks and empties the combo, disables
        /// itself and clears the list, so a new group must be chosen.
        /// </summary>
        private void xpButton43_Click(object sender, EventArgs e)
        {
            if (((Control)this.xpButton43).Text == "SELECT")
            {
                ((Control)this.def_cbx_points).Enabled = false;
                ((Control)this.xpButton43).Text = "ANOTHER";

                // Loading only happens when the typed text exactly equals an existing combo item
                // (ordinal, case-sensitive string compare). Text that is not in the list clears
                // def_points instead.
                bool exista = false;
                for (int i = 0; i < this.def_cbx_points.Items.Count; i++)
                {
                    if (((Control)this.def_cbx_points).Text == this.def_cbx_points.Items[i].ToString())
                    {
                        exista = true;
                        break;
                    }
                }

                if (exista)
                {
                    WebClient wc = new WebClient();
                    // idg holds two id/flag pairs: idg[0] with flag idg[1] for the pb[1] base
                    // address, and idg[2] with flag idg[3] for server_selnodex. Because of the
                    // else-if, at most one file is downloaded and the first pair wins. If neither
                    // flag is "1", nothing is fetched and any existing local copy is read.
                    string[] idg = getidgrup(((Control)this.def_cbx_points).Text);
                    if (idg[1] == "1")
                    {
                        wc.DownloadFile(this.pb[1] + "/central/upload/grupuri/" + idg[0] + ".txt",
                    Directory.GetCurrentDirectory() + @"\points\central_points\" + ((Control)this.def_cbx_points).Text + ".txt");
                    }
                    else if (idg[3] == "1")
                    {
                        wc.DownloadFile(this.server_selnodex + "/central/upload/grupuri/" + idg[2] + ".txt",
                    Directory.GetCurrentDirectory() + @"\points\central_points\" + ((Control)this.def_cbx_points).Text + ".txt");
                    }
                    // The Length checks keep int.Parse away from empty ids. For example, idg[0]=""
                    // and idg[2]="7" still reads the file.
                    if ((idg[0].Length > 0 && int.Parse(idg[0]) > 0) || (idg[2].Length > 0 && int.Parse(idg[2]) > 0))
                    {
                        StreamReader d = File.OpenText(Directory.GetCurrentDirectory() + @"\points\central_points\" + ((Control)this.def_cbx_points).Text + ".txt");
                        string str = null;
                        while ((str = d.ReadLine()) != null)
                        {
                            string[] era = str.Split(new char[] { '\t' });
                            // Each line must have at least nine tab-separated fields, and the
                            // first nine become the columns. Rows are appended; the list is only
                            // cleared when the button goes back to "SELECT".
                            this.def_points.Items.Add(new ListViewItem(new string[] { era[0], era[1], era[2], era[3], era[4], era[5], era[6], era[7], era[8] }));
                        }
                        // Closing releases the file so the delete and report handlers can open or
                        // remove it later.
                        d.Close();
                    }
                }
                else
                {
                    this.def_points.Items.Clear();
                }
            }
            else
            {
                ((Control)this.def_cbx_points).Enabled = true;
                ((Control)this.def_cbx_points).Text = "";
                ((Control)this.xpButton43).Enabled = false;
                ((Control)this.xpButton43).Text = "SELECT";
                this.def_points.Items.Clear();
            }
        }

        /// <summary>
        /// Runs only after a Yes in the confirmation box. The combo entry named by the current text
        /// is then removed, along with its server copies and local file.
        /// </summary>
        private void xpButton40_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Vreti intr-adevar sa stergeti acest grup de puncte?", "My Application",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                for (int i = 0; i < def_cbx_points.Items.Count; i++)
                {
                    if (def_cbx_points.Items[i].ToString() == ((Control)def_cbx_points).Text)
                    {
                        // The servers are contacted only when the local file exists. Without it,
                        // only the combo and list entries are removed.
                        if (File.Exists(Directory.GetCurrentDirectory() + @"\points\central_points\" + ((Control)this.def_cbx_points).Text + ".txt"))
                        {
                            string[] idg = getidgrup(((Control)this.def_cbx_points).Text);
                            string s = "";
                            // Both replies are concatenated behind "SC:" and ",SP:" prefixes, so
                            // the single check below covers either server.
                            if (idg[1] == "1" && int.Parse(idg[0]) > 0)
                            {
                                s = "SC:" + this.postPage(this.pb[1] + "/central/delgrup.php", "idg=" + idg[0]);
                            }
                            if (idg[3] == "1" && int.Parse(idg[2]) > 0)
                            {
                                s = s + ",SP:" + this.postPage(this.server_selnodex + "/central/delgrup.php", "idg=" + idg[2]);
                            }
                            // The local file is removed when either reply contains "R:DA";
                            // otherwise the handler returns with the combo entry kept.
                            if (s.IndexOf("R:DA") >= 0)
                            {
                                File.Delete(Directory.GetCurrentDirectory() + @"\points\central_points\" + ((Control)this.def_cbx_points).Text + ".txt");
                            }
                            else
                            {
                                MessageBox.Show("Eroare de comunicare cu serverele centrale!");
                                // Returning here also skips the reset below, so the combo and
                                // button keep their current state after a failed delete.
                                return;
                            }
                        }
                        // Mono empties the box when its chosen item is removed; the name is read again below.
                        string nume_ales = def_cbx_points.Text;
                        def_cbx_points.Items.RemoveAt(i);
                        // Restoring the text matters because the points_group loop below finds the
                        // same-named entry by comparing with def_cbx_points.Text.
                        def_cbx_points.Text = nume_ales;
                        def_points.Items.Clear();
                    }
                }
                // Removes the group from points_group as well, so the report handler can no longer
                // pick it.
                for (int i = 0; i < points_group.Items.Count; i++) if (points_group.Items[i].ToString() == ((Control)this.def_cbx_points).Text) this.points_group.Items.RemoveAt(i);
                ((Control)this.def_cbx_points).Text = "";
                ((Control)this.xpButton43).Text = "SELECT";
                ((Control)this.xpButton43).Enabled = true;
                ((Control)this.def_cbx_points).Enabled = true;
                MessageBox.Show("Grupul de puncte a fost sters");
            }
        }

        /// <summary>
        /// Mirrors checkBox1 onto every item of points_car.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                for (int i = 0; i < this.points_car.Items.Count; i++) this.points_car.Items[i].Checked = true;
            }
            else
            {
                for (int i = 0; i < this.points_car.Items.Count; i++) this.points_car.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// Mirrors checkBox2 onto every item of senzori.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox2.Checked)
            {
                for (int i = 0; i < this.senzori.Items.Count; i++) this.senzori.Items[i].Checked = true;
            }
            else
            {
                for (int i = 0; i < this.senzori.Items.Count; i++) this.senzori.Items[i].Checked = false;
            }
        }

        private void points_list_DoubleClick(object sender, EventArgs e)
        {
            if (this.points_list.SelectedItems.Count > 0)
            {
                // Column 4 holds the visit history built by points_get_Click with "~" separators.
                // Each "~" is turned into a line break under the point name.
                MessageBox.Show(points_list.Items[points_list.SelectedIndices[0]].SubItems[0].Text + "\r\n\r\n" + points_list.Items[points_list.SelectedIndices[0]].SubItems[4].Text.Replace("~", "\r\n"));
            }
        }

        private void points_get_Click(object sender, EventArgs e)
        {
            // Checks run in order: a group must be chosen, at least one car checked, and From must
            // not be after To. Only the first failure is reported.
            if (((Control)points_group).Text.Length < 1)
            {
                MessageBox.Show("There is no group of points selected!");
            }
            else if (this.points_car.CheckedItems.Count < 1)
            {
                MessageBox.Show("There is no car checked!");
            }
            else if (points_from.Value > points_to.Value)
            {
                MessageBox.Show("\"From\" must be before \"To\"");
            }
            else
            {
                points_list.Items.Clear();
                // Sorting is disabled (SortOrder.None) while rows are added. It is replaced by an
                // ascending sort on column 0 once the list is complete.
                this.rap_sortMgr1 = new ListViewSortManager(points_list,
                    new Type[] { typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort) }, 0, SortOrder.None);
                //parcurgem zilele intre from - to          
                DateTime ff;
                ff = new DateTime();
                ff = points_from.Value;
                // Starts with a newline, and each day without a report adds its date plus a
                // newline.
                string nedone = "\n";
                // The day's midnight is compared with points_to, so the final day is included even
                // if To has an earlier time. For example, From 3 Jan 14:00 and To 5 Jan 09:00
                // visits 3, 4 and 5 Jan.
                while (DateTime.Parse(parinte.DateToStringMySQL(ff) + " 00:00:00") <= points_to.Value)
                {
                    //verificam daca avem raport de stationare
                    if (File.Exists(Directory.GetCurrentDirectory() + @"\conflicte\zile\" + ff.Year.ToString() + @"\" + ff.Month.ToString() + @"\" + ff.Day.ToString() + @"\temp\raport_stationari.txt"))
                    {
                        StreamReader f = File.OpenText(Directory.GetCurrentDirectory() + @"\conflicte\zile\" + ff.Year.ToString() + @"\" + ff.Month.ToString() + @"\" + ff.Day.ToString() + @"\temp\raport_stationari.txt");
                        string str = null;
                        while ((str = f.ReadLine()) != null)
                        {
                            // Fields used: 0 as a label, 1 the car id, 2 extra text, 3 and 4 start
                            // and end times, 5 and 6 coordinates for dis_2p, 7 compared against
                            // the point's era[6].
                            string[] stationare = str.Split(new char[] { '\t' });
                            //apartine intervalului selectat
                            if (DateTime.Parse(parinte.DateToStringMySQL(ff) + " " + stationare[3]) >= points_from.Value
                            && DateTime.Parse(parinte.DateToStringMySQL(ff) + " " + stationare[4]) <= points_to.Value)
                            {
                                int j = 0;
                                bool found = true;
                                // found means "not yet matched". The loop stops at the first
                                // checked car whose id equals stationare[1] with dashes and case
                                // ignored, e.g. "AB-12-XYZ" matches "ab12xyz".
                                while (j < points_car.CheckedItems.Count && found)
                                {
                                    //verificam daca masina de bifat se afla in raportul de stationare
                                    if (stationare[1].Replace("-", "").ToLower() == points_car.Items[points_car.CheckedIndices[j]].SubItems[0].Text.Replace("-", "").ToLower())
                                    {
                                        found = false;
                                        // The group file is reread for every matching stop, so
                                        // each stop is tested against all points.
                                        StreamReader f2 = File.OpenText(Directory.GetCurrentDirectory() + @"\points\central_points\" + ((Control)this.points_group).Text + ".txt");
                                        string str2 = null;
                                        while ((str2 = f2.ReadLine()) != null)
                                        {
                                            string[] era = str2.Split(new char[] { '\t' });
                                            double[] xy = parinte.latlon_from_xy(double.Parse(era[3]), double.Parse(era[4]), era[1]);
                                            double dist = parinte.dis_2p(xy[0], xy[1], double.Parse(stationare[5]), double.Parse(stationare[6]));
                                            // A point matches when the stop lies within era[5] of
                                            // it and stationare[7] is at least era[6].
                                            if (dist <= Int32.Parse(era[5]) && Int32.Parse(era[6]) <= Int32.Parse(stationare[7]))
                                            {
                                                bool found2 = true;
                                                for (int i = 0; i < points_list.Items.Count; i++)
                                                {
                                                    //daca avem deja in lista acelasi punct si aceeasi adresa
                                                    if (points_list.Items[i].SubItems[0].Text == era[0] && points_list.Items[i].SubItems[1].Text == era[1])
                                                    {
                                                        found2 = false;
                                                        points_list.Items[i].SubItems[3].Text = (int.Parse(points_list.Items[i].SubItems[3].Text) + 1).ToString();
                                                        points_list.Items[i].SubItems[4].Text += "~" +
                                                        points_car.Items[points_car.CheckedIndices[j]].SubItems[0].Text + ": " +
                                                        stationare[0] + "([" + stationare[3] + "..." + stationare[4] + "]" + stationare[2] + ")";
                                                    }
                                                }
                                                // First match for this key starts the count at "1"
                                                // with a single history entry.
                                                if (found2) points_list.Items.Add(new ListViewItem(new string[] { era[0], era[1], era[2],
                                                    "1",
                                                    points_car.Items[points_car.CheckedIndices[j]].SubItems[0].Text + ": " +
                                                    stationare[0] + "([" + stationare[3] + "..." + stationare[4] + "]" + stationare[2] + ")"}));
                                            }
                                        }
                                        f2.Close();
                                    }
                                    j++;
                                }
                            }
                        }
                        f.Close();
                    }
                    else //back-up-ul nu e facut
                    {
                        // Days without a report file are collected for the warning shown at the
                        // end.
                        nedone += (parinte.DateToString(ff)) + "\n";
                    }
                    ff = ff.AddDays(1);
                }
                //parcursam harta in asa fel incat sa i puna 0 la toate punctele care nu au vizitate
                StreamReader ff1 = File.OpenText(Directory.GetCurrentDirectory() + @"\points\central_points\" + ((Control)this.points_group).Text + ".txt");
                string str1 = null;
                while ((str1 = ff1.ReadLine()) != null)
                {
                    string[] era = str1.Split(new char[] { '\t' });
                    bool found = true;
                    for (int i = 0; i < points_list.Items.Count; i++)
                    {
                        if (points_list.Items[i].SubItems[0].Text == era[0])
                        {
                            found = false;
                            break;
                        }
                    }
                    if (found)
                    {
                        points_list.Items.Add(new ListViewItem(new string[] { era[0], era[1], era[2], "NEVIZITAT", "-"}));
                    }
                }
                ff1.Close();
                this.rap_sortMgr1 = new ListViewSortManager(this.points_list,
                    new Type[] { typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort) }, 0, SortOrder.Ascending);
                // The warning appears only when more than six characters remain after trimming the
                // surrounding newlines, i.e. once at least one date was collected.
                if (nedone.Trim(new char[] { '\n' }).Length > 6)
                    MessageBox.Show("Nu aveti back-up-ul facut sau nu aveti generate conflictele pentru zilele:\n" + nedone);
            }
        }
    }
}
