/*
 * Builds a printable HTML trip-sheet report for each vehicle checked in points_car2 over the
 * points_from to points_to range, writes it to temp/FP_dbd.html under the current directory and
 * shows it in the WebView2 control of a Form_ie window. For each time block and vehicle,
 * FoaieDeParcurs returns tab- and newline-separated text, and foi_parcurs turns it into HTML and
 * keeps the vehicle's totals as a row in the sinteza list view. Summary tables are built by
 * reading those rows back, filtered by day or by vehicle, so sinteza is cleared first and filled
 * before each summary reads it. The file is closed before the viewer opens it.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Joaqs.UI;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using AxShockwaveFlashObjects;
using Microsoft.Win32;

namespace SELNODEX
{
	partial class alte_rapoarte
	{
		/// <summary>
		/// Runs the report in its per-day form. With false, a range that stays inside one calendar
		/// day still gives a single block, and a longer range is split at each midnight.
		/// </summary>
		void xpButton45_Click(object sender, EventArgs e)
		{
			foi_parcurs(false);
		}

		/// <summary>
		/// Builds the daily trip-sheet report for every checked vehicle and opens it in a Form_ie
		/// window. A range inside one calendar day gives one block. A longer range gives one block
		/// per calendar day, then a summary per vehicle. The per-vehicle block (heading, optional
		/// trip table, totals, summary row) is written out four times below: for the single day,
		/// the first day, the middle days and the last day. Any change to its layout or to the
		/// field indices has to be made in all four. With toate (ALL-in-ONE) the whole range is one
		/// block, as a single day is.
		/// </summary>
		void foi_parcurs(bool toate)
		{
			// Reused split buffers: a holds what FoaieDeParcurs returns for one vehicle and time
			// block, b its trip rows, c the fields of one row, g the parts of field 7 and h the
			// totals line.
			string[] a, b,c,g,h;
			// When a check fails only a message box is shown. No file is written and no viewer
			// opens, so any earlier FP_dbd.html stays as it was.
			if(points_car2.CheckedItems.Count<1)
				MessageBox.Show("There is no car checked!");
			else
				if(points_from.Value>points_to.Value)
					MessageBox.Show("\"From\" must be before \"To\"");
				else
				{
					// Eight-slot accumulators that line up with h[1] to h[8]. he sums the single
					// block, to sums one day across vehicles and st sums one vehicle across days.
					// Slots 0 to 5 are printed through s_to_t, and slots 6 and 7 as raw numbers.
					double[] he = new double[8],st = new double[8],to = new double[8];
					// sinteza keeps one row per vehicle and block for the whole run, and every
					// summary table below reads from it. Rows left from a previous run would
					// otherwise show up in the new tables.
					sinteza.Items.Clear();
					// daca intervalul de cautare este pe aceeasi zi
					if(toate || parinte.DateToStringMySQL(points_from.Value)==parinte.DateToStringMySQL(points_to.Value))
					{
						// Totals for the one block start from zero before any vehicle is added.
						he = new double[8];
						// ALL-in-ONE heads the one block with the whole range.
						string zi = toate ? parinte.DateTimeToStringMySQL(points_from.Value) + " <--> " + parinte.DateTimeToStringMySQL(points_to.Value) : parinte.DateToStringMySQL(points_from.Value);
						// File.CreateText overwrites any earlier FP_dbd.html and throws if the
						// temp folder under the current directory does not exist. The same path is
						// rebuilt at the end when the viewer is pointed at the file.
						using (StreamWriter outputFile = File.CreateText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "FP_dbd.html"))
						{
							// The page header embeds a mousedown handler. When the press lands on
							// a table cell, or on an element inside one, it calls
							// window.external.PopulateWindow with 'PO;', the cell index and the
							// texts of cells 0, 2, 1 and 3 of that row, in that order. In the
							// detailed trip table those are the departure and arrival columns
							// first, then the two position columns.
							outputFile.Write(
								"<html>\r\n" +
								"<head>\r\n" +
								"<style>body, table, th, td {font-size:0.9em;}</style>\r\n"+
								"<title>"+setpagelang("Foi de parcurs zilnice", index_limbaj)+"</title>\r\n" +
								"<meta http-equiv='Content-Type' content='text/html;charset=iso-8859-2'>\r\n" +
								"\t<script language=\"JavaScript\" id=\"clientEventHandlersJS\">\r\n" +
								"\t\t<!--\r\n" +
								"\t\tfunction callHostUI(sectionName)\r\n" +
								"\t\t{\r\n" +
								"\t\t\twindow.external.PopulateWindow(sectionName);\r\n" +
								"\t\t}\r\n" +
								"\t\t-->\r\n" +
								"\t</script>\r\n" +
								"</head>\r\n" +
								"<body "+
								"onmousedown=\"event.srcElement.tagName=='TD'?callHostUI('PO;'+event.srcElement.cellIndex+';'+event.srcElement.parentNode.children(0).innerText+';'+event.srcElement.parentNode.children(2).innerText+';'+event.srcElement.parentNode.children(1).innerText+';'+event.srcElement.parentNode.children(3).innerText):"+
								"event.srcElement.parentNode.tagName=='TD'?callHostUI('PO;'+event.srcElement.cellIndex+';'+event.srcElement.parentNode.parentNode.children(0).innerText+';'+event.srcElement.parentNode.parentNode.children(2).innerText+';'+event.srcElement.parentNode.parentNode.children(1).innerText+';'+event.srcElement.parentNode.parentNode.children(3).innerText):{}\" bgcolor='#D9D9D9' text='#656565'>");
							// Each write is followed by Flush, so the file on disk grows block by
							// block while the report is built.
							outputFile.Flush();

							// zi labels the page, every vehicle heading, the day column of each
							// sinteza row and the summary title, so all four show the same text.
							outputFile.Write("<br><br><center><b><font size='4' color='000000'>" + zi + "</font></b></center>");
							outputFile.Flush();
							// Vehicles are handled in the order they appear among the checked
							// items. The text of SubItems[0] is both the argument to
							// FoaieDeParcurs and the name stored in sinteza.
							for(int j=0; j<points_car2.CheckedItems.Count; j++)
							{
								outputFile.Write("<br><br><b><font color='ff0000'>" + points_car2.CheckedItems[j].SubItems[0].Text + "/" + zi + "</font></b><br>");
								outputFile.Flush();
								// In this branch FoaieDeParcurs gets the full chosen date-times,
								// not day boundaries, so a same-day range such as 08:30 to 17:00
								// covers exactly that span. a[0] carries the trip rows and a[1]
								// the totals line, and both are read below.
								a = FoaieDeParcurs(points_car2.CheckedItems[j].SubItems[0].Text, parinte.DateTimeToStringMySQL(points_from.Value), parinte.DateTimeToStringMySQL(points_to.Value));
								// detaliat only decides whether the trip table is written. The
								// totals text, the page break and the sinteza row are produced
								// either way.
								if(detaliat.Checked)
								{
									// Eight headed columns, matching c[0] to c[7] in the rows
									// below and the cell positions the mousedown handler reads.
									outputFile.Write("<table border='1' cellspacing='1' cellpadding='0'><tr><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Plecare", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Pozitie plecare", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Sosire", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Pozitie sosire", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Distanta", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Distanta cumulata", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Stationare", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Observatii", index_limbaj)+"</th></tr>");
									outputFile.Flush();
									// Trimming newlines first keeps a leading or trailing newline
									// from turning into an empty first or last row. An empty a[0]
									// gives one empty element, which the field check below drops.
									b = a[0].Trim('\n').Split('\n');
									for(int i=0;i<b.Length;i++)
									{
										c = b[i].Split('\t');
										// A row is drawn only if it has at least eight
										// tab-separated fields. Blank or shorter lines are skipped
										// without notice, and fields after the eighth are ignored.
										if(c.Length>7)
										{
											// Field 7 is expected to hold four parts separated by
											// '~', shown in order under the labels Oprit,
											// Indisponibil, Miscare and Total. Fewer than four
											// parts raise an index error.
											g = c[7].Split('~');
											// The two distance columns get ' Km' appended to the
											// raw text. The other cells, including c[6], are
											// written exactly as received.
											outputFile.Write("<tr><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[0] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[1] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[2] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[3] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[4] + " Km</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[5] + " Km</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[6] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Oprit", index_limbaj)+": " + g[0] + "<br>Indisponibil: " + g[1] + "<br>Miscare: " + g[2] + "<br>"+setpagelang("Total", index_limbaj)+": " + g[3] + "</td></tr>");
											outputFile.Flush();
										}
									}
									// The table is closed even when no row passed the field check,
									// which leaves only the header row.
									outputFile.Write("</table>");
									outputFile.Flush();
								}
								// h is read by position. h[0] lists missing days separated by
								// newlines, h[1] to h[5] are numbers formatted by s_to_t, h[6] is
								// the engine-on value or '-', and h[7] and h[8] appear only in the
								// summary tables. Fewer than nine fields make the sinteza row
								// below fail.
								h = a[1].Split('\t');
								// The missing-days line appears only when h[0], trimmed of
								// newlines, is longer than six characters, and its newlines are
								// then shown as ':'. An h[0] of just a newline trims to empty and
								// is left out. A '-' in h[6] drops the engine-on line, while h[1]
								// to h[5] must parse as numbers.
								outputFile.Write("<br>" +
								                 ((h[0].Trim('\n').Length>6)?
								                  ("<b>"+setpagelang("Zile lipsa", index_limbaj)+":" + h[0].Replace("\n", ":") + "</b><br>"):"")+
								                 "<b>"+setpagelang("Total indisponibil", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[1])) + "</b><br>" +
								                 "<b>"+setpagelang("Total stationare", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[2])) + "</b><br>" +
								                 "<b>"+setpagelang("Total deplasare", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[3])) + "</b><br>" +
								                 setpagelang("Din care", index_limbaj) + ":<br>" +
								                 "&nbsp;&nbsp;&nbsp;&nbsp;<b>"+setpagelang("Total miscare", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[4])) + "</b><br>" +
								                 "&nbsp;&nbsp;&nbsp;&nbsp;<b>"+setpagelang("Total oprire in trafic", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[5])) + "</b>" + (h[6]=="-"?"":("<br><b>"+setpagelang("Total motor pornit", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[6]))+"</b>")));
								outputFile.Flush();
								// A forced page break after each vehicle puts every vehicle on its
								// own printed page.
								outputFile.Write("<p style='page-break-before: always'>&nbsp;</p>");
								outputFile.Flush();
								// The sinteza row has eleven subitems: 0 is the vehicle, 1 the
								// block label, and 2 to 10 the values h[0] to h[8]. Every summary
								// table reads it by these indices, so the two layouts must stay
								// aligned.
								ListViewItem lim = new ListViewItem(new string[] {points_car2.CheckedItems[j].SubItems[0].Text,zi,h[0],h[1],h[2],h[3],h[4],h[5],h[6],h[7],h[8]});
								sinteza.Items.Add(lim);
								// Adds h[1] to h[8] into he[0] to he[7] and counts '-' as zero.
								// For example, an h[6] of '-' leaves he[5] unchanged, and an h[7]
								// of 12.5 raises he[6] by 12.5.
								for(int j1=0; j1<he.Length; j1++)
									he[j1] += (h[j1+1]!="-"?Double.Parse(h[j1+1]):0);
							}
							// The summary has ten columns: vehicle, missing days, six columns
							// passed through s_to_t (subitems 3 to 8), and the raw subitems 9 and
							// 10 under the distance and consumption headings.
							outputFile.Write("<B>"+setpagelang("Sinteza", index_limbaj)+" " + zi+"</B><br>" +
							                 "<table border='1'><tr><th>"+setpagelang("Masina", index_limbaj)+"</th><th>"+setpagelang("Zile", index_limbaj)+"<br>"+setpagelang("lipsa", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("indisponibil", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("Stationare", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("deplasare", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("miscare", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("oprire", index_limbaj)+"</th><th>"+setpagelang("Motor", index_limbaj)+"<br>pornit</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("distanta", index_limbaj)+"</th><th>"+setpagelang("Consum", index_limbaj)+"</th></tr>");
							outputFile.Flush();
							// No filter is needed here, because sinteza was cleared at the start
							// and in this branch holds only this block's rows, one per vehicle.
							for(int i=0;i<sinteza.Items.Count;i++)
							{
								// Colons in the missing-days text become line breaks, and an empty
								// value shows '-'. A '-' in subitem 8 is parsed as 0, so the
								// engine column shows s_to_t of zero instead of a dash.
								outputFile.Write("<tr><td>" + sinteza.Items[i].SubItems[0].Text + "</td><td>" + ((sinteza.Items[i].SubItems[2].Text.Length>0)?sinteza.Items[i].SubItems[2].Text.Replace(":","<br>"):"-") + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[3].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[4].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[5].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[6].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[7].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[8].Text=="-"?"0":sinteza.Items[i].SubItems[8].Text)) + "</td><td>" + sinteza.Items[i].SubItems[9].Text + "</td><td>" + sinteza.Items[i].SubItems[10].Text + "</td></tr>");
								outputFile.Flush();
							}
							// The totals row formats he[0] to he[5] with s_to_t and prints he[6]
							// and he[7] as plain double text, matching the raw distance and
							// consumption cells above.
							outputFile.Write("<tr><td>"+setpagelang("Total", index_limbaj)+"</td><td>-</td><td>" + parinte.s_to_t(he[0]) + "</td><td>" + parinte.s_to_t(he[1]) + "</td><td>" + parinte.s_to_t(he[2]) + "</td><td>" + parinte.s_to_t(he[3]) + "</td><td>" + parinte.s_to_t(he[4]) + "</td><td>" + parinte.s_to_t(he[5]) + "</td><td>" + he[6] + "</td><td>" + he[7] + "</td></tr>");
							outputFile.Flush();
							// Closes the table and the page with the fixed note for the
							// consumption column.
							outputFile.Write("</table><br><br>"+setpagelang("Obs. Consumul de carburant nu este inca implementat", index_limbaj)+"</body></html>");
							outputFile.Flush();
							// Closing here finishes the file before the viewer is created and
							// pointed at it below.
							outputFile.Close();
							outputFile.Dispose();
						}
					}
					else
					{
						// dtp and d0 are the start and end of the day block being written. They
						// move forward one day at a time through the rest of this branch.
						DateTime dtp = points_from.Value,d0;
						// d0 is set to the next day's date string with ' 00:00:00' appended and
						// parsed back, then one second is taken off. For a start at 08:30, the
						// first block runs from 08:30 to 23:59:59 of that same day.
						d0 = parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(points_from.Value.AddDays(1)) + " 00:00:00");
						d0 = d0.AddSeconds(-1);

						// Same file and page header as the single-block branch, with the same
						// mousedown handler.
						using (StreamWriter outputFile = File.CreateText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "FP_dbd.html"))
						{
							outputFile.Write(
								"<html>\r\n" +
								"<head>\r\n" +
								"<style>body, table, th, td {font-size:0.9em;}</style>\r\n"+
								"<title>"+setpagelang("Foi de parcurs zilnice", index_limbaj)+"</title>\r\n" +
								"<meta http-equiv='Content-Type' content='text/html;charset=iso-8859-2'>\r\n" +
								"\t<script language=\"JavaScript\" id=\"clientEventHandlersJS\">\r\n" +
								"\t\t<!--\r\n" +
								"\t\tfunction callHostUI(sectionName)\r\n" +
								"\t\t{\r\n" +
								"\t\t\twindow.external.PopulateWindow(sectionName);\r\n" +
								"\t\t}\r\n" +
								"\t\t-->\r\n" +
								"\t</script>\r\n" +
								"</head>\r\n" +
								"<body "+
								"onmousedown=\"event.srcElement.tagName=='TD'?callHostUI('PO;'+event.srcElement.cellIndex+';'+event.srcElement.parentNode.children(0).innerText+';'+event.srcElement.parentNode.children(2).innerText+';'+event.srcElement.parentNode.children(1).innerText+';'+event.srcElement.parentNode.children(3).innerText):"+
								"event.srcElement.parentNode.tagName=='TD'?callHostUI('PO;'+event.srcElement.cellIndex+';'+event.srcElement.parentNode.parentNode.children(0).innerText+';'+event.srcElement.parentNode.parentNode.children(2).innerText+';'+event.srcElement.parentNode.parentNode.children(1).innerText+';'+event.srcElement.parentNode.parentNode.children(3).innerText):{}\" bgcolor='#D9D9D9' text='#656565'>");
							outputFile.Flush();

							// to is zeroed before each day, so its totals row covers only that
							// day's vehicles.
							to = new double[8];

							// The first day's heading and sinteza label use only the date of dtp,
							// so every row of a day shares one label string.
							outputFile.Write("<br><br><center><b><font size='4' color='000000'>" + parinte.DateToStringMySQL(dtp) + "</font></b></center>");
							outputFile.Flush();
							for(int j=0; j<points_car2.CheckedItems.Count; j++)
							{
								outputFile.Write("<br><br><b><font color='ff0000'>" + points_car2.CheckedItems[j].SubItems[0].Text + "/" + parinte.DateToStringMySQL(dtp) + "</font></b><br>");
								outputFile.Flush();
								// The first day is queried from the real chosen start time to d0.
								// The rest of this vehicle block repeats the single-block layout
								// and field indices.
								a = FoaieDeParcurs(points_car2.CheckedItems[j].SubItems[0].Text, parinte.DateTimeToStringMySQL(dtp), parinte.DateTimeToStringMySQL(d0));
								if(detaliat.Checked)
								{
									outputFile.Write("<table border='1' cellspacing='1' cellpadding='0'><tr><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Plecare", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Pozitie plecare", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Sosire", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Pozitie sosire", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Distanta", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Distanta cumulata", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Stationare", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Observatii", index_limbaj)+"</th></tr>");
									outputFile.Flush();
									b = a[0].Trim('\n').Split('\n');
									for(int i=0;i<b.Length;i++)
									{
										c = b[i].Split('\t');
										if(c.Length>7)
										{
											g = c[7].Split('~');
											outputFile.Write("<tr><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[0] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[1] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[2] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[3] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[4] + " Km</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[5] + " Km</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[6] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Oprit", index_limbaj)+": " + g[0] + "<br>Indisponibil: " + g[1] + "<br>Miscare: " + g[2] + "<br>"+setpagelang("Total", index_limbaj)+": " + g[3] + "</td></tr>");
											outputFile.Flush();
										}
									}
									outputFile.Write("</table>");
									outputFile.Flush();
								}
								// The totals line has the same positional layout as in the single
								// block, so h[1] to h[5] must parse and h[6] may be '-'.
								h = a[1].Split('\t');
								outputFile.Write("<br>" +
								                 ((h[0].Trim('\n').Length>6)?
								                  ("<b>"+setpagelang("Zile lipsa", index_limbaj)+":" + h[0].Replace("\n", ":") + "</b><br>"):"")+
								                 "<b>"+setpagelang("Total indisponibil", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[1])) + "</b><br>" +
								                 "<b>"+setpagelang("Total stationare", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[2])) + "</b><br>" +
								                 "<b>"+setpagelang("Total deplasare", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[3])) + "</b><br>" +
								                 setpagelang("Din care", index_limbaj) + ":<br>" +
								                 "&nbsp;&nbsp;&nbsp;&nbsp;<b>"+setpagelang("Total miscare", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[4])) + "</b><br>" +
								                 "&nbsp;&nbsp;&nbsp;&nbsp;<b>"+setpagelang("Total oprire in trafic", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[5])) + "</b>" + (h[6]=="-"?"":("<br><b>"+setpagelang("Total motor pornit", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[6]))+"</b>")));
								outputFile.Flush();
								outputFile.Write("<p style='page-break-before: always'>&nbsp;</p>");
								outputFile.Flush();
								// The day label stored here is what the day summary below filters
								// on, and what the per-vehicle summary prints in its Ziua column.
								ListViewItem lim = new ListViewItem(new string[] {points_car2.CheckedItems[j].SubItems[0].Text,parinte.DateToStringMySQL(dtp),h[0],h[1],h[2],h[3],h[4],h[5],h[6],h[7],h[8]});
								sinteza.Items.Add(lim);

								// Adds h[1] to h[8] into to[0] to to[7], with '-' counting as
								// zero, as in the single block.
								for(int j1=0; j1<to.Length; j1++)
									to[j1] += (h[j1+1]!="-"?Double.Parse(h[j1+1]):0);
							}
							// The day summary is titled with the date of dtp and uses the same ten
							// columns as the single-block summary.
							outputFile.Write("<B>"+setpagelang("Sinteza", index_limbaj)+" " + parinte.DateToStringMySQL(dtp)+"</B><br>" +
							                 "<table border='1'><tr><th>"+setpagelang("Masina", index_limbaj)+"</th><th>"+setpagelang("Zile", index_limbaj)+"<br>"+setpagelang("lipsa", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("indisponibil", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("Stationare", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("deplasare", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("miscare", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("oprire", index_limbaj)+"</th><th>"+setpagelang("Motor", index_limbaj)+"<br>pornit</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("distanta", index_limbaj)+"</th><th>"+setpagelang("Consum", index_limbaj)+"</th></tr>");
							outputFile.Flush();
							// sinteza holds the rows of all days written so far, so only rows
							// whose label equals this day's date string are listed. The same test
							// is used for the middle days and the last day.
							for(int i=0;i<sinteza.Items.Count;i++)
								if(sinteza.Items[i].SubItems[1].Text==parinte.DateToStringMySQL(dtp))
								{
									outputFile.Write("<tr><td>" + sinteza.Items[i].SubItems[0].Text + "</td><td>" + ((sinteza.Items[i].SubItems[2].Text.Length>0)?sinteza.Items[i].SubItems[2].Text.Replace(":","<br>"):"-") + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[3].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[4].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[5].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[6].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[7].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[8].Text=="-"?"0":sinteza.Items[i].SubItems[8].Text)) + "</td><td>" + sinteza.Items[i].SubItems[9].Text + "</td><td>" + sinteza.Items[i].SubItems[10].Text + "</td></tr>");
									outputFile.Flush();
								}
							// Day totals from to: slots 6 and 7 are printed as raw numbers and the
							// rest through s_to_t.
							outputFile.Write("<tr><td>"+setpagelang("Total", index_limbaj)+"</td><td>-</td><td>" + parinte.s_to_t(to[0]) + "</td><td>" + parinte.s_to_t(to[1]) + "</td><td>" + parinte.s_to_t(to[2]) + "</td><td>" + parinte.s_to_t(to[3]) + "</td><td>" + parinte.s_to_t(to[4]) + "</td><td>" + parinte.s_to_t(to[5]) + "</td><td>" + to[6] + "</td><td>" + to[7] + "</td></tr>");
							outputFile.Flush();
							// Each day summary ends with a page break, so the next day starts on a
							// new page.
							outputFile.Write("</table><p style='page-break-before: always'>&nbsp;</p>");
							outputFile.Flush();

							// The loop runs while d0 is before the last second of the day before
							// the end date, giving one pass per full day between the first and the
							// last day. With a start on day 1 and an end on day 4, the passes
							// cover day 2 and day 3. With an end on day 2, the loop does not run.
							while(d0<(parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(points_to.Value) + " 00:00:00").AddSeconds(-1)))
							{
								// Adding two seconds to 23:59:59 gives 00:00:01 of the next day,
								// which becomes the start. Adding one day to d0 gives 23:59:59 of
								// that same day as the end.
								dtp  = d0.AddSeconds(2);
								d0 = d0.AddDays(1);
								// Day totals restart at zero for each middle day.
								to = new double[8];
								outputFile.Write("<br><br><center><b><font size='4' color='000000'>" + parinte.DateToStringMySQL(dtp) + "</font></b></center>");
								outputFile.Flush();
								for(int j=0; j<points_car2.CheckedItems.Count; j++)
								{
									outputFile.Write("<br><br><b><font color='ff0000'>" + points_car2.CheckedItems[j].SubItems[0].Text + "/" + parinte.DateToStringMySQL(dtp) + "</font></b><br>");
									outputFile.Flush();
									// Each middle day is queried from 00:00:01 to 23:59:59 of its
									// date, and the block layout below is the same as for the
									// first day.
									a = FoaieDeParcurs(points_car2.CheckedItems[j].SubItems[0].Text, parinte.DateTimeToStringMySQL(dtp), parinte.DateTimeToStringMySQL(d0));
									if(detaliat.Checked)
									{
										outputFile.Write("<table border='1' cellspacing='1' cellpadding='0'><tr><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Plecare", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Pozitie plecare", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Sosire", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Pozitie sosire", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Distanta", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Distanta cumulata", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Stationare", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Observatii", index_limbaj)+"</th></tr>");
										outputFile.Flush();
										b = a[0].Trim('\n').Split('\n');
										for(int i=0;i<b.Length;i++)
										{
											c = b[i].Split('\t');
											if(c.Length>7)
											{
												g = c[7].Split('~');
												outputFile.Write("<tr><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[0] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[1] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[2] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[3] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[4] + " Km</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[5] + " Km</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[6] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Oprit", index_limbaj)+": " + g[0] + "<br>Indisponibil: " + g[1] + "<br>Miscare: " + g[2] + "<br>"+setpagelang("Total", index_limbaj)+": " + g[3] + "</td></tr>");
												outputFile.Flush();
											}
										}
										outputFile.Write("</table>");
										outputFile.Flush();
									}
									// Middle-day totals are parsed and printed exactly as for the
									// first day.
									h = a[1].Split('\t');
									outputFile.Write("<br>" +
									                 ((h[0].Trim('\n').Length>6)?
									                  ("<b>"+setpagelang("Zile lipsa", index_limbaj)+":" + h[0].Replace("\n", ":") + "</b><br>"):"")+
									                 "<b>"+setpagelang("Total indisponibil", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[1])) + "</b><br>" +
									                 "<b>"+setpagelang("Total stationare", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[2])) + "</b><br>" +
									                 "<b>"+setpagelang("Total deplasare", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[3])) + "</b><br>" +
									                 setpagelang("Din care", index_limbaj) + ":<br>" +
									                 "&nbsp;&nbsp;&nbsp;&nbsp;<b>"+setpagelang("Total miscare", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[4])) + "</b><br>" +
									                 "&nbsp;&nbsp;&nbsp;&nbsp;<b>"+setpagelang("Total oprire in trafic", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[5])) + "</b>" + (h[6]=="-"?"":("<br><b>"+setpagelang("Total motor pornit", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[6]))+"</b>")));
									outputFile.Flush();
									outputFile.Write("<p style='page-break-before: always'>&nbsp;</p>");
									outputFile.Flush();
									// Middle-day rows are labelled with the date of dtp, which
									// matches the filter used for their day summary just after.
									ListViewItem lim = new ListViewItem(new string[] {points_car2.CheckedItems[j].SubItems[0].Text,parinte.DateToStringMySQL(dtp),h[0],h[1],h[2],h[3],h[4],h[5],h[6],h[7],h[8]});
									sinteza.Items.Add(lim);

									for(int j1=0; j1<to.Length; j1++)
										to[j1] += (h[j1+1]!="-"?Double.Parse(h[j1+1]):0);
								}
								outputFile.Write("<B>"+setpagelang("Sinteza", index_limbaj)+" " + parinte.DateToStringMySQL(dtp)+"</B><br>" +
								                 "<table border='1'><tr><th>"+setpagelang("Masina", index_limbaj)+"</th><th>"+setpagelang("Zile", index_limbaj)+"<br>"+setpagelang("lipsa", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("indisponibil", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("Stationare", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("deplasare", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("miscare", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("oprire", index_limbaj)+"</th><th>"+setpagelang("Motor", index_limbaj)+"<br>pornit</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("distanta", index_limbaj)+"</th><th>"+setpagelang("Consum", index_limbaj)+"</th></tr>");
								outputFile.Flush();
								// Same date filter as for the first day, so rows from earlier days
								// are not repeated here.
								for(int i=0;i<sinteza.Items.Count;i++)
									if(sinteza.Items[i].SubItems[1].Text==parinte.DateToStringMySQL(dtp))
									{
										outputFile.Write("<tr><td>" + sinteza.Items[i].SubItems[0].Text + "</td><td>" + ((sinteza.Items[i].SubItems[2].Text.Length>0)?sinteza.Items[i].SubItems[2].Text.Replace(":","<br>"):"-") + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[3].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[4].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[5].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[6].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[7].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[8].Text=="-"?"0":sinteza.Items[i].SubItems[8].Text)) + "</td><td>" + sinteza.Items[i].SubItems[9].Text + "</td><td>" + sinteza.Items[i].SubItems[10].Text + "</td></tr>");
										outputFile.Flush();
									}
								outputFile.Write("<tr><td>"+setpagelang("Total", index_limbaj)+"</td><td>-</td><td>" + parinte.s_to_t(to[0]) + "</td><td>" + parinte.s_to_t(to[1]) + "</td><td>" + parinte.s_to_t(to[2]) + "</td><td>" + parinte.s_to_t(to[3]) + "</td><td>" + parinte.s_to_t(to[4]) + "</td><td>" + parinte.s_to_t(to[5]) + "</td><td>" + to[6] + "</td><td>" + to[7] + "</td></tr>");
								outputFile.Flush();
								outputFile.Write("</table><p style='page-break-before: always'>&nbsp;</p>");
								outputFile.Flush();
							}

							// The last day starts at 00:00:01 of the end date, since d0 is
							// 23:59:59 of the day before. It ends at the exact end time the user
							// chose rather than at midnight.
							dtp  = d0.AddSeconds(2);
							d0 = points_to.Value;
							to = new double[8];
							// Unlike the other day headings, this one carries two extra line
							// breaks after it.
							outputFile.Write("<br><br><center><b><font size='4' color='000000'>" + parinte.DateToStringMySQL(dtp) + "</font></b></center><br><br>");
							outputFile.Flush();
							for(int j=0; j<points_car2.CheckedItems.Count; j++)
							{
								outputFile.Write("<br><br><b><font color='ff0000'>" + points_car2.CheckedItems[j].SubItems[0].Text + "/" + parinte.DateToStringMySQL(dtp) + "</font></b><br>");
								outputFile.Flush();
								// Queried from 00:00:01 of the end date to points_to. The block
								// below repeats the same layout again.
								a = FoaieDeParcurs(points_car2.CheckedItems[j].SubItems[0].Text, parinte.DateTimeToStringMySQL(dtp), parinte.DateTimeToStringMySQL(d0));
								if(detaliat.Checked)
								{
									outputFile.Write("<table border='1' cellspacing='1' cellpadding='0'><tr><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Plecare", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Pozitie plecare", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Sosire", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Pozitie sosire", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Distanta", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Distanta cumulata", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Stationare", index_limbaj)+"</th><th style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Observatii", index_limbaj)+"</th></tr>");
									outputFile.Flush();
									b = a[0].Trim('\n').Split('\n');
									for(int i=0;i<b.Length;i++)
									{
										c = b[i].Split('\t');
										if(c.Length>7)
										{
											g = c[7].Split('~');
											outputFile.Write("<tr><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[0] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[1] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[2] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[3] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[4] + " Km</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[5] + " Km</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>" + c[6] + "</td><td style='border: 1pt outset; padding-left: 5.4pt; padding-right: 5.4pt; padding-top: 0in; padding-bottom: 0in' align='center' bgcolor='#D9D9D9'>"+setpagelang("Oprit", index_limbaj)+": " + g[0] + "<br>Indisponibil: " + g[1] + "<br>Miscare: " + g[2] + "<br>"+setpagelang("Total", index_limbaj)+": " + g[3] + "</td></tr>");
											outputFile.Flush();
										}
									}
									outputFile.Write("</table>");
									outputFile.Flush();
								}
								// The last day's totals follow the same layout, and they feed both
								// the last day summary and the vehicle summary.
								h = a[1].Split('\t');
								outputFile.Write("<br>" +
								                 ((h[0].Trim('\n').Length>6)?
								                  ("<b>"+setpagelang("Zile lipsa", index_limbaj)+":" + h[0].Replace("\n", ":") + "</b><br>"):"")+
								                 "<b>"+setpagelang("Total indisponibil", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[1])) + "</b><br>" +
								                 "<b>"+setpagelang("Total stationare", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[2])) + "</b><br>" +
								                 "<b>"+setpagelang("Total deplasare", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[3])) + "</b><br>" +
								                 setpagelang("Din care", index_limbaj) + ":<br>" +
								                 "&nbsp;&nbsp;&nbsp;&nbsp;<b>"+setpagelang("Total miscare", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[4])) + "</b><br>" +
								                 "&nbsp;&nbsp;&nbsp;&nbsp;<b>"+setpagelang("Total oprire in trafic", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[5])) + "</b>" + (h[6]=="-"?"":("<br><b>"+setpagelang("Total motor pornit", index_limbaj)+": " + parinte.s_to_t(Double.Parse(h[6]))+"</b>")));
								outputFile.Flush();
								outputFile.Write("<p style='page-break-before: always'>&nbsp;</p>");
								outputFile.Flush();
								// Rows of the last day get its date as their label, the same label
								// the filter below compares against.
								ListViewItem lim = new ListViewItem(new string[] {points_car2.CheckedItems[j].SubItems[0].Text,parinte.DateToStringMySQL(dtp),h[0],h[1],h[2],h[3],h[4],h[5],h[6],h[7],h[8]});
								sinteza.Items.Add(lim);

								for(int j1=0; j1<to.Length; j1++)
									to[j1] += (h[j1+1]!="-"?Double.Parse(h[j1+1]):0);
							}
							outputFile.Write("<B>"+setpagelang("Sinteza", index_limbaj)+" " + parinte.DateToStringMySQL(dtp)+"</B><br>" +
							                 "<table border='1'><tr><th>"+setpagelang("Masina", index_limbaj)+"</th><th>"+setpagelang("Zile", index_limbaj)+"<br>"+setpagelang("lipsa", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("indisponibil", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("Stationare", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("deplasare", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("miscare", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("oprire", index_limbaj)+"</th><th>"+setpagelang("Motor", index_limbaj)+"<br>pornit</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("distanta", index_limbaj)+"</th><th>"+setpagelang("Consum", index_limbaj)+"</th></tr>");
							outputFile.Flush();
							for(int i=0;i<sinteza.Items.Count;i++)
								if(sinteza.Items[i].SubItems[1].Text==parinte.DateToStringMySQL(dtp))
								{
									outputFile.Write("<tr><td>" + sinteza.Items[i].SubItems[0].Text + "</td><td>" + ((sinteza.Items[i].SubItems[2].Text.Length>0)?sinteza.Items[i].SubItems[2].Text.Replace(":","<br>"):"-") + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[3].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[4].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[5].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[6].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[7].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[i].SubItems[8].Text=="-"?"0":sinteza.Items[i].SubItems[8].Text)) + "</td><td>" + sinteza.Items[i].SubItems[9].Text + "</td><td>" + sinteza.Items[i].SubItems[10].Text + "</td></tr>");
									outputFile.Flush();
								}
							// Totals row for the last day, built from to after all vehicles of
							// that day were added.
							outputFile.Write("<tr><td>"+setpagelang("Total", index_limbaj)+"</td><td>-</td><td>" + parinte.s_to_t(to[0]) + "</td><td>" + parinte.s_to_t(to[1]) + "</td><td>" + parinte.s_to_t(to[2]) + "</td><td>" + parinte.s_to_t(to[3]) + "</td><td>" + parinte.s_to_t(to[4]) + "</td><td>" + parinte.s_to_t(to[5]) + "</td><td>" + to[6] + "</td><td>" + to[7] + "</td></tr>");
							outputFile.Flush();
							outputFile.Write("</table><p style='page-break-before: always'>&nbsp;</p>");
							outputFile.Flush();

							// After all days, a second part lists each vehicle's day rows with
							// their totals. This part exists only in the multi-day branch.
							outputFile.Write("<br><br><center><b><font size='4' color='000000'>"+setpagelang("Sinteza masini", index_limbaj)+"</font></b></center><br><br>");
							outputFile.Flush();
							// Vehicles are taken in checked order again, and a name match selects
							// their rows from sinteza.
							for(int k=0; k<points_car2.CheckedItems.Count; k++)
							{
								// st is zeroed per vehicle, so each table's totals row covers that
								// vehicle alone.
								st = new double[8];
								outputFile.Write("<br><br><b><font color='ff0000'>" + points_car2.CheckedItems[k].SubItems[0].Text + "</font></b><br><table border='1'><tr><th>"+setpagelang("Ziua", index_limbaj)+"</th><th>"+setpagelang("Zile", index_limbaj)+"<br>"+setpagelang("lipsa", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("indisponibil", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("Stationare", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("deplasare", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("miscare", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("oprire", index_limbaj)+"</th><th>"+setpagelang("Motor", index_limbaj)+"<br>"+setpagelang("pornit", index_limbaj)+"</th><th>"+setpagelang("Total", index_limbaj)+"<br>"+setpagelang("distanta", index_limbaj)+"</th><th>"+setpagelang("Consum", index_limbaj)+"</th></tr>");
								outputFile.Flush();
								// Rows are found by comparing subitem 0 with the vehicle name, and
								// they appear in the order they were added, which is day order.
								// Two checked items with the same name each list the rows of both.
								for(int j=0; j<sinteza.Items.Count; j++)
								{
									if(sinteza.Items[j].SubItems[0].Text==points_car2.CheckedItems[k].SubItems[0].Text)
									{
										// The first column shows the day label from subitem 1
										// instead of the vehicle name. The other cells use the
										// same formatting as the day summaries.
										outputFile.Write("<tr><td>" + sinteza.Items[j].SubItems[1].Text + "</td><td>" + ((sinteza.Items[j].SubItems[2].Text.Length>0)?sinteza.Items[j].SubItems[2].Text.Replace(":","<br>"):"-") + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[j].SubItems[3].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[j].SubItems[4].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[j].SubItems[5].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[j].SubItems[6].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[j].SubItems[7].Text)) + "</td><td>" + parinte.s_to_t(Double.Parse(sinteza.Items[j].SubItems[8].Text=="-"?"0":sinteza.Items[j].SubItems[8].Text)) + "</td><td>" + sinteza.Items[j].SubItems[9].Text + "</td><td>" + sinteza.Items[j].SubItems[10].Text + "</td></tr>");
										outputFile.Flush();

										// Adds subitems 3 to 10, which hold h[1] to h[8], into
										// st[0] to st[7], so st lines up with he and to. A '-'
										// counts as zero.
										for(int j1=0; j1<st.Length; j1++)
											st[j1] += (sinteza.Items[j].SubItems[j1+3].Text!="-"?Double.Parse(sinteza.Items[j].SubItems[j1+3].Text):0);
									}
								}
								outputFile.Write("<tr><td>"+setpagelang("Total", index_limbaj)+"</td><td>-</td><td>" + parinte.s_to_t(st[0]) + "</td><td>" + parinte.s_to_t(st[1]) + "</td><td>" + parinte.s_to_t(st[2]) + "</td><td>" + parinte.s_to_t(st[3]) + "</td><td>" + parinte.s_to_t(st[4]) + "</td><td>" + parinte.s_to_t(st[5]) + "</td><td>" + st[6] + "</td><td>" + st[7] + "</td></tr>");
								outputFile.Flush();
								// A page break follows every vehicle table except the last, so the
								// closing note sits right after the final table.
								if(k<points_car2.CheckedItems.Count-1)
								{
									outputFile.Write("</table><p style='page-break-before: always'>&nbsp;</p>");
									outputFile.Flush();
								}
								else
								{
									outputFile.Write("</table>");
									outputFile.Flush();
								}
							}
							// Ends the page with the consumption note and closes the body and html
							// tags.
							outputFile.Write("<br><br>"+setpagelang("Obs. Consumul de carburant nu este inca implementat", index_limbaj)+"</body></html>");
							outputFile.Flush();
							outputFile.Close();
							outputFile.Dispose();
						}
					}
					// The viewer gets the parent reference parinte. It is created only after the
					// using block has closed the file.
					Form_ie ie = new Form_ie(parinte);
					Microsoft.Web.WebView2.WinForms.WebView2 ie2 = ie.webView21;
					// An absolute local path given to Uri becomes a file URI, so WebView2 loads
					// the page just written from disk.
					ie2.Source = new Uri(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "FP_dbd.html");
					// pozs is cleared and refilled with subitems 1, 2 and 8 of every row in
					// points_list, in list order. An empty points_list leaves it empty.
					ie.pozs.Items.Clear();
					for(int i=0; i<points_list.Items.Count; i++)
					{
						ie.pozs.Items.Add(new ListViewItem(new string[] {points_list.Items[i].SubItems[1].Text,points_list.Items[i].SubItems[2].Text,points_list.Items[i].SubItems[8].Text}));
					}
					// The two input boxes, nms and both buttons are hidden in this window.
					ie.inputTextBox1.Visible=false;
					ie.inputTextBox2.Visible=false;
					ie.nms.Visible=false;
					ie.button1.Visible=false;
					ie.xpButton1.Visible=false;
					// Show is not modal, so the method returns while the window stays open.
					// Running the report again overwrites the same FP_dbd.html file.
					ie.Show();
				}
		}
	}
}
