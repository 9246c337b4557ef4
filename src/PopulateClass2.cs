/*
 * Handles text commands of the form "command;argument" and dispatches on the first field, compared
 * case-insensitively; each command is checked by its own if, so unknown commands do nothing. The
 * simpler commands call back into the owner form or close it. The track commands read
 * tab-separated daily files under date/year/month/day, filter them to a time window, reduce them
 * to turning and stop points, and pass the result as an XML string to the owner's runjava. The
 * capture command fills and shows a newpoint dialog. The report command writes temp/raport.html
 * and temp/stationari.txt. All shared state lives on the owner form, and every call ends with
 * myOwner.Invalidate.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Web;

namespace SELNODEX
{
	public class PopulateClass2: IPopulateWindow2
	{
		/// <summary>
		/// Owner form passed in at construction. Every command reads its settings and helpers
		/// through it (parinte1, parinte2, container, runjava, thresholds) and writes results back
		/// to it, so it must be non-null before PopulateWindow is called.
		/// </summary>
		private help myOwner;
		/// <summary>
		/// Stores the owner; no other setup happens, and nothing is read from the owner until a
		/// command arrives.
		/// </summary>
		public PopulateClass2(help ownerForm)
		{
			this.myOwner=ownerForm;
		}
		/// <summary>
		/// Runs one command per call. mesaje[0] picks the branch and mesaje[1] carries its payload.
		/// Any command that reads mesaje[1] needs a ';' in the message, or indexing past the array
		/// throws. Exceptions inside captura and raport are caught and shown; errors in the other
		/// branches leave the method before Invalidate runs.
		/// </summary>
		public void PopulateWindow(string mesaj)
		{
			// Splitting on ';' only: commas inside mesaje[1] stay intact so the track and report
			// branches can split that field again.
			string[] mesaje=mesaj.Split(new Char[] {';'});
			// pozitie takes no payload and only forwards an empty argument to runjava under the
			// name "undee".
			if (mesaje[0].ToLower()=="pozitie"){myOwner.runjava("undee","");}
			// zonaveche is read as lines after "<br>" is turned into a newline, and only its third
			// line (index 2) is sent to "putold". Example: "a<br>b<br>c" splits to three lines and
			// sends "c"; with two lines or fewer nothing is sent.
			if (mesaje[0].ToLower()=="getold"){if (myOwner.parinte2.zonaveche.Replace("<br>","\n").Split(new Char[] {'\n'}).Length>2){myOwner.runjava("putold",myOwner.parinte2.zonaveche.Replace("<br>","\n").Split(new Char[] {'\n'})[2]);}}
			// Saves the payload as parinte2.zonadef and closes the owner form; Invalidate still
			// runs on that form afterwards.
			if (mesaje[0].ToLower()=="salvarezona"){myOwner.parinte2.zonadef=mesaje[1];myOwner.Close();}
			if (mesaje[0].ToLower()=="doartraseu")
			{
				#region doartraseu
				// In this branch arg2[2] is used as the name of the daily data file, not as a
				// host. The times arrive with '~' in place of a space and '_' in place of ':', so
				// "10_30_00" becomes "10:30:00" before parsing.
				string[] arg2=mesaje[1].Split(new Char[] {','});/*0-timp inceput;1-timp sfarsit;2-cale GPS;3-grupa;4-subgrupa;5-nr. masina;6-tipul masinii*/
				// Stores "start;end;name" on the owner with the separators restored; the two times
				// use the same substitution as the parse below.
				myOwner.argumente_vizualizare=arg2[0].Replace("~"," ").Replace("_",":")+";"+arg2[1].Replace("~"," ").Replace("_",":")+";"+arg2[2];
				// DateTime.Parse uses the current culture, so the restored date text must match it
				// or this throws out of the method uncaught.
				DateTime timemin=DateTime.Parse(arg2[0].Replace("~"," ").Replace("_",":"));
				DateTime timemax=DateTime.Parse(arg2[1].Replace("~"," ").Replace("_",":"));
				// Fixed reference instant; every secp/secf value below is the number of seconds
				// between a record's timestamp and this instant, so differences between them give
				// elapsed seconds.
				DateTime timezero=new DateTime(2004,1,1,0,0,0);
				// Inclusive bounds on the raw integer coordinate fields info[2] and info[3]; a
				// record outside them is skipped entirely.
				double minlat=-9*Math.Pow(10,7);
				double maxlat=+9*Math.Pow(10,7);
				double minlon=-18*Math.Pow(10,7);
				double maxlon=+18*Math.Pow(10,7);
				string carefolosesc=arg2[2];
				// XML accumulator; each retained point is appended as a Firma0 element with lat
				// and lon, and the wrapper is closed after the loops.
				string destinatie="<Data><Firme>";
				/***************************************/
				DateTime timeo=new DateTime();
				timeo=timemin;
				TimeSpan deltasec0=timemax.Subtract(timemin);
				// Window length in seconds. Stop absorption and collinear merging below only
				// happen when it exceeds 900; for shorter windows every moving point is kept.
				double durata=deltasec0.TotalSeconds;
				TimeSpan deltasec=timemin.Subtract(timezero);
				double secmin=deltasec.TotalSeconds;
				TimeSpan deltasec8=timemax.Subtract(timezero);
				double secmax=deltasec8.TotalSeconds;
				// Point state: 0 means no accepted record yet, 1 means an anchor (the p values) is
				// held, 2 means an anchor plus a candidate end point (the f values) is held.
				int gasitprimul=0;
				// The p set describes the anchor point that will be written next; the f set
				// describes the candidate that may still be pushed further along a straight line.
				// sirsp and sirsf hold the stationary seconds gathered at each.
				double lat0=-1;
				double lon0=-1;
				string datap="";
				string timep="";
				double secp=0;
				double spp=0;
				double roap=0;
				double sirsp=0;
				double latf=-1;
				double lonf=-1;
				string dataf="";
				string timef="";
				double secf=0;
				double spf=0;
				double roaf=0;
				double sirsf=0;
				// Walks the window one calendar day at a time. The test joins
				// DateToStringMySQL(timeo) with 00:00:00 and compares that with timemax, so a day
				// is still visited when timemax falls part way through it. Example: from 22:00 on
				// one day to 02:00 two days later visits three days.
				for (;DateTime.Parse(myOwner.DateToStringMySQL(timeo)+" 00:00:00")<=timemax;timeo=timeo.AddDays(1))//parcurg zilele ce trebuiesc verificate
				{
					// Day folders use unpadded numbers, e.g. month 3 is "3", not "03"; a missing
					// folder just skips that day.
					if (Directory.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+timeo.Year.ToString()+Path.DirectorySeparatorChar+timeo.Month.ToString()+Path.DirectorySeparatorChar+timeo.Day.ToString())==true)//daca exista nr, sa va sa fie si fisiere
					{
						// File name is the argument with hyphens removed and lowercased, e.g.
						// "AB-12-CD" gives "ab12cd.txt".
						if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+timeo.Year.ToString()+Path.DirectorySeparatorChar+timeo.Month.ToString()+Path.DirectorySeparatorChar+timeo.Day.ToString()+Path.DirectorySeparatorChar+carefolosesc.Replace("-","").ToLower()+".txt")==true)//merg mai departe doar daca exista si fisierul care
						{
							// The reader is closed after the loop; an exception from a parse
							// inside the loop leaves the method before that Close.
							StreamReader cdfile=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+timeo.Year.ToString()+Path.DirectorySeparatorChar+timeo.Month.ToString()+Path.DirectorySeparatorChar+timeo.Day.ToString()+Path.DirectorySeparatorChar+carefolosesc.Replace("-","").ToLower()+".txt");
							string inreg="";
							while ((inreg=cdfile.ReadLine())!=null)//parcurg fisierul cu date
							{
								// Fields used: [1] time of day, [2] and [3] integer coordinates,
								// [4] speed, [5] a number that may carry a "~" suffix. A short
								// line makes the indexing throw.
								string[] info=inreg.Split(new Char[] {'\t'});
								// A record counts only when the folder date plus its time lies
								// inside [timemin, timemax] inclusive and both coordinates are
								// inside the bounds above; Int32.Parse rejects non-integer
								// coordinates by throwing.
								if (DateTime.Parse(myOwner.DateToStringMySQL(timeo)+" "+info[1])>=timemin && DateTime.Parse(myOwner.DateToStringMySQL(timeo)+" "+info[1])<=timemax && minlat<=Int32.Parse(info[2]) && maxlat>=Int32.Parse(info[2]) && minlon<=Int32.Parse(info[3])&& maxlon>=Int32.Parse(info[3]))//verific input-ul
								{
									if (gasitprimul==0)
									{
										// The first accepted record becomes the anchor;
										// coordinates are stored as the values ll_s returns for
										// the raw fields.
										lat0=myOwner.ll_s(info[2]);
										lon0=myOwner.ll_s(info[3]);
										datap=myOwner.DateToStringMySQL(timeo);
										timep=info[1];
										TimeSpan deltasec01=DateTime.Parse(myOwner.DateToStringMySQL(timeo)+" "+info[1]).Subtract(timezero);
										secp=deltasec01.TotalSeconds;
										spp=Double.Parse(info[4]);
										// Keeps only the part before "~" when "~" appears after
										// the first character, so "12~x" gives 12. A leading "~"
										// gives IndexOf 0, which fails the test, and the whole
										// text is parsed.
										roap=(info[5].IndexOf("~")>0)?Double.Parse(info[5].Substring(0,info[5].IndexOf("~"))):Double.Parse(info[5]);
										sirsp=0;
										gasitprimul=1;
									}
									else if (gasitprimul==1)
									{
										double latn=myOwner.ll_s(info[2]);
										double lonn=myOwner.ll_s(info[3]);
										string datapn=myOwner.DateToStringMySQL(timeo);
										string timepn=info[1];
										TimeSpan deltasec1=DateTime.Parse(myOwner.DateToStringMySQL(timeo)+" "+info[1]).Subtract(timezero);
										double secpn=deltasec1.TotalSeconds;
										double spn=Double.Parse(info[4]);
										double roan=(info[5].IndexOf("~")>0)?Double.Parse(info[5].Substring(0,info[5].IndexOf("~"))):Double.Parse(info[5]);
										// A zero-speed record after the anchor is absorbed into
										// it. sirsp is overwritten, not summed, because secp stays
										// fixed: anchor at 1000 s, stops at 1030 and 1090 give 30
										// and then 90.
										if (spn==0 && durata>900)
										{
											sirsp=secpn-secp;
										}
										else
										{
											// The first moving record (or any record in a short
											// window) becomes the candidate, which moves the state
											// to 2.
											latf=latn;
											lonf=lonn;
											dataf=datapn;
											timef=timepn;
											secf=secpn;
											spf=spn;
											roaf=roan;
											gasitprimul=2;
										}
									}
									else if (gasitprimul==2)
									{
										double latn=myOwner.ll_s(info[2]);
										double lonn=myOwner.ll_s(info[3]);
										string datapn=myOwner.DateToStringMySQL(timeo);
										string timepn=info[1];
										TimeSpan deltasec1=DateTime.Parse(myOwner.DateToStringMySQL(timeo)+" "+info[1]).Subtract(timezero);
										double secpn=deltasec1.TotalSeconds;
										double spn=Double.Parse(info[4]);
										double roan=(info[5].IndexOf("~")>0)?Double.Parse(info[5].Substring(0,info[5].IndexOf("~"))):Double.Parse(info[5]);
										// Zero-speed records after the candidate are absorbed into
										// it, measured from secf the same way as sirsp above.
										if (spn==0 && durata>900)
										{
											sirsf=secpn-secf;
										}
										else 
										{
											// A, B and C describe the line through the anchor and
											// the candidate as A·lat + B·lon + C = 0; substituting
											// either point gives zero. Example: anchor (0,0),
											// candidate (0,10) gives A=10, B=0, C=0.
											double A=lonf-lon0;
											double B=-(latf-lat0);
											double C=lon0*(latf-lat0)-lat0*(lonf-lon0);
											// d is the perpendicular distance from the new point
											// to that line, dr its straight distance from the
											// anchor, and dp its distance along the line from the
											// anchor. Example: new point (1,20) gives d=1,
											// dr≈20.02, dp=20. If anchor and candidate coincide,
											// the divisor is zero and d is not finite.
											double d=Math.Abs(A*latn+B*lonn+C)/Math.Sqrt(A*A+B*B);
											double dr=Math.Sqrt((latn-lat0)*(latn-lat0)+(lonn-lon0)*(lonn-lon0));
											double dp=Math.Sqrt(dr*dr-d*d);
											// The candidate is pushed forward only when the new
											// point lies within abatere_limita of the line, the
											// candidate's stop time is within stationare_limita,
											// the new point is further along than the candidate
											// (sqrt(A²+B²) is the anchor-to-candidate length, 10
											// in the example, below dp=20), and the window exceeds
											// 900 s. A non-finite d fails the first test.
											if (d<=myOwner.abatere_limita
												&&
												sirsf<=myOwner.stationare_limita
												&&
												Math.Sqrt(A*A+B*B)<dp
												&&
												durata>900
												)
											{
												// Extending: the new point replaces the candidate
												// and the anchor stays, so points along a straight
												// stretch collapse into one segment; the candidate's
												// stop time restarts at zero.
												latf=latn;
												lonf=lonn;
												dataf=datapn;
												timef=timepn;
												secf=secpn;
												spf=spn;
												roaf=roan;
												sirsf=0;
											}
											else
											{
												// Breaking: the anchor is written out, the candidate
												// becomes the new anchor together with its stop
												// time, and the new point becomes the candidate.
												// Points therefore appear in time order.
												destinatie=destinatie+"<Firma0><lat>"+lat0.ToString()+"</lat><lon>"+lon0.ToString()+"</lon></Firma0>";
												lat0=latf;
												lon0=lonf;
												datap=dataf;
												timep=timef;
												secp=secf;
												sirsp=sirsf;
												spp=spf;
												roap=roaf;
												latf=latn;
												lonf=lonn;
												dataf=datapn;
												timef=timepn;
												secf=secpn;
												spf=spn;
												roaf=roan;
												sirsf=0;
											}
										}
									}
								}
							}
							cdfile.Close();
						}
					}
				}
				// State 0 at the end writes no point, so the result is the empty Data/Firme
				// wrapper; state 1 writes the anchor alone.
				if (gasitprimul==1)// daca a gasit doar un punct
				{
					destinatie=destinatie+"<Firma0><lat>"+lat0.ToString()+"</lat><lon>"+lon0.ToString()+"</lon></Firma0>";
				}
				// State 2 still holds two unwritten points, the anchor and the last candidate, so
				// both are appended here.
				if (gasitprimul==2)// daca a gasit mai mult de un punct
				{
					destinatie=destinatie+"<Firma0><lat>"+lat0.ToString()+"</lat><lon>"+lon0.ToString()+"</lon></Firma0>";
					destinatie=destinatie+"<Firma0><lat>"+latf.ToString()+"</lat><lon>"+lonf.ToString()+"</lon></Firma0>";
				}
				destinatie+="</Firme></Data>";
				try
				{
					// Only the runjava call is guarded; a failure there shows "Error 103" with the
					// exception text, and the method continues to Invalidate.
					myOwner.runjava("traseu_local",destinatie);
				}
				catch (Exception err)
				{
					MessageBox.Show("Error 103.\r\n"+err.ToString());
				}
				#endregion
			}
			if (mesaje[0].ToLower()=="traseu")
			{
				#region traseu
				// Here arg[2] is the host the vehicle list is downloaded from and arg[3] to arg[6]
				// are query values. Note the mapping below: arg[6] is sent as Id_user, arg[3] as
				// Id_grup, arg[4] as Id_subgrup and arg[5] as nr_masina.
				string[] arg=mesaje[1].Split(new Char[] {','});/*0-timp inceput;1-timp sfarsit;2-cale GPS;3-grupa;4-subgrupa;5-nr. masina;6-tipul masinii*/
				// Unlike doartraseu, the third part stored on the owner is arg[5].
				myOwner.argumente_vizualizare=arg[0].Replace("~"," ").Replace("_",":")+";"+arg[1].Replace("~"," ").Replace("_",":")+";"+arg[5];
				DateTime timemin=DateTime.Parse(arg[0].Replace("~"," ").Replace("_",":"));
				DateTime timemax=DateTime.Parse(arg[1].Replace("~"," ").Replace("_",":"));
				DateTime timezero=new DateTime(2004,1,1,0,0,0);
				double minlat=-9*Math.Pow(10,7);
				double maxlat=+9*Math.Pow(10,7);
				double minlon=-18*Math.Pow(10,7);
				double maxlon=+18*Math.Pow(10,7);
				string tipvehicul=arg[6];
				string userid=arg[3];
				string sgrupid=arg[4];
				string snameid=arg[5];
				// Record count that gates collinear merging; the default of 100000 passes the
				// >1500 test, so merging stays allowed whenever no count is taken.
				int nrdeinreg=100000;
				// A count is taken only for a name longer than one character and a window whose
				// start and end give the same DateToStringMySQL string. It reads only that day's
				// file for the name, with hyphens removed and lowercased. Example: 800 matching
				// records set nrdeinreg to 800, so no point is merged.
				if (snameid.Length>1 && myOwner.DateToStringMySQL(timemin)==myOwner.DateToStringMySQL(timemax))
				{
					if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+timemin.Year.ToString()+Path.DirectorySeparatorChar+timemin.Month.ToString()+Path.DirectorySeparatorChar+timemin.Day.ToString()+Path.DirectorySeparatorChar+snameid.Replace("-","").ToLower()+".txt")==true)//merg mai departe doar daca exista si fisierul care
					{
						// Reset only once the file exists; a missing file keeps the default of
						// 100000.
						nrdeinreg=0;
						StreamReader cdfile=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+timemin.Year.ToString()+Path.DirectorySeparatorChar+timemin.Month.ToString()+Path.DirectorySeparatorChar+timemin.Day.ToString()+Path.DirectorySeparatorChar+snameid.Replace("-","").ToLower()+".txt");
						string inreg="";
						while ((inreg=cdfile.ReadLine())!=null)//parcurg fisierul cu date
						{
							string[] info=inreg.Split(new Char[] {'\t'});
							// The same time and coordinate filter as the main loops, so the count
							// matches the records that would be processed for that day.
							if (DateTime.Parse(myOwner.DateToStringMySQL(timemin)+" "+info[1])>=timemin && DateTime.Parse(myOwner.DateToStringMySQL(timemin)+" "+info[1])<=timemax && minlat<=Int32.Parse(info[2]) && maxlat>=Int32.Parse(info[2]) && minlon<=Int32.Parse(info[3])&& maxlon>=Int32.Parse(info[3]))//verific input-ul
							{
								nrdeinreg++;
							}
						}
						cdfile.Close();
					}
				}
				// The download is outside any try, so a network or file error leaves
				// PopulateWindow uncaught. The file is overwritten in temp, which must already
				// exist.
				System.Net.WebClient client0 = new WebClient();
				client0.DownloadFile("http://"+arg[2]+"/gps/voiture.php?Id_user="+tipvehicul+"&Id_grup="+userid+"&Id_subgrup="+sgrupid+"&nr_masina="+snameid,Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"masini.txt");
				// The downloaded text is loaded as plain text into the owner's container control
				// and read back from its Text, so the list passes through that control.
				myOwner.container.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"masini.txt",RichTextBoxStreamType.PlainText);
				// Takes the text between "<body>" and "</body>", turns "<>" into a tab and "<br>"
				// into a newline. Each line is then "name<TAB>file id". Example:
				// "AB1<>ab1<br>CD2<>cd2" gives "AB1\tab1" and "CD2\tcd2".
				string lista=myOwner.container.Text.Substring(myOwner.container.Text.IndexOf("<body>")+6);
				lista=lista.Substring(0,lista.IndexOf("</body>")).Replace("<>","\t").Replace("<br>","\n");
				string[] listaid=lista.Split(new Char[] {'\n'});
				string destinatie="<Data><Firme>";
				// Every line is processed, including a possible empty last one; for that line the
				// file name is just ".txt" and normally yields no points.
				for (int i=0;i<listaid.Length;i++)//parcurgem toate masinile
				{
					/***************************************/
					DateTime timeo=new DateTime();
					timeo=timemin;
					TimeSpan deltasec0=timemax.Subtract(timemin);
					double durata=deltasec0.TotalSeconds;
					TimeSpan deltasec=timemin.Subtract(timezero);
					double secmin=deltasec.TotalSeconds;
					TimeSpan deltasec8=timemax.Subtract(timezero);
					double secmax=deltasec8.TotalSeconds;
					int gasitprimul=0;
					double lat0=-1;
					double lon0=-1;
					string datap="";
					string timep="";
					double secp=0;
					double spp=0;
					double roap=0;
					double sirsp=0;
					double latf=-1;
					double lonf=-1;
					string dataf="";
					string timef="";
					double secf=0;
					double spf=0;
					double roaf=0;
					double sirsf=0;
					for (;DateTime.Parse(myOwner.DateToStringMySQL(timeo)+" 00:00:00")<=timemax;timeo=timeo.AddDays(1))//parcurg zilele ce trebuiesc verificate
					{
						if (Directory.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+timeo.Year.ToString()+Path.DirectorySeparatorChar+timeo.Month.ToString()+Path.DirectorySeparatorChar+timeo.Day.ToString())==true)//daca exista nr, sa va sa fie si fisiere
						{
							// The data file name is the text after the first tab, used as given,
							// without the hyphen removal and lowercasing applied in the count
							// above.
							if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+timeo.Year.ToString()+Path.DirectorySeparatorChar+timeo.Month.ToString()+Path.DirectorySeparatorChar+timeo.Day.ToString()+Path.DirectorySeparatorChar+listaid[i].Substring(listaid[i].IndexOf('\t')+1)+".txt")==true)//merg mai departe doar daca exista si fisierul care
							{
								StreamReader cdfile=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+timeo.Year.ToString()+Path.DirectorySeparatorChar+timeo.Month.ToString()+Path.DirectorySeparatorChar+timeo.Day.ToString()+Path.DirectorySeparatorChar+listaid[i].Substring(listaid[i].IndexOf('\t')+1)+".txt");
								string inreg="";
								while ((inreg=cdfile.ReadLine())!=null)//parcurg fisierul cu date
								{
									string[] info=inreg.Split(new Char[] {'\t'});
									// Same acceptance filter as in doartraseu.
									if (DateTime.Parse(myOwner.DateToStringMySQL(timeo)+" "+info[1])>=timemin && DateTime.Parse(myOwner.DateToStringMySQL(timeo)+" "+info[1])<=timemax && minlat<=Int32.Parse(info[2]) && maxlat>=Int32.Parse(info[2]) && minlon<=Int32.Parse(info[3])&& maxlon>=Int32.Parse(info[3]))//verific input-ul
									{
										// States 0 to 2 work exactly as in doartraseu; only the
										// output and the extra nrdeinreg gate differ.
										if (gasitprimul==0)
										{
											lat0=myOwner.ll_s(info[2]);
											lon0=myOwner.ll_s(info[3]);
											datap=myOwner.DateToStringMySQL(timeo);
											timep=info[1];
											TimeSpan deltasec01=DateTime.Parse(myOwner.DateToStringMySQL(timeo)+" "+info[1]).Subtract(timezero);
											secp=deltasec01.TotalSeconds;
											spp=Double.Parse(info[4]);
											roap=(info[5].IndexOf("~")>0)?Double.Parse(info[5].Substring(0,info[5].IndexOf("~"))):Double.Parse(info[5]);
											sirsp=0;
											gasitprimul=1;
										}
										else if (gasitprimul==1)
										{
											double latn=myOwner.ll_s(info[2]);
											double lonn=myOwner.ll_s(info[3]);
											string datapn=myOwner.DateToStringMySQL(timeo);
											string timepn=info[1];
											TimeSpan deltasec1=DateTime.Parse(myOwner.DateToStringMySQL(timeo)+" "+info[1]).Subtract(timezero);
											double secpn=deltasec1.TotalSeconds;
											double spn=Double.Parse(info[4]);
											double roan=(info[5].IndexOf("~")>0)?Double.Parse(info[5].Substring(0,info[5].IndexOf("~"))):Double.Parse(info[5]);
											if (spn==0 && durata>900)
											{
												sirsp=secpn-secp;
											}
											else
											{
												latf=latn;
												lonf=lonn;
												dataf=datapn;
												timef=timepn;
												secf=secpn;
												spf=spn;
												roaf=roan;
												gasitprimul=2;
											}
										}
										else if (gasitprimul==2)
										{
											double latn=myOwner.ll_s(info[2]);
											double lonn=myOwner.ll_s(info[3]);
											string datapn=myOwner.DateToStringMySQL(timeo);
											string timepn=info[1];
											TimeSpan deltasec1=DateTime.Parse(myOwner.DateToStringMySQL(timeo)+" "+info[1]).Subtract(timezero);
											double secpn=deltasec1.TotalSeconds;
											double spn=Double.Parse(info[4]);
											double roan=(info[5].IndexOf("~")>0)?Double.Parse(info[5].Substring(0,info[5].IndexOf("~"))):Double.Parse(info[5]);
											if (spn==0 && durata>900)
											{
												sirsf=secpn-secf;
											}
											else 
											{
												double A=lonf-lon0;
												double B=-(latf-lat0);
												double C=lon0*(latf-lat0)-lat0*(lonf-lon0);
												double d=Math.Abs(A*latn+B*lonn+C)/Math.Sqrt(A*A+B*B);
												double dr=Math.Sqrt((latn-lat0)*(latn-lat0)+(lonn-lon0)*(lonn-lon0));
												double dp=Math.Sqrt(dr*dr-d*d);
												// The extra nrdeinreg test turns merging off when a
												// counted single-day file has 1500 records or fewer.
												if (d<=myOwner.abatere_limita
													&&
													sirsf<=myOwner.stationare_limita
													&&
													Math.Sqrt(A*A+B*B)<dp
													&&
													durata>900
                                                    &&
                                                    nrdeinreg>1500
													)
												{
													latf=latn;
													lonf=lonn;
													dataf=datapn;
													timef=timepn;
													secf=secpn;
													spf=spn;
													roaf=roan;
													sirsf=0;
												}
												else
												{
													// The anchor's element name encodes its kind. With a
													// stop time above stationare_limita it is Firma5; a
													// positive stop time at or below it gives Firma6,
													// and both report speed 0. With no stop time it is
													// Firma4 with the anchor's speed. Example with
													// stationare_limita 300: 420 gives Firma5, 60 gives
													// Firma6, 0 gives Firma4.
													if (sirsp>0)
													{
														if (sirsp>myOwner.stationare_limita)
														{
															// Element fields: time is seconds from the reference
															// instant, durata the stop seconds, Nume the text
															// before the tab in the list line, zi and ora the
															// record's date and time. X and Y are always 0.
															destinatie=destinatie+"<Firma5><time>"+secp.ToString()+"</time><viteza>0</viteza><durata>"+sirsp.ToString()+"</durata><Nume>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</Nume><zi>"+datap+"</zi><ora>"+timep+"</ora><X>0</X><Y>0</Y><lat>"+lat0.ToString()+"</lat><lon>"+lon0.ToString()+"</lon></Firma5>";
														}
														else
														{
															destinatie=destinatie+"<Firma6><time>"+secp.ToString()+"</time><viteza>0</viteza><durata>"+sirsp.ToString()+"</durata><Nume>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</Nume><zi>"+datap+"</zi><ora>"+timep+"</ora><X>0</X><Y>0</Y><lat>"+lat0.ToString()+"</lat><lon>"+lon0.ToString()+"</lon></Firma6>";
														}
													}
													else
													{
														destinatie=destinatie+"<Firma4><time>"+secp.ToString()+"</time><viteza>"+spp.ToString()+"</viteza><durata>"+sirsp.ToString()+"</durata><Nume>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</Nume><zi>"+datap+"</zi><ora>"+timep+"</ora><X>0</X><Y>0</Y><lat>"+lat0.ToString()+"</lat><lon>"+lon0.ToString()+"</lon></Firma4>";
													}
													// After writing, the candidate shifts into the
													// anchor and the new point into the candidate, as in
													// doartraseu.
													lat0=latf;
													lon0=lonf;
													datap=dataf;
													timep=timef;
													secp=secf;
													sirsp=sirsf;
													spp=spf;
													roap=roaf;
													latf=latn;
													lonf=lonn;
													dataf=datapn;
													timef=timepn;
													secf=secpn;
													spf=spn;
													roaf=roan;
													sirsf=0;
												}
											}
										}
									}
								}
								cdfile.Close();
							}
						}
					}
					// Flushes the remaining anchor with the same Firma4/5/6 classification; with
					// state 2 the candidate follows, classified by its own stop time sirsf.
					if (gasitprimul==1)// daca a gasit doar un punct
					{
						if (sirsp>0)
						{
							if (sirsp>myOwner.stationare_limita)
							{
								destinatie=destinatie+"<Firma5><time>"+secp.ToString()+"</time><viteza>0</viteza><durata>"+sirsp.ToString()+"</durata><Nume>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</Nume><zi>"+datap+"</zi><ora>"+timep+"</ora><X>0</X><Y>0</Y><lat>"+lat0.ToString()+"</lat><lon>"+lon0.ToString()+"</lon></Firma5>";
							}
							else
							{
								destinatie=destinatie+"<Firma6><time>"+secp.ToString()+"</time><viteza>0</viteza><durata>"+sirsp.ToString()+"</durata><Nume>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</Nume><zi>"+datap+"</zi><ora>"+timep+"</ora><X>0</X><Y>0</Y><lat>"+lat0.ToString()+"</lat><lon>"+lon0.ToString()+"</lon></Firma6>";
							}
						}
						else
						{
							destinatie=destinatie+"<Firma4><time>"+secp.ToString()+"</time><viteza>"+spp.ToString()+"</viteza><durata>"+sirsp.ToString()+"</durata><Nume>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</Nume><zi>"+datap+"</zi><ora>"+timep+"</ora><X>0</X><Y>0</Y><lat>"+lat0.ToString()+"</lat><lon>"+lon0.ToString()+"</lon></Firma4>";
						}
					}
					if (gasitprimul==2)// daca a gasit mai mult de un punct
					{
						if (sirsp>0)
						{
							if (sirsp>myOwner.stationare_limita)
							{
								destinatie=destinatie+"<Firma5><time>"+secp.ToString()+"</time><viteza>0</viteza><durata>"+sirsp.ToString()+"</durata><Nume>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</Nume><zi>"+datap+"</zi><ora>"+timep+"</ora><X>0</X><Y>0</Y><lat>"+lat0.ToString()+"</lat><lon>"+lon0.ToString()+"</lon></Firma5>";
							}
							else
							{
								destinatie=destinatie+"<Firma6><time>"+secp.ToString()+"</time><viteza>0</viteza><durata>"+sirsp.ToString()+"</durata><Nume>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</Nume><zi>"+datap+"</zi><ora>"+timep+"</ora><X>0</X><Y>0</Y><lat>"+lat0.ToString()+"</lat><lon>"+lon0.ToString()+"</lon></Firma6>";
							}
						}
						else
						{
							destinatie=destinatie+"<Firma4><time>"+secp.ToString()+"</time><viteza>"+spp.ToString()+"</viteza><durata>"+sirsp.ToString()+"</durata><Nume>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</Nume><zi>"+datap+"</zi><ora>"+timep+"</ora><X>0</X><Y>0</Y><lat>"+lat0.ToString()+"</lat><lon>"+lon0.ToString()+"</lon></Firma4>";
						}
						if (sirsf>0)
						{
							if (sirsf>myOwner.stationare_limita)
							{
								destinatie=destinatie+"<Firma5><time>"+secf.ToString()+"</time><viteza>0</viteza><durata>"+sirsf.ToString()+"</durata><Nume>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</Nume><zi>"+dataf+"</zi><ora>"+timef+"</ora><X>0</X><Y>0</Y><lat>"+latf.ToString()+"</lat><lon>"+lonf.ToString()+"</lon></Firma5>";
							}
							else
							{
								destinatie=destinatie+"<Firma6><time>"+secf.ToString()+"</time><viteza>0</viteza><durata>"+sirsf.ToString()+"</durata><Nume>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</Nume><zi>"+dataf+"</zi><ora>"+timef+"</ora><X>0</X><Y>0</Y><lat>"+latf.ToString()+"</lat><lon>"+lonf.ToString()+"</lon></Firma6>";
							}
						}
						else
						{
							destinatie=destinatie+"<Firma4><time>"+secf.ToString()+"</time><viteza>"+spf.ToString()+"</viteza><durata>"+sirsf.ToString()+"</durata><Nume>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</Nume><zi>"+dataf+"</zi><ora>"+timef+"</ora><X>0</X><Y>0</Y><lat>"+latf.ToString()+"</lat><lon>"+lonf.ToString()+"</lon></Firma4>";
						}
					}
				}
				destinatie+="</Firme></Data>";
				try
				{
					// The combined XML for all vehicles goes to runjava as "search_local"; only
					// this call is guarded.
					myOwner.runjava("search_local",destinatie);
				}
				catch (Exception err)
				{
					MessageBox.Show("Error 103.\r\n"+err.ToString());
				}
				#endregion
			}
			if (mesaje[0].ToLower()=="captura")
			{
				try
				{
					#region captura
					// Payload fields are separated by "<br>" (turned into tabs). [0] to [2] form
					// the details text and [3] and [4] hold the coordinate texts; fewer than five
					// fields throws into the catch below.
					string[] pozpunct=mesaje[1].Replace("<br>","\t").Split(new Char[] {'\t'});
					// The dialog is created with parinte1 before any file is read, so it exists
					// even if the lists below cannot be filled.
					newpoint frm=new newpoint(myOwner.parinte1);
					// Name, type list and county list are filled only when clienti.txt exists;
					// without it the dialog still gets coordinates and details.
					if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti.txt")==true)
					{
						StreamReader nrpSR=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti.txt");
						string line;
						int maxnr=-1;
						// Finds the highest number N among lines with more than five tab fields
						// whose first field is "punct" (any case) followed by text. Non-numeric
						// suffixes are ignored by the empty catch. Example: Punct3, Punct7 and
						// PunctX give the name Punct8; with no match maxnr stays -1 and the name
						// is Punct0.
						while((line=nrpSR.ReadLine())!=null)
						{
							string[] linie=line.Split(new Char[] {'\t'});
							if (linie.Length>5)
							{
								// Length above 5 excludes a bare "Punct", which has no number to
								// parse.
								if (linie[0].Length>5)
								{
									if (linie[0].Substring(0,5).ToLower()=="punct")
									{
										try
										{
											int nr=Int32.Parse(linie[0].Substring(5));
											if (nr>maxnr){maxnr=nr;}
										}
										catch{;}
									}
								}
							}
						}
						nrpSR.Close();
						frm.nume.Text="Punct"+(maxnr+1).ToString();
						frm.tippunct.Items.Clear();
						frm.lst_tip.Items.Clear();
						// Each line of image/puncte_definite.txt adds its first field to the
						// tippunct combo and its first two fields as a row of lst_tip; a line
						// without a tab makes spl[1] throw into the catch.
						if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"puncte_definite.txt")==true)
						{
							StreamReader pctfile=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"puncte_definite.txt");
							string pctlin=null;
							while ((pctlin=pctfile.ReadLine())!=null)
							{
								string[] spl=pctlin.Split(new Char[] {'\t'});
								frm.tippunct.Items.Add((object)spl[0]);
								frm.lst_tip.Items.Add(new ListViewItem(new string [] {spl[0],spl[1]}));
							}
							pctfile.Close();
						}
						else
						{
							MessageBox.Show("The puncte_definite.txt file was moved, removed or renamed unauthorised!");
						}
						// Text is set after the items are loaded, so "generic" shows even if it is
						// not one of them.
						frm.tippunct.Text="generic";
						if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"judete.txt")==true)
						{
							StreamReader jdfile=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"judete.txt");
							string jdinr=null;
							// Only the text before the first tab of each judete.txt line is added.
							while ((jdinr=jdfile.ReadLine())!=null){frm.judet.Items.Add((object)jdinr.Split(new Char[] {'\t'})[0]);}
							jdfile.Close();
						}
						else
						{
							MessageBox.Show("The judete.txt file was moved, removed or renamed unauthorised!");
						}
						// Needs at least one item in judet, otherwise this assignment throws and
						// the catch block reports it.
						frm.judet.SelectedIndex=0;
						frm.label9.Text="Europa";
					}
					// Each coordinate text is read after its first ':', trimmed and split on
					// single spaces into three numbers, so a doubled space yields an empty part
					// and Parse throws.
					string[] latag=pozpunct[3].Substring(pozpunct[3].IndexOf(":")+1).Trim().Split(new Char[] {' '});
					string[] lonag=pozpunct[4].Substring(pozpunct[4].IndexOf(":")+1).Trim().Split(new Char[] {' '});
					// The three parts combine as first·3600 + second·60 + third and are stored as
					// text on the dialog. Example: "Lat: 45 30 15" gives 45·3600 + 30·60 + 15 =
					// 163815.
					frm.lat=(Double.Parse(latag[0])*3600+Double.Parse(latag[1])*60+Double.Parse(latag[2])).ToString();
					frm.lon=(Double.Parse(lonag[0])*3600+Double.Parse(lonag[1])*60+Double.Parse(lonag[2])).ToString();
					// The stored texts are parsed back and passed to xy_from_latlon with the fixed
					// region "Europa"; the two results are rounded to whole numbers for the x and
					// y boxes.
					double[] xy=myOwner.parinte1.xy_from_latlon("Europa",Double.Parse(frm.lat),Double.Parse(frm.lon));
					frm.x.Text=Math.Round(xy[0]).ToString();
					frm.y.Text=Math.Round(xy[1]).ToString();
					// Details read "field0(field1~field2)".
					frm.detalii.Text=pozpunct[0]+"("+pozpunct[1]+"~"+pozpunct[2]+")";
					// Modal: this call blocks until the dialog closes, and only then does
					// Invalidate run.
					frm.ShowDialog();
					#endregion
				}
				catch (Exception err)
				{
					string eroarea=err.ToString();
					int pozin=eroarea.LastIndexOf(" in ");
					int pozcale=eroarea.LastIndexOf("\\");
					if (pozin>=0 && pozcale-pozin-3>=0){eroarea=eroarea.Remove(pozin+4,pozcale-pozin-3);}
					MessageBox.Show(eroarea);
				}
			}
			if (mesaje[0].ToLower()=="raport")
			{
				#region raport
				try
				{
					// Same argument layout and query mapping as traseu.
					string[] arg2=mesaje[1].Split(new Char[] {','});/*0-timp inceput;1-timp sfarsit;2-cale GPS;3-grupa;4-subgrupa;5-nr. masina;6-tipul masinii*/
					DateTime timemin=DateTime.Parse(arg2[0].Replace("~"," ").Replace("_",":"));
					DateTime timemax=DateTime.Parse(arg2[1].Replace("~"," ").Replace("_",":"));
					DateTime timezero=new DateTime(2004,1,1,0,0,0);
					double minlat=-9*Math.Pow(10,7);
					double maxlat=+9*Math.Pow(10,7);
					double minlon=-18*Math.Pow(10,7);
					double maxlon=+18*Math.Pow(10,7);
					string tipvehicul=arg2[6];
					string userid=arg2[3];
					string sgrupid=arg2[4];
					string snameid=arg2[5];
					System.Net.WebClient client0 = new WebClient();
					// Same vehicle-list download and parsing as traseu; here it sits inside the
					// try, so a failure is shown by the catch below.
					client0.DownloadFile("http://"+arg2[2]+"/gps/voiture.php?Id_user="+tipvehicul+"&Id_grup="+userid+"&Id_subgrup="+sgrupid+"&nr_masina="+snameid,Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"masini.txt");
					myOwner.container.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"masini.txt",RichTextBoxStreamType.PlainText);
        			string lista=myOwner.container.Text.Substring(myOwner.container.Text.IndexOf("<body>")+6);
					lista=lista.Substring(0,lista.IndexOf("</body>")).Replace("<>","\t").Replace("<br>","\n");
					string[] listaid=lista.Split(new Char[] {'\n'});
					string afismasini="";
					// The report file is overwritten on each call. The JavaScript in its header
					// sends the texts of cells 0, 2 and 3 of a clicked table row, joined with ';',
					// to window.external.PopulateWindow.
					using (StreamWriter dfile=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"raport.html"))
					{
						dfile.Write("<html>\r\n"+
							"<head>\r\n"+
							"<title>Raport</title>\r\n"+
							"<meta http-equiv='Content-Type' content='text/html;charset=iso-8859-2'>\r\n"+
							"\t<script language=\"JavaScript\" id=\"clientEventHandlersJS\">\r\n"+
							"\t\t<!--\r\n"+
							"\t\tfunction callHostUI(sectionName)\r\n"+
							"\t\t{\r\n"+
							"\t\t\twindow.external.PopulateWindow(sectionName);\r\n"+
							"\t\t}\r\n"+
							"\t\t-->\r\n"+
							"\t</script>\r\n"+
							"</head>\r\n"+
							"<body onmousedown=\"event.srcElement.tagName=='TD'?callHostUI(event.srcElement.parentNode.children(0).innerText+';'+event.srcElement.parentNode.children(2).innerText+';'+event.srcElement.parentNode.children(3).innerText):event.srcElement.parentNode.tagName=='TD'?callHostUI(event.srcElement.parentNode.parentNode.children(0).innerText+';'+event.srcElement.parentNode.parentNode.children(2).innerText+';'+event.srcElement.parentNode.parentNode.children(3).innerText):{}\" bgcolor='#D9D9D9' text='#0D287B'>\r\n"+
							"<center><font size='3' face='trebuchet, arial, verdana' color='#757575'><i>RAPORT</i></font>" +
							"<br><font size='1'"+
							" face='trebuchet, arial, verdana' color='#003399'>"+myOwner.parinte1.DateTimeToStringMySQL(timemin)+" <--> "+myOwner.parinte1.DateTimeToStringMySQL(timemax)+"</font></center>" +
							"<table border='0'><tr><td>");
						dfile.Flush();
						// Collects one summary row per vehicle that has data; they are written in
						// the closing summary table.
						string tabel_de_consum="";
						// The last list element is skipped here, unlike in traseu.
						for (int i=0;i<listaid.Length-1;i++)//parcurgem toate masinile
						{
							string debiturile="";
							string consumurile="";
							// Consumption parameters by key: [0] Ralanti, [1] Referinta, [2]
							// Demaraj, [3] Spor, all 0 unless given. aexista records whether the
							// vehicle's file exists and gates every consumption addition.
							double[] cons=new double[4]{0,0,0,0};
							bool aexista=true;
							// The file is looked up by the vehicle name (before the tab) with
							// hyphens removed and lowercased, in the consumuri folder.
							if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"consumuri"+Path.DirectorySeparatorChar+listaid[i].Substring(0,listaid[i].IndexOf('\t')).Replace("-","").ToLower()+".txt")==true)//cauta fisier cu parametri de consum/calibrare
							{
								StreamReader consfile=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"consumuri"+Path.DirectorySeparatorChar+listaid[i].Substring(0,listaid[i].IndexOf('\t')).Replace("-","").ToLower()+".txt");
								string consline=null;
								while ((consline=consfile.ReadLine())!=null)//citeste pana la coenit in fisierul de consum
								{
									// Lines "index~debit~consum" build two comma lists; the row
									// with index "0" starts them, and that row must come first.
									// Example: "0~10~5" then "1~20~7" give debiturile "0,10,20"
									// and consumurile "5,7".
									if (consline.IndexOf("~")>0)//rand de debit
									{
										string[] spl=consline.Split(new Char[] {'~'});
										if (spl[0]=="0"){debiturile=debiturile+"0,"+spl[1];consumurile=consumurile+spl[2];}else{debiturile=debiturile+","+spl[1];consumurile=consumurile+","+spl[2];}
									}
									else if (consline.IndexOf("=")>0)
									{
										// Other lines are "key=value"; unknown keys are ignored,
										// and a value that does not parse throws into the report's
										// catch.
										switch (consline.Substring(0,consline.IndexOf("=")))
										{
											case "Ralanti":cons[0]=Double.Parse(consline.Substring(consline.IndexOf("=")+1));break;
											case "Referinta":cons[1]=Double.Parse(consline.Substring(consline.IndexOf("=")+1));break;
											case "Demaraj":cons[2]=Double.Parse(consline.Substring(consline.IndexOf("=")+1));break;
											case "Spor":cons[3]=Double.Parse(consline.Substring(consline.IndexOf("=")+1));break;
										}
									}
								}
								consfile.Close();
							}
							else
							{
								aexista=false;
							}
							string[] suma_debitata=debiturile.Split(new Char[] {','});
							string[] suma_consumata=consumurile.Split(new Char[] {','});
							/***************************************/
							DateTime timeo=new DateTime();
							timeo=timemin;
							// Per-vehicle totals: distanta_parcursa sums point-to-point moves,
							// distanta_viteza sums speed over time, distanta_geometrica sums
							// dis_2p over all consecutive points, and distanta_blind and
							// durata_blind cover the gaps.
							double distanta_parcursa=0;
							double distanta_viteza=0;
							double distanta_geometrica=0;
							double distanta_blind=0;
							double durata_stationare=0;
							double viteza_maxima=0;
							double consum_litri=0;
							TimeSpan deltasec0=timemax.Subtract(timemin);
							double durata=deltasec0.TotalSeconds;
							TimeSpan deltasec=timemin.Subtract(timezero);
							double secmin=deltasec.TotalSeconds;
							TimeSpan deltasec8=timemax.Subtract(timezero);
							double secmax=deltasec8.TotalSeconds;
							// Here only states 0 and 1 exist. lat0 to roap describe the previous
							// accepted point, not an anchor, since every record advances them.
							int gasitprimul=0;
							double lat0=-1;
							double lon0=-1;
							string datap="";
							string timep="";
							double secp=0;
							double spp=0;
							double roap=0;
							double sirsp=0;
							// The run state: sirsp counts seconds of the current stationary run
							// and sirsf of the current moving run. The _vehicul values hold the
							// current moving run's distances and top speed, and inceput_ holds the
							// start stamps printed in each row.
							double distanta_parcursa_vehicul=0;
							double distanta_viteza_vehicul=0;
							double sirsf=0;
							double viteza_max_vehicul=0;
							string inceput_stationare="";
							string inceput_deplasare="";
							double durata_blind=0;
							for (;DateTime.Parse(myOwner.parinte1.DateToStringMySQL(timeo)+" 00:00:00")<=timemax;timeo=timeo.AddDays(1))//parcurg zilele ce trebuiesc verificate
							{
								if (Directory.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+timeo.Year.ToString()+Path.DirectorySeparatorChar+timeo.Month.ToString()+Path.DirectorySeparatorChar+timeo.Day.ToString())==true)//daca exista nr, sa va sa fie si fisiere
								{
									if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+timeo.Year.ToString()+Path.DirectorySeparatorChar+timeo.Month.ToString()+Path.DirectorySeparatorChar+timeo.Day.ToString()+Path.DirectorySeparatorChar+listaid[i].Substring(listaid[i].IndexOf('\t')+1)+".txt")==true)//merg mai departe doar daca exista si fisierul care
									{
										StreamReader cdfile=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+timeo.Year.ToString()+Path.DirectorySeparatorChar+timeo.Month.ToString()+Path.DirectorySeparatorChar+timeo.Day.ToString()+Path.DirectorySeparatorChar+listaid[i].Substring(listaid[i].IndexOf('\t')+1)+".txt");
										string inreg="";
										while ((inreg=cdfile.ReadLine())!=null)//parcurg fisierul cu date
										{
											string[] info=inreg.Split(new Char[] {'\t'});
											if (DateTime.Parse(myOwner.parinte1.DateToStringMySQL(timeo)+" "+info[1])>=timemin && DateTime.Parse(myOwner.parinte1.DateToStringMySQL(timeo)+" "+info[1])<=timemax && minlat<=Int32.Parse(info[2]) && maxlat>=Int32.Parse(info[2]) && minlon<=Int32.Parse(info[3])&& maxlon>=Int32.Parse(info[3]))//verific input-ul
											{
												switch (gasitprimul)
												{
													// The first point starts a run counted back to
													// timemin: a stop if its speed is 0, otherwise a
													// move. Example: timemin at 08:00 and a stopped
													// first point at 08:10 gives sirsp = 600.
													case 0:
														lat0=myOwner.parinte1.ll_s(info[2]);
														lon0=myOwner.parinte1.ll_s(info[3]);
														datap=myOwner.parinte1.DateToStringMySQL(timeo);
														timep=info[1];
														TimeSpan deltasec01=DateTime.Parse(myOwner.parinte1.DateToStringMySQL(timeo)+" "+info[1]).Subtract(timezero);
														secp=deltasec01.TotalSeconds;
														spp=Double.Parse(info[4]);
														roap=(info[5].IndexOf("~")>0)?Double.Parse(info[5].Substring(0,info[5].IndexOf("~"))):Double.Parse(info[5]);
														sirsp=0;
														distanta_parcursa_vehicul=0;
														distanta_viteza_vehicul=0;
														sirsf=0;
														viteza_max_vehicul=spp;
														if (spp==0)
														{
															inceput_stationare=myOwner.parinte1.DateTimeToStringMySQL(timemin);
															sirsp=secp-secmin;
														}
														else
														{
															inceput_deplasare=myOwner.parinte1.DateTimeToStringMySQL(timemin);
															sirsf=secp-secmin;
														}
														// The vehicle heading and table header are written
														// only once a first point is found, so a vehicle
														// without data produces no table.
														dfile.Write("<font face='arial, verdana' color='#ff3300' size='2'>"+myOwner.setpagelang("Masina",myOwner.index_limbaj)+" <b>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</b></font>" +
															"<table border='1' align='left' cellspacing='0' cellpadding='0'>" +
															"<tr><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+myOwner.setpagelang("Tip miscare",myOwner.index_limbaj)+"</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+myOwner.setpagelang("Durata",myOwner.index_limbaj)+"</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+myOwner.setpagelang("De la",myOwner.index_limbaj)+"</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+myOwner.setpagelang("Pana la",myOwner.index_limbaj)+"</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+myOwner.setpagelang("Distanta parcursa",myOwner.index_limbaj)+" (m)</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+myOwner.setpagelang("Distanta-viteza",myOwner.index_limbaj)+" (m)</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+myOwner.setpagelang("Viteza medie",myOwner.index_limbaj)+" (m/s)</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>"+myOwner.setpagelang("Viteza maxima",myOwner.index_limbaj)+" (m/s)</font></th></tr>");
														dfile.Flush();
														// When the first point comes after timemin and its
														// roap is 0 or 1, the leading gap is reported as a
														// blind zone instead. The run then restarts at the
														// first point with zero length.
														if (secp>secmin)
														{
															if (roap==0 || roap==1)
															{
																dfile.Write("<tr><td align='left' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+myOwner.setpagelang("Blind zone",myOwner.index_limbaj)+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+myOwner.parinte1.s_to_t(secp-secmin)+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+myOwner.parinte1.DateTimeToStringMySQL(timemin)+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+datap+" "+timep+"</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td></tr>");
																dfile.Flush();
																durata_blind=secp-secmin;
																if (spp==0)
																{
																	inceput_stationare=datap+" "+timep;
																	sirsp=0;
																}
																else
																{
																	inceput_deplasare=datap+" "+timep;
																	sirsf=0;
																}
															}
														}
														gasitprimul=1;
														break;
													// Every further point first adds dis_2p of the
													// previous and new points to distanta_geometrica,
													// whatever the branch taken below.
													case 1:
														double latn=myOwner.parinte1.ll_s(info[2]);
														double lonn=myOwner.parinte1.ll_s(info[3]);
														distanta_geometrica=distanta_geometrica+myOwner.parinte1.dis_2p(lat0,lon0,latn,lonn);
														string datapn=myOwner.parinte1.DateToStringMySQL(timeo);
														string timepn=info[1];
														TimeSpan deltasec1=DateTime.Parse(myOwner.parinte1.DateToStringMySQL(timeo)+" "+info[1]).Subtract(timezero);
														double secpn=deltasec1.TotalSeconds;
														double spn=Double.Parse(info[4]);
														double roan=(info[5].IndexOf("~")>0)?Double.Parse(info[5].Substring(0,info[5].IndexOf("~"))):Double.Parse(info[5]);
														// A gap is recognised when roan is 0, more than 1200
														// seconds passed since the previous point, and the
														// rounded coordinates changed. Open runs are then
														// closed, the gap is written as a blind zone with
														// its dis_2p distance, and a new run starts at this
														// point.
														if (roan==0 && secpn-secp>1200 && (Math.Round(latn)!=Math.Round(lat0) || Math.Round(lonn)!=Math.Round(lon0)))
														{
															if (sirsp>0)
															{
																// Stops of 120 seconds or more are written as
																// Stationare and also added as lines to afismasini
																// for stationari.txt; shorter ones are written as
																// Oprire.
																if (sirsp>=120)
																{
																	dfile.Write("<tr><td align='left' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>Stationare</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+myOwner.parinte1.s_to_t(sirsp)+"</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+inceput_stationare+"</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+datap+" "+timep+"</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
																	dfile.Flush();
																	// A Stationare adds cons[1]·cons[2]·cons[3]/100000.
																	// An Oprire also adds cons[0]·sirsp/3600; for
																	// example cons[0]=1.2 and 90 seconds add 0.03.
																	if (aexista==true){consum_litri=consum_litri+cons[1]*cons[2]*cons[3]/100000;}
																	afismasini=afismasini+"Europa\t"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"\t0\t0\t"+sirsp.ToString()+"\t"+inceput_stationare+"\t"+datap+" "+timep+"\t"+lat0.ToString()+"\t"+lon0.ToString()+"\n";
																}
																else
																{
																	dfile.Write("<tr><td align='left' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>Oprire</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+myOwner.parinte1.s_to_t(sirsp)+"</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+inceput_stationare+"</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+datap+" "+timep+"</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
																	dfile.Flush();
																	if (aexista==true){consum_litri=consum_litri+cons[0]*sirsp/3600+cons[1]*cons[2]*cons[3]/100000;}
																}
																durata_stationare=durata_stationare+sirsp;
															}
															if (sirsf>0)
															{
																// The average speed in a move row is
																// distanta_viteza_vehicul over sirsf. Example: 600 m
																// over 60 s shows 10 m/s, which is 36 Km/h.
																dfile.Write("<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>Deplasare</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.parinte1.s_to_t(sirsf)+"</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+inceput_deplasare+"</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+datap+" "+timep+"</font></td>" +
																	"<td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_parcursa_vehicul).ToString()+" m</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_viteza_vehicul).ToString()+" m</font></td>" +
																	"<td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round((decimal)distanta_viteza_vehicul/(decimal)sirsf,2).ToString()+" m/s =~ "+Math.Round((decimal)distanta_viteza_vehicul*3.6m/(decimal)sirsf,2).ToString()+" Km/h</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+viteza_max_vehicul.ToString()+" m/s =~ "+Math.Round((decimal)viteza_max_vehicul*3.6m,1).ToString()+" Km/h</font></td></tr>");
																dfile.Flush();
																distanta_parcursa=distanta_parcursa+distanta_parcursa_vehicul;
																distanta_viteza=distanta_viteza+distanta_viteza_vehicul;
																if (viteza_maxima<viteza_max_vehicul){viteza_maxima=viteza_max_vehicul;}
															}
															dfile.Write("<tr><td align='left' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+myOwner.setpagelang("Blind zone",myOwner.index_limbaj)+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+myOwner.parinte1.s_to_t(secpn-secp)+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+datap+" "+timep+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+datapn+" "+timepn+"</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+Math.Round(myOwner.parinte1.dis_2p(lat0,lon0,latn,lonn)).ToString()+" m</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td></tr>");
															dfile.Flush();
															durata_blind=durata_blind+secpn-secp;
															distanta_blind=distanta_blind+myOwner.parinte1.dis_2p(lat0,lon0,latn,lonn);
															lat0=myOwner.parinte1.ll_s(info[2]);
															lon0=myOwner.parinte1.ll_s(info[3]);
															datap=myOwner.parinte1.DateToStringMySQL(timeo);
															timep=info[1];
															TimeSpan deltasec2=DateTime.Parse(myOwner.parinte1.DateToStringMySQL(timeo)+" "+info[1]).Subtract(timezero);
															secp=deltasec2.TotalSeconds;
															spp=Int32.Parse(info[4]);
															roap=(info[5].IndexOf("~")>0)?Int32.Parse(info[5].Substring(0,info[5].IndexOf("~"))):Int32.Parse(info[5]);
															sirsp=0;
															sirsf=0;
															distanta_parcursa_vehicul=0;
															distanta_viteza_vehicul=0;
															viteza_max_vehicul=spp;
															if (spp==0){inceput_stationare=datap+" "+timep;}else{inceput_deplasare=datap+" "+timep;}
															gasitprimul=1;
														}
														else
														{
															// Outside a gap, the speeds of the previous and new
															// points choose one of four cases: still stopped,
															// moving to stopped, stopped to moving, or still
															// moving.
															if (spn==0)
															{
																if (spp==0)
																{
																	// Still stopped: the interval is added to the
																	// current stop.
																	sirsp=sirsp+secpn-secp;
																}
																else
																{
																	// Moving to stopped: the last interval is added to
																	// the moving run, the move row is written ending at
																	// the new point, and the new point starts the stop.
																	// The run distances are cleared only when that stop
																	// ends.
																	sirsp=0;
																	inceput_stationare=datapn+" "+timepn;
																	sirsf=sirsf+secpn-secp;
																	// The interval's dis_2p is added only when the
																	// interval is longer than 0 seconds and dis_2p
																	// divided by the seconds is below 60.
																	if (secpn-secp>0 && myOwner.parinte1.dis_2p(lat0,lon0,latn,lonn)/(secpn-secp)<60){distanta_parcursa_vehicul=distanta_parcursa_vehicul+myOwner.parinte1.dis_2p(lat0,lon0,latn,lonn);}
																	// Trapezoid rule on the two speeds, used only for
																	// intervals under 240 s with both speeds under 60.
																	// Example: speeds 10 and 14 over 5 s add (10+14)·5/2
																	// = 60.
																	if (secpn-secp<240 && spn<60 && spp<60){distanta_viteza_vehicul=distanta_viteza_vehicul+(spn+spp)*(secpn-secp)/2;}
																	if (aexista==true)
																	{
																		// Finds the first boundary in suma_debitata that the
																		// mean speed does not exceed, stopping at the last
																		// index, and uses the consumption rate one position
																		// before it. The leading "0" in the list makes the
																		// two lists line up. Example with "0,10,20" and
																		// "5,7": mean 15 gives aici 2 and rate 7; mean 5
																		// gives aici 1 and rate 5.
																		int aici=0;
																		while (aici<suma_debitata.Length-1 && (spn+spp)/2>Double.Parse(suma_debitata[aici])){aici++;}
																		// Adds mean speed · seconds · rate / 100000 plus
																		// (exp(speed change per second) − 1) · 0.0002.
																		// Example: both speeds 15 over 10 s at rate 7 add
																		// 0.0105 and zero for the second term.
																		if (secpn-secp<240 && spn<60 && spp<60 && secpn-secp>0){consum_litri=consum_litri+(spn+spp)/2*(secpn-secp)*Double.Parse(suma_consumata[aici-1])/100000+(Math.Exp((spn-spp)/(secpn-secp))-1)*0.0002;}
																	}
																	distanta_parcursa=distanta_parcursa+distanta_parcursa_vehicul;
																	distanta_viteza=distanta_viteza+distanta_viteza_vehicul;
																	if (viteza_maxima<viteza_max_vehicul){viteza_maxima=viteza_max_vehicul;}
																	dfile.Write("<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>Deplasare</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.parinte1.s_to_t(sirsf)+"</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+inceput_deplasare+"</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+datapn+" "+timepn+"</font></td>" +
																		"<td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_parcursa_vehicul).ToString()+" m</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_viteza_vehicul).ToString()+" m</font></td>" +
																		"<td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round((decimal)distanta_viteza_vehicul/(decimal)sirsf,2).ToString()+" m/s =~ "+Math.Round((decimal)distanta_viteza_vehicul*3.6m/(decimal)sirsf,1).ToString()+" Km/h</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+viteza_max_vehicul.ToString()+" m/s =~ "+((decimal)viteza_max_vehicul*3.6m).ToString()+" Km/h</font></td></tr>");
																	dfile.Flush();
																	sirsf=0;
																}
															}
															else
															{
																// Stopped to moving: the interval closes the stop,
																// its length is added to durata_stationare, and a
																// Stationare or Oprire row is written by the
																// 120-second threshold.
																if (spp==0)
																{
																	sirsp=sirsp+secpn-secp;
																	durata_stationare=durata_stationare+sirsp;
																	if (sirsp>=120)
																	{
																		dfile.Write("<tr><td align='left' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>Stationare</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+myOwner.parinte1.s_to_t(sirsp)+"</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+inceput_stationare+"</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+datapn+" "+timepn+"</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
																		dfile.Flush();
																		if (aexista==true){consum_litri=consum_litri+cons[1]*cons[2]*cons[3]/100000;}
																		afismasini=afismasini+"Europa\t"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"\t0\t0\t"+sirsp.ToString()+"\t"+inceput_stationare+"\t"+datapn+" "+timepn+"\t"+lat0.ToString()+"\t"+lon0.ToString()+"\n";
																	}
																	else
																	{
																		dfile.Write("<tr><td align='left' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>Oprire</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+myOwner.parinte1.s_to_t(sirsp)+"</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+inceput_stationare+"</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+datapn+" "+timepn+"</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
																		dfile.Flush();
																		if (aexista==true){consum_litri=consum_litri+cons[0]*sirsp/3600+cons[1]*cons[2]*cons[3]/100000;}
																	}
																	// The moving run starts at the new point with
																	// cleared distances and its top speed seeded from
																	// the new point's speed.
																	sirsp=0;
																	inceput_deplasare=datapn+" "+timepn;
																	sirsf=0;
																	distanta_parcursa_vehicul=0;
																	distanta_viteza_vehicul=0;
																	viteza_max_vehicul=spn;
																}
																else
																{
																	// Still moving: the interval, distances, consumption
																	// and top speed add up under the same limits as in
																	// the moving-to-stopped case.
																	sirsf=sirsf+secpn-secp;
																	if (secpn-secp>0 && myOwner.parinte1.dis_2p(lat0,lon0,latn,lonn)/(secpn-secp)<60){distanta_parcursa_vehicul=distanta_parcursa_vehicul+myOwner.parinte1.dis_2p(lat0,lon0,latn,lonn);}
																	if (secpn-secp<240 && spn<60 && spp<60){distanta_viteza_vehicul=distanta_viteza_vehicul+(spn+spp)*(secpn-secp)/2;}
																	if (aexista==true)
																	{
																		int aici=0;
																		while (aici<suma_debitata.Length-1 && (spn+spp)/2>Double.Parse(suma_debitata[aici])){aici++;}
																		if (secpn-secp<240 && spn<60 && spp<60 && secpn-secp>0){consum_litri=consum_litri+(spn+spp)/2*(secpn-secp)*Double.Parse(suma_consumata[aici-1])/100000+(Math.Exp((spn-spp)/(secpn-secp))-1)*0.0002;}
																	}
																	if (viteza_max_vehicul<spn){viteza_max_vehicul=spn;}
																}
															}
															// Every processed point becomes the previous point
															// for the next record.
															lat0=latn;
															lon0=lonn;
															datap=datapn;
															timep=timepn;
															secp=secpn;
															spp=spn;
															roap=roan;
														}
														break;
												}
											}
										}
										cdfile.Close();
									}
								}
							}
							// After the last day, any stop or move still open is written, ending
							// at the last point.
							if (gasitprimul==1)
							{
								if (sirsp>0)
								{
									if (sirsp>=120)
									{
										dfile.Write("<tr><td align='left' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>Stationare</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+myOwner.parinte1.s_to_t(sirsp)+"</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+inceput_stationare+"</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>"+datap+" "+timep+"</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
										dfile.Flush();
										afismasini=afismasini+"Europa\t"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"\t0\t0\t"+sirsp.ToString()+"\t"+inceput_stationare+"\t"+datap+" "+timep+"\t"+lat0.ToString()+"\t"+lon0.ToString()+"\n";
									}
									else
									{
										dfile.Write("<tr><td align='left' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>Oprire</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+myOwner.parinte1.s_to_t(sirsp)+"</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+inceput_stationare+"</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+datap+" "+timep+"</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
										dfile.Flush();
									}
									durata_stationare=durata_stationare+sirsp;
								}
								if (sirsf>0)
								{
									dfile.Write("<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>Deplasare</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.parinte1.s_to_t(sirsf)+"</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+inceput_deplasare+"</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+datap+" "+timep+"</font></td>" +
										"<td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_parcursa_vehicul).ToString()+" m</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_viteza_vehicul).ToString()+" m</font></td>" +
										"<td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_viteza_vehicul/sirsf,2).ToString()+" m/s =~ "+Math.Round(distanta_viteza_vehicul/sirsf*3.6,1).ToString()+" Km/h</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+viteza_max_vehicul.ToString()+" m/s =~ "+Math.Round(viteza_max_vehicul*3.6,1).ToString()+" Km/h</font></td></tr>");
									dfile.Flush();
									distanta_parcursa=distanta_parcursa+distanta_parcursa_vehicul;
									distanta_viteza=distanta_viteza+distanta_viteza_vehicul;
									if (viteza_maxima<viteza_max_vehicul){viteza_maxima=viteza_max_vehicul;}
								}
								// Time from the last point to timemax is written as a trailing
								// blind zone and added to durata_blind.
								if (secp<secmax)
								{
									dfile.Write("<tr><td align='left' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+myOwner.setpagelang("Blind zone",myOwner.index_limbaj)+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+myOwner.parinte1.s_to_t(secmax-secp)+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+datap+" "+timep+"</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+myOwner.parinte1.DateTimeToStringMySQL(timemax)+"</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td></tr>");
									dfile.Flush();
									durata_blind=durata_blind+secmax-secp;
								}
								// factor_distanta scales the totals only, after the per-run rows
								// were written, so those rows show unscaled metres.
								distanta_geometrica*=myOwner.parinte1.factor_distanta;
								distanta_viteza*=myOwner.parinte1.factor_distanta;
								distanta_parcursa*=myOwner.parinte1.factor_distanta;
								// Moving time is the window minus stop and blind time. Only a
								// positive value is used as a divisor for the average speed;
								// otherwise the average is printed as 0. Example: 3600 − 1200 −
								// 600 = 1800 s with 27000 m gives 15 m/s, which is 54 Km/h.
								if (durata-durata_stationare-durata_blind>0)
								{
									dfile.Write("<tr><td colspan='8' align='center'><br><font color='#0D287B' face='arial, verdana' size='2'><b>Situatie cumulata pe masina: </font><font color='#FF6103' face='arial, verdana' size='2'>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</font></b><br>" +
										"<table border='1' ceelpadding='0' cellspacing='0'><tr><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'><b>Indicator</b></font></td><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'><b>Valoare</b></font></td></tr>"+
										"<tr><td align='left'><font face='arial, verdana' color='#0D287B' size='2'>"+myOwner.setpagelang("Durata analizata",myOwner.index_limbaj)+":</font></td><td align='right'><font face='arial, verdana' color='#0D287B' size='2'>"+myOwner.parinte1.s_to_t(durata)+"</font></td></tr>" +
										"<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.setpagelang("Deplasare totala",myOwner.index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.parinte1.s_to_t(durata-durata_stationare-durata_blind)+"</font></td></tr>" +
										"<tr><td align='left' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+myOwner.setpagelang("Stationare totala",myOwner.index_limbaj)+":</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+myOwner.parinte1.s_to_t(durata_stationare)+"</font></td></tr>" +
										"<tr><td align='left' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+myOwner.setpagelang("Blind zone",myOwner.index_limbaj)+":</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+myOwner.parinte1.s_to_t(durata_blind)+"(~"+Math.Round(distanta_blind).ToString()+" m)</font></td></tr>" +
										"<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.setpagelang("Distanta parcursa",myOwner.index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_parcursa).ToString()+" (m)</font></td></tr>" +
										"<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.setpagelang("Distanta geometrica",myOwner.index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_geometrica).ToString()+" (m)</font></td></tr>" +
										"<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.setpagelang("Distanta parcursa",myOwner.index_limbaj)+" (v):</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_viteza).ToString()+" (m)</font></td></tr>" +
										"<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.setpagelang("Viteza medie",myOwner.index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_viteza/(durata-durata_stationare-durata_blind),2).ToString()+" m/s =~ "+Math.Round(distanta_viteza*3.6/(durata-durata_stationare-durata_blind),1).ToString()+" Km/h</font></td></tr>" +
										"<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.setpagelang("Viteza maxima",myOwner.index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+viteza_maxima.ToString()+" m/s =~ "+Math.Round(viteza_maxima*3.6).ToString()+" Km/h</font></td></tr>" +
										"<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.setpagelang("Consum estimat",myOwner.index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(consum_litri,2).ToString()+" litri</font></td></tr></table><br></td></tr>");
									dfile.Flush();
									// The same figures are appended as one summary row for the
									// closing table.
									tabel_de_consum=tabel_de_consum+"<tr>" +
										"<td>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</td>" +
										"<td>"+myOwner.parinte1.s_to_t(durata-durata_stationare-durata_blind)+"</td>" +
										"<td>"+myOwner.parinte1.s_to_t(durata_stationare)+"</td>" +
										"<td>"+myOwner.parinte1.s_to_t(durata_blind)+"</td>" +
										"<td>"+Math.Round(distanta_parcursa).ToString()+" (m)</td>" +
										"<td>"+Math.Round(distanta_geometrica).ToString()+" (m)</td>" +
										"<td>"+Math.Round(distanta_viteza).ToString()+" (m)</td>" +
										"<td>"+Math.Round(distanta_viteza/(durata-durata_stationare-durata_blind),2).ToString()+" m/s =~ "+Math.Round(distanta_viteza*3.6/(durata-durata_stationare-durata_blind),1).ToString()+" Km/h</td>" +
										"<td>"+viteza_maxima.ToString()+" m/s =~ "+Math.Round(viteza_maxima*3.6).ToString()+" Km/h</td>" +
										"<td>"+Math.Round(consum_litri,2).ToString()+" litri</td>" +
										"</tr>";
								}
								else
								{
									dfile.Write("<tr><td colspan='8' align='center'><br><font color='#0D287B' face='arial, verdana' size='2'><b>Situatie cumulata pe masina: </font><font color='#FF6103' face='arial, verdana' size='2'>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</font></b><br>" +
										"<table border='1' ceelpadding='0' cellspacing='0'><tr><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'><b>Indicator</b></font></td><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'><b>Valoare</b></font></td></tr>"+
										"<tr><td align='left'><font face='arial, verdana' color='#0D287B' size='2'>"+myOwner.setpagelang("Durata analizata",myOwner.index_limbaj)+":</font></td><td align='right'><font face='arial, verdana' color='#0D287B' size='2'>"+myOwner.parinte1.s_to_t(durata)+"</font></td></tr>" +
										"<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.setpagelang("Deplasare totala",myOwner.index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.parinte1.s_to_t(durata-durata_stationare-durata_blind)+"</font></td></tr>" +
										"<tr><td align='left' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+myOwner.setpagelang("Stationare totala",myOwner.index_limbaj)+":</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>"+myOwner.parinte1.s_to_t(durata_stationare)+"</font></td></tr>" +
										"<tr><td align='left' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+myOwner.setpagelang("Blind zone",myOwner.index_limbaj)+":</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>"+myOwner.parinte1.s_to_t(durata_blind)+"(~"+Math.Round(distanta_blind).ToString()+" m)</font></td></tr>" +
										"<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.setpagelang("Distanta parcursa",myOwner.index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_parcursa).ToString()+" (m)</font></td></tr>" +
										"<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.setpagelang("Distanta geometrica",myOwner.index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_geometrica).ToString()+" (m)</font></td></tr>" +
										"<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.setpagelang("Distanta parcursa",myOwner.index_limbaj)+" (v):</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(distanta_viteza).ToString()+" (m)</font></td></tr>" +
										"<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.setpagelang("Viteza medie",myOwner.index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>0 m/s =~ 0 Km/h</font></td></tr>" +
										"<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.setpagelang("Viteza maxima",myOwner.index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+viteza_maxima.ToString()+" m/s =~ "+Math.Round(viteza_maxima*3.6,1).ToString()+" Km/h</font></td></tr>" +
										"<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+myOwner.setpagelang("Consum estimat",myOwner.index_limbaj)+":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>"+Math.Round(consum_litri,2).ToString()+" litri</font></td></tr></table><br></td></tr>");
									dfile.Flush();
									tabel_de_consum=tabel_de_consum+"<tr>" +
										"<td>"+listaid[i].Substring(0,listaid[i].IndexOf('\t'))+"</td>" +
										"<td>"+myOwner.parinte1.s_to_t(durata-durata_stationare-durata_blind)+"</td>" +
										"<td>"+myOwner.parinte1.s_to_t(durata_stationare)+"</td>" +
										"<td>"+myOwner.parinte1.s_to_t(durata_blind)+"</td>" +
										"<td>"+Math.Round(distanta_parcursa).ToString()+" (m)</td>" +
										"<td>"+Math.Round(distanta_geometrica).ToString()+" (m)</td>" +
										"<td>"+Math.Round(distanta_viteza).ToString()+" (m)</td>" +
										"<td>0 m/s =~ 0 Km/h</td>" +
										"<td>"+viteza_maxima.ToString()+" m/s =~ "+Math.Round(viteza_maxima*3.6).ToString()+" Km/h</td>" +
										"<td>"+Math.Round(consum_litri,2).ToString()+" litri</td>" +
										"</tr>";
								}
								dfile.Write("</table><br><br>");
								dfile.Flush();
							}
							// Written for every vehicle, with or without data, closing its cell
							// and opening the next row of the outer layout table.
							dfile.Write("</td></tr><tr><td>");
							dfile.Flush();
						}
						dfile.Write("</td></tr></table>");
						dfile.Flush();
						// Summary table with one header row and the rows collected in
						// tabel_de_consum.
						dfile.Write("<br><br>Sinteza<br><br>" +
							"<table border=\"1\">"+
							"<tr>"+
							"<td>"+myOwner.setpagelang("Masina",myOwner.index_limbaj)+"</td>" +
							"<td>"+myOwner.setpagelang("Deplasare totala",myOwner.index_limbaj)+"</td>" +
							"<td>"+myOwner.setpagelang("Stationare totala",myOwner.index_limbaj)+"</td>" +
							"<td>"+myOwner.setpagelang("Blind zone",myOwner.index_limbaj)+"</td>" +
							"<td>"+myOwner.setpagelang("Distanta parcursa",myOwner.index_limbaj)+"</td>" +
							"<td>"+myOwner.setpagelang("Distanta geometrica",myOwner.index_limbaj)+"</td>" +
							"<td>"+myOwner.setpagelang("Distanta parcursa",myOwner.index_limbaj)+" (v)</td>" +
							"<td>"+myOwner.setpagelang("Viteza medie",myOwner.index_limbaj)+"</td>" +
							"<td>"+myOwner.setpagelang("Viteza maxima",myOwner.index_limbaj)+"</td>" +
							"<td>"+myOwner.setpagelang("Consum estimat",myOwner.index_limbaj)+"</td>" +
							"</tr>" +
							tabel_de_consum+
							"</table>");
						dfile.Flush();
		                dfile.Write("</body></html>");
						dfile.Flush();
						dfile.Close();
						// Writes afismasini, one line per Stationare: "Europa", name, 0, 0,
						// seconds, start, end, lat, lon, tab-separated.
						using (StreamWriter dstat=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"stationari.txt"))
						{
							dstat.Write(afismasini);
							dstat.Flush();
							dstat.Close();
						}
					}
					// The report is shown in a new Form_ie created with parinte1, by pointing its
					// webView21 at the file's path. Show returns at once, unlike the modal dialog
					// in captura.
					Form1 parforme=myOwner.parinte1;
					Form_ie formaie=new Form_ie(parforme);
					formaie.webView21.Source=new Uri(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"raport.html");
					formaie.Show();
				}
				catch (Exception err2)
				{
					// Same path-trimming of the error text as in captura.
					string eroarea=err2.ToString();
					int pozin=eroarea.LastIndexOf(" in ");
					int pozcale=eroarea.LastIndexOf("\\");
					if (pozin>=0 && pozcale-pozin-3>=0){eroarea=eroarea.Remove(pozin+4,pozcale-pozin-3);}
					MessageBox.Show(eroarea);
				}
				#endregion
			}
			// Runs after every command, including unknown ones, unless an uncaught exception left
			// the method earlier.
			myOwner.Invalidate();
		}
	}
}
