using System;
using System.IO;
using System.Windows.Forms;

namespace SELNODEX
{
	public partial class Consum : System.Windows.Forms.Form
	{
		/// <summary>
		/// Regim acceleratie, G1: what G1 of Regim viteza (xpButton14) shows for the speed bands,
		/// here for the acceleration rates of regim_acceleratie: a table per checked car in
		/// temp/regacc.html and the chart of each car.
		/// </summary>
		private void xpButton7_Click(object sender, System.EventArgs e)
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
			string raport="<html><body><center><B>"+setpagelang("Regim acceleratie",index_limbaj)+"</B><br>"+parinte.DateTimeToStringMySQL(dela.Value)+"<-->"+parinte.DateTimeToStringMySQL(panala.Value)+"</center>";
			for(int k=0;k<carlist.CheckedItems.Count;k++)
			{
				// regim_acceleratie adds to both lists, so they are emptied for each car.
				regac.Items.Clear();
				regvit.Items.Clear();
				string[] rez=regim_acceleratie(carlist.CheckedItems[k].SubItems[0].Text,parinte.DateTimeToStringMySQL(dela.Value),parinte.DateTimeToStringMySQL(panala.Value));
				string[] totaluri=rez[4].Split('\t');
				raport+="<font color=\"#ff0000\"><B>"+carlist.CheckedItems[k].SubItems[0].Text+"</B></font><br><table border='1'><tr><th><b>"+setpagelang("Acceleratie",index_limbaj)+" (m/s2)</b></th><th><b>Secunde</b></th><th><b>"+setpagelang("Durata",index_limbaj)+"</b></th></tr>";
				for(int i=0;i<regac.Items.Count;i++)
					raport+="<tr><td align=\"right\">"+regac.Items[i].SubItems[0].Text+"</td><td align=\"right\">"+regac.Items[i].SubItems[1].Text+"</td><td align=\"right\">"+parinte.s_to_t(double.Parse(regac.Items[i].SubItems[1].Text))+"</td></tr>";
				raport+="</table>"+setpagelang("Decelerare",index_limbaj)+": "+parinte.s_to_t(double.Parse(totaluri[0]))+"<br>"+setpagelang("Viteza constanta",index_limbaj)+": "+parinte.s_to_t(double.Parse(totaluri[1]))+"<br>"+setpagelang("Accelerare",index_limbaj)+": "+parinte.s_to_t(double.Parse(totaluri[2]))+"<br>"+setpagelang("Stationare",index_limbaj)+": "+parinte.s_to_t(double.Parse(totaluri[3]))+"<br><br>";
				if(regac.Items.Count>0)
				{
					desen desenare=new desen();
					desenare.Text=carlist.CheckedItems[k].SubItems[0].Text;
					desenare.date_sursa=new ListView();
					desenare.date_sursa.Columns.Add("Acceleratie");
					desenare.date_sursa.Columns.Add("Durata");
					// Row 0 stands for the origin point, so row j+1 matches point j+1.
					desenare.date_sursa.Items.Add(new ListViewItem(new string[]{"-","-"}));
					desenare.datedesen=new double[2,regac.Items.Count+1];
					desenare.datedesen[0,0]=double.Parse(regac.Items[0].SubItems[0].Text);
					desenare.datedesen[1,0]=0;
					for(int j=0;j<regac.Items.Count;j++)
					{
						desenare.datedesen[0,j+1]=double.Parse(regac.Items[j].SubItems[0].Text);
						desenare.datedesen[1,j+1]=double.Parse(regac.Items[j].SubItems[1].Text);
						desenare.date_sursa.Items.Add(new ListViewItem(new string[]{regac.Items[j].SubItems[0].Text,parinte.s_to_t(double.Parse(regac.Items[j].SubItems[1].Text))}));
					}
					desenare.minmax=new double[,]{{1000000,1000000},{-1000000,-1000000}};
					desenare.sursa="normal";
					desenare.start_time="0";

					GlacialComponents.Controls.GLItem glIt=new GlacialComponents.Controls.GLItem();
					GlacialComponents.Controls.GLSubItem gls=new GlacialComponents.Controls.GLSubItem();
					glIt.BackColor=System.Drawing.Color.White;
					glIt.ForeColor=System.Drawing.Color.Green;
					glIt.RowBorderColor=System.Drawing.Color.Black;
					glIt.RowBorderSize=0;
					gls.BackColor=System.Drawing.Color.Empty;
					gls.ForceText=false;
					gls.ForeColor=System.Drawing.Color.Green;
					gls.ImageAlignment=System.Windows.Forms.HorizontalAlignment.Left;
					gls.ImageIndex=-1;
					gls.Text="Durata acceleratie";
					gls.Checked=true;
					glIt.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {gls});
					glIt.Text="Regim acceleratie";
					desenare.legenda.Items.AddRange(new GlacialComponents.Controls.GLItem[] {glIt});
					desenare.ShowDialog();
				}
			}
			raport+="</body></html>";
			using(StreamWriter sw=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"regacc.html"))
			{
				sw.Write(raport);
				sw.Flush();
				sw.Close();
			}
			help2 ss=new help2();
			ss.webView21.Source=new Uri(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"regacc.html");
			ss.Show();
		}

		/// <summary>
		/// Calcul parametri: fits supra_consum's model, litres = sporstart*starts + ralant*idle hours
		/// + cfroti*rolling seconds + cfaer*sum(v2*dt) + k*sum(dv2/2), by least squares to the chosen
		/// car's estimates (estimcons: the five sums of a stretch between two full refuels and the
		/// litres of the closing one), and fills the fields Save sends, masa being k*capcal*randament.
		/// </summary>
		private void xpButton11_Click(object sender, System.EventArgs e)
		{
			if(masina_detalii.SelectedIndex<0)
			{
				MessageBox.Show("Nu ati ales nici o masina!");
				return;
			}
			// The normal equations, each column scaled by its largest value so that sums of very
			// different size stay comparable; column 5 holds the litres.
			double[] scala=new double[]{0,0,0,0,0,1};
			int n=0;
			for(int i=0;i<estimcons.Items.Count;i++)
				if(estimcons.Items[i].SubItems[0].Text==masina_detalii.Text)
				{
					n++;
					for(int j=0;j<5;j++) scala[j]=Math.Max(scala[j],Math.Abs(double.Parse(estimcons.Items[i].SubItems[j+1].Text)));
				}
			if(n<5)
			{
				MessageBox.Show("Pentru calcul sunt necesare cel putin 5 estimari ale masinii "+masina_detalii.Text+"; exista "+n.ToString()+".");
				return;
			}
			for(int j=0;j<5;j++) if(scala[j]==0) scala[j]=1;
			double[,] a=new double[5,6];
			for(int i=0;i<estimcons.Items.Count;i++)
				if(estimcons.Items[i].SubItems[0].Text==masina_detalii.Text)
					for(int j=0;j<5;j++)
						for(int k=0;k<6;k++)
							a[j,k]+=double.Parse(estimcons.Items[i].SubItems[j+1].Text)/scala[j]*double.Parse(estimcons.Items[i].SubItems[k+1].Text)/scala[k];
			// Gauss-Jordan elimination with the largest pivot of each column.
			for(int j=0;j<5;j++)
			{
				int p=j;
				for(int i=j+1;i<5;i++) if(Math.Abs(a[i,j])>Math.Abs(a[p,j])) p=i;
				if(Math.Abs(a[p,j])<1e-12)
				{
					MessageBox.Show("Estimarile masinii "+masina_detalii.Text+" nu determina parametrii.");
					return;
				}
				for(int k=0;k<6;k++) {double t=a[j,k];a[j,k]=a[p,k];a[p,k]=t;}
				for(int i=0;i<5;i++)
					if(i!=j)
					{
						double f=a[i,j]/a[j,j];
						for(int k=j;k<6;k++) a[i,k]-=f*a[j,k];
					}
			}
			double[] c=new double[5];
			for(int j=0;j<5;j++) c[j]=a[j,5]/a[j,j]/scala[j];
			sporstart.Text=c[0].ToString("0.##########");
			ralant.Text=c[1].ToString("0.##########");
			cfroti.Text=c[2].ToString("0.##########");
			cfaer.Text=c[3].ToString("0.##########");
			masa.Value=Math.Min(masa.Maximum,Math.Max(masa.Minimum,(decimal)Math.Round(c[4]*double.Parse(capcal.Text)*double.Parse(randament.Text))));
		}

		/// <summary>
		/// Consum senzori: for each checked car, the litres burned by its consumers (the inputs of
		/// kind I with l/h above 0 in masini_io.txt) while on: the seconds act_senz_txt counts in the
		/// state 1 for an "inchis" input, 0 for a "deschis" one, times l/h / 3600. A table per car
		/// with its total in temp/conssenz.html, shown as xpButton10 shows its page.
		/// </summary>
		private void xpButton12_Click(object sender, System.EventArgs e)
		{
			if(carlist.CheckedItems.Count<1)
			{
				MessageBox.Show("Nu ati bifat nici o masina in lista din dreapta");
				return;
			}
			if(dela.Value>panala.Value)
			{
				MessageBox.Show("Data finala nu poate fi anterioara datei initiale");
				return;
			}
			string[] masini_io=File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"masini_io.txt")?File.ReadAllLines(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"masini_io.txt"):new string[0];
			string raport="<html><body><p>"+setpagelang("Consum senzori",index_limbaj)+"</p><p>"+parinte.DateTimeToStringMySQL(dela.Value)+"<->"+parinte.DateTimeToStringMySQL(panala.Value)+"</p>";
			for(int k=0;k<carlist.CheckedItems.Count;k++)
			{
				string car=carlist.CheckedItems[k].SubItems[0].Text;
				string[,] f1=parinte.act_senz_txt(car,parinte.DateTimeToStringMySQL(dela.Value),parinte.DateTimeToStringMySQL(panala.Value));
				double total=0;
				raport+="<b>"+car+"</b><table border='1'><tr><th>"+setpagelang("Senzor",index_limbaj)+"</th><th>l/h</th><th>"+setpagelang("Durata",index_limbaj)+"</th><th>"+setpagelang("Consum",index_limbaj)+" (L)</th></tr>";
				foreach(string st in masini_io)
				{
					string[] words=st.Split('\t');
					if(words.Length<2||words[1].Length==0||words[0].Replace("-","").ToLower()!=car.Replace("-","").ToLower()) continue;
					foreach(string sensor in words[1].Split('~'))
					{
						string[] ss=sensor.Split('#');
						double lh;
						if(ss.Length<5||ss[0]!="I"||!double.TryParse(ss[4],out lh)||lh<=0) continue;
						double secunde=double.Parse(f1[1,int.Parse(ss[1])-1].Split(';')[ss[3].ToLower()=="inchis"?1:0].Split(',')[2]);
						double litri=Math.Round(secunde*lh/3600,2);
						total+=litri;
						raport+="<tr><td>"+ss[2]+" (I"+ss[1]+" "+ss[3]+")</td><td>"+ss[4]+"</td><td>"+parinte.s_to_t(secunde)+"</td><td>"+litri.ToString()+"</td></tr>";
					}
				}
				raport+="<tr><td colspan='3'><b>Total</b></td><td><b>"+Math.Round(total,2).ToString()+"</b></td></tr></table><br>";
			}
			raport+="</body></html>";
			File.WriteAllText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"conssenz.html",raport);
			help2 h1=new help2();
			h1.webView21.Source=new Uri(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"conssenz.html");
			h1.Show();
		}
	}
}
