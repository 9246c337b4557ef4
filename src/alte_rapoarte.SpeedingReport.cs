/*
 * Builds HTML reports from list views and GPS data and shows them. The visited-clients report
 * first recalculates column 6 for consecutive rows of the same car, then writes a client table
 * with distances between clients and hands the file to Process.Start. The sensor report groups
 * listView2_s rows by name and lists each day's first and last event, with durations and totals.
 * The speeding report runs in three steps: depasiri_azi downloads today's positions for each
 * checked car, depasire fills vizite and tabel, and raport_depasiri renders both into a Form_ie
 * window. Rows of tabel match loco_cars.CheckedItems by index.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Net;

namespace SELNODEX
{
	public partial class alte_rapoarte : System.Windows.Forms.Form
	{
        //PLANNING RAPOARTE
        private void xpButton55_Click(object sender, System.EventArgs e)
		{
			// With an empty list no file is written and only the message box appears.
			if(points_list.Items.Count>0)
			{
				double[] loc = null;
				// Starting at 1 pairs each row with the one before it. Only pairs with the same
				// column 0 get column 6 replaced by loc[3], so the first row of each car keeps its
				// own value.
				for(int k=1;k<points_list.Items.Count;k++)
					if(points_list.Items[k-1].SubItems[0].Text==points_list.Items[k].SubItems[0].Text)
					{
                        // Arguments are the car, the previous row's column 2 and this row's column
                        // 1.
                        loc = parinte.supra_activitate(points_list.Items[k-1].SubItems[0].Text,points_list.Items[k-1].SubItems[2].Text,points_list.Items[k].SubItems[1].Text);
						points_list.Items[k].SubItems[6].Text=loc[3].ToString();
					}
				// CreateText overwrites the report left by an earlier run.
				using(StreamWriter sw = System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+ System.IO.Path.DirectorySeparatorChar.ToString() +"temp" + System.IO.Path.DirectorySeparatorChar.ToString() +"printclienti.html"))
				{
					sw.Write("<html>\r\n<head>\r\n<title>"+setpagelang("Clienti vizitati",index_limbaj)+" ("+parinte.DateTimeToStringMySQL(dela_analogday.Value)+" <-> "+parinte.DateTimeToStringMySQL(panala_analogday.Value)+")</title>");sw.Flush();
					sw.Write("</head>\r\n<body>\r\n");sw.Flush();
					sw.Write("<center>"+setpagelang("Clienti vizitati",index_limbaj)+"<br>"+parinte.DateTimeToStringMySQL(dela_analogday.Value)+" <-> "+parinte.DateTimeToStringMySQL(panala_analogday.Value)+"<br><br>"
						+"<table border=\"1\">\r\n<tr><td align='center'>Client</td><td align='center'>Adresa</td><td align='center'>Masina</td><td align='center'>De la</td><td align='center'>Pana la</td><td align='center'>Stationare</td></tr>\r\n");sw.Flush();
					// Holds the last client row written: its index, then columns 0, 1, 2, 7, 9 and
					// 10. All fields stay empty until the first client, so an empty adres_s[5]
					// means no previous client.
					string[] adres_s = new string[] {"","","","","","",""};
					for(int k=0;k<points_list.Items.Count;k++)
						if(points_list.Items[k].SubItems[9].Text.IndexOf("Client:")==0)
						{
							// The distance line is written only between two clients of the same
							// car. A client of another car starts over without one.
							if(adres_s[5].Length>0)
								if(points_list.Items[k].SubItems[0].Text==adres_s[1])
								{
									double sum_s = 0;
									// Sums column 6 from the row after the previous client up to
									// and including this one, then divides by 1000. For example,
									// 1200, 800 and 2500 give 4500, shown as 4.5 Km.
									for(int l=int.Parse(adres_s[0])+1;l<=k;l++)
										sum_s+=double.Parse(points_list.Items[l].SubItems[6].Text);
									sw.WriteLine("<tr><td colspan='6' align='center'>Deplasare: "+Math.Round(sum_s/1000,3).ToString()+" Km</td></tr>");sw.Flush();
								}
							// This client becomes the start of the next distance sum.
							adres_s = new string[] {k.ToString(),points_list.Items[k].SubItems[0].Text,points_list.Items[k].SubItems[1].Text,
								points_list.Items[k].SubItems[2].Text,points_list.Items[k].SubItems[7].Text,points_list.Items[k].SubItems[9].Text,
								points_list.Items[k].SubItems[10].Text};
							// int.Parse of column 7 throws if the stopping time is not a whole
							// number.
							sw.WriteLine("<tr><td>"+points_list.Items[k].SubItems[9].Text.Replace("Client: ","")+"</td><td>"+points_list.Items[k].SubItems[10].Text+"</td><td>"+points_list.Items[k].SubItems[0].Text+"</td>"+
								"<td>"+points_list.Items[k].SubItems[1].Text+"</td><td>"+points_list.Items[k].SubItems[2].Text+"</td><td>"+parinte.SecondsToHMS(int.Parse(points_list.Items[k].SubItems[7].Text))+"</td></tr>");sw.Flush();
						}
					sw.Write("\r\n</table>\r\n</body>\r\n</html>");sw.Flush();
					sw.Close();
				}
				System.Diagnostics.Process.Start(System.IO.Directory.GetCurrentDirectory()+ System.IO.Path.DirectorySeparatorChar.ToString() +"temp" + System.IO.Path.DirectorySeparatorChar.ToString() +"printclienti.html");
			}
			else
				System.Windows.Forms.MessageBox.Show("Nu aveti facuta o foaie de parcurs!");
		}


        //RAPORT ACTIVITATE CONFORM SENZORILOR
        private void xpButton56_Click(object sender, System.EventArgs e)
		{
            // An empty list writes nothing and opens no window.
            if (listView2_s.Items.Count > 0)
            {
                string nume = "";
                double tot = 0;
                using (StreamWriter sw = System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "temp" + System.IO.Path.DirectorySeparatorChar.ToString() + "PATRU.html"))
                {
                    sw.Write("<html><head><title>" + setpagelang("Raport activitate conform senzori", index_limbaj) + "</title><meta http-equiv='Content-Type' content='text/html;charset=iso-8859-2'></head><body bgcolor='#D9D9D9' text='#0D287B'><center><font size='3' face='trebuchet, arial, verdana' color='#757575'><i>" + setpagelang("Raport senzori", index_limbaj) + "</i></font><br><font size='1' face='trebuchet, arial, verdana' color='#003399'>" + parinte.DateToStringMySQL(from_s.Value) + " <--> " + parinte.DateToStringMySQL(to_s.Value) + "<br>" + parinte.TimeToStringMySQL(h1_s.Value) + "<--->" + parinte.TimeToStringMySQL(h2_s.Value) + "</font></center><br><br>");
                    sw.Flush();
                    
                    // A change in column 0 closes the current table. Rows of one name must be
                    // consecutive, or that name gets a second table.
                    for (int k = 0; k < listView2_s.Items.Count; k++)
                    {
                        if (listView2_s.Items[k].SubItems[0].Text != nume)
                        {
                            // nume is empty only before the first group, so no TOTAL row comes
                            // before the first table.
                            if (nume.Length > 0)
                            {
                                sw.Write("<tr><td>TOTAL</td><td colspan='8'>=</td><td>" + parinte.SecondsToTime((int)tot) + "</td></tr></table><br><br>");
                                sw.Flush();
                            }
                            sw.Write("<B>" + listView2_s.Items[k].SubItems[0].Text + "</B><br><table border='1' cellspacing='1' cellpadding='0'><tr><th rowspan='2'>Zile</th><th colspan='4'>Primul eveniment</th><th colspan='4'>Ultimul eveniment</th><th rowspan='2'>Durata</th></tr><tr><th>" + setpagelang("Moment", index_limbaj) + "</th><th>" + setpagelang("Senzor", index_limbaj) + "</th><th>" + setpagelang("Eveniment", index_limbaj) + "</th><th>" + setpagelang("Pozitie", index_limbaj) + "</th><th>" + setpagelang("Moment", index_limbaj) + "</th><th>" + setpagelang("Senzor", index_limbaj) + "</th><th>" + setpagelang("Eveniment", index_limbaj) + "</th><th>" + setpagelang("Pozitie", index_limbaj) + "</th></tr>");
                            sw.Flush();
                            // nume and tot are reset together, so each TOTAL covers only its own
                            // group.
                            nume = listView2_s.Items[k].SubItems[0].Text;
                            tot = 0;
                        }
                        if (listView2_s.Items[k].SubItems[2].Text.Length > 0)
                        {
                            // Column 2 is split into lines, and at least three parts are needed.
                            // The first part and the last part are skipped; the first event is
                            // incep[1] and the last event is incep[Length-2]. With exactly three
                            // parts both are the same line, so the duration is 0.
                            string[] incep = listView2_s.Items[k].SubItems[2].Text.Split('\n');
                            if (incep.Length > 2)
                            {
                                string[] inep = incep[1].Split('\t');
                                string[] sfar = (incep[incep.Length - 2]).Split('\t');
                                // Fields are used as sensor (0), moment (1), event (2) and four
                                // position lines (3 to 6). A day where either line has fewer than
                                // seven fields is left out and adds nothing to tot.
                                if (inep.Length > 6 && sfar.Length > 6)
                                {
                                    sw.Write("<tr><td>" + listView2_s.Items[k].SubItems[1].Text + "</td>");
                                    sw.Flush();
                                    sw.Write("<td>" + inep[1] + "</td><td>" + inep[0] + "</td><td>" + inep[2] + "</td><td>" + inep[3] + "<br>" + inep[4] + "<br>" + inep[5] + "<br>" + inep[6] + "</td>");
                                    sw.Flush();
                                    sw.Write("<td>" + sfar[1] + "</td><td>" + sfar[0] + "</td><td>" + sfar[2] + "</td><td>" + sfar[3] + "<br>" + sfar[4] + "<br>" + sfar[5] + "<br>" + sfar[6] + "</td>");
                                    sw.Flush();
                                    // If TimeToSeconds gives 29700 for the first moment and 63900
                                    // for the last, the row shows SecondsToTime(34200) and tot
                                    // grows by 34200.
                                    sw.Write("<td>" + parinte.SecondsToTime(parinte.TimeToSeconds(sfar[1]) - parinte.TimeToSeconds(inep[1])) + "</td></tr>");
                                    sw.Flush();
                                    tot += parinte.TimeToSeconds(sfar[1]) - parinte.TimeToSeconds(inep[1]);
                                }
                            }
                        }
                    }
                    // Closes the last group's table, which the loop never closes.
                    sw.Write("<tr><td>TOTAL</td><td colspan='8'>=</td><td>" + parinte.SecondsToTime((int)tot) + "</td></tr></table>");
                    sw.Flush();
                }
                // Opens the file in Form_ie's webView21 with its input controls hidden, so it only
                // displays the report.
                Form_ie ie = new Form_ie(parinte);
                ie.webView21.Source = new Uri(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "temp" + System.IO.Path.DirectorySeparatorChar.ToString() + "PATRU.html");
                ie.button1.Visible = false;
                ie.xpButton1.Visible = false;
                ie.inputTextBox1.Visible = false;
                ie.inputTextBox2.Visible = false;
                ie.nms.Visible = false;
                ie.Show();
            }
        }
        // RAPORT DEPASIRI VITEZA PE AZI
        internal void depasiri_azi()
        {            
            string[] supra = null;

            // Captured once and used as the date label of every row this run adds.
            DateTime azi = DateTime.Now;
            // vizite is cleared first because tabel stores row indexes into it, counted from 0.
            this.vizite.Items.Clear();
            // One row per checked car. Columns are the top urban speed, the top extra-urban speed,
            // and the vizite row indexes of those two.
            double[,] tabel = new double[loco_cars.CheckedItems.Count,4];
            for(int k=0;k<loco_cars.CheckedItems.Count;k++)
            {
                // -1 means no overspeed of that kind yet; raport_depasiri prints dashes for it.
                tabel[k,0] = -1;tabel[k,1] = -1;tabel[k,2] = -1;tabel[k,3] = -1;
                WebClient webClient = new WebClient();
                // The car name, without hyphens and in lower case, selects the server table. The
                // millisecond value changes the URL between calls. A failed download throws, and
                // no report is made.
                webClient.DownloadFile("http://"+parinte.server+"/gps/getdatetoday.php?tabel=" + loco_cars.CheckedItems[k].SubItems[0].Text.Replace("-", "").ToLower() + "&rand=" + DateTime.Now.Millisecond.ToString(), System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "temp" + System.IO.Path.DirectorySeparatorChar.ToString() + "date_" + parinte.DateToStringMySQL(DateTime.Now) + "_" + loco_cars.CheckedItems[k].SubItems[0].Text.Replace("-", "").ToLower() + ".txt");
                webClient.Dispose();
                StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "temp" + System.IO.Path.DirectorySeparatorChar.ToString() + "date_" + parinte.DateToStringMySQL(DateTime.Now) + "_" + loco_cars.CheckedItems[k].SubItems[0].Text.Replace("-", "").ToLower() + ".txt");
                string line = null;
                while ((line = sr.ReadLine()) != null)
                {
                    supra = line.Split('\t');
                    // Every line of the file goes to depasire with the same car index k.
                    depasire(k, parinte.DateToStringMySQL(azi), supra, tabel);
                }
                sr.Close();
            }
            // The period shown runs from today's midnight to the current time.
            raport_depasiri(tabel, parinte.DateToStringMySQL(DateTime.Now) + " 00:00:00 <--> " + parinte.DateTimeToStringMySQL(DateTime.Now));
        }
        /// <summary>
        /// Adds to vizite one position row of car k (checked item k) of day zi when it is over the
        /// urban limit, or over the extra-urban limit outside a town, and keeps the top speeds in
        /// tabel; depasiri_azi and depasiri share it.
        /// </summary>
        private void depasire(int k, string zi, string[] supra, double[,] tabel)
        {
            string[] loc = null;
            // supra[4] is compared with the limit divided by 3.6 and shown multiplied by 3.6. With
            // limurb at 50 the threshold is about 13.89, and 16 is shown as 57.6 Km/h. A speed at
            // or under the urban limit never reaches the extra-urban check.
            if (supra.Length > 4 && double.Parse(supra[4]) > ((double)limurb.Value / 3.6))
            {
                // A non-empty loc[1] from getoras is treated as being inside a town, and its text
                // is shown in the row.
                loc = parinte.getoras(parinte.ll_s(supra[2]), "N", parinte.ll_s(supra[3]), "E");
                if (loc[1].Length > 0)
                {
                    // Coordinates are shown as ll_s divided by 3600 and rounded to 7 decimals.
                    vizite.Items.Add(new ListViewItem(new string[] { loco_cars.CheckedItems[k].SubItems[0].Text, zi + " " + supra[1], "(Urban: " + loc[1] + ") v="+(double.Parse(supra[4])*3.6).ToString()+"Km/h,poz("+Math.Round(parinte.ll_s(supra[2])/3600,7)+";"+Math.Round(parinte.ll_s(supra[3])/3600,7)+")" }));
                    // The strict comparison keeps the earliest of equal maxima. Because the start
                    // value is -1, the first urban overspeed always wins.
                    if (double.Parse(supra[4]) * 3.6 > tabel[k, 0])
                    {
                        tabel[k, 0] = double.Parse(supra[4]) * 3.6;
                        // Count - 1 is the index of the row just added, which raport_depasiri
                        // reads back.
                        tabel[k, 2] = vizite.Items.Count - 1;
                    }
                }
                else
                    if (double.Parse(supra[4]) > ((double)limextraurb.Value / 3.6))
                {
                    // Extra-urban rows start with "(ExtraUrban)", and raport_depasiri looks for
                    // that text to choose the row colour.
                    vizite.Items.Add(new ListViewItem(new string[] { loco_cars.CheckedItems[k].SubItems[0].Text, zi + " " + supra[1], "(ExtraUrban) v="+(double.Parse(supra[4])*3.6).ToString()+"Km/h,poz("+Math.Round(parinte.ll_s(supra[2])/3600,7)+";"+Math.Round(parinte.ll_s(supra[3])/3600,7)+")" }));
                    if (double.Parse(supra[4]) * 3.6 > tabel[k, 1])
                    {
                            tabel[k, 1] = double.Parse(supra[4]) * 3.6;
                            tabel[k, 3] = vizite.Items.Count - 1;
                        }
                }
            }
        }
        /// <summary>
        /// Writes the report of the rows in vizite and of the top speeds in tabel for the period
        /// interval to temp\deptras.html and shows it.
        /// </summary>
        private void raport_depasiri(double[,] tabel, string interval)
        {
            // ";" marks that no car table has been opened yet.
            string nume_loc_s = ";";           
            using (StreamWriter sw = System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "temp" + System.IO.Path.DirectorySeparatorChar.ToString() + "deptras.html"))
            {
                sw.Write("<html><head><title>" + setpagelang("Depasiri", index_limbaj) + "</title><meta http-equiv='Content-Type' content='text/html;charset=iso-8859-2'></head><body bgcolor='#D9D9D9' text='#0D287B'><center><font size='3' face='trebuchet, arial, verdana' color='#757575'><i>" + setpagelang("Raport depasiri", index_limbaj) + "</i></font><br><font size='1' face='trebuchet, arial, verdana' color='#003399'>" + interval + "</font></center><br><br>"); sw.Flush();
                for (int k = 0; k < vizite.Items.Count; k++)
                {
                    // A new table starts at each car name. depasiri_azi adds all rows of one car
                    // before moving to the next, so the rows are consecutive.
                    if (vizite.Items[k].SubItems[0].Text != nume_loc_s)
                    {
                        if (nume_loc_s != ";")
                        {
                            sw.Write("</table><br><br>"); sw.Flush();
                        }
                        sw.Write("<B>" + vizite.Items[k].SubItems[0].Text + "</B><br><table border='1' cellspacing='1' cellpadding='0'><tr><th>"+setpagelang("Moment",index_limbaj)+"</th><th>"+setpagelang("Eveniment",index_limbaj)+"</th></tr>"); sw.Flush();
                        nume_loc_s = vizite.Items[k].SubItems[0].Text;
                    }

                    // "(ExtraUrban)" has the word at index 1, so those rows are green. Urban rows,
                    // where IndexOf gives -1, are red.
                    sw.Write("<tr><td><font size='2' color='" + (vizite.Items[k].SubItems[2].Text.IndexOf("ExtraUrban") > 0 ? "#006600" : "ff0000") + "'>" + vizite.Items[k].SubItems[1].Text + "</font></td><td><font size='2' color='" + (vizite.Items[k].SubItems[2].Text.IndexOf("ExtraUrban") > 0 ? "#006600" : "ff0000") + "'>" + vizite.Items[k].SubItems[2].Text + "</font></td></tr>"); sw.Flush();
				}
                sw.Write("</table>"); sw.Flush();
                sw.Write("<br><br>" + setpagelang("Depasiri maxime", index_limbaj) + "<br><br><table border='1' cellspacing='1' cellpadding='0'><tr><th rowspan='2'>Masina</th><th colspan='3'>Urban</th><th colspan='3'>Extraurban</th></tr><tr><th>Viteza<br>Km/h</th><th>Moment</th><th>Detalii</th><th>Viteza<br>Km/h</th><th>Moment</th><th>Detalii</th></tr>"); sw.Flush();
                // Row k is labelled with CheckedItems[k]. The checked cars must not change between
                // filling tabel and this call.
                for (int k = 0; k < tabel.GetLength(0); k++)
                {
                    // A negative speed prints three dashes. Otherwise the moment and details are
                    // read from the vizite row whose index was stored in tabel.
                    sw.Write("<tr><td><font size='3'>" + loco_cars.CheckedItems[k].SubItems[0].Text + "</font></td>" +
                        (tabel[k, 0] < 0 ? "<td align='center'><font size='3'>-</font></td><td align='center'><font size='3'>-</font></td><td align='center'><font size='3'>-</font></td>" :
                        "<td align='right'><font size='3'>" + tabel[k, 0].ToString() + "</font></td><td align='left'><font size='3'>" + vizite.Items[(int)tabel[k, 2]].SubItems[1].Text + "</font></td><td align='left'><font size='3'>" + vizite.Items[(int)tabel[k, 2]].SubItems[2].Text) +
                        "</font></td>" +
                        (tabel[k, 1] < 0 ? "<td align='center'><font size='3'>-</font></td><td align='center'><font size='3'>-</font></td><td align='center'><font size='3'>-</font></td>" :
                        "<td align='right'><font size='3'>" + tabel[k, 1].ToString() + "</font></td><td align='left'><font size='3'>" + vizite.Items[(int)tabel[k, 3]].SubItems[1].Text + "</font></td><td align='left'><font size='3'>" + vizite.Items[(int)tabel[k, 3]].SubItems[2].Text) +
                        "</font></td></tr>"); sw.Flush();
                }
                sw.Write("</table>"); sw.Flush();
                sw.Flush();
                sw.Close();
            }
            // Same display as the sensor report: the report goes into webView21 and the other
            // controls are hidden.
            Form_ie ie = new Form_ie(parinte);
            ie.webView21.Source = new Uri(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "temp" + System.IO.Path.DirectorySeparatorChar.ToString() + "deptras.html");
            ie.button1.Visible = false;
            ie.inputTextBox1.Visible = false;
            ie.inputTextBox2.Visible = false;
            ie.nms.Visible = false;
            ie.xpButton1.Visible = false;
            ie.Show();
        }
        private void xpButton57_Click(object sender, System.EventArgs e)
        {
            // Always reports today; depasire can also be used with other days.
            depasiri_azi();
        }
    }

	/// <summary>
	/// Compares list view items by the text of one sub-item column.
	/// </summary>
	class ListViewItemComparer: IComparer
	{
		private int col;
		public ListViewItemComparer()
		{
			// With no argument, sorting uses column 0.
			col=0;
		}
		public ListViewItemComparer(int col)
		{
			this.col=col;
		}
		public int Compare(object x, object y)
		{
			// The comparison is by text, so "10" sorts before "9". An object that is not a
			// ListViewItem throws InvalidCastException.
			return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
		}
	}
}
