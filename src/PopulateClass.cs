/*
 * Turns semicolon-separated messages into prefilled newpoint dialogs for the Form_ie owner. For
 * "stationare" it scans temp/stationari.txt for tab-separated rows whose sixth and seventh fields
 * equal the message's second and third parts. For "po" it scans the owner's pozs list instead.
 * Each match gets coordinates from its row, a name one past the highest "PunctN" in clienti.txt,
 * point types from image/puncte_definite.txt, counties from judete.txt and x/y from the parent's
 * zone conversion, and is then shown modally. The owner is repainted at the end on every path
 * except a missing stationari.txt.
 */
using System;
using System.Windows.Forms;
using System.IO;
using AxShockwaveFlashObjects;
using System.Net.NetworkInformation;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;

namespace SELNODEX
{
	public class PopulateClass : IPopulateWindow
	{
		/// <summary>
		/// Supplies the pozs list and the parinte object used for new points, and is repainted
		/// after each message.
		/// </summary>
		private Form_ie myOwner;
		public PopulateClass(Form_ie ownerForm) {
			myOwner = ownerForm;
		}

		/// <summary>
		/// Parts read: [0] is the kind, compared case-insensitively; "stationare" needs [1] and
		/// [2]; "po" needs a mode in [1], match keys in [2] or [3], and address text in [4] or [5].
		/// A message with too few parts throws IndexOutOfRangeException.
		/// </summary>
		public void PopulateWindow(string mesaj) {
			string[] partitii = mesaj.Split(';');
			if (partitii[0].ToLower() == "stationare") {
				// Every path here is built from the current directory, not the executable's
				// folder.
				if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "stationari.txt")) {
					StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "stationari.txt");
					string aux = null;
					while ((aux = sr.ReadLine()) != null) {
						string[] param = aux.Split('\t');
						// Rows need at least nine tab fields, since indices 5 to 8 are read.
						// Example: "stationare;A;B" matches rows whose field 5 is "A" and field 6
						// is "B".
						if (param[5] == partitii[1] && param[6] == partitii[2]) {
							// One dialog per matching row, so several matches open several modal
							// dialogs one after another.
							newpoint xx = new newpoint(myOwner.parinte);
							xx.lat = param[7];
							xx.lon = param[8];
							if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "clienti.txt")) {
								StreamReader sr2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "clienti.txt");
								string aux2 = null;
								// Starting at -1 makes the name Punct0 when no numbered point
								// exists. Example: rows Punct3 and Punct7 give Punct8.
								int maxx = -1;
								while ((aux2 = sr2.ReadLine()) != null) {
									string[] para = aux2.Split('\t');
									// Only lines with more than five tab fields and a first field
									// longer than five characters are considered.
									if (para.Length > 5 && para[0].Length > 5) {
										if (para[0].Substring(0, 5).ToLower() == "punct") {
											try {
												// A suffix that is not an integer, such as "PunctA",
												// throws and is skipped by the empty catch.
												int con = int.Parse(para[0].Substring(5));
												if (con > maxx) maxx = con;
											}
											catch { }
										}
									}
								}
								sr2.Close();
								xx.nume.Text = "Punct" + (maxx + 1).ToString();
								// Both lists are cleared so that only entries from
								// puncte_definite.txt remain.
								xx.tippunct.Items.Clear();
								xx.lst_tip.Items.Clear();
								if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "puncte_definite.txt")) {
									StreamReader sr3 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "puncte_definite.txt");
									string aux3 = null;
									while ((aux3 = sr3.ReadLine()) != null) {
										string[] pa = aux3.Split('\t');
										xx.tippunct.Items.Add(pa[0]);
										// Each line needs at least two tab fields: the type name
										// and a second column.
										xx.lst_tip.Items.Add(new ListViewItem(new string[]{pa[0], pa[1]}));
									}
									sr3.Close();
								}
								else {
									MessageBox.Show("The puncte_definite.txt file was moved, removed or renamed unauthorised!");
								}
								// Set after loading, so "generic" shows even if it is not one of
								// the loaded items.
								xx.tippunct.Text = "generic";
								if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "judete.txt")) {
									StreamReader sr4 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "judete.txt");
									string aux4 = null;
									while ((aux4 = sr4.ReadLine()) != null) xx.judet.Items.Add(aux4.Split('\t')[0]);
									sr4.Close();
								}
								else {
									MessageBox.Show("The judete.txt file was moved, removed or renamed unauthorised!");
								}
								// Index 0 needs at least one line in judete.txt; an empty or
								// missing file leaves the list empty and no county is preselected.
								if (xx.judet.Items.Count > 0) xx.judet.SelectedIndex = 0;
								xx.label9.Text = myOwner.parinte.zonazoster;
								// double.Parse uses the current culture, so the stored coordinates
								// must use that culture's decimal separator.
								double[] afaux = myOwner.parinte.xy_from_latlon(myOwner.parinte.zonazoster, double.Parse(param[7]), double.Parse(param[8]));
								// Rounded to whole units; Math.Round's default rounds a .5 value
								// to the even neighbour, so 12345.5 becomes 12346 and 12344.5
								// becomes 12344.
								xx.x.Text = Math.Round(afaux[0], 0).ToString();
								xx.y.Text = Math.Round(afaux[1], 0).ToString();
								xx.detalii.Text = param[1] + "(" + param[5] + "~" + param[6] + ")";
							}
							// If clienti.txt is missing, the dialog still opens with only lat and
							// lon set.
							xx.ShowDialog();
						}
					}
					sr.Close();
				}
				else {
					MessageBox.Show("You can do captures only from backup (from reports on yesterday or before).");
					// Returning here skips the Invalidate call at the end.
					return;
				}
			}
			else if (partitii[0].ToLower() == "po") {
				for (int i = 0; i < myOwner.pozs.Items.Count; i++) {
					// Mode "1" matches column 1 against part [2]; mode "3" matches column 0
					// against part [3]; any other mode matches nothing.
					if ((partitii[1] == "1" && myOwner.pozs.Items[i].SubItems[1].Text == partitii[2]) || (partitii[1] == "3" && myOwner.pozs.Items[i].SubItems[0].Text == partitii[3])) {
						// Column 2 holds "lat;lon...", so its first two ';' parts are the
						// coordinates.
						string[] linn = myOwner.pozs.Items[i].SubItems[2].Text.Split(';');
						newpoint xx = new newpoint(myOwner.parinte);
						xx.lat = linn[0];
						xx.lon = linn[1];
						if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "clienti.txt")) {
							StreamReader sr2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "clienti.txt");
							string aux2 = null;
							int maxx = -1;
							while ((aux2 = sr2.ReadLine()) != null) {
								string[] para = aux2.Split('\t');
								if (para.Length > 5 && para[0].Length > 5) {
									if (para[0].Substring(0, 5).ToLower() == "punct") {
										try {
											int con = int.Parse(para[0].Substring(5));
											if (con > maxx) maxx = con;
										}
										catch { }
									}
								}
							}
							sr2.Close();
							xx.nume.Text = "Punct" + (maxx + 1).ToString();
							xx.tippunct.Items.Clear();
							xx.lst_tip.Items.Clear();
							if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "puncte_definite.txt")) {
								StreamReader sr3 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "puncte_definite.txt");
								string aux3 = null;
								while ((aux3 = sr3.ReadLine()) != null) {
									string[] pa = aux3.Split('\t');
									xx.tippunct.Items.Add(pa[0]);
									xx.lst_tip.Items.Add(new ListViewItem(new string[]{pa[0], pa[1]}));
								}
								sr3.Close();
							}
							else {
								MessageBox.Show("The puncte_definite.txt file was moved, removed or renamed unauthorised!");
							}
							xx.tippunct.Text = "generic";
							if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "judete.txt")) {
								StreamReader sr4 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "judete.txt");
								string aux4 = null;
								while ((aux4 = sr4.ReadLine()) != null) xx.judet.Items.Add(aux4.Split('\t')[0]);
								sr4.Close();
							}
							else {
								MessageBox.Show("The judete.txt file was moved, removed or renamed unauthorised!");
							}
							if (xx.judet.Items.Count > 0) xx.judet.SelectedIndex = 0;
							xx.label9.Text = myOwner.parinte.zonazoster;
							double[] afaux = myOwner.parinte.xy_from_latlon(myOwner.parinte.zonazoster, double.Parse(linn[0]), double.Parse(linn[1]));
							xx.x.Text = Math.Round(afaux[0], 0).ToString();
							xx.y.Text = Math.Round(afaux[1], 0).ToString();
							xx.detalii.Text = myOwner.pozs.Items[i].SubItems[2].Text + "(" + myOwner.pozs.Items[i].SubItems[0].Text + "~" + myOwner.pozs.Items[i].SubItems[1].Text + ")";
							// The address must read "street nr. N, jud. County, loc. Town la ...",
							// with each marker after the first character. Example: "Main nr. 5,
							// jud. Cluj, loc. Dej la 10" gives adresa "Dej~Main~5~~" and county
							// "Cluj".
							if (partitii[1] == "1" && partitii[4].IndexOf(" nr. ") > 0 && partitii[4].IndexOf(", jud. ") > 0 && partitii[4].IndexOf(", loc. ") > 0 && partitii[4].IndexOf(" la ") > 0) {
								string str = partitii[4].Substring(0, partitii[4].IndexOf(" nr. "));
								// The offsets 5 and 7 are the lengths of " nr. " and of ", jud. "
								// or ", loc. ".
								string restStr = partitii[4].Substring(partitii[4].IndexOf(" nr. ") + 5);
								string numarrr = restStr.Substring(0, restStr.IndexOf(", jud. "));
								restStr = restStr.Substring(restStr.IndexOf(", jud. ") + 7);
								string judetulllcas = restStr.Substring(0, restStr.IndexOf(", loc. "));
								restStr = restStr.Substring(restStr.IndexOf(", loc. ") + 7);
								string local = restStr.Substring(0, restStr.IndexOf(" la "));
								xx.adresa.Text = local + "~" + str + "~" + numarrr + "~~";
								// Replaces the county preselected from judete.txt.
								xx.judet.Text = judetulllcas;
							}
							else if (partitii[1] == "3" && partitii[5].IndexOf(" nr. ") > 0 && partitii[5].IndexOf(", jud. ") > 0 && partitii[5].IndexOf(", loc. ") > 0 && partitii[5].IndexOf(" la ") > 0) {
								string str = partitii[5].Substring(0, partitii[5].IndexOf(" nr. "));
								string restStr = partitii[5].Substring(partitii[5].IndexOf(" nr. ") + 5);
								string numarrr = restStr.Substring(0, restStr.IndexOf(", jud. "));
								restStr = restStr.Substring(restStr.IndexOf(", jud. ") + 7);
								string judetulllcas = restStr.Substring(0, restStr.IndexOf(", loc. "));
								restStr = restStr.Substring(restStr.IndexOf(", loc. ") + 7);
								string local = restStr.Substring(0, restStr.IndexOf(" la "));
								xx.adresa.Text = local + "~" + str + "~" + numarrr + "~~";
								xx.judet.Text = judetulllcas;
							}
						}
						xx.ShowDialog();
					}
				}
			}
			myOwner.Invalidate();
		}
	}
}
