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

		// The two handlers below are wired by the designer (Calcul parametri, Consum senzori);
		// what they compute is left to the fuel issue.
		private void xpButton11_Click(object sender, System.EventArgs e)
		{
		}

		private void xpButton12_Click(object sender, System.EventArgs e)
		{
		}
	}
}
