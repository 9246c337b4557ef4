/*
 * Reads one tab-separated log file per day for a vehicle from date/<year>/<month>/<day>/<car>.txt
 * and walks consecutive samples inside a time window. For each pair of samples it books the
 * elapsed seconds as standstill when both speeds are zero, or else to an acceleration value and a
 * 10-unit speed band. regim_acceleratie adds these totals into the regac and regvit list views on
 * the form, sorts them and returns seven text blocks. raport_viteza repeats the speed part for
 * each checked car, builds an HTML table and can open a chart dialog. The button handler writes
 * that HTML to temp/vitt.html and shows it in a help2 window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
namespace SELNODEX
{
	public partial class Consum : System.Windows.Forms.Form
	{
		/// <summary>
		/// Scans every day from the date of dela up to panala for the given car, adding to whatever
		/// rows regac and regvit already hold. Returns seven strings whose rows are split by
		/// newlines and whose fields are split by tabs. [0] holds acceleration and seconds; [1],
		/// [2] and [3] hold percentages; [4] holds the four time totals; [5] holds the exponential
		/// sum; [6] holds the speed bands.
		/// </summary>
		internal string[] regim_acceleratie(string car,string dela,string panala)
		{
			string[] returneaza=new string[7];
			returneaza[0]="";
			returneaza[1]="";
			returneaza[2]="";
			returneaza[3]="";
			returneaza[4]="";
			returneaza[5]="";
			returneaza[6]="";
			double stationare=0;
			double tt=0;
			DateTime di;
			di=new DateTime();
			di=parinte.StringMySQLToDateTime(dela);
			// Collects the dates that have no log file. It is filled here but not returned.
			string lipsa="\n";
			// "-1" is the marker for having no previous valid sample; while it is set, the next
			// usable record only starts a new chain.
			string viteza="-1";
			string datay="";
			bool noua=true;
			double dist=0;
			// Each day is compared at its midnight, so the day that contains panala is still read.
			for(;parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(di)+" 00:00:00") <=parinte.StringMySQLToDateTime(panala);di=di.AddDays(1))
			{
				if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"date"+Path.DirectorySeparatorChar.ToString()+di.Year.ToString()+Path.DirectorySeparatorChar.ToString()+di.Month.ToString()+Path.DirectorySeparatorChar.ToString()+di.Day.ToString()+Path.DirectorySeparatorChar.ToString()+car.Replace("-","").ToLower()+".txt"))
				{      
					StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"date"+Path.DirectorySeparatorChar.ToString()+di.Year.ToString()+Path.DirectorySeparatorChar.ToString()+di.Month.ToString()+Path.DirectorySeparatorChar.ToString()+di.Day.ToString()+Path.DirectorySeparatorChar.ToString()+car.Replace("-","").ToLower()+".txt");
					string input;
					while ((input=sr.ReadLine())!=null)
					{
						string[] ch=input.Split('\t');
						// Column 1 is the time of day, joined to the file's date. Only records
						// between dela and panala inclusive are used.
						if(parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(di)+" "+ch[1])>=parinte.StringMySQLToDateTime(dela) && parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(di)+" "+ch[1])<=parinte.StringMySQLToDateTime(panala))
						{
							if(viteza=="-1")
							{
								try
								{
									// Column 4 is the speed. A negative value or a parse failure
									// does not start a chain.
									if(double.Parse(ch[4])>=0)
									{
										viteza=ch[4];
										datay=parinte.DateToStringMySQL(di)+" "+ch[1];
									}
								}
								catch{}
							}
							else
							{
								try
								{
									if(double.Parse(ch[4])>=0)
									{
										// The interval is the number of seconds since the previous
										// accepted sample, whose timestamp is kept in datay.
										dist=parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(di)+" "+ch[1]).Subtract(parinte.StringMySQLToDateTime(datay)).TotalSeconds;
										// If the interval is zero or negative, nothing is counted,
										// but the reference sample still moves forward.
										if(dist>0)
										{
											// Both ends are at zero speed, so the whole interval
											// counts as standstill and goes into no acceleration
											// or speed row.
											if(double.Parse(ch[4])==0 && double.Parse(viteza)==0)
											{
												stationare+=dist;
											}
											else
											{
												// For example, a speed of 5 then 7 over 4 seconds
												// gives (7-5)/4 = 0.5, rounded to two decimals.
												double acc=Math.Round((double.Parse(ch[4])-double.Parse(viteza))/(dist),2);
												// Takes the mean of both speeds times 3.6 and
												// divides it by 10 to get a band index; speeds 5 and
												// 7 give floor(12*3.6/20) = floor(2.16) = 2, which
												// is shown later as 20-30.
												double vit=Math.Floor((double.Parse(ch[4])+double.Parse(viteza))*3.6/20);
												// Uses the unrounded rate: e to the power of the
												// rate, minus 1, times 0.0002. A rate of 0.5 adds
												// (1.6487-1)*0.0002 ≈ 0.00013.
												tt+=(Math.Exp((double.Parse(ch[4])-double.Parse(viteza))/(dist))-1)*0.0002;
												noua=true;
												for(int j=0;j<regac.Items.Count;j++)
												{ 
												
													// Rows are matched on the exact text of the rounded
													// key, so each acceleration value has a single row
													// that holds its total seconds.
													if(regac.Items[j].SubItems[0].Text==acc.ToString())
													{
														regac.Items[j].SubItems[1].Text=(int.Parse(regac.Items[j].SubItems[1].Text)+dist).ToString();
														noua=false;
														break;
													}
												}
												if(noua)
												{
													regac.Items.Add(new ListViewItem(new string[] {acc.ToString(),dist.ToString()}));  
												}
												noua=true;
												for(int j=0;j<regvit.Items.Count;j++)
												{ 
												
													if(regvit.Items[j].SubItems[0].Text==vit.ToString())
													{
														regvit.Items[j].SubItems[1].Text=(int.Parse(regvit.Items[j].SubItems[1].Text)+dist).ToString();
														noua=false;
														break;
													}
												}
												if(noua)
												{
													regvit.Items.Add(new ListViewItem(new string[] {vit.ToString(),dist.ToString()}));  
												}
											}

											// The current sample becomes the reference for the
											// next interval.
											viteza=ch[4];

											datay=parinte.DateToStringMySQL(di)+" "+ch[1];
										}
										else
										{
											viteza=ch[4];

											datay=parinte.DateToStringMySQL(di)+" "+ch[1];
										}
									}
									else
									{
										// A negative speed breaks the chain, so no interval is
										// measured across it.
										viteza="-1";

										datay="";

									}
								}
								catch
								{
									// A record that cannot be parsed also breaks the chain.
									viteza="-1";
									datay="";
								}
							}
						}
					}
					sr.Close();
				}
				else
				{
					lipsa+=parinte.DateToStringMySQL(di)+"\n";
				}
			}
			#region sortare
			string schimb="";
			string schimb2="";
			double mi=0;
			double ma=0;
			double to=0;
			// An exchange sort puts the rows in ascending numeric order of the key. Both cell
			// texts are swapped, so each duration stays with its key.
			for(int i=0;i<regac.Items.Count-1;i++)
			{
				
				for(int j=i+1;j<regac.Items.Count;j++)
				{
				
					if(double.Parse(regac.Items[i].SubItems[0].Text)>double.Parse(regac.Items[j].SubItems[0].Text))
					{
						schimb=regac.Items[i].SubItems[0].Text;
						schimb2=regac.Items[i].SubItems[1].Text;

						regac.Items[i].SubItems[0].Text=regac.Items[j].SubItems[0].Text;
						regac.Items[i].SubItems[1].Text=regac.Items[j].SubItems[1].Text;

						regac.Items[j].SubItems[0].Text=schimb;
						regac.Items[j].SubItems[1].Text=schimb2;
					}
				}
			}
			for(int i=0;i<regvit.Items.Count-1;i++)
			{
				
				for(int j=i+1;j<regvit.Items.Count;j++)
				{
				
					if(double.Parse(regvit.Items[i].SubItems[0].Text)>double.Parse(regvit.Items[j].SubItems[0].Text))
					{
						schimb=regvit.Items[i].SubItems[0].Text;
						schimb2=regvit.Items[i].SubItems[1].Text;

						regvit.Items[i].SubItems[0].Text=regvit.Items[j].SubItems[0].Text;
						regvit.Items[i].SubItems[1].Text=regvit.Items[j].SubItems[1].Text;

						regvit.Items[j].SubItems[0].Text=schimb;
						regvit.Items[j].SubItems[1].Text=schimb2;
					}
				}
			}
			// ma gets the seconds at negative acceleration, mi the seconds at positive
			// acceleration, and to the seconds at exactly zero acceleration.
			for(int i=0;i<regac.Items.Count;i++)
			{
				if(double.Parse(regac.Items[i].SubItems[0].Text)<0)
				{
					ma+=double.Parse(regac.Items[i].SubItems[1].Text);
				}
				else
				{
					if(double.Parse(regac.Items[i].SubItems[0].Text)>0)
					{
						mi+=double.Parse(regac.Items[i].SubItems[1].Text);
					}
					else
					{
						to+=double.Parse(regac.Items[i].SubItems[1].Text);
					}
				}
			}
			for(int i=0;i<regac.Items.Count;i++)
			{
				returneaza[0]+="\n"+regac.Items[i].SubItems[0].Text+"\t"+regac.Items[i].SubItems[1].Text;
				if(regac.Items[i].SubItems[0].Text!="0")
				{
					// Each non-zero row is given as a percentage of all non-zero acceleration
					// time. For example, 30 s out of ma+mi = 120 s gives 25.
					returneaza[1]+="\n"+regac.Items[i].SubItems[0].Text+"\t"+Math.Round(double.Parse(regac.Items[i].SubItems[1].Text)*100/(ma+mi),2).ToString();	
				}
				if(double.Parse(regac.Items[i].SubItems[0].Text)>0)
				{
					// A positive row exists only when mi is above zero, because every booked
					// interval is longer than zero seconds, so this division always has a non-zero
					// divisor.
					returneaza[2]+="\n"+regac.Items[i].SubItems[0].Text+"\t"+Math.Round(double.Parse(regac.Items[i].SubItems[1].Text)*100/(mi),2).ToString();	
				}
				if(double.Parse(regac.Items[i].SubItems[0].Text)<0)
				{
					returneaza[3]+="\n"+regac.Items[i].SubItems[0].Text+"\t"+Math.Round(double.Parse(regac.Items[i].SubItems[1].Text)*100/(ma),2).ToString();	
				}
				
			}
			// The standstill total comes first, labelled "0", ahead of the speed bands.
			returneaza[6]="0"+"\t"+stationare.ToString();
			for(int i=0;i<regvit.Items.Count;i++)
			{
				// Band index n is shown as n*10 to n*10+10; index 3 becomes "30-40".
				string interval=(int.Parse(regvit.Items[i].SubItems[0].Text)*10).ToString()+"-"+(int.Parse(regvit.Items[i].SubItems[0].Text)*10+10).ToString();
				returneaza[6]+="\n"+interval+"\t"+regvit.Items[i].SubItems[1].Text;
			}
			returneaza[0]=returneaza[0].Trim('\n');
			returneaza[1]=returneaza[1].Trim('\n');
			returneaza[2]=returneaza[2].Trim('\n');
			returneaza[3]=returneaza[3].Trim('\n');
			returneaza[4]=ma.ToString()+"\t"+to.ToString()+"\t"+mi.ToString()+"\t"+stationare.ToString();
			returneaza[5]=(Math.Round(tt,2).ToString());
			returneaza[6]=returneaza[6].Trim('\n');
			#endregion
			return returneaza;
		}
		/// <summary>
		/// raport viteza
		/// </summary>
		/// <param name="tip">
		/// 1-afiseaza si graficul
		/// </param>
		internal string raport_viteza(int tip)
		{
			double stationare=0;
			string raport="<html><body><center><B>"+ setpagelang("Raport viteza",index_limbaj) +"</B><br>"+parinte.DateTimeToStringMySQL(dela.Value)+"<-->"+parinte.DateTimeToStringMySQL(panala.Value)+"</center>";
			#region detectare eroare
			if(carlist.CheckedItems.Count<1)
			{
				MessageBox.Show("There is no car checked!");
				return "-";
			}
			if(dela.Value>panala.Value)
			{
				MessageBox.Show("\"From\" must be before \"To\"");
				return "-";
			}
			#endregion
			for(int k=0;k<carlist.CheckedItems.Count;k++)
			{
				// The totals and the regvit rows are reset for each car, so every table covers
				// only that car.
				stationare=0;
				regvit.Items.Clear();
				string car=carlist.CheckedItems[k].SubItems[0].Text;
				raport+="<font color=\"#ff0000\"><B>"+car+"</B></font><br><table border='1'><tr><th><b>"+ setpagelang("Interval viteza",index_limbaj) +"</b></th><th><b>Secunde</b></th><th><b>"+ setpagelang("Durata",index_limbaj) +"</b></th></tr>";
				DateTime di;
				di=new DateTime();
				di=dela.Value;
				string lipsa="\n";
				string viteza="-1";
				string datay="";
				bool noua=true;
				double dist=0;
				// Unlike regim_acceleratie, the limits here come straight from the dela and panala
				// pickers.
				for(;DateTime.Parse(parinte.DateToStringMySQL(di)+" 00:00:00") <=panala.Value;di=di.AddDays(1))
				{
					if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"date"+Path.DirectorySeparatorChar.ToString()+di.Year.ToString()+Path.DirectorySeparatorChar.ToString()+di.Month.ToString()+Path.DirectorySeparatorChar.ToString()+di.Day.ToString()+Path.DirectorySeparatorChar.ToString()+car.Replace("-","").ToLower()+".txt"))
					{      
						StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"date"+Path.DirectorySeparatorChar.ToString()+di.Year.ToString()+Path.DirectorySeparatorChar.ToString()+di.Month.ToString()+Path.DirectorySeparatorChar.ToString()+di.Day.ToString()+Path.DirectorySeparatorChar.ToString()+car.Replace("-","").ToLower()+".txt");
						string input;
						while ((input=sr.ReadLine())!=null)
						{
							string[] ch=input.Split('\t');
							if(parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(di)+" "+ch[1])>=dela.Value && parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(di)+" "+ch[1])<=panala.Value)
							{
								if(viteza=="-1")
								{
									try
									{
										if(double.Parse(ch[4])>=0)
										{
											viteza=ch[4];
											datay=parinte.DateToStringMySQL(di)+ " "+ch[1];
										}
									}
									catch{}
								}
								else
								{
									try
									{
										if(double.Parse(ch[4])>=0)
										{
											dist=parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(di)+" "+ch[1]).Subtract(parinte.StringMySQLToDateTime(datay)).TotalSeconds;
											// Only gaps longer than one second are booked here,
											// while regim_acceleratie books any positive gap, so
											// the two can differ on the same data.
											if(dist>1)
											{
												if(double.Parse(ch[4])==0 && double.Parse(viteza)==0)
												{
													stationare+=dist;
												}
												else
												{
													double vit=Math.Floor((double.Parse(ch[4])+double.Parse(viteza))*3.6/20);
													noua=true;
													for(int j=0;j<regvit.Items.Count;j++)
													{ 
													
														if(regvit.Items[j].SubItems[0].Text==vit.ToString())
														{
															regvit.Items[j].SubItems[1].Text=(int.Parse(regvit.Items[j].SubItems[1].Text)+dist).ToString();
															noua=false;
															break;
														}
													}
													if(noua)
													{
														regvit.Items.Add(new ListViewItem(new string[] {vit.ToString(),dist.ToString()}));  
													}
												}
												viteza=ch[4];

												datay=parinte.DateToStringMySQL(di)+" "+ch[1];
											}
											else
											{
												viteza=ch[4];

												datay=parinte.DateToStringMySQL(di)+" "+ch[1];

											}
										}
										else
										{
											viteza="-1";

											datay="";
										}
									}
									catch
									{
										viteza="-1";
										datay="";
									}
								}
							}
						}
						sr.Close();
					}
					else
					{
						lipsa+=parinte.DateToStringMySQL(di)+"\n";
					}
				}
				#region sortare
				string schimb="";
				string schimb2="";
				for(int i=0;i<regvit.Items.Count-1;i++)
				{
				
					for(int j=i+1;j<regvit.Items.Count;j++)
					{
				
						if(double.Parse(regvit.Items[i].SubItems[0].Text)>double.Parse(regvit.Items[j].SubItems[0].Text))
						{
							schimb=regvit.Items[i].SubItems[0].Text;
							schimb2=regvit.Items[i].SubItems[1].Text;

							regvit.Items[i].SubItems[0].Text=regvit.Items[j].SubItems[0].Text;
							regvit.Items[i].SubItems[1].Text=regvit.Items[j].SubItems[1].Text;

							regvit.Items[j].SubItems[0].Text=schimb;
							regvit.Items[j].SubItems[1].Text=schimb2;
						}
					}
				}
				#endregion
				
				// The second column shows raw seconds, and the third shows the same value after
				// parinte.s_to_t turns it into a duration.
				raport+="<tr><td>"+ setpagelang("Stationare",index_limbaj) +"</td><td align=\"right\">"+stationare.ToString()+"</td><td align=\"right\">"+ parinte.s_to_t(stationare) +"</td></tr>";
				for(int i=0;i<regvit.Items.Count;i++)
				{
					string interval=(int.Parse(regvit.Items[i].SubItems[0].Text)*10).ToString()+"-"+(int.Parse(regvit.Items[i].SubItems[0].Text)*10+10).ToString();
					raport+="<tr><td>"+interval+"</td><td align=\"right\">"+regvit.Items[i].SubItems[1].Text+"</td><td align=\"right\">"+ parinte.s_to_t(double.Parse(regvit.Items[i].SubItems[1].Text))+"</td></tr>";
				}


				raport+="</table>";
				// A chart is drawn only when tip is 1 and the car has at least one speed band.
				if(tip==1 && regvit.Items.Count>0)
				{
					desen desenare=new desen();
					desenare.Text=carlist.CheckedItems[k].SubItems[0].Text;
					desenare.date_sursa=new ListView();
                    desenare.date_sursa.Columns.Add("Rang");
                    desenare.date_sursa.Columns.Add("Durata");
					// This placeholder row lines up with the origin point added at index 0 of
					// datedesen.
					desenare.date_sursa.Items.Add(new ListViewItem(new string[]{"-","-"}));
					// Row 0 holds the x values and row 1 holds the durations, with one extra
					// column for the (0,0) origin.
					desenare.datedesen=new double[2,regvit.Items.Count+1];
					desenare.datedesen[0,0]=0;
					desenare.datedesen[1,0]=0;
					for(int j=0;j<regvit.Items.Count;j++)
					{ 
						// Each band is plotted at its midpoint; index 2 gives x = 25.
						desenare.datedesen[0,j+1]=double.Parse(regvit.Items[j].SubItems[0].Text)*10+5;
						desenare.datedesen[1,j+1]=double.Parse(regvit.Items[j].SubItems[1].Text);


						desenare.date_sursa.Items.Add(new ListViewItem(new string[]{(int.Parse(regvit.Items[j].SubItems[0].Text)*10).ToString()+"-"+(int.Parse(regvit.Items[j].SubItems[0].Text)*10+10).ToString(),parinte.s_to_t(double.Parse(regvit.Items[j].SubItems[1].Text))}));
					}
					// The range is seeded with 1000000 as the minimum and -1000000 as the maximum.
					desenare.minmax=new double[,]{{1000000,1000000},{-1000000,-1000000}};
					desenare.sursa="normal";
					desenare.start_time="0";

					// Builds a single legend entry for the speed-duration series.
					GlacialComponents.Controls.GLItem glIt=new GlacialComponents.Controls.GLItem();
					GlacialComponents.Controls.GLSubItem gls=new GlacialComponents.Controls.GLSubItem();
					glIt.BackColor=System.Drawing.Color.White;
					glIt.ForeColor=System.Drawing.Color.Green;
					glIt.RowBorderColor=System.Drawing.Color.Black;
					glIt.RowBorderSize=0;
					gls.BackColor=System.Drawing.Color.Empty;
					gls.Checked=false;
					gls.ForceText=false;
					gls.ForeColor=System.Drawing.Color.Green;
					gls.ImageAlignment=System.Windows.Forms.HorizontalAlignment.Left;
					gls.ImageIndex=-1;
					gls.Text="Durata viteza";

					gls.Checked=true;
					glIt.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {gls});
					glIt.Text="Regim viteza";
					desenare.legenda.Items.AddRange(new GlacialComponents.Controls.GLItem[] {glIt});

					// This call is modal, so with several cars checked their charts open one after
					// another.
					desenare.ShowDialog();
				}
			}
			raport+="</body></html>";
			return raport;
		}
		private void xpButton14_Click(object sender, System.EventArgs e)
		{
			// Calling with 1 also opens a chart for each car while the report is built.
			string raport=raport_viteza(1);
			// A failed report is just "-", so any result of 20 characters or fewer is treated as
			// having nothing to show.
			if(raport.Length>20)
			{
				// Writes over the same temporary file on each click.
				StreamWriter sw=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"vitt.html");
				sw.Write(raport);
				sw.Flush();
				sw.Close();
				help2 ss=new help2();
				// The absolute path of the written file is passed to the web view as a file URI.
				ss.webView21.Source=new Uri(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"vitt.html");
				ss.Show();
			}

		}
	}
}
