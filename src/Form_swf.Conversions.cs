/*
 * Converts between geographic positions in arcseconds and plane coordinates for a set of named
 * maps, and formats dates, times and angles as text. xy_from_latlon and latlon_from_xy are paired
 * switch tables that pass the same constants per map name, one to rototrans and the other to
 * inv_rototrans. A name shaped like "L-35-89" instead goes through sheet-grid arithmetic built on
 * centru_zona. zona_gauss produces such names, and zonaxy_from_latlon chains zona_gauss and
 * xy_from_latlon. The date and time helpers stand alone, except that DateToString reads the class
 * field luna.
 */
using System;
using System.Windows.Forms;
using AxShockwaveFlashObjects;

namespace SELNODEX
{
	public partial class Form_swf : System.Windows.Forms.Form
	{
		#region Transformari de coordonate

		/// <summary>
		/// Undoes a scale-and-rotate mapping: it rotates (A,B) by the given angle, divides by the
		/// per-axis scales px and py, and offsets from the origin CX, CY.
		/// </summary>
		internal double[] inv_rototrans(double A, double B,double CX,double CY,double px,double py,double grade,double minute,double secunde,string sens){
			// Turns degrees, minutes and seconds into total arcseconds, then into radians, since
			// 648000 arcseconds make π. For example, 64°39'60" gives 232800 s, which is about
			// 1.1287 rad.
			double g=(3600*grade+60*minute+secunde)*Math.PI/648000;			
			// "S" keeps the angle as it is. Any other value, such as "D", uses 2π−g, so the
			// rotation runs the other way.
			g=(sens=="S")?g:2*Math.PI-g;

			double a=A*Math.Cos(g)-B*Math.Sin(g);
			double b=B*Math.Cos(g)+A*Math.Sin(g);

			// The first element comes from CY and the y-like value, the second from CX and the
			// x-like value, matching the [lat, lon] order used by latlon_from_xy. b is subtracted,
			// so growing B lowers the first element.
			return new double[]{CY-b/py,CX+a/px};
		}

		/// <summary>
		/// Truncates toward zero: 2.7 gives 2 and −2.7 gives −2. Plain Math.Floor would give −3 for
		/// the second.
		/// </summary>
		internal double TRUN(double x){
			double r;
			if(x>=0)
				r=Math.Floor(x);
			else
				r=-1*Math.Floor(-1*x);
			return r;
		}

		#endregion


		#region Formate DATE - STRING - FLOAT

		/// <summary>
		/// Takes arcseconds and builds a sheet name "letter-column-sheet". For 45.5° and 26.1°: the
		/// letter is TRUN(11.375)+65 = 'L', the column is 31+TRUN(4.35) = 35, and the sheet is
		/// 12·(11−TRUN(1.5·3)) + TRUN(2.1·2) + 1 = 89, giving "L-35-89". Sheets run 1..144 within a
		/// 4°×6° cell, in rows of 20' numbered from the north and columns of 30'.
		/// </summary>
		internal string zona_gauss(double lat,double lon){
			double latitudine=lat/3600;
			double longitudine=lon/3600;

			return ((char) (TRUN(latitudine/4)+65)).ToString()+"-"+
				Math.Round(31+TRUN(longitudine/6),0).ToString()+"-"+
				Math.Round(12*(11-TRUN(latitudine%4*3))+TRUN((longitudine%6)*2)+1,0).ToString();
		}


		/// <summary>
		/// Looks up the zone with ';' on both sides in zonele_desenate. A result of −1 means it is
		/// not found.
		/// </summary>
		internal int exista_zona(string zona){
			return zonele_desenate.IndexOf(";"+zona+";");
		}

		internal string adzero(double cui,int cate,int unde){
			//cand unde==0 ->pune zero in fata
			//cand unde<>0 ->pune zero in spate
			string sir=cui.ToString();
			// Pads with '0' until the length reaches cate. adzero(5,3,0) gives "005" and
			// adzero(5,3,1) gives "500". Text that is already long enough is returned unchanged.
			while(sir.Length<cate)
				sir=(unde==0)?"0"+sir:sir+"0";
			return sir;
		}
				
		/// <summary>
		/// Formats arcseconds as whole degrees followed directly by minutes times 10000,
		/// zero-padded to six digits. 163800 gives 45 degrees and 1800 s = 30 min, so "45300000".
		/// </summary>
		internal string s_ll(double ss){
			double deci=Math.Floor(ss/3600);			
			double secu=Math.Round((ss-deci*3600)/60*10000);
			return deci.ToString()+adzero(secu,6,0);
		}


		/// <summary>
		/// Inverse of zona_gauss: returns the sheet centre in arcseconds as [lat, lon].
		/// </summary>
		internal double[] centru_zona(string zona,int det){
			string[] ss=zona.Split(new char[]{'-'});			
			// For "L-35-89": ('L'−64)·14400 = 172800 is the north edge of the band. Subtracting
			// ceil(89/12)·1200 = 9600 and adding the half-height 600 gives 163800 (45.5°). The
			// second value is 34·21600 − 648000 + (88%12)·1800 + 900 = 94500 (26.25°).
			return new double[]{((byte)ss[0].ToCharArray()[0]-65+1)*14400
								   -Math.Ceiling(double.Parse(ss[2])/12.0)*1200+600,
								   (double.Parse(ss[1])-1)*21600-648000
								   +((int.Parse(ss[2])-1)%12)*1800+900};

		}


		/// <summary>
		/// Radians to arcseconds: π maps to 648000.
		/// </summary>
		internal double rad_sec(double unghi){
			return (unghi*648000/Math.PI);
		}

		/// <summary>
		/// Returns [zone name, rounded x, rounded y]. The zone name always has '-' at index 1, so
		/// xy_from_latlon takes its default branch.
		/// </summary>
		internal string[] zonaxy_from_latlon(double latitudine,double longitudine){
			string zona=zona_gauss(latitudine,longitudine);
			double[] XY=xy_from_latlon(zona,latitudine,longitudine);

			return new string[]{zona,Math.Round(XY[0]).ToString(),Math.Round(XY[1]).ToString()};

		}

		/// <summary>
		/// Returns [x, y] for the map named by localitate. Each named case passes the same
		/// constants as the matching case in latlon_from_xy, so a change to one must be made in
		/// both for the round trip to hold.
		/// </summary>
		internal double[] xy_from_latlon(string localitate,double latitudine,double longitudine){
			
			switch(localitate){
				case "Romania":return rototrans(longitudine,latitudine,90200.06,165414.52,4.466,6.42,0,0,0,"S");
				case "Moldova":return rototrans(longitudine,latitudine,102600,169200,8.5333333,12.8,0,0,0,"S");
				case "Austria":return rototrans(longitudine,latitudine,48600,170400,5.333333333,8,0,0,0,"S");

				// Works from three distances, from the input point to fixed reference points.
				// Their squared differences are scaled by k², shifted by constants and halved,
				// then combined linearly into x and y. latlon_from_xy has no "Europa" case, so the
				// reverse falls to its default branch and returns zeros.
				case "Europa":{
					const double k=0.030626154;
        
					double dA1=DistanceBetweenPoints(latitudine,longitudine,129652.85,-20180.76);
					double dA2=DistanceBetweenPoints(latitudine,longitudine,174326.96,54412.52);
					double dA3=DistanceBetweenPoints(latitudine,longitudine,221413.17,85580.1);

					double p1=((dA3*dA3-dA1*dA1)*k*k+2369160663)/2;
					double p2=((dA2*dA2-dA1*dA1)*k*k+4668675400.0)/2;

					return new double[]{p1*1.8162985e-5-p2*4.1385113e-5,
										   p1*3.19625063e-5-p2*4.32052854e-5};
				}
				case "AlbaIulia":return rototrans(longitudine,latitudine,84877,165885.5,538,777,64,39,60,"D");
				case "Arad":return rototrans(longitudine,latitudine,76743.70957,166235.6887 ,307.0527077,439.6496919,0,0,0,"S");
				case "Bacau":return rototrans(longitudine,latitudine,96871,167632.4,519,755,31,0,0,"D");
				case "BaiaMare":return rototrans(longitudine,latitudine,84871,171563.5,472,700,0,0,0,"S");
				case "Botosani":return rototrans(longitudine,latitudine,95970,171902.4,569,847,8,0,0,"D");
				case "Braila":return rototrans(longitudine,latitudine,100651,162989,376,535,90,22,0,"D");
				case "Brasov":return rototrans(longitudine,latitudine,92194.26,164303.62,430,608,0,30,0,"S");
				case "Bucharest":return rototrans(longitudine,latitudine,93975.2,159980.48,141.3,196,0,0,0,"S");
				case "Buzau":return rototrans(longitudine,latitudine,96520,162538,473,670,17,0,0,"S");
				case "Calarasi":return rototrans(longitudine,latitudine,98391.23,159120.9,489.15,489.15,0,0,0,"S");
				case "Cluj":return rototrans(longitudine,latitudine,85013,168348,238,348,2,0,0,"S");
				case "Constanta":return rototrans(longitudine,latitudine,103056.76,159003.3592,336.1167252,336.097092,0,0,0,"S");
				case "Craiova":return rototrans(longitudine,latitudine,85672.5,159550.2,493,620,3,0,0,"D");
				case "Deva":return rototrans(longitudine,latitudine,82467.4,165160.021,559.02,557.1,0,0,0,"S");
				case "DrobetaTurnuSeverin":return rototrans(longitudine,latitudine,81575.3,160669.5,880,1190,0,30,0,"D");
				case "Focsani":return rototrans(longitudine,latitudine,97860.5,164509.5,710,1017,0,0,0,"S");
				case "Galati":return rototrans(longitudine,latitudine,100968.34,163572.65,216.754,310.894,0,30,0,"S");
				case "Iasi":return rototrans(longitudine,latitudine,99320,169776,352,520,1,0,0,"S");
				case "Medgidia":return rototrans(longitudine,latitudine,101812.3,159288.8,665,928,1,50,0,"S");
				case "MiercureaCiuc":return rototrans(longitudine,latitudine,92901.6,166882.8,469,680,0,40,0,"S");
				case "Oradea":return rototrans(longitudine,latitudine,78980,169438,330,485,1,0,0,"S");
				case "PiatraNeamt":return rototrans(longitudine,latitudine,94958,168947,536,785,1,25,0,"S");
				case "Pitesti":return rototrans(longitudine,latitudine,89591.8,161424.6,269,379,0,0,0,"S");
				case "Ploiesti":return rototrans(longitudine,latitudine,93680.2,161775,478,675,1,0,0,"S");
				case "Resita":return rototrans(longitudine,latitudine,78868.5,163110.89,376,535,1,50,0,"D");
				case "SatuMare":return rototrans(longitudine,latitudine,82361,172021,527,785,1,0,0,"D");
				case "SfantuGheorghe":return rototrans(longitudine,latitudine,92834.5,165118.5,623,895,0,25,0,"S");
				case "Sibiu":return rototrans(longitudine,latitudine,86930.6,164845.2,516,740,0,0,0,"S");
				case "Suceava":return rototrans(longitudine,latitudine,94560.9,171601,393,584,2,0,0,"S");
				case "Targoviste":return rototrans(longitudine,latitudine,91672,161737,616,870,0,0,0,"S");
				case "TarguJiu":return rototrans(longitudine,latitudine,83782.06,162144.6,448.04,448,0,0,0,"S");
				case "TarguMures":return rototrans(longitudine,latitudine,88403,167559,413,600,1,45,0,"D");
				case "Timisoara":return rototrans(longitudine,latitudine,76402.20605,164694.6711,302.9206741,436.7967853,0,0,0,"S");
				case "Tulcea":return rototrans(longitudine,latitudine,103678.83,162640.92,670.459928,1300.863419,2,0,0,"D");
				case "Vaslui":return rototrans(longitudine,latitudine,99817,167894,1202,1750,5,0,0,"D");
				case "Zalau":return rototrans(longitudine,latitudine,83018,169870,676,995,2,0,0,"S");
				case "Giurgiu":return rototrans(longitudine,latitudine,93460.88398,158052.5464,557.812,557.5,0,0,0,"S");
				case "Campina":return rototrans(longitudine,latitudine,92622.39377,162466.231,672.2834375,671.641791,0,0,0,"S");
				case "Mangalia":return rototrans(longitudine,latitudine,102874.0674,157745.8802,675.884682 ,671.3985279,0,0,0,"S");
				case "RamnicuValcea":return rototrans(longitudine,latitudine,87787.4214,162340.6751,448.1321839,447.8096021,0,0,0,"S");
				case "Alexandria":return rototrans(longitudine,latitudine,91183.14,158310.54,767.71,768.16,0,0,0,"S");
				case "Cernavoda":return rototrans(longitudine,latitudine,100896.83,159620.39,669.49,672.38,0,0,0,"S");
				case "EforieNord":return rototrans(longitudine,latitudine,103091.17,158603.33,1119.88,1119.18,0,0,0,"S");
				case "EforieSud":return rototrans(longitudine,latitudine,103125.68,158500.43,1138.07,1122.11,0,0,0,"S");
				case "Navodari":return rototrans(longitudine,latitudine,102976.86,159562.71,661.05,672.68,0,0,0,"S");
				case "Bistrita":return rototrans(longitudine,latitudine,88186.21,169692.49,447.87,447.86,0,0,0,"S");
				case "Babadag":return rototrans(longitudine,latitudine,103388.28,161632.08,672.05,671.84,0,0,0,"S");
				
				default:{

							
							// Sheet names have '-' as their second character. A name shorter than
							// two characters makes Substring throw, and any other unknown name
							// yields {0,0}.
							if(localitate.Substring(1,1)=="-"){
								double[] ccz=centru_zona(localitate,1);
								// A sheet is 1800" wide and 1200" tall, and both spans map to
								// 153600 units, so the sheet covers ±76800 around its centre. y
								// grows southward.
								return new double[]{(longitudine-ccz[1])*256/3,(ccz[0]-latitudine)*128};
							}
							else
								return new double[2];
						}
			}

		}

		/// <summary>
		/// Reverse of xy_from_latlon, returning [lat, lon] in arcseconds. The arguments come as (x,
		/// y, map) rather than (map, lat, lon).
		/// </summary>
		internal double[] latlon_from_xy(double xx,double yy,string harta){

			switch(harta){
				case "Romania":return inv_rototrans(xx,yy,90200.06,165414.52,4.466,6.42,0,0,0,"S");
				case "Moldova":return inv_rototrans(xx,yy,102600,169200,8.5333333,12.8,0,0,0,"S");
				case "Austria":return inv_rototrans(xx,yy,48600,170400,5.333333333,8,0,0,0,"S");
				case "AlbaIulia":return inv_rototrans(xx,yy,84877,165885.5,538,777,64,39,60,"D");
				case "Arad":return inv_rototrans(xx,yy,76743.70957,166235.6887 ,307.0527077,439.6496919,0,0,0,"S");
				case "Bacau":return inv_rototrans(xx,yy,96871,167632.4,519,755,31,0,0,"D");
				case "BaiaMare":return inv_rototrans(xx,yy,84871,171563.5,472,700,0,0,0,"S");
				case "Botosani":return inv_rototrans(xx,yy,95970,171902.4,569,847,8,0,0,"D");
				case "Braila":return inv_rototrans(xx,yy,100651,162989,376,535,90,22,0,"D");
				case "Brasov":return inv_rototrans(xx,yy,92194.26,164303.62,430,608,0,30,0,"S");
				case "Bucharest":return inv_rototrans(xx,yy,93975.2,159980.48,141.3,196,0,0,0,"S");
				case "Buzau":return inv_rototrans(xx,yy,96520,162538,473,670,17,0,0,"S");
				case "Calarasi":return inv_rototrans(xx,yy,98391.23,159120.9,489.15,489.15,0,0,0,"S");
				case "Cluj":return inv_rototrans(xx,yy,85013,168348,238,348,2,0,0,"S");
				case "Constanta":return inv_rototrans(xx,yy,103056.76,159003.3592,336.1167252,336.097092,0,0,0,"S");
				case "Craiova":return inv_rototrans(xx,yy,85672.5,159550.2,493,620,3,0,0,"D");
				case "Deva":return inv_rototrans(xx,yy,82467.4,165160.021,559.02,557.1,0,0,0,"S");
				case "DrobetaTurnuSeverin":return inv_rototrans(xx,yy,81575.3,160669.5,880,1190,0,30,0,"D");
				case "Focsani":return inv_rototrans(xx,yy,97860.5,164509.5,710,1017,0,0,0,"S");
				case "Galati":return inv_rototrans(xx,yy,100968.34,163572.65,216.754,310.894,0,30,0,"S");
				case "Iasi":return inv_rototrans(xx,yy,99320,169776,352,520,1,0,0,"S");
				case "Medgidia":return inv_rototrans(xx,yy,101812.3,159288.8,665,928,1,50,0,"S");
				case "MiercureaCiuc":return inv_rototrans(xx,yy,92901.6,166882.8,469,680,0,40,0,"S");
				case "Oradea":return inv_rototrans(xx,yy,78980,169438,330,485,1,0,0,"S");
				case "PiatraNeamt":return inv_rototrans(xx,yy,94958,168947,536,785,1,25,0,"S");
				case "Pitesti":return inv_rototrans(xx,yy,89591.8,161424.6,269,379,0,0,0,"S");
				case "Ploiesti":return inv_rototrans(xx,yy,93680.2,161775,478,675,1,0,0,"S");
				case "Resita":return inv_rototrans(xx,yy,78868.5,163110.89,376,535,1,50,0,"D");
				case "SatuMare":return inv_rototrans(xx,yy,82361,172021,527,785,1,0,0,"D");
				case "SfantuGheorghe":return inv_rototrans(xx,yy,92834.5,165118.5,623,895,0,25,0,"S");
				case "Sibiu":return inv_rototrans(xx,yy,86930.6,164845.2,516,740,0,0,0,"S");
				case "Suceava":return inv_rototrans(xx,yy,94560.9,171601,393,584,2,0,0,"S");
				case "Targoviste":return inv_rototrans(xx,yy,91672,161737,616,870,0,0,0,"S");
				case "TarguJiu":return inv_rototrans(xx,yy,83782.06,162144.6,448.04,448,0,0,0,"S");
				case "TarguMures":return inv_rototrans(xx,yy,88403,167559,413,600,1,45,0,"D");
				case "Timisoara":return inv_rototrans(xx,yy,76402.20605,164694.6711,302.9206741,436.7967853,0,0,0,"S");
				case "Tulcea":return inv_rototrans(xx,yy,103678.83,162640.92,670.459928,1300.863419,2,0,0,"D");
				case "Vaslui":return inv_rototrans(xx,yy,99817,167894,1202,1750,5,0,0,"D");
				case "Zalau":return inv_rototrans(xx,yy,83018,169870,676,995,2,0,0,"S");
				case "Giurgiu":return inv_rototrans(xx,yy,93460.88398,158052.5464,557.812,557.5,0,0,0,"S");
				case "Campina":return inv_rototrans(xx,yy,92622.39377,162466.231,672.2834375,671.641791,0,0,0,"S");
				case "Mangalia":return inv_rototrans(xx,yy,102874.0674,157745.8802,675.884682 ,671.3985279,0,0,0,"S");
				case "RamnicuValcea":return inv_rototrans(xx,yy,87787.4214,162340.6751,448.1321839,447.8096021,0,0,0,"S");
				case "Alexandria":return inv_rototrans(xx,yy,91183.14,158310.54,767.71,768.16,0,0,0,"S");
				case "Cernavoda":return inv_rototrans(xx,yy,100896.83,159620.39,669.49,672.38,0,0,0,"S");
				case "EforieNord":return inv_rototrans(xx,yy,103091.17,158603.33,1119.88,1119.18,0,0,0,"S");
				case "EforieSud":return inv_rototrans(xx,yy,103125.68,158500.43,1138.07,1122.11,0,0,0,"S");
				case "Navodari":return inv_rototrans(xx,yy,102976.86,159562.71,661.05,672.68,0,0,0,"S");
				case "Bistrita":return inv_rototrans(xx,yy,88186.21,169692.49,447.87,447.86,0,0,0,"S");
				case "Babadag":return inv_rototrans(xx,yy,103388.28,161632.08,672.05,671.84,0,0,0,"S");
							  
				// Undoes the sheet scaling from xy_from_latlon: x·3/256 recovers arcseconds of
				// longitude and y/128 arcseconds of latitude, measured from the sheet centre.
				default:{if(harta.Substring(1,1)=="-"){
							double[] g=centru_zona(harta,1);
							return new double[]{g[0]-yy/128,xx*3/256+g[1]};
						}
						else
							return new double[2];}
			}
		}

		
		/// <summary>
		/// Gives day/month-name/year, with the day unpadded and the month text taken from luna at
		/// index Month−1 (0..11).
		/// </summary>
		internal string DateToString(DateTime date){
			return date.Day.ToString()+"/"+luna[date.Month-1]+"/"+date.Year.ToString();
		}

		/// <summary>
		/// Builds yyyy-MM-dd by padding the month and day by hand. The year is not padded.
		/// </summary>
		internal string DateToStringMySQL(DateTime date){
			return date.Year.ToString()+"-"+((date.Month<10)?"0":"")+date.Month.ToString()+"-"+
				((date.Day<10)?"0":"")+date.Day.ToString();
		}

		/// <summary>
		/// Same as DateToStringMySQL plus " HH:mm:ss" in 24-hour form.
		/// </summary>
		internal string DateTimeToStringMySQL(DateTime date){
			return date.Year.ToString()+"-"+((date.Month<10)?"0":"")+date.Month.ToString()+"-"+
				((date.Day<10)?"0":"")+date.Day.ToString()+" "+((date.Hour<10)?"0":"")+date.Hour.ToString()+":"+
				((date.Minute<10)?"0":"")+date.Minute.ToString()+":"+((date.Second<10)?"0":"")+date.Second.ToString();
		}

		/// <summary>
		/// Expects exactly the "h:m:s" shape: "01:02:03" gives 3723. Fewer than three parts, or a
		/// non-numeric part, throws.
		/// </summary>
		internal int TimeToSeconds(string time){
			string[] ore=time.Split(new char[]{':'});
			return int.Parse(ore[0])*3600+int.Parse(ore[1])*60+int.Parse(ore[2]);
		}

		/// <summary>
		/// Inverse of TimeToSeconds: 3723 gives "01:02:03". Hours do not wrap at 24, so 90000 gives
		/// "25:00:00".
		/// </summary>
		internal string SecondsToTime(int seconds){
			int ore=seconds/3600;
			int minute=(seconds-ore*3600)/60;
			int secunde=seconds-ore*3600-minute*60;
			return ((ore<10)?"0"+ore.ToString():ore.ToString())+":"+
				((minute<10)?"0"+minute.ToString():minute.ToString())+":"+
				((secunde<10)?"0"+secunde.ToString():secunde.ToString());
		}

		/// <summary>
		/// Reads fixed positions of a "yyyy-MM-dd…" string. Anything after the day, such as a time,
		/// is ignored.
		/// </summary>
		internal DateTime StringMySQLToDate(string text){
			return new DateTime(int.Parse(text.Substring(0,4)),//year
				int.Parse(text.Substring(5,2)),//mounth
				int.Parse(text.Substring(8,2)));//day
		}
		
		/// <summary>
		/// Both ends are cut to midnight before subtracting, so the result counts calendar days.
		/// Going from 23:59 to 00:01 the next day gives 1, and the result is negative when to is
		/// earlier than from.
		/// </summary>
		internal int day_interval(DateTime from, DateTime to){
			TimeSpan ts=new DateTime(to.Year,to.Month,to.Day,0,0,0).Subtract(new DateTime(from.Year,from.Month,from.Day,0,0,0));
			return System.Convert.ToInt32(System.Math.Floor(ts.TotalDays));
		}

		internal double gmstoseconds(string gms){
			//exemplu "0g13m0s"
			bool ok=true;
			// Each check uses the first occurrence of its letter, and a missing letter gives −1.
			// Degrees must be non-empty, m must follow g, at least one character must lie between
			// m and s, and s must be the last character.
			if(gms.IndexOf("g")<=0)
				ok=false;
			if(gms.IndexOf("m")<=gms.IndexOf("g"))
				ok=false;
			if(gms.IndexOf("s")<=gms.IndexOf("m")+1)
				ok=false;
			if(gms.Length!=(gms.IndexOf("s")+1))
				ok=false;

			if(ok){
				try{
					// "12g30m15.5s" gives 43200 + 1800 + 15.5 = 45015.5. Minutes placed right
					// after g, as in "1gm5s", pass the checks but make Parse throw.
					return double.Parse(gms.Substring(0,gms.IndexOf("g")))*3600 + 
						double.Parse(gms.Substring(gms.IndexOf("g")+1,gms.IndexOf("m")-gms.IndexOf("g")-1))*60 + 
						double.Parse(gms.Substring(gms.IndexOf("m")+1).Replace("s",""));
				}catch{
					// A parse failure and a bad shape both return 0, which cannot be told apart
					// from a real zero angle.
					return 0;
				}
			}
			else
				return 0;
		}



		#endregion

		/// <summary>
		/// Maps a map name to a fixed number. "Bucuresti" and "Bucharest" both give 5, and any name
		/// not listed gives 1.
		/// </summary>
		internal double factor(string harta){
			switch(harta){
				case "Romania" : return 0.22;
				case "Moldova" : return 0.22;
				case "Austria" : return 0.22;
				case "Bucuresti" : return 5;
				case "Bucharest" :return 5;
				case "Constanta":return 16;
				case "Brasov":return 21;
				case "Suceava": return 19;
				case "Cluj": return 11;
				case "Craiova" :return 23;
				case "Galati" : return 23;
				case "Iasi": return 18;
				case "Oradea": return 16;
				case "Ploiesti" : return 23;
				case "RamnicuValcea" : return 22;
				case "Botosani" : return 28;
				case "Buzau" : return 23;
				case "AlbaIulia" : return 26;
				case "Bacau" : return 25.5;
				case "BaiaMare" : return 23.5;
				case "Calarasi" : return 67;
				case "MiercureaCiuc": return 23;
				case "Pitesti" : return 13;
				default : return 1;
			}
		}
	}
}
