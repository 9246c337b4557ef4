/*
 * Builds two HTML chart reports for the cars checked in carlist over the dela to panala range: a
 * speed distribution and an acceleration distribution. Each handler checks that at least one car
 * is checked and that dela is not after panala. It then writes a page under temp with a Google
 * Visualization loader, one drawChart function holding a column chart per car, and a body table of
 * chart divs or no-data rows, and opens the page. Per-car band totals go into the form's regvit or
 * regac ListView, used as scratch storage and cleared for each car.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using Joaqs.UI;

namespace SELNODEX
{
	public partial class Consum : System.Windows.Forms.Form
	{
		/// <summary>
		/// Speed report: reads each car's daily log files and sums, per 10 km/h band, the seconds
		/// between consecutive valid samples.
		/// </summary>
		private void xpButton17_Click(object sender, System.EventArgs e)
		{
			double valoare1=0;
			string sersult="<html><body><center><B>"+setpagelang("Raport viteza",index_limbaj)+"</B><br>"+parinte.DateTimeToStringMySQL(dela.Value)+"<-->"+parinte.DateTimeToStringMySQL(panala.Value)+"</center>";
			
			if(carlist.CheckedItems.Count<1)
			{
				MessageBox.Show("There is no car checked!");
			}
			else
			{
				if(dela.Value>panala.Value)
				{
					MessageBox.Show("\"From\" must be before \"To\"");
				}
				else
				{
					// rez collects the body table rows; it is written only after the script block
					// closes, because each chart's JavaScript goes inside drawChart while its div
					// goes in the body.
					string rez="<tr style=\"width: 100%;\"><td>\r\n"+setpagelang("Distributie viteza masini",index_limbaj)+"\r\n</td><td></td></tr>\r\n";
					
					// CreateText overwrites any earlier grafvit.html and throws if the temp folder
					// does not exist.
					using(StreamWriter f = System.IO.File.CreateText(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"grafvit.html"))
					{
						f.Write("<html><head><title>"+setpagelang("REGIM VITEZA",index_limbaj)+" ("+parinte.DateTimeToStringMySQL(dela.Value)+"<-->"+parinte.DateTimeToStringMySQL(panala.Value)+")</title>");f.Flush();
						// Google API loader
						f.Write("<script type=\"text/javascript\" src=\"https://www.google.com/jsapi\"></script>\r\n");f.Flush();
						f.Write("<script type=\"text/javascript\">\r\n");f.Flush();
						f.Write("google.load(\"visualization\", \"1\", {packages:[\"corechart\"]});\r\n");f.Flush();
						f.Write("google.setOnLoadCallback(drawChart);\r\n");f.Flush();
						// drawChart is left open so the per-car loop can append statements to it;
						// it is closed after the loop.
						f.Write("function drawChart()\r\n{");f.Flush();
					
						for(int i=0;i<carlist.CheckedItems.Count;i++)
						{
							valoare1=0;
							// regvit is reset so each car's bands start empty; each row holds a
							// band index and a seconds total.
							regvit.Items.Clear();
							string v=carlist.CheckedItems[i].SubItems[0].Text;
							

							// denveh, the plate with dashes removed and lowercased, names the
							// JavaScript variables, the chart div and the log file.
							string denveh=v.Replace("-","").ToLower();
							DateTime aux;
							aux=dela.Value;
							string aux_date="\n";
							// An old_speed of "-1" means no previous valid sample is held;
							// old_date is that sample's full timestamp.
							string old_speed="-1";
							string old_date="";
							bool gasit=true;
							double time;
							// Steps one day at a time; comparing each day's midnight with panala
							// keeps the last day even when panala has a later time of day.
							while(DateTime.Parse(parinte.DateToStringMySQL(aux)+" 00:00:00")<=panala.Value)
							{
								// Logs are stored per day as date/year/month/day/plate.txt; a day
								// without a file is skipped.
								if((File.Exists(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"date"+System.IO.Path.DirectorySeparatorChar+aux.Year+System.IO.Path.DirectorySeparatorChar+aux.Month+System.IO.Path.DirectorySeparatorChar+aux.Day+System.IO.Path.DirectorySeparatorChar+v.Replace("-","").ToLower()+".txt")))
								{
									System.IO.StreamReader file_in=System.IO.File.OpenText(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"date"+System.IO.Path.DirectorySeparatorChar+aux.Year+System.IO.Path.DirectorySeparatorChar+aux.Month+System.IO.Path.DirectorySeparatorChar+aux.Day+System.IO.Path.DirectorySeparatorChar+v.Replace("-","").ToLower()+".txt");
									string s;
									while((s=file_in.ReadLine())!=null)
									{
										// Each line is tab-separated: words[1] is the time of day,
										// joined with the current day's date, and words[4] is the
										// speed.
										string[] words=s.Split ('\t');
										// Samples outside dela..panala are ignored, so the first
										// and last days count only their in-range part.
										if(parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(aux)+" "+words[1])>=dela.Value && parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(aux)+" "+words[1])<=panala.Value)
										{								
											// The first valid sample only seeds old_speed; a
											// negative or unparsable speed leaves nothing seeded.
											if(old_speed=="-1")
											{
												try
												{
													if(double.Parse(words[4])>=0)
													{
														old_speed=words[4];
														old_date=parinte.DateToStringMySQL(aux)+" "+words[1];
													}
												}
												catch
												{}
											}
											else
											{
												try
												{
													if(double.Parse(words[4])>=0)
													{
														time=parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(aux)+" "+words[1]).Subtract(parinte.StringMySQLToDateTime(old_date)).TotalSeconds;
														// Gaps of one second or less are not counted; the
														// sample simply becomes the new previous one.
														if(time>1)
														{
															if(double.Parse(words[4])==0 && double.Parse(old_speed)==0)
															{
																// When both ends of the gap are stopped, the seconds
																// go to valoare1 instead of a speed band.
																valoare1+=time;
															}
															else
															{
																// The band is the mean of the two speeds times 3.6,
																// the m/s to km/h factor, divided by 10; speeds 5
																// and 7 give floor(12*3.6/20)=floor(2.16)=2, shown
																// later as 20<>30.
																double interval=Math.Floor(((double.Parse(words[4])+double.Parse(old_speed))*3.6)/20);
																gasit=true;
																// Looks for an existing row with this band; gasit
																// stays true when none matches and a new row is
																// added.
																for(int j=0;j<regvit.Items.Count;j++)
																{
																	if(regvit.Items[j].SubItems[0].Text==interval.ToString())
																	{
																		regvit.Items[j].SubItems[1].Text=(int.Parse(regvit.Items[j].SubItems[1].Text)+time).ToString();
																		gasit=false;
																		break;
																	}
																}
																if(gasit==true)
																{
																	regvit.Items.Add(new ListViewItem(new string[]{interval.ToString(),time.ToString()}));
																}
															}
															old_speed=words[4];
															old_date=parinte.DateToStringMySQL(aux)+" "+words[1];
															
														}
														else
														{
															old_speed=words[4];
															old_date=parinte.DateToStringMySQL(aux)+" "+words[1];
														}
													}
													else
													{
														// A negative speed drops the previous sample, so the
														// next valid one starts a fresh pair instead of
														// spanning the gap.
														old_speed="-1";
														old_date="";
													}
												}
												catch
												{
													// A line whose time or speed fails to parse likewise
													// drops the previous sample.
													old_speed="-1";
													old_date="";
												}
											}
										}
									}
									file_in.Close();
								}
								else
								{
									aux_date+=parinte.DateToStringMySQL(aux)+"\n";
								}
								aux=aux.AddDays(1);
							}
							
							string aux1="";
							string aux2="";
							// Exchange sort by numeric band so the columns run from slowest to
							// fastest; band and seconds are swapped together.
							for(int i1=0;i1<regvit.Items.Count-1;i1++)
								for(int j=i1+1;j<regvit.Items.Count;j++)
									if( double.Parse(regvit.Items[i1].SubItems[0].Text)>double.Parse(regvit.Items[j].SubItems[0].Text))
									{
										aux1=regvit.Items[i1].SubItems[0].Text;
										aux2=regvit.Items[i1].SubItems[1].Text;
										regvit.Items[i1].SubItems[0].Text=regvit.Items[j].SubItems[0].Text;
										regvit.Items[i1].SubItems[1].Text=regvit.Items[j].SubItems[1].Text;
										regvit.Items[j].SubItems[0].Text=aux1;
										regvit.Items[j].SubItems[1].Text=aux2;
									}

							// A car with no counted intervals gets a text row instead of a chart.
							if(regvit.Items.Count>0)
							{
								f.Write("\r\n\tvar car_"+denveh+" = google.visualization.arrayToDataTable([\r\n['Interval viteza(Km/h)', 'Durata(s)', { role: 'style' }, { role: 'annotation' } ],");f.Flush();
								// One gradient colour per row, from green for the lowest band to
								// red for the highest.
								string[] sir=GetGradients(Color.Green,Color.Red,regvit.Items.Count);
								for(int j=0;j<regvit.Items.Count;j++)
								{
									// The label spans the band's 10 km/h: band 2 becomes 20<>30.
									string aux_interv=(int.Parse(regvit.Items[j].SubItems[0].Text)*10).ToString()+"<>"+(int.Parse(regvit.Items[j].SubItems[0].Text)*10+10).ToString();
									f.Write("['"+aux_interv+"', "+regvit.Items[j].SubItems[1].Text+", '"+sir[j]+"', '"+parinte.s_to_t(double.Parse(regvit.Items[j].SubItems[1].Text))+"' ],");
								}
								f.Write("\r\n\t]);\r\n\t");f.Flush();
								// The chart is drawn into the div chart_div_denveh, which rez adds
								// to the body.
								f.Write("var options = {\r\n\t\ttitle: '"+v+"',\r\n\t\thAxis: {title: 'Intervale viteza(Km/h)', titleTextStyle: {color: 'red'}},\r\n\t\tvAxis: {title: 'Durata(s)', titleTextStyle: {color: 'green'}}\r\n\t};\r\n\tvar chart_"+denveh+" = new google.visualization.ColumnChart(document.getElementById('chart_div_"+denveh+"'));\r\n\tchart_"+denveh+".draw(car_"+denveh+", options);");f.Flush();
		
								rez+="<tr style=\"width: 100%;\"><td>\r\n<div id=\"chart_div_"+denveh+"\" style=\"width: 100%; height: 500px;\"></div>\r\n</td><td></td></tr>\r\n";
							}
							else
							{
								rez+="<tr style=\"width: 100%;\"><td>\r\n"+setpagelang("Masina",index_limbaj)+" "+v+" "+setpagelang("nu are date pe intervalul ales",index_limbaj)+"\r\n</td><td></td></tr>\r\n";
							}
						}
						// Closes drawChart and the head; the body table then takes the rows
						// gathered in rez.
						f.Write("\r\n}\r\n</script>\r\n</head>\r\n<body>\r\n");f.Flush();
							
						f.Write("<table border=\"1\" style=\"width: 100%;\">\r\n");f.Flush();
						f.Write(rez);f.Flush();
						f.Write("</table>\r\n</body>\r\n</html>");f.Flush();
						f.Close();
					}

					// Opens the page with the program the shell associates with .html files.
					Process.Start(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"grafvit.html");
				}
			}
		}

		/// <summary>
		/// Acceleration report: regim_acceleratie returns, for one car and range, lines of value
		/// and seconds in its first element, which are grouped into bands one third of a unit wide.
		/// </summary>
		private void xpButton18_Click(object sender, System.EventArgs e)
		{
			if(carlist.CheckedItems.Count<1)
			{
				MessageBox.Show("There is no car checked!");
				return;
			}
			if(dela.Value>panala.Value)
			{
				MessageBox.Show("\"From\" must be before \"To\"");
				return;
			}
			
			string[] temp_sir=null;
			string[] temp_sir2=null;
			string rez="<tr style=\"width: 100%;\"><td>\r\n"+setpagelang("Distributie acceleratie masini",index_limbaj)+"\r\n</td><td></td></tr>\r\n";

			using(StreamWriter f = System.IO.File.CreateText(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"regacc2.html"))
			{
				f.Write("<html><head><title>"+setpagelang("REGIM ACCELERATIE",index_limbaj)+" ("+parinte.DateTimeToStringMySQL(dela.Value)+"<-->"+parinte.DateTimeToStringMySQL(panala.Value)+")</title>");f.Flush();
				// Google API loader
				f.Write("<script type=\"text/javascript\" src=\"https://www.google.com/jsapi\"></script>\r\n");f.Flush();
				f.Write("<script type=\"text/javascript\">\r\n");f.Flush();
				f.Write("google.load(\"visualization\", \"1\", {packages:[\"corechart\"]});\r\n");f.Flush();
				f.Write("google.setOnLoadCallback(drawChart);\r\n");f.Flush();
				f.Write("function drawChart()\r\n{");f.Flush();
				string denveh="";
				string nr_inmatr="";
				for(int i=0;i<carlist.CheckedItems.Count;i++)
				{
					regac.Items.Clear();
					denveh=carlist.CheckedItems[i].SubItems[0].Text.Replace("-","").ToLower();
					nr_inmatr=carlist.CheckedItems[i].SubItems[0].Text;
					temp_sir=regim_acceleratie(carlist.CheckedItems[i].SubItems[0].Text,parinte.DateTimeToStringMySQL(dela.Value), parinte.DateTimeToStringMySQL(panala.Value));
					// The first element is read as newline-separated lines of acceleration and
					// seconds separated by a tab; four characters or fewer counts as no data.
					if(temp_sir.Length!=0 && temp_sir[0].Length>4)
					{
						temp_sir2=temp_sir[0].Trim('\n').Split('\n');
						if(temp_sir2.Length!=0)
						{
							f.Write("\r\n\tvar car_"+denveh+" = google.visualization.arrayToDataTable([\r\n['Interval acceleratie', 'Durata', { role: 'style' }, { role: 'annotation' } ],");f.Flush();
								
							string[] sir1=GetGradients(Color.Green,Color.Red,10);
							
							// Only the first and last lines set the band range, so the lines are
							// taken as ordered by ascending acceleration.
							string[] aux=temp_sir2[0].Split('\t');
							string[] aux2=temp_sir2[temp_sir2.Length-1].Split('\t');
							// Values are scaled by 6 and bands are 2 scaled units wide with odd
							// edges, so zero sits mid-band. Example: first -0.5 gives min -3; last
							// 0.7 gives floor(4.2)+1=5; (5+3)/2=4 bands: [-0.5,-0.17),
							// [-0.17,0.17), [0.17,0.5), [0.5,0.83).
							double min=Math.Floor(double.Parse(aux[0])*6);
							if(Math.Floor(min/2)*2==min)
								min--;
							double max=Math.Floor(double.Parse(aux2[0])*6)+1;
							if(Math.Ceiling(max/2)*2==max)
								max++;
							regac.Items.Clear();
							// All bands are created up front with zero totals, so empty bands
							// still show as columns; column 0 holds the running seconds.
							for(int j=0;j<(max-min)/2;j++)
							{
								regac.Items.Add(new ListViewItem(new string[]{"0","0"}));
							}
							for(int j=0;j<temp_sir2.Length;j++)
							{
								string[] aux_sir=temp_sir2[j].Split('\t');
								// Band index is floor((floor(a*6)-min)/2); for a=0.7 with min -3:
								// val 4, floor(7/2)=3, the last band.
								double val=Math.Floor(double.Parse(aux_sir[0])*6);
								regac.Items[(int)Math.Floor((val-min)/2)].SubItems[0].Text=(double.Parse(aux_sir[1])+double.Parse(regac.Items[(int)Math.Floor((val-min)/2)].SubItems[0].Text)).ToString();
							}
							for(int j=0;j<regac.Items.Count;j++)
							{
								string clr="";
								// Colour follows the lower edge's distance from zero: edges ±1
								// take sir1[1], ±3 take sir1[2], up to sir1[9] at ±17; ±19 and
								// beyond also take sir1[9], so bands near zero are greenest.
								if((min+2*j)<=-19 || (min+2*j)>=19)
								{
									clr=sir1[9];
								}
								else if((min+2*j)<0)
								{
									clr=sir1[(int)((-1)*(min+2*j)+1)/2];
								}
								else
								{
									clr=sir1[(int)((min+2*j)+1)/2];
								}
								
								// Labels are half-open ranges in m/s2: scaled edges divided by 6
								// and rounded to two decimals.
								f.Write("['["+Math.Round((min+2*j)/6,2)+"<>"+Math.Round((min+2*j+2)/6,2)+")', "+regac.Items[j].SubItems[0].Text+", '"+clr+"', '"+parinte.s_to_t(double.Parse(regac.Items[j].SubItems[0].Text))+"' ],");
							}
							f.Write("\r\n\t]);\r\n\t");f.Flush();
							f.Write("var options = {\r\n\t\ttitle: '"+nr_inmatr+"',\r\n\t\thAxis: {title: 'Intervale acceleratie(m/s2)', titleTextStyle: {color: 'red'}},\r\n\t\tvAxis: {title: 'Durata(s)', titleTextStyle: {color: 'green'}}\r\n\t};\r\n\tvar chart_"+denveh+" = new google.visualization.ColumnChart(document.getElementById('chart_div_"+denveh+"'));\r\n\tchart_"+denveh+".draw(car_"+denveh+", options);");f.Flush();
							
							rez+="<tr style=\"width: 100%;\"><td>\r\n<div id=\"chart_div_"+denveh+"\" style=\"width: 100%; height: 500px;\"></div>\r\n</td><td></td></tr>\r\n";
						}
						else
						{
							rez+="<tr style=\"width: 100%;\"><td>\r\n"+setpagelang("Masina",index_limbaj)+" "+nr_inmatr+" "+setpagelang("nu are date pe intervalul ales",index_limbaj)+"\r\n</td><td></td></tr>\r\n";
						}
					}
					else
					{
						rez+="<tr style=\"width: 100%;\"><td>\r\n"+setpagelang("Masina",index_limbaj)+" "+nr_inmatr+" "+setpagelang("nu are date pe intervalul ales",index_limbaj)+"\r\n</td><td></td></tr>\r\n";
					}
				}
				f.Write("\r\n}\r\n</script>\r\n</head>\r\n<body>\r\n");f.Flush();
					
				f.Write("<table border=\"1\" style=\"width: 100%;\">\r\n");f.Flush();
				f.Write(rez);f.Flush();
				f.Write("</table>\r\n</body>\r\n</html>");f.Flush();
				f.Close();
			}
			
			Process.Start(Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"regacc2.html");
		}
	}
}
