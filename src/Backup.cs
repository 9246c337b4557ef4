using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace SELNODEX
{
	/// <summary>
	/// Local back-up of the positions: for every day from "from" to "to" and every car of
	/// masini.txt the server's rows of that day (getdatetoday.php with the day in zi) are saved as
	/// date\Y\M\D\car.txt, the files the track reports read.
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
			}
			cl.Dispose();
			parinte.lastbackup = parinte.DateToStringMySQL(to.Value);
			parinte.puneinlog(DateTime.Now.ToString() + ": back-up " + parinte.DateToStringMySQL(from.Value) + " - " + parinte.DateToStringMySQL(to.Value));
			label3.Text = "Back-up terminat";
		}
	}
}
