/*
 * Handles string messages posted from the embedded WebView2 page. Each message is split on ';',
 * its first field picks a branch without regard to case, and the second field carries
 * comma-separated arguments. The route branches read per-day track files under date\Y\M\D, keep
 * the rows inside the time window, fold them into segments and pass the result as XML to runjava2.
 * The report branches write temp\raport.html and open it in a Form_ie. "doartraseu" and "traseu"
 * also store the selection in argumente_vizualizare, in the same "key=value&..." form that
 * show_events parses. "captura" opens a newpoint dialog filled from the message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace SELNODEX
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		  /// <summary>
		  /// Accepts a name only if it can be used as one file name: it must be non-empty and
		  /// contain none of the characters Path.GetInvalidFileNameChars reports, and those include
		  /// the directory separators. Callers test it before they build date\Y\M\D\name.txt or
		  /// consumuri\name.txt. A rejected name skips that file exactly as if the file did not
		  /// exist.
		  /// </summary>
		  private static bool nume_fisier_valid(string nume)
		  {
			  return nume.Length>0&&nume.IndexOfAny(Path.GetInvalidFileNameChars())<0;
		  }

		  /// <summary>
		  /// Runs each time the page posts a message. The branches are separate ifs keyed on
		  /// different words, so at most one runs per message, and an unknown keyword does nothing.
		  /// Every branch except "pozitie" reads argum[1], so a message without a ';' makes them
		  /// throw IndexOutOfRangeException.
		  /// </summary>
		  private void receptiemesaj(object sender, CoreWebView2WebMessageReceivedEventArgs args)
		  {
			  string raspuns = args.TryGetWebMessageAsString();
			  // Only the first two ';' fields are read, so argument text after a further ';' is
			  // dropped.
			  string[] argum=raspuns.Split(';');

			  if (argum[0].ToLower()=="pozitie")
			  {
				  runjava2("undee","");
			  }
			  
			  // Builds a simplified route for one vehicle. Argument 0 is the start, 1 the end
			  // (both in the '~'/'_' encoding) and 2 the vehicle id. The output is a list of
			  // Firma0 lat/lon points, the corners left after rows lying along a straight stretch
			  // are merged.
			  if (argum[0].ToLower()=="doartraseu")
			  {
				  string[] argumente=argum[1].Split(',');
				  // Stores the selection in the form show_events parses, so a later event display
				  // uses this interval and vehicle.
				  argumente_vizualizare="dela="+argumente[0]+"&panala="+argumente[1]+"&nr_masina="+argumente[2];
				  // The '~' becomes a space and each '_' a colon, so a value ending in "~08_30_00"
				  // parses with the time 08:30:00. A malformed value throws here, outside any try.
				  DateTime da0=DateTime.Parse(argumente[0].Replace("~"," ").Replace("_",":"));
				  DateTime da1=DateTime.Parse(argumente[1].Replace("~"," ").Replace("_",":"));
				  // da2 is a fixed reference moment. Every diferenta and time value below is a
				  // count of seconds since it, so times from different days compare as plain
				  // numbers.
				  DateTime da2=new DateTime(2004,1,1,0,0,0);

				  // Rows count only when their raw lat and lon columns parse as integers inside
				  // these ranges. A non-integer column makes int.Parse throw in the row filter.
				  double Xmin=-90000000;
				  double Xmax=90000000;
				  double Ymin=-180000000;
				  double Ymax=180000000;

				  string id_masina=argumente[2];

				  string raspuns2="<Data><Firme>";
			
				  DateTime da=new DateTime(0);
				  da=da0;
				  TimeSpan tsp0=da1.Subtract(da0);
				  // diferenta0 matters only through the "> 900" tests below. In a window of 900
				  // seconds or less, rows with a zero column 4 are never treated as idle time and
				  // a segment is never extended, so each row after the second closes a segment.
				  double diferenta0=tsp0.TotalSeconds;//durata interval
				  TimeSpan tsp1=da0.Subtract(da2);
				  double diferenta1=tsp1.TotalSeconds;//timp de la start pana la inceputul interval
				  TimeSpan tsp2=da1.Subtract(da2);
				  double diferenta2=tsp2.TotalSeconds;//timp de la start pana la sfarsitul interval

				  // State of the segment builder: 0 before the first row in the window, 1 once a
				  // start point is held, 2 once both a start and an end point are held. In this
				  // branch it only ever moves up.
				  int contorincepere=0;

				  // Start-point fields, with -1 meaning not yet set. Only the lat/lon pair reaches
				  // the XML; the day, time and numeric fields are carried along when points shift.
				  double xinceputtraseu=-1;
				  double yinceputtraseu=-1;
				  string ziinceputtraseu="";
				  string oainceputtraseu="";
				  double timestart=0;
				  double viteza=0;
				  double nspatii=0;

				  // End-point fields, filled when state 2 is reached. nspatii2 holds the seconds
				  // from the end point to the latest following row whose column 4 is zero.
				  double xsfarsittraseu=-1;
				  double ysfarsittraseu=-1;
				  string zisfarsittraseu="";
				  string oasfarsittraseu="";
				  double timpoprit=0;
				  double viteza2=0;
				  double nspatii2=0;

				  // Walks the calendar days from the start day to the end day inclusive. The day's
				  // midnight is compared with the end, so an end during a day still visits that
				  // day. Days with no folder or no vehicle file are skipped.
				  while (DateTime.Parse(DateToStringMySQL(da)+" 00:00:00")<=da1)
				  {

					  if (Directory.Exists(Directory.GetCurrentDirectory()+@"\date\"+da.Year.ToString()+@"\"+da.Month.ToString()+@"\"+da.Day.ToString()))
					  {
						  // The track file name is the vehicle id with dashes removed and in lower
						  // case, so "A-1" reads a1.txt.
						  if (nume_fisier_valid(id_masina.Replace("-","").ToLower())&&File.Exists(Directory.GetCurrentDirectory()+@"\date\"+da.Year.ToString()+@"\"+da.Month.ToString()+@"\"+da.Day.ToString()+@"\"+id_masina.Replace("-","").ToLower()+".txt"))
						  {
							  StreamReader reader=File.OpenText(Directory.GetCurrentDirectory()+@"\date\"+da.Year.ToString()+@"\"+da.Month.ToString()+@"\"+da.Day.ToString()+@"\"+id_masina.Replace("-","").ToLower()+".txt");
							  string line=null;

							  while((line=reader.ReadLine())!=null)
							  {
  
								  // Rows are tab-separated: column 1 is the time of day, columns 2
								  // and 3 the raw lat and lon (converted with ll_s), columns 4 and
								  // 5 numbers. Column 5 may carry a '~' and further text, which is
								  // dropped.
								  string[] timp=line.Split('\t');
      
								  // A row is kept when its day and time fall in [da0, da1], both
								  // ends inclusive, and its raw coordinates lie within the bounds.
								  if ((DateTime.Parse(DateToStringMySQL(da)+" "+timp[1])>=da0)&&(DateTime.Parse(DateToStringMySQL(da)+" "+timp[1])<=da1)&&(Xmin<=int.Parse(timp[2]))&&(Xmax>=int.Parse(timp[2]))&&(Ymin<=int.Parse(timp[3]))&&(Ymax>=int.Parse(timp[3])))
								  {

									  switch (contorincepere)
									  {
										  // The first kept row opens the route. Its point becomes
										  // the start, and diferenta1 moves from the window start
										  // to this row's time.
										  case 0:
										  {	
											  xinceputtraseu=ll_s(timp[2]);
											  yinceputtraseu=ll_s(timp[3]);
											  ziinceputtraseu=DateToStringMySQL(da);
											  oainceputtraseu=timp[1];
											  diferenta1=(DateTime.Parse(DateToStringMySQL(da)+" "+timp[1])).Subtract(da2).TotalSeconds;//timp de la start pana la inceputul traseu
											  timestart=double.Parse(timp[4]);
											  // Only the text before the first '~' is parsed, and
											  // only when that '~' is not the first character.
											  viteza=(timp[5].IndexOf("~")>0)?double.Parse(timp[5].Substring(0,timp[5].IndexOf("~"))):double.Parse(timp[5]);
											  nspatii=0;
        
											  contorincepere=1;
											  break;
										  }
										  // In a window longer than 900 seconds, rows whose column
										  // 4 is zero only set nspatii to the seconds from the
										  // start point to that row, so idling at the start does
										  // not create an end point. The first other row becomes
										  // the end point and moves the state to 2.
										  case 1:
										  {	
											  double xtstart=ll_s(timp[2]);
											  double ytstart=ll_s(timp[3]);
											  string zitstart=DateToStringMySQL(da);
											  string oatstart=timp[1];
											  double dtstart=(DateTime.Parse(DateToStringMySQL(da)+" "+timp[1])).Subtract(da2).TotalSeconds;
											  double timptstart=double.Parse(timp[4]);
											  double vitteztstart=double.Parse(timp[5].IndexOf("~")>0?(timp[5].Substring(0,timp[5].IndexOf("~"))):timp[5]);

											  if ((timptstart==0)&&(diferenta0>900))
											  {
												  nspatii=dtstart-diferenta1;
											  }
											  else
											  {
												  xsfarsittraseu=xtstart;
												  ysfarsittraseu=ytstart;
												  zisfarsittraseu=zitstart;
												  oasfarsittraseu=oatstart;;
												  diferenta2=dtstart;
												  timpoprit=timptstart;
												  viteza2=vitteztstart;

												  contorincepere=2;
											  }
											  break;
										  }
										  // Each further row either stretches the current
										  // start–end line or closes it. Zero rows in long windows
										  // only refresh nspatii2.
										  case 2:
										  {	
											  double xtopr=ll_s(timp[2]);
											  double ytopr=ll_s(timp[3]);
											  string ztopr=DateToStringMySQL(da);
											  string otopr=timp[1];
											  double dtopr=(DateTime.Parse(DateToStringMySQL(da)+" "+timp[1])).Subtract(da2).TotalSeconds;
											  double timptopr=double.Parse(timp[4]);
											  double vitteztopr=double.Parse(timp[5].IndexOf("~")>0?(timp[5].Substring(0,timp[5].IndexOf("~"))):(timp[5]));

											  if ((timptopr==0)&&(diferenta0>900))
											  {
												  nspatii2=dtopr-diferenta2;
											  }
											  else
											  {
												  // a·x + b·y + c = 0 is the line through the start
												  // and end points: a = Δy, b = −Δx, and c is chosen
												  // so the start satisfies it. dprog is the new
												  // point's perpendicular distance from that line,
												  // dinceput its distance from the start, and arac (by
												  // Pythagoras) how far along the line it projects.
												  // Example: start (0,0), end (10,0) and new point
												  // (20,1) give a=0, b=−10, c=0, dprog=1,
												  // dinceput≈20.02 and arac=20.
												  double a=ysfarsittraseu-yinceputtraseu;
												  double b=-(xsfarsittraseu-xinceputtraseu);
												  double c=yinceputtraseu*(xsfarsittraseu-xinceputtraseu)-xinceputtraseu*(ysfarsittraseu-yinceputtraseu);
												  double dprog=Math.Abs(a*xtopr+b*ytopr+c)/Math.Sqrt(a*a+b*b);
												  double dinceput=Math.Sqrt((xtopr-xinceputtraseu)*(xtopr-xinceputtraseu)+(ytopr-yinceputtraseu)*(ytopr-yinceputtraseu));
												  double arac=Math.Sqrt(dinceput*dinceput-dprog*dprog);

												  // The segment is extended when the new point is
												  // within abatere_limita of the line, the end point
												  // was idle no longer than stationare_limita, the
												  // point projects beyond the current end (line length
												  // below arac) and the window exceeds 900 seconds. In
												  // the example the length 10 < 20, so with
												  // abatere_limita of at least 1 the end moves to
												  // (20,1). When start and end coincide, a and b are
												  // 0, dprog is NaN, every comparison is false, and
												  // the segment closes.
												  if ((dprog<=abatere_limita)&&(nspatii2<=stationare_limita)&&(Math.Sqrt(a*a+b*b)<arac)&&(diferenta0>900))
												  {
													  xsfarsittraseu=xtopr;
													  ysfarsittraseu=ytopr;
													  zisfarsittraseu=ztopr;
													  oasfarsittraseu=otopr;;
													  diferenta2=dtopr;
													  timpoprit=timptopr;
													  viteza2=vitteztopr;
													  nspatii2=0;

												  }
												  else
												  {
													  // Closing a segment writes only its start. The old
													  // end becomes the new start and the new row the new
													  // end, so consecutive segments share points and each
													  // corner is written once.
													  raspuns2=raspuns2+"<Firma0><lat>"+xinceputtraseu.ToString()+"</lat><lon>"+yinceputtraseu.ToString()+"</lon></Firma0>";
													  xinceputtraseu=xsfarsittraseu;
													  yinceputtraseu=ysfarsittraseu;
													  ziinceputtraseu=zisfarsittraseu;
													  oainceputtraseu=oasfarsittraseu;;
													  diferenta1=diferenta2;
													  nspatii=nspatii2;
													  timestart=timpoprit;
													  viteza=viteza2;

													  xsfarsittraseu=xtopr;
													  ysfarsittraseu=ytopr;
													  zisfarsittraseu=ztopr;
													  oasfarsittraseu=otopr;;
													  diferenta2=dtopr;
													  timpoprit=timptopr;
													  viteza2=vitteztopr;
													  nspatii2=0;
												  }
											  }
											  break;
										  }
									  }
								  }
							  }
							  reader.Close();
						  }
					  }
					  // AddDays keeps da0's time of day, which is why the loop test rebuilds
					  // midnight from the date.
					  da=da.AddDays(1);
				  }
				  // Writes the points still held: state 1 gives one point, state 2 the start and
				  // the end. With no rows in the window, the XML holds an empty Firme list.
				  switch (contorincepere)
				  {
					  case 1:
					  {
						  raspuns2=raspuns2+"<Firma0><lat>"+xinceputtraseu.ToString()+"</lat><lon>"+yinceputtraseu.ToString()+"</lon></Firma0>";
						  break;
					  }
					  case 2:
					  {
						  raspuns2=raspuns2+"<Firma0><lat>"+xinceputtraseu.ToString()+"</lat><lon>"+yinceputtraseu.ToString()+"</lon></Firma0>";
						  raspuns2=raspuns2+"<Firma0><lat>"+xsfarsittraseu.ToString()+"</lat><lon>"+ysfarsittraseu.ToString()+"</lon></Firma0>";
						  break;
					
					  }
				  }

				  raspuns2=raspuns2+"</Firme></Data>";
				  // The finished XML goes to runjava2 under "traseu_local". Any exception from
				  // that call is shown with code 103 and does not leave the handler.
				  try
				  {
					  runjava2("traseu_local",raspuns2);
				  }
				  catch (Exception w2)
				  {
					  MessageBox.Show("Error 103.\r\n"+w2.ToString());
				  }
			  }
			  // Route search for one or many vehicles. Arguments: 0 start, 1 end, 2 host, 3 group,
			  // 4 subgroup, 5 vehicle, 6 user. The vehicle list comes from the server, and each
			  // listed vehicle gets Firma4, Firma5 or Firma6 records carrying time, speed,
			  // duration, name and position.
			  if (argum[0].ToLower()=="traseu")
			  {
				  string[] argumente=argum[1].Split(',');
				  // The same selection string show_events expects, here with group, subgroup and
				  // user added.
				  argumente_vizualizare="dela="+argumente[0]+"&panala="+argumente[1]+"&nr_masina="+argumente[5]+"&Id_grup="+argumente[3]+"&Id_subgrup="+argumente[4]+"&Id_user="+argumente[6];
				  DateTime da0=DateTime.Parse(argumente[0].Replace("~"," ").Replace("_",":"));
				  DateTime da1=DateTime.Parse(argumente[1].Replace("~"," ").Replace("_",":"));
				  DateTime da2=new DateTime(2004,1,1,0,0,0);

				  double Xmin=-90000000;
				  double Xmax=90000000;
				  double Ymin=-180000000;
				  double Ymax=180000000;

				  string masinauser=argumente[6];
				  string masinagrup=argumente[3];
				  string masinasubgrup=argumente[4];
				  string id_masina=argumente[5];
				  // contorstatii is the number of rows in the window for one vehicle on one day,
				  // and segment merging below needs it above 1500. It stays 100000, so merging is
				  // allowed, when the id has one character or less, when start and end fall on
				  // different days, or when that day's file is missing. Example: a day with 800
				  // kept rows gives 800, so every non-idle row closes a segment.
				  int contorstatii=100000;
				  if ((id_masina.Length>1)&&(DateToStringMySQL(da0)==DateToStringMySQL(da1)))
				  {
					  if (nume_fisier_valid(id_masina.Replace("-","").ToLower())&&File.Exists(Directory.GetCurrentDirectory()+@"\date\"+da0.Year.ToString()+@"\"+da0.Month.ToString()+@"\"+da0.Day.ToString()+@"\"+id_masina.Replace("-","").ToLower()+".txt"))
					  {
						  contorstatii=0;
						  StreamReader reader=File.OpenText(Directory.GetCurrentDirectory()+@"\date\"+da0.Year.ToString()+@"\"+da0.Month.ToString()+@"\"+da0.Day.ToString()+@"\"+id_masina.Replace("-","").ToLower()+".txt");
						  string line=null;

						  while((line=reader.ReadLine())!=null)
						  {
  
							  string[] timp=line.Split('\t');
							  if ((DateTime.Parse(DateToStringMySQL(da0)+" "+timp[1])>=da0)&&(DateTime.Parse(DateToStringMySQL(da0)+" "+timp[1])<=da1)&&(Xmin<=int.Parse(timp[2]))&&(Xmax>=int.Parse(timp[2]))&&(Ymin<=int.Parse(timp[3]))&&(Ymax>=int.Parse(timp[3])))
							  {
								  contorstatii++;
							  }
						  }
						  reader.Close();
					  }
				  }
				
				  // Downloads the vehicle list to temp\masini.txt and reads it through container2
				  // as plain text. The text between "<body>" and "</body>" is kept, "<>" becomes a
				  // tab and "<br>" a line break, giving lines of the form "display name<TAB>file
				  // key". A response without "</body>" makes Substring throw.
				  System.Net.WebClient myClient=new System.Net.WebClient();
				  myClient.DownloadFile("http://"+argumente[2]+"/gps/voiture.php?Id_user="+masinauser+"&Id_grup="+masinagrup+"&Id_subgrup="+masinasubgrup+"&nr_masina="+id_masina,Directory.GetCurrentDirectory()+@"\temp\masini.txt");
				  this.container2.LoadFile(Directory.GetCurrentDirectory()+@"\temp\masini.txt",RichTextBoxStreamType.PlainText);
				  string captura=this.container2.Text.Substring(this.container2.Text.IndexOf("<body>")+6);
				  captura=captura.Substring(0,captura.IndexOf("</body>")).Replace("<>","\t").Replace("<br>","\n");
				  string[] linii_captura=captura.Split('\n');
				  
				  string raspuns2="<Data><Firme>";
				  // Every line is visited, including an empty one after the last "<br>". That line
				  // fails nume_fisier_valid on each day, stays in state 0 and writes nothing.
				  for (int j=0;j<linii_captura.Length;j++)
				  {
					  // All route state is reset for each vehicle, so diferenta1 and diferenta2
					  // restart at the window start and end each time.
					  DateTime da=new DateTime(0);
					  da=da0;
					  TimeSpan tsp0=da1.Subtract(da0);
					  double diferenta0=tsp0.TotalSeconds;//durata interval
					  TimeSpan tsp1=da0.Subtract(da2);
					  double diferenta1=tsp1.TotalSeconds;//timp de la start pana la inceputul interval
					  TimeSpan tsp2=da1.Subtract(da2);
					  double diferenta2=tsp2.TotalSeconds;//timp de la start pana la sfarsitul interval
		
					  int contorincepere=0;

					  double xinceputtraseu=-1;
					  double yinceputtraseu=-1;
					  string ziinceputtraseu="";
					  string oainceputtraseu="";
					  double timestart=0;
					  double viteza=0;
					  double nspatii=0;

					  double xsfarsittraseu=-1;
					  double ysfarsittraseu=-1;
					  string zisfarsittraseu="";
					  string oasfarsittraseu="";
					  double timpoprit=0;
					  double viteza2=0;
					  double nspatii2=0;

					  while (DateTime.Parse(DateToStringMySQL(da)+" 00:00:00")<=da1)
					  {

						  if (Directory.Exists(Directory.GetCurrentDirectory()+@"\date\"+da.Year.ToString()+@"\"+da.Month.ToString()+@"\"+da.Day.ToString()))
						  {
							  // The file key is the text after the first tab of the list line.
							  // Unlike in doartraseu, it is used as given, with no dash removal or
							  // lower-casing.
							  if (nume_fisier_valid(linii_captura[j].Substring(linii_captura[j].IndexOf('\t')+1))&&File.Exists(Directory.GetCurrentDirectory()+@"\date\"+da.Year.ToString()+@"\"+da.Month.ToString()+@"\"+da.Day.ToString()+@"\"+linii_captura[j].Substring(linii_captura[j].IndexOf('\t')+1)+".txt"))
							  {
								  StreamReader reader=File.OpenText(Directory.GetCurrentDirectory()+@"\date\"+da.Year.ToString()+@"\"+da.Month.ToString()+@"\"+da.Day.ToString()+@"\"+linii_captura[j].Substring(linii_captura[j].IndexOf('\t')+1)+".txt");
								  string line=null;

								  while((line=reader.ReadLine())!=null)
								  {
  
									  string[] timp=line.Split('\t');
      
									  if ((DateTime.Parse(DateToStringMySQL(da)+" "+timp[1])>=da0)&&(DateTime.Parse(DateToStringMySQL(da)+" "+timp[1])<=da1)&&(Xmin<=int.Parse(timp[2]))&&(Xmax>=int.Parse(timp[2]))&&(Ymin<=int.Parse(timp[3]))&&(Ymax>=int.Parse(timp[3])))
									  {

										  switch (contorincepere)
										  {
											  case 0:
											  {	
												  xinceputtraseu=ll_s(timp[2]);
												  yinceputtraseu=ll_s(timp[3]);
												  ziinceputtraseu=DateToStringMySQL(da);
												  oainceputtraseu=timp[1];
												  diferenta1=(DateTime.Parse(DateToStringMySQL(da)+" "+timp[1])).Subtract(da2).TotalSeconds;//timp de la start pana la inceputul traseu
												  timestart=double.Parse(timp[4]);
												  viteza=(timp[5].IndexOf("~")>0)?double.Parse(timp[5].Substring(0,timp[5].IndexOf("~"))):double.Parse(timp[5]);
												  nspatii=0;
        
												  contorincepere=1;
												  break;
											  }
											  case 1:
											  {	
												  double xtstart=ll_s(timp[2]);
												  double ytstart=ll_s(timp[3]);
												  string zitstart=DateToStringMySQL(da);
												  string oatstart=timp[1];
												  double dtstart=(DateTime.Parse(DateToStringMySQL(da)+" "+timp[1])).Subtract(da2).TotalSeconds;
												  double timptstart=double.Parse(timp[4]);
												  double vitteztstart=double.Parse(timp[5].IndexOf("~")>0?(timp[5].Substring(0,timp[5].IndexOf("~"))):timp[5]);

												  if ((timptstart==0)&&(diferenta0>900))
												  {
													  nspatii=dtstart-diferenta1;
												  }
												  else
												  {
													  xsfarsittraseu=xtstart;
													  ysfarsittraseu=ytstart;
													  zisfarsittraseu=zitstart;
													  oasfarsittraseu=oatstart;;
													  diferenta2=dtstart;
													  timpoprit=timptstart;
													  viteza2=vitteztstart;

													  contorincepere=2;
												  }
												  break;
											  }
											  case 2:
											  {	
												  double xtopr=ll_s(timp[2]);
												  double ytopr=ll_s(timp[3]);
												  string ztopr=DateToStringMySQL(da);
												  string otopr=timp[1];
												  double dtopr=(DateTime.Parse(DateToStringMySQL(da)+" "+timp[1])).Subtract(da2).TotalSeconds;
												  double timptopr=double.Parse(timp[4]);
												  double vitteztopr=double.Parse(timp[5].IndexOf("~")>0?(timp[5].Substring(0,timp[5].IndexOf("~"))):(timp[5]));

												  if ((timptopr==0)&&(diferenta0>900))
												  {
													  nspatii2=dtopr-diferenta2;
												  }
												  else
												  {
													  double a=ysfarsittraseu-yinceputtraseu;
													  double b=-(xsfarsittraseu-xinceputtraseu);
													  double c=yinceputtraseu*(xsfarsittraseu-xinceputtraseu)-xinceputtraseu*(ysfarsittraseu-yinceputtraseu);
													  double dprog=Math.Abs(a*xtopr+b*ytopr+c)/Math.Sqrt(a*a+b*b);
													  double dinceput=Math.Sqrt((xtopr-xinceputtraseu)*(xtopr-xinceputtraseu)+(ytopr-yinceputtraseu)*(ytopr-yinceputtraseu));
													  double arac=Math.Sqrt(dinceput*dinceput-dprog*dprog);

													  // Same merge rule as in doartraseu, with the added
													  // requirement that contorstatii exceed 1500.
													  if ((dprog<=abatere_limita)&&(nspatii2<=stationare_limita)&&(Math.Sqrt(a*a+b*b)<arac)&&(diferenta0>900)&&(contorstatii>1500))
													  {
														  xsfarsittraseu=xtopr;
														  ysfarsittraseu=ytopr;
														  zisfarsittraseu=ztopr;
														  oasfarsittraseu=otopr;;
														  diferenta2=dtopr;
														  timpoprit=timptopr;
														  viteza2=vitteztopr;
														  nspatii2=0;

													  }
													  else
													  {
														  // A closed segment's start is written according to
														  // its idle time. nspatii above stationare_limita
														  // gives Firma5 and a shorter positive idle time
														  // gives Firma6, both with speed 0. No idle time
														  // gives Firma4, with the column-4 value held in
														  // timestart as its speed. For example, with
														  // stationare_limita at 300, idle times of 420 and 60
														  // give Firma5 and Firma6. The time element is
														  // seconds since da2, Nume is the display name before
														  // the tab, and X and Y are fixed at 0.
														  if (nspatii>0)
														  {
															  if (nspatii>stationare_limita)
															  {
																  raspuns2=raspuns2+"<Firma5><time>"+diferenta1.ToString()+"</time><viteza>0</viteza><durata>"+nspatii.ToString()+"</durata><Nume>"+linii_captura[j].Substring(0,linii_captura[j].IndexOf('\t'))+"</Nume><zi>"+ziinceputtraseu+"</zi><ora>"+oainceputtraseu+"</ora><X>0</X><Y>0</Y><lat>"+xinceputtraseu.ToString()+"</lat><lon>"+yinceputtraseu.ToString()+"</lon></Firma5>";
															  }
															  else
															  {
																  raspuns2=raspuns2+"<Firma6><time>"+diferenta1.ToString()+"</time><viteza>0</viteza><durata>"+nspatii.ToString()+"</durata><Nume>"+linii_captura[j].Substring(0,linii_captura[j].IndexOf('\t'))+"</Nume><zi>"+ziinceputtraseu+"</zi><ora>"+oainceputtraseu+"</ora><X>0</X><Y>0</Y><lat>"+xinceputtraseu.ToString()+"</lat><lon>"+yinceputtraseu.ToString()+"</lon></Firma6>";
															  }
														  }
														  else
														  {
															  raspuns2=raspuns2+"<Firma4><time>"+diferenta1.ToString()+"</time><viteza>"+timestart.ToString()+"</viteza><durata>"+nspatii.ToString()+"</durata><Nume>"+linii_captura[j].Substring(0,linii_captura[j].IndexOf('\t'))+"</Nume><zi>"+ziinceputtraseu+"</zi><ora>"+oainceputtraseu+"</ora><X>0</X><Y>0</Y><lat>"+xinceputtraseu.ToString()+"</lat><lon>"+yinceputtraseu.ToString()+"</lon></Firma4>";
														  }
														  xinceputtraseu=xsfarsittraseu;
														  yinceputtraseu=ysfarsittraseu;
														  ziinceputtraseu=zisfarsittraseu;
														  oainceputtraseu=oasfarsittraseu;;
														  diferenta1=diferenta2;
														  nspatii=nspatii2;
														  timestart=timpoprit;
														  viteza=viteza2;

														  xsfarsittraseu=xtopr;
														  ysfarsittraseu=ytopr;
														  zisfarsittraseu=ztopr;
														  oasfarsittraseu=otopr;;
														  diferenta2=dtopr;
														  timpoprit=timptopr;
														  viteza2=vitteztopr;
														  nspatii2=0;
													  }
												  }
												  break;
											  }
										  }
									  }
								  }
								  reader.Close();
							  }
						  }
						  da=da.AddDays(1);
					  }
					  // After the last day, a held start is written by the same Firma4/5/6 rule.
					  // In state 2 the end point follows, classified by nspatii2 and stamped with
					  // diferenta2 and the end row's column-4 value.
					  if (contorincepere==1)
					  {
						  if (nspatii>0)
						  {
							  if (nspatii>stationare_limita)
							  {
								  raspuns2=raspuns2+"<Firma5><time>"+diferenta1.ToString()+"</time><viteza>0</viteza><durata>"+nspatii.ToString()+"</durata><Nume>"+linii_captura[j].Substring(0,linii_captura[j].IndexOf('\t'))+"</Nume><zi>"+ziinceputtraseu+"</zi><ora>"+oainceputtraseu+"</ora><X>0</X><Y>0</Y><lat>"+xinceputtraseu.ToString()+"</lat><lon>"+yinceputtraseu.ToString()+"</lon></Firma5>";
							  }
							  else
							  {
								  raspuns2=raspuns2+"<Firma6><time>"+diferenta1.ToString()+"</time><viteza>0</viteza><durata>"+nspatii.ToString()+"</durata><Nume>"+linii_captura[j].Substring(0,linii_captura[j].IndexOf('\t'))+"</Nume><zi>"+ziinceputtraseu+"</zi><ora>"+oainceputtraseu+"</ora><X>0</X><Y>0</Y><lat>"+xinceputtraseu.ToString()+"</lat><lon>"+yinceputtraseu.ToString()+"</lon></Firma6>";
							  }
						  }
						  else
						  {
							  raspuns2=raspuns2+"<Firma4><time>"+diferenta1.ToString()+"</time><viteza>"+timestart.ToString()+"</viteza><durata>"+nspatii.ToString()+"</durata><Nume>"+linii_captura[j].Substring(0,linii_captura[j].IndexOf('\t'))+"</Nume><zi>"+ziinceputtraseu+"</zi><ora>"+oainceputtraseu+"</ora><X>0</X><Y>0</Y><lat>"+xinceputtraseu.ToString()+"</lat><lon>"+yinceputtraseu.ToString()+"</lon></Firma4>";
						  }
					  }
					  if (contorincepere==2)
					  {
						  if (nspatii>0)
						  {
							  if (nspatii>stationare_limita)
							  {
								  raspuns2=raspuns2+"<Firma5><time>"+diferenta1.ToString()+"</time><viteza>0</viteza><durata>"+nspatii.ToString()+"</durata><Nume>"+linii_captura[j].Substring(0,linii_captura[j].IndexOf('\t'))+"</Nume><zi>"+ziinceputtraseu+"</zi><ora>"+oainceputtraseu+"</ora><X>0</X><Y>0</Y><lat>"+xinceputtraseu.ToString()+"</lat><lon>"+yinceputtraseu.ToString()+"</lon></Firma5>";
							  }
							  else
							  {
								  raspuns2=raspuns2+"<Firma6><time>"+diferenta1.ToString()+"</time><viteza>0</viteza><durata>"+nspatii.ToString()+"</durata><Nume>"+linii_captura[j].Substring(0,linii_captura[j].IndexOf('\t'))+"</Nume><zi>"+ziinceputtraseu+"</zi><ora>"+oainceputtraseu+"</ora><X>0</X><Y>0</Y><lat>"+xinceputtraseu.ToString()+"</lat><lon>"+yinceputtraseu.ToString()+"</lon></Firma6>";
							  }
						  }
						  else
						  {
							  raspuns2=raspuns2+"<Firma4><time>"+diferenta1.ToString()+"</time><viteza>"+timestart.ToString()+"</viteza><durata>"+nspatii.ToString()+"</durata><Nume>"+linii_captura[j].Substring(0,linii_captura[j].IndexOf('\t'))+"</Nume><zi>"+ziinceputtraseu+"</zi><ora>"+oainceputtraseu+"</ora><X>0</X><Y>0</Y><lat>"+xinceputtraseu.ToString()+"</lat><lon>"+yinceputtraseu.ToString()+"</lon></Firma4>";
						  }
						  if (nspatii2>0)
						  {
							  if (nspatii2>stationare_limita)
							  {
								  raspuns2=raspuns2+"<Firma5><time>"+diferenta2.ToString()+"</time><viteza>0</viteza><durata>"+nspatii2.ToString()+"</durata><Nume>"+linii_captura[j].Substring(0,linii_captura[j].IndexOf('\t'))+"</Nume><zi>"+zisfarsittraseu+"</zi><ora>"+oasfarsittraseu+"</ora><X>0</X><Y>0</Y><lat>"+xsfarsittraseu.ToString()+"</lat><lon>"+ysfarsittraseu.ToString()+"</lon></Firma5>";
							  }
							  else
							  {
								  raspuns2=raspuns2+"<Firma6><time>"+diferenta2.ToString()+"</time><viteza>0</viteza><durata>"+nspatii2.ToString()+"</durata><Nume>"+linii_captura[j].Substring(0,linii_captura[j].IndexOf('\t'))+"</Nume><zi>"+zisfarsittraseu+"</zi><ora>"+oasfarsittraseu+"</ora><X>0</X><Y>0</Y><lat>"+xsfarsittraseu.ToString()+"</lat><lon>"+ysfarsittraseu.ToString()+"</lon></Firma6>";
							  }
						  }
						  else
						  {
							  raspuns2=raspuns2+"<Firma4><time>"+diferenta2.ToString()+"</time><viteza>"+timpoprit.ToString()+"</viteza><durata>"+nspatii2.ToString()+"</durata><Nume>"+linii_captura[j].Substring(0,linii_captura[j].IndexOf('\t'))+"</Nume><zi>"+zisfarsittraseu+"</zi><ora>"+oasfarsittraseu+"</ora><X>0</X><Y>0</Y><lat>"+xsfarsittraseu.ToString()+"</lat><lon>"+ysfarsittraseu.ToString()+"</lon></Firma4>";
						  }
					  }
				  }
				  raspuns2=raspuns2+"</Firme></Data>";
				  // The collected records for all vehicles go to runjava2 under "search_local".
				  // Failures are shown with code 103.
				  try
				  {
					  runjava2("search_local",raspuns2);
				  }
				  catch (Exception w2)
				  {
					  MessageBox.Show("Error 103.\r\n"+w2.ToString());
				  }
			  }

			  // Opens the new-point dialog for a clicked map position. Payload fields are
			  // separated by "<br>" or tabs: fields 0 to 2 become the details text, and fields 3
			  // and 4 hold latitude and longitude as "label: degrees minutes seconds". Any
			  // exception in this branch is reported by the catch below.
			  if (argum[0].ToLower()=="captura")
			  {
				  try
				  {
				  string[] linii_captura=argum[1].Replace("<br>","\t").Split('\t');//linia care contine evenimente
				  // newpoint is given this form; its public fields are filled below, before
				  // ShowDialog.
				  newpoint np=new newpoint(this);

				  // The name, type lists and county are set up only when clienti.txt exists.
				  // Otherwise they stay as newpoint sets them, and only the coordinates and
				  // details below are filled.
				  if (File.Exists(Directory.GetCurrentDirectory()+@"\clienti.txt"))
				  {
					  StreamReader reader=File.OpenText(Directory.GetCurrentDirectory()+@"\clienti.txt");
					  string line=null;
					  // nrpct tracks the highest N among "PunctN" names in clienti.txt. A line
					  // counts only if it has more than five columns and a first column longer
					  // than five characters. Example: Punct3 and Punct7 give Punct8, and no such
					  // names give Punct0 because nrpct starts at -1. A suffix that is not a
					  // number is skipped by the empty catch.
					  int nrpct=-1;
		
					  while((line=reader.ReadLine())!=null)
					  {
						  string[] identif=line.Split('\t');
						  if ((identif.Length>5)&&(identif[0].Length>5))
						  {
							  // Only the first five characters are lower-cased for the test, so
							  // "PUNCT12" counts as 12.
							  if (identif[0].Substring(0,5).ToLower()=="punct")
							  {
								  try
								  {
									  int pozvalida=int.Parse(identif[0].Substring(5));
									  if (pozvalida>nrpct)
										  nrpct=pozvalida;
								  }
								  catch
								  {
								  }
							  }
						  }
					  }
					  reader.Close();
					  np.nume.Text="Punct"+(nrpct+1).ToString();
					  // Both type lists are rebuilt from image\puncte_definite.txt: column 0 fills
					  // the drop-down, and columns 0 and 1 fill the list view. When the file is
					  // missing, a message is shown and both stay empty.
					  np.tippunct.Items.Clear();
					  np.lst_tip.Items.Clear();

					  if (File.Exists(Directory.GetCurrentDirectory()+@"\image\puncte_definite.txt"))
					  {
						  StreamReader reader1=File.OpenText(Directory.GetCurrentDirectory()+@"\image\puncte_definite.txt");
						  string line1=null;
		
						  while((line1=reader1.ReadLine())!=null)
						  {
							  string[] identif1=line1.Split('\t');
							  np.tippunct.Items.Add(identif1[0]);
							  np.lst_tip.Items.Add(new ListViewItem(new string[]{identif1[0],identif1[1]}));
						  }
						  reader1.Close();
					  }
					  else
					  {
						  MessageBox.Show("The puncte_definite.txt file was moved, removed or renamed unauthorised!");
					  }

					  // The type text is set to "generic" whether or not that name was loaded.
					  np.tippunct.Text="generic";

					  // County names come from column 0 of judete.txt. SelectedIndex = 0 throws
					  // when the list is empty, and the branch's catch reports it.
					  if (File.Exists(Directory.GetCurrentDirectory()+@"\judete.txt"))
					  {
						  StreamReader reader2=File.OpenText(Directory.GetCurrentDirectory()+@"\judete.txt");
						  string line2=null;
						  while((line2=reader2.ReadLine())!=null)
							  np.judet.Items.Add(line2.Split('\t')[0]);
						  reader2.Close();
					  }
					  else
					  {
						  MessageBox.Show("The judete.txt file was moved, removed or renamed unauthorised!");
					  }
					  np.judet.SelectedIndex=0;
					  np.label9.Text="Europa";
				  }
				 
				  // The text after the first ':' is trimmed and split on single spaces into
				  // degrees, minutes and seconds. A doubled space yields an empty part that makes
				  // double.Parse throw.
				  string[] lat_vector=linii_captura[3].Substring(linii_captura[3].IndexOf(":")+1).Trim().Split(' ');
				  string[] lon_vector=linii_captura[4].Substring(linii_captura[4].IndexOf(":")+1).Trim().Split(' ');

				  // Converts to total seconds of arc: degrees·3600 + minutes·60 + seconds, so "44
				  // 25 30" gives 159930. The strings are parsed back to project the point for
				  // "Europa", and the rounded x and y fill the dialog.
				  np.lat=(double.Parse(lat_vector[0])*3600+double.Parse(lat_vector[1])*60+double.Parse(lat_vector[2])).ToString();
				  np.lon=(double.Parse(lon_vector[0])*3600+double.Parse(lon_vector[1])*60+double.Parse(lon_vector[2])).ToString();
				  double[] xy_value=xy_from_latlon("Europa",double.Parse(np.lat),double.Parse(np.lon));
				  np.x.Text=Math.Round(xy_value[0]).ToString();
				  np.y.Text=Math.Round(xy_value[1]).ToString();
				  // The details text reads field0(field1~field2).
				  np.detalii.Text=linii_captura[0]+"("+linii_captura[1]+"~"+linii_captura[2]+")";
				  // The dialog is modal, so this branch finishes only after it closes.
				  np.ShowDialog();
				  }
				  catch (Exception r1)
				  {
					  string rez=r1.ToString();
					  int inIndex=rez.LastIndexOf(" in ");
					  int slashIndex=rez.LastIndexOf("\\");
					  if(inIndex>=0 && slashIndex-inIndex-3>0) rez=rez.Remove(inIndex+4,slashIndex-inIndex-3);
					  MessageBox.Show(rez);
				  } 
			  }
			  // Writes an HTML report of input events per vehicle over a window and shows it in a
			  // Form_ie. Arguments: 0 start, 1 end, 2 host, then 3 group, 4 subgroup, 5 vehicle
			  // and 6 user, sent to voiture.php as Id_grup, Id_subgrup, nr_masina and Id_user.
			  // When the window ends after today's midnight, no report is written or shown.
			  if (argum[0].ToLower()=="raport_io")
			  {
				  // tipinputuri is built the same way inputuri_nume builds its array: index k is
				  // input k+1, index 16 is I92, and default names are used when inputuri.txt is
				  // missing. Names absent from an existing file stay null.
				  string[] tipinputuri=new string[17];
				  // idinputuri holds the current vehicle's entries from masini_io.txt, one row
				  // each with kind, code, name and the label for state 0. nrinputuri is the number
				  // of valid rows for the current vehicle and is reset for each vehicle.
				  string[,] idinputuri=null;
				  int nrinputuri=0;
				  if (File.Exists(Directory.GetCurrentDirectory()+@"\inputuri.txt"))
				  {
					  StreamReader reader=File.OpenText(Directory.GetCurrentDirectory()+@"\inputuri.txt");
					  string line=null;
		
					  while((line=reader.ReadLine())!=null)
					  {
						  string[] linie=line.Split('\t');
						  switch (linie[0])
						  {
							  case "I1":
							  {
								  tipinputuri[0]=linie[1];
								  break;
							  }
							  case "I2":
							  {
								  tipinputuri[1]=linie[1];
								  break;
							  }
							  case "I3":
							  {
								  tipinputuri[2]=linie[1];
								  break;
							  }
							  case "I4":
							  {
								  tipinputuri[3]=linie[1];
								  break;
							  }
							  case "I5":
							  {
								  tipinputuri[4]=linie[1];
								  break;
							  }
							  case "I6":
							  {
								  tipinputuri[5]=linie[1];
								  break;
							  }
							  case "I7":
							  {
								  tipinputuri[6]=linie[1];
								  break;
							  }
							  case "I8":
							  {
								  tipinputuri[7]=linie[1];
								  break;
							  }
							  case "I9":
							  {
								  tipinputuri[8]=linie[1];
								  break;
							  }
							  case "I10":
							  {
								  tipinputuri[9]=linie[1];
								  break;
							  }
							  case "I11":
							  {
								  tipinputuri[10]=linie[1];
								  break;
							  }
							  case "I12":
							  {
								  tipinputuri[11]=linie[1];
								  break;
							  }
							  case "I13":
							  {
								  tipinputuri[12]=linie[1];
								  break;
							  }
							  case "I14":
							  {
								  tipinputuri[13]=linie[1];
								  break;
							  }
							  case "I15":
							  {
								  tipinputuri[14]=linie[1];
								  break;
							  }
							  case "I16":
							  {
								  tipinputuri[15]=linie[1];
								  break;
							  }
							  case "I92":
							  {
								  tipinputuri[16]=linie[1];
								  break;
							  }
						  }
					  }
					  reader.Close();
				  }
				  else
				  {
					  tipinputuri[0]="I1";
					  tipinputuri[1]="I2";
					  tipinputuri[2]="I3";
					  tipinputuri[3]="I4";
					  tipinputuri[4]="I5";
					  tipinputuri[5]="I6";
					  tipinputuri[6]="I7";
					  tipinputuri[7]="I8";
					  tipinputuri[8]="I9";
					  tipinputuri[9]="I10";
					  tipinputuri[10]="I11";
					  tipinputuri[11]="I12";
					  tipinputuri[12]="I13";
					  tipinputuri[13]="I14";
					  tipinputuri[14]="I15";
					  tipinputuri[15]="I16";
					  tipinputuri[16]="Vanzare";
				  }
				  // da1 is today at 00:00. A report is built only for windows that end no later
				  // than that.
				  DateTime da1=DateTime.Parse(DateTime.Today.Year.ToString()+"-"+DateTime.Today.Month.ToString()+"-"+DateTime.Today.Day.ToString()+" 00:00:00");

				  DateTime da2=new DateTime(2004,1,1,0,0,0);

				  string raspunsio="";
				  string haltime="";
				  string durata1="";
				  string durata2="";
				  string[] argumente=argum[1].Split(',');
				  DateTime start_moment=DateTime.Parse(argumente[0].Replace("~"," ").Replace("_",":"));
				  DateTime end_moment=DateTime.Parse(argumente[1].Replace("~"," ").Replace("_",":"));
				  
				  // Empty group, subgroup or vehicle values are sent as "0". The user value is
				  // sent as given and also decides whether restart rows are listed.
				  raspunsio=argumente[6];
				  durata1=argumente[3];
				  if (durata1.Length==0)
				  {
					  durata1="0";
				  }
				  durata2=argumente[4];
				  if (durata2.Length==0)
				  {
					  durata2="0";
				  }
				  haltime=argumente[5];
				  if (haltime.Length==0)
				  {
					  haltime="0";
				  }

				  if (end_moment<=da1)
				  {
				  System.Net.WebClient myClient=new System.Net.WebClient();
				  myClient.DownloadFile("http://"+argumente[2]+"/gps/voiture.php?Id_user="+raspunsio+"&Id_grup="+durata1+"&Id_subgrup="+durata2+"&nr_masina="+haltime,Directory.GetCurrentDirectory()+@"\temp\masini.txt");
				  this.container.LoadFile(Directory.GetCurrentDirectory()+@"\temp\masini.txt",RichTextBoxStreamType.PlainText);
				  string captura=this.container.Text.Substring(this.container.Text.IndexOf("<body>")+6);
				  captura=captura.Substring(0,captura.IndexOf("</body>")).Replace("<>","\t").Replace("<br>","\n");
				  string[] linii_captura=captura.Split('\n');

				  using(StreamWriter jurnal=File.CreateText(Directory.GetCurrentDirectory()+@"\temp\raport.html"))
				  {
					  jurnal.Write("<html><head><title>"+setpagelang("Raport IO",index_limbaj)+"</title><meta http-equiv='Content-Type' content='text/html;charset=iso-8859-2'></head><body bgcolor='#D9D9D9' text='#0D287B'><center><font size='3' face='trebuchet, arial, verdana' color='#757575'><i>"+setpagelang("Raport IO",index_limbaj)+"</i></font><br><font size='1' face='trebuchet, arial, verdana' color='#003399'>"+DateTimeToStringMySQL(start_moment)+" <--> "+DateTimeToStringMySQL(end_moment)+"</font></center><table border='0'>");
					  jurnal.Flush();
				
      
					  // Stopping at Length − 1 skips the empty piece after the final "<br>".
					  for (int j=0;j<linii_captura.Length-1;j++)
					  {

						  // masini_io.txt column 0, with dashes removed and in lower case, is
						  // compared with the file key. When several lines match, the last one
						  // with a non-empty column 1 wins, because idinputuri is replaced each
						  // time. Entries are '~'-separated and each has four '#' fields, such as
						  // "I#3#Usa#inchis".
						  nrinputuri=0;
						  if (File.Exists(Directory.GetCurrentDirectory()+@"\masini_io.txt"))
						  {
							  StreamReader reader=File.OpenText(Directory.GetCurrentDirectory()+@"\masini_io.txt");
							  string line=null;
		
							  while((line=reader.ReadLine())!=null)
							  {
								  string[] splitinput=line.Split('\t');
								  if (splitinput[0].Replace("-","").ToLower()==linii_captura[j].Substring(linii_captura[j].IndexOf('\t')+1))
								  {
									  if (splitinput[1].Length>0)
									  {
										  string[] linii=splitinput[1].Split('~');
										  idinputuri=new string[linii.Length,4];
										  nrinputuri=linii.Length;
										  for (int k=0;k<linii.Length;k++)
										  {
											  string[] detalii=linii[k].Split('#');
											  idinputuri[k,0]=detalii[0];
											  idinputuri[k,1]=detalii[1];
											  idinputuri[k,2]=detalii[2];
											  idinputuri[k,3]=detalii[3];
										  }
									  }

								  }
							  }
							  reader.Close();
						  }
						  // vektor_eveniment lists each input name seen for this vehicle once, in
						  // the order first seen. vektor_termen at the same index holds that
						  // input's changes as "seconds,state" joined by ';', with seconds counted
						  // from da2.
						  string[] vektor_eveniment=new string[0];
						  string[] vektor_termen=new string[0];

						  DateTime da=new DateTime(0);
						  da=start_moment;
						  TimeSpan tsp0=end_moment.Subtract(start_moment);
						  double diferenta0=tsp0.TotalSeconds;//durata interval
						  TimeSpan tsp1=start_moment.Subtract(da2);
						  double diferenta1=tsp1.TotalSeconds;//timp de la start pana la inceputul interval
						  TimeSpan tsp2=end_moment.Subtract(da2);
						  double diferenta2=tsp2.TotalSeconds;//timp de la start pana la sfarsitul interval
						  // startmasina stays true until the vehicle's first event in the window,
						  // so a vehicle without events gets neither a heading nor a summary
						  // table.
						  bool startmasina=true;

						  while (DateTime.Parse(DateToStringMySQL(da)+" 00:00:00")<=end_moment)
						  {

							  if (Directory.Exists(Directory.GetCurrentDirectory()+@"\date\"+da.Year.ToString()+@"\"+da.Month.ToString()+@"\"+da.Day.ToString()))
							  {
								  // Events come from ev_<key>.txt: column 0 is the time, 1 the
								  // code, 2 the state and 3 extra text. Both ends of the window
								  // are inclusive.
								  if (nume_fisier_valid(linii_captura[j].Substring(linii_captura[j].IndexOf('\t')+1))&&File.Exists(Directory.GetCurrentDirectory()+@"\date\"+da.Year.ToString()+@"\"+da.Month.ToString()+@"\"+da.Day.ToString()+@"\"+"ev_"+linii_captura[j].Substring(linii_captura[j].IndexOf('\t')+1)+".txt"))
								  {
									  StreamReader reader=File.OpenText(Directory.GetCurrentDirectory()+@"\date\"+da.Year.ToString()+@"\"+da.Month.ToString()+@"\"+da.Day.ToString()+@"\"+"ev_"+linii_captura[j].Substring(linii_captura[j].IndexOf('\t')+1)+".txt");
									  string line=null;

									  while((line=reader.ReadLine())!=null)
									  {
  
										  string[] data=line.Split('\t');
										  
										  if ((DateTime.Parse(DateToStringMySQL(da)+" "+data[0])>=start_moment)&&(DateTime.Parse(DateToStringMySQL(da)+" "+data[0])<=end_moment))
										  {
											  if (startmasina)
											  {
												  jurnal.Write("<tr><td><font face='arial, verdana' color='#ff3300' size='2'>"+setpagelang("Masina",index_limbaj)+" <b>"+linii_captura[j].Substring(0,linii_captura[j].IndexOf('\t'))+"</b></font><br><table border='1' align='left' cellspacing='0' cellpadding='0'><tr><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+setpagelang("Moment",index_limbaj)+"</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+setpagelang("Eveniment",index_limbaj)+"</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+setpagelang("Tip",index_limbaj)+"</font></th></tr>");
												  jurnal.Flush();
												  startmasina=false;
											  }
											  string tempmoment=DateToStringMySQL(da)+" "+data[0];
											  string tempeveniment="";
											  string temptip=data[2];
											  // Codes 90, 91 and 60 to 66 are fixed system events
											  // shown with state "-". Code 92 is a sale. Any other
											  // code is treated as a numbered input.
											  if (data[1]=="90")
											  {
												  tempeveniment="Restartare";
												  temptip="-";
											  }
											  else if (data[1]=="91")
											  {
												  tempeveniment="online fara GPS";
												  temptip="-";
											  }
											  else if (data[1]=="60")
											  {
												  tempeveniment="Low battery alarm";
												  temptip="-";
											  }
											  else if (data[1]=="61")
											  {
												  tempeveniment="Over speed alarm";
												  temptip="-";
											  }
											  else if (data[1]=="62")
											  {
												  tempeveniment="Movement alarm";
												  temptip="-";
											  }
											  else if (data[1]=="63")
											  {
												  tempeveniment="Geo fence alarm";
												  temptip="-";
											  }
											  else if (data[1]=="64")
											  {
												  tempeveniment="Alarma unitate pornita";
												  temptip="-";
											  }
											  else if (data[1]=="65")
											  {
												  tempeveniment="Enter in blind area";
												  temptip="-";
											  }
											  else if (data[1]=="66")
											  {
												  tempeveniment="Exit of blind area";
												  temptip="-";
											  }
											  else if (data[1]=="92")
											  {
												  tempeveniment="Vanzare";
												  temptip=data[3];
												  // A sale detail
												  // "vzz(f0#key#id~count~discount#...#total)" is read
												  // between "vzz(" and the first ')' and split on '#'.
												  // Field 1 is replaced by its clvanz.txt name when
												  // listed. Example: "vzz(a#C7#P1~2~5#10)" gives key
												  // C7, one middle field P1 with count 2 and discount
												  // 5, and a total of 10. A detail shorter than four
												  // characters makes Substring throw.
												  if (temptip.Substring(0,4)=="vzz(")
												  {
													  string[] bla=temptip.Substring(4,temptip.IndexOf(")")-temptip.IndexOf("(")-1).Split('#');
													  temptip=bla[1];
													  if (File.Exists(Directory.GetCurrentDirectory()+@"\sales\clvanz.txt"))
													  {
														  StreamReader reader1=File.OpenText(Directory.GetCurrentDirectory()+@"\sales\clvanz.txt");
														  string line1=null;
														  bool stop1=true;
		
														  while((line1=reader1.ReadLine())!=null&&stop1)
														  {
															  string[] bla1=line1.Split('\t');
															  if (bla1[0]==temptip)
															  {
																  temptip=bla1[1];
																  stop1=false;
															  }
														  }
														  reader1.Close();
													  }
													  // prodvanz.txt is reopened for every middle field.
													  // The first line whose column 0 equals the id adds
													  // "<br>name - count buc., discount d", and an
													  // unlisted id adds nothing. The "discount total"
													  // line is added only when this file exists.
													  if (File.Exists(Directory.GetCurrentDirectory()+@"\sales\prodvanz.txt"))
													  {
														  for (int i=2;i<bla.Length-1;i++)
														  {
															  StreamReader reader2=File.OpenText(Directory.GetCurrentDirectory()+@"\sales\prodvanz.txt");
															  string line2=null;
															  bool stop2=true;
		
															  while((line2=reader2.ReadLine())!=null&&stop2)
															  {
																  string[] bla2=line2.Split('\t');
																  string[] bla3=bla[i].Split('~');
																  if (bla2[0]==bla3[0])
																  {
																	  temptip=temptip+"<br>"+bla2[1]+" - "+bla3[1]+" buc., discount "+bla3[2];
																	  stop2=false;
																  }
															  }
															  reader2.Close();
														  }
														  temptip=temptip+"<br>discount total: "+bla[bla.Length-1];
													  }
												  }
											  }
											  else
											  {
												  // An entry applies when its kind is "I" and its code
												  // equals the event code, and the first such entry
												  // wins. State "0" shows the entry's own label. State
												  // "1" shows "inchis" when that label is "deschis"
												  // and "deschis" for any other label. Anything else
												  // shows "necunoscut". Example: "I#3#Usa#inchis" with
												  // state 1 shows "deschis".
												  if (nrinputuri>0)
												  {
													  bool stop1=true;
													  for (int i1=0;i1<nrinputuri;i1++)
													  {
														  if (idinputuri[i1,0]=="I"&&idinputuri[i1,1]==data[1])
														  {
															  tempeveniment=idinputuri[i1,2];
															  if (temptip=="0")
															  {
																  temptip=idinputuri[i1,3];
															  }
															  else if (temptip=="1")
															  {
																  temptip=((idinputuri[i1,3]=="deschis")?("inchis"):("deschis"));
															  }
															  else
															  {
																  temptip="necunoscut";
															  }

															  stop1=false;
														  }
														  if (!stop1)
															  break;
													  }
													  // With no matching entry, the global name at index
													  // code − 1 is used, and states 0 and 1 become
													  // "deschis" and "inchis".
													  if (stop1)
													  {
														  tempeveniment=tipinputuri[int.Parse(data[1])-1];
														  if (temptip=="0")
															  temptip="deschis";
														  if (temptip=="1")																			
															  temptip="inchis";
													  }
												  }
												  else
												  {
													  tempeveniment=tipinputuri[int.Parse(data[1])-1];
													  if (temptip=="0")
														  temptip="deschis";
													  if (temptip=="1")																			
														  temptip="inchis";
												  }

												  // Only numbered-input events reach this point. Their
												  // time in seconds since da2 and their shown state
												  // are appended to that input's list, and the entry
												  // is created the first time the name is seen. Both
												  // arrays grow by copying into arrays one element
												  // longer.
												  DateTime d11=DateTime.Parse(DateToStringMySQL(da)+" "+data[0]);
												  TimeSpan tsp11=d11.Subtract(da2);
												  double diferenta11=tsp11.TotalSeconds;//timp de la start pana la inceputul msg
												  bool ok2=true;
												  int nr1=-1;
												  for (int i2=0;i2<vektor_eveniment.Length;i2++)
												  {
													  if (vektor_eveniment[i2]==tempeveniment)
													  {
														  ok2=false;
														  nr1=i2;
													  }
													  if (!ok2)
														  break;
												  }

												  if (ok2)
												  {
													  string[] argvektor_eveniment=new string[vektor_eveniment.Length+1];
													  string[] argvektor_termen=new string[vektor_eveniment.Length+1];
													  for (int i3=0;i3<vektor_eveniment.Length;i3++)
													  {
														  argvektor_eveniment[i3]=vektor_eveniment[i3];
														  argvektor_termen[i3]=vektor_termen[i3];
													  }
													  argvektor_eveniment[vektor_eveniment.Length]=tempeveniment;
													  argvektor_termen[vektor_eveniment.Length]=diferenta11.ToString()+","+temptip;
													  vektor_eveniment=argvektor_eveniment;
													  vektor_termen=argvektor_termen;
												  }
												  else
												  {
													  vektor_termen[nr1]=vektor_termen[nr1]+";"+diferenta11.ToString()+","+temptip;
												  }

											  }

											  // Every event row is written except restarts. Those
											  // appear, greyed and with the raw state column, only
											  // when the user argument equals "1604".
											  if (tempeveniment!="Restartare")
											  {
												  jurnal.Write("<tr><td align='left' bgcolor='#FFEBCD' width='130'><font face='arial, verdana' color='#CD3700' size='1'>"+tempmoment+"</font></td><td align='center' bgcolor='#FFEBCD'  width='100'><font face='arial, verdana' color='#CD3700' size='1'>"+tempeveniment+"</font></td><td align='center' bgcolor='#FFEBCD' width='500'><font face='arial, verdana' color='#CD3700' size='1'>"+temptip+"</font></td></tr>");
												  jurnal.Flush();
											  }
											  else
											  {
												  if (raspunsio=="1604")
												  {
													  jurnal.Write("<tr><td align='left' bgcolor='#FFFFF4' width='130'><font face='arial, verdana' color='#757575' size='1'>"+tempmoment+"</font></td><td align='center' bgcolor='#FFFFF4'  width='100'><font face='arial, verdana' color='#757575' size='1'>"+tempeveniment+"</font></td><td align='center' bgcolor='#FFFFF4' width='500'><font face='arial, verdana' color='#757575' size='1'>"+data[2]+"</font></td></tr>");
													  jurnal.Flush();
												  }
											  }
										  }
									  }
									  reader.Close();
								  }
							  }
							  da=da.AddDays(1);
						  }
						  if (!startmasina)
						  {
							  jurnal.Write("</table></td></tr>");
							  jurnal.Flush();
							  jurnal.Write("<tr><td><table border='1'><tr><td>"+setpagelang("Senzor",index_limbaj)+"</td><td align='center'>"+setpagelang("Pornit",index_limbaj)+"</td><td align='center'>"+setpagelang("Oprit",index_limbaj)+"</td><td align='center'>"+setpagelang("Opriri",index_limbaj)+"</td><td align='center'>"+setpagelang("Porniri",index_limbaj)+"</td></tr>");
							  jurnal.Flush();

							  // The summary table has one row per input name seen for this
							  // vehicle.
							  for (int i3=0;i3<vektor_eveniment.Length;i3++)
							  {
								  jurnal.Write("<tr><td>"+vektor_eveniment[i3]+"</td>");
								  jurnal.Flush();
								  string[] nr_secunde=vektor_termen[i3].Split(';');
								  double suma_u=0;
								  double suma_i=0;
								  double suma_uu=0;
								  double suma_ii=0;

								  // Time is split by the state that ends each span. The span from
								  // the window start to the first change, and each span from one
								  // change to the next, goes to suma_i when the change is to
								  // "inchis" and to suma_u otherwise. suma_uu counts changes to
								  // "inchis" and suma_ii all other changes. Only the first entry's
								  // state is compared without regard to case.
								  string[] subnr_secunde=nr_secunde[0].Split(',');
								  double time_secunda=double.Parse(subnr_secunde[0]);
								  string nume1=subnr_secunde[1];
								  if (nume1.ToLower()=="inchis")
								  {
										suma_i=time_secunda-diferenta1;
										suma_uu++;
								  }
								  else
								  {
										suma_u=time_secunda-diferenta1;
										suma_ii++;
								  }
							
								  for (int i4=1;i4<nr_secunde.Length;i4++)
								  {
									  subnr_secunde=nr_secunde[i4].Split(',');
									  if (subnr_secunde[1]=="inchis")
									  {
										  suma_i=suma_i+double.Parse(subnr_secunde[0])-time_secunda;
										  suma_uu++;
									  }
									  else
									  {
										  suma_u=suma_u+double.Parse(subnr_secunde[0])-time_secunda;
										  suma_ii++;
									  }
									  time_secunda=double.Parse(subnr_secunde[0]);
									  nume1=subnr_secunde[1];
								  }

								  // The tail from the last change to the window end goes to suma_u
								  // after an "inchis" and to suma_i after anything else. Example:
								  // a 1000 s window with "inchis" at 100 s and "deschis" at 400 s
								  // gives suma_i = 100 + 600 = 700 and suma_u = 300.
								  if (nume1=="inchis")
								  {
									  suma_u=suma_u+diferenta2-time_secunda;
								  }
								  else
								  {
									  suma_i=suma_i+diferenta2-time_secunda;
								  }
								  // Written in the order suma_u, suma_i, suma_ii, suma_uu under
								  // the headings Pornit, Oprit, Opriri and Porniri, with s_to_t
								  // formatting the seconds.
								  jurnal.Write("<td align='right'>"+s_to_t(suma_u)+"</td><td align='right'>"+s_to_t(suma_i)+"</td><td align='center'>"+suma_ii.ToString()+"</td><td align='center'>"+suma_uu.ToString()+"</td></tr>");
								  jurnal.Flush();
							  }
							  jurnal.Write("</table></td></tr>");
							  jurnal.Flush();
						  }
					  }
					  jurnal.Write("</table></body></html>");
					  jurnal.Flush();
					  jurnal.Close();
				  }

				  // Opens the report in a new, non-modal Form_ie by pointing its WebView2 at the
				  // file.
				  Form_ie jurnalf=new Form_ie(this);
				  jurnalf.webView21.Source=new Uri(Directory.GetCurrentDirectory()+@"\temp\raport.html");
				  jurnalf.Show();
				  }
			  }//end raport_io
			  // Movement report. For each vehicle from voiture.php it splits the window into blind
			  // zones, stops (Stationare at 120 s or more, Oprire below) and movements (Deplasare)
			  // with distances, speeds and an estimated consumption. It then writes a per-vehicle
			  // summary and one summary table for all vehicles. It also writes temp\stationari.txt
			  // with each stop of 120 s or more. The arguments are laid out as in "traseu".
			  if (argum[0].ToLower()=="raport")
			  {
				  try
				  {
				  string[] argumente=argum[1].Split(',');
				  DateTime start_moment=DateTime.Parse(argumente[0].Replace("~"," ").Replace("_",":"));
				  DateTime end_moment=DateTime.Parse(argumente[1].Replace("~"," ").Replace("_",":"));
				  DateTime da2=new DateTime(2004,1,1,0,0,0);

				  double Xmin=-90000000;
				  double Xmax=90000000;
				  double Ymin=-180000000;
				  double Ymax=180000000;

				  string masinauser=argumente[6];
				  string masinagrup=argumente[3];
				  string masinasubgrup=argumente[4];
				  string id_masina=argumente[5];

				  System.Net.WebClient myClient=new System.Net.WebClient();
				  myClient.DownloadFile("http://"+argumente[2]+"/gps/voiture.php?Id_user="+masinauser+"&Id_grup="+masinagrup+"&Id_subgrup="+masinasubgrup+"&nr_masina="+id_masina,Directory.GetCurrentDirectory()+@"\temp\masini.txt");
				  this.container2.LoadFile(Directory.GetCurrentDirectory()+@"\temp\masini.txt",RichTextBoxStreamType.PlainText);
				  string captura=this.container2.Text.Substring(this.container2.Text.IndexOf("<body>")+6);
				  captura=captura.Substring(0,captura.IndexOf("</body>")).Replace("<>","\t").Replace("<br>","\n");
				  string[] linii_captura=captura.Split('\n');
				  string stationari="";

				  using(StreamWriter writer=File.CreateText(Directory.GetCurrentDirectory()+@"\temp\raport.html"))
				  {
					  // The page's mousedown handler passes columns 0, 2 and 3 of the clicked row,
					  // joined by ';', to window.external.PopulateWindow.
					  writer.Write("<html>\r\n<head>\r\n<title>Raport</title>\r\n<meta http-equiv='Content-Type' content='text/html;charset=iso-8859-2'>\r\n\t<script language=\"JavaScript\" id=\"clientEventHandlersJS\">\r\n\t\t<!--\r\n\t\tfunction callHostUI(sectionName)\r\n\t\t{\r\n\t\t\twindow.external.PopulateWindow(sectionName);\r\n\t\t}\r\n\t\t-->\r\n\t</script>\r\n</head>\r\n<body onmousedown=\"event.srcElement.tagName=='TD'?callHostUI(event.srcElement.parentNode.children(0).innerText+';'+event.srcElement.parentNode.children(2).innerText+';'+event.srcElement.parentNode.children(3).innerText):event.srcElement.parentNode.tagName=='TD'?callHostUI(event.srcElement.parentNode.parentNode.children(0).innerText+';'+event.srcElement.parentNode.parentNode.children(2).innerText+';'+event.srcElement.parentNode.parentNode.children(3).innerText):{}\" bgcolor='#D9D9D9' text='#0D287B'>\r\n<center><font size='3' face='trebuchet, arial, verdana' color='#757575'><i>RAPORT</i></font><br><font size='1' face='trebuchet, arial, verdana' color='#003399'>"+DateTimeToStringMySQL(start_moment)+" <--> "+DateTimeToStringMySQL(end_moment)+"</font></center><table border='0'><tr><td>");
					  writer.Flush();
					  string sinteza="";
					  // Length − 1 skips the empty piece after the final "<br>". The display name
					  // is the text before the tab, and the track file key is the text after it.
					  for (int j=0;j<linii_captura.Length-1;j++)
					  {
						  string praguri="";
						  string consumuri="";
						  // parametri holds Ralanti, Referinta, Demaraj and Spor from the
						  // vehicle's consumuri file, in that order. are_consum is false when the
						  // file is missing, and consum_estimat then stays 0.
						  double[] parametri=new double[4];
						  bool are_consum=true;
						  string nume_masina=linii_captura[j].Substring(0,linii_captura[j].IndexOf('\t'));
						  // The consumuri file is named after the display name with dashes removed
						  // and in lower case, while the track files use the key after the tab.
						  if (nume_fisier_valid(nume_masina.Replace("-","").ToLower())&&File.Exists(Directory.GetCurrentDirectory()+@"\consumuri\"+nume_masina.Replace("-","").ToLower()+".txt"))
						  {
							  StreamReader reader=File.OpenText(Directory.GetCurrentDirectory()+@"\consumuri\"+nume_masina.Replace("-","").ToLower()+".txt");
							  string line=null;
							  while((line=reader.ReadLine())!=null)
							  {
								  // Lines "n~threshold~rate" build the speed bands. The line with
								  // n = "0" starts the lists with an extra leading 0 threshold,
								  // and later lines append. Example: "0~10~8" and "1~30~6" give
								  // thresholds 0,10,30 and rates 8,6. Lines with no '~' after the
								  // first character are read as "key=value" instead.
								  if (line.IndexOf("~")>0)
								  {
									  string[] valori=line.Split('~');
									  if (valori[0]=="0")
									  {
										  praguri=praguri+"0,"+valori[1];
										  consumuri+=valori[2];
									  }
									  else
									  {
										  praguri=praguri+","+valori[1];
										  consumuri=consumuri+","+valori[2];
									  }
								  }
								  else if (line.IndexOf("=")>0)
								  {
									  switch (line.Substring(0,line.IndexOf("=")))
									  {
										  case "Ralanti":
										  {
											  parametri[0]=double.Parse(line.Substring(line.IndexOf("=")+1));
											  break;
										  }
										  case "Referinta":
										  {
											  parametri[1]=double.Parse(line.Substring(line.IndexOf("=")+1));
											  break;
										  }
										  case "Demaraj":
										  {
											  parametri[2]=double.Parse(line.Substring(line.IndexOf("=")+1));
											  break;
										  }
										  case "Spor":
										  {
											  parametri[3]=double.Parse(line.Substring(line.IndexOf("=")+1));
											  break;
										  }
									  }
								  }
							  }
							  reader.Close();
						  }
						  else
						  {
							  are_consum=false;
						  }
						  // With no consumuri file, both lists hold one empty string and are never
						  // read.
						  string[] vector_praguri=praguri.Split(',');
						  string[] vector_consumuri=consumuri.Split(',');

						  DateTime da=new DateTime(0);
						  da=start_moment;
						  // Per-vehicle totals. distanta_parcursa sums position-to-position
						  // distance over movements, distanta_viteza sums speed × time,
						  // distanta_geometrica sums every step, and distanta_blind sums the jumps
						  // across gaps. stationare_totala and blind_total are in seconds.
						  double distanta_parcursa=0;
						  double distanta_viteza=0;
						  double distanta_geometrica=0;
						  double distanta_blind=0;
						  double stationare_totala=0;
						  double viteza_maxima=0;
						  double consum_estimat=0;
						  TimeSpan tsp0=end_moment.Subtract(start_moment);
						  double diferenta0=tsp0.TotalSeconds;//durata interval
						  TimeSpan tsp1=start_moment.Subtract(da2);
						  double diferenta1=tsp1.TotalSeconds;//timp de la start pana la inceputul interval
						  TimeSpan tsp2=end_moment.Subtract(da2);
						  double diferenta2=tsp2.TotalSeconds;//timp de la start pana la sfarsitul interval

						  // Running state: the previous row (xtraseu through staretraseu) and the
						  // open stop or movement block, with its start text, duration, distances
						  // and top speed. contorincepere is 0 until the first row and 1
						  // afterwards.
						  int contorincepere=0;
						  double xtraseu=-1;
						  double ytraseu=-1;
						  string zitraseu="";
						  string oratraseu="";
						  double timptraseu=0;
						  double vitezatraseu=0;
						  double staretraseu=0;
						  double durata_stationare=0;
						  double distanta_deplasare=0;
						  double distanta_v_deplasare=0;
						  double durata_deplasare=0;
						  double viteza_max_deplasare=0;
						  string inceput_stationare="";
						  string inceput_deplasare="";
						  double blind_total=0;

						  while (DateTime.Parse(DateToStringMySQL(da)+" 00:00:00")<=end_moment)
						  {
							  if (Directory.Exists(Directory.GetCurrentDirectory()+@"\date\"+da.Year.ToString()+@"\"+da.Month.ToString()+@"\"+da.Day.ToString()))
							  {
								  if (nume_fisier_valid(linii_captura[j].Substring(linii_captura[j].IndexOf('\t')+1))&&File.Exists(Directory.GetCurrentDirectory()+@"\date\"+da.Year.ToString()+@"\"+da.Month.ToString()+@"\"+da.Day.ToString()+@"\"+linii_captura[j].Substring(linii_captura[j].IndexOf('\t')+1)+".txt"))
								  {
									  StreamReader reader=File.OpenText(Directory.GetCurrentDirectory()+@"\date\"+da.Year.ToString()+@"\"+da.Month.ToString()+@"\"+da.Day.ToString()+@"\"+linii_captura[j].Substring(linii_captura[j].IndexOf('\t')+1)+".txt");
									  string line=null;

									  while((line=reader.ReadLine())!=null)
									  {
										  string[] timp=line.Split('\t');

										  if ((DateTime.Parse(DateToStringMySQL(da)+" "+timp[1])>=start_moment)&&(DateTime.Parse(DateToStringMySQL(da)+" "+timp[1])<=end_moment)&&(Xmin<=int.Parse(timp[2]))&&(Xmax>=int.Parse(timp[2]))&&(Ymin<=int.Parse(timp[3]))&&(Ymax>=int.Parse(timp[3])))
										  {
											  switch (contorincepere)
											  {
												  case 0:
												  {
													  // The first row in the window opens a stop when its
													  // speed (column 4) is 0 and a movement otherwise,
													  // dated from the window start so the time before the
													  // first row counts in that block. The vehicle
													  // heading and table header are written here, so a
													  // vehicle with no rows gets neither.
													  xtraseu=ll_s(timp[2]);
													  ytraseu=ll_s(timp[3]);
													  zitraseu=DateToStringMySQL(da);
													  oratraseu=timp[1];
													  timptraseu=(DateTime.Parse(DateToStringMySQL(da)+" "+timp[1])).Subtract(da2).TotalSeconds;
													  vitezatraseu=double.Parse(timp[4]);
													  staretraseu=(timp[5].IndexOf("~")>0)?double.Parse(timp[5].Substring(0,timp[5].IndexOf("~"))):double.Parse(timp[5]);
													  durata_stationare=0;
													  distanta_deplasare=0;
													  distanta_v_deplasare=0;
													  durata_deplasare=0;
													  viteza_max_deplasare=vitezatraseu;
													  if (vitezatraseu==0)
													  {
														  inceput_stationare=DateTimeToStringMySQL(start_moment);
														  durata_stationare=timptraseu-diferenta1;
													  }
													  else
													  {
														  inceput_deplasare=DateTimeToStringMySQL(start_moment);
														  durata_deplasare=timptraseu-diferenta1;
													  }
													  writer.Write("<font face='arial, verdana' color='#ff3300' size='2'>"+setpagelang("Masina",index_limbaj)+" <b>"+nume_masina+"</b></font><table border='1' align='left' cellspacing='0' cellpadding='0'><tr><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+setpagelang("Tip miscare",index_limbaj)+"</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+setpagelang("Durata",index_limbaj)+"</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+setpagelang("De la",index_limbaj)+"</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+setpagelang("Pana la",index_limbaj)+"</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+setpagelang("Distanta parcursa",index_limbaj)+" (m)</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+setpagelang("Distanta-viteza",index_limbaj)+" (m)</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+setpagelang("Viteza medie",index_limbaj)+" (m/s)</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+setpagelang("Viteza maxima",index_limbaj)+" (m/s)</font></th></tr>");
													  writer.Flush();
													  // When the first row comes after the window start
													  // and its state (column 5) is 0 or 1, the lead-in is
													  // shown as a blind zone instead, and the open block
													  // restarts at the first row with zero duration.
													  // Example: a window from 08:00 with the first row at
													  // 08:10 and state 1 gives a 10-minute blind zone.
													  if (timptraseu>diferenta1)
													  {
														  if ((staretraseu==0)||(staretraseu==1))
														  {
															  writer.Write("<tr><td align='left' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+setpagelang("Blind zone",index_limbaj)+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+s_to_t(timptraseu-diferenta1)+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+DateTimeToStringMySQL(start_moment)+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+zitraseu+" "+oratraseu+"</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td></tr>");
															  writer.Flush();
															  blind_total=timptraseu-diferenta1;
															  if (vitezatraseu==0)
															  {
																  inceput_stationare=zitraseu+" "+oratraseu;
																  durata_stationare=0;
															  }
															  else
															  {
																  inceput_deplasare=zitraseu+" "+oratraseu;
																  durata_deplasare=0;
															  }
														  }
													  }
													  contorincepere=1;
													  break;
												  }
												  case 1:
												  {
													  double xnou=ll_s(timp[2]);
													  double ynou=ll_s(timp[3]);
													  // Every later row adds its straight-line step from
													  // the previous row to distanta_geometrica before any
													  // other test.
													  distanta_geometrica+=dis_2p(xtraseu,ytraseu,xnou,ynou);
													  string zinou=DateToStringMySQL(da);
													  string oranou=timp[1];
													  double timpnou=(DateTime.Parse(DateToStringMySQL(da)+" "+timp[1])).Subtract(da2).TotalSeconds;
													  double viteza_noua=double.Parse(timp[4]);
													  double stare_noua=(timp[5].IndexOf("~")>0)?double.Parse(timp[5].Substring(0,timp[5].IndexOf("~"))):double.Parse(timp[5]);
													  // A gap is a row with state 0, more than 1200 s
													  // after the previous row, at a different rounded
													  // position. The open stop and movement are closed at
													  // the previous row. A blind-zone row spans the gap
													  // with its straight-line distance, and tracking
													  // restarts from this row as if it were the first.
													  if ((stare_noua==0)&&(timpnou-timptraseu>1200)&&((Math.Round(xnou)!=Math.Round(xtraseu))||!(Math.Round(ynou)==Math.Round(ytraseu))))
													  {
														  if (durata_stationare>0)
														  {
															  if (durata_stationare>=120)
															  {
																  writer.Write("<tr><td align='left' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>Stationare</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+s_to_t(durata_stationare)+"</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+inceput_stationare+"</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+zitraseu+" "+oratraseu+"</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
																  writer.Flush();
																  if (are_consum)
																  {
																	  // A stop of 120 s or more adds
																	  // Referinta·Demaraj·Spor/100000. A shorter stop also
																	  // adds Ralanti·duration/3600, so Ralanti 1.2 and a
																	  // 60 s stop add a further 0.02.
																	  consum_estimat+=parametri[1]*parametri[2]*parametri[3]/100000;
																  }
																  // Each stop of 120 s or more is also kept as a
																  // stationari line: "Europa", the name, 0, 0, the
																  // seconds, the start, the end and the ll_s
																  // coordinates of the previous row.
																  stationari=stationari+"Europa\t"+nume_masina+"\t0\t0\t"+durata_stationare.ToString()+"\t"+inceput_stationare+"\t"+zitraseu+" "+oratraseu+"\t"+xtraseu.ToString()+"\t"+ytraseu.ToString()+"\n";
															  }
															  else
															  {
																  writer.Write("<tr><td align='left' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>Oprire</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+s_to_t(durata_stationare)+"</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+inceput_stationare+"</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+zitraseu+" "+oratraseu+"</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
																  writer.Flush();
																  if (are_consum)
																  {
																	  consum_estimat=consum_estimat+parametri[0]*durata_stationare/3600+parametri[1]*parametri[2]*parametri[3]/100000;
																  }
															  }
															  stationare_totala+=durata_stationare;
														  }
														  if (durata_deplasare>0)
														  {
															  writer.Write("<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>Deplasare</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+s_to_t(durata_deplasare)+"</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+inceput_deplasare+"</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+zitraseu+" "+oratraseu+"</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_deplasare).ToString()+" m</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_v_deplasare).ToString()+" m</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round((decimal)distanta_v_deplasare/(decimal)durata_deplasare,2).ToString()+" m/s =~ "+Math.Round((decimal)distanta_v_deplasare*3.6m/(decimal)durata_deplasare,2).ToString()+" Km/h</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+viteza_max_deplasare.ToString()+" m/s =~ "+Math.Round((decimal)viteza_max_deplasare*3.6m,1).ToString()+" Km/h</font></td></tr>");
															  writer.Flush();
															  distanta_parcursa+=distanta_deplasare;
															  distanta_viteza+=distanta_v_deplasare;
															  if (viteza_maxima<viteza_max_deplasare)
															  {
																  viteza_maxima=viteza_max_deplasare;
															  }
														  }
														  writer.Write("<tr><td align='left' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+setpagelang("Blind zone",index_limbaj)+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+s_to_t(timpnou-timptraseu)+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+zitraseu+" "+oratraseu+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+zinou+" "+oranou+"</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+Math.Round(dis_2p(xtraseu,ytraseu,xnou,ynou)).ToString()+" m</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td></tr>");
														  writer.Flush();
														  blind_total+=timpnou-timptraseu;
														  distanta_blind+=dis_2p(xtraseu,ytraseu,xnou,ynou);
														  xtraseu=ll_s(timp[2]);
														  ytraseu=ll_s(timp[3]);
														  zitraseu=DateToStringMySQL(da);
														  oratraseu=timp[1];
														  timptraseu=(DateTime.Parse(DateToStringMySQL(da)+" "+timp[1])).Subtract(da2).TotalSeconds;
														  // Speed and state are read here with int.Parse, so a
														  // fractional value throws and the branch's catch
														  // reports it.
														  vitezatraseu=int.Parse(timp[4]);
														  staretraseu=(timp[5].IndexOf("~")>0)?int.Parse(timp[5].Substring(0,timp[5].IndexOf("~"))):int.Parse(timp[5]);
														  durata_stationare=0;
														  durata_deplasare=0;
														  distanta_deplasare=0;
														  distanta_v_deplasare=0;
														  viteza_max_deplasare=vitezatraseu;
														  if (vitezatraseu==0)
														  {
															  inceput_stationare=zitraseu+" "+oratraseu;
														  }
														  else
														  {
															  inceput_deplasare=zitraseu+" "+oratraseu;
														  }
														  contorincepere=1;
													  }
													  else
													  {
														  // Without a gap, four transitions follow from the
														  // previous and new speeds.
														  if (viteza_noua==0)
														  {
															  // Both speeds are 0, so the stop grows by the
															  // elapsed time.
															  if (vitezatraseu==0)
															  {
																  durata_stationare+=timpnou-timptraseu;
															  }
															  else
															  {
																  // Moving then stopped: a stop opens at this row, and
																  // the movement closes here with its last step still
																  // counted. The step's distance is added only when
																  // the implied speed is under 60 m/s, so 500 m in 5 s
																  // is skipped. The speed distance adds a trapezoid
																  // when the step is under 240 s and both speeds are
																  // under 60; for example, 10 and 14 m/s over 5 s add
																  // 60 m.
																  durata_stationare=0;
																  inceput_stationare=zinou+" "+oranou;
																  durata_deplasare+=timpnou-timptraseu;
																  if ((timpnou-timptraseu>0)&&(dis_2p(xtraseu,ytraseu,xnou,ynou)/(timpnou-timptraseu)<60))
																  {
																	  distanta_deplasare+=dis_2p(xtraseu,ytraseu,xnou,ynou);
																  }
																  if ((timpnou-timptraseu<240)&&(viteza_noua<60)&&(vitezatraseu<60))
																  {
																	  distanta_v_deplasare+=(viteza_noua+vitezatraseu)*(timpnou-timptraseu)/2;
																  }
																  if (are_consum)
																  {
																	  // The band is the first threshold not below the mean
																	  // speed, and its rate sits at index prag − 1. With
																	  // thresholds 0,10,30 and rates 8,6, a mean of 5
																	  // picks 8 and a mean of 15 picks 6. Consumption adds
																	  // mean·dt·rate/100000 plus (e^(Δv/dt) − 1)·0.0002,
																	  // so speeds 10 and 20 over 10 s at rate 6 add 0.009
																	  // + 0.000344.
																	  int prag=0;
																	  while ((prag<vector_praguri.Length)&&((viteza_noua+vitezatraseu)/2>double.Parse(vector_praguri[prag])))
																		  prag++;
																	  if ((timpnou-timptraseu<240)&&(viteza_noua<60)&&(vitezatraseu<60)&&(timpnou-timptraseu>0))
																	  {
																		  consum_estimat=consum_estimat+(viteza_noua+vitezatraseu)/2*(timpnou-timptraseu)*double.Parse(vector_consumuri[prag-1])/100000+(Math.Exp((viteza_noua-vitezatraseu)/(timpnou-timptraseu))-1)*0.0002;
																	  }
																  }
																  // The movement's distances are added to the totals
																  // as it closes. The running block distances are
																  // cleared when the next movement opens.
																  distanta_parcursa+=distanta_deplasare;
																  distanta_viteza+=distanta_v_deplasare;
																  if (viteza_maxima<viteza_max_deplasare)
																	  viteza_maxima=viteza_max_deplasare;
																  writer.Write("<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>Deplasare</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+s_to_t(durata_deplasare)+"</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+inceput_deplasare+"</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+zinou+" "+oranou+"</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_deplasare).ToString()+" m</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_v_deplasare).ToString()+" m</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round((decimal)distanta_v_deplasare/(decimal)durata_deplasare,2).ToString()+" m/s =~ "+Math.Round((decimal)distanta_v_deplasare*3.6m/(decimal)durata_deplasare,1).ToString()+" Km/h</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+viteza_max_deplasare.ToString()+" m/s =~ "+((decimal)viteza_max_deplasare*3.6m).ToString()+" Km/h</font></td></tr>");
																  writer.Flush();
																  durata_deplasare=0;
															  }
														  }
														  else
														  {
															  // Stopped then moving: the stop, grown by this step,
															  // is added to stationare_totala and written as
															  // Stationare (120 s or more) or Oprire, ending at
															  // this row. A new movement opens here with zeroed
															  // sums and this row's speed as its top speed.
															  if (vitezatraseu==0)
															  {
																  durata_stationare+=timpnou-timptraseu;
																  stationare_totala+=durata_stationare;
																  if (durata_stationare>=120)
																  {
																	  writer.Write("<tr><td align='left' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>Stationare</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+s_to_t(durata_stationare)+"</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+inceput_stationare+"</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+zinou+" "+oranou+"</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
																	  writer.Flush();
																	  if (are_consum)
																	  {
																		  consum_estimat+=parametri[1]*parametri[2]*parametri[3]/100000;
																	  }
																	  stationari=stationari+"Europa\t"+nume_masina+"\t0\t0\t"+durata_stationare.ToString()+"\t"+inceput_stationare+"\t"+zinou+" "+oranou+"\t"+xtraseu.ToString()+"\t"+ytraseu.ToString()+"\n";
																  }
																  else
																  {
																	  writer.Write("<tr><td align='left' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>Oprire</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+s_to_t(durata_stationare)+"</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+inceput_stationare+"</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+zinou+" "+oranou+"</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
																	  writer.Flush();
																	  if (are_consum)
																	  {
																		  consum_estimat=consum_estimat+parametri[0]*durata_stationare/3600+parametri[1]*parametri[2]*parametri[3]/100000;
																	  }
																  }
																  durata_stationare=0;
																  inceput_deplasare=zinou+" "+oranou;
																  durata_deplasare=0;
																  distanta_deplasare=0;
																  distanta_v_deplasare=0;
																  viteza_max_deplasare=viteza_noua;
															  }
															  else
															  {
																  // Still moving: duration, both distances and
																  // consumption grow by the same rules as above, and
																  // the top speed is updated.
																  durata_deplasare+=timpnou-timptraseu;
																  if ((timpnou-timptraseu>0)&&(dis_2p(xtraseu,ytraseu,xnou,ynou)/(timpnou-timptraseu)<60))
																  {
																	  distanta_deplasare+=dis_2p(xtraseu,ytraseu,xnou,ynou);
																  }
																  if ((timpnou-timptraseu<240)&&(viteza_noua<60)&&(vitezatraseu<60))
																  {
																	  distanta_v_deplasare+=(viteza_noua+vitezatraseu)*(timpnou-timptraseu)/2;
																  }
																  if (are_consum)
																  {
																	  int prag=0;
																	  while ((prag<vector_praguri.Length)&&((viteza_noua+vitezatraseu)/2>double.Parse(vector_praguri[prag])))
																		  prag++;
																	  if ((timpnou-timptraseu<240)&&(viteza_noua<60)&&(vitezatraseu<60)&&(timpnou-timptraseu>0))
																	  {
																		  consum_estimat=consum_estimat+(viteza_noua+vitezatraseu)/2*(timpnou-timptraseu)*double.Parse(vector_consumuri[prag-1])/100000+(Math.Exp((viteza_noua-vitezatraseu)/(timpnou-timptraseu))-1)*0.0002;
																	  }
																  }
																  if (viteza_max_deplasare<viteza_noua)
																  {
																	  viteza_max_deplasare=viteza_noua;
																  }
															  }
														  }
														  // The new row becomes the previous row for the next
														  // step.
														  xtraseu=xnou;
														  ytraseu=ynou;
														  zitraseu=zinou;
														  oratraseu=oranou;
														  timptraseu=timpnou;
														  vitezatraseu=viteza_noua;
														  staretraseu=stare_noua;
													  }
													  break;
												  }
											  }
										  }
									  }
									  reader.Close();
								  }
							  }
							  // AddDays keeps start_moment's time of day, and the loop compares
							  // each day's midnight with end_moment.
							  da=da.AddDays(1);
						  }
						  // After the last day, the open stop and movement are closed at the last
						  // row, and a blind zone covers any time from that row to the window end.
						  // Vehicles with no row in the window get no table and no summary.
						  if (contorincepere==1)
						  {
							  if (durata_stationare>0)
							  {
								  if (durata_stationare>=120)
								  {
									  writer.Write("<tr><td align='left' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>Stationare</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+s_to_t(durata_stationare)+"</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+inceput_stationare+"</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+zitraseu+" "+oratraseu+"</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
									  writer.Flush();
									  stationari=stationari+"Europa\t"+nume_masina+"\t0\t0\t"+durata_stationare.ToString()+"\t"+inceput_stationare+"\t"+zitraseu+" "+oratraseu+"\t"+xtraseu.ToString()+"\t"+ytraseu.ToString()+"\n";
								  }
								  else
								  {
									  writer.Write("<tr><td align='left' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>Oprire</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+s_to_t(durata_stationare)+"</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+inceput_stationare+"</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+zitraseu+" "+oratraseu+"</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
									  writer.Flush();
								  }
								  stationare_totala+=durata_stationare;
							  }
							  if (durata_deplasare>0)
							  {
								  writer.Write("<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>Deplasare</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+s_to_t(durata_deplasare)+"</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+inceput_deplasare+"</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+zitraseu+" "+oratraseu+"</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_deplasare).ToString()+" m</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_v_deplasare).ToString()+" m</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_v_deplasare/durata_deplasare,2).ToString()+" m/s =~ "+Math.Round(distanta_v_deplasare/durata_deplasare*3.6,1).ToString()+" Km/h</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+viteza_max_deplasare.ToString()+" m/s =~ "+Math.Round(viteza_max_deplasare*3.6,1).ToString()+" Km/h</font></td></tr>");
								  writer.Flush();
								  distanta_parcursa+=distanta_deplasare;
								  distanta_viteza+=distanta_v_deplasare;
								  if (viteza_maxima<viteza_max_deplasare)
								  {
									  viteza_maxima=viteza_max_deplasare;
								  }
							  }
							  if (timptraseu<diferenta2)
							  {
								  writer.Write("<tr><td align='left' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+setpagelang("Blind zone",index_limbaj)+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+s_to_t(diferenta2-timptraseu)+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+zitraseu+" "+oratraseu+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+DateTimeToStringMySQL(end_moment)+"</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td></tr>");
								  writer.Flush();
								  blind_total+=diferenta2-timptraseu;
							  }
							  // The three distances are scaled by factor_distanta only after all
							  // rows are read; distanta_blind is not scaled.
							  distanta_geometrica*=factor_distanta;
							  distanta_viteza*=factor_distanta;
							  distanta_parcursa*=factor_distanta;
							  // Movement time is the window minus stops and blind zones. When it
							  // is positive, the average speed is distanta_viteza divided by it;
							  // otherwise 0 is shown. Example: a 3600 s window with 1200 s of
							  // stops, 600 s blind and 18000 m gives 18000/1800 = 10 m/s, about 36
							  // Km/h.
							  if (diferenta0-stationare_totala-blind_total>0)
							  {
								  writer.Write("<tr><td colspan='8' align='center'><br><font color='#0D287B' face='arial, verdana' size='2'><b>Situatie cumulata pe masina: </font><font color='#FF6103' face='arial, verdana' size='2'>"+nume_masina+"</font></b><br><table border='1' ceelpadding='0' cellspacing='0'><tr><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'><b>Indicator</b></font></td><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'><b>Valoare</b></font></td></tr><tr><td align='left'><font face='arial, verdana' color='#0D287B' size='2'>"+setpagelang("Durata analizata",index_limbaj)+":</font></td><td align='right'><font face='arial, verdana' color='#0D287B' size='2'>"+s_to_t(diferenta0)+"</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+setpagelang("Deplasare totala",index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+s_to_t(diferenta0-stationare_totala-blind_total)+"</font></td></tr><tr><td align='left' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+setpagelang("Stationare totala",index_limbaj)+":</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+s_to_t(stationare_totala)+"</font></td></tr><tr><td align='left' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+setpagelang("Blind zone",index_limbaj)+":</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+s_to_t(blind_total)+"(~"+Math.Round(distanta_blind).ToString()+" m)</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+setpagelang("Distanta parcursa",index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_parcursa).ToString()+" (m)</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+setpagelang("Distanta geometrica",index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_geometrica).ToString()+" (m)</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+setpagelang("Distanta parcursa",index_limbaj)+" (v):</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_viteza).ToString()+" (m)</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+setpagelang("Viteza medie",index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_viteza/(diferenta0-stationare_totala-blind_total),2).ToString()+" m/s =~ "+Math.Round(distanta_viteza*3.6/(diferenta0-stationare_totala-blind_total),1).ToString()+" Km/h</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+setpagelang("Viteza maxima",index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+viteza_maxima.ToString()+" m/s =~ "+Math.Round(viteza_maxima*3.6).ToString()+" Km/h</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+setpagelang("Consum estimat",index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(consum_estimat,2).ToString()+" litri</font></td></tr></table><br></td></tr>");
								  writer.Flush();
								  // Each vehicle with rows adds one line to sinteza, the
								  // all-vehicles table written after the loop.
								  sinteza=sinteza+"<tr><td>"+nume_masina+"</td><td>"+s_to_t(diferenta0-stationare_totala-blind_total)+"</td><td>"+s_to_t(stationare_totala)+"</td><td>"+s_to_t(blind_total)+"</td><td>"+Math.Round(distanta_parcursa).ToString()+" (m)</td><td>"+Math.Round(distanta_geometrica).ToString()+" (m)</td><td>"+Math.Round(distanta_viteza).ToString()+" (m)</td><td>"+Math.Round(distanta_viteza/(diferenta0-stationare_totala-blind_total),2).ToString()+" m/s =~ "+Math.Round(distanta_viteza*3.6/(diferenta0-stationare_totala-blind_total),1).ToString()+" Km/h</td><td>"+viteza_maxima.ToString()+" m/s =~ "+Math.Round(viteza_maxima*3.6).ToString()+" Km/h</td><td>"+Math.Round(consum_estimat,2).ToString()+" litri</td></tr>";
							  }
							  else
							  {
								  writer.Write("<tr><td colspan='8' align='center'><br><font color='#0D287B' face='arial, verdana' size='2'><b>Situatie cumulata pe masina: </font><font color='#FF6103' face='arial, verdana' size='2'>"+nume_masina+"</font></b><br><table border='1' ceelpadding='0' cellspacing='0'><tr><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'><b>Indicator</b></font></td><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'><b>Valoare</b></font></td></tr><tr><td align='left'><font face='arial, verdana' color='#0D287B' size='2'>"+setpagelang("Durata analizata",index_limbaj)+":</font></td><td align='right'><font face='arial, verdana' color='#0D287B' size='2'>"+s_to_t(diferenta0)+"</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+setpagelang("Deplasare totala",index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+s_to_t(diferenta0-stationare_totala-blind_total)+"</font></td></tr><tr><td align='left' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+setpagelang("Stationare totala",index_limbaj)+":</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+s_to_t(stationare_totala)+"</font></td></tr><tr><td align='left' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+setpagelang("Blind zone",index_limbaj)+":</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+s_to_t(blind_total)+"(~"+Math.Round(distanta_blind).ToString()+" m)</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+setpagelang("Distanta parcursa",index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_parcursa).ToString()+" (m)</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+setpagelang("Distanta geometrica",index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_geometrica).ToString()+" (m)</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+setpagelang("Distanta parcursa",index_limbaj)+" (v):</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_viteza).ToString()+" (m)</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+setpagelang("Viteza medie",index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>0 m/s =~ 0 Km/h</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+setpagelang("Viteza maxima",index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+viteza_maxima.ToString()+" m/s =~ "+Math.Round(viteza_maxima*3.6,1).ToString()+" Km/h</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+setpagelang("Consum estimat",index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(consum_estimat,2).ToString()+" litri</font></td></tr></table><br></td></tr>");
								  writer.Flush();
								  sinteza=sinteza+"<tr><td>"+nume_masina+"</td><td>"+s_to_t(diferenta0-stationare_totala-blind_total)+"</td><td>"+s_to_t(stationare_totala)+"</td><td>"+s_to_t(blind_total)+"</td><td>"+Math.Round(distanta_parcursa).ToString()+" (m)</td><td>"+Math.Round(distanta_geometrica).ToString()+" (m)</td><td>"+Math.Round(distanta_viteza).ToString()+" (m)</td><td>0 m/s =~ 0 Km/h</td><td>"+viteza_maxima.ToString()+" m/s =~ "+Math.Round(viteza_maxima*3.6).ToString()+" Km/h</td><td>"+Math.Round(consum_estimat,2).ToString()+" litri</td></tr>";
							  }
							  writer.Write("</table><br><br>");
							  writer.Flush();
						  }
						  writer.Write("</td></tr><tr><td>");
						  writer.Flush();
					  }
					  writer.Write("</td></tr></table>");
					  writer.Flush();
					  writer.Write("<br><br>Sinteza<br><br><table border=\"1\"><tr><td>"+setpagelang("Masina",index_limbaj)+"</td><td>"+setpagelang("Deplasare totala",index_limbaj)+"</td><td>"+setpagelang("Stationare totala",index_limbaj)+"</td><td>"+setpagelang("Blind zone",index_limbaj)+"</td><td>"+setpagelang("Distanta parcursa",index_limbaj)+"</td><td>"+setpagelang("Distanta geometrica",index_limbaj)+"</td><td>"+setpagelang("Distanta parcursa",index_limbaj)+" (v)</td><td>"+setpagelang("Viteza medie",index_limbaj)+"</td><td>"+setpagelang("Viteza maxima",index_limbaj)+"</td><td>"+setpagelang("Consum estimat",index_limbaj)+"</td></tr>"+sinteza+"</table>");
					  writer.Flush();
					  writer.Write("</body></html>");
					  writer.Flush();
					  writer.Close();
					  // temp\stationari.txt is rewritten on every run, and it is empty when no
					  // stop reached 120 s.
					  using(StreamWriter writer2=File.CreateText(Directory.GetCurrentDirectory()+@"\temp\stationari.txt"))
					  {
						  writer2.Write(stationari);
						  writer2.Flush();
						  writer2.Close();
					  }
				  }
				  // The report opens only when nothing threw. Any failure, including the download,
				  // is shown with the source path trimmed as in "captura".
				  Form_ie raportf=new Form_ie(this);
				  raportf.webView21.Source=new Uri(Directory.GetCurrentDirectory()+@"\temp\raport.html");
				  raportf.Show();
				  }
				  catch (Exception r1)
				  {
					  string rez=r1.ToString();
					  int inIndex=rez.LastIndexOf(" in ");
					  int slashIndex=rez.LastIndexOf("\\");
					  if(inIndex>=0 && slashIndex-inIndex-3>0) rez=rez.Remove(inIndex+4,slashIndex-inIndex-3);
					  MessageBox.Show(rez);
				  }
			  }
		  }
	}
}
