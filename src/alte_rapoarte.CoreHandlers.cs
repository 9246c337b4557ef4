using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace SELNODEX
{
	public partial class alte_rapoarte : System.Windows.Forms.Form
	{
		internal string limbaj="romana";
		/// <summary>
		/// Texts that setlanguage found too wide for their controls, one tab-separated line each.
		/// </summary>
		internal string afis="";
		/// <summary>
		/// Georeferenced map folders found by ProcessDirectory, ';'-separated.
		/// </summary>
		internal string georeze="";
		internal string georezeh="";
		/// <summary>
		/// "id;third field" of each group, in the order of the group combo boxes, so entry i and
		/// Items[i] are the same group. "Toate" comes last in the combos and has no entry here.
		/// </summary>
		internal string[] GroupSubgroupNames=null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public alte_rapoarte(Form1 parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			setlanguage(0,"","");
			this.parinte=parinte;

			// The cars, groups and subgroups come from the server's reply saved at login in
			// temp/cars.txt, read the way Consum, OBD and FoiFiscale read it: sections of cars,
			// groups, subgroups, group-subgroup pairs, subgroup-car pairs and firms.
			container.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"cars.txt",RichTextBoxStreamType.PlainText);
			string raspuns=container.Text.Substring(container.Text.IndexOf("<body>")+6);
			if(raspuns.IndexOf("<br>")<1)
				MessageBox.Show(raspuns.Replace("</body></html>",""));
			else
			{
				raspuns=raspuns.Substring(0,raspuns.IndexOf("</body>")).Replace("<br>Firme<br>","\n").Replace("<br>Subgrupuri-Masini<br>","\n").Replace("Masini<br>","").Replace("<br>Grupuri<br>","\n").Replace("<br>Grupuri-Subgrupuri<br>","\n").Replace("<br>Subgrupuri<br>","\n").Replace("<br>","\t");
				string[] liste=raspuns.Split('\n');
				string[] lista=liste[0].Split('\t');
				for(int i=0;i<lista.Length;i++)
				{
					lst_masini.Items.Add(new ListViewItem(new string[]{lista[i],""}));
					analogcar.Items.Add(lista[i]);
				}
				// Every group combo lists the same groups in the same order, so GroupSubgroupNames
				// pairs with each of them by index.
				ComboBox[] grupuri=new ComboBox[]{grup1,grup2,grup_sinteze,grup_me,grup_tc,grup_sonda};
				string gg="";
				lista=liste[1].Split('\t');
				for(int i=0;i<lista.Length;i++)
					if(lista[i].IndexOf(";")>0)
					{
						string[] g=lista[i].Split(';');
						foreach(ComboBox c in grupuri)
							c.Items.Add(g[1]);
						gg+=(gg.Length>0?"\t":"")+g[0]+";"+g[2];
					}
				GroupSubgroupNames=gg.Split('\t');
				ListView[] perechi=new ListView[]{lst_subgrupuri,grupuri_subgrupuri,subgrupuri_masini};
				for(int l=0;l<perechi.Length;l++)
				{
					lista=liste[l+2].Split('\t');
					for(int i=0;i<lista.Length;i++)
						if(lista[i].IndexOf(";")>0)
							perechi[l].Items.Add(new ListViewItem(new string[]{lista[i].Substring(0,lista[i].IndexOf(";")),lista[i].Substring(lista[i].IndexOf(";")+1)}));
				}
				lista=liste[5].Split('\t');
				// The last token of the firms section is never read.
				for(int i=0;i<lista.Length-1;i++)
					if(lista[i].IndexOf(";")>0)
						firme.Items.Add(new ListViewItem(new string[]{lista[i].Substring(0,lista[i].IndexOf(";")),lista[i].Substring(lista[i].IndexOf(";")+1)}));
				// "Toate" is chosen last, once the lists it fills from are loaded.
				foreach(ComboBox c in grupuri)
				{
					c.Items.Add("Toate");
					c.Text="Toate";
				}
			}
			// One row per weekday, Monday first: xpButton3 and xpButton1 map DayOfWeek onto them.
			string[] zilele=new string[]{"Luni","Marti","Miercuri","Joi","Vineri","Sambata","Duminica"};
			for(int i=0;i<zilele.Length;i++)
			{
				zile.Items.Add(new ListViewItem(new string[]{zilele[i],"00:00:00~23:59:59","IN"}));
				zile_s.Items.Add(zilele[i]);
			}
			// The Mobileye events in the order of the flag bits xpButton31 counts them by.
			foreach(string ev in new string[]{"Avertizare ciocnire frontala","Avertizare proximitate","Parasire banda","Avertizare pieton"})
				events_me.Items.Add(new ListViewItem(new string[]{ev,"","","0"}));
			// The zones: geofencing\<map>\<zone>.tif, whose map folders are also the zone groups
			// of the sensors tab, and the Google areas and lines of goog\geof.
			if(Directory.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing"))
				ProcessDirectory(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing","tif","");
			if(georeze.Length>0)
				foreach(string z in georeze.Split(';'))
				{
					string[] hz=z.Split('\t');
					geofs_group.Items.Add(new ListViewItem(new string[]{hz[0],hz[1],"Area"}));
					if(grupuri_geof.Items.IndexOf(hz[0])<0)
						grupuri_geof.Items.Add(hz[0]);
				}
			if(Directory.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"))
				foreach(FileInfo f in new DirectoryInfo(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof").GetFiles())
					if(f.Extension==".txt" || f.Extension==".lnl")
						geofs_group.Items.Add(new ListViewItem(new string[]{"Google",Path.GetFileNameWithoutExtension(f.Name),f.Extension==".txt"?"Area":"Line"}));
		}

		/// <summary>
		/// Checks or unchecks every row of lista: the select-all boxes of the car lists.
		/// </summary>
		private void bifeaza(ListView lista, bool bifat)
		{
			for(int i=0;i<lista.Items.Count;i++)
				lista.Items[i].Checked=bifat;
		}

		/// <summary>
		/// Shows the selected row of lista, one "column: value" line per column.
		/// </summary>
		private void arata_rand(ListView lista)
		{
			if(lista.SelectedItems.Count<1)
				return;
			string text="";
			for(int i=0;i<lista.Columns.Count && i<lista.SelectedItems[0].SubItems.Count;i++)
				text+=lista.Columns[i].Text+": "+lista.SelectedItems[0].SubItems[i].Text+"\r\n";
			MessageBox.Show(text);
		}

		/// <summary>
		/// The positions of car between dela and panala from the files date\Y\M\D\car.txt, each
		/// line's fields with [0], the record id, replaced by its day (yyyy-MM-dd).
		/// </summary>
		private List<string[]> pozitii(string car, DateTime dela, DateTime panala)
		{
			List<string[]> rez=new List<string[]>();
			for(DateTime zi=dela.Date;zi<=panala;zi=zi.AddDays(1))
			{
				string fisier=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+zi.Year.ToString()+Path.DirectorySeparatorChar+zi.Month.ToString()+Path.DirectorySeparatorChar+zi.Day.ToString()+Path.DirectorySeparatorChar+car.Replace("-","").ToLower()+".txt";
				if(!File.Exists(fisier))
					continue;
				foreach(string linie in File.ReadAllLines(fisier))
				{
					string[] x=linie.Split('\t');
					if(x.Length<6)
						continue;
					x[0]=parinte.DateToStringMySQL(zi);
					DateTime t=parinte.StringMySQLToDateTime(x[0]+" "+x[1]);
					if(t>=dela && t<=panala)
						rez.Add(x);
				}
			}
			return rez;
		}

		/// <summary>
		/// The stops of car between dela and panala: runs of zero-speed positions lasting at least
		/// limita seconds, from the first to the last of them. Each is {start, end (MySQL), lat,
		/// lon (arcseconds, at its start), seconds, metres and seconds moving since the previous
		/// stop}; the shorter runs count in neither.
		/// </summary>
		private List<string[]> opriri(string car, DateTime dela, DateTime panala, double limita)
		{
			List<string[]> rez=new List<string[]>();
			List<string[]> p=pozitii(car,dela,panala);
			int start=-1;
			double dist=0,mers=0;
			for(int i=0;i<=p.Count;i++)
			{
				// A run ends at its last zero-speed position, when the car moves on or the
				// positions end; the trip so far is the one that led to it.
				double v=i<p.Count?double.Parse(p[i][4]):1;
				if(start>=0 && v>0)
				{
					double durata=parinte.StringMySQLToDateTime(p[i-1][0]+" "+p[i-1][1]).Subtract(parinte.StringMySQLToDateTime(p[start][0]+" "+p[start][1])).TotalSeconds;
					if(durata>=limita)
					{
						rez.Add(new string[]{p[start][0]+" "+p[start][1],p[i-1][0]+" "+p[i-1][1],parinte.ll_s(p[start][2]).ToString(),parinte.ll_s(p[start][3]).ToString(),durata.ToString(),dist.ToString(),mers.ToString()});
						dist=0;
						mers=0;
					}
					start=-1;
				}
				if(i==p.Count)
					break;
				if(i>0 && (v>0 || double.Parse(p[i-1][4])>0))
				{
					mers+=parinte.StringMySQLToDateTime(p[i][0]+" "+p[i][1]).Subtract(parinte.StringMySQLToDateTime(p[i-1][0]+" "+p[i-1][1])).TotalSeconds;
					dist+=parinte.dis_2p(parinte.ll_s(p[i-1][2]),parinte.ll_s(p[i-1][3]),parinte.ll_s(p[i][2]),parinte.ll_s(p[i][3]));
				}
				if(v==0 && start<0)
					start=i;
			}
			return rez;
		}

		/// <summary>
		/// The towns car entered and left between from and to, as streetviz gives the streets:
		/// one "date time\tmessage" line each, the town of a position being getoras's.
		/// </summary>
		internal string orasviz(string car, DateTime from, DateTime to)
		{
			string p="",oras="";
			foreach(string[] x in pozitii(car,from,to))
			{
				string o=parinte.getoras(parinte.ll_s(x[2]),"N",parinte.ll_s(x[3]),"E")[1];
				if(o==oras)
					continue;
				if(oras.Length>0)
					p+="\n"+x[0]+" "+x[1]+"\tA iesit din "+oras;
				if(o.Length>0)
					p+="\n"+x[0]+" "+x[1]+"\tA intrat in "+o;
				oras=o;
			}
			return p.Trim('\n');
		}

		/// <summary>
		/// The accelerations of car between dela and panala, between the positions raport_viteza
		/// pairs (a negative speed breaks the chain, pairs 1 s apart or less are skipped): {lowest
		/// a, highest a, number and seconds of the pairs under amin, number and seconds of those
		/// over amax, sum of a under amin, sum of a over amax}; loc gets the moment and position of
		/// the lowest and of the highest.
		/// </summary>
		private double[] acceleratii(string car, DateTime dela, DateTime panala, string[] loc)
		{
			double[] r=new double[8];
			double vp=-1;
			DateTime tp=dela;
			foreach(string[] x in pozitii(car,dela,panala))
			{
				double v=double.Parse(x[4]);
				DateTime t=parinte.StringMySQLToDateTime(x[0]+" "+x[1]);
				if(v<0)
				{
					vp=-1;
					continue;
				}
				if(vp>=0 && t.Subtract(tp).TotalSeconds>1)
				{
					double dt=t.Subtract(tp).TotalSeconds,a=(v-vp)/dt;
					string unde=x[0]+" "+x[1]+" ("+parinte.s_geo(parinte.ll_s(x[2]))+";"+parinte.s_geo(parinte.ll_s(x[3]))+")";
					if(a<r[0])
					{
						r[0]=a;
						loc[0]=unde;
					}
					if(a>r[1])
					{
						r[1]=a;
						loc[1]=unde;
					}
					if(a<(double)amin.Value)
					{
						r[2]++;
						r[3]+=dt;
						r[6]+=a;
					}
					if(a>(double)amax.Value)
					{
						r[4]++;
						r[5]+=dt;
						r[7]+=a;
					}
				}
				vp=v;
				tp=t;
			}
			return r;
		}

		/// <summary>
		/// One day of car: {seconds under amin, seconds over amax, l/100Km, Km, seconds driving,
		/// fuel}, from activitate over the whole day and acceleratii.
		/// </summary>
		private double[] regim_zi(string car, DateTime zi)
		{
			double[] a=parinte.activitate(car.Replace("-","").ToLower(),parinte.DateToStringMySQL(zi),"00:00:00","24:00:00");
			double[] r=acceleratii(car,zi,zi.AddSeconds(86399),new string[2]);
			return new double[]{r[3],r[5],a[3]>0?Math.Round(a[6]*100000/a[3],2):0,Math.Round(a[3]/1000,2),a[0],a[6]};
		}

		/// <summary>
		/// Writes lista_actiuni to actiuni.txt, four tab-separated fields a line, as the opener
		/// reads it.
		/// </summary>
		private void scrie_actiuni()
		{
			using(StreamWriter sw=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"actiuni.txt"))
				for(int i=0;i<lista_actiuni.Items.Count;i++)
					sw.WriteLine(lista_actiuni.Items[i].SubItems[0].Text+"\t"+lista_actiuni.Items[i].SubItems[1].Text+"\t"+lista_actiuni.Items[i].SubItems[2].Text+"\t"+lista_actiuni.Items[i].SubItems[3].Text);
		}

		/// <summary>
		/// For each day of dela..panala (shown in inter), writes conflicte\zile\Y\M\D\temp\raport_nume.txt
		/// again as pozitii_nume.txt with the zone, point and street of each line's position (lat
		/// and lon in fields ilat and ilat+1) added at its end; masini counts the lines per car.
		/// </summary>
		private void genereaza(string nume, int ilat, DateTimePicker dela, DateTimePicker panala, DateTimePicker inter, Label carcur_l, ListView masini)
		{
			masini.Items.Clear();
			for(DateTime zi=dela.Value.Date;zi<=panala.Value.Date;zi=zi.AddDays(1))
			{
				inter.Value=zi;
				inter.Refresh();
				if(!File.Exists(fisier_zi(zi,"raport_"+nume+".txt")))
					continue;
				using(StreamWriter sw=File.CreateText(fisier_zi(zi,"pozitii_"+nume+".txt")))
					foreach(string linie in File.ReadAllLines(fisier_zi(zi,"raport_"+nume+".txt")))
					{
						string[] x=linie.Split('\t');
						if(x.Length<ilat+2)
							continue;
						carcur_l.Text=x[1];
						carcur_l.Refresh();
						string[] adr=parinte.getadresa(parinte.ll_s(x[ilat]),"N",parinte.ll_s(x[ilat+1]),"E");
						sw.WriteLine(linie+"\t"+adr[0]+"\t"+adr[1]+"\t"+adr[2]);
						numara(masini,x[1]);
					}
			}
			carcur_l.Text="";
		}

		/// <summary>
		/// The lines of the checked cars between dela and panala, day by day from pozitii_nume.txt
		/// (Generate's, with the place) or else raport_nume.txt: day, car, time, the values up to
		/// field ilat-2, speed, lat, lon. lista gets car, moment, the values, the place, speed, lat,
		/// lon, by car; the page temp\fisier shows them a table per car.
		/// </summary>
		private void valori(string nume, int ilat, DateTimePicker dela, DateTimePicker panala, ListView masini, ListView lista, string fisier, string titlu)
		{
			List<string[]> rows=new List<string[]>();
			for(DateTime zi=dela.Value.Date;zi<=panala.Value;zi=zi.AddDays(1))
			{
				bool loc=File.Exists(fisier_zi(zi,"pozitii_"+nume+".txt"));
				if(!loc && !File.Exists(fisier_zi(zi,"raport_"+nume+".txt")))
					continue;
				foreach(string linie in File.ReadAllLines(fisier_zi(zi,(loc?"pozitii_":"raport_")+nume+".txt")))
				{
					string[] x=linie.Split('\t');
					if(x.Length<ilat+2 || parinte.StringMySQLToDateTime(x[0]+" "+x[2])<dela.Value || parinte.StringMySQLToDateTime(x[0]+" "+x[2])>panala.Value)
						continue;
					for(int k=0;k<masini.CheckedItems.Count;k++)
						if(masini.CheckedItems[k].SubItems[0].Text.Replace("-","").ToLower()==x[1].Replace("-","").ToLower())
						{
							List<string> r=new List<string>{masini.CheckedItems[k].SubItems[0].Text,x[0]+" "+x[2]};
							for(int j=3;j<ilat-1;j++)
								r.Add(x[j]);
							r.Add(loc && x.Length>ilat+4?((x[ilat+2].Length>0?"Zona: "+x[ilat+2]:"")+"\n"+(x[ilat+3].Length>0?"PDI: "+x[ilat+3]:"")+"\n"+(x[ilat+4].Length>0?"Strada: "+x[ilat+4]:"")).Trim('\n'):"-");
							r.AddRange(new string[]{x[ilat-1],x[ilat],x[ilat+1]});
							rows.Add(r.ToArray());
							break;
						}
				}
			}
			rows.Sort((a,b)=>a[0]!=b[0]?string.Compare(a[0],b[0],StringComparison.Ordinal):string.Compare(a[1],b[1],StringComparison.Ordinal));
			lista.Items.Clear();
			string pag="<html><body><center>"+titlu+"<br>"+parinte.DateTimeToStringMySQL(dela.Value)+"<-->"+parinte.DateTimeToStringMySQL(panala.Value)+"</center>",masina="";
			foreach(string[] r in rows)
			{
				lista.Items.Add(new ListViewItem(r));
				if(r[0]!=masina)
				{
					pag+=(masina.Length>0?"</table><br>":"")+"<B>"+r[0]+"</B><table border='1'><tr>";
					for(int c=1;c<lista.Columns.Count;c++)
						pag+="<th>"+lista.Columns[c].Text+"</th>";
					pag+="</tr>";
					masina=r[0];
				}
				pag+="<tr><td>"+string.Join("</td><td>",r,1,r.Length-1).Replace("\n","<br>")+"</td></tr>";
			}
			pagina(fisier,pag+(masina.Length>0?"</table>":"")+"</body></html>");
		}

		/// <summary>
		/// Fills lista with the track of car over points_from..points_to, one position a minute:
		/// minute (yyyy-MM-dd HH:mm), lat, lon (arcseconds), speed.
		/// </summary>
		private void urma(ListView lista, string car)
		{
			lista.Items.Clear();
			string minut="";
			foreach(string[] p in pozitii(car,points_from.Value,points_to.Value))
				if(p[0]+" "+p[1].Substring(0,5)!=minut)
				{
					minut=p[0]+" "+p[1].Substring(0,5);
					lista.Items.Add(new ListViewItem(new string[]{minut,parinte.ll_s(p[2]).ToString(),parinte.ll_s(p[3]).ToString(),p[4]}));
				}
		}

		/// <summary>
		/// conflicte\zile\Y\M\D\temp\nume: the day's report files that come from outside the
		/// program (raport_*.txt) and the ones the Generate buttons write.
		/// </summary>
		private string fisier_zi(DateTime zi, string nume)
		{
			return Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"conflicte"+Path.DirectorySeparatorChar+"zile"+Path.DirectorySeparatorChar+zi.Year.ToString()+Path.DirectorySeparatorChar+zi.Month.ToString()+Path.DirectorySeparatorChar+zi.Day.ToString()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+nume;
		}

		/// <summary>
		/// Adds one to the count of car in lista (columns car and count), adding its row if new.
		/// </summary>
		private void numara(ListView lista, string car)
		{
			for(int i=0;i<lista.Items.Count;i++)
				if(lista.Items[i].SubItems[0].Text==car)
				{
					lista.Items[i].SubItems[1].Text=(int.Parse(lista.Items[i].SubItems[1].Text)+1).ToString();
					return;
				}
			lista.Items.Add(new ListViewItem(new string[]{car,"1"}));
		}

		/// <summary>
		/// Writes the page html to temp\fisier and shows it in a Form_ie window.
		/// </summary>
		private void pagina(string fisier, string html)
		{
			File.WriteAllText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+fisier,html);
			Form_ie ie=new Form_ie(parinte);
			ie.webView21.Source=new Uri(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+fisier);
			ie.button1.Visible=false;
			ie.xpButton1.Visible=false;
			ie.inputTextBox1.Visible=false;
			ie.inputTextBox2.Visible=false;
			ie.nms.Visible=false;
			ie.Show();
		}

		/// <summary>
		/// The input events of car (lower case, no dashes) on day zi that Generate wrote to
		/// raport_io.txt, as the lines of ev_car.txt that activitate_senzori reads: time, input,
		/// 1 inchis or 0 deschis. The input is found by the name show_events gave it.
		/// </summary>
		private string[] evenimente_io(string car, DateTime zi)
		{
			System.Collections.Generic.List<string> ev=new System.Collections.Generic.List<string>();
			string[] nume=parinte.inputuri_nume();
			string fisier=fisier_zi(zi,"raport_io.txt");
			if(File.Exists(fisier))
				foreach(string linie in File.ReadAllLines(fisier))
				{
					string[] x=linie.Split('\t');
					int input=x.Length>4?Array.IndexOf(nume,x[3]):-1;
					if(input>=0 && input<16 && x[1].Replace("-","").ToLower()==car && (x[4]=="inchis" || x[4]=="deschis"))
						ev.Add(x[2]+"\t"+(input+1).ToString()+"\t"+(x[4]=="inchis"?"1":"0"));
				}
			return ev.ToArray();
		}

		/// <summary>
		/// The events of listView2_s of the ticked sensors in the ticked states whose position
		/// lies in a zone of the map folder chosen in grupuri_geof, as a page; with totaluri the
		/// page also counts them per car, sensor, state and zone.
		/// </summary>
		private void senzori_zone(bool totaluri)
		{
			string rows="";
			System.Collections.Generic.SortedDictionary<string,int> tot=new System.Collections.Generic.SortedDictionary<string,int>();
			for(int k=0;k<listView2_s.Items.Count;k++)
				foreach(string linie in listView2_s.Items[k].SubItems[2].Text.Split('\n'))
				{
					// name, time, state, lat, lon, place, speed, day
					string[] x=linie.Split('\t');
					if(x.Length!=8)
						continue;
					CheckBox[] b=x[0].ToLower()=="motor"?new CheckBox[]{motor_chb,motori_chb,motord_chb}:x[0].ToLower()=="benzina"?new CheckBox[]{benzina_chb,benzinai_chb,benzinad_chb}:x[0].ToLower()=="marfa"?new CheckBox[]{marfa_chb,marfai_chb,marfad_chb}:x[0].ToLower()=="pompa"?new CheckBox[]{pompa_chb,pompai_chb,pompad_chb}:new CheckBox[]{altele_chb,altelei_chb,alteled_chb};
					if(!b[0].Checked || !(x[2]=="inchis"?b[1]:b[2]).Checked)
						continue;
					string zona="";
					foreach(string z in georeze.Split(';'))
						if(z.Split('\t')[0]==grupuri_geof.Text && z.Split('\t').Length>1 && parinte.p_ingeof(parinte.gmstoseconds(x[3]),parinte.gmstoseconds(x[4]),grupuri_geof.Text,z.Split('\t')[1]))
						{
							zona=z.Split('\t')[1];
							break;
						}
					if(zona.Length==0)
						continue;
					rows+="<tr><td>"+listView2_s.Items[k].SubItems[0].Text+"</td><td>"+x[7]+" "+x[1]+"</td><td>"+x[0]+"</td><td>"+x[2]+"</td><td>"+zona+"</td><td>"+x[5]+"</td></tr>";
					string cheie="<tr><td>"+listView2_s.Items[k].SubItems[0].Text+"</td><td>"+x[0]+"</td><td>"+x[2]+"</td><td>"+zona+"</td>";
					tot[cheie]=(tot.ContainsKey(cheie)?tot[cheie]:0)+1;
				}
			string totaluri_html="";
			foreach(System.Collections.Generic.KeyValuePair<string,int> t in tot)
				totaluri_html+=t.Key+"<td>"+t.Value.ToString()+"</td></tr>";
			pagina("senzgeof.html","<html><body><p>"+setpagelang("Raport senzori vs. grup zone",index_limbaj)+" "+grupuri_geof.Text+"</p><table border='1'><tr><th>"+setpagelang("Masina",index_limbaj)+"</th><th>"+setpagelang("Moment",index_limbaj)+"</th><th>"+setpagelang("Senzor",index_limbaj)+"</th><th>"+setpagelang("Eveniment",index_limbaj)+"</th><th>"+setpagelang("Zona",index_limbaj)+"</th><th>"+setpagelang("Pozitie",index_limbaj)+"</th></tr>"+rows+"</table>"
				+(totaluri?"<br><table border='1'><tr><th>"+setpagelang("Masina",index_limbaj)+"</th><th>"+setpagelang("Senzor",index_limbaj)+"</th><th>"+setpagelang("Eveniment",index_limbaj)+"</th><th>"+setpagelang("Zona",index_limbaj)+"</th><th>"+setpagelang("Total",index_limbaj)+"</th></tr>"+totaluri_html+"</table>":"")+"</body></html>");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void xpButton40_Click(object sender, System.EventArgs e)
		{
			depasiri();
		}

		/// <summary>
		/// Trip sheet of one car between dela and panala (MySQL date-times), read from the local
		/// position files date\Y\M\D\car.txt. A run of zero-speed points lasting at least
		/// parinte.stationare_limita seconds is a parking stop and ends a trip; a shorter run is a
		/// stop in traffic inside the trip. A gap is counted as unavailable by the rule of
		/// Form1.activitate: state 0, more than 1200 s and another rounded position.
		/// [0] holds one trip per line, tab-separated: departure, departure position, arrival,
		/// arrival position, distance and cumulated distance in Km, the parking after arrival, and
		/// "stopped~unavailable~moving~total" of the trip.
		/// [1] holds the totals: missing days (each followed by a newline), unavailable, parked,
		/// travelling, moving and stopped-in-traffic seconds, engine on ("-": the files do not
		/// tell it), distance in Km and fuel ("-": not estimated here).
		/// </summary>
		internal string[] FoaieDeParcurs(string car, string dela, string panala)
		{
			DateTime d_dela = parinte.StringMySQLToDateTime(dela), d_panala = parinte.StringMySQLToDateTime(panala);
			string lipsa = "\n", trasee = "";
			double indisponibil = 0, stationare = 0, miscare = 0, oprire = 0, distanta = 0;
			// The previous point; vp stays -1 until the first point of the interval.
			DateTime tp = d_dela;
			double latp = 0, lonp = 0, vp = -1;
			// The zero-speed run in progress.
			bool in_opr = false;
			DateTime opr_start = d_dela;
			string opr_poz = "";
			// The trip in progress.
			bool in_traseu = false;
			DateTime plecare = d_dela;
			string poz_plecare = "";
			double t_dist = 0, t_oprit = 0, t_indisp = 0, t_misc = 0;
			for (DateTime zi = d_dela; parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(zi) + " 00:00:00") <= d_panala; zi = zi.AddDays(1))
			{
				string fisier = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "date" + Path.DirectorySeparatorChar + zi.Year.ToString() + Path.DirectorySeparatorChar + zi.Month.ToString() + Path.DirectorySeparatorChar + zi.Day.ToString() + Path.DirectorySeparatorChar + car.Replace("-", "").ToLower() + ".txt";
				if (!File.Exists(fisier))
				{
					lipsa += parinte.DateToStringMySQL(zi) + "\n";
					continue;
				}
				StreamReader sr = File.OpenText(fisier);
				string linie = null;
				while ((linie = sr.ReadLine()) != null)
				{
					string[] x = linie.Split('\t');
					DateTime t = parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(zi) + " " + x[1]);
					if (t < d_dela || t > d_panala)
						continue;
					double lat = parinte.ll_s(x[2]), lon = parinte.ll_s(x[3]), v = double.Parse(x[4]);
					double stare = double.Parse(x[5].IndexOf("~") > 0 ? x[5].Substring(0, x[5].IndexOf("~")) : x[5]);
					if (vp < 0)
					{
						// The time before the first point has no data.
						indisponibil += t.Subtract(d_dela).TotalSeconds;
						if (v > 0)
						{
							in_traseu = true; plecare = t; poz_plecare = pozitie(lat, lon);
						}
					}
					else
					{
						double dt = t.Subtract(tp).TotalSeconds;
						bool gol = stare == 0 && dt > 1200 && (Math.Round(lat) != Math.Round(latp) || Math.Round(lon) != Math.Round(lonp));
						if (gol || vp > 0 || v > 0)
						{
							// A zero-speed run ends at the previous point. A long one is a parking
							// stop: it closes the trip that arrived there and the next trip leaves
							// from it when the run ends.
							if (in_opr)
							{
								double durata = tp.Subtract(opr_start).TotalSeconds;
								if (durata >= parinte.stationare_limita)
								{
									if (in_traseu)
									{
										distanta += t_dist;
										trasee += parinte.DateTimeToStringMySQL(plecare) + "\t" + poz_plecare + "\t" + parinte.DateTimeToStringMySQL(opr_start) + "\t" + opr_poz + "\t" + Math.Round(t_dist / 1000, 2).ToString() + "\t" + Math.Round(distanta / 1000, 2).ToString() + "\t" + parinte.s_to_t(durata) + "\t" + parinte.s_to_t(t_oprit) + "~" + parinte.s_to_t(t_indisp) + "~" + parinte.s_to_t(t_misc) + "~" + parinte.s_to_t(opr_start.Subtract(plecare).TotalSeconds) + "\n";
									}
									stationare += durata;
									plecare = tp; poz_plecare = opr_poz;
									t_dist = 0; t_oprit = 0; t_indisp = 0; t_misc = 0;
								}
								else
								{
									oprire += durata;
									t_oprit += durata;
									if (!in_traseu)
									{
										plecare = opr_start; poz_plecare = opr_poz;
									}
								}
								in_traseu = true;
								in_opr = false;
							}
							if (!in_traseu)
							{
								in_traseu = true; plecare = tp; poz_plecare = pozitie(latp, lonp);
							}
							if (gol)
							{
								indisponibil += dt;
								t_indisp += dt;
							}
							else
							{
								miscare += dt;
								t_misc += dt;
								// The same limits as Form1.supra_consum: under 65 m/s and under
								// 10 m/s2 between the two points.
								double dd = parinte.dis_2p(latp, lonp, lat, lon) * parinte.factor_distanta;
								if (dt > 0 && dd / dt < 65 && Math.Abs((v - vp) / dt) < 10)
									t_dist += dd;
							}
						}
					}
					if (v == 0 && !in_opr)
					{
						in_opr = true; opr_start = t; opr_poz = pozitie(lat, lon);
					}
					tp = t; latp = lat; lonp = lon; vp = v;
				}
				sr.Close();
			}
			if (vp < 0)
			{
				indisponibil = d_panala.Subtract(d_dela).TotalSeconds;
			}
			else
			{
				// A run still open at the last point: a long one is the parking the last trip
				// arrived at, a short one a stop in traffic.
				DateTime sosire = tp;
				string poz_sosire = "";
				double parcare = -1;
				if (in_opr)
				{
					double durata = tp.Subtract(opr_start).TotalSeconds;
					if (durata >= parinte.stationare_limita)
					{
						stationare += durata;
						sosire = opr_start; poz_sosire = opr_poz; parcare = durata;
					}
					else
					{
						oprire += durata;
						t_oprit += durata;
					}
				}
				if (in_traseu && sosire > plecare)
				{
					if (poz_sosire.Length == 0)
						poz_sosire = pozitie(latp, lonp);
					distanta += t_dist;
					trasee += parinte.DateTimeToStringMySQL(plecare) + "\t" + poz_plecare + "\t" + parinte.DateTimeToStringMySQL(sosire) + "\t" + poz_sosire + "\t" + Math.Round(t_dist / 1000, 2).ToString() + "\t" + Math.Round(distanta / 1000, 2).ToString() + "\t" + (parcare < 0 ? "-" : parinte.s_to_t(parcare)) + "\t" + parinte.s_to_t(t_oprit) + "~" + parinte.s_to_t(t_indisp) + "~" + parinte.s_to_t(t_misc) + "~" + parinte.s_to_t(sosire.Subtract(plecare).TotalSeconds) + "\n";
				}
				// The time after the last point has no data.
				indisponibil += d_panala.Subtract(tp).TotalSeconds;
			}
			return new string[] { trasee, lipsa + "\t" + indisponibil.ToString() + "\t" + stationare.ToString() + "\t" + (miscare + oprire).ToString() + "\t" + miscare.ToString() + "\t" + oprire.ToString() + "\t-\t" + Math.Round(distanta / 1000, 2).ToString() + "\t-" };
		}

		/// <summary>
		/// The place of a point (arcseconds) as the trip reports show it: the nearest address, or
		/// else its zone, point of interest and street.
		/// </summary>
		private string pozitie(double lat, double lon)
		{
			string[] adr = parinte.getadresa(lat, "N", lon, "E");
			if (adr[4].Length > 0)
				return WebUtility.HtmlEncode(adr[4]);
			string poz = "";
			if (adr[0].Length > 0)
				poz = "Area: " + WebUtility.HtmlEncode(adr[0]);
			if (adr[1].Length > 0)
				poz += (poz.Length > 0 ? "<br>" : "") + "POI: " + WebUtility.HtmlEncode(adr[1]);
			if (adr[2].Length > 0)
				poz += (poz.Length > 0 ? "<br>" : "") + "Street: " + WebUtility.HtmlEncode(adr[2]);
			return poz;
		}

		/// <summary>
		/// Speed report of the checked cars over regim_from..regim_to: stopped time and the time
		/// in each 10 Km/h band, from the local position files, the way Consum.raport_viteza
		/// builds it. Returns "-" when the choice is not valid, which the caller's length check
		/// skips.
		/// </summary>
		internal string raport_viteza()
		{
			double stationare=0;
			string raport="<html><body><center><B>"+setpagelang("Raport viteza",index_limbaj)+"</B><br>"+parinte.DateTimeToStringMySQL(regim_from.Value)+"<-->"+parinte.DateTimeToStringMySQL(regim_to.Value)+"</center>";
			if(regim_cars.CheckedItems.Count<1)
			{
				MessageBox.Show("There is no car checked!");
				return "-";
			}
			if(regim_from.Value>regim_to.Value)
			{
				MessageBox.Show("\"From\" must be before \"To\"");
				return "-";
			}
			for(int k=0;k<regim_cars.CheckedItems.Count;k++)
			{
				stationare=0;
				regvit.Items.Clear();
				string car=regim_cars.CheckedItems[k].SubItems[0].Text;
				raport+="<font color=\"#ff0000\"><B>"+car+"</B></font><br><table border='1'><tr><th><b>"+setpagelang("Interval viteza",index_limbaj)+"</b></th><th><b>Secunde</b></th><th><b>"+setpagelang("Durata",index_limbaj)+"</b></th></tr>";
				string viteza="-1";
				string datay="";
				bool noua=true;
				double dist=0;
				for(DateTime di=regim_from.Value;DateTime.Parse(parinte.DateToStringMySQL(di)+" 00:00:00")<=regim_to.Value;di=di.AddDays(1))
				{
					string fisier=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+di.Year.ToString()+Path.DirectorySeparatorChar+di.Month.ToString()+Path.DirectorySeparatorChar+di.Day.ToString()+Path.DirectorySeparatorChar+car.Replace("-","").ToLower()+".txt";
					if(!File.Exists(fisier))
						continue;
					StreamReader sr=File.OpenText(fisier);
					string input;
					while((input=sr.ReadLine())!=null)
					{
						string[] ch=input.Split('\t');
						if(parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(di)+" "+ch[1])>=regim_from.Value && parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(di)+" "+ch[1])<=regim_to.Value)
						{
							try
							{
								if(double.Parse(ch[4])<0)
								{
									// A negative speed breaks the chain; the next valid sample
									// starts a new pair.
									viteza="-1";
									datay="";
								}
								else
								{
									if(viteza!="-1")
									{
										dist=parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(di)+" "+ch[1]).Subtract(parinte.StringMySQLToDateTime(datay)).TotalSeconds;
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
										}
									}
									viteza=ch[4];
									datay=parinte.DateToStringMySQL(di)+" "+ch[1];
								}
							}
							catch
							{
								viteza="-1";
								datay="";
							}
						}
					}
					sr.Close();
				}
				// The bands are listed in ascending order.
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
				raport+="<tr><td>"+setpagelang("Stationare",index_limbaj)+"</td><td align=\"right\">"+stationare.ToString()+"</td><td align=\"right\">"+parinte.s_to_t(stationare)+"</td></tr>";
				for(int i=0;i<regvit.Items.Count;i++)
				{
					string interval=(int.Parse(regvit.Items[i].SubItems[0].Text)*10).ToString()+"-"+(int.Parse(regvit.Items[i].SubItems[0].Text)*10+10).ToString();
					raport+="<tr><td>"+interval+"</td><td align=\"right\">"+regvit.Items[i].SubItems[1].Text+"</td><td align=\"right\">"+parinte.s_to_t(double.Parse(regvit.Items[i].SubItems[1].Text))+"</td></tr>";
				}
				raport+="</table>";
			}
			raport+="</body></html>";
			return raport;
		}

		// RAPORT DEPASIRI VITEZA PE INTERVAL
		/// <summary>
		/// The report of depasiri_azi over loco_from..loco_to, read from the local position files
		/// date\Y\M\D\car.txt instead of today's download.
		/// </summary>
		internal void depasiri()
		{
			this.vizite.Items.Clear();
			double[,] tabel = new double[loco_cars.CheckedItems.Count,4];
			for(int k=0;k<loco_cars.CheckedItems.Count;k++)
			{
				tabel[k,0] = -1;tabel[k,1] = -1;tabel[k,2] = -1;tabel[k,3] = -1;
				for(DateTime zi=loco_from.Value;parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(zi)+" 00:00:00")<=loco_to.Value;zi=zi.AddDays(1))
				{
					string fisier = System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "date" + System.IO.Path.DirectorySeparatorChar.ToString() + zi.Year.ToString() + System.IO.Path.DirectorySeparatorChar.ToString() + zi.Month.ToString() + System.IO.Path.DirectorySeparatorChar.ToString() + zi.Day.ToString() + System.IO.Path.DirectorySeparatorChar.ToString() + loco_cars.CheckedItems[k].SubItems[0].Text.Replace("-", "").ToLower() + ".txt";
					if(!File.Exists(fisier))
						continue;
					StreamReader sr = System.IO.File.OpenText(fisier);
					string line = null;
					while ((line = sr.ReadLine()) != null)
					{
						string[] supra = line.Split('\t');
						if (supra.Length > 4 && parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(zi) + " " + supra[1]) >= loco_from.Value && parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(zi) + " " + supra[1]) <= loco_to.Value)
							depasire(k, parinte.DateToStringMySQL(zi), supra, tabel);
					}
					sr.Close();
				}
			}
			raport_depasiri(tabel, parinte.DateTimeToStringMySQL(loco_from.Value) + " <--> " + parinte.DateTimeToStringMySQL(loco_to.Value));
		}

		// The handlers below are wired by the designer parts.
		private void button1_Click(object sender, System.EventArgs e)
		{
			// The dispatcher's login: the server's id for the user, kept in richTextBox1.
			string id=parinte.getPage("http://"+parinte.server+"/gps/auttrack.php?utilizator="+user.Text+"&parola="+pass.Text,"");
			int nr;
			if(int.TryParse(id,out nr))
			{
				richTextBox1.Text=id;
				label34.Text=user.Text;
			}
			else
				MessageBox.Show("User-password incorrect");
		}
		private void button2_Click(object sender, System.EventArgs e)
		{
		}
		private void carsondaceck_CheckedChanged(object sender, System.EventArgs e)
		{
			bifeaza(carlist_sonda,carsondaceck.Checked);
		}
		private void cartcceck_CheckedChanged(object sender, System.EventArgs e)
		{
			bifeaza(carlist_tc,cartcceck.Checked);
		}
		private void checkBox11_CheckedChanged(object sender, System.EventArgs e)
		{
			bifeaza(points_car3,checkBox11.Checked);
		}
		private void checkBox7_CheckedChanged(object sender, System.EventArgs e)
		{
			bifeaza(regim_cars,checkBox7.Checked);
		}
		private void grup1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			umple_subgrupuri(grup1,subgrup1);
		}
		private void grup2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			umple_subgrupuri(grup2,subgrup2);
		}
		private void grup_sonda_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			umple_subgrupuri(grup_sonda,subgrup_sonda);
		}
		private void grup_tc_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			umple_subgrupuri(grup_tc,subgrup_tc);
		}
		private void listev_me_DoubleClick(object sender, System.EventArgs e)
		{
			arata_rand(listev_me);
		}
		private void listev_sonda_DoubleClick(object sender, System.EventArgs e)
		{
			arata_rand(listev_sonda);
		}
		private void listev_tc_DoubleClick(object sender, System.EventArgs e)
		{
			arata_rand(listev_tc);
		}
		private void lst_regim_DoubleClick(object sender, System.EventArgs e)
		{
			arata_rand(lst_regim);
		}
		private void lst_zi_DoubleClick(object sender, System.EventArgs e)
		{
			arata_rand(dailyResultsListView);
		}
		private void points_group3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The points of the group: name, map, address, x, y, radius (m), time (s), lat, lon,
			// then the visits counted by Raport.
			punctele.Items.Clear();
			string fisier=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"points"+Path.DirectorySeparatorChar+points_group3.Text+".txt";
			if(File.Exists(fisier))
				foreach(string linie in File.ReadAllLines(fisier))
				{
					string[] x=linie.Split('\t');
					if(x.Length>10)
						punctele.Items.Add(new ListViewItem(new string[]{x[0],x[1],x[2],x[3],x[4],x[5],x[6],x[9],x[10],"0",""}));
				}
		}
		private void points_list_DoubleClick(object sender, System.EventArgs e)
		{
			arata_rand(points_list);
		}
		private void points_print_Click(object sender, System.EventArgs e)
		{
			// A visit is a stay of at least t seconds within d metres of a point of the group; each
			// car's legs run from leaving one visited point to reaching the next.
			points_list3.Items.Clear();
			evlist.Items.Clear();
			for(int j=0;j<punctele.Items.Count;j++)
				punctele.Items[j].SubItems[9].Text="0";
			for(int k=0;k<points_car3.CheckedItems.Count;k++)
			{
				string car=points_car3.CheckedItems[k].SubItems[0].Text;
				List<string[]> p=pozitii(car,points_from3.Value,points_to3.Value);
				// start, end, point
				List<string[]> viz=new List<string[]>();
				for(int j=0;j<punctele.Items.Count;j++)
				{
					double lat=double.Parse(punctele.Items[j].SubItems[7].Text),lon=double.Parse(punctele.Items[j].SubItems[8].Text),d=double.Parse(punctele.Items[j].SubItems[5].Text),t=punctele.Items[j].SubItems[6].Text.Length>0?double.Parse(punctele.Items[j].SubItems[6].Text):0;
					int st=-1;
					for(int i=0;i<=p.Count;i++)
					{
						bool aici=i<p.Count && parinte.dis_2p(parinte.ll_s(p[i][2]),parinte.ll_s(p[i][3]),lat,lon)<=d;
						if(aici && st<0)
							st=i;
						if(!aici && st>=0)
						{
							if(parinte.StringMySQLToDateTime(p[i-1][0]+" "+p[i-1][1]).Subtract(parinte.StringMySQLToDateTime(p[st][0]+" "+p[st][1])).TotalSeconds>=t)
								viz.Add(new string[]{p[st][0]+" "+p[st][1],p[i-1][0]+" "+p[i-1][1],j.ToString()});
							st=-1;
						}
					}
				}
				viz.Sort((a,b)=>string.Compare(a[0],b[0],StringComparison.Ordinal));
				for(int v=0;v<viz.Count;v++)
				{
					ListViewItem pt=punctele.Items[int.Parse(viz[v][2])];
					pt.SubItems[9].Text=(int.Parse(pt.SubItems[9].Text)+1).ToString();
					evlist.Items.Add(new ListViewItem(new string[]{viz[v][0],pt.SubItems[0].Text,"in"}));
					evlist.Items.Add(new ListViewItem(new string[]{viz[v][1],pt.SubItems[0].Text,"out"}));
					if(v>0)
					{
						ListViewItem pa=punctele.Items[int.Parse(viz[v-1][2])];
						double[] r=parinte.supra_activitate(car,viz[v-1][1],viz[v][0]);
						points_list3.Items.Add(new ListViewItem(new string[]{car,viz[v-1][1],viz[v][0],pa.SubItems[7].Text+";"+pa.SubItems[8].Text,pt.SubItems[7].Text+";"+pt.SubItems[8].Text,pa.SubItems[0].Text,pt.SubItems[0].Text,parinte.s_to_t(r[0]),parinte.s_to_t(r[1]),parinte.s_to_t(r[2]),Math.Round(r[3]/1000,2).ToString(),r[6].ToString(),""}));
					}
				}
			}
			string rows="";
			for(int i=0;i<points_list3.Items.Count;i++)
			{
				rows+="<tr>";
				foreach(int c in new int[]{0,1,2,5,6,7,8,9,10,11})
					rows+="<td>"+points_list3.Items[i].SubItems[c].Text+"</td>";
				rows+="</tr>";
			}
			pagina("puncte.html","<html><body><p>"+setpagelang("Traseu puncte",index_limbaj)+" "+points_group3.Text+" "+parinte.DateTimeToStringMySQL(points_from3.Value)+"<->"+parinte.DateTimeToStringMySQL(points_to3.Value)+"</p><table border='1'><tr><th>"+setpagelang("Masina",index_limbaj)+"</th><th>"+setpagelang("De la",index_limbaj)+"</th><th>"+setpagelang("Pana la",index_limbaj)+"</th><th>"+setpagelang("Plecare",index_limbaj)+"</th><th>"+setpagelang("Sosire",index_limbaj)+"</th><th>"+setpagelang("Deplasare",index_limbaj)+"</th><th>"+setpagelang("Stationare",index_limbaj)+"</th><th>"+setpagelang("Lipsa date",index_limbaj)+"</th><th>Km</th><th>"+setpagelang("Consum",index_limbaj)+"</th></tr>"+rows+"</table></body></html>");
		}
		private void sint_ev_DoubleClick(object sender, System.EventArgs e)
		{
			arata_rand(sint_ev);
		}
		private void subgrup1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			umple_masini(grup1,subgrup1,points_car);
		}
		private void subgrup2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			umple_masini(grup2,subgrup2,points_car2);
		}
		private void subgrup_sonda_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			umple_masini(grup_sonda,subgrup_sonda,carlist_sonda);
		}
		private void subgrup_tc_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			umple_masini(grup_tc,subgrup_tc,carlist_tc);
		}
		private void vizite_DoubleClick(object sender, System.EventArgs e)
		{
			arata_rand(vizite);
		}
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			listView1.Items.Clear();
			listView2.Items.Clear();
			listView3.Items.Clear();
			DateTime dela=parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(from.Value)+" 00:00:01");
			DateTime panala=parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(EndDatePicker.Value)+" 23:59:59");
			for(int k=0;k<points_car.CheckedItems.Count;k++)
			{
				string car=points_car.CheckedItems[k].SubItems[0].Text;
				// driving, stopped, no data, distance, top speed, fuel, idling fuel
				double[] tot=new double[7];
				Action<DateTime,string,string> fa=(j,p1,p2)=>
				{
					double[] r=parinte.supra_consum(car,parinte.DateToStringMySQL(j)+" "+p1,parinte.DateToStringMySQL(j)+" "+p2);
					listView1.Items.Add(new ListViewItem(new string[]{car,parinte.DateToStringMySQL(j),p1,p2}));
					listView2.Items.Add(new ListViewItem(new string[]{car,parinte.DateToStringMySQL(j),parinte.s_to_t(r[0]),parinte.s_to_t(r[1]),parinte.s_to_t(r[2]),r[3].ToString(),r[4].ToString(),r[5].ToString(),r[6].ToString(),r[8]+"+"+r[9]+"+"+r[10]}));
					tot[0]+=r[0];tot[1]+=r[1];tot[2]+=r[2];tot[3]+=r[3];tot[4]=Math.Max(tot[4],r[5]);tot[5]+=r[6];tot[6]+=r[10];
				};
				// Each weekday row holds its hours as "h1~h2" and IN or OUT; "Si in rest" adds the
				// ranges of the other choice.
				pe_intervale(dela,panala,zile,i=>intervale(zile.Items[i].SubItems[1].Text.Split('~')[0],zile.Items[i].SubItems[1].Text.Split('~')[1],zile.Items[i].SubItems[2].Text),fa);
				if(afaratoo.Checked)
					pe_intervale(dela,panala,zile,i=>intervale(zile.Items[i].SubItems[1].Text.Split('~')[0],zile.Items[i].SubItems[1].Text.Split('~')[1],zile.Items[i].SubItems[2].Text=="IN"?"OUT":"IN"),fa);
				listView3.Items.Add(new ListViewItem(new string[]{car,parinte.s_to_t(tot[0]),parinte.s_to_t(tot[1]),parinte.s_to_t(tot[2]),Math.Round(tot[3]).ToString(),(tot[0]>0?Math.Round(tot[3]*3.6/tot[0],1):0).ToString(),tot[4].ToString(),Math.Round(tot[5],2).ToString(),Math.Round(tot[6],2).ToString()}));
			}
		}
		private void xpButton5_Click(object sender, System.EventArgs e)
		{
			// The streets (streetviz) or the towns (orasviz) each checked car entered and left.
			vizite.Items.Clear();
			for(int k=0;k<loco_cars.CheckedItems.Count;k++)
			{
				string car=loco_cars.CheckedItems[k].SubItems[0].Text;
				string p=tip.Text=="Strazi"?streetviz(car,loco_from.Value,loco_to.Value):orasviz(car,loco_from.Value,loco_to.Value);
				if(p.Length>0)
					foreach(string linie in p.Split('\n'))
						vizite.Items.Add(new ListViewItem(new string[]{car,linie.Split('\t')[0],linie.Split('\t')[1]}));
			}
		}
		private void xpButton6_Click(object sender, System.EventArgs e)
		{
			lst_regim.Items.Clear();
			for(int k=0;k<regim_cars.CheckedItems.Count;k++)
			{
				string[] loc=new string[]{"",""};
				double[] r=acceleratii(regim_cars.CheckedItems[k].SubItems[0].Text,regim_from.Value,regim_to.Value,loc);
				lst_regim.Items.Add(new ListViewItem(new string[]{regim_cars.CheckedItems[k].SubItems[0].Text,Math.Round(r[0],2).ToString(),Math.Round(r[1],2).ToString(),r[2].ToString(),r[3].ToString(),r[4].ToString(),r[5].ToString(),Math.Round(r[6],2).ToString(),Math.Round(r[7],2).ToString(),loc[0],loc[1]}));
			}
		}
		private void xpButton7_Click(object sender, System.EventArgs e)
		{
			// Each day's input events of every car, with their positions, as show_events lists
			// them; show_events then takes the day's file instead of listing them again.
			poz_cars.Items.Clear();
			for(DateTime zi=pozsenzfrom.Value.Date;zi<=pozsenzto.Value.Date;zi=zi.AddDays(1))
			{
				intermediate.Value=zi;
				intermediate.Refresh();
				string zidir=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+zi.Year+Path.DirectorySeparatorChar+zi.Month+Path.DirectorySeparatorChar+zi.Day;
				if(!Directory.Exists(zidir) || Directory.GetFiles(zidir,"ev_*.txt").Length==0)
					continue;
				carcur2.Text=string.Join(",",Array.ConvertAll(Directory.GetFiles(zidir,"ev_*.txt"),e1=>Path.GetFileNameWithoutExtension(e1).Substring(3)));
				carcur2.Refresh();
				string fisier=fisier_zi(zi,"raport_io.txt");
				Directory.CreateDirectory(Path.GetDirectoryName(fisier));
				parinte.scrie_pozitii_io(zi,fisier);
				foreach(string linie in File.ReadAllLines(fisier))
					numara(poz_cars,linie.Split('\t')[1]);
			}
			carcur2.Text="";
		}
		private void xpButton8_Click(object sender, System.EventArgs e)
		{
			// The stops of the checked cars day by day, each with its address and the trip that
			// led to it; a trip the filters drop (as Ziua curenta drops it) merges its stop into
			// the previous one.
			points_list.Items.Clear();
			poz_car2.Items.Clear();
			double limita=cb_durstat.Checked?(double)durstat.Value:parinte.stationare_limita;
			string[] clienti=File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti.txt")?File.ReadAllLines(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti.txt"):new string[0];
			for(int k=0;k<points_car2.CheckedItems.Count;k++)
			{
				string car=points_car2.CheckedItems[k].SubItems[0].Text;
				carcur.Text=car;
				carcur.Refresh();
				ListViewItem ultima=null;
				double dist=0,durata=0;
				for(DateTime zi=pozstatfrom.Value.Date;zi<=pozstatto.Value.Date;zi=zi.AddDays(1))
				{
					intermediare.Value=zi;
					intermediare.Refresh();
					foreach(string[] s in opriri(car,zi,zi.AddSeconds(86399),limita))
					{
						dist+=double.Parse(s[5]);
						durata+=double.Parse(s[6]);
						double lat=double.Parse(s[2]),lon=double.Parse(s[3]);
						if(ultima!=null && !deplasare_pastrata(dist,durata,lat,lon,double.Parse(ultima.SubItems[8].Text.Split(';')[0]),double.Parse(ultima.SubItems[8].Text.Split(';')[1]),ultima.SubItems[10].Text))
						{
							ultima.SubItems[2].Text=s[1];
							ultima.SubItems[7].Text=((int)parinte.StringMySQLToDateTime(s[1]).Subtract(parinte.StringMySQLToDateTime(ultima.SubItems[1].Text)).TotalSeconds).ToString();
						}
						else
						{
							string[] adr=parinte.getadresa(lat,"N",lon,"E");
							string client="";
							foreach(string linie in clienti)
							{
								// name, map, address, x, y, radius (m), ..., lat, lon
								string[] x=linie.Split('\t');
								if(x.Length>10 && x[9].Length>0 && x[10].Length>0 && parinte.dis_2p(lat,lon,double.Parse(x[9]),double.Parse(x[10]))<=double.Parse(x[5]))
								{
									client="Client: "+x[0];
									break;
								}
							}
							ultima=new ListViewItem(new string[]{car,s[0],s[1],adr[0],adr[1],adr[2],Math.Round(dist).ToString(),s[4],s[2]+";"+s[3],client,adr[4]});
							points_list.Items.Add(ultima);
							numara(poz_car2,car);
						}
						dist=0;
						durata=0;
					}
				}
			}
			carcur.Text="";
		}
		private void xpButton9_Click(object sender, System.EventArgs e)
		{
			dailyResultsListView.Items.Clear();
			for(int k=0;k<regim_cars.CheckedItems.Count;k++)
			{
				double[] r=regim_zi(regim_cars.CheckedItems[k].SubItems[0].Text,DayPicker.Value.Date);
				dailyResultsListView.Items.Add(new ListViewItem(new string[]{regim_cars.CheckedItems[k].SubItems[0].Text,parinte.s_to_t(r[0]),parinte.s_to_t(r[1]),r[2].ToString(),r[3].ToString(),parinte.s_to_t(r[4]),r[5].ToString()}));
			}
		}
		private void xpButton10_Click(object sender, System.EventArgs e)
		{
			if(from_compar.Value.Date>to_compar.Value.Date)
			{
				MessageBox.Show("\"From\" must be before or equal with \"To\"");
				return;
			}
			// Each day, the reference car first, then the checked cars, by the chosen measure:
			// l/100Km, the time over amax (starting), under amin (braking), both, or all three.
			string t=tipcomparatie.Text;
			string cap=t=="Consum"?"<th>l/100Km</th>":t=="Acceleration starting"?"<th>t &gt; amax</th>":t=="Acceleration braking"?"<th>t &lt; amin</th>":t=="Both Acceleration"?"<th>t &lt; amin + t &gt; amax</th>":"<th>l/100Km</th><th>t &gt; amax</th><th>t &lt; amin</th>";
			List<string> masini=new List<string>();
			if(etalon.Text!="None")
				masini.Add(etalon.Text);
			for(int k=0;k<regim_cars.CheckedItems.Count;k++)
				masini.Add(regim_cars.CheckedItems[k].SubItems[0].Text);
			string pag="<html><body><center><B>"+setpagelang("Comparatie",index_limbaj)+" "+t+"</B><br>"+parinte.DateToStringMySQL(from_compar.Value)+"<-->"+parinte.DateToStringMySQL(to_compar.Value)+"</center>";
			for(DateTime zi=from_compar.Value.Date;zi<=to_compar.Value.Date;zi=zi.AddDays(1))
			{
				pag+="<B>"+parinte.DateToStringMySQL(zi)+"</B><table border=\"1\"><tr><th>"+setpagelang("Masina",index_limbaj)+"</th>"+cap+"</tr>";
				for(int k=0;k<masini.Count;k++)
				{
					double[] r=regim_zi(masini[k],zi);
					pag+="<tr><td>"+masini[k]+(k==0 && etalon.Text!="None"?" (etalon)":"")+"</td>"+(t=="Consum"?"<td>"+r[2]+"</td>":t=="Acceleration starting"?"<td>"+parinte.s_to_t(r[1])+"</td>":t=="Acceleration braking"?"<td>"+parinte.s_to_t(r[0])+"</td>":t=="Both Acceleration"?"<td>"+parinte.s_to_t(r[0]+r[1])+"</td>":"<td>"+r[2]+"</td><td>"+parinte.s_to_t(r[1])+"</td><td>"+parinte.s_to_t(r[0])+"</td>")+"</tr>";
				}
				pag+="</table><br><br>";
			}
			File.WriteAllText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"comparatie.html",pag+"</body></html>");
			help2 hlp=new help2();
			hlp.webView21.Source=new Uri(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"comparatie.html");
			hlp.Show();
		}
		private void xpButton11_Click(object sender, System.EventArgs e)
		{
			lista_actiuni.Items.Add(new ListViewItem(new string[]{tip_raport.Text,tip_actiune.Text,adresa_actiune.Text,car_actiune.Text}));
			scrie_actiuni();
		}
		private void xpButton12_Click(object sender, System.EventArgs e)
		{
			for(int i=lista_actiuni.Items.Count-1;i>=0;i--)
				if(lista_actiuni.Items[i].Checked)
					lista_actiuni.Items.RemoveAt(i);
			scrie_actiuni();
		}
		private void xpButton13_Click(object sender, System.EventArgs e)
		{
		}
		private void xpButton17_Click(object sender, System.EventArgs e)
		{
			// The rows of the geofence report with their inside, outside and undecided totals.
			string rows="";
			for(int i=0;i<geofenceResultListView.Items.Count;i++)
				rows+="<tr><td>"+geofenceResultListView.Items[i].SubItems[0].Text+"</td><td>"+geofenceResultListView.Items[i].SubItems[1].Text+"</td><td>"+geofenceResultListView.Items[i].SubItems[2].Text+"</td><td>"+geofenceResultListView.Items[i].SubItems[3].Text+"</td><td>"+totaluri_geof(geofenceResultListView.Items[i].SubItems[4].Text).Replace("\r\n","<br>")+"</td></tr>";
			pagina("cvsg.html","<html><body><p>"+setpagelang("Masini vs. geofencing",index_limbaj)+"</p><table border='1'><tr><th>"+setpagelang("Masina",index_limbaj)+"</th><th>Geofencing</th><th>"+setpagelang("Harta",index_limbaj)+"</th><th>Interval</th><th>"+setpagelang("Total",index_limbaj)+"</th></tr>"+rows+"</table></body></html>");
		}
		private void xpButton18_Click(object sender, System.EventArgs e)
		{
			// For every car and day, how many times each input closed (1) and opened (0).
			ilogs.Items.Clear();
			string[] nume=parinte.inputuri_nume();
			for(int k=0;k<lst_masini.Items.Count;k++)
				for(DateTime zi=ilog_from.Value.Date;zi<=ilog_to.Value.Date;zi=zi.AddDays(1))
				{
					string fisier=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date"+Path.DirectorySeparatorChar+zi.Year.ToString()+Path.DirectorySeparatorChar+zi.Month.ToString()+Path.DirectorySeparatorChar+zi.Day.ToString()+Path.DirectorySeparatorChar+"ev_"+lst_masini.Items[k].SubItems[0].Text.Replace("-","").ToLower()+".txt";
					if(!File.Exists(fisier))
						continue;
					int[,] nr=new int[16,2];
					foreach(string linie in File.ReadAllLines(fisier))
					{
						string[] ev=linie.Split('\t');
						int io;
						if(ev.Length>2 && int.TryParse(ev[1],out io) && io>=1 && io<=16)
							nr[io-1,ev[2]=="1"?0:1]++;
					}
					for(int io=0;io<16;io++)
						if(nr[io,0]+nr[io,1]>0)
							ilogs.Items.Add(new ListViewItem(new string[]{lst_masini.Items[k].SubItems[0].Text,parinte.DateToStringMySQL(zi),nume[io]??"I"+(io+1).ToString(),nr[io,0].ToString(),nr[io,1].ToString()}));
				}
		}
		private void xpButton19_Click(object sender, System.EventArgs e)
		{
			// The stops of the day shorter than numericUpDown1 seconds: how many and how long in all.
			dailyResultsListView.Items.Clear();
			for(int k=0;k<regim_cars.CheckedItems.Count;k++)
			{
				int nr=0;
				double total=0;
				foreach(string[] s in opriri(regim_cars.CheckedItems[k].SubItems[0].Text,DayPicker.Value.Date,DayPicker.Value.Date.AddSeconds(86399),0))
					if(double.Parse(s[4])<(double)numericUpDown1.Value)
					{
						nr++;
						total+=double.Parse(s[4]);
					}
				dailyResultsListView.Items.Add(new ListViewItem(new string[]{regim_cars.CheckedItems[k].SubItems[0].Text,nr.ToString(),parinte.s_to_t(total),"","","",""}));
			}
		}
		private void xpButton20_Click(object sender, System.EventArgs e)
		{
		}
		private void xpButton21_Click_1(object sender, System.EventArgs e)
		{
			// The values of channel analogsenzor of analogcar from each day's raport_analog.txt:
			// day, car, time, channel, value.
			analoglist.Items.Clear();
			for(DateTime zi=dela_analogday.Value.Date;zi<=panala_analogday.Value;zi=zi.AddDays(1))
				if(File.Exists(fisier_zi(zi,"raport_analog.txt")))
					foreach(string linie in File.ReadAllLines(fisier_zi(zi,"raport_analog.txt")))
					{
						string[] x=linie.Split('\t');
						if(x.Length>4 && x[1].Replace("-","").ToLower()==analogcar.Text.Replace("-","").ToLower() && x[3]==analogsenzor.Text && parinte.StringMySQLToDateTime(x[0]+" "+x[2])>=dela_analogday.Value && parinte.StringMySQLToDateTime(x[0]+" "+x[2])<=panala_analogday.Value)
							analoglist.Items.Add(new ListViewItem(new string[]{x[0]+" "+x[2],x[3],x[4]}));
					}
		}
		private void xpButton22_Click(object sender, System.EventArgs e)
		{
			// Each value becomes the mean of itself and its neighbours in the list.
			double[] v=new double[analoglist.Items.Count];
			for(int i=0;i<v.Length;i++)
				v[i]=double.Parse(analoglist.Items[i].SubItems[2].Text);
			for(int i=0;i<v.Length;i++)
			{
				int a=Math.Max(0,i-1),b=Math.Min(v.Length-1,i+1);
				double s=0;
				for(int j=a;j<=b;j++)
					s+=v[j];
				analoglist.Items[i].SubItems[2].Text=Math.Round(s/(b-a+1),2).ToString();
			}
		}
		private void xpButton23_Click(object sender, System.EventArgs e)
		{
		}
		private void xpButton24_Click(object sender, System.EventArgs e)
		{
			// The checked weekdays take the hours h1~h2 and the IN/OUT choice.
			for(int i=0;i<zile.CheckedItems.Count;i++)
			{
				zile.CheckedItems[i].SubItems[1].Text=parinte.TimeToStringMySQL(h1.Value)+"~"+parinte.TimeToStringMySQL(h2.Value);
				zile.CheckedItems[i].SubItems[2].Text=interval.Text;
			}
		}
		private void xpButton25_Click(object sender, System.EventArgs e)
		{
			// For each input of each checked car that changed in the period: fuel, distance, time
			// and number of stretches at 0, at 1 and before its state is known (act_senz_txt).
			string htm="";
			for(int k=0;k<points_car_s.CheckedItems.Count;k++)
			{
				string[,] f1=parinte.act_senz_txt(points_car_s.CheckedItems[k].SubItems[0].Text,parinte.DateToStringMySQL(from_s.Value)+" 00:00:00",parinte.DateToStringMySQL(to_s.Value)+" 23:59:59");
				for(int io=0;io<16;io++)
				{
					string[] g=f1[1,io].Split(';');
					if(g[0].Split(',')[3]!="0" || g[1].Split(',')[3]!="0")
						htm+="<tr><td>"+points_car_s.CheckedItems[k].SubItems[0].Text+"</td><td>"+f1[0,io]+"</td><td>"+f1[1,io].Replace(";","</td><td>").Replace(",","</td><td>")+"</td></tr>";
				}
			}
			pagina("depsenz.html","<html><body><p>"+setpagelang("Deplasare vs. Senzori",index_limbaj)+"</p><p>"+parinte.DateToStringMySQL(from_s.Value)+"<->"+parinte.DateToStringMySQL(to_s.Value)+"</p><table border='1'><tr><th>"+setpagelang("Masina",index_limbaj)+"</th><th>"+setpagelang("Senzor",index_limbaj)+"</th><th>CM(L)</th><th>DM(m)</th><th>TM(s)</th><th>NM</th><th>CFM(L)</th><th>DFM(m)</th><th>TFM(s)</th><th>NFM</th><th>CMN(L)</th><th>DMN(m)</th><th>TMN(s)</th><th>NMN</th></tr>"+htm+"</table><br>M = 0, FM = 1, MN = ?</body></html>");
		}
		private void xpButton26_Click(object sender, System.EventArgs e)
		{
			senzori_zone(true);
		}
		private void xpButton27_Click(object sender, System.EventArgs e)
		{
			senzori_zone(false);
		}
		private void xpButton28_Click(object sender, System.EventArgs e)
		{
			// The distance of each checked car from the first day's midnight to panalak.
			string text="";
			for(int k=0;k<points_car.CheckedItems.Count;k++)
				text+=points_car.CheckedItems[k].SubItems[0].Text+": "+Math.Round(parinte.supra_activitate(points_car.CheckedItems[k].SubItems[0].Text,parinte.DateToStringMySQL(from.Value)+" 00:00:00",parinte.DateTimeToStringMySQL(panalak.Value))[3]/1000,2).ToString()+" Km\r\n";
			MessageBox.Show(text);
		}
		private void xpButton29_Click(object sender, System.EventArgs e)
		{
			// The estimated fuel of each checked car over regim_from..regim_to against the litres
			// of its refuellings (the server's daalimentari.php, as the refuellings window reads it:
			// id, car, moment, km, litres, ...).
			string[] alimentari=parinte.getPage("http://"+parinte.server+"/gps/rutare/daalimentari.php?idu="+parinte.id_user+"&dela="+parinte.DateTimeToStringMySQL(regim_from.Value).Replace("-","").Replace(":","").Replace(" ","")+"&panala="+parinte.DateTimeToStringMySQL(regim_to.Value).Replace("-","").Replace(":","").Replace(" ",""),"").Trim('\n').Split('\n');
			string rows="";
			for(int k=0;k<regim_cars.CheckedItems.Count;k++)
			{
				string car=regim_cars.CheckedItems[k].SubItems[0].Text;
				double consum=parinte.supra_consum(car,parinte.DateTimeToStringMySQL(regim_from.Value),parinte.DateTimeToStringMySQL(regim_to.Value))[6],litri=0;
				foreach(string a in alimentari)
					if(a.Split('\t').Length>8 && a.Split('\t')[1]==car)
						litri+=double.Parse(a.Split('\t')[4]);
				rows+="<tr><td>"+car+"</td><td>"+consum.ToString()+"</td><td>"+litri.ToString()+"</td><td>"+Math.Round(litri-consum,2).ToString()+"</td></tr>";
			}
			pagina("consalim.html","<html><body><p>"+setpagelang("Consum vs. alimentari",index_limbaj)+" "+parinte.DateTimeToStringMySQL(regim_from.Value)+"<->"+parinte.DateTimeToStringMySQL(regim_to.Value)+"</p><table border='1'><tr><th>"+setpagelang("Masina",index_limbaj)+"</th><th>"+setpagelang("Consum estimat",index_limbaj)+" (l)</th><th>"+setpagelang("Alimentari",index_limbaj)+" (l)</th><th>"+setpagelang("Diferenta",index_limbaj)+" (l)</th></tr>"+rows+"</table></body></html>");
		}
		private void xpButton30_Click(object sender, System.EventArgs e)
		{
			// The positions that carry the inputs' state ("state~S1-8~S9-16"): both bytes, each
			// input's bit, and the minutes since the car's previous such position.
			igpss.Items.Clear();
			for(int k=0;k<lst_masini.Items.Count;k++)
			{
				string anterior="";
				foreach(string[] x in pozitii(lst_masini.Items[k].SubItems[0].Text,igps_from.Value.Date,igps_to.Value.Date.AddSeconds(86399)))
				{
					string[] st=x[5].Split('~');
					if(st.Length<3)
						continue;
					List<string> rand=new List<string>{lst_masini.Items[k].SubItems[0].Text,x[0],x[1],st[1],st[2]};
					for(int b=0;b<16;b++)
						rand.Add(((int.Parse(st[1+b/8])>>(b%8))&1).ToString());
					rand.Add(anterior.Length>0?Math.Round(parinte.StringMySQLToDateTime(x[0]+" "+x[1]).Subtract(parinte.StringMySQLToDateTime(anterior)).TotalMinutes,1).ToString():"-");
					igpss.Items.Add(new ListViewItem(rand.ToArray()));
					anterior=x[0]+" "+x[1];
				}
			}
		}
		private void xpButton32_Click(object sender, System.EventArgs e)
		{
			// The track of each checked car over points_from..points_to as a KML line.
			string kml="<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document>";
			for(int k=0;k<points_car2.CheckedItems.Count;k++)
			{
				kml+="\r\n<Placemark><name>"+points_car2.CheckedItems[k].SubItems[0].Text+"</name><LineString><coordinates>";
				foreach(string[] p in pozitii(points_car2.CheckedItems[k].SubItems[0].Text,points_from.Value,points_to.Value))
					kml+=(parinte.ll_s(p[3])/3600).ToString(System.Globalization.CultureInfo.InvariantCulture)+","+(parinte.ll_s(p[2])/3600).ToString(System.Globalization.CultureInfo.InvariantCulture)+",0 ";
				kml+="</coordinates></LineString></Placemark>";
			}
			File.WriteAllText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"fp.kml",kml+"\r\n</Document></kml>");
			MessageBox.Show(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"fp.kml");
		}
		private void xpButton33_Click(object sender, System.EventArgs e)
		{
		}
		private void xpButton37_Click(object sender, System.EventArgs e)
		{
			genereaza("me",7,pozmefrom,pozmeto,inter_me,carcur_me,me_cars);
		}
		private void xpButton38_Click(object sender, System.EventArgs e)
		{
			genereaza("tc",5,poztcfrom,poztcto,inter_tc,carcur_tc,tc_cars);
		}
		private void xpButton39_Click(object sender, System.EventArgs e)
		{
			valori("tc",5,dela_tc,panala_tc,carlist_tc,listev_tc,"raptc.html",setpagelang("Raport temperatura",index_limbaj));
		}
		private void xpButton41_Click(object sender, System.EventArgs e)
		{
		}
		private void xpButton42_Click(object sender, System.EventArgs e)
		{
		}
		private void xpButton43_Click(object sender, System.EventArgs e)
		{
			// The whole month of lunisenz, all day, on every weekday.
			from_s.Value=new DateTime(lunisenz.Value.Year,lunisenz.Value.Month,1);
			to_s.Value=from_s.Value.AddMonths(1).AddDays(-1);
			h1_s.Value=parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(h1_s.Value)+" 00:00:00");
			h2_s.Value=parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(h2_s.Value)+" 23:59:59");
			interval_s.Text="IN";
			bifeaza(zile_s,true);
			xpButton3_Click(sender,e);
		}
		private void xpButton44_Click(object sender, System.EventArgs e)
		{
			foi_parcurs(true);
		}
		private void xpButton46_Click(object sender, System.EventArgs e)
		{
			genereaza("sonda",6,pozsondafrom,pozsondato,inter_sonda,carcur_sonda,sonda_cars);
		}
		private void xpButton47_Click(object sender, System.EventArgs e)
		{
			valori("sonda",6,dela_sonda,panala_sonda,carlist_sonda,listev_sonda,"rapsonda.html",setpagelang("Raport sonda",index_limbaj));
		}
		private void xpButton48_Click(object sender, System.EventArgs e)
		{
			// The tank level of the checked car from its rows of listev_sonda (Pozitii valori).
			if(carlist_sonda.CheckedItems.Count!=1)
			{
				MessageBox.Show("Bifati o singura masina");
				return;
			}
			List<ListViewItem> rows=new List<ListViewItem>();
			foreach(ListViewItem r in listev_sonda.Items)
				if(r.SubItems[0].Text==carlist_sonda.CheckedItems[0].SubItems[0].Text)
					rows.Add(r);
			if(rows.Count<2)
			{
				MessageBox.Show("Nu aveti nici o valoare");
				return;
			}
			desen d1=new desen();
			d1.datedesen=new double[2,rows.Count];
			for(int i=0;i<rows.Count;i++)
			{
				d1.datedesen[0,i]=parinte.StringMySQLToDateTime(rows[i].SubItems[1].Text).Subtract(parinte.StringMySQLToDateTime(rows[0].SubItems[1].Text)).TotalSeconds;
				d1.datedesen[1,i]=double.Parse(rows[i].SubItems[3].Text);
			}
			d1.minmax=new double[,]{{1000000,1000000},{-1000000,-1000000}};
			d1.sursa="rezervor";
			d1.start_time=rows[0].SubItems[1].Text;
			GlacialComponents.Controls.GLItem glitem=new GlacialComponents.Controls.GLItem();
			glitem.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[]{new GlacialComponents.Controls.GLSubItem()});
			glitem.SubItems[0].Text="Nivel rezervor";
			glitem.Text="Nivel rezervor";
			d1.legenda.Items.AddRange(new GlacialComponents.Controls.GLItem[]{glitem});
			d1.ShowDialog();
		}
		private void xpButton49_Click(object sender, System.EventArgs e)
		{
			// The rises of the level (refuelling) and its falls while the car stands (draining),
			// each run of them one event, from the rows of listev_sonda (car, moment, temperature,
			// volume, position, speed).
			string rows="",tip="";
			int st=0;
			for(int i=1;i<=listev_sonda.Items.Count;i++)
			{
				string t="";
				if(i<listev_sonda.Items.Count && listev_sonda.Items[i].SubItems[0].Text==listev_sonda.Items[i-1].SubItems[0].Text)
				{
					double dv=double.Parse(listev_sonda.Items[i].SubItems[3].Text)-double.Parse(listev_sonda.Items[i-1].SubItems[3].Text);
					t=dv>0?"Alimentare":dv<0 && double.Parse(listev_sonda.Items[i].SubItems[5].Text)==0 && double.Parse(listev_sonda.Items[i-1].SubItems[5].Text)==0?"Scurgere":"";
				}
				if(t==tip)
					continue;
				if(tip.Length>0)
					rows+="<tr><td>"+listev_sonda.Items[st].SubItems[0].Text+"</td><td>"+tip+"</td><td>"+listev_sonda.Items[st].SubItems[1].Text+"</td><td>"+listev_sonda.Items[i-1].SubItems[1].Text+"</td><td>"+listev_sonda.Items[st].SubItems[3].Text+"</td><td>"+listev_sonda.Items[i-1].SubItems[3].Text+"</td><td>"+Math.Round(double.Parse(listev_sonda.Items[i-1].SubItems[3].Text)-double.Parse(listev_sonda.Items[st].SubItems[3].Text),2).ToString()+"</td><td>"+listev_sonda.Items[i-1].SubItems[4].Text.Replace("\n","<br>")+"</td></tr>";
				tip=t;
				st=i-1;
			}
			pagina("rapsondaev.html","<html><body><p>"+setpagelang("Evenimente sonda",index_limbaj)+" "+parinte.DateTimeToStringMySQL(dela_sonda.Value)+"<->"+parinte.DateTimeToStringMySQL(panala_sonda.Value)+"</p><table border='1'><tr><th>"+setpagelang("Masina",index_limbaj)+"</th><th>"+setpagelang("Eveniment",index_limbaj)+"</th><th>"+setpagelang("De la",index_limbaj)+"</th><th>"+setpagelang("Pana la",index_limbaj)+"</th><th>"+setpagelang("Volum",index_limbaj)+"</th><th>"+setpagelang("Volum",index_limbaj)+"</th><th>"+setpagelang("Diferenta",index_limbaj)+"</th><th>"+setpagelang("Pozitie",index_limbaj)+"</th></tr>"+rows+"</table></body></html>");
		}
		private void xpButton50_Click(object sender, System.EventArgs e)
		{
			raport_senzori(true);
		}
		private void xpButton51_Click(object sender, System.EventArgs e)
		{
			// Every two checked cars whose positions of the same minute lie closer than nucol
			// metres; col1 and col2 hold the two tracks, one position per minute.
			string rows="";
			for(int i=0;i<points_car2.CheckedItems.Count;i++)
				for(int j=i+1;j<points_car2.CheckedItems.Count;j++)
				{
					urma(col1,points_car2.CheckedItems[i].SubItems[0].Text);
					urma(col2,points_car2.CheckedItems[j].SubItems[0].Text);
					Dictionary<string,ListViewItem> minute=new Dictionary<string,ListViewItem>();
					foreach(ListViewItem b in col2.Items)
						minute[b.SubItems[0].Text]=b;
					foreach(ListViewItem a in col1.Items)
						if(minute.ContainsKey(a.SubItems[0].Text))
						{
							ListViewItem b=minute[a.SubItems[0].Text];
							double d=parinte.dis_2p(double.Parse(a.SubItems[1].Text),double.Parse(a.SubItems[2].Text),double.Parse(b.SubItems[1].Text),double.Parse(b.SubItems[2].Text));
							if(d<(double)nucol.Value)
								rows+="<tr><td>"+points_car2.CheckedItems[i].SubItems[0].Text+"</td><td>"+points_car2.CheckedItems[j].SubItems[0].Text+"</td><td>"+a.SubItems[0].Text+"</td><td>"+Math.Round(d).ToString()+"</td><td>"+parinte.s_geo(double.Parse(a.SubItems[1].Text))+" "+parinte.s_geo(double.Parse(a.SubItems[2].Text))+"</td></tr>";
						}
				}
			pagina("coliziuni.html","<html><body><p>"+setpagelang("Coliziuni",index_limbaj)+" ("+nucol.Value.ToString()+" m) "+parinte.DateTimeToStringMySQL(points_from.Value)+"<->"+parinte.DateTimeToStringMySQL(points_to.Value)+"</p><table border='1'><tr><th>"+setpagelang("Masina",index_limbaj)+"</th><th>"+setpagelang("Masina",index_limbaj)+"</th><th>"+setpagelang("Moment",index_limbaj)+"</th><th>"+setpagelang("Distanta",index_limbaj)+" (m)</th><th>"+setpagelang("Pozitie",index_limbaj)+"</th></tr>"+rows+"</table></body></html>");
		}
		private void listView2_s_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(listView2_s.SelectedItems.Count>0) MessageBox.Show(listView2_s.SelectedItems[0].SubItems[2].Text);
		}
		private void listView3_s_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(listView3_s.SelectedItems.Count>0) MessageBox.Show(listView3_s.SelectedItems[0].SubItems[1].Text);
		}
	}
}
