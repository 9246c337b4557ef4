using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace SELNODEX
{
	/// <summary>
	/// Local back-up of the positions: for every day from "from" to "to" and every car of
	/// masini.txt the server's rows of that day (getdatetoday.php with the day in zi) are saved as
	/// date\Y\M\D\car.txt, the files the track reports read; then the day's conflicts
	/// (conflicte) are generated from them.
	/// </summary>
	public class Backup : System.Windows.Forms.Form
	{
		internal Joaqs.UI.XpDateTimePicker from;
		internal Joaqs.UI.XpDateTimePicker to;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private Joaqs.UI.XpButton xpButton1;
		private Form1 parinte = null;
		private System.ComponentModel.Container components = null;

		public Backup(Form1 parinte)
		{
			this.parinte = parinte;
			InitializeComponent();
			to.Value = DateTime.Now.AddDays(-1);
			from.Value = to.Value;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.from = new Joaqs.UI.XpDateTimePicker();
			this.to = new Joaqs.UI.XpDateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 20);
			this.label1.Text = "De la";
			// 
			// from
			// 
			this.from.Location = new System.Drawing.Point(70, 6);
			this.from.Name = "from";
			this.from.Size = new System.Drawing.Size(200, 20);
			this.from.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 35);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 20);
			this.label2.Text = "Pana la";
			// 
			// to
			// 
			this.to.Location = new System.Drawing.Point(70, 32);
			this.to.Name = "to";
			this.to.Size = new System.Drawing.Size(200, 20);
			this.to.TabIndex = 1;
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(70, 58);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(100, 24);
			this.xpButton1.TabIndex = 2;
			this.xpButton1.Text = "Back-up";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(6, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(270, 20);
			// 
			// Backup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(284, 114);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.to);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.from);
			this.Controls.Add(this.label1);
			this.Name = "Backup";
			this.Text = "Back-up";
			this.ResumeLayout(false);

		}
		#endregion

		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			if (from.Value.Date > to.Value.Date)
			{
				MessageBox.Show("\"De la\" trebuie sa fie inaintea lui \"Pana la\"");
				return;
			}
			if (!File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "masini.txt"))
			{
				MessageBox.Show("The masini.txt file was unauthorised moved, removed or renamed!");
				return;
			}
			string[] masini = File.ReadAllLines(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "masini.txt");
			WebClient cl = new WebClient();
			for (DateTime zi = from.Value.Date; zi <= to.Value.Date; zi = zi.AddDays(1))
			{
				string dir = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "date" + Path.DirectorySeparatorChar + zi.Year.ToString() + Path.DirectorySeparatorChar + zi.Month.ToString() + Path.DirectorySeparatorChar + zi.Day.ToString();
				Directory.CreateDirectory(dir);
				for (int i = 0; i < masini.Length; i++)
				{
					if (masini[i].Length == 0) continue;
					label3.Text = parinte.DateToStringMySQL(zi) + " " + masini[i];
					label3.Refresh();
					try
					{
						cl.DownloadFile("http://" + parinte.server + "/gps/getdatetoday.php?tabel=" + masini[i].Replace("-", "").ToLower() + "&zi=" + parinte.DateToStringMySQL(zi), dir + Path.DirectorySeparatorChar + masini[i].Replace("-", "").ToLower() + ".txt");
					}
					catch (Exception ex)
					{
						MessageBox.Show("Server sau pagina indisponibila\n  Eroare:\r\n\r\n" + ex.Message);
						cl.Dispose();
						return;
					}
				}
				conflicte(parinte, zi);
			}
			cl.Dispose();
			parinte.lastbackup = parinte.DateToStringMySQL(to.Value);
			parinte.lastconflict = parinte.lastbackup;
			parinte.puneinlog(DateTime.Now.ToString() + ": back-up " + parinte.DateToStringMySQL(from.Value) + " - " + parinte.DateToStringMySQL(to.Value));
			label3.Text = "Back-up terminat";
		}

		/// <summary>
		/// The report files of day zi in conflicte\zile\Y\M\D\temp, from the positions of every car
		/// backed up in date\Y\M\D (id, time, lat, lon, speed m/s, state). A run of zero-speed
		/// positions is a stop: "stationare" from parinte.stationare_limita seconds on, else
		/// "oprire"; the positions between two stops are a "deplasare", its metres counted as
		/// Form1.activitate counts them. A gap over 1200 s ends a run. Lines, tab-separated, times of
		/// day as hh:mm:ss, lat and lon in arcseconds, the car as its file name:
		/// raport_stationari.txt: day, car, duration, start, end, lat, lon, seconds (stationare only);
		/// raport_deplasare.txt: day, car, type, duration, start, end, lat, lon, seconds (a
		/// deplasare has metres and "-" in place of lat and lon);
		/// raport_global.txt: day, car, label, value (durations as "1h 2m 5s", m/s, then Km/h for the
		/// speeds), from Form1.activitate over the whole day.
		/// </summary>
		internal static void conflicte(Form1 parinte, DateTime zi)
		{
			string zi_cale = Path.DirectorySeparatorChar + zi.Year.ToString() + Path.DirectorySeparatorChar + zi.Month.ToString() + Path.DirectorySeparatorChar + zi.Day.ToString() + Path.DirectorySeparatorChar;
			string date = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "date" + zi_cale;
			string temp = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "conflicte" + Path.DirectorySeparatorChar + "zile" + zi_cale + "temp" + Path.DirectorySeparatorChar;
			string ziua = parinte.DateToStringMySQL(zi);
			Directory.CreateDirectory(temp);
			using (StreamWriter stationari = File.CreateText(temp + "raport_stationari.txt"), deplasare = File.CreateText(temp + "raport_deplasare.txt"), global = File.CreateText(temp + "raport_global.txt"))
				foreach (string fisier in Directory.GetFiles(date, "*.txt"))
				{
					string car = Path.GetFileNameWithoutExtension(fisier);
					if (car.StartsWith("ev_"))
						continue;
					// time (s), lat, lon (arcseconds), speed (m/s)
					System.Collections.Generic.List<double[]> p = new System.Collections.Generic.List<double[]>();
					foreach (string linie in File.ReadAllLines(fisier))
					{
						string[] x = linie.Split('\t');
						if (x.Length > 5)
							p.Add(new double[] { parinte.TimeToSeconds(x[1]), parinte.ll_s(x[2]), parinte.ll_s(x[3]), double.Parse(x[4]) });
					}
					for (int i = 0, j; i < p.Count; i = j + 1)
					{
						bool oprit = p[i][3] == 0;
						for (j = i; j + 1 < p.Count && (p[j + 1][3] == 0) == oprit && p[j + 1][0] - p[j][0] <= 1200; j++) ;
						if (oprit)
						{
							double durata = p[j][0] - p[i][0];
							string rand = parinte.SecondsToTime((int)durata) + "\t" + parinte.SecondsToTime((int)p[i][0]) + "\t" + parinte.SecondsToTime((int)p[j][0]) + "\t" + p[i][1].ToString() + "\t" + p[i][2].ToString() + "\t" + durata.ToString();
							if (durata >= parinte.stationare_limita)
								stationari.WriteLine(ziua + "\t" + car + "\t" + rand);
							if (durata > 0)
								deplasare.WriteLine(ziua + "\t" + car + "\t" + (durata >= parinte.stationare_limita ? "stationare" : "oprire") + "\t" + rand);
							continue;
						}
						// From the last position of the stop before to the first of the stop after.
						int a = i > 0 && p[i][0] - p[i - 1][0] <= 1200 ? i - 1 : i;
						int b = j + 1 < p.Count && p[j + 1][0] - p[j][0] <= 1200 ? j + 1 : j;
						double metri = 0;
						for (int k = a + 1; k <= b; k++)
						{
							double dt = p[k][0] - p[k - 1][0], dd = parinte.dis_2p(p[k - 1][1], p[k - 1][2], p[k][1], p[k][2]);
							if (dt > 0 && dd / dt < 65)
								metri += dd;
						}
						deplasare.WriteLine(ziua + "\t" + car + "\tdeplasare\t" + parinte.SecondsToTime((int)(p[b][0] - p[a][0])) + "\t" + parinte.SecondsToTime((int)p[a][0]) + "\t" + parinte.SecondsToTime((int)p[b][0]) + "\t" + Math.Round(metri * parinte.factor_distanta).ToString() + "\t-\t" + (p[b][0] - p[a][0]).ToString());
					}
					// driving s, stopped s, no data s, metres, average and top Km/h, litres
					double[] act = parinte.activitate(car, ziua, "00:00:00", "24:00:00");
					foreach (string rand in new string[] { "Deplasare totala\t" + parinte.SecondsToHMS((int)act[0]), "Stationare totala\t" + parinte.SecondsToHMS((int)act[1]), "Indisponibil total\t" + parinte.SecondsToHMS((int)act[2]), "Distanta totala parcursa\t" + Math.Round(act[3]).ToString(),
						"Viteza totala medie\t" + Math.Round(act[4] / 3.6, 1).ToString() + "\t" + act[4].ToString(), "Viteza totala maxima\t" + Math.Round(act[5] / 3.6, 1).ToString() + "\t" + act[5].ToString(), "Consum estimat\t" + act[6].ToString() })
						global.WriteLine(ziua + "\t" + car + "\t" + rand);
				}
		}
	}
}
