/*
 * Lets the Consum form turn one car's day log into an HTML report. Two click handlers read that
 * car's log for the chosen day, work out speed and acceleration from each row's time and speed
 * fields, and join the rows into a ';'-separated string. A second pass thins that string and
 * writes the kept rows into a Google Charts page under temp/, which is then opened. Rows are kept
 * when they are first or last, when speed or acceleration changes, and when they end a run just
 * before such a change. One handler draws speed and acceleration line charts; the other adds
 * coordinates and a linked map. A separate helper builds an evenly stepped list of hex color
 * strings between two colors.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace SELNODEX
{
	/// <summary>
	/// Summary description for Consum.
	/// </summary>
	public partial class Consum : System.Windows.Forms.Form
	{
		#region cons8
		/// <summary>
		/// Builds the speed/acceleration page for the first checked car on the dela day, writes it
		/// to temp/grafva1.html and opens it.
		/// </summary>
		private void xpButton13_Click(object sender, System.EventArgs e)
		{
			// A message is shown whenever the count is not exactly one, but the handler returns
			// only when nothing is checked; with several checked it goes on with CheckedItems[0].
			if(this.carlist.CheckedItems.Count!=1)
			{
				MessageBox.Show("Nu ati bifat nici o masina in lista din dreapta");
				if(this.carlist.CheckedItems.Count==0) return;
			}
			// vechiul and vechial hold the time in seconds and the raw speed of the last parsed
			// row. -1 marks that no row has been parsed yet, so the first good row takes the
			// branch that writes acceleration 0.
			double vechiul=-1, vechial=-1;
			string strgph="";
			string MyTmp=parinte.DateToStringMySQL(this.dela.Value);
			// The log path is date/<year>/<month>/<day>/<car name with '-' removed, in lower
			// case>.txt under the current directory, with month and day written without leading
			// zeros.
			if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+this.dela.Value.Year.ToString()+Path.DirectorySeparatorChar+this.dela.Value.Month.ToString()+Path.DirectorySeparatorChar+this.dela.Value.Day.ToString()+Path.DirectorySeparatorChar+this.carlist.CheckedItems[0].SubItems[0].Text.Replace("-","").ToLower()+".txt")) 
			{
				System.IO.StreamReader w=System.IO.File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+this.dela.Value.Year.ToString()+Path.DirectorySeparatorChar+this.dela.Value.Month.ToString()+Path.DirectorySeparatorChar+this.dela.Value.Day.ToString()+Path.DirectorySeparatorChar+this.carlist.CheckedItems[0].SubItems[0].Text.Replace("-","").ToLower()+".txt");
				string line=null;
				while((line=w.ReadLine())!=null)
				{
					// Fields are tab-separated; this handler uses only field 1 (time of day) and
					// field 4 (speed).
					string[] vect=line.Split(new Char[]{'\t'});
					if(vechiul==-1)
					{
						try
						{
							// The speed field is multiplied by 3.6 and rounded to a whole number
							// for the km/h column. The row string is built in full before
							// assignment, so a line that fails to parse leaves strgph unchanged
							// and the catch just drops it.
							strgph=MyTmp+" "+vect[1]+","+Math.Round(double.Parse(vect[4])*3.6).ToString()+",0";
							vechial=double.Parse(vect[4]);
							vechiul=parinte.TimeToSeconds(vect[1]);
						}
						catch{} // s-a gasit un fisier corupt. 
					}
					else
					{
						try
						{
							// Acceleration is the change in raw speed over the change in seconds
							// since the last kept row, rounded to 2 decimals. For example, speed
							// 10 at 12:00:00 then 14 at 12:00:02 gives (14-10)/2 = 2. Invariant
							// culture keeps '.' as the decimal mark, so it cannot clash with the
							// ',' field separator.
							strgph=strgph+";"+MyTmp+" "+vect[1]+","+Math.Round(double.Parse(vect[4])*3.6).ToString(CultureInfo.InvariantCulture)+","+Math.Round((double.Parse(vect[4])-vechial)/(parinte.TimeToSeconds(vect[1])-vechiul),2).ToString(CultureInfo.InvariantCulture);
							// The previous time and speed advance only after a row was appended,
							// so a line that fails to parse is also left out of the next
							// difference.
							vechiul=parinte.TimeToSeconds(vect[1]);vechial=double.Parse(vect[4]);
						}
						catch{} // s-a gasit un fisier corupt. 
					}
				}				
				w.Close();
				// Reached when the file was empty or every line failed to parse.
				if(strgph.Length==0)
				{
					MessageBox.Show("Nu aveti date la masina "+this.carlist.CheckedItems[0].SubItems[0].Text+" pentru ziua "+this.parinte.DateToString(this.dela.Value));
					return;
				}
				// Each element is "date time,km/h,accel"; the loop below reads fields 0, 1 and 2.
				string[] strw=strgph.Split(new Char[]{';'});
				// daypre, statepre and hourpre hold the timestamp, speed and acceleration strings
				// of the last row written to the page; contor counts the rows skipped since then.
				string daypre="", hourpre="", statepre="";
				int contor=0;
				DateTime mydt=new DateTime();
				// File.CreateText does not create folders, so temp/ must already exist; the page
				// is overwritten on every click.
				using (System.IO.StreamWriter file = System.IO.File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"grafva1.html")) 
				{
					// The title shows the dela-to-panala range, while the data comes from the dela
					// day's log alone.
					file.Write("<html><head><title>"+this.setpagelang("RAPORT V-A",this.index_limbaj)+" ("+this.carlist.CheckedItems[0].SubItems[0].Text+": "+this.parinte.DateTimeToStringMySQL(this.dela.Value)+"<-->"+this.parinte.DateTimeToStringMySQL(this.panala.Value)+")</title>");file.Flush();
					file.Write("<script type=\"text/javascript\" src=\"https://www.google.com/jsapi\"></script>\r\n");file.Flush();
					file.Write("<script type=\"text/javascript\">\r\n");file.Flush();
					file.Write("google.load(\"visualization\", \"1\", {packages:[\"corechart\"]});\r\n");file.Flush();
					file.Write("google.setOnLoadCallback(drawChart);\r\n");file.Flush();		
					file.Write("function drawChart()\r\n{\r\n");file.Flush();
					// The three DataTable columns match the three fields of each row, in the same
					// order.
					file.Write("\tvar geoData = new google.visualization.DataTable();\r\n\tgeoData.addColumn('date','Moment');\r\n\tgeoData.addColumn('number','Viteza (Km/h)');\r\n\tgeoData.addColumn('number','Acceleratie (m/s2)');\r\n\tgeoData.addRows(["); 
					file.Flush();
					for(int i=0; i<strw.Length; i++)
					{
						string[] array1=strw[i].Split(new Char[]{','});
						// Unless it is the first or last row, a row whose timestamp equals the
						// last written one is dropped without being counted in contor.
						if(i==0||(daypre!=array1[0])||(i==(strw.Length-1)))
						{
							// A row is written when its speed or acceleration differs from the
							// last written row, and always for the first and last rows; rows
							// repeating both values are only counted. For example, speeds
							// 10,10,10,20 with accelerations 0,0,0,5 write rows 0, 2 and 3.
							if(i==0||(i==(strw.Length-1)|((statepre!=array1[1])))||(hourpre!=array1[2]))
							{
								// daypre is empty only before the first write, so the separating
								// comma is never written ahead of the first entry.
								if(daypre.Length>0)
								{
									file.Write(",");file.Flush();
								}
								// After a run of skipped repeats, the last repeated row (i-1) is
								// also written. This keeps the line flat up to the point where the
								// value changes, instead of sloping from the start of the run.
								if(contor>0)
								{		
									string[] array2=strw[i-1].Split(new Char[]{','});
									mydt=parinte.StringMySQLToDateTime(array2[0]);
									// JavaScript Date months are zero-based, hence Month-1.
									file.Write("\r\n\t\t[new Date("+mydt.Year.ToString()+", "+(mydt.Month-1).ToString()+", "+mydt.Day.ToString()+", "+mydt.Hour.ToString()+", "+mydt.Minute.ToString()+", "+mydt.Second.ToString()+"),"+array2[1]+","+array2[2]+"],");file.Flush();
								}
								mydt=parinte.StringMySQLToDateTime(array1[0]);
								// The current row is written without a trailing comma; the
								// separator step of the next write supplies it.
								file.Write("\r\n\t\t[new Date("+mydt.Year.ToString()+", "+(mydt.Month-1).ToString()+", "+mydt.Day.ToString()+", "+mydt.Hour.ToString()+", "+mydt.Minute.ToString()+", "+mydt.Second.ToString()+"),"+array1[1]+","+array1[2]+"]");file.Flush();
								daypre=array1[0]; 
								statepre=array1[1];
								hourpre=array1[2];
								contor=0;							
							}
							else
							{
								contor=contor+1;
							}
						}
					}
					// Closes the addRows array. The rest of the script formats the date column and
					// draws two charts from the same table.
					file.Write("\r\n\t\t]);\r\n\t\t");file.Flush();
					file.Write("var formatter3 = new google.visualization.DateFormat({pattern: \"yyyy-MMM-dd, HH:mm:ss\"});\r\n\t\tformatter3.format(geoData, 0);\r\n\t\t");file.Flush();
					// Each chart gets its own DataView made of column 0 plus one value column. Row
					// numbers are therefore the same in both views, which the selection listeners
					// rely on.
					file.Write("var dataView1 = new google.visualization.DataView(geoData);\r\n\t\tdataView1.setColumns([0, 1]);\r\n\t\tvar chart1 = new google.visualization.LineChart(document.getElementById('containerID1'));\r\n\t\tvar options = {legend: 'none',title: 'Viteza(Km/h)',pointSize: 2, explorer: { actions: ['dragToZoom', 'rightClickToReset'], maxZoomIn: .01, keepInBounds: true, axis: 'horizontal'}};\r\n\t\tchart1.draw(dataView1, options);\r\n\t\t");file.Flush();
					file.Write("var dataView2 = new google.visualization.DataView(geoData);\r\n\t\tdataView2.setColumns([0, 2]);var chart2 = new google.visualization.LineChart(document.getElementById('containerID2'));\r\n\t\toptions = {legend: 'none',title: 'Acceleratie(m/s2)',colors:['red','#004411'],pointSize: 2, explorer: { actions: ['dragToZoom', 'rightClickToReset'], maxZoomIn: .01, keepInBounds: true, axis: 'horizontal'}};\r\n\t\tchart2.draw(dataView2, options);\r\n\t\t");file.Flush();
					// Selecting a point on one chart selects the same row on the other.
					file.Write("google.visualization.events.addListener(chart1, 'select',\r\n\t\tfunction() {\r\n\t\tchart2.setSelection(([{row:chart1.getSelection()[0].row,column:null}]) );\r\n\t\t}\r\n\t);\r\n\t\t");file.Flush();
					file.Write("google.visualization.events.addListener(chart2, 'select',\r\n\t\tfunction() {\r\n\t\tchart1.setSelection(([{row:chart2.getSelection()[0].row,column:null}]) );\r\n\t\t}\r\n\t\t);\r\n\t\t");file.Flush();
					file.Write("}\r\n</script>\r\n</head>\r\n<body>\r\n");file.Flush();
					file.Write("<table style=\"height: 100%;width: 100%;\" border=\"1\">\r\n<tr style=\"height: 50%;width: 100%;\"><td>\r\n<div id=\"containerID1\" style=\"width: 100%; height: 100%;\"></div>\r\n</td></tr>\r\n");file.Flush();
					file.Write("<tr style=\"height: 50%;width: 100%;\"><td>\r\n<div id=\"containerID2\" style=\"width: 100%; height: 100%;\"></div>\r\n</td></tr>\r\n</table>\r\n</body>\r\n</html>");file.Flush();
					file.Close();
				}
				// The page is opened only after the using block has closed and flushed the file.
				System.Diagnostics.Process.Start(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"grafva1.html");

			}       
			else
			{
				// Shown when the day's log file does not exist.
				MessageBox.Show("Nu aveti date la masina "+this.carlist.CheckedItems[0].SubItems[0].Text+" pentru ziua "+this.parinte.DateToString(this.dela.Value));
			}
		}

		/// <summary>
		/// Shows a fixed help text describing the three chart buttons.
		/// </summary>
		private void xpButton16_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Din butoanele G1, G2, G3 se obtine diagrama viteza-acceleratie pentru intreaga zi aleasa la optiunea `From` pentru prima masina bifata din lista `cars` in trei variante:\r\n\t1. Grafice suprapuse viteza-acceleratie;\r\n\t2. Grafice separate viteza-acceleratie;\r\n\t1. Grafice separate harta pozitii-viteza-acceleratie.");
		}

		/// <summary>
		/// Map variant of the page, written to temp/grafva.html. It reads the same log and thins
		/// rows the same way, but each row also carries coordinates, and speed keeps the raw
		/// field's value.
		/// </summary>
		private void xpButton15_Click(object sender, System.EventArgs e)
		{
			if(this.carlist.CheckedItems.Count!=1)
			{
				MessageBox.Show("Nu ati bifat nici o masina in lista din dreapta");
				if(this.carlist.CheckedItems.Count==0) return;
			}
			double vechiul=-1, vechial=-1;
			string strgph="";
			string MyTmp=parinte.DateToStringMySQL(this.dela.Value);
			if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+this.dela.Value.Year.ToString()+Path.DirectorySeparatorChar+this.dela.Value.Month.ToString()+Path.DirectorySeparatorChar+this.dela.Value.Day.ToString()+Path.DirectorySeparatorChar+this.carlist.CheckedItems[0].SubItems[0].Text.Replace("-","").ToLower()+".txt")) 
			{
				System.IO.StreamReader w=System.IO.File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+this.dela.Value.Year.ToString()+Path.DirectorySeparatorChar+this.dela.Value.Month.ToString()+Path.DirectorySeparatorChar+this.dela.Value.Day.ToString()+Path.DirectorySeparatorChar+this.carlist.CheckedItems[0].SubItems[0].Text.Replace("-","").ToLower()+".txt");
				string line=null;
				while((line=w.ReadLine())!=null)
				{
					string[] vect=line.Split(new Char[]{'\t'});
					if(vechiul==-1)
					{
						try
						{
							vechiul=parinte.TimeToSeconds(vect[1]);
							vechial=double.Parse(vect[4]);
							// Fields 2 and 3 are passed through parinte.ll_s, divided by 3600 and
							// rounded to 5 decimals to form the Lat and Lon values. The speed
							// field is copied as text without the 3.6 scaling. The row format is
							// lat,lon,date time,speed,accel.
							strgph=Math.Round(parinte.ll_s(vect[2])/3600,5).ToString(CultureInfo.InvariantCulture)+","+Math.Round(parinte.ll_s(vect[3])/3600,5).ToString(CultureInfo.InvariantCulture)+","+MyTmp+" "+vect[1]+","+vect[4]+",0";
						}
						catch{} // s-a gasit un fisier corupt.
					}
					else
					{
						try
						{
							// Acceleration uses the same speed-over-seconds difference as the
							// chart-only handler.
							strgph=strgph+";"+Math.Round(parinte.ll_s(vect[2])/3600,5).ToString(CultureInfo.InvariantCulture)+","+Math.Round(parinte.ll_s(vect[3])/3600,5).ToString(CultureInfo.InvariantCulture)+","+MyTmp+" "+vect[1]+","+vect[4]+","+Math.Round((double.Parse(vect[4])-vechial)/(parinte.TimeToSeconds(vect[1])-vechiul),2).ToString(CultureInfo.InvariantCulture);
							vechiul=parinte.TimeToSeconds(vect[1]);vechial=double.Parse(vect[4]);
						}
						catch{} // s-a gasit un fisier corupt. 
					}
				}				
				w.Close();
				// Rows here have five fields, so the thinning loop compares fields 2, 3 and 4
				// where the other handler used 0, 1 and 2.
				string[] strw=strgph.Split(new Char[]{';'});
				string daypre="", statepre="", hourpre="";
				int contor=0;
				DateTime mydt=new DateTime();
				using (System.IO.StreamWriter file = System.IO.File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"grafva.html")) 
				{
					file.Write("<html><head><title>"+this.setpagelang("RAPORT V-A",this.index_limbaj)+" ("+this.carlist.CheckedItems[0].SubItems[0].Text+": "+this.parinte.DateTimeToStringMySQL(this.dela.Value)+"<-->"+this.parinte.DateTimeToStringMySQL(this.panala.Value)+")</title>");file.Flush();
					// The Maps script tag is written only when parinte.cheie is non-empty; its
					// value goes into the URL as the key.
					if(this.parinte.cheie.Length>0)
					{
						file.Write("<script src=\"https://maps.googleapis.com/maps/api/js?key="+this.parinte.cheie+"&callback=initMap\" type=\"text/javascript\"></script>");file.Flush();
					}
					file.Write("<script type=\"text/javascript\" src=\"https://www.google.com/jsapi\"></script>\r\n");file.Flush();
					file.Write("<script type=\"text/javascript\">\r\n");file.Flush();
					// The map package is loaded alongside corechart for the
					// google.visualization.Map drawn below.
					file.Write("google.load(\"visualization\", \"1\", {packages:[\"map\",\"corechart\"]});\r\n");file.Flush();
					file.Write("google.setOnLoadCallback(drawChart);\r\n");file.Flush();		
					file.Write("function drawChart()\r\n{\r\n");file.Flush();
					file.Write("\tvar geoData = new google.visualization.DataTable();\r\n\tgeoData.addColumn('number','Lat');\r\n\tgeoData.addColumn('number','Lon');\r\n\tgeoData.addColumn('date','Moment');\r\n\tgeoData.addColumn('number','Viteza (m/s)');\r\n\tgeoData.addColumn('number','Acceleratie (m/s2)');\r\n\tgeoData.addRows([");
					file.Flush();
					for(int i=0; i<strw.Length; i++)
					{
						string[] array1=strw[i].Split(new Char[]{','});
						// Applies the same thinning rule as the chart-only handler, on timestamp
						// (field 2), speed (field 3) and acceleration (field 4).
						if(i==0||(daypre!=array1[2])||(i==(strw.Length-1)))
						{
							if(i==0||(i==(strw.Length-1)|((statepre!=array1[3])))||(hourpre!=array1[4]))
							{
								if(daypre.Length>0)
								{
									file.Write(",");file.Flush();
								}
								if(contor>0)
								{		
									string[] array2=strw[i-1].Split(new Char[]{','});
									mydt=parinte.StringMySQLToDateTime(array2[2]);
									// Lat and lon stay first in each row because the map view
									// reads columns 0 and 1.
									file.Write("\r\n\t\t["+array2[0]+","+array2[1]+",new Date("+mydt.Year.ToString()+", "+(mydt.Month-1).ToString()+", "+mydt.Day.ToString()+", "+mydt.Hour.ToString()+", "+mydt.Minute.ToString()+", "+mydt.Second.ToString()+"),"+array2[3]+","+array2[4]+"],"); file.Flush();
								}
								mydt=parinte.StringMySQLToDateTime(array1[2]);
								file.Write("\r\n\t\t["+array1[0]+","+array1[1]+",new Date("+mydt.Year.ToString()+", "+(mydt.Month-1).ToString()+", "+mydt.Day.ToString()+", "+mydt.Hour.ToString()+", "+mydt.Minute.ToString()+", "+mydt.Second.ToString()+"),"+array1[3]+","+array1[4]+"]"); file.Flush();
								
								daypre=array1[2]; 
								statepre=array1[3];								
								hourpre=array1[4];								
								contor=0;							
							}
							else
							{
								contor=contor+1;
							}
						}
					}
					file.Write("\r\n\t\t]);\r\n\t\t");file.Flush();
					// The date is column 2 in this table, so the formatter and both chart views
					// use index 2.
					file.Write("var formatter3 = new google.visualization.DateFormat({pattern: \"yyyy-MMM-dd, HH:mm:ss\"});\r\n\t\tformatter3.format(geoData, 2);\r\n\t\t");file.Flush();
					file.Write("var dataView1 = new google.visualization.DataView(geoData);\r\n\t\tdataView1.setColumns([2, 3]);\r\n\t\tvar chart1 = new google.visualization.LineChart(document.getElementById('containerID1'));\r\n\t\tvar options = {legend: 'none',title: 'Viteza(Km/h)',pointSize: 2, explorer: { actions: ['dragToZoom', 'rightClickToReset'], maxZoomIn: .01, keepInBounds: true, axis: 'horizontal'}};\r\n\t\tchart1.draw(dataView1, options);\r\n\t\t");file.Flush();
					file.Write("var dataView2 = new google.visualization.DataView(geoData);\r\n\t\tdataView2.setColumns([2, 4]);var chart2 = new google.visualization.LineChart(document.getElementById('containerID2'));\r\n\t\toptions = {legend: 'none',title: 'Acceleratie(m/s2)',colors:['red','#004411'],pointSize: 2, explorer: { actions: ['dragToZoom', 'rightClickToReset'], maxZoomIn: .01, keepInBounds: true, axis: 'horizontal'}};\r\n\t\tchart2.draw(dataView2, options);\r\n\t\t");file.Flush();
					// The map uses a view over the Lat and Lon columns of the same table, so a row
					// index points to the same sample in the map and in both charts.
					file.Write("var geoView = new google.visualization.DataView(geoData);\r\n\t\tgeoView.setColumns([0, 1]);\r\n\t\tvar map = new google.visualization.Map(document.getElementById('map_div'));\r\n\t\tmap.draw(geoView, {showTip: true});\r\n\t\t");file.Flush();
					file.Write("google.visualization.events.addListener(chart1, 'select',\r\n\t\tfunction() {\r\n\t\tmap.setSelection(([{row:chart1.getSelection()[0].row,column:null}]) );\r\n\t\t}\r\n\t);\r\n\t\t");file.Flush();
					file.Write("google.visualization.events.addListener(chart2, 'select',\r\n\t\tfunction() {\r\n\t\tmap.setSelection(([{row:chart2.getSelection()[0].row,column:null}]) );\r\n\t\t}\r\n\t\t);\r\n\t\t");file.Flush();
					// Selecting a map marker selects that row in both charts, while a chart
					// selection moves only the map.
					file.Write("google.visualization.events.addListener(map, 'select', \r\n\t\tfunction() {\r\n\t\tchart1.setSelection(([{row:map.getSelection()[0].row,column:null}]) );\r\n\t\tchart2.setSelection(([{row:map.getSelection()[0].row,column:null}]) );\r\n\t\t}\r\n\t\t);\r\n\t\t");file.Flush();
					file.Write("}\r\n</script>\r\n</head>\r\n<body>\r\n");file.Flush();
					// The map takes 60% of the page height and each chart 20%.
					file.Write("<table style=\"height: 100%;width: 100%;\" border=\"1\">\r\n<tr style=\"height: 60%;width: 100%;\"><td>\r\n<div id=\"map_div\" style=\"width: 100%; height: 100%;\"></div>\r\n</td></tr>\r\n");file.Flush();
					file.Write("<tr style=\"height: 20%;width: 100%;\"><td>\r\n<div id=\"containerID1\" style=\"width: 100%; height: 100%;\"></div>\r\n</td></tr>\r\n<tr style=\"height: 20%;width: 100%;\"><td>\r\n<div id=\"containerID2\" style=\"width: 100%; height: 100%;\"></div>\r\n</td></tr>\r\n</table>\r\n</body>\r\n</html>");file.Flush();
					file.Close();
				}
				System.Diagnostics.Process.Start(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"grafva.html");

			}       
			else
			{
				MessageBox.Show("Nu aveti date la masina "+this.carlist.CheckedItems[0].SubItems[0].Text+" pentru ziua "+this.parinte.DateToString(this.dela.Value));
			}
		}
		#endregion
		#region method5
		/// <summary>
		/// Returns steps colors from start toward end as "#RRGGBB" strings. Alpha is stepped too
		/// but is not written to the strings.
		/// </summary>
		public string[] GetGradients(Color start, Color end, int steps)
		{
			// steps must be at least 2, because with 1 the integer division by zero throws. Each
			// step is truncated toward zero, so the last color can fall short of end: R from 0 to
			// 100 in 4 steps gives a step of 33 and the values 0, 33, 66, 99.
			int stepA = ( end.A - start.A ) / ( steps - 1 );
			int stepR = ( end.R - start.R ) / ( steps - 1 );
			int stepG = ( end.G - start.G ) / ( steps - 1 );
			int stepB = ( end.B - start.B ) / ( steps - 1 );

			string[] color_grad=new string[steps];
			Color color = new Color();

			for( int i = 0; i  < steps; i++ )
			{
				// Because each step is truncated toward zero, every channel stays between its
				// start and end value and so within the 0-255 range FromArgb accepts.
				color = Color.FromArgb( start.A + ( stepA * i ), start.R + ( stepR * i ), start.G + ( stepG * i ), start.B + ( stepB * i ));
				// X2 writes each channel as two uppercase hex digits, e.g. 10 becomes 0A.
				color_grad[i]="#"+color.R.ToString("X2")+color.G.ToString("X2")+color.B.ToString("X2");
			}
			return color_grad;
		}

		#endregion
	}
}
