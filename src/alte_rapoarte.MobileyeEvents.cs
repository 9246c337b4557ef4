/*
 * Builds an event report for the checked vehicles over a date range and shows it as an HTML page.
 * It reads one tab-separated file per day, keeps the lines whose timestamp and vehicle match, and
 * turns two integer bit fields into event text. Each checked event type is counted three ways: per
 * vehicle in sint_ev, overall in column 3 of events_me, and as a row in listev_me. The rows are
 * then sorted so that each vehicle's rows sit together. They are written to temp/rapme.html in one
 * section per vehicle, each followed by a summary, with an overall summary at the end. The file is
 * then opened in a modal Form_ie.
 */
using System;
using System.IO;
using System.Web;
using System.Windows.Forms;
using Joaqs.UI;

namespace SELNODEX
{
	public partial class alte_rapoarte : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs the whole report in one pass. It checks the input, scans the daily files, fills the
		/// list views, writes the HTML and shows it, with all state held in locals and in the
		/// form's list views.
		/// </summary>
		private void xpButton31_Click(object sender, System.EventArgs e)
		{
			// Nothing is scanned unless at least one vehicle is checked and From is not later than
			// To.
			if (carlist_me.CheckedItems.Count < 1)
			{
				MessageBox.Show("Nu ati ales nici o masina!");
				return;
			}
			else if (dela_me.Value > panala_me.Value)
			{
				MessageBox.Show("\"From\" must be before \"To\"");
				return;
			}

			// Seeds one summary row for each pair of checked vehicle and checked event, with a
			// count of "0". For example, 2 vehicles and 3 events give 6 rows. Later increments
			// find a row by matching vehicle text and event text.
			sint_ev.Items.Clear();
			for (int i = 0; i < carlist_me.CheckedItems.Count; i++)
			{
				for(int j = 0; j < events_me.CheckedItems.Count; j++)
					sint_ev.Items.Add(new ListViewItem(new string[] {carlist_me.CheckedItems[i].SubItems[0].Text, events_me.CheckedItems[j].SubItems[0].Text, 
						"0"}));
			}
			listev_me.Items.Clear();
			// Sets the column types for the nine report columns (four text, three numeric, two
			// text) before any rows are added.
			rap_sortMgr3 = new ListViewSortManager(listev_me, new Type[] { typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewDoubleSort), typeof(ListViewDoubleSort), typeof(ListViewDoubleSort), typeof(ListViewTextSort), typeof(ListViewTextSort)}, 0, SortOrder.None);
			DateTime d = new DateTime();
			d = dela_me.Value;
			string text1 ="\n", text2 = "", optiuni = "", rap = "", at = "", cad = "";
			// found records which daily file was opened: 1 for pozitii_me.txt, 2 for
			// raport_me.txt, 0 for none. r counts aggressive rows for the current vehicle and rt
			// counts them over all vehicles.
			int camProv = 0, found = 0, r = 0, rt = 0;
			StreamReader sr = null;
			// Resets the overall counter in column 3 of every event item, checked or not, so
			// totals from an earlier run do not carry over.
			for (int j = 0; j < events_me.Items.Count; j++)
				events_me.Items[j].SubItems[3].Text = "0";
			// d keeps the From time of day as it advances, but the loop tests the start of d's
			// day. For example, with From on day 1 at 10:00 and To on day 3 at 08:00, day 3 is
			// still read, because its midnight is before 08:00.
			while (DateTime.Parse(parinte.DateToStringMySQL(d) + " 00:00:00") <= panala_me.Value )
			{
				found = 0;
				// The path is conflicte/zile/year/month/day/temp under the current directory.
				// Month and day come from int.ToString, so month 3 is folder "3", not "03".
				// pozitii_me.txt is used when present, and raport_me.txt only when it is absent.
				if (File.Exists( Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "conflicte" + Path.DirectorySeparatorChar + "zile" + Path.DirectorySeparatorChar + d.Year.ToString() + Path.DirectorySeparatorChar + d.Month.ToString() + Path.DirectorySeparatorChar + d.Day.ToString() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "pozitii_me.txt"))
				{
					sr = File.OpenText( Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "conflicte" + Path.DirectorySeparatorChar + "zile" + Path.DirectorySeparatorChar + d.Year.ToString() + Path.DirectorySeparatorChar + d.Month.ToString() + Path.DirectorySeparatorChar + d.Day.ToString() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "pozitii_me.txt");
					found = 1;
				}
				else if (File.Exists( Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "conflicte" + Path.DirectorySeparatorChar + "zile" + Path.DirectorySeparatorChar + d.Year.ToString() + Path.DirectorySeparatorChar + d.Month.ToString() + Path.DirectorySeparatorChar + d.Day.ToString() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "raport_me.txt"))
				{
					sr = File.OpenText( Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "conflicte" + Path.DirectorySeparatorChar + "zile" + Path.DirectorySeparatorChar + d.Year.ToString() + Path.DirectorySeparatorChar + d.Month.ToString() + Path.DirectorySeparatorChar + d.Day.ToString() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "raport_me.txt");
					found = 2;
				}
				else
				{
					// A day with neither file adds no rows and is only appended to text1.
					text1 += parinte.DateToStringMySQL(d) + "\n";
				}

				if (found > 0)
				{
					string sR = "";
					while ((sR = sr.ReadLine()) != null)
					{
						// Fields used: 0 date, 2 time, 1 vehicle, 4 and 9 numbers for the report
						// columns, 5 and 6 bit fields, 7 and 8 copied through, and 10 to 12
						// location parts.
						string[] vecSr = sR.Split(new char[] {'\t'});
						// The full timestamp is checked against both pickers, so lines on the
						// first and last day that fall outside the chosen times are skipped.
						if ( parinte.StringMySQLToDateTime(vecSr[0] + " " + vecSr[2]) >= dela_me.Value && parinte.StringMySQLToDateTime(vecSr[0] + " " + vecSr[2]) <= panala_me.Value)
						{
							at = "";
							for (int ss = 0; ss < carlist_me.CheckedItems.Count; ss++)
							{
								// Vehicles match with hyphens removed and case ignored, so "AB-12"
								// in the file matches "ab12" in the list. The row keeps the list's
								// spelling in at, which the summary lookups rely on.
								if (carlist_me.CheckedItems[ss].SubItems[0].Text.Replace("-","").ToLower() == vecSr[1].Replace("-","").ToLower())
								{
									at = carlist_me.CheckedItems[ss].SubItems[0].Text;
									break;
								}
							}

							if (at.Length > 0)
							{
								// Each bit field is turned into a binary string, so bit 0 is the
								// last character. For example, 6 becomes "110": bit 0 clear, bits
								// 1 and 2 set. Leading zeros are dropped, which is why every test
								// first checks the length.
								optiuni = Convert.ToString(Int32.Parse(vecSr[6]), 2);
								text2 = Convert.ToString(Int32.Parse(vecSr[5]), 2);
								cad = "";
								camProv = 0;
								// Bit 0 of field 6 always adds its text to cad. It is counted only
								// if events_me item 1 is checked and either the line has at most
								// 10 fields or fields 10 to 12 together are longer than 2
								// characters.
								if ((optiuni.Length > 0) && (optiuni.Substring(optiuni.Length-1,1) == "1"))
								{
									cad = cad + (cad.Length > 0 ? ", " : "") +  "Indicatie masina";
									if ( events_me.Items[1].Checked && ((vecSr.Length > 10 && (vecSr[10] + vecSr[11] + vecSr[12]).Length > 2) ||  vecSr.Length < 11 ) ) 
									{
										camProv = 1;	
										// A counted event increments the overall total in column 3
										// and the matching vehicle/event summary row. rap is
										// overwritten with the event name, so the last counted bit
										// in this order names the row.
										events_me.Items[1].SubItems[3].Text = (Int32.Parse(events_me.Items[1].SubItems[3].Text) + 1).ToString();
										rap = events_me.Items[1].SubItems[0].Text;
										for (int ss = 0; ss < sint_ev.Items.Count; ss++)
										{
											if (at == sint_ev.Items[ss].SubItems[0].Text && events_me.Items[1].SubItems[0].Text == sint_ev.Items[ss].SubItems[1].Text )
											{
												sint_ev.Items[ss].SubItems[2].Text = (Int32.Parse(sint_ev.Items[ss].SubItems[2].Text) + 1).ToString();
												break;
											}
										}
									}
								}
								// Bit 1 of field 6 maps to events_me item 0. Bit 0 of field 5
								// chooses the alarm wording over the warning wording.
								if ((optiuni.Length > 1) && (optiuni.Substring(optiuni.Length-2,1) == "1"))
								{
									if ((text2.Length > 0) && (text2.Substring(text2.Length-1,1) == "1"))
										cad = cad + (cad.Length > 0 ? ", " : "") +  "Alarma masina";
									else
										cad = cad + (cad.Length > 0 ? ", " : "") +  "Avertizare masina";
									if ( events_me.Items[0].Checked )
									{
										camProv = 1;
										events_me.Items[0].SubItems[3].Text = (Int32.Parse(events_me.Items[0].SubItems[3].Text) + 1).ToString();
										rap = events_me.Items[0].SubItems[0].Text;
										for (int ss = 0; ss < sint_ev.Items.Count; ss++)
										{
											if (at == sint_ev.Items[ss].SubItems[0].Text && events_me.Items[0].SubItems[0].Text == sint_ev.Items[ss].SubItems[1].Text )
											{
												sint_ev.Items[ss].SubItems[2].Text = (Int32.Parse(sint_ev.Items[ss].SubItems[2].Text) + 1).ToString();
												break;
											}
										}
									}
								}
								// Bit 2 of field 6 maps to events_me item 2, with bit 1 of field 5
								// choosing the wording.
								if ((optiuni.Length > 2) && (optiuni.Substring(optiuni.Length-3,1) == "1"))
								{
									if ((text2.Length > 1) && (text2.Substring(text2.Length-2,1) == "1"))
										cad = cad + (cad.Length > 0 ? ", " : "") +  "Dreapta fara semnalizare";
									else
										cad = cad + (cad.Length > 0 ? ", " : "") +  "Avertizare dreapta";
									if ( events_me.Items[2].Checked )
									{
										camProv = 1;
										events_me.Items[2].SubItems[3].Text = (Int32.Parse(events_me.Items[2].SubItems[3].Text) + 1).ToString();
										rap = events_me.Items[2].SubItems[0].Text;
										for (int ss = 0; ss < sint_ev.Items.Count; ss++)
										{
											if (at == sint_ev.Items[ss].SubItems[0].Text && events_me.Items[2].SubItems[0].Text == sint_ev.Items[ss].SubItems[1].Text )
											{
												sint_ev.Items[ss].SubItems[2].Text = (Int32.Parse(sint_ev.Items[ss].SubItems[2].Text) + 1).ToString();
												break;
											}
										}
									}
								}
								// Bit 3 also maps to events_me item 2, so a line with both bit 2
								// and bit 3 set adds 2 to that event's counts.
								if ((optiuni.Length > 3) && (optiuni.Substring(optiuni.Length-4,1) == "1"))
								{
									if ((text2.Length > 2) && (text2.Substring(text2.Length-3,1) == "1"))
										cad = cad + (cad.Length > 0 ? ", " : "") +  "Stanga fara semnalizarea";
									else
										cad = cad + (cad.Length > 0 ? ", " : "") +  "Avertizare stanga";
									if ( events_me.Items[2].Checked )
									{
										camProv = 1;
										events_me.Items[2].SubItems[3].Text = (Int32.Parse(events_me.Items[2].SubItems[3].Text) + 1).ToString();
										rap = events_me.Items[2].SubItems[0].Text;
										for (int ss = 0; ss < sint_ev.Items.Count; ss++)
										{
											if (at == sint_ev.Items[ss].SubItems[0].Text && events_me.Items[2].SubItems[0].Text == sint_ev.Items[ss].SubItems[1].Text )
											{
												sint_ev.Items[ss].SubItems[2].Text = (Int32.Parse(sint_ev.Items[ss].SubItems[2].Text) + 1).ToString();
												break;
											}
										}
									}
								}
								// Bit 4 of field 6 maps to events_me item 3, with bit 3 of field 5
								// choosing the wording.
								if ((optiuni.Length > 4) && (optiuni.Substring(optiuni.Length-5,1) == "1"))
								{
									if ((text2.Length > 3) && (text2.Substring(text2.Length-4,1) == "1"))
										cad = cad + (cad.Length > 0 ? ", " : "") +  "Alarma pieton";
									else
										cad = cad + (cad.Length > 0 ? ", " : "") +  "Avertizare pieton";
									if ( events_me.Items[3].Checked )
									{
										camProv = 1;
										events_me.Items[3].SubItems[3].Text = (Int32.Parse(events_me.Items[3].SubItems[3].Text) + 1).ToString();
										rap = events_me.Items[3].SubItems[0].Text;
										for (int ss = 0; ss < sint_ev.Items.Count; ss++)
										{
											if (at == sint_ev.Items[ss].SubItems[0].Text && events_me.Items[3].SubItems[0].Text == sint_ev.Items[ss].SubItems[1].Text )
											{
												sint_ev.Items[ss].SubItems[2].Text = (Int32.Parse(sint_ev.Items[ss].SubItems[2].Text) + 1).ToString();
												break;
											}
										}
									}
								}

								// A row is added only when at least one checked event type was
								// counted. Even so, cad lists every set bit, including unchecked
								// types. Location parts are shown only for pozitii_me.txt lines:
								// empty parts are dropped and the outer newlines trimmed.
								// raport_me.txt lines show "-". Column 5 is field 4 divided by 10.
								// Column 6 is field 4 times field 9 divided by 36, rounded to one
								// decimal: field 4 = 15 and field 9 = 72 give 1.5 and 30. A field
								// 4 of exactly "100" gives 0 in both columns.
								if (camProv == 1)
								{
									listev_me.Items.Add(new ListViewItem(new string[] {at, vecSr[0] + " " + vecSr[2], cad, found == 1 ? ( (vecSr[10].Length > 0 ? "Zona: " + vecSr[10] : "") + "\n" + (vecSr[11].Length > 0 ? "PDI: " + vecSr[11] : "") + "\n" + (vecSr[12].Length > 0 ? "Strada: " + vecSr[12] : "")).Trim(new char[]{'\n'}) : "-" , vecSr[9], vecSr[4] != "100" ? (Double.Parse(vecSr[4])/10.0).ToString() : "0", vecSr[4] != "100" ? Math.Round( (Double.Parse(vecSr[4]) * Double.Parse(vecSr[9]))/36.0 , 1).ToString() : "0", vecSr[7], vecSr[8], rap}));
								}
							}
						}
					}
					sr.Close();
				}
				// AddDays keeps the time of day; only the day test in the loop condition ignores
				// it.
				d = d.AddDays(1.0);
			}

			// Sorting is set on column 1 and then on column 0. The HTML pass below needs each
			// vehicle's rows to be next to each other, because it starts a new section whenever
			// column 0 changes.
			rap_sortMgr3 = new ListViewSortManager(listev_me, new Type[] { typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewDoubleSort), typeof(ListViewDoubleSort), typeof(ListViewDoubleSort), typeof(ListViewTextSort), typeof(ListViewTextSort)}, 1, SortOrder.Ascending);
			rap_sortMgr3 = new ListViewSortManager(listev_me, new Type[] { typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewDoubleSort), typeof(ListViewDoubleSort), typeof(ListViewDoubleSort), typeof(ListViewTextSort), typeof(ListViewTextSort)}, 0, SortOrder.Ascending);

			// No file is written and no window is shown when no row matched.
			if (listev_me.Items.Count > 0)
			{
				string lastcar = "", color = "",bgcolor = "" ;
				// The report is always written to temp/rapme.html under the current directory,
				// replacing the previous one.
				using (StreamWriter outputFile = File.CreateText( Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "rapme.html"))
				{
					// Page header: the report title, passed through setpagelang with index_limbaj,
					// and the From and To values.
					outputFile.Write("<html><body bgcolor='#D9D9D9' text='#0D287B'><center><font size='3' face='trebuchet, arial, verdana' color='#757575'><i>" + setpagelang("RAPORT EVENIMENTE MOBILEYE", index_limbaj) + "</i></font><br><font size='1' face='trebuchet, arial, verdana' color='#003399'>" + parinte.DateTimeToStringMySQL(dela_me.Value) + "<-->" + parinte.DateTimeToStringMySQL(panala_me.Value) + "</font></center><br><br>");
					outputFile.Flush();
					for (int j = 0; j < listev_me.Items.Count; j++)
					{
						// When the vehicle changes, the previous vehicle's table is closed and its
						// summary written. r is added to rt and then reset, so each summary shows
						// only that vehicle's aggressive count.
						if (lastcar != listev_me.Items[j].SubItems[0].Text)
						{
							if (lastcar != "")
							{
								rt += r;
								outputFile.Write("</table><br><br><font face='arial, verdana' color='#ff3300' size='2'>" + setpagelang("Sinteza", index_limbaj) + " <b>" + lastcar + "</b></font><br><table border='1' celspacing='0' celpading='0'><tr><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + setpagelang("Eveniment", index_limbaj) + "</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + setpagelang("Numar aparitii", index_limbaj) + "</font></th></tr>");
								outputFile.Flush();
								for (int ss = 0; ss < sint_ev.Items.Count; ss++)
								{
									if (sint_ev.Items[ss].SubItems[0].Text == lastcar)
									{
										// IndexOf must be greater than 0, so the words give the
										// red style only when they come after the first character
										// of the event name. Otherwise the row gets dark blue
										// text, on green if "proximitate" is found and on light
										// blue if not.
										color = (sint_ev.Items[ss].SubItems[1].Text.IndexOf("ciocnire frontala") > 0 || sint_ev.Items[ss].SubItems[1].Text.IndexOf("pieton") > 0 ? "#CD3700" : (sint_ev.Items[ss].SubItems[1].Text.IndexOf("proximitate") > 0 ? "#0D287B" : "#0D287B"));
										bgcolor = (sint_ev.Items[ss].SubItems[1].Text.IndexOf("ciocnire frontala") > 0 || sint_ev.Items[ss].SubItems[1].Text.IndexOf("pieton") > 0 ? "#FFEBCD" : (sint_ev.Items[ss].SubItems[1].Text.IndexOf("proximitate") > 0 ? "#D4FFD4" : "#E5EDF5"));
										outputFile.Write("<tr><td align='left' bgcolor='" + bgcolor + "'><font face='arial, verdana' color='" + color + "' size='1'>" + sint_ev.Items[ss].SubItems[1].Text + "</font></td><td align='right' bgcolor='" + bgcolor + "'><font face='arial, verdana' color='" + color + "' size='1'>" + sint_ev.Items[ss].SubItems[2].Text + "</font></td></tr>");
										outputFile.Flush();
									}
								}
								outputFile.Write("<tr><td align='left' bgcolor='#ffffff'><font face='arial, verdana' color='0000ff' size='1'>" + setpagelang("Conducere agresiva", index_limbaj) + "</font></td><td align='right' bgcolor='#ffffff'><font face='arial, verdana' color='#0000ff' size='1'>" + r.ToString() + "</font></td></tr>");
								outputFile.Write("</table><br><br>");
								outputFile.Flush();
								r = 0;
							}
							// Opens the new vehicle's section with a six-column table: time,
							// event, location, then columns 4 to 6. Columns 7 to 9 of the list
							// view are not written out.
							outputFile.Write("<font face='arial, verdana' color='#ff3300' size='2'>" + setpagelang("Masina", index_limbaj) + " <b>" + listev_me.Items[j].SubItems[0].Text + "</b></font><br><table border='1' celspacing='0' celpading='0'><tr><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + setpagelang("Moment", index_limbaj) + "</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + setpagelang("Eveniment", index_limbaj) + "</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + setpagelang("Locatie", index_limbaj) + "</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + setpagelang("Viteza", index_limbaj) + "(Km/h)</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + setpagelang("Ceas", index_limbaj) + "(s)</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + setpagelang("Distanta", index_limbaj) + "(m)</font></th></tr>");
							outputFile.Flush();
							lastcar = listev_me.Items[j].SubItems[0].Text;
						}
						// Rows whose event text contains "alarma" or "avertizare" in any case are
						// drawn in red on light orange. Those with "semnalizare" are drawn on
						// light blue, and all others on green.
						color = (listev_me.Items[j].SubItems[2].Text.ToLower().IndexOf("alarma") >= 0 || listev_me.Items[j].SubItems[2].Text.ToLower().IndexOf("avertizare") >= 0 ? "#CD3700" : (listev_me.Items[j].SubItems[2].Text.ToLower().IndexOf("semnalizare") >= 0 ? "#0D287B" : "#0D287B"));
						bgcolor = (listev_me.Items[j].SubItems[2].Text.ToLower().IndexOf("alarma") >= 0 || listev_me.Items[j].SubItems[2].Text.ToLower().IndexOf("avertizare") >= 0 ? "#FFEBCD" : (listev_me.Items[j].SubItems[2].Text.ToLower().IndexOf("semnalizare") >= 0 ? "#E5EDF5" : "#D4FFD4"));
						outputFile.Write("<tr><td align='left' bgcolor='" + bgcolor + "'><font face='arial, verdana' color='" + color + "' size='1'>" + listev_me.Items[j].SubItems[1].Text + "</font></td><td align='left' bgcolor='" + bgcolor + "'><font face='arial, verdana' color='" + color + "' size='1'>" + listev_me.Items[j].SubItems[2].Text + "</font></td><td align='left' bgcolor='" + bgcolor + "'><font face='arial, verdana' color='" + color + "' size='1'>" + listev_me.Items[j].SubItems[3].Text.Replace("\n", "<br>") + "&nbsp;</font></td><td align='right' bgcolor='" + bgcolor + "'><font face='arial, verdana' color='" + color + "' size='1'>" + listev_me.Items[j].SubItems[4].Text + "</font></td><td align='right' bgcolor='" + bgcolor + "'><font face='arial, verdana' color='" + color + "' size='1'>" + listev_me.Items[j].SubItems[5].Text + "</font></td><td align='right' bgcolor='" + bgcolor + "'><font face='arial, verdana' color='" + color + "' size='1'>" + listev_me.Items[j].SubItems[6].Text + "</font></td></tr>");
						outputFile.Flush();
						// A row counts as aggressive when column 4 is above vmin_me and column 6
						// is below dmax_me. For example, 72 and 30 with limits 50 and 40 count.
						// Both columns were built with ToString and are parsed back under the same
						// culture.
						if ((Decimal.Parse(listev_me.Items[j].SubItems[4].Text) > vmin_me.Value ) && (Decimal.Parse(listev_me.Items[j].SubItems[6].Text) < dmax_me.Value))
						{
							r++;
						}
					}
					// No vehicle change follows the last row, so the last vehicle's summary is
					// written here, after the loop.
					rt += r;
					outputFile.Write("</table><br><br><font face='arial, verdana' color='#ff3300' size='2'>" + setpagelang("Sinteza", index_limbaj) + " <b>" + lastcar + "</b></font><br><table border='1' celspacing='0' celpading='0'><tr><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + setpagelang("Eveniment", index_limbaj) + "</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + setpagelang("Numar aparitii", index_limbaj) + "</font></th></tr>");
					outputFile.Flush();
					for (int ss = 0; ss < sint_ev.Items.Count; ss++)
					{
						if (sint_ev.Items[ss].SubItems[0].Text == lastcar)
						{
							color = (sint_ev.Items[ss].SubItems[1].Text.IndexOf("ciocnire frontala") > 0 || sint_ev.Items[ss].SubItems[1].Text.IndexOf("pieton") > 0 ? "#CD3700" : (sint_ev.Items[ss].SubItems[1].Text.IndexOf("proximitate") > 0 ? "#0D287B" : "#0D287B"));
							bgcolor = (sint_ev.Items[ss].SubItems[1].Text.IndexOf("ciocnire frontala") > 0 || sint_ev.Items[ss].SubItems[1].Text.IndexOf("pieton") > 0 ? "#FFEBCD" : (sint_ev.Items[ss].SubItems[1].Text.IndexOf("proximitate") > 0 ? "#D4FFD4" : "#E5EDF5"));
							outputFile.Write("<tr><td align='left' bgcolor='" + bgcolor + "'><font face='arial, verdana' color='" + color + "' size='1'>" + sint_ev.Items[ss].SubItems[1].Text + "</font></td><td align='right' bgcolor='" + bgcolor + "'><font face='arial, verdana' color='" + color + "' size='1'>" + sint_ev.Items[ss].SubItems[2].Text + "</font></td></tr>");
							outputFile.Flush();
						}
					}
					outputFile.Write("<tr><td align='left' bgcolor='#ffffff'><font face='arial, verdana' color='0000ff' size='1'>" + setpagelang("Conducere agresiva", index_limbaj) + "</font></td><td align='right' bgcolor='#ffffff'><font face='arial, verdana' color='#0000ff' size='1'>" + r.ToString() + "</font></td></tr>");
					// The overall summary uses the column 3 totals of the checked events and the
					// aggressive total rt.
					outputFile.Write("</table><br><br><b>" + setpagelang("Sinteza totala", index_limbaj) + "<b><br><table border='1' celspacing='0' celpading='0'><tr><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + setpagelang("Eveniment", index_limbaj) + "</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + setpagelang("Numar aparitii", index_limbaj) + "</font></th></tr>");
					outputFile.Flush();
					for (int ss = 0; ss < events_me.CheckedItems.Count; ss++)
					{
						color = (events_me.CheckedItems[ss].SubItems[0].Text.IndexOf("ciocnire frontala") > 0 || events_me.CheckedItems[ss].SubItems[0].Text.IndexOf("pieton") > 0 ? "#CD3700" : (events_me.CheckedItems[ss].SubItems[0].Text.IndexOf("proximitate") > 0 ? "#0D287B" : "#0D287B"));
						bgcolor = (events_me.CheckedItems[ss].SubItems[0].Text.IndexOf("ciocnire frontala") > 0 || events_me.CheckedItems[ss].SubItems[0].Text.IndexOf("pieton") > 0 ? "#FFEBCD" : (events_me.CheckedItems[ss].SubItems[0].Text.IndexOf("proximitate") > 0 ? "#D4FFD4" : "#E5EDF5"));
						outputFile.Write("<tr><td align='left' bgcolor='" + bgcolor + "'><font face='arial, verdana' color='" + color + "' size='1'>" + events_me.CheckedItems[ss].SubItems[0].Text + "</font></td><td align='right' bgcolor='" + bgcolor + "'><font face='arial, verdana' color='" + color + "' size='1'>" + events_me.CheckedItems[ss].SubItems[3].Text + "</font></td></tr>");
						outputFile.Flush();
					}
					outputFile.Write("<tr><td align='left' bgcolor='#ffffff'><font face='arial, verdana' color='0000ff' size='1'>" + setpagelang("Conducere agresiva", index_limbaj) + "</font></td><td align='right' bgcolor='#ffffff'><font face='arial, verdana' color='#0000ff' size='1'>" + rt.ToString() + "</font></td></tr>");
					outputFile.Write("</table>");
					outputFile.Flush();

					outputFile.Write("</body></html>");
					outputFile.Flush();

					outputFile.Close();
				}
				// Shows the generated file in Form_ie's WebView2 through a URI built from its
				// absolute path. Form_ie's other input controls are hidden, and ShowDialog blocks
				// until the window is closed.
				Form_ie alfh = new Form_ie(parinte);
				Microsoft.Web.WebView2.WinForms.WebView2 aa = alfh.webView21;
				aa.Source = new Uri(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "rapme.html");
				alfh.button1.Visible = false;
				alfh.xpButton1.Visible = false;
				alfh.inputTextBox1.Visible = false;
				alfh.inputTextBox2.Visible = false;
				alfh.nms.Visible = false;
				alfh.ShowDialog();
			}
		}
	}
}
